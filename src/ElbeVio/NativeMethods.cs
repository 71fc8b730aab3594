/*
 * P/Invoke declarations for the four user32 calls CCiscoImpl uses: checking that a handle is live,
 * posting messages, and starting and stopping the one-shot timer.
 */
using System;
using System.Runtime.InteropServices;

namespace ElbeVio
{
    /// <summary>
    /// Win32 functions used to talk to the softphone window
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern int IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int PostMessageW(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern UIntPtr SetTimer(IntPtr hWnd, UIntPtr nIDEvent, uint uElapse, IntPtr lpTimerFunc);

        [DllImport("user32.dll")]
        internal static extern int KillTimer(IntPtr hWnd, IntPtr uIDEvent);
    }
}
