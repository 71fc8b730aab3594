using System;
using System.Runtime.InteropServices;

/// <summary>
/// The user32 function the media-player adapter uses to find the WMP helper's window.
/// </summary>
internal unsafe partial class Module1
{
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr FindWindowW(string lpClassName, string lpWindowName);
}
