/*
 * Wraps DirectInput to list attached game controllers, configure the chosen one and read its
 * state. GetDevice fills the device and name arrays, and a caller then sets selectDevice before
 * SetJoystick configures its format and axis ranges. Each GetState call stores buttons, POV and
 * stick values in the static fields and rebuilds devButtonFlg, the flat pressed-flag array that
 * GameButton and MouseFunction index.
 */
using Microsoft.DirectX.DirectInput;

namespace Absorber
{
	public static class Gamepad
	{
        /// <summary>
        /// 接続された全デバイスを格納
        /// </summary>
        public static Device[] devices;

        /// <summary>
        /// 接続された全デバイス名を格納
        /// </summary>
        public static string[] devicesName;

        /// <summary>
        /// 選択されたデバイスを格納
        /// </summary>
        public static Device selectDevice;

        /// <summary>
        /// 選択されたデバイス名を格納
        /// </summary>
        public static string selectDeviceName;

        /// <summary>
        /// ボタン状態を格納
        /// </summary>
        public static byte[] buttonState;

        /// <summary>
        /// Pov状態を格納
        /// </summary>
        public static int[] pov;

        /// <summary>
        /// 左スティックX値を格納
        /// </summary>
        public static int xLeftStickState;

        /// <summary>
        /// 左スティックY値を格納
        /// </summary>
        public static int yLeftStickState;

        /// <summary>
        /// 右スティックX値を格納
        /// </summary>
        public static int xRightStickState;

        /// <summary>
        /// 右スティックY値を格納
        /// </summary>
        public static int yRightStickState;

        /// <summary>
        /// デバイスで制御するボタンのフラグ
        /// </summary>
        public static int[] devButtonFlg;

        /// <summary>
        /// 接続デバイスを取得する
        /// </summary>
        /// <returns>接続デバイス数</returns>
        public static int GetDevice()
		{
            // ゲームパッドのみ取得しデバイスを取得
			var deviceList = Manager.GetDevices(Microsoft.DirectX.DirectInput.DeviceClass.GameControl,
			EnumDevicesFlags.AttachedOnly);
			var deviceCnt = deviceList.Count;
			// The arrays are replaced only when at least one controller is attached; with none, 0
			// is returned and earlier arrays are left as they were.
			if (deviceCnt > 0)
			{
                devices = new Device[deviceCnt];
                devicesName = new string[deviceCnt];
				var i = 0;
				foreach(DeviceInstance device in deviceList)
				{
                    // A Device is created for every attached controller, but only the one later
                    // stored in selectDevice is configured and polled.
                    devices[i] = new Device(device.InstanceGuid);
                    devicesName[i] = device.ProductName;
                    i++;
				}
			}
            return deviceCnt;
		}

        /// <summary>
        /// デバイスの読み取りの形式を設定
        /// </summary>
		public static void SetJoystick()
		{
			// selectDevice must be set before this call; the joystick format is what lets
			// CurrentJoystickState be read in GetState.
			selectDevice.SetDataFormat(DeviceDataFormat.Joystick);

			// デバイスの機能(十字キー/方向キー)を取得
            foreach (DeviceObjectInstance deviceObject in selectDevice.Objects)
            {
                // 軸の値の範囲をセット
                if ((deviceObject.ObjectId & (int)DeviceObjectTypeFlags.Axis) != 0)
                {
                    // Every axis is scaled to -5000 to 5000, the range that MouseFunction's
                    // thresholds of 2000 to 5000 are written against.
                    selectDevice.Properties.SetRange(ParameterHow.ById, deviceObject.ObjectId, new InputRange(-5000, 5000));
                }
            }

        }

        /// <summary>
        /// ジョイスティックの現在状態を取得
        /// </summary>
        public static void GetState()
        {
            bool isError = false;

            // A poll failure reporting access not acquired or lost triggers one Acquire attempt.
            // Other input errors and a failing Acquire are swallowed, and the state read below is
            // tried either way.
            try
            {
                // デバイス情報の取得開始
                selectDevice.Poll();
            }
            catch (InputException inputException)
            {
                isError = (inputException is NotAcquiredException || inputException is InputLostException);
                if (isError)
                {
                    try
                    {
                        // デバイスへのアクセスを取得
                        selectDevice.Acquire();
                    }
                    catch { }
                }
            }
            
            // Stick Y values are negated so pushing up gives a positive value, since DirectInput Y
            // grows downward; the right stick comes from Z and Rz. If any read throws an input
            // error, the values and flags from the previous cycle stay in place.
            try
            {
                // デバイスの状態を取得
                var joystickState = selectDevice.CurrentJoystickState;

                // デバイスのボタン状態を取得
                buttonState = joystickState.GetButtons();

                // デバイスのPov状態を取得
                pov = joystickState.GetPointOfView();

                // 左スティックX値取得
                xLeftStickState = joystickState.X;

                // 左スティックY値取得
                yLeftStickState = -joystickState.Y;

                // 右スティックX値取得
                xRightStickState = joystickState.Z;

                // 右スティックY値取得
                yRightStickState = -joystickState.Rz;

                // 取得した状態をゲームボタンで使えるように変換する
                ConvertStateDevButton();
            }
            catch (InputException) { }
        }

        /// <summary>
        /// コントローラーボタンのフラグをGameButtonで使える値に変換
        /// </summary>
        public static void ConvertStateDevButton()
        {
            // デバイスで制御するボタンの数+Pov4つ分の配列を生成
            devButtonFlg = new int[buttonState.Length + 4];

            // フラグを初期化
            for (var i = 0; i < devButtonFlg.Length; i++)
            {
                devButtonFlg[i] = 0;
            }

            // デバイスのボタン状態を取得
            for(var i = 0; i < buttonState.Length; i++)
            {
                // The high bit of each DirectInput button byte marks it as pressed.
                if ((buttonState[i] & 0x80) != 0)
                {
                    devButtonFlg[i] = 1;
                }
            }

            // デバイスのPov状態を取得
            if (pov[0] != -1)
            {
                // POV is reported in hundredths of a degree and is -1 when centred, so up, right,
                // down and left fill the four slots after the buttons; diagonals such as 4500 set
                // none. Example: with 32 buttons, 9000 sets index 33.
                if (pov[0] == 0) devButtonFlg[buttonState.Length] = 1;
                else if (pov[0] == 9000) devButtonFlg[buttonState.Length + 1] = 1;
                else if (pov[0] == 18000) devButtonFlg[buttonState.Length + 2] = 1;
                else if (pov[0] == 27000) devButtonFlg[buttonState.Length + 3] = 1;
            }
        }
    }
}
