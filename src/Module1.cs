using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native window handle, as the decompiled parts declare it (HWND__*).
/// </summary>
public struct HWND__
{
    public int unused;
}

/// <summary>
/// The module class through which the decompiled parts call Windows and C runtime functions.
/// </summary>
internal unsafe partial class Module1
{
    [DllImport("user32.dll")]
    public static extern int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern int PostMessageW(IntPtr hWnd, uint Msg, uint wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern int IsWindow(HWND__* hWnd);

    /// <summary>
    /// Seconds since 1970-01-01 UTC; stored where the pointer points when it is not null.
    /// </summary>
    public static long _time64(long* f_plTime)
    {
        long lTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (null != f_plTime)
        {
            *f_plTime = lTime;
        }
        return lTime;
    }

    public static long _time64(int f_nNull)
    {
        return _time64((long*)null);
    }
}
