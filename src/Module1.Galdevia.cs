using System;
using System.Runtime.InteropServices;

/// <summary>
/// The Galdevia IP softphone adapter's part of the module class: the TAPI globals of its line and the
/// tapi32.dll functions the adapter and its calls use.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Usage handle of the adapter's TAPI session (HLINEAPP); 0 while TAPI is not initialized.
    /// </summary>
    public static uint g_hLineApp = 0;

    /// <summary>
    /// Handle of the open Galdevia softphone line (HLINE); 0 while the line is not open.
    /// </summary>
    public static uint g_hLine = 0;

    /// <summary>
    /// Number last dialled on the Galdevia line, a native ANSI string allocated with
    /// Marshal.AllocHGlobal, or null when none is known.
    /// </summary>
    public static sbyte* g_lpStrRedialUser = null;

    /// <summary>
    /// C++ operator delete for native memory this program allocated with Marshal.AllocHGlobal.
    /// </summary>
    public static void @delete(void* f_pMemory)
    {
        if (null != f_pMemory)
        {
            Marshal.FreeHGlobal((IntPtr)f_pMemory);
        }
    }

    /// <summary>
    /// LINEINITIALIZEEXPARAMS: how TAPI hands its messages to the application.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LINEINITIALIZEEXPARAMS
    {
        public uint dwTotalSize;
        public uint dwNeededSize;
        public uint dwUsedSize;
        public uint dwOptions;
        public IntPtr hEvent;               // union with hCompletionPort
        public uint dwCompletionKey;
    }

    /// <summary>
    /// LINEMESSAGE: one TAPI message, as lineGetMessage returns it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LINEMESSAGE
    {
        public uint hDevice;
        public uint dwMessageID;
        public UIntPtr dwCallbackInstance;
        public UIntPtr dwParam1;
        public UIntPtr dwParam2;
        public UIntPtr dwParam3;
    }

    /// <summary>
    /// LINEEXTENSIONID: the provider's extension ID, as lineNegotiateAPIVersion returns it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LINEEXTENSIONID
    {
        public uint dwExtensionID0;
        public uint dwExtensionID1;
        public uint dwExtensionID2;
        public uint dwExtensionID3;
    }

    [DllImport("tapi32.dll", CharSet = CharSet.Ansi)]
    public static extern int lineInitializeExA(out uint lphLineApp, IntPtr hInstance, IntPtr lpfnCallback,
        string lpszFriendlyAppName, out uint lpdwNumDevs, ref uint lpdwAPIVersion,
        ref LINEINITIALIZEEXPARAMS lpLineInitializeExParams);

    [DllImport("tapi32.dll")]
    public static extern int lineNegotiateAPIVersion(uint hLineApp, uint dwDeviceID, uint dwAPILowVersion,
        uint dwAPIHighVersion, out uint lpdwAPIVersion, out LINEEXTENSIONID lpExtensionID);

    [DllImport("tapi32.dll")]
    public static extern int lineGetDevCapsA(uint hLineApp, uint dwDeviceID, uint dwAPIVersion, uint dwExtVersion,
        IntPtr lpLineDevCaps);

    [DllImport("tapi32.dll")]
    public static extern int lineOpen(uint hLineApp, uint dwDeviceID, out uint lphLine, uint dwAPIVersion,
        uint dwExtVersion, UIntPtr dwCallbackInstance, uint dwPrivileges, uint dwMediaModes, IntPtr lpCallParams);

    [DllImport("tapi32.dll")]
    public static extern int lineSetStatusMessages(uint hLine, uint dwLineStates, uint dwAddressStates);

    [DllImport("tapi32.dll")]
    public static extern int lineGetMessage(uint hLineApp, out LINEMESSAGE lpMessage, uint dwTimeout);

    [DllImport("tapi32.dll")]
    public static extern int lineGetCallInfoA(uint hCall, IntPtr lpCallInfo);

    /// <summary>
    /// lphCall must stay valid until the LINE_REPLY of the request arrives, so it is native memory.
    /// </summary>
    [DllImport("tapi32.dll")]
    public static extern int lineMakeCallA(uint hLine, IntPtr lphCall, sbyte* lpszDestAddress, uint dwCountryCode,
        IntPtr lpCallParams);

    [DllImport("tapi32.dll")]
    public static extern int lineDeallocateCall(uint hCall);

    [DllImport("tapi32.dll")]
    public static extern int lineClose(uint hLine);

    [DllImport("tapi32.dll")]
    public static extern int lineShutdown(uint hLineApp);

    [DllImport("tapi32.dll")]
    public static extern int lineSetCallPrivilege(uint hCall, uint dwCallPrivilege);

    [DllImport("tapi32.dll", EntryPoint = "lineAnswer")]
    private static extern int lineAnswerNative(uint hCall, IntPtr lpsUserUserInfo, uint dwSize);

    [DllImport("tapi32.dll", EntryPoint = "lineDrop")]
    private static extern int lineDropNative(uint hCall, IntPtr lpsUserUserInfo, uint dwSize);

    [DllImport("tapi32.dll")]
    public static extern int lineHold(uint hCall);

    [DllImport("tapi32.dll")]
    public static extern int lineUnhold(uint hCall);

    /// <summary>
    /// lineAnswer; the callers pass 0 (no user-user information) as the pointer.
    /// </summary>
    public static int lineAnswer(uint hCall, int lpsUserUserInfo, uint dwSize)
    {
        return lineAnswerNative(hCall, (IntPtr)lpsUserUserInfo, dwSize);
    }

    /// <summary>
    /// lineDrop; the callers pass 0 (no user-user information) as the pointer.
    /// </summary>
    public static int lineDrop(uint hCall, int lpsUserUserInfo, uint dwSize)
    {
        return lineDropNative(hCall, (IntPtr)lpsUserUserInfo, dwSize);
    }
}
