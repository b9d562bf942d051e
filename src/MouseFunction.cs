/*
 * Drives the mouse from the gamepad state stored by the last Gamepad.GetState call. The left stick
 * moves the cursor, two mapped buttons press the left and right mouse buttons, and the right
 * stick's vertical axis scrolls. FirstStep must run before the others and after the button mapping
 * is loaded, because it copies click button numbers out of GameButton.devButtonNum. AllEvent runs
 * the three actions in turn; each reads the static gamepad fields and calls mouse_event directly.
 */
using System;

namespace Absorber
{
    public static class MouseFunction
    {
        /// <summary>
        /// スティックの傾きのしきい値
        /// </summary>
        private static int min, mid1, mid2, mid3, mid4, mid5, mid6, mid7, max;
        /// <summary>
        /// 移動量 move1:1 move2:1 move3:1 move4:2 move5:3 move6:4 move7:5 move8:6
        /// </summary>
        private static int move1, move2, move3, move4, move5, move6, move7, move8;
        /// <summary>
        /// 左クリックボタンのゲームボタン番号
        /// </summary>
        public static int clickNumLeft;

        /// <summary>
        /// 右クリックボタンのゲームボタン番号
        /// </summary>
        public static int clickNumRight;
        /// <summary>
        /// 左クリックボタンのフラグ
        /// </summary>
        private static int clickFlgLeft;
        /// <summary>
        /// 右クリックボタンのフラグ
        /// </summary>
        private static int clickFlgRight;
        /// <summary>
        /// 移動量 low:1 mid:7 high:15
        /// </summary>
        public static int lowWheelMove;

        public static int midWheelMove;

        public static int highWheelMove;
        /// <summary>
        /// Wheel bands on the same axis: 2000 to 3500 is slow, above 3500 is medium and above 4500
        /// is fast.
        /// </summary>
        private static int wheelMid1, wheelMid2;

        /// <summary>
        /// 各値の初期化
        /// </summary>
        public static void FirstStep()
        {
            // Thresholds sit on the -5000 to 5000 axis range set by Gamepad.SetJoystick.
            // Magnitudes below 2000 are a dead zone, and mid1 to mid7 cut 2000 to 5000 into eight
            // bands 375 wide.
            min = 2000;
            mid1 = 2375;
            mid2 = 2750;
            mid3 = 3125;
            mid4 = 3500;
            mid5 = 3875;
            mid6 = 4250;
            mid7 = 4625;
            max = 5000;
            wheelMid1 = 3500;
            wheelMid2 = 4500;
            // Pixels per call for each band, smallest nearest the dead zone; the first three bands
            // share a step of 1.
            move1 = 1;
            move2 = 1;
            move3 = 1;
            move4 = 2;
            move5 = 3;
            move6 = 4;
            move7 = 5;
            move8 = 6;
            lowWheelMove = 1;
            midWheelMove = 7;
            highWheelMove = 15;
            // Logical slots 14 and 15 supply the click buttons; the stored values index
            // Gamepad.devButtonFlg directly.
            clickNumLeft = GameButton.devButtonNum[14];
            clickNumRight = GameButton.devButtonNum[15];
            // Each flag records whether a down event is outstanding, so a press sends one down and
            // one up.
            clickFlgLeft = 0;
            clickFlgRight = 0;
        }
        /// <summary>
        /// いっぺんに処理する場合
        /// </summary>
        public static void AllEvent()
        {
            // All three read the same stored state, so no new poll happens between them.
            MovePoint();
            ClickMotion();
            MoveWheel();
        }
        /// <summary>
        /// 視点を移動
        /// </summary>
        public static void MovePoint()
        {
            // No polling happens here; the stick values are whatever the last GetState stored.
            var xmoveNum = Gamepad.xLeftStickState;
            var ymoveNum = Gamepad.yLeftStickState;
            int moveX = 0, moveY = 0;

            // 左スティックから値を取得して移動量を決定
            if (min <= xmoveNum)
            {
                // Example: x = 3000 is above mid2 (2750) but not mid3 (3125), giving move3 = 1; x
                // = 4800 is above mid7 and gives 6.
                if (mid7 < xmoveNum)
                {
                    moveX = move8;
                }
                else if (mid6 < xmoveNum)
                {
                    moveX = move7;
                }
                else if (mid5 < xmoveNum)
                {
                    moveX = move6;
                }
                else if (mid4 < xmoveNum)
                {
                    moveX = move5;
                }
                else if (mid3 < xmoveNum)
                {
                    moveX = move4;
                }
                else if (mid2 < xmoveNum)
                {
                    moveX = move3;
                }
                else if (mid1 < xmoveNum)
                {
                    moveX = move2;
                }
                else
                {
                    moveX = move1;
                }
            }
            else if (-min >= xmoveNum)
            {
                // The negative side mirrors the bands with negated thresholds; any value strictly
                // between -2000 and 2000 leaves moveX at 0.
                if (-mid7 > xmoveNum)
                {
                    moveX = -move8;
                }
                else if (-mid6 > xmoveNum)
                {
                    moveX = -move7;
                }
                else if (-mid5 > xmoveNum)
                {
                    moveX = -move6;
                }
                else if (-mid4 > xmoveNum)
                {
                    moveX = -move5;
                }
                else if (-mid3 > xmoveNum)
                {
                    moveX = -move4;
                }
                else if (-mid2 > xmoveNum)
                {
                    moveX = -move3;
                }
                else if (-mid1 > xmoveNum)
                {
                    moveX = -move2;
                }
                else
                {
                    moveX = -move1;
                }
            }

            if (min <= ymoveNum)
            {
                // Signs are flipped for Y because yLeftStickState is positive for up while screen
                // y grows downward, so pushing up moves the cursor up.
                if (mid7 < ymoveNum)
                {
                    moveY = -move8;
                }
                else if (mid6 < ymoveNum)
                {
                    moveY = -move7;
                }
                else if (mid5 < ymoveNum)
                {
                    moveY = -move6;
                }
                else if (mid4 < ymoveNum)
                {
                    moveY = -move5;
                }
                else if (mid3 < ymoveNum)
                {
                    moveY = -move4;
                }
                else if (mid2 < ymoveNum)
                {
                    moveY = -move3;
                }
                else if (mid1 < ymoveNum)
                {
                    moveY = -move2;
                }
                else
                {
                    moveY = -move1;
                }
            }
            else if (-min >= ymoveNum)
            {
                if (-mid7 > ymoveNum)
                {
                    moveY = move8;
                }
                else if (-mid6 > ymoveNum)
                {
                    moveY = move7;
                }
                else if (-mid5 > ymoveNum)
                {
                    moveY = move6;
                }
                else if (-mid4 > ymoveNum)
                {
                    moveY = move5;
                }
                else if (-mid3 > ymoveNum)
                {
                    moveY = move4;
                }
                else if (-mid2 > ymoveNum)
                {
                    moveY = move3;
                }
                else if (-mid1 > ymoveNum)
                {
                    moveY = move2;
                }
                else
                {
                    moveY = move1;
                }
            }

            // Flag 0x0001 is a relative move; it is sent on every call, even when both deltas are
            // 0.
            win32api.mouse_event(0x0001, moveX, moveY, 0, (IntPtr)0);
        }
        /// <summary>
        /// クリック押下
        /// </summary>
        public static void ClickMotion()
        {
            // 左クリック押下でフラグが離された状態なのでフラグを押下状態に変更してクリック押下処理
            if (Gamepad.devButtonFlg[clickNumLeft] == 1)
            {
                // A left-down (0x0002) is sent only on the change from released to pressed;
                // holding the button sends nothing more.
                if (clickFlgLeft == 0)
                {
                    win32api.mouse_event(0x0002, 0, 0, 0, (IntPtr)0);
                    clickFlgLeft = 1;
                }
                // つづいて押されてたときの処理
                else
                {
                }
                // 左クリック押されていないのでサプライズクリックを防ぐためにフラグを離された状態に変更してクリック解放処理
            }
            else
            {
                // Left-up (0x0004) is sent only if a down is outstanding, so a release without a
                // prior press does nothing.
                if (clickFlgLeft == 1)
                {
                    win32api.mouse_event(0x0004, 0, 0, 0, (IntPtr)0);
                    clickFlgLeft = 0;
                    // つづいて離されたときの処理
                }
                else
                {
                }
            }
            // 右クリック押下でフラグが離された状態なのでフラグを押下状態に変更してクリック押下処理
            if (Gamepad.devButtonFlg[clickNumRight] == 1)
            {
                // The right button follows the same pattern, with 0x0008 for down and 0x0010 for
                // up.
                if (clickFlgRight == 0)
                {
                    win32api.mouse_event(0x0008, 0, 0, 0, (IntPtr)0);
                    clickFlgRight = 1;
                    // つづいて押されてたときの処理
                }
                else
                {
                }
                // 右クリック押されていないのでサプライズクリックを防ぐためにフラグを離されていない状態に変更
            }
            else
            {
                if (clickFlgRight == 1)
                {
                    win32api.mouse_event(0x0010, 0, 0, 0, (IntPtr)0);
                    clickFlgRight = 0;
                    // つづいて離されたときの処理
                }
                else
                {
                }
            }
        }
        /// <summary>
        /// ホイール移動
        /// </summary>
        public static void MoveWheel()
        {
            // This value is positive when the right stick is pushed up, because Gamepad negates
            // Rz.
            var ymoveNum = Gamepad.yRightStickState;
            var y = 0;

            // Same 2000 dead zone as cursor movement. Example: 4000 is above wheelMid1 but not
            // wheelMid2, so y = 7.
            if (min <= ymoveNum)
            {
                if (wheelMid2 < ymoveNum)
                {
                    y = highWheelMove;
                }
                else if (wheelMid1 < ymoveNum)
                {
                    y = midWheelMove;
                }
                else
                {
                    y = lowWheelMove;
                }
            }
            else if (-min >= ymoveNum)
            {
                if (-wheelMid2 > ymoveNum)
                {
                    y = -highWheelMove;
                }
                else if (-wheelMid1 > ymoveNum)
                {
                    y = -midWheelMove;
                }
                else
                {
                    y = -lowWheelMove;
                }
            }
            // 0x0800 is a wheel event, and a positive amount scrolls forward, so pushing up
            // scrolls up; nothing is sent inside the dead zone.
            if (y != 0)
                win32api.mouse_event(0x0800, 0, 0, y, (IntPtr)0);
        }
    }
}
