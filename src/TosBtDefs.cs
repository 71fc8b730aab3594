using System.Runtime.InteropServices;

///
/// Filename    : TosBtDefs.cs
/// Description : The Toshiba Bluetooth stack's data blocks the adapter exchanges with TosBtAPI.dll.
///               The stack is a 32-bit DLL: the blocks have its layout, and a pointer the stack
///               leaves inside a block is a 32-bit value (an int here).
///

/// <summary>
/// Request block of a device discovery: the status, then the number of devices found, and the
/// device list the stack allocates.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct DEVINFO
{
    [FieldOffset(0)] public int lDevCount;
    [FieldOffset(4)] public int pDevInfoList;     // BTDEVINFOLIST*
}

/// <summary>
/// One remote device found by a discovery.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 260)]
public unsafe struct BTDEVINFO
{
    [FieldOffset(0)] public fixed byte BdAddr[6];
    [FieldOffset(8)] public uint dwClassOfDevice;
    [FieldOffset(12)] public fixed sbyte szFriendlyName[248];
}

/// <summary>
/// Device list of a discovery: the count, then the devices one after the other.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 264)]
public struct BTDEVINFOLIST
{
    [FieldOffset(0)] public int dwDevListNum;
    [FieldOffset(4)] public BTDEVINFO DevInfo;    // first of dwDevListNum entries
}

/// <summary>
/// Service record handles a service search found.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
public unsafe struct BTSERVICEHANDLELIST
{
    [FieldOffset(0)] public int dwHandleNum;
    [FieldOffset(4)] public fixed uint dwHandle[8];
}

/// <summary>
/// Attribute list as an attribute search returns it: its length, then the SDP data elements.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct BTATTRIBUTELIST2
{
    [FieldOffset(0)] public int dwLength;
    [FieldOffset(4)] public byte bData;           // first of dwLength bytes
}

/// <summary>
/// One analyzed service record. Only the fields the adapter reads are named; the record is 111
/// bytes long.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 111, Pack = 1)]
public struct BTANALYZEDATTR2
{
    [FieldOffset(0)] public uint dwRecordHandle;
    [FieldOffset(4)] public uint dwValidMask;     // 0x10: pProtocolList is valid
    [FieldOffset(38)] public int pProtocolList;   // BTPROTOCOLLISTALT2*
}

/// <summary>
/// Analyzed attribute list: the record count, then the records 111 bytes apart.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 115, Pack = 1)]
public struct BTANALYZEDATTRLIST2
{
    [FieldOffset(0)] public int dwAttrNum;
    [FieldOffset(4)] public BTANALYZEDATTR2 Attr; // first of dwAttrNum records
}

/// <summary>
/// One protocol of a protocol descriptor list: its UUID and parameters (the RFCOMM channel for
/// RFCOMM).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct BTPROTOCOL2
{
    [FieldOffset(0)] public ushort wUUID16;
    [FieldOffset(2)] public ushort wParamNum;
    [FieldOffset(4)] public fixed ushort wParam[4];
}

/// <summary>
/// Protocol descriptor list of a record: the count, then the protocols.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct BTPROTOCOLLISTALT2
{
    [FieldOffset(0)] public int dwProtocolNum;
    [FieldOffset(4)] public BTPROTOCOL2 Protocol; // first of dwProtocolNum entries
}

/// <summary>
/// What the stack tells with an HFP notification: the command, its value (a gain) and its text
/// (a dialled number).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct HFNOTIFYINFO
{
    [FieldOffset(0)] public int lCommand;
    [FieldOffset(4)] public int lValue;
    [FieldOffset(8)] public fixed sbyte szData[32];
}

/// <summary>
/// Block of an HFP notification request: the notification data, then the status.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 44)]
public struct HFNOTIFY_PALAM
{
    [FieldOffset(0)] public HFNOTIFYINFO Info;
    [FieldOffset(40)] public int lStatus;
}
