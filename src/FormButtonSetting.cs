/*
 * Records one controller button for each GameButton slot, in the order of buttonName, and saves
 * the result. Load resets the slot to 0, closes the release gate and starts a 10 ms timer. Each
 * tick polls Gamepad.GetState and reads Gamepad.devButtonFlg. A press counts only after a tick has
 * seen no button held, so one press fills exactly one slot. After the last slot the timer stops,
 * AbsorberSettings is written with Gamepad.selectDeviceName first, and DialogResult OK closes the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace Absorber
{
    /// <summary>
    /// GameButtonの16個のボタンにコントローラーのボタンを1つずつ割り当てる画面
    /// </summary>
    public class FormButtonSetting : Form
    {
        /// <summary>
        /// 割り当てるボタンの名前（GameButtonの番号順）
        /// </summary>
        private static readonly string[] buttonName =
        {
            "R1", "R2", "L1", "L2", "SE", "○", "×", "□", "△", "→", "↓", "←", "↑", "ST", "R3", "L3"
        };

        /// <summary>
        /// 割り当て中のGameButton番号
        /// </summary>
        private int settingNum;

        /// <summary>
        /// 全ボタンが離されるのを待っているか（1回の押下で1つだけ割り当てる）
        /// </summary>
        private bool waitRelease;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerButtonCheck = new System.Windows.Forms.Timer(this.components);
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelButtonName = new System.Windows.Forms.Label();
            this.labelProgress = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timerButtonCheck
            // 
            this.timerButtonCheck.Interval = 10;
            this.timerButtonCheck.Tick += new System.EventHandler(this.timerButtonCheck_Tick);
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "次のボタンに割り当てるコントローラーのボタンを押してください";
            // 
            // labelButtonName
            // 
            this.labelButtonName.AutoSize = true;
            this.labelButtonName.Font = new System.Drawing.Font("Meiryo UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelButtonName.Location = new System.Drawing.Point(12, 35);
            this.labelButtonName.Name = "labelButtonName";
            this.labelButtonName.TabIndex = 1;
            this.labelButtonName.Text = "R1";
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(12, 90);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.TabIndex = 2;
            this.labelProgress.Text = "1 / 16";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(283, 85);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            // 
            // FormButtonSetting
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 120);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.labelButtonName);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormButtonSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Absorber - ボタン設定";
            this.Load += new System.EventHandler(this.FormButtonSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private Timer timerButtonCheck;
        private Label labelMessage;
        private Label labelButtonName;
        private Label labelProgress;
        private Button buttonCancel;

        #endregion

        /// <summary>
        /// FormButtonSetting クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FormButtonSetting()
        {
            InitializeComponent();
        }

        private void FormButtonSetting_Load(object sender, EventArgs e)
        {
            settingNum = 0;
            // 開いた時に押されているボタンは離されるまで割り当てない
            waitRelease = true;
            timerButtonCheck.Start();
        }

        /// <summary>
        /// 押されたボタン（Pov含む）を割り当て中のGameButtonに登録
        /// </summary>
        private void timerButtonCheck_Tick(object sender, EventArgs e)
        {
            Gamepad.GetState();
            // IndexOf returns the lowest held flag, or -1 when nothing is held. For example, with
            // flags 3 and 7 both held, flag 3 is the one assigned.
            var pushNum = Array.IndexOf(Gamepad.devButtonFlg, 1);
            if (waitRelease)
            {
                waitRelease = pushNum != -1;
                return;
            }
            if (pushNum == -1) return;

            // Nothing checks for repeats. Pressing the same controller button for two slots stores
            // the same number in both.
            GameButton.devButtonNum[settingNum] = pushNum;
            settingNum++;
            waitRelease = true;
            if (settingNum < GameButton.devButtonNum.Length)
            {
                labelButtonName.Text = buttonName[settingNum];
                // The label shows the slot to press next, counting from 1. After the first
                // assignment settingNum is 1, so with 16 slots it reads "2 / 16".
                labelProgress.Text = (settingNum + 1) + " / " + GameButton.devButtonNum.Length;
                return;
            }

            // 全ボタン設定完了：0行目にデバイス名、1～16行目にボタン番号を保存
            timerButtonCheck.Stop();
            // One extra line holds the device name, so 16 slots produce 17 lines.
            var lines = new string[GameButton.devButtonNum.Length + 1];
            lines[0] = Gamepad.selectDeviceName;
            for (var i = 0; i < GameButton.devButtonNum.Length; i++)
            {
                lines[i + 1] = GameButton.devButtonNum[i].ToString();
            }
            // The path is relative, so the file lands in the current working directory.
            System.IO.File.WriteAllLines("AbsorberSettings", lines, System.Text.Encoding.GetEncoding("Shift_JIS"));
            this.DialogResult = DialogResult.OK;
        }
    }
}
