/*
 * Declares three firmware-upgrade steps for an implementer, each returning a bool marshalled as
 * one byte.
 */
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;


public interface IFWUStatusEventListener
{
    [return: MarshalAs(UnmanagedType.U1)]
    bool startFirmwareUpgrade();

    [return: MarshalAs(UnmanagedType.U1)]
    bool getFirmwareFileSize();

    [return: MarshalAs(UnmanagedType.U1)]
    bool startDownladingFWBinaries();
}
