/*
 * A debug window that polls a gamepad on a timer and shows its button state on screen. On load it
 * fills GameButton.devButtonNum with a device button number for each of 16 rows, prepares
 * KeyFunction and MouseFunction, and calls Gamepad.GetState 100 times before it starts a 1 ms
 * timer. Each tick reads the buttons through GameButton.GetButtonState, then runs key and mouse
 * handling, then copies GameButton.pushButtonFlg, GameButton.pushButtonOrder and KeyFunction's
 * current modify, input and mode values into labels. All that state lives in static members of
 * those classes. The form itself writes only devButtonNum.
 */
namespace Absorber
{
    /// <summary>
    /// Form2 の概要の説明です。
    /// </summary>
    public class Form2 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Column at x = 121 showing pushButtonFlg, one label per index, stacked 12 pixels apart.
        /// Their "GameButton0" design-time text is overwritten on the first tick.
        /// </summary>
        private System.Windows.Forms.Label labelGameButton1;
        private System.Windows.Forms.Label labelGameButton2;
        private System.Windows.Forms.Label labelGameButton3;
        private System.Windows.Forms.Label labelGameButton4;
        private System.Windows.Forms.Label labelGameButton5;
        private System.Windows.Forms.Label labelGameButton6;
        private System.Windows.Forms.Label labelGameButton7;
        private System.Windows.Forms.Label labelGameButton8;
        private System.Windows.Forms.Label labelGameButton9;
        private System.Windows.Forms.Label labelGameButton10;
        private System.Windows.Forms.Label labelGameButton11;
        private System.Windows.Forms.Label labelGameButton12;
        private System.Windows.Forms.Label labelGameButton13;
        private System.Windows.Forms.Label labelGameButton14;
        private System.Windows.Forms.Label labelGameButton15;
        private System.Windows.Forms.Label labelGameButton0;
        /// <summary>
        /// Drives all polling and display. Interval is 1 ms, but a Windows Forms timer is bounded
        /// by the system timer resolution, so ticks come less often. Tick runs on the UI thread, so
        /// the handlers can set label text directly.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelInfoPushButtonFlg;
        /// <summary>
        /// Column at x = 310 showing pushButtonOrder. It uses the same rows as
        /// labelGameButton0..15.
        /// </summary>
        private System.Windows.Forms.Label labelPushOrder1;
        private System.Windows.Forms.Label labelPushOrder2;
        private System.Windows.Forms.Label labelPushOrder3;
        private System.Windows.Forms.Label labelPushOrder4;
        private System.Windows.Forms.Label labelPushOrder5;
        private System.Windows.Forms.Label labelPushOrder6;
        private System.Windows.Forms.Label labelPushOrder7;
        private System.Windows.Forms.Label labelPushOrder8;
        private System.Windows.Forms.Label labelPushOrder9;
        private System.Windows.Forms.Label labelPushOrder10;
        private System.Windows.Forms.Label labelPushOrder11;
        private System.Windows.Forms.Label labelPushOrder12;
        private System.Windows.Forms.Label labelPushOrder13;
        private System.Windows.Forms.Label labelPushOrder14;
        private System.Windows.Forms.Label labelPushOrder15;
        private System.Windows.Forms.Label labelPushOrder0;
        private System.Windows.Forms.Label labelInfoPushOrder;
        /// <summary>
        /// Fixed legend at x = 35. Each row names a pad button and, in parentheses, the device
        /// number that SetDeviceButton stores for that row.
        /// </summary>
        private System.Windows.Forms.Label labelInfo0;
        private System.Windows.Forms.Label labelInfo1;
        private System.Windows.Forms.Label labelInfo2;
        private System.Windows.Forms.Label labelInfo3;
        private System.Windows.Forms.Label labelInfo4;
        private System.Windows.Forms.Label labelInfo5;
        private System.Windows.Forms.Label labelInfo6;
        private System.Windows.Forms.Label labelInfo7;
        private System.Windows.Forms.Label labelInfo8;
        private System.Windows.Forms.Label labelInfo9;
        private System.Windows.Forms.Label labelInfo10;
        private System.Windows.Forms.Label labelInfo11;
        private System.Windows.Forms.Label labelInfo12;
        private System.Windows.Forms.Label labelInfo13;
        private System.Windows.Forms.Label labelInfo14;
        private System.Windows.Forms.Label labelInfo15;
        /// <summary>
        /// Bottom block at y = 322 to 346. It pairs caption labels at x = 35 with value labels at x
        /// = 121 for KeyFunction's current modify, input and mode.
        /// </summary>
        private System.Windows.Forms.Label labelCurrentModify;
        private System.Windows.Forms.Label labelCurrentInput;
        private System.Windows.Forms.Label labelInfoCurrentModify;
        private System.Windows.Forms.Label labelInfoCurrentInput;
        private System.Windows.Forms.Label labelInfoCurrentMode;
        private System.Windows.Forms.Label labelCurrentMode;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls. Mapping, setup and polling begin in Form2_Load.
        /// </summary>
        public Form2()
        {
            //
            // Windows Form デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true when Dispose is called explicitly. Only then are the managed
            // components released, including timer1, which is registered in components. On the
            // finalizer path they are skipped.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Creates and places every label and registers timer1 with components so the timer is
        /// disposed with the form. It also hooks timer1_Tick and Form2_Load, so nothing polls until
        /// the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelGameButton1 = new System.Windows.Forms.Label();
            this.labelGameButton2 = new System.Windows.Forms.Label();
            this.labelGameButton3 = new System.Windows.Forms.Label();
            this.labelGameButton4 = new System.Windows.Forms.Label();
            this.labelGameButton5 = new System.Windows.Forms.Label();
            this.labelGameButton6 = new System.Windows.Forms.Label();
            this.labelGameButton7 = new System.Windows.Forms.Label();
            this.labelGameButton8 = new System.Windows.Forms.Label();
            this.labelGameButton9 = new System.Windows.Forms.Label();
            this.labelGameButton10 = new System.Windows.Forms.Label();
            this.labelGameButton11 = new System.Windows.Forms.Label();
            this.labelGameButton12 = new System.Windows.Forms.Label();
            this.labelGameButton13 = new System.Windows.Forms.Label();
            this.labelGameButton14 = new System.Windows.Forms.Label();
            this.labelGameButton15 = new System.Windows.Forms.Label();
            this.labelGameButton0 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelInfoPushButtonFlg = new System.Windows.Forms.Label();
            this.labelPushOrder1 = new System.Windows.Forms.Label();
            this.labelPushOrder2 = new System.Windows.Forms.Label();
            this.labelPushOrder3 = new System.Windows.Forms.Label();
            this.labelPushOrder4 = new System.Windows.Forms.Label();
            this.labelPushOrder5 = new System.Windows.Forms.Label();
            this.labelPushOrder6 = new System.Windows.Forms.Label();
            this.labelPushOrder7 = new System.Windows.Forms.Label();
            this.labelPushOrder8 = new System.Windows.Forms.Label();
            this.labelPushOrder9 = new System.Windows.Forms.Label();
            this.labelPushOrder10 = new System.Windows.Forms.Label();
            this.labelPushOrder11 = new System.Windows.Forms.Label();
            this.labelPushOrder12 = new System.Windows.Forms.Label();
            this.labelPushOrder13 = new System.Windows.Forms.Label();
            this.labelPushOrder14 = new System.Windows.Forms.Label();
            this.labelPushOrder15 = new System.Windows.Forms.Label();
            this.labelPushOrder0 = new System.Windows.Forms.Label();
            this.labelInfoPushOrder = new System.Windows.Forms.Label();
            this.labelInfo0 = new System.Windows.Forms.Label();
            this.labelInfo1 = new System.Windows.Forms.Label();
            this.labelInfo2 = new System.Windows.Forms.Label();
            this.labelInfo3 = new System.Windows.Forms.Label();
            this.labelInfo4 = new System.Windows.Forms.Label();
            this.labelInfo5 = new System.Windows.Forms.Label();
            this.labelInfo6 = new System.Windows.Forms.Label();
            this.labelInfo7 = new System.Windows.Forms.Label();
            this.labelInfo8 = new System.Windows.Forms.Label();
            this.labelInfo9 = new System.Windows.Forms.Label();
            this.labelInfo10 = new System.Windows.Forms.Label();
            this.labelInfo11 = new System.Windows.Forms.Label();
            this.labelInfo12 = new System.Windows.Forms.Label();
            this.labelInfo13 = new System.Windows.Forms.Label();
            this.labelInfo14 = new System.Windows.Forms.Label();
            this.labelInfo15 = new System.Windows.Forms.Label();
            this.labelInfoCurrentModify = new System.Windows.Forms.Label();
            this.labelInfoCurrentInput = new System.Windows.Forms.Label();
            this.labelCurrentInput = new System.Windows.Forms.Label();
            this.labelCurrentModify = new System.Windows.Forms.Label();
            this.labelInfoCurrentMode = new System.Windows.Forms.Label();
            this.labelCurrentMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelGameButton1
            // 
            this.labelGameButton1.AutoSize = true;
            this.labelGameButton1.Location = new System.Drawing.Point(121, 70);
            this.labelGameButton1.Name = "labelGameButton1";
            this.labelGameButton1.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton1.TabIndex = 2;
            this.labelGameButton1.Text = "GameButton0";
            // 
            // labelGameButton2
            // 
            this.labelGameButton2.AutoSize = true;
            this.labelGameButton2.Location = new System.Drawing.Point(121, 82);
            this.labelGameButton2.Name = "labelGameButton2";
            this.labelGameButton2.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton2.TabIndex = 3;
            this.labelGameButton2.Text = "GameButton0";
            // 
            // labelGameButton3
            // 
            this.labelGameButton3.AutoSize = true;
            this.labelGameButton3.Location = new System.Drawing.Point(121, 94);
            this.labelGameButton3.Name = "labelGameButton3";
            this.labelGameButton3.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton3.TabIndex = 4;
            this.labelGameButton3.Text = "GameButton0";
            // 
            // labelGameButton4
            // 
            this.labelGameButton4.AutoSize = true;
            this.labelGameButton4.Location = new System.Drawing.Point(121, 106);
            this.labelGameButton4.Name = "labelGameButton4";
            this.labelGameButton4.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton4.TabIndex = 5;
            this.labelGameButton4.Text = "GameButton0";
            // 
            // labelGameButton5
            // 
            this.labelGameButton5.AutoSize = true;
            this.labelGameButton5.Location = new System.Drawing.Point(121, 118);
            this.labelGameButton5.Name = "labelGameButton5";
            this.labelGameButton5.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton5.TabIndex = 6;
            this.labelGameButton5.Text = "GameButton0";
            // 
            // labelGameButton6
            // 
            this.labelGameButton6.AutoSize = true;
            this.labelGameButton6.Location = new System.Drawing.Point(121, 130);
            this.labelGameButton6.Name = "labelGameButton6";
            this.labelGameButton6.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton6.TabIndex = 7;
            this.labelGameButton6.Text = "GameButton0";
            // 
            // labelGameButton7
            // 
            this.labelGameButton7.AutoSize = true;
            this.labelGameButton7.Location = new System.Drawing.Point(121, 142);
            this.labelGameButton7.Name = "labelGameButton7";
            this.labelGameButton7.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton7.TabIndex = 8;
            this.labelGameButton7.Text = "GameButton0";
            // 
            // labelGameButton8
            // 
            this.labelGameButton8.AutoSize = true;
            this.labelGameButton8.Location = new System.Drawing.Point(121, 154);
            this.labelGameButton8.Name = "labelGameButton8";
            this.labelGameButton8.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton8.TabIndex = 9;
            this.labelGameButton8.Text = "GameButton0";
            // 
            // labelGameButton9
            // 
            this.labelGameButton9.AutoSize = true;
            this.labelGameButton9.Location = new System.Drawing.Point(121, 166);
            this.labelGameButton9.Name = "labelGameButton9";
            this.labelGameButton9.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton9.TabIndex = 10;
            this.labelGameButton9.Text = "GameButton0";
            // 
            // labelGameButton10
            // 
            this.labelGameButton10.AutoSize = true;
            this.labelGameButton10.Location = new System.Drawing.Point(121, 178);
            this.labelGameButton10.Name = "labelGameButton10";
            this.labelGameButton10.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton10.TabIndex = 11;
            this.labelGameButton10.Text = "GameButton0";
            // 
            // labelGameButton11
            // 
            this.labelGameButton11.AutoSize = true;
            this.labelGameButton11.Location = new System.Drawing.Point(121, 190);
            this.labelGameButton11.Name = "labelGameButton11";
            this.labelGameButton11.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton11.TabIndex = 12;
            this.labelGameButton11.Text = "GameButton0";
            // 
            // labelGameButton12
            // 
            this.labelGameButton12.AutoSize = true;
            this.labelGameButton12.Location = new System.Drawing.Point(121, 202);
            this.labelGameButton12.Name = "labelGameButton12";
            this.labelGameButton12.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton12.TabIndex = 13;
            this.labelGameButton12.Text = "GameButton0";
            // 
            // labelGameButton13
            // 
            this.labelGameButton13.AutoSize = true;
            this.labelGameButton13.Location = new System.Drawing.Point(121, 214);
            this.labelGameButton13.Name = "labelGameButton13";
            this.labelGameButton13.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton13.TabIndex = 14;
            this.labelGameButton13.Text = "GameButton0";
            // 
            // labelGameButton14
            // 
            this.labelGameButton14.AutoSize = true;
            this.labelGameButton14.Location = new System.Drawing.Point(121, 226);
            this.labelGameButton14.Name = "labelGameButton14";
            this.labelGameButton14.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton14.TabIndex = 15;
            this.labelGameButton14.Text = "GameButton0";
            // 
            // labelGameButton15
            // 
            this.labelGameButton15.AutoSize = true;
            this.labelGameButton15.Location = new System.Drawing.Point(121, 238);
            this.labelGameButton15.Name = "labelGameButton15";
            this.labelGameButton15.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton15.TabIndex = 16;
            this.labelGameButton15.Text = "GameButton0";
            // 
            // labelGameButton0
            // 
            this.labelGameButton0.AutoSize = true;
            this.labelGameButton0.Location = new System.Drawing.Point(121, 58);
            this.labelGameButton0.Name = "labelGameButton0";
            this.labelGameButton0.Size = new System.Drawing.Size(74, 12);
            this.labelGameButton0.TabIndex = 17;
            this.labelGameButton0.Text = "GameButton0";
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelInfoPushButtonFlg
            // 
            this.labelInfoPushButtonFlg.AutoSize = true;
            this.labelInfoPushButtonFlg.Location = new System.Drawing.Point(121, 36);
            this.labelInfoPushButtonFlg.Name = "labelInfoPushButtonFlg";
            this.labelInfoPushButtonFlg.Size = new System.Drawing.Size(144, 12);
            this.labelInfoPushButtonFlg.TabIndex = 18;
            this.labelInfoPushButtonFlg.Text = "GameButton.pushButtonFlg";
            // 
            // labelPushOrder1
            // 
            this.labelPushOrder1.AutoSize = true;
            this.labelPushOrder1.Location = new System.Drawing.Point(310, 70);
            this.labelPushOrder1.Name = "labelPushOrder1";
            this.labelPushOrder1.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder1.TabIndex = 19;
            this.labelPushOrder1.Text = "PushButtonOrder1";
            // 
            // labelPushOrder2
            // 
            this.labelPushOrder2.AutoSize = true;
            this.labelPushOrder2.Location = new System.Drawing.Point(310, 82);
            this.labelPushOrder2.Name = "labelPushOrder2";
            this.labelPushOrder2.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder2.TabIndex = 20;
            this.labelPushOrder2.Text = "PushButtonOrder1";
            // 
            // labelPushOrder3
            // 
            this.labelPushOrder3.AutoSize = true;
            this.labelPushOrder3.Location = new System.Drawing.Point(310, 94);
            this.labelPushOrder3.Name = "labelPushOrder3";
            this.labelPushOrder3.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder3.TabIndex = 21;
            this.labelPushOrder3.Text = "PushButtonOrder1";
            // 
            // labelPushOrder4
            // 
            this.labelPushOrder4.AutoSize = true;
            this.labelPushOrder4.Location = new System.Drawing.Point(310, 106);
            this.labelPushOrder4.Name = "labelPushOrder4";
            this.labelPushOrder4.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder4.TabIndex = 22;
            this.labelPushOrder4.Text = "PushButtonOrder1";
            // 
            // labelPushOrder5
            // 
            this.labelPushOrder5.AutoSize = true;
            this.labelPushOrder5.Location = new System.Drawing.Point(310, 118);
            this.labelPushOrder5.Name = "labelPushOrder5";
            this.labelPushOrder5.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder5.TabIndex = 23;
            this.labelPushOrder5.Text = "PushButtonOrder1";
            // 
            // labelPushOrder6
            // 
            this.labelPushOrder6.AutoSize = true;
            this.labelPushOrder6.Location = new System.Drawing.Point(310, 130);
            this.labelPushOrder6.Name = "labelPushOrder6";
            this.labelPushOrder6.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder6.TabIndex = 24;
            this.labelPushOrder6.Text = "PushButtonOrder1";
            // 
            // labelPushOrder7
            // 
            this.labelPushOrder7.AutoSize = true;
            this.labelPushOrder7.Location = new System.Drawing.Point(310, 142);
            this.labelPushOrder7.Name = "labelPushOrder7";
            this.labelPushOrder7.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder7.TabIndex = 25;
            this.labelPushOrder7.Text = "PushButtonOrder1";
            // 
            // labelPushOrder8
            // 
            this.labelPushOrder8.AutoSize = true;
            this.labelPushOrder8.Location = new System.Drawing.Point(310, 154);
            this.labelPushOrder8.Name = "labelPushOrder8";
            this.labelPushOrder8.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder8.TabIndex = 26;
            this.labelPushOrder8.Text = "PushButtonOrder1";
            // 
            // labelPushOrder9
            // 
            this.labelPushOrder9.AutoSize = true;
            this.labelPushOrder9.Location = new System.Drawing.Point(310, 166);
            this.labelPushOrder9.Name = "labelPushOrder9";
            this.labelPushOrder9.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder9.TabIndex = 27;
            this.labelPushOrder9.Text = "PushButtonOrder1";
            // 
            // labelPushOrder10
            // 
            this.labelPushOrder10.AutoSize = true;
            this.labelPushOrder10.Location = new System.Drawing.Point(310, 178);
            this.labelPushOrder10.Name = "labelPushOrder10";
            this.labelPushOrder10.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder10.TabIndex = 28;
            this.labelPushOrder10.Text = "PushButtonOrder1";
            // 
            // labelPushOrder11
            // 
            this.labelPushOrder11.AutoSize = true;
            this.labelPushOrder11.Location = new System.Drawing.Point(310, 190);
            this.labelPushOrder11.Name = "labelPushOrder11";
            this.labelPushOrder11.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder11.TabIndex = 29;
            this.labelPushOrder11.Text = "PushButtonOrder1";
            // 
            // labelPushOrder12
            // 
            this.labelPushOrder12.AutoSize = true;
            this.labelPushOrder12.Location = new System.Drawing.Point(310, 202);
            this.labelPushOrder12.Name = "labelPushOrder12";
            this.labelPushOrder12.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder12.TabIndex = 30;
            this.labelPushOrder12.Text = "PushButtonOrder1";
            // 
            // labelPushOrder13
            // 
            this.labelPushOrder13.AutoSize = true;
            this.labelPushOrder13.Location = new System.Drawing.Point(310, 214);
            this.labelPushOrder13.Name = "labelPushOrder13";
            this.labelPushOrder13.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder13.TabIndex = 31;
            this.labelPushOrder13.Text = "PushButtonOrder1";
            // 
            // labelPushOrder14
            // 
            this.labelPushOrder14.AutoSize = true;
            this.labelPushOrder14.Location = new System.Drawing.Point(310, 226);
            this.labelPushOrder14.Name = "labelPushOrder14";
            this.labelPushOrder14.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder14.TabIndex = 32;
            this.labelPushOrder14.Text = "PushButtonOrder1";
            // 
            // labelPushOrder15
            // 
            this.labelPushOrder15.AutoSize = true;
            this.labelPushOrder15.Location = new System.Drawing.Point(310, 238);
            this.labelPushOrder15.Name = "labelPushOrder15";
            this.labelPushOrder15.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder15.TabIndex = 33;
            this.labelPushOrder15.Text = "PushButtonOrder1";
            // 
            // labelPushOrder0
            // 
            this.labelPushOrder0.AutoSize = true;
            this.labelPushOrder0.Location = new System.Drawing.Point(310, 58);
            this.labelPushOrder0.Name = "labelPushOrder0";
            this.labelPushOrder0.Size = new System.Drawing.Size(98, 12);
            this.labelPushOrder0.TabIndex = 34;
            this.labelPushOrder0.Text = "PushButtonOrder1";
            // 
            // labelInfoPushOrder
            // 
            this.labelInfoPushOrder.AutoSize = true;
            this.labelInfoPushOrder.Location = new System.Drawing.Point(310, 36);
            this.labelInfoPushOrder.Name = "labelInfoPushOrder";
            this.labelInfoPushOrder.Size = new System.Drawing.Size(157, 12);
            this.labelInfoPushOrder.TabIndex = 35;
            this.labelInfoPushOrder.Text = "GameButton.PushButtonOrder";
            // 
            // labelInfo0
            // 
            this.labelInfo0.AutoSize = true;
            this.labelInfo0.Location = new System.Drawing.Point(35, 58);
            this.labelInfo0.Name = "labelInfo0";
            this.labelInfo0.Size = new System.Drawing.Size(43, 12);
            this.labelInfo0.TabIndex = 36;
            this.labelInfo0.Text = "R1 (07)";
            // 
            // labelInfo1
            // 
            this.labelInfo1.AutoSize = true;
            this.labelInfo1.Location = new System.Drawing.Point(35, 70);
            this.labelInfo1.Name = "labelInfo1";
            this.labelInfo1.Size = new System.Drawing.Size(43, 12);
            this.labelInfo1.TabIndex = 37;
            this.labelInfo1.Text = "R2 (05)";
            // 
            // labelInfo2
            // 
            this.labelInfo2.AutoSize = true;
            this.labelInfo2.Location = new System.Drawing.Point(35, 82);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Size = new System.Drawing.Size(41, 12);
            this.labelInfo2.TabIndex = 38;
            this.labelInfo2.Text = "L1 (06)";
            // 
            // labelInfo3
            // 
            this.labelInfo3.AutoSize = true;
            this.labelInfo3.Location = new System.Drawing.Point(35, 94);
            this.labelInfo3.Name = "labelInfo3";
            this.labelInfo3.Size = new System.Drawing.Size(41, 12);
            this.labelInfo3.TabIndex = 39;
            this.labelInfo3.Text = "L2 (04)";
            // 
            // labelInfo4
            // 
            this.labelInfo4.AutoSize = true;
            this.labelInfo4.Location = new System.Drawing.Point(35, 106);
            this.labelInfo4.Name = "labelInfo4";
            this.labelInfo4.Size = new System.Drawing.Size(43, 12);
            this.labelInfo4.TabIndex = 40;
            this.labelInfo4.Text = "SE (09)";
            // 
            // labelInfo5
            // 
            this.labelInfo5.AutoSize = true;
            this.labelInfo5.Location = new System.Drawing.Point(35, 118);
            this.labelInfo5.Name = "labelInfo5";
            this.labelInfo5.Size = new System.Drawing.Size(41, 12);
            this.labelInfo5.TabIndex = 41;
            this.labelInfo5.Text = "○ (01)";
            // 
            // labelInfo6
            // 
            this.labelInfo6.AutoSize = true;
            this.labelInfo6.Location = new System.Drawing.Point(35, 130);
            this.labelInfo6.Name = "labelInfo6";
            this.labelInfo6.Size = new System.Drawing.Size(41, 12);
            this.labelInfo6.TabIndex = 42;
            this.labelInfo6.Text = "× (02)";
            // 
            // labelInfo7
            // 
            this.labelInfo7.AutoSize = true;
            this.labelInfo7.Location = new System.Drawing.Point(35, 142);
            this.labelInfo7.Name = "labelInfo7";
            this.labelInfo7.Size = new System.Drawing.Size(41, 12);
            this.labelInfo7.TabIndex = 43;
            this.labelInfo7.Text = "□ (03)";
            // 
            // labelInfo8
            // 
            this.labelInfo8.AutoSize = true;
            this.labelInfo8.Location = new System.Drawing.Point(35, 154);
            this.labelInfo8.Name = "labelInfo8";
            this.labelInfo8.Size = new System.Drawing.Size(41, 12);
            this.labelInfo8.TabIndex = 44;
            this.labelInfo8.Text = "△ (00)";
            // 
            // labelInfo9
            // 
            this.labelInfo9.AutoSize = true;
            this.labelInfo9.Location = new System.Drawing.Point(35, 166);
            this.labelInfo9.Name = "labelInfo9";
            this.labelInfo9.Size = new System.Drawing.Size(41, 12);
            this.labelInfo9.TabIndex = 45;
            this.labelInfo9.Text = "→ (13)";
            // 
            // labelInfo10
            // 
            this.labelInfo10.AutoSize = true;
            this.labelInfo10.Location = new System.Drawing.Point(35, 178);
            this.labelInfo10.Name = "labelInfo10";
            this.labelInfo10.Size = new System.Drawing.Size(41, 12);
            this.labelInfo10.TabIndex = 46;
            this.labelInfo10.Text = "↓ (14)";
            // 
            // labelInfo11
            // 
            this.labelInfo11.AutoSize = true;
            this.labelInfo11.Location = new System.Drawing.Point(35, 190);
            this.labelInfo11.Name = "labelInfo11";
            this.labelInfo11.Size = new System.Drawing.Size(41, 12);
            this.labelInfo11.TabIndex = 47;
            this.labelInfo11.Text = "← (15)";
            // 
            // labelInfo12
            // 
            this.labelInfo12.AutoSize = true;
            this.labelInfo12.Location = new System.Drawing.Point(35, 202);
            this.labelInfo12.Name = "labelInfo12";
            this.labelInfo12.Size = new System.Drawing.Size(41, 12);
            this.labelInfo12.TabIndex = 48;
            this.labelInfo12.Text = "↑ (12)";
            // 
            // labelInfo13
            // 
            this.labelInfo13.AutoSize = true;
            this.labelInfo13.Location = new System.Drawing.Point(35, 214);
            this.labelInfo13.Name = "labelInfo13";
            this.labelInfo13.Size = new System.Drawing.Size(43, 12);
            this.labelInfo13.TabIndex = 49;
            this.labelInfo13.Text = "ST (08)";
            // 
            // labelInfo14
            // 
            this.labelInfo14.AutoSize = true;
            this.labelInfo14.Location = new System.Drawing.Point(35, 226);
            this.labelInfo14.Name = "labelInfo14";
            this.labelInfo14.Size = new System.Drawing.Size(43, 12);
            this.labelInfo14.TabIndex = 50;
            this.labelInfo14.Text = "R3 (11)";
            // 
            // labelInfo15
            // 
            this.labelInfo15.AutoSize = true;
            this.labelInfo15.Location = new System.Drawing.Point(35, 238);
            this.labelInfo15.Name = "labelInfo15";
            this.labelInfo15.Size = new System.Drawing.Size(41, 12);
            this.labelInfo15.TabIndex = 51;
            this.labelInfo15.Text = "L3 (10)";
            // 
            // labelInfoCurrentModify
            // 
            this.labelInfoCurrentModify.AutoSize = true;
            this.labelInfoCurrentModify.Location = new System.Drawing.Point(35, 322);
            this.labelInfoCurrentModify.Name = "labelInfoCurrentModify";
            this.labelInfoCurrentModify.Size = new System.Drawing.Size(77, 12);
            this.labelInfoCurrentModify.TabIndex = 52;
            this.labelInfoCurrentModify.Text = "CurrentModify";
            // 
            // labelInfoCurrentInput
            // 
            this.labelInfoCurrentInput.AutoSize = true;
            this.labelInfoCurrentInput.Location = new System.Drawing.Point(35, 334);
            this.labelInfoCurrentInput.Name = "labelInfoCurrentInput";
            this.labelInfoCurrentInput.Size = new System.Drawing.Size(68, 12);
            this.labelInfoCurrentInput.TabIndex = 53;
            this.labelInfoCurrentInput.Text = "CurrentInput";
            // 
            // labelCurrentInput
            // 
            this.labelCurrentInput.AutoSize = true;
            this.labelCurrentInput.Location = new System.Drawing.Point(121, 334);
            this.labelCurrentInput.Name = "labelCurrentInput";
            this.labelCurrentInput.Size = new System.Drawing.Size(30, 12);
            this.labelCurrentInput.TabIndex = 54;
            this.labelCurrentInput.Text = "Input";
            // 
            // labelCurrentModify
            // 
            this.labelCurrentModify.AutoSize = true;
            this.labelCurrentModify.Location = new System.Drawing.Point(121, 322);
            this.labelCurrentModify.Name = "labelCurrentModify";
            this.labelCurrentModify.Size = new System.Drawing.Size(39, 12);
            this.labelCurrentModify.TabIndex = 55;
            this.labelCurrentModify.Text = "Modify";
            // 
            // labelInfoCurrentMode
            // 
            this.labelInfoCurrentMode.AutoSize = true;
            this.labelInfoCurrentMode.Location = new System.Drawing.Point(35, 346);
            this.labelInfoCurrentMode.Name = "labelInfoCurrentMode";
            this.labelInfoCurrentMode.Size = new System.Drawing.Size(70, 12);
            this.labelInfoCurrentMode.TabIndex = 56;
            this.labelInfoCurrentMode.Text = "CurrentMode";
            // 
            // labelCurrentMode
            // 
            this.labelCurrentMode.AutoSize = true;
            this.labelCurrentMode.Location = new System.Drawing.Point(121, 346);
            this.labelCurrentMode.Name = "labelCurrentMode";
            this.labelCurrentMode.Size = new System.Drawing.Size(32, 12);
            this.labelCurrentMode.TabIndex = 57;
            this.labelCurrentMode.Text = "Mode";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 617);
            this.Controls.Add(this.labelCurrentMode);
            this.Controls.Add(this.labelInfoCurrentMode);
            this.Controls.Add(this.labelCurrentModify);
            this.Controls.Add(this.labelCurrentInput);
            this.Controls.Add(this.labelInfoCurrentInput);
            this.Controls.Add(this.labelInfoCurrentModify);
            this.Controls.Add(this.labelInfo15);
            this.Controls.Add(this.labelInfo14);
            this.Controls.Add(this.labelInfo13);
            this.Controls.Add(this.labelInfo12);
            this.Controls.Add(this.labelInfo11);
            this.Controls.Add(this.labelInfo10);
            this.Controls.Add(this.labelInfo9);
            this.Controls.Add(this.labelInfo8);
            this.Controls.Add(this.labelInfo7);
            this.Controls.Add(this.labelInfo6);
            this.Controls.Add(this.labelInfo5);
            this.Controls.Add(this.labelInfo4);
            this.Controls.Add(this.labelInfo3);
            this.Controls.Add(this.labelInfo2);
            this.Controls.Add(this.labelInfo1);
            this.Controls.Add(this.labelInfo0);
            this.Controls.Add(this.labelInfoPushOrder);
            this.Controls.Add(this.labelPushOrder0);
            this.Controls.Add(this.labelPushOrder15);
            this.Controls.Add(this.labelPushOrder14);
            this.Controls.Add(this.labelPushOrder13);
            this.Controls.Add(this.labelPushOrder12);
            this.Controls.Add(this.labelPushOrder11);
            this.Controls.Add(this.labelPushOrder10);
            this.Controls.Add(this.labelPushOrder9);
            this.Controls.Add(this.labelPushOrder8);
            this.Controls.Add(this.labelPushOrder7);
            this.Controls.Add(this.labelPushOrder6);
            this.Controls.Add(this.labelPushOrder5);
            this.Controls.Add(this.labelPushOrder4);
            this.Controls.Add(this.labelPushOrder3);
            this.Controls.Add(this.labelPushOrder2);
            this.Controls.Add(this.labelPushOrder1);
            this.Controls.Add(this.labelInfoPushButtonFlg);
            this.Controls.Add(this.labelGameButton0);
            this.Controls.Add(this.labelGameButton15);
            this.Controls.Add(this.labelGameButton14);
            this.Controls.Add(this.labelGameButton13);
            this.Controls.Add(this.labelGameButton12);
            this.Controls.Add(this.labelGameButton11);
            this.Controls.Add(this.labelGameButton10);
            this.Controls.Add(this.labelGameButton9);
            this.Controls.Add(this.labelGameButton8);
            this.Controls.Add(this.labelGameButton7);
            this.Controls.Add(this.labelGameButton6);
            this.Controls.Add(this.labelGameButton5);
            this.Controls.Add(this.labelGameButton4);
            this.Controls.Add(this.labelGameButton3);
            this.Controls.Add(this.labelGameButton2);
            this.Controls.Add(this.labelGameButton1);
            this.Name = "Form2";
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// SetDeviceButton runs first, so devButtonNum is filled before any tick calls
        /// GameButton.GetButtonState. The timer starts last, after KeyFunction and MouseFunction
        /// are set up.
        /// </summary>
        private void Form2_Load(object sender, System.EventArgs e)
        {
            SetDeviceButton();

            KeyFunction.CreateInstance();
            MouseFunction.FirstStep();                        
            

            // The 100 results of Gamepad.GetState are discarded. Only whatever these calls change
            // inside Gamepad carries over to the first tick.
            for(int i = 0;i < 100;i++)
            {
                Gamepad.GetState();
            }                       

            //タイマ開始
            timer1.Stop();
            // Stop before Start leaves exactly one running timer even if it was already enabled.
            // Stop on a stopped timer does nothing.
            timer1.Start();
        }

        //デバイスボタンにGameの配列数値を割り当てる
	    //ゲームパッドとの対応付　
        void SetDeviceButton()
        {
	        // Slot i of devButtonNum gets the device button number shown in parentheses on labelInfo
	        // i. For example, row 0 is labelled "R1 (07)" and gets 7. Changing a value here
	        // without changing the matching label makes the on-screen legend disagree with the
	        // mapping.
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

	    //タイマーイベント
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Buttons are read first in each tick. Key handling, mouse handling and the display
            // later in the same tick therefore see this tick's GameButton values, not the previous
            // one.
            GameButton.GetButtonState();

            //キープレス処理　通常キー
	        KeyFunction.GetModifyInputKey();

            //マウス処理
            MouseFunction.AllEvent();

            // The display is updated last, so the labels show the state after key and mouse
            // handling have run for this tick.
            UpdateDisplay();
        }

        private void UpdateDisplay()
        {
            // Row i of each column shows index i. The rows are placed at y = 58 + 12·i, so index 3
            // sits at y = 94 beside labelInfo3. Keep the indexes here in step with the label
            // positions.
            labelGameButton0.Text = GameButton.pushButtonFlg[0].ToString();
            labelGameButton1.Text = GameButton.pushButtonFlg[1].ToString();
            labelGameButton2.Text = GameButton.pushButtonFlg[2].ToString();
            labelGameButton3.Text = GameButton.pushButtonFlg[3].ToString();
            labelGameButton4.Text = GameButton.pushButtonFlg[4].ToString();
            labelGameButton5.Text = GameButton.pushButtonFlg[5].ToString();
            labelGameButton6.Text = GameButton.pushButtonFlg[6].ToString();
            labelGameButton7.Text = GameButton.pushButtonFlg[7].ToString();
            labelGameButton8.Text = GameButton.pushButtonFlg[8].ToString();
            labelGameButton9.Text = GameButton.pushButtonFlg[9].ToString();
            labelGameButton10.Text = GameButton.pushButtonFlg[10].ToString();
            labelGameButton11.Text = GameButton.pushButtonFlg[11].ToString();
            labelGameButton12.Text = GameButton.pushButtonFlg[12].ToString();
            labelGameButton13.Text = GameButton.pushButtonFlg[13].ToString();
            labelGameButton14.Text = GameButton.pushButtonFlg[14].ToString();
            labelGameButton15.Text = GameButton.pushButtonFlg[15].ToString();
            // Same row layout as pushButtonFlg: index i of pushButtonOrder goes in the label at y
            // = 58 + 12·i.
            labelPushOrder0.Text = GameButton.pushButtonOrder[0].ToString();
            labelPushOrder1.Text = GameButton.pushButtonOrder[1].ToString();
            labelPushOrder2.Text = GameButton.pushButtonOrder[2].ToString();
            labelPushOrder3.Text = GameButton.pushButtonOrder[3].ToString();
            labelPushOrder4.Text = GameButton.pushButtonOrder[4].ToString();
            labelPushOrder5.Text = GameButton.pushButtonOrder[5].ToString();
            labelPushOrder6.Text = GameButton.pushButtonOrder[6].ToString();
            labelPushOrder7.Text = GameButton.pushButtonOrder[7].ToString();
            labelPushOrder8.Text = GameButton.pushButtonOrder[8].ToString();
            labelPushOrder9.Text = GameButton.pushButtonOrder[9].ToString();
            labelPushOrder10.Text = GameButton.pushButtonOrder[10].ToString();
            labelPushOrder11.Text = GameButton.pushButtonOrder[11].ToString();
            labelPushOrder12.Text = GameButton.pushButtonOrder[12].ToString();
            labelPushOrder13.Text = GameButton.pushButtonOrder[13].ToString();
            labelPushOrder14.Text = GameButton.pushButtonOrder[14].ToString();
            labelPushOrder15.Text = GameButton.pushButtonOrder[15].ToString();

            // These show whatever KeyFunction holds after this tick's GetModifyInputKey call. The
            // form does not change them.
            labelCurrentModify.Text = KeyFunction.currentModify.ToString();
            labelCurrentInput.Text = KeyFunction.currentInput.ToString();
            labelCurrentMode.Text = KeyFunction.currentMode.ToString();
        }
    }
}
