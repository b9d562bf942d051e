/*
 * Lets the user pick one attached controller from Gamepad.devicesName and copies the choice into
 * Gamepad.selectDevice and Gamepad.selectDeviceName. Load fills the list and selects the first
 * entry. The 決定 button and a double-click on the list share one handler, which sets DialogResult
 * OK to close the dialog. キャンセル or Escape closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Absorber
{
    /// <summary>
    /// 使用するゲームコントローラーを選択する画面
    /// </summary>
    public class FormDeviceSelect : Form
    {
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.listBoxDevice = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "使用するゲームコントローラーを選択してください";
            // 
            // listBoxDevice
            // 
            this.listBoxDevice.Location = new System.Drawing.Point(12, 30);
            this.listBoxDevice.Name = "listBoxDevice";
            this.listBoxDevice.Size = new System.Drawing.Size(290, 100);
            this.listBoxDevice.TabIndex = 1;
            this.listBoxDevice.DoubleClick += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(146, 140);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "決定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(227, 140);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            // 
            // FormDeviceSelect
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 175);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBoxDevice);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Absorber - コントローラー選択";
            this.Load += new System.EventHandler(this.FormDeviceSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private Label labelMessage;
        private ListBox listBoxDevice;
        private Button buttonOK;
        private Button buttonCancel;

        #endregion

        /// <summary>
        /// FormDeviceSelect クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FormDeviceSelect()
        {
            InitializeComponent();
            // 選択されずに閉じられた場合は"none"のまま
            Gamepad.selectDeviceName = "none";
        }

        private void FormDeviceSelect_Load(object sender, EventArgs e)
        {
            // 接続デバイス名を一覧に表示
            listBoxDevice.Items.AddRange(Gamepad.devicesName);
            listBoxDevice.SelectedIndex = 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // One index serves two arrays, so Gamepad.devices and Gamepad.devicesName must hold
            // the same controllers in the same order.
            var i = listBoxDevice.SelectedIndex;
            Gamepad.selectDevice = Gamepad.devices[i];
            Gamepad.selectDeviceName = Gamepad.devicesName[i];
            this.DialogResult = DialogResult.OK;
        }
    }
}
