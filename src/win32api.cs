/*
 * Declares the user32 keybd_event and mouse_event functions through P/Invoke so the other classes
 * can synthesize keyboard and mouse input.
 */
using System;
using System.Runtime.InteropServices;

namespace Absorber
{
    public class win32api
    {
        // キーボードイベント
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern uint keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        public static extern uint mouse_event(int dwFlags, int dx, int dy, int dwData, IntPtr dwExtraInfo);
    }
}
