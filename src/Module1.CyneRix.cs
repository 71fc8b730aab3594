using System;
using System.Runtime.InteropServices;

/// <summary>
/// The HID IO and notify state and the C runtime helpers the firmware-update adapter
/// (CyneRixImpl.CCyneRixImpl) uses. The HID IO and notify layers are native and not part of this
/// program; they set this state when they open a device channel or report a device.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// HID IO context of the open device channel; 0 while none is open.
    /// </summary>
    internal static int HidIoContext;

    /// <summary>
    /// Number of devices the notify layer reported and that are still there.
    /// </summary>
    internal static int DeviceCount;

    /// <summary>
    /// Bytes still missing of the report being received.
    /// </summary>
    internal static ushort RxBytesMissing;

    /// <summary>
    /// Where the next received bytes of the report go.
    /// </summary>
    internal static byte* RxWritePos;

    /// <summary>
    /// Length of one received report, set with the channel; 0 while no channel is open.
    /// </summary>
    internal static ushort RxReportSize;

    /// <summary>
    /// Handle of the present device; -1 while there is none.
    /// </summary>
    internal static IntPtr DeviceHandle = (IntPtr)(-1);

    /// <summary>
    /// Ends the HID IO channel: a report partly received is dropped. Context 0 (no channel) does
    /// nothing.
    /// </summary>
    internal static void HidIoTerminate(int f_nHidIoContext)
    {
        if (0 == f_nHidIoContext)
        {
            return;
        }

        RxWritePos = null;
        RxBytesMissing = 0;
        RxReportSize = 0;
    }

    /// <summary>
    /// Ends the device notification: the devices it reported are forgotten. Calling it again does
    /// nothing more.
    /// </summary>
    internal static void HidNotifyTerminate()
    {
        DeviceCount = 0;
        DeviceHandle = (IntPtr)(-1);
    }

    /// <summary>
    /// Copies f_unCount bytes from f_pSrc to f_pDest and returns f_pDest; the blocks must not
    /// overlap.
    /// </summary>
    internal static void* memcpy(void* f_pDest, void* f_pSrc, uint f_unCount)
    {
        Buffer.MemoryCopy(f_pSrc, f_pDest, f_unCount, f_unCount);
        return f_pDest;
    }

    /// <summary>
    /// Releases a block handed over by the HID IO layer (allocated with Marshal.AllocHGlobal).
    /// Null does nothing.
    /// </summary>
    internal static void free(void* f_pBlock)
    {
        if (null != f_pBlock)
        {
            Marshal.FreeHGlobal((IntPtr)f_pBlock);
        }
    }
}
