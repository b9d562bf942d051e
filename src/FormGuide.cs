using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;



namespace Absorber
{
    public class FormGuide : Form
    {
        // Point構造体を生成
        Point mousePoint;

        /// <summary>
        /// These are the mode and modifier the guide labels were last drawn for, kept between
        /// ticks.
        /// </summary>
        static int beforeModify;
        static int beforeMode;


        protected override void Dispose(bool disposing)
        {
            // components owns the timer, tray icon and menu, so disposing it releases them with
            // the form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGuide));
            this.timerKeyCtrl = new System.Windows.Forms.Timer(this.components);
            this.labelInfoA = new System.Windows.Forms.Label();
            this.labelInfoB = new System.Windows.Forms.Label();
            this.labelInfoY = new System.Windows.Forms.Label();
            this.labelInfoX = new System.Windows.Forms.Label();
            this.labelInfoRight = new System.Windows.Forms.Label();
            this.labelInfoDown = new System.Windows.Forms.Label();
            this.labelInfoLeft = new System.Windows.Forms.Label();
            this.labelInfoUp = new System.Windows.Forms.Label();
            this.labelGuideUp = new System.Windows.Forms.Label();
            this.labelGuideLeft = new System.Windows.Forms.Label();
            this.labelGuideDown = new System.Windows.Forms.Label();
            this.labelGuideRight = new System.Windows.Forms.Label();
            this.labelGuideX = new System.Windows.Forms.Label();
            this.labelGuideY = new System.Windows.Forms.Label();
            this.labelGuideB = new System.Windows.Forms.Label();
            this.labelGuideA = new System.Windows.Forms.Label();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemAppExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.labelGuideMode = new System.Windows.Forms.Label();
            this.contextMenuStripNotifyIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerKeyCtrl
            // 
            this.timerKeyCtrl.Interval = 1;
            this.timerKeyCtrl.Tick += new System.EventHandler(this.timerKeyCtrl_Tick);
            // 
            // labelInfoA
            // 
            this.labelInfoA.AutoSize = true;
            this.labelInfoA.BackColor = System.Drawing.Color.Black;
            this.labelInfoA.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoA.ForeColor = System.Drawing.Color.White;
            this.labelInfoA.Location = new System.Drawing.Point(12, 9);
            this.labelInfoA.Name = "labelInfoA";
            this.labelInfoA.Size = new System.Drawing.Size(21, 17);
            this.labelInfoA.TabIndex = 0;
            this.labelInfoA.Text = "○";
            // 
            // labelInfoB
            // 
            this.labelInfoB.AutoSize = true;
            this.labelInfoB.BackColor = System.Drawing.Color.Black;
            this.labelInfoB.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoB.ForeColor = System.Drawing.Color.White;
            this.labelInfoB.Location = new System.Drawing.Point(12, 29);
            this.labelInfoB.Name = "labelInfoB";
            this.labelInfoB.Size = new System.Drawing.Size(21, 17);
            this.labelInfoB.TabIndex = 1;
            this.labelInfoB.Text = "Ｘ";
            // 
            // labelInfoY
            // 
            this.labelInfoY.AutoSize = true;
            this.labelInfoY.BackColor = System.Drawing.Color.Black;
            this.labelInfoY.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoY.ForeColor = System.Drawing.Color.White;
            this.labelInfoY.Location = new System.Drawing.Point(12, 49);
            this.labelInfoY.Name = "labelInfoY";
            this.labelInfoY.Size = new System.Drawing.Size(21, 17);
            this.labelInfoY.TabIndex = 2;
            this.labelInfoY.Text = "□";
            // 
            // labelInfoX
            // 
            this.labelInfoX.AutoSize = true;
            this.labelInfoX.BackColor = System.Drawing.Color.Black;
            this.labelInfoX.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoX.ForeColor = System.Drawing.Color.White;
            this.labelInfoX.Location = new System.Drawing.Point(12, 69);
            this.labelInfoX.Name = "labelInfoX";
            this.labelInfoX.Size = new System.Drawing.Size(21, 17);
            this.labelInfoX.TabIndex = 3;
            this.labelInfoX.Text = "△";
            // 
            // labelInfoRight
            // 
            this.labelInfoRight.AutoSize = true;
            this.labelInfoRight.BackColor = System.Drawing.Color.Black;
            this.labelInfoRight.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoRight.ForeColor = System.Drawing.Color.White;
            this.labelInfoRight.Location = new System.Drawing.Point(12, 89);
            this.labelInfoRight.Name = "labelInfoRight";
            this.labelInfoRight.Size = new System.Drawing.Size(21, 17);
            this.labelInfoRight.TabIndex = 4;
            this.labelInfoRight.Text = "→";
            // 
            // labelInfoDown
            // 
            this.labelInfoDown.AutoSize = true;
            this.labelInfoDown.BackColor = System.Drawing.Color.Black;
            this.labelInfoDown.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoDown.ForeColor = System.Drawing.Color.White;
            this.labelInfoDown.Location = new System.Drawing.Point(12, 109);
            this.labelInfoDown.Name = "labelInfoDown";
            this.labelInfoDown.Size = new System.Drawing.Size(21, 17);
            this.labelInfoDown.TabIndex = 5;
            this.labelInfoDown.Text = "↓";
            // 
            // labelInfoLeft
            // 
            this.labelInfoLeft.AutoSize = true;
            this.labelInfoLeft.BackColor = System.Drawing.Color.Black;
            this.labelInfoLeft.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoLeft.ForeColor = System.Drawing.Color.White;
            this.labelInfoLeft.Location = new System.Drawing.Point(12, 129);
            this.labelInfoLeft.Name = "labelInfoLeft";
            this.labelInfoLeft.Size = new System.Drawing.Size(21, 17);
            this.labelInfoLeft.TabIndex = 6;
            this.labelInfoLeft.Text = "←";
            // 
            // labelInfoUp
            // 
            this.labelInfoUp.AutoSize = true;
            this.labelInfoUp.BackColor = System.Drawing.Color.Black;
            this.labelInfoUp.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfoUp.ForeColor = System.Drawing.Color.White;
            this.labelInfoUp.Location = new System.Drawing.Point(12, 149);
            this.labelInfoUp.Name = "labelInfoUp";
            this.labelInfoUp.Size = new System.Drawing.Size(21, 17);
            this.labelInfoUp.TabIndex = 7;
            this.labelInfoUp.Text = "↑";
            // 
            // labelGuideUp
            // 
            this.labelGuideUp.AutoSize = true;
            this.labelGuideUp.BackColor = System.Drawing.Color.Black;
            this.labelGuideUp.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideUp.ForeColor = System.Drawing.Color.White;
            this.labelGuideUp.Location = new System.Drawing.Point(50, 149);
            this.labelGuideUp.Name = "labelGuideUp";
            this.labelGuideUp.Size = new System.Drawing.Size(21, 17);
            this.labelGuideUp.TabIndex = 15;
            this.labelGuideUp.Text = "↑";
            // 
            // labelGuideLeft
            // 
            this.labelGuideLeft.AutoSize = true;
            this.labelGuideLeft.BackColor = System.Drawing.Color.Black;
            this.labelGuideLeft.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideLeft.ForeColor = System.Drawing.Color.White;
            this.labelGuideLeft.Location = new System.Drawing.Point(50, 129);
            this.labelGuideLeft.Name = "labelGuideLeft";
            this.labelGuideLeft.Size = new System.Drawing.Size(21, 17);
            this.labelGuideLeft.TabIndex = 14;
            this.labelGuideLeft.Text = "←";
            // 
            // labelGuideDown
            // 
            this.labelGuideDown.AutoSize = true;
            this.labelGuideDown.BackColor = System.Drawing.Color.Black;
            this.labelGuideDown.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideDown.ForeColor = System.Drawing.Color.White;
            this.labelGuideDown.Location = new System.Drawing.Point(50, 109);
            this.labelGuideDown.Name = "labelGuideDown";
            this.labelGuideDown.Size = new System.Drawing.Size(21, 17);
            this.labelGuideDown.TabIndex = 13;
            this.labelGuideDown.Text = "↓";
            // 
            // labelGuideRight
            // 
            this.labelGuideRight.AutoSize = true;
            this.labelGuideRight.BackColor = System.Drawing.Color.Black;
            this.labelGuideRight.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideRight.ForeColor = System.Drawing.Color.White;
            this.labelGuideRight.Location = new System.Drawing.Point(50, 89);
            this.labelGuideRight.Name = "labelGuideRight";
            this.labelGuideRight.Size = new System.Drawing.Size(21, 17);
            this.labelGuideRight.TabIndex = 12;
            this.labelGuideRight.Text = "→";
            // 
            // labelGuideX
            // 
            this.labelGuideX.AutoSize = true;
            this.labelGuideX.BackColor = System.Drawing.Color.Black;
            this.labelGuideX.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideX.ForeColor = System.Drawing.Color.White;
            this.labelGuideX.Location = new System.Drawing.Point(50, 69);
            this.labelGuideX.Name = "labelGuideX";
            this.labelGuideX.Size = new System.Drawing.Size(21, 17);
            this.labelGuideX.TabIndex = 11;
            this.labelGuideX.Text = "△";
            // 
            // labelGuideY
            // 
            this.labelGuideY.AutoSize = true;
            this.labelGuideY.BackColor = System.Drawing.Color.Black;
            this.labelGuideY.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideY.ForeColor = System.Drawing.Color.White;
            this.labelGuideY.Location = new System.Drawing.Point(50, 49);
            this.labelGuideY.Name = "labelGuideY";
            this.labelGuideY.Size = new System.Drawing.Size(21, 17);
            this.labelGuideY.TabIndex = 10;
            this.labelGuideY.Text = "□";
            // 
            // labelGuideB
            // 
            this.labelGuideB.AutoSize = true;
            this.labelGuideB.BackColor = System.Drawing.Color.Black;
            this.labelGuideB.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideB.ForeColor = System.Drawing.Color.White;
            this.labelGuideB.Location = new System.Drawing.Point(50, 29);
            this.labelGuideB.Name = "labelGuideB";
            this.labelGuideB.Size = new System.Drawing.Size(21, 17);
            this.labelGuideB.TabIndex = 9;
            this.labelGuideB.Text = "Ｘ";
            // 
            // labelGuideA
            // 
            this.labelGuideA.AutoSize = true;
            this.labelGuideA.BackColor = System.Drawing.Color.Black;
            this.labelGuideA.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideA.ForeColor = System.Drawing.Color.White;
            this.labelGuideA.Location = new System.Drawing.Point(50, 9);
            this.labelGuideA.Name = "labelGuideA";
            this.labelGuideA.Size = new System.Drawing.Size(21, 17);
            this.labelGuideA.TabIndex = 8;
            this.labelGuideA.Text = "○";
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.ContextMenuStrip = this.contextMenuStripNotifyIcon;
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Text = "Absorber";
            this.notifyIconMain.Visible = true;
            // 
            // contextMenuStripNotifyIcon
            // 
            this.contextMenuStripNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemAppExit,
            this.ToolStripMenuItemAbout,
            this.ToolStripMenuItemFormat});
            this.contextMenuStripNotifyIcon.Name = "contextMenuStripNotifyIcon";
            this.contextMenuStripNotifyIcon.ShowImageMargin = false;
            this.contextMenuStripNotifyIcon.Size = new System.Drawing.Size(139, 70);
            // 
            // ToolStripMenuItemAppExit
            // 
            this.ToolStripMenuItemAppExit.Name = "ToolStripMenuItemAppExit";
            this.ToolStripMenuItemAppExit.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItemAppExit.Text = "終了";
            this.ToolStripMenuItemAppExit.Click += new System.EventHandler(this.ToolStripMenuItemAppExit_Click);
            //
            // ToolStripMenuItemAbout
            //
            this.ToolStripMenuItemAbout.Name = "ToolStripMenuItemAbout";
            this.ToolStripMenuItemAbout.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItemAbout.Text = "Absorberについて";
            this.ToolStripMenuItemAbout.Click += new System.EventHandler(this.ToolStripMenuItemAbout_Click);
            // 
            // ToolStripMenuItemFormat
            // 
            this.ToolStripMenuItemFormat.Name = "ToolStripMenuItemFormat";
            this.ToolStripMenuItemFormat.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItemFormat.Text = "初期化";
            this.ToolStripMenuItemFormat.Click += new System.EventHandler(this.ToolStripMenuItemFormat_Click);
            // 
            // labelGuideMode
            // 
            this.labelGuideMode.AutoSize = true;
            this.labelGuideMode.BackColor = System.Drawing.Color.Black;
            this.labelGuideMode.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideMode.ForeColor = System.Drawing.Color.White;
            this.labelGuideMode.Location = new System.Drawing.Point(12, 179);
            this.labelGuideMode.Name = "labelGuideMode";
            this.labelGuideMode.Size = new System.Drawing.Size(45, 17);
            this.labelGuideMode.TabIndex = 16;
            this.labelGuideMode.Text = "Mode";
            // 
            // FormGuide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(153, 208);
            this.ContextMenuStrip = this.contextMenuStripNotifyIcon;
            this.Controls.Add(this.labelGuideMode);
            this.Controls.Add(this.labelGuideUp);
            this.Controls.Add(this.labelGuideLeft);
            this.Controls.Add(this.labelGuideDown);
            this.Controls.Add(this.labelGuideRight);
            this.Controls.Add(this.labelGuideX);
            this.Controls.Add(this.labelGuideY);
            this.Controls.Add(this.labelGuideB);
            this.Controls.Add(this.labelGuideA);
            this.Controls.Add(this.labelInfoUp);
            this.Controls.Add(this.labelInfoLeft);
            this.Controls.Add(this.labelInfoDown);
            this.Controls.Add(this.labelInfoRight);
            this.Controls.Add(this.labelInfoX);
            this.Controls.Add(this.labelInfoY);
            this.Controls.Add(this.labelInfoB);
            this.Controls.Add(this.labelInfoA);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormGuide";
            this.Opacity = 0.75D;
            this.ShowInTaskbar = false;
            this.Text = "Absorber";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormGuide_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormGuide_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormGuide_MouseMove);
            this.contextMenuStripNotifyIcon.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private Timer timerKeyCtrl = null;
        private Label labelInfoA;
        private Label labelInfoB;
        private Label labelInfoY;
        private Label labelInfoX;
        private Label labelInfoRight;
        private Label labelInfoDown;
        private Label labelInfoLeft;
        private Label labelInfoUp;
        private Label labelGuideUp;
        private Label labelGuideLeft;
        private Label labelGuideDown;
        private Label labelGuideRight;
        private Label labelGuideX;
        private Label labelGuideY;
        private Label labelGuideB;
        private Label labelGuideA;
        private NotifyIcon notifyIconMain;
        private ContextMenuStrip contextMenuStripNotifyIcon;
        private ToolStripMenuItem ToolStripMenuItemAppExit;
        private ToolStripMenuItem ToolStripMenuItemAbout;
        private ToolStripMenuItem ToolStripMenuItemFormat;
        private Label labelGuideMode;

        #endregion

        /// <summary>
        /// FormGuide クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FormGuide()
        {
            InitializeComponent();           // 要素の初期化処理を行います。
        }


        /// <summary>
        /// フォームが非表示になっているときに制御が戻る直前に発生します。
        /// </summary>
        private void FormGuide_Load(object sender, EventArgs e)
        {
            // キーボードの生成と制御設定
            KeyFunction.CreateInstance();
            MouseFunction.FirstStep();
            int currentMode = KeyFunction.currentMode;
            int currentModify = KeyFunction.currentModify;
            beforeModify = -1;
            beforeMode = 0;

            // インフォメーションの設定
            labelGuideA.Text = GetButtonInfo(1, currentMode, currentModify);
            labelGuideB.Text = GetButtonInfo(2, currentMode, currentModify);
            labelGuideY.Text = GetButtonInfo(3, currentMode, currentModify);
            labelGuideX.Text = GetButtonInfo(4, currentMode, currentModify);
            labelGuideRight.Text = GetButtonInfo(5, currentMode, currentModify);
            labelGuideDown.Text = GetButtonInfo(6, currentMode, currentModify);
            labelGuideLeft.Text = GetButtonInfo(7, currentMode, currentModify);
            labelGuideUp.Text = GetButtonInfo(8, currentMode, currentModify);
            labelGuideMode.Text = "ABCモード";


            // フォームの設定
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            // The overlay starts 250 by 300 pixels in from the bottom-right corner of the primary
            // screen. On a 1920x1080 screen it opens at (1670,780).
            screenWidth = screenWidth - 250;
            screenHeight = screenHeight - 300;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(screenWidth, screenHeight);


            // マウス移動イベントを登録
            labelGuideA.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideB.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideX.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideY.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideDown.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideLeft.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideRight.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideUp.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelGuideMode.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoA.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoB.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoX.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoY.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoDown.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoLeft.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoRight.MouseDown += new MouseEventHandler(FormGuide_MouseDown);
            labelInfoUp.MouseDown += new MouseEventHandler(FormGuide_MouseDown);

            labelGuideA.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideB.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideX.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideY.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideDown.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideLeft.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideRight.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideUp.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelGuideMode.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoA.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoB.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoX.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoY.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoDown.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoLeft.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoRight.MouseMove += new MouseEventHandler(FormGuide_MouseMove);
            labelInfoUp.MouseMove += new MouseEventHandler(FormGuide_MouseMove);


            // ゲームパッドのバッファをクリア
            for (int i = 0; i < 100; i++)
            {
                Gamepad.GetState();
            }


            // キーコントロールを開始する
            timerKeyCtrl.Stop();
            timerKeyCtrl.Start();

        }


        /// <summary>
        /// キーボード制御のタイマー処理です。一定間隔で処理が走ります。
        /// </summary>
        private void timerKeyCtrl_Tick(object sender, EventArgs e)
        {
            // Button state is read first because the modifier check and the mouse handling use it.
            // The display is refreshed last so it shows this tick's modifier.
            GameButton.GetButtonState();
            KeyFunction.GetModifyInputKey();
            MouseFunction.AllEvent();

            UpdateDisplay();
        }

        private void UpdateDisplay()
        {
            // 情報の取得
            int currentMode = KeyFunction.currentMode;
            int currentModify = KeyFunction.currentModify;

            // モードが変更されたか？
            if (beforeMode != currentMode || beforeModify != currentModify)
            {
                // インフォメーションの設定
                this.labelGuideA.Text = GetButtonInfo(1, currentMode, currentModify);
                this.labelGuideB.Text = GetButtonInfo(2, currentMode, currentModify);
                this.labelGuideY.Text = GetButtonInfo(3, currentMode, currentModify);
                this.labelGuideX.Text = GetButtonInfo(4, currentMode, currentModify);
                this.labelGuideRight.Text = GetButtonInfo(5, currentMode, currentModify);
                this.labelGuideDown.Text = GetButtonInfo(6, currentMode, currentModify);
                this.labelGuideLeft.Text = GetButtonInfo(7, currentMode, currentModify);
                this.labelGuideUp.Text = GetButtonInfo(8, currentMode, currentModify);

                // モードインフォメーション
                // Only modes 0 and 1 change the mode label and tray icon. Any other mode keeps the
                // previous ones.
                if (currentMode == 0)
                {
                    this.labelGuideMode.Text = "ABCモード";
                    // The icon file is opened relative to the working directory. A missing file
                    // throws on the mode switch. The icon it replaces is disposed.
                    using (notifyIconMain.Icon)
                    {
                        notifyIconMain.Icon = new Icon("IconA.ico");
                    }
                }
                else if (currentMode == 1)
                {
                    this.labelGuideMode.Text = "123モード";
                    using (notifyIconMain.Icon)
                    {
                        notifyIconMain.Icon = new Icon("Icon1.ico");
                    }
                }
            }
            beforeMode = currentMode;
            beforeModify = currentModify;
        }


        private string GetButtonInfo(int bNum, int mode, int modify)
        {
            // A modifier of -1 means no modifier is held and reads row 1 of the key map. Any other
            // modifier reads row modify + 2, so modifier 0 uses row 2 and modifier 4 uses row 6.
            // Column 6 of keyCode holds the text shown on the label.
            if (modify == -1)
            {
                // keyMap cells hold strings, so a cell that is not an integer makes Int32.Parse
                // throw inside the timer tick.
                return KeyFunction.keyCode[Int32.Parse(KeyFunction.keyMap[mode][1, bNum]), 6];
            }

            if (modify == 4)
            {
                // With modifier 4, only the face buttons 1 to 4 have a mapping. The direction
                // labels 5 to 8 are shown blank.
                if (1 <= bNum && bNum <= 4)
                {
                    return KeyFunction.keyCode[Int32.Parse(KeyFunction.keyMap[mode][modify + 2, bNum]), 6];
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return KeyFunction.keyCode[Int32.Parse(KeyFunction.keyMap[mode][modify + 2, bNum]), 6];
            }
        }


        /// <summary>
        /// This overwrites all sixteen devButtonNum entries with a fixed remapping of the pad's
        /// button numbers.
        /// </summary>
        private void TestButtonSet()
        {
            // テストプレイヤー用ボタン番号再設定
            GameButton.devButtonNum[0] = 7;
            GameButton.devButtonNum[1] = 5;
            GameButton.devButtonNum[2] = 6;
            GameButton.devButtonNum[3] = 4;
            GameButton.devButtonNum[4] = 9;
            GameButton.devButtonNum[5] = 1;
            GameButton.devButtonNum[6] = 2;
            GameButton.devButtonNum[7] = 3;
            GameButton.devButtonNum[8] = 0;
            GameButton.devButtonNum[9] = 13;
            GameButton.devButtonNum[10] = 14;
            GameButton.devButtonNum[11] = 15;
            GameButton.devButtonNum[12] = 12;
            GameButton.devButtonNum[13] = 8;
            GameButton.devButtonNum[14] = 11;
            GameButton.devButtonNum[15] = 10;
        }



        // マウスのドラッグ開始
        private void FormGuide_MouseDown(object sender,
                                            MouseEventArgs e)
        {
            // 左ボタンで移動
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // ドラッグの始点を保持する
                mousePoint = new Point(e.X, e.Y);
            }
        }

        // マウスのドラッグ中
        private void FormGuide_MouseMove(object sender,
                                            MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // ドラッグ中のマウス位置から移動量を計算
                this.Left += e.X - mousePoint.X;
                this.Top += e.Y - mousePoint.Y;
            }
        }




        private void ToolStripMenuItemAppExit_Click(object sender, EventArgs e)
        {
            // The tray icon is hidden before exiting so it does not stay in the tray after the
            // process ends.
            notifyIconMain.Visible = false;
            Application.Exit();
        }

        private void ToolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout about = new FormAbout();
            // ShowDialog blocks the form's message loop, so the key timer does not tick while the
            // about box is open.
            about.ShowDialog();
            about.Dispose();
        }

        private void ToolStripMenuItemFormat_Click(object sender, EventArgs e)
        {
            DialogResult ret = MessageBox.Show("設定を初期化しますか？", "Absorber",
            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (ret == DialogResult.OK)
            {
                // The settings file is read from the working directory. The application exits only
                // when that file existed and was deleted. Otherwise the reset returns without any
                // effect.
                if (File.Exists("AbsorberSettings"))
                {
                    System.IO.File.Delete("AbsorberSettings");
                    notifyIconMain.Visible = false;
                    Application.Exit();
                }
            }
        }

    }
}
