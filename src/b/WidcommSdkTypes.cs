using System;
using System.Runtime.InteropServices;

///
/// Filename    : WidcommSdkTypes.cs
/// Description : The native types the Widcomm parts name: the Widcomm (Broadcom) SDK objects and
///               codes of BtWdSdk.dll, the handler blocks of the HFP and SDP parts, and the C and
///               C++/CLI runtime types of the mixed module. The SDK objects are storage the SDK
///               functions work on; the adapter keeps only pointers to them.
///

/// <summary>
/// The SDK's Bluetooth interface: radio, inquiry, bonding, service discovery.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct CBtIf
{
    /// <summary>
    /// Results of a bond request.
    /// </summary>
    public enum BOND_RETURN_CODE
    {
        SUCCESS = 0,
        BAD_PARAMETER,
        PAIR_NOT_ALLOWED,
        ALREADY_BONDED,
        FAIL,
        REPEATED_ATTEMPTS
    }
}

/// <summary>
/// The SDK's RFCOMM server channel registration.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct CRfCommIf
{
}

/// <summary>
/// One RFCOMM port of the SDK. An open port tells the window it was opened with about its events
/// (WM_RFCOMM_EVENT: wParam the port, lParam the PORT_EV_ bits) and its received data
/// (WM_RFCOMM_DATA_RECEIVED: wParam the port, lParam the number of bytes to read).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct CRfCommPort
{
    public enum PORT_RETURN_CODE
    {
        SUCCESS = 0,
        UNKNOWN_ERROR,
        ALREADY_OPENED,
        NOT_OPENED,
        HANDLE_ERROR,
        LINE_ERR,
        START_FAILED,
        PAR_NEG_FAILED,
        PORT_NEG_FAILED,
        PEER_CONNECTION_FAILED,
        PEER_TIMEOUT,
        INVALID_PARAMETER
    }

    public const uint PORT_EV_RXCHAR = 0x00000001;
    public const uint PORT_EV_CONNECTED = 0x00000200;
    public const uint PORT_EV_CONNECT_ERR = 0x00008000;
    public const uint PORT_EV_AUDIO_CONNECTED = 0x00040000;
    public const uint PORT_EV_AUDIO_DISCONNECTED = 0x00080000;
}

/// <summary>
/// An SDP service record the SDK publishes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct CSdpService
{
}

public enum SDP_RETURN_CODE
{
    SDP_OK = 0,
    SDP_COULD_NOT_ADD_RECORD,
    SDP_INVALID_RECORD,
    SDP_INVALID_PARAMETERS
}

public enum AUDIO_RETURN_CODE
{
    AUDIO_SUCCESS = 0,
    AUDIO_UNKNOWN_ADDR,
    AUDIO_BUSY,
    AUDIO_NO_RESOURCES,
    AUDIO_ALREADY_STARTED,
    AUDIO_NOT_STARTED,
    AUDIO_INVALID_PARAMETER
}

public enum MASTER_SLAVE_ROLE
{
    NEW_MASTER = 0,
    NEW_SLAVE = 1
}

/// <summary>
/// Retransmission effort of an eSCO link, as HfpClient.hfConfigESco maps it.
/// </summary>
public enum RETRANS_EFFORT_T : byte
{
    RETRANS_OFF = 1,
    RETRANS_POWER = 2,
    RETRANS_QUALITY = 3,
    RETRANS_DONTCARE = 4
}

/// <summary>
/// eSCO link parameters.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct tBTM_ESCO_PARAMS
{
    public uint tx_bw;
    public uint rx_bw;
    public ushort max_latency;
    public ushort voice_contfmt;
    public ushort packet_types;
    public byte retrans_effort;
}

/// <summary>
/// State of an RFCOMM port.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct PortCallbackInfo
{
    public int m_nConnected;
    public int m_nBytesAvailable;
    public ushort m_unAudioHandle;
}

/// <summary>
/// A 128-bit Bluetooth UUID.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _GUID
{
    public uint Data1;
    public ushort Data2;
    public ushort Data3;
    public fixed byte Data4[8];

    /// <summary>
    /// The Bluetooth base UUID with a 16-bit service class or protocol.
    /// </summary>
    public static _GUID fromUuid16(ushort f_unUuid16)
    {
        _GUID hGuid = new _GUID();
        hGuid.Data1 = f_unUuid16;
        hGuid.Data2 = 0x0000;
        hGuid.Data3 = 0x1000;
        hGuid.Data4[0] = 0x80;
        hGuid.Data4[1] = 0x00;
        hGuid.Data4[2] = 0x00;
        hGuid.Data4[3] = 0x80;
        hGuid.Data4[4] = 0x5F;
        hGuid.Data4[5] = 0x9B;
        hGuid.Data4[6] = 0x34;
        hGuid.Data4[7] = 0xFB;
        return hGuid;
    }
}

/// <summary>
/// Text of at most 100 characters and its terminator (CopyToBuffer).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct ByteBuffer
{
    public fixed sbyte m_acData[101];
}

/// <summary>
/// The native HFP audio gateway handler of HfpClient: 244 bytes, with the connection mode at 96,
/// the window the port talks to at 212 and the log flag at 240, where Module1 and hfConfigESco
/// read them.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 244)]
public unsafe struct CWidcommHfpImpl
{
    [FieldOffset(0)] public CBtIf* m_pBtIf;
    [FieldOffset(8)] public CRfCommIf* m_pRfCommIf;
    [FieldOffset(16)] public CRfCommPort* m_pPort;
    [FieldOffset(24)] public CSdpService* m_pSdpService;
    /// <summary>0 no link, 1 RFCOMM connected, 2 service level connection up.</summary>
    [FieldOffset(32)] public int m_nSlcState;
    /// <summary>0 idle, 1 ringing, 2 outgoing, 3 active.</summary>
    [FieldOffset(36)] public int m_nCallState;
    [FieldOffset(40)] public ushort m_unAudioHandle;
    [FieldOffset(42)] public byte m_bServerChannel;
    [FieldOffset(43)] public byte m_boInband;
    [FieldOffset(44)] public fixed byte m_abBDAddress[6];
    [FieldOffset(52)] public int m_nSpeakerGain;
    [FieldOffset(56)] public int m_nMicGain;
    [FieldOffset(60)] public int m_nPortId;
    [FieldOffset(64)] public int m_nHSFeatures;
    [FieldOffset(68)] public int m_boInitialised;
    /// <summary>0 none yet, 1 hands-free (HFP), 2 headset (HSP, no eSCO).</summary>
    [FieldOffset(96)] public int m_nMode;
    /// <summary>Caller id sent with each ring.</summary>
    [FieldOffset(100)] public ByteBuffer m_hClip;
    /// <summary>GCHandle of the HfpClient that receives the events.</summary>
    [FieldOffset(204)] public IntPtr m_hClient;
    [FieldOffset(212)] public HWND__* m_hWnd;
    [FieldOffset(240)] public byte m_boEnableLog;
}

/// <summary>
/// One device an inquiry found: its address, then its name.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CBdInfo
{
    public fixed byte m_abBDAddress[6];
    public fixed sbyte m_acName[248];
}

/// <summary>
/// The devices an inquiry found.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CHSList
{
    public const int MAX_DEVICES = 8;

    public int m_nCount;
    public CBdInfo m_hFirst;             // first of MAX_DEVICES entries
    public fixed byte m_abRest[(MAX_DEVICES - 1) * 254];
}

/// <summary>
/// The native SDP and discovery handler of CWidcommSdp.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CWidcommSdpImpl
{
    public CBtIf* m_pBtIf;
    public HWND__* m_hWnd;
    public byte m_boEnableLog;
    public byte m_boInitialised;
    public CHSList m_hList;
}

/// <summary>
/// C runtime: what an exception filter gets.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _EXCEPTION_POINTERS
{
    public void* ExceptionRecord;
    public void* ContextRecord;
}

/// <summary>
/// C++ runtime: the description of a thrown type.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _s__ThrowInfo
{
    public uint attributes;
    public int pmfnUnwind;
    public int pForwardCompat;
    public int pCatchableTypeArray;
}

/// <summary>
/// C++/CLI runtime: the record of the module's exit handlers.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct ExitRecordHandle
{
    public IntPtr m_hRecord;
}

namespace b
{
    /// <summary>
    /// C++/CLI runtime: how far the module's start-up or shut-down has got.
    /// </summary>
    internal class Progress
    {
        internal enum State
        {
            NotStarted = 0,
            Started = 1,
            Completed = 2
        }
    }
}
