/*
 * Turns the gamepad's press order into simulated keystrokes. CreateInstance needs GameButton's
 * arrays to exist; it sets limits and timing and loads a key code table and two key maps from CSV
 * files. Each GetModifyInputKey call compares the current press order with the copy saved by the
 * previous call. An unchanged order repeats the last key after a delay, while a changed one picks
 * a modifier and an input button and sends the mapped key through VKey. Logical buttons 0 to 4
 * choose a map row, 5 to 12 choose a column, and 13 switches between the two maps.
 */
using System;

namespace Absorber
{
    public static class KeyFunction
    {
        /// <summary>
        /// キーコードの情報
        /// </summary>
        public static string[,] keyCode;

        /// <summary>
        /// キーマップの情報
        /// </summary>
        public static string[][,] keyMap;

        /// <summary>
        /// ボタン押下対象のモード数
        /// </summary>
        public static int maxMode;

        /// <summary>
        /// ボタン押下対象の修飾キー数
        /// </summary>
        public static int maxModify;

        /// <summary>
        /// ボタン押下対象の最大数
        /// </summary>
        public static int maxInput;

        /// <summary>
        /// ボタンが押され続けた時のディレイを入れるボタン検査数
        /// </summary>
        public static int cntKeyFirstInter;

        /// <summary>
        /// ボタンが押され続けた時のディレイを抜けた後の押下間隔
        /// </summary>
        public static int cntKeySecondInter;

        /// <summary>
        /// 現在入力モード値を格納
        /// </summary>
        public static int currentMode;

        /// <summary>
        /// 現在押下されている修飾キー値を格納
        /// </summary>
        public static int currentModify;

        /// <summary>
        /// 現在押下されている入力キー値を格納
        /// </summary>
        public static int currentInput;

        /// <summary>
        /// 更新前に押下されてた入力キー値を格納
        /// </summary>
        public static int beforeInput;

        /// <summary>
        /// 更新前に押下されていた修飾キー値を格納
        /// </summary>
        public static int beforeModify;

        /// <summary>
        /// ボタン更新前の押下順を格納
        /// </summary>
        public static int[] beforePushOrder;

        /// <summary>
        /// 更新前押下されてたボタン数を格納
        /// </summary>
        public static int beforeCntInput;

        /// <summary>
        /// 更新前押下されてた修飾ボタン数を格納
        /// </summary>
        public static int beforeCntModify;

        /// <summary>
        /// 更新前から今回で増減どちらのフラグかを格納
        /// </summary>
        public static int pnInput;

        /// <summary>
        /// ボタンの押下継続秒数を格納（あ行->ウ行->え行...という流れで出力する関係でボタン押下ごとの継続時間は管理できない）
        /// </summary>
        private static int contiButtonCnt;

        /// <summary>
        /// 各値の初期化　モード値は　0=半角全角英数 1=あ行
        /// </summary>
        public static void CreateInstance()
        {
            // maxMode sizes keyMap and currentMode indexes it, so the mode must stay 0 or 1.
            maxMode = 2;
            maxModify = 5;
            maxInput = GameButton.pushButtonOrder.Length;
            // Repeat timing is counted in calls, not time: the first repeat comes after 30
            // unchanged calls, then every third call.
            cntKeyFirstInter = 30;
            cntKeySecondInter = 3;
            currentMode = 0;
            currentModify = -1;
            currentInput = -1;
            beforeInput = -1;
            beforeModify = -1;
            beforeCntInput = 0;
            beforeCntModify = 0;
            pnInput = -1;
            contiButtonCnt = 0;

            // This array is compared index by index with pushButtonOrder, so the two lengths must
            // match.
            beforePushOrder = new int[GameButton.pushButtonOrder.Length];

            for (var i = 0; i < beforePushOrder.Length; i++)
            {
                beforePushOrder[i] = -1;
            }

            // These are relative names, so the CSV files are read from the process's current
            // directory.
            keyCode = CSVCtrl.CSVRead("KeyCode.csv");
            keyMap = new string[maxMode][,];
            // 全角半角英数字は使われていないが、配列のインデックスを合わせるために一応実装はしている
            keyMap[0] = CSVCtrl.CSVRead("KeyMap1.csv");
            keyMap[1] = CSVCtrl.CSVRead("KeyMap2.csv");
        }

        /// <summary>
        /// キーマッパーから受け取ったデータを解析して各値を更新
        /// </summary>
        public static void GetModifyInputKey()
        {
            // This references GameButton's array itself rather than a copy.
            var exBtnOrder = GameButton.pushButtonOrder;
            var exBtnOrderCnt = 0;
            var exContinue = 1;
            var exCntInput = 0;
            var exCntModify = 0;
            currentInput = -1;
            currentModify = -1;

            // 各値の更新前押下順配列とボタン押下順配列の一致確認しフラグ格納
            for (var i = 0; i < exBtnOrder.Length; i++)
            {
                // Any differing slot, whether from a press, a release or a reorder, counts as a
                // change.
                if (exBtnOrder[i] == beforePushOrder[i])
                {
                    exBtnOrderCnt++;
                }
            }

            // 完全一致
            if (exBtnOrder.Length == exBtnOrderCnt)
            {
                exContinue = 1;

                // 高速継続押下状態
            }
            else
            {
                exContinue = 0;
            }

            // 継続押下状態よる更新処理
            if (exContinue == 1)
            {
                currentInput = beforeInput;
                currentModify = beforeModify;
                contiButtonCnt = contiButtonCnt + 1;

                // Example: the stored key is resent when the count reaches 30, then at 33, 36 and
                // so on while the order stays identical.
                if (contiButtonCnt >= cntKeyFirstInter)
                {
                    if (contiButtonCnt % cntKeySecondInter == 0)
                    {
                        // 継続状態でもゲームボタン押下時は更新しない
                        if (currentInput == 13)
                        {
                        }
                        // 修飾キーなし入力キーあり
                        else if (currentModify == -1 && currentInput != -1)
                        {
                            // Row 1 holds unmodified keys, and the column is the input number
                            // minus 4, so button 5 reads column 1.
                            VKey(keyMap[currentMode][1, currentInput - 4]);
                        }
                        // 修飾キーあり入力キーあり
                        else if (currentModify != -1 && currentInput != -1)
                        {
                            // Modifiers 0 to 4 select rows 2 to 6.
                            VKey(keyMap[currentMode][currentModify + 2, currentInput - 4]);
                        }
                    }
                }
                // 押しっぱなしの状態だとintに納めきれない押下時間になるので時間加算を止める。
                if (contiButtonCnt >= 1000) contiButtonCnt = 101;

                // 単一押下状態や押下状態変化でフラグの書き換え、キーボード押出
            }
            else if (exContinue == 0)
            {
                // Any change restarts the repeat delay.
                contiButtonCnt = 0;

                // The scan stops at the first -1. When several modifiers or inputs are held, the
                // latest pressed of each wins, and both groups are counted.
                for (var i = 0; i < exBtnOrder.Length; i++)
                {
                    // 初期配列値
                    if (exBtnOrder[i] == -1)
                    {
                        break;
                    }
                    // 修飾キー数カウント
                    else if (0 <= exBtnOrder[i] && exBtnOrder[i] <= 4)
                    {
                        currentModify = exBtnOrder[i];
                        exCntModify++;
                    }

                    // 入力キーカウント
                    if (5 <= exBtnOrder[i] && exBtnOrder[i] <= 13)
                    {
                        currentInput = exBtnOrder[i];
                        exCntInput = exCntInput + 1;
                    }
                }

                // 前回の値との比較で過去に対してボタンが押されているのか離されているのかを格納
                if (beforeCntInput > exCntInput)
                {
                    // Fewer inputs than before means a release; an equal count leaves pnInput as
                    // it was on the previous change.
                    pnInput = -1;
                }
                else if (beforeCntInput < exCntInput)
                {
                    pnInput = 1;
                }

                // 前回修飾と今回の修飾が一緒かつボタン押下中は前回と今回の修飾が不一致でも問題ない
                if (beforeModify == currentModify && pnInput == 1 && beforeInput != currentInput)
                {
                }
                else
                {
                    // A key goes out only when the modifier matches the previous one, the input
                    // count rose and the newest input differs; releases and modifier changes send
                    // nothing. Example: modifier 2 held alone, then button 7 added, keeps input 7
                    // and sends row 4, column 3.
                    currentInput = -1;
                }

                // ゲームボタンが押された場合半角全角英数切替
                if (currentInput == 13)
                {
                    // 現在修飾無し&&現在入力キー1つ&&現在修飾キー無し&&前回入力キー数0のとき初めてゲームボタンを押したとき
                    if (currentModify == -1 && exCntInput == 1 && exCntModify == 0 && beforeCntInput == 0 && beforeCntModify == 0)
                    {
                        // currentMode selects which key map every later lookup uses.
                        if (currentMode == 0)
                        {
                            currentMode = 1;
                        }
                        else if (currentMode == 1)
                        {
                            currentMode = 0;
                        }
                    }
                    // ゲームボタン以外が押された場合キーボード押下
                }
                else
                {
                    // 修飾キーなし入力キーあり
                    if (currentModify == -1 && currentInput != -1)
                    {
                        VKey(keyMap[currentMode][1, currentInput - 4]);
                    }
                    // 修飾キーあり入力キーあり
                    else if (currentModify != -1 && currentInput != -1)
                    {
                        VKey(keyMap[currentMode][currentModify + 2, currentInput - 4]);
                    }
                }

                // Counts are saved only on a change; repeat cycles leave them untouched.
                beforeCntInput = exCntInput;
                beforeCntModify = exCntModify;
            }

            // 更新後に前回値に格納
            beforeInput = currentInput;
            // These are saved in both branches, so a repeat cycle carries the same input and
            // modifier forward.
            beforeModify = currentModify;
            // Values are copied because exBtnOrder is GameButton's live array and would otherwise
            // change along with it.
            for (var i = 0; i < exBtnOrder.Length; i++)
            {
                beforePushOrder[i] = exBtnOrder[i];
            }
        }

        /// <summary>
        /// キーボードを押下する処理
        /// </summary>
        /// <param name="codeNumber">KeyCode.csvのCodeNumに記載された数値</param>
        private static void VKey(string codeNumber)
        {
            // The map cell is a row number in the key code table, whose column 5 holds the
            // virtual-key code sent; a non-numeric cell makes int.Parse throw.
            var intCodeNumber = int.Parse(codeNumber);
            var push = int.Parse(keyCode[intCodeNumber, 5]);

            // キー押下処理 左３つは左のみ考慮
            if (keyCode[intCodeNumber, 1] == "Y")
            {
                // Columns 1 to 4 marked Y hold Ctrl (0x11), Alt (0x12), Shift (0x10) and left
                // Windows (0x5B) down around the key.
                win32api.keybd_event(0x11, 0, 0, (UIntPtr)0);
            }
            if (keyCode[intCodeNumber, 2] == "Y")
            {
                win32api.keybd_event(0x12, 0, 0, (UIntPtr)0);
            }
            if (keyCode[intCodeNumber, 3] == "Y")
            {
                win32api.keybd_event(0x10, 0, 0, (UIntPtr)0);
            }
            if (keyCode[intCodeNumber, 4] == "Y")
            {
                win32api.keybd_event(0x5B, 0, 0, (UIntPtr)0);
            }
            // Key down then key up (0x0002 is the key-up flag) produces a single tap.
            win32api.keybd_event((byte)push, 0, 0, (UIntPtr)0);
            win32api.keybd_event((byte)push, 0, 0x0002, (UIntPtr)0);
            // Modifiers are released after the key, so the tap is seen with them held.
            if (keyCode[intCodeNumber, 1] == "Y")
            {
                win32api.keybd_event(0x11, 0, 0x0002, (UIntPtr)0);
            }
            if (keyCode[intCodeNumber, 2] == "Y")
            {
                win32api.keybd_event(0x12, 0, 0x0002, (UIntPtr)0);
            }
            if (keyCode[intCodeNumber, 3] == "Y")
            {
                win32api.keybd_event(0x10, 0, 0x0002, (UIntPtr)0);
            }
            if (keyCode[intCodeNumber, 4] == "Y")
            {
                win32api.keybd_event(0x5B, 0, 0x0002, (UIntPtr)0);
            }
        }

    }
}
