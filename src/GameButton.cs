/*
 * Maps sixteen logical buttons onto controller flags and tracks which are held and the order they
 * were pressed in. CreateInstance must run first because it allocates the arrays. Each
 * GetButtonState call then polls the gamepad, copies the mapped flags into pushButtonFlg and
 * rebuilds pushButtonOrder, which KeyFunction reads as its input.
 */
namespace Absorber
{
	public static class GameButton
    {
        /// <summary>
        /// コントローラーのボタン番号を格納
        /// </summary>
        public static int[] devButtonNum;

        /// <summary>
        /// 押下状態のフラグを格納
        /// </summary>
        public static int[] pushButtonFlg;

        /// <summary>
        /// キーボードボタンの押下順を格納
        /// </summary>
        public static int[] pushButtonOrder;

        /// <summary>
        /// コントローラーのボタン数分の配列を生成
        /// </summary>
        public static void CreateInstance()
        {
            // Sixteen slots; the flag and order arrays take the same length, so the order can list
            // every button at once, and every mapping slot starts at -1.
            devButtonNum = new int[16];
            pushButtonFlg = new int[devButtonNum.Length];
            pushButtonOrder = new int[devButtonNum.Length];
            for (var i = 0; i < devButtonNum.Length; i++)
            {
                devButtonNum[i] = -1;
                pushButtonFlg[i] = 0;
                pushButtonOrder[i] = -1;
            }
        }

        /// <summary>
        /// 各ボタンの押下フラグを取得
        /// </summary>
        public static void GetButtonState()
        {
            Gamepad.GetState();
            for (var i = 0; i < devButtonNum.Length; i++)
            {
                // devButtonNum[i] is an index into Gamepad.devButtonFlg, which lists device
                // buttons followed by four POV directions.
                pushButtonFlg[i] = Gamepad.devButtonFlg[devButtonNum[i]];
            }
            PushButtonOrder();
        }

        /// <summary>
        /// ボタンの押下順を登録する
        /// </summary>
        private static void PushButtonOrder()
        {
            // フラグ退避用配列に格納（getState直後はフラグが変化してなくても種別によって0以外を格納する場合がある）
            var currentPushButtonFlg = new int[pushButtonFlg.Length];
            var pushCnt = 0;
            var pushBtnLastNum = 0;

            for (var i = 0; i < currentPushButtonFlg.Length; i++)
            {
                currentPushButtonFlg[i] = pushButtonFlg[i];
                if (currentPushButtonFlg[i] >= 1) pushCnt++;
            }

            // 押下されてる個数が0のとき
            if (pushCnt == 0)
            {
                for (var i = 0; i < pushButtonOrder.Length; i++)
                {
                    pushButtonOrder[i] = -1;
                }
            }
            // 押下されてる個数が0以外のとき
            else
            {
                // 押してる個数分のみ格納されている配列なら０クリアして保存
                for (var i = 0; i < pushButtonOrder.Length; i++)
                {
                    // Entries are logical button numbers, so they index the flag copy directly.
                    if (pushButtonOrder[i] >= 0)
                    {
                        if (currentPushButtonFlg[pushButtonOrder[i]] >= 1)
                        {
                            currentPushButtonFlg[pushButtonOrder[i]] = 0;
                        }
                        // 0以降のボタンが離された場合配列を左に寄せる
                        else
                        {
                            // A released button is removed by shifting the tail left and filling
                            // the last slot with -1; the entry shifted into i is checked next.
                            for (var j = i; j < pushButtonOrder.Length - 1; j++)
                            {
                                pushButtonOrder[j] = pushButtonOrder[j + 1];
                            }
                            pushButtonOrder[pushButtonOrder.Length - 1] = -1;
                            // Example: order {3, 7, 1, -1, ...} with button 7 released becomes {3,
                            // 1, -1, ...}, and index 1 is examined again to check button 1.
                            i--;
                        }
                    }
                }

                // 押下済み以外の場合0で処理しない
                for (var i = 0; i < pushButtonOrder.Length; i++)
                {
                    // This pass repeats the zeroing over the compacted order, so every still-held
                    // button in it is cleared from the copy.
                    if (pushButtonOrder[i] >= 0)
                    {
                        if (currentPushButtonFlg[pushButtonOrder[i]] >= 1)
                        {
                            currentPushButtonFlg[pushButtonOrder[i]] = 0;
                        }
                    }
                }

                for (var i = 0; i < pushButtonOrder.Length; i++)
                {
                    // The first -1 marks the slot where new presses are appended.
                    if (pushButtonOrder[i] < 0)
                    {
                        pushBtnLastNum = i;
                        break;
                    }
                }

                // 新規押下ボタンを探す
                for (var i = 0; i < currentPushButtonFlg.Length; i++)
                {
                    // New presses are appended in ascending button number, so buttons first seen
                    // in the same poll are ranked by number, not by real timing. Example: order
                    // {3, -1, ...} with 0 and 5 newly held becomes {3, 0, 5, -1, ...}.
                    if (currentPushButtonFlg[i] >= 1)
                    {
                        pushButtonOrder[pushBtnLastNum] = i;
                        pushBtnLastNum++;
                        currentPushButtonFlg[i] = 0;
                    }
                }
            }
        }
    }
}
