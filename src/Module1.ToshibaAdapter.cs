/*
 * Declares the native functions the Toshiba adapter calls: the TosBtAPI.dll Bluetooth stack,
 * user32's PostMessageW, and the C runtime's malloc and free under the names new and delete. It
 * also keeps one status word in memory from the stack's own allocator. That word is created on the
 * first read of g_plStatus, and g_lStatus reads back what was last written there. Most stack calls
 * take an int* status argument, and many also take a window handle, a message number and a user
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The Toshiba adapter's native calls: the Toshiba Bluetooth stack (TosBtAPI.dll), the message it
/// posts to its own window, and the C runtime's new/delete for the blocks it hands to the stack.
/// </summary>
internal unsafe partial class Module1
{
    private const string TOSBTAPI = "TosBtAPI.dll";

    /// <summary>
    /// Stays null until g_plStatus is first read; after a successful allocation, every later read
    /// returns the same block.
    /// </summary>
    private static int* ms_plStatus;

    /// <summary>
    /// Status word the SDP calls write to; a block of the stack's memory, so it stays where the
    /// stack writes it until the answer arrives.
    /// </summary>
    internal static int* g_plStatus
    {
        get
        {
            // If BtMemAlloc returns null, the field stays null, so the next read tries the
            // allocation again.
            if (null == ms_plStatus)
            {
                // Asks for 4 bytes, the size of the one int the block holds.
                ms_plStatus = (int*)BtMemAlloc(4, 1);
            }
            return ms_plStatus;
        }
    }

    /// <summary>
    /// The last status the stack wrote to g_plStatus.
    /// </summary>
    internal static int g_lStatus
    {
        get
        {
            // Goes through the g_plStatus getter, so the first read of the status also allocates
            // the block; when that allocation fails, the result is 0.
            return (null == g_plStatus) ? 0 : *g_plStatus;
        }
    }

    /// <summary>
    /// The C runtime's malloc under the C++ name new; blocks from it are released with delete,
    /// which is free, not with Marshal.FreeHGlobal.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void* @new(uint p0);

    [DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void delete(void* p0);

    /// <summary>
    /// This overload takes a void* lParam, unlike the module class's overloads, which take an int
    /// lParam.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern int PostMessageW(HWND__* p0, uint p1, uint p2, void* p3);

    [DllImport(TOSBTAPI)]
    internal static extern void* BtMemAlloc(uint p0, int p1);

    [DllImport(TOSBTAPI)]
    internal static extern int BtMemFree(void* p0);

    [DllImport(TOSBTAPI)]
    internal static extern int BtOpenAPI(HWND__* p0, sbyte* p1, int* p2);

    [DllImport(TOSBTAPI)]
    internal static extern int BtCloseAPI();

    [DllImport(TOSBTAPI)]
    internal static extern int BtNotifyEvent(uint p0, int* p1, HWND__* p2, uint p3, void* p4);

    [DllImport(TOSBTAPI)]
    internal static extern int BtDiscoverRemoteDevice2(BTDEVINFOLIST** p0, int p1, int* p2, HWND__* p3, uint p4, void* p5);

    [DllImport(TOSBTAPI)]
    internal static extern int BtSetPINCode(byte* p0, sbyte* p1, int p2, int* p3);

    [DllImport(TOSBTAPI)]
    internal static extern int BtConnectSDP(byte* p0, uint* p1, int* p2, HWND__* p3, uint p4, void* p5);

    [DllImport(TOSBTAPI)]
    internal static extern int BtDisconnectSDP(uint p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int BtServiceSearch2(uint p0, uint p1, BTSERVICEHANDLELIST* p2, int* p3, HWND__* p4, uint p5, void* p6);

    [DllImport(TOSBTAPI)]
    internal static extern int BtAttributeSearch2(uint p0, uint p1, uint p2, BTATTRIBUTELIST2** p3, int* p4, HWND__* p5, uint p6, void* p7);

    [DllImport(TOSBTAPI)]
    internal static extern int BtAnalyzeAttribute2(BTATTRIBUTELIST2* p0, BTANALYZEDATTRLIST2** p1, int* p2);

    [DllImport(TOSBTAPI)]
    internal static extern int HfConnect(byte* p0, uint p1, int* p2, HWND__* p3, uint p4, void* p5);

    [DllImport(TOSBTAPI)]
    internal static extern int HfDisConnect(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfNotify(HFNOTIFYINFO* p0, int* p1, HWND__* p2, uint p3, void* p4);

    [DllImport(TOSBTAPI)]
    internal static extern int HfCancelNotify(int* p0);

    [DllImport(TOSBTAPI)]
    internal static extern int HfConnectSCO(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfDisConnectSCO(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfPluginVoice(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfUnPluginVoice(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfIncomingCall(byte* p0, sbyte* p1, int p2, int* p3, HWND__* p4, uint p5, void* p6);

    [DllImport(TOSBTAPI)]
    internal static extern int HfTerminalCall(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfRejectCall(byte* p0, int* p1);

    [DllImport(TOSBTAPI)]
    internal static extern int HfAnswerIncomingCall(byte* p0, int* p1);
}
