// Stand-in for the Toshiba Bluetooth stack (TosBtAPI.dll and the stack service behind it) under
// Mono: stubs/bluetooth/tosbt.c (libtosbtstub.so, mapped for TosBtAPI.dll in
// ToshibaAdapter.dll.config) hands every stack call to the handlers below, which the program
// registers when it loads. The stack answers as the real one does, with window messages to the
// window the adapter gives, and plays the hands-free audio gateway toward the one simulated
// headset (BluetoothHeadsetStub.cs): discovery finds it, pairing with its passkey succeeds (a wrong
// one fails), the HFP link, audio, ring and call state go to it, and its buttons come back as HFP
// notifications. The blocks the stack fills have the 32-bit layout the adapter reads.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Handler = BluetoothHeadsetStub.StackHandler;

internal static unsafe class ToshibaStackStub
{

    private const string STACK = "toshiba";

    // Answer messages: codes the adapter's handlers know.
    private const uint NM_NOTIFYEVENT_START = 0x100001;
    private const uint NM_NOTIFYEVENT_LINKLOST = 0x100010;
    private const uint NM_CONNECT_ERROR = 0x200000;
    private const uint NM_CONNECT_START = 0x200001;
    private const uint NM_CONNECT_RFCOMMCONNECTED = 0x200010;
    private const uint NM_CONNECT_RESPONSERECEIVED = 0x200040;
    private const uint NM_CONNECT_CONNECTED = 0x200080;
    private const uint NM_CONNECT_END = 0x2000FF;
    private const uint NM_INCOMING_ERROR = 0x300000;
    private const uint NM_INCOMING_START = 0x300001;
    private const uint NM_INCOMING_READY = 0x300002;
    private const uint NM_INCOMING_RESPONSERECEIVED = 0x300080;
    private const uint NM_INCOMING_END = 0x3000FF;
    private const uint NM_NOTIFY_START = 0x40010000;
    private const uint NM_NOTIFY_RESULT = 0x40800000;
    private const uint NM_NOTIFY_END = 0x40FF0000;
    private const uint NM_DISCOVERDEVICE2_START = 0x600001;
    private const uint NM_DISCOVERDEVICE2_END = 0x6000FF;
    private const uint NM_CONNECTSDP_ERROR = 0x700000;
    private const uint NM_CONNECTSDP_START = 0x700001;
    private const uint NM_CONNECTSDP_CONNECTED = 0x700080;
    private const uint NM_CONNECTSDP_END = 0x7000FF;
    private const uint NM_SS2_START = 0x800001;
    private const uint NM_SS2_END = 0x8000FF;
    private const uint NM_SA2_ERROR = 0x900000;
    private const uint NM_SA2_START = 0x900001;
    private const uint NM_SA2_END = 0x9000FF;

    // HFP notification commands.
    private const int CMD_SERVICE = 1;
    private const int CMD_SERVICERELEASED = 2;
    private const int CMD_BLDN = 7;
    private const int CMD_CALLSETUPCANCEL = 11;
    private const int CMD_CALLSETUPINCOMING = 12;
    private const int CMD_CALLSETUPOUTGOING = 13;
    private const int CMD_CALLSETUPOTHER = 14;
    private const int CMD_CALLCANCEL = 15;
    private const int CMD_CALLINCOMING = 16;
    private const int CMD_ATA = 18;
    private const int CMD_COMMANDCANCEL = 19;

    // Status codes.
    private const int ERROR_BT_CONNECT_SECURITY = -1037;
    private const int ERROR_BT_CONNECT_TIMEOUT = -1038;
    private const int ERROR_HANDLEINVALID = -2;
    private const int HFERROR_RFCOMMCONNECT = -200;
    private const int HFERROR_NOTCONNECTED = -203;
    private const int HFERROR_REJECT = -301;

    private const uint SERVICE_RECORD_HANDSFREE = 0x10001;

    private enum Call { Idle, Ringing, Outgoing, Active, HeadsetDialing }

    // The stack's blocks, in its 32-bit layout (pointers inside them are 32-bit values).
    [StructLayout(LayoutKind.Explicit, Size = 260)]
    private struct BTDEVINFO
    {
        [FieldOffset(0)] public fixed byte BdAddr[6];
        [FieldOffset(8)] public uint dwClassOfDevice;
        [FieldOffset(12)] public fixed sbyte szFriendlyName[248];
    }

    [StructLayout(LayoutKind.Explicit, Size = 264)]
    private struct BTDEVINFOLIST
    {
        [FieldOffset(0)] public int dwDevListNum;
        [FieldOffset(4)] public BTDEVINFO DevInfo;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    private struct BTATTRIBUTELIST2
    {
        [FieldOffset(0)] public int dwLength;
        [FieldOffset(4)] public byte bData;
    }

    [StructLayout(LayoutKind.Explicit, Size = 111, Pack = 1)]
    private struct BTANALYZEDATTR2
    {
        [FieldOffset(0)] public uint dwRecordHandle;
        [FieldOffset(4)] public uint dwValidMask;
        [FieldOffset(38)] public int pProtocolList;
    }

    [StructLayout(LayoutKind.Explicit, Size = 115, Pack = 1)]
    private struct BTANALYZEDATTRLIST2
    {
        [FieldOffset(0)] public int dwAttrNum;
        [FieldOffset(4)] public BTANALYZEDATTR2 Attr;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    private struct BTPROTOCOL2
    {
        [FieldOffset(0)] public ushort wUUID16;
        [FieldOffset(2)] public ushort wParamNum;
        [FieldOffset(4)] public fixed ushort wParam[4];
    }

    [StructLayout(LayoutKind.Explicit, Size = 16)]
    private struct BTPROTOCOLLISTALT2
    {
        [FieldOffset(0)] public int dwProtocolNum;
        [FieldOffset(4)] public BTPROTOCOL2 Protocol;
    }

    [StructLayout(LayoutKind.Explicit, Size = 40)]
    private struct HFNOTIFYINFO
    {
        [FieldOffset(0)] public int lCommand;
        [FieldOffset(4)] public int lValue;
        [FieldOffset(8)] public fixed sbyte szData[32];
    }

    /// <summary>
    /// Where the stack posts the answers of one request.
    /// </summary>
    private struct Target
    {
        public IntPtr m_hWnd;
        public uint m_unMsg;
        public IntPtr m_hLParam;
        public bool m_boSet;
    }

    private class Link : BluetoothHeadsetStub.ILink
    {
        public void fromHeadset(string f_hStrCommand)
        {
            BluetoothStackScheduler.later(0, () => headsetCommand(f_hStrCommand));
        }

        public void linkLost()
        {
            BluetoothStackScheduler.later(0, lostLink);
        }
    }

    private static readonly object ms_hLock = new object();
    private static readonly List<Handler> ms_hKeep = new List<Handler>();
    private static readonly Link ms_hLink = new Link();
    private static Target ms_hEventTarget;
    private static Target ms_hNotifyTarget;
    private static Target ms_hCallTarget;
    private static HFNOTIFYINFO* ms_pNotifyInfo;
    private static bool ms_boLinked;
    private static bool ms_boAudio;
    private static Call ms_eCall = Call.Idle;
    private static string ms_hStrClip;
    private static string ms_hStrPin;
    private static uint ms_unNextSDPHandle = 1;
    private static readonly Dictionary<uint, byte[]> ms_hSDPSessions = new Dictionary<uint, byte[]>();
    private static System.Threading.Timer ms_hRingTimer;

    [DllImport("libtosbtstub.so")]
    private static extern void tosbtstub_set(int f_nWhich, Handler f_hHandler);

    [DllImport("libtosbtstub.so")]
    private static extern void* BtMemAlloc(uint f_unSize, int f_nFlags);

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void initialize()
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
        {
            return;
        }
        try
        {
            set(0, (a, b, c, d, e, f, g, h) => (IntPtr)openAPI((int*)c));
            set(1, (a, b, c, d, e, f, g, h) => (IntPtr)1);
            set(2, (a, b, c, d, e, f, g, h) => (IntPtr)notifyEvent((int*)b, c, (uint)d, e));
            set(3, (a, b, c, d, e, f, g, h) => (IntPtr)discover((int*)a, (int*)c, d, (uint)e, f));
            set(4, (a, b, c, d, e, f, g, h) => (IntPtr)setPin(Marshal.PtrToStringAnsi(b, (int)c), (int*)d));
            set(5, (a, b, c, d, e, f, g, h) => (IntPtr)connectSDP(BluetoothHeadsetStub.address(a), (uint*)b, (int*)c, d, (uint)e, f));
            set(6, (a, b, c, d, e, f, g, h) => (IntPtr)disconnectSDP((uint)a, (int*)b));
            set(7, (a, b, c, d, e, f, g, h) => (IntPtr)serviceSearch((uint)a, (uint)b, (int*)c, (int*)d, e, (uint)f, g));
            set(8, (a, b, c, d, e, f, g, h) => (IntPtr)attributeSearch((uint)a, (uint)b, (uint)c, (int*)d, (int*)e, f, (uint)g, h));
            set(9, (a, b, c, d, e, f, g, h) => (IntPtr)analyzeAttribute((byte*)a, (int*)b, (int*)c));
            set(10, (a, b, c, d, e, f, g, h) => (IntPtr)hfConnect(BluetoothHeadsetStub.address(a), (int*)c, d, (uint)e, f));
            set(11, (a, b, c, d, e, f, g, h) => (IntPtr)hfDisconnect((int*)b));
            set(12, (a, b, c, d, e, f, g, h) => (IntPtr)hfNotify((HFNOTIFYINFO*)a, (int*)b, c, (uint)d, e));
            set(13, (a, b, c, d, e, f, g, h) => (IntPtr)hfCancelNotify());
            set(14, (a, b, c, d, e, f, g, h) => (IntPtr)audio(true, (int*)b));
            set(15, (a, b, c, d, e, f, g, h) => (IntPtr)audio(false, (int*)b));
            set(16, (a, b, c, d, e, f, g, h) => (IntPtr)voice(true, (int*)b));
            set(17, (a, b, c, d, e, f, g, h) => (IntPtr)hfIncomingCall(b, (int)c, (int*)d, e, (uint)f, g));
            set(18, (a, b, c, d, e, f, g, h) => (IntPtr)hfTerminalCall((int*)b));
            set(19, (a, b, c, d, e, f, g, h) => (IntPtr)hfRejectCall((int*)b));
            set(20, (a, b, c, d, e, f, g, h) => (IntPtr)hfAnswerCall((int*)b));
            set(21, (a, b, c, d, e, f, g, h) => (IntPtr)voice(false, (int*)b));
            // Finalizers may call the stand-in while the domain unloads or the process exits, when C can no
            // longer call back into managed code: the handlers are taken back then, and the C side answers 0.
            EventHandler hRelease = (s, e) => { for (int nWhich = 0; nWhich < 22; ++nWhich) tosbtstub_set(nWhich, null); };
            AppDomain.CurrentDomain.DomainUnload += hRelease;
            AppDomain.CurrentDomain.ProcessExit += hRelease;
            BluetoothHeadsetStub.start();
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
    }

    private static void set(int f_nWhich, Handler f_hHandler)
    {
        Handler hGuarded = BluetoothHeadsetStub.guard(STACK, ms_hLock, f_hHandler);
        ms_hKeep.Add(hGuarded);
        tosbtstub_set(f_nWhich, hGuarded);
    }

    private static void status(int* f_plStatus, int f_lValue)
    {
        if (null != f_plStatus)
        {
            *f_plStatus = f_lValue;
        }
    }

    private static void post(IntPtr f_hWnd, uint f_unMsg, uint f_unWParam, IntPtr f_hLParam)
    {
        User32Stub.postMessage(f_hWnd, (int)f_unMsg, (IntPtr)f_unWParam, f_hLParam);
    }

    private static void post(Target f_hTarget, uint f_unWParam)
    {
        if (f_hTarget.m_boSet)
        {
            post(f_hTarget.m_hWnd, f_hTarget.m_unMsg, f_unWParam, f_hTarget.m_hLParam);
        }
    }

    /// <summary>
    /// An HFP notification: what the headset did, or a change of the call indicators.
    /// </summary>
    private static void notify(int f_nCommand)
    {
        if (!ms_hNotifyTarget.m_boSet)
        {
            return;
        }
        if (null != ms_pNotifyInfo)
        {
            ms_pNotifyInfo->lCommand = f_nCommand;
        }
        post(ms_hNotifyTarget, NM_NOTIFY_RESULT | (uint)f_nCommand);
    }

    private static void toHeadset(string f_hStrText)
    {
        BluetoothHeadsetStub.record(STACK, f_hStrText);
    }

    private static int openAPI(int* f_plStatus)
    {
        status(f_plStatus, 0);
        return 1;
    }

    private static int notifyEvent(int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        ms_hEventTarget = new Target { m_hWnd = f_hWnd, m_unMsg = f_unMsg, m_hLParam = f_hLParam, m_boSet = true };
        status(f_plStatus, 0);
        post(ms_hEventTarget, NM_NOTIFYEVENT_START);
        return 1;
    }

    /// <summary>
    /// Inquiry: after a while the headset is found when it is in range. The count (or the status)
    /// goes to the int at the start of the request block, the device list pointer after it.
    /// </summary>
    private static int discover(int* f_ppList, int* f_plCount, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        toHeadset("inquiry");
        post(f_hWnd, f_unMsg, NM_DISCOVERDEVICE2_START, f_hLParam);
        // Unlike a real stack, whose inquiry searches over the radio and can report any number of
        // nearby devices, this stub waits a fixed 1.5 s and then lists at most one device, the
        // simulated headset, or none when that headset is out of range.
        BluetoothStackScheduler.later(1500, () =>
        {
            lock (ms_hLock)
            {
                *f_plCount = 0;
                *f_ppList = 0;
                if (BluetoothHeadsetStub.InRange)
                {
                    BTDEVINFOLIST* pList = (BTDEVINFOLIST*)BtMemAlloc((uint)sizeof(BTDEVINFOLIST), 1);
                    pList->dwDevListNum = 1;
                    Marshal.Copy(BluetoothHeadsetStub.Address, 0, (IntPtr)pList->DevInfo.BdAddr, 6);
                    pList->DevInfo.dwClassOfDevice = BluetoothHeadsetStub.CLASS_OF_DEVICE;
                    byte[] hbName = Encoding.UTF8.GetBytes(BluetoothHeadsetStub.Name);
                    Marshal.Copy(hbName, 0, (IntPtr)pList->DevInfo.szFriendlyName, Math.Min(hbName.Length, 247));
                    *f_ppList = (int)pList;
                    *f_plCount = 1;
                }
                post(f_hWnd, f_unMsg, NM_DISCOVERDEVICE2_END, f_hLParam);
            }
        });
        return 1;
    }

    private static int setPin(string f_hStrPin, int* f_plStatus)
    {
        ms_hStrPin = f_hStrPin;
        status(f_plStatus, 0);
        return 1;
    }

    /// <summary>
    /// SDP link: an unpaired headset pairs with the passkey given before; a wrong one or a headset
    /// out of range fails.
    /// </summary>
    private static int connectSDP(byte[] f_hbAddress, uint* f_pulHandle, int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        uint unHandle = ms_unNextSDPHandle++;
        string hStrPin = ms_hStrPin;
        *f_pulHandle = unHandle;
        status(f_plStatus, 0);
        post(f_hWnd, f_unMsg, NM_CONNECTSDP_START, f_hLParam);
        // Unlike a real stack, this stub does no pairing exchange with the device. After a fixed
        // 300 ms it compares the PIN last given to setPin with the headset's passkey, and a
        // headset already marked paired connects whatever PIN was given.
        BluetoothStackScheduler.later(300, () =>
        {
            lock (ms_hLock)
            {
                if (!BluetoothHeadsetStub.isThisHeadset(f_hbAddress) || !BluetoothHeadsetStub.InRange)
                {
                    status(f_plStatus, ERROR_BT_CONNECT_TIMEOUT);
                    post(f_hWnd, f_unMsg, NM_CONNECTSDP_ERROR, f_hLParam);
                }
                else if (!BluetoothHeadsetStub.Paired && (hStrPin != BluetoothHeadsetStub.Passkey))
                {
                    toHeadset("pairing refused, passkey " + (hStrPin ?? "(none)"));
                    status(f_plStatus, ERROR_BT_CONNECT_SECURITY);
                    post(f_hWnd, f_unMsg, NM_CONNECTSDP_ERROR, f_hLParam);
                }
                else
                {
                    if (!BluetoothHeadsetStub.Paired)
                    {
                        BluetoothHeadsetStub.Paired = true;
                        toHeadset("paired, passkey " + hStrPin);
                    }
                    ms_hSDPSessions[unHandle] = f_hbAddress;
                    post(f_hWnd, f_unMsg, NM_CONNECTSDP_CONNECTED, f_hLParam);
                }
                post(f_hWnd, f_unMsg, NM_CONNECTSDP_END, f_hLParam);
            }
        });
        return 1;
    }

    private static int disconnectSDP(uint f_unHandle, int* f_plStatus)
    {
        bool boKnown = ms_hSDPSessions.Remove(f_unHandle);
        status(f_plStatus, boKnown ? 0 : ERROR_HANDLEINVALID);
        return boKnown ? 1 : 0;
    }

    /// <summary>
    /// Service search: the headset has one Hands-Free record. The block gets the handle count and
    /// the handles.
    /// </summary>
    private static int serviceSearch(uint f_unHandle, uint f_unUuid, int* f_pResult, int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        // A real SDP service search asks the remote device for its records. This stub reports one
        // fixed record handle, and finds it only for the Hands-Free UUID 0x111E, on a session it
        // opened, while the headset is in range.
        bool boFound = ms_hSDPSessions.ContainsKey(f_unHandle) && (0x111E == f_unUuid) && BluetoothHeadsetStub.InRange;
        status(f_plStatus, 0);
        f_pResult[0] = boFound ? 1 : 0;
        f_pResult[1] = (int)SERVICE_RECORD_HANDSFREE;
        post(f_hWnd, f_unMsg, NM_SS2_START, f_hLParam);
        post(f_hWnd, f_unMsg, NM_SS2_END, f_hLParam);
        return 1;
    }

    /// <summary>
    /// Attribute search of the protocol descriptor list: L2CAP, then RFCOMM with the headset's
    /// channel, as SDP data elements.
    /// </summary>
    private static int attributeSearch(uint f_unHandle, uint f_unRecord, uint f_unAttribute, int* f_ppAttr, int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        post(f_hWnd, f_unMsg, NM_SA2_START, f_hLParam);
        // A real attribute search returns what the remote device holds. This stub accepts only
        // attribute 4, the protocol descriptor list in SDP, of its single record, and always
        // answers with the same fixed list.
        if (!ms_hSDPSessions.ContainsKey(f_unHandle) || (SERVICE_RECORD_HANDSFREE != f_unRecord) || (4 != f_unAttribute))
        {
            *f_ppAttr = 0;
            status(f_plStatus, ERROR_HANDLEINVALID);
            post(f_hWnd, f_unMsg, NM_SA2_ERROR, f_hLParam);
        }
        else
        {
            byte[] hbData = new byte[] { 0x35, 0x0C, 0x35, 0x03, 0x19, 0x01, 0x00, 0x35, 0x05, 0x19, 0x00, 0x03, 0x08, BluetoothHeadsetStub.HANDSFREE_SCN };
            BTATTRIBUTELIST2* pAttr = (BTATTRIBUTELIST2*)BtMemAlloc((uint)(4 + hbData.Length), 1);
            pAttr->dwLength = hbData.Length;
            Marshal.Copy(hbData, 0, (IntPtr)(&pAttr->bData), hbData.Length);
            *f_ppAttr = (int)pAttr;
            status(f_plStatus, 0);
        }
        post(f_hWnd, f_unMsg, NM_SA2_END, f_hLParam);
        return 1;
    }

    /// <summary>
    /// Reads a protocol descriptor list (a sequence of sequences: a 16-bit UUID and its
    /// parameters) into one analyzed record.
    /// </summary>
    private static int analyzeAttribute(byte* f_pbAttr, int* f_ppAnalyzed, int* f_plStatus)
    {
        int nLength = *(int*)f_pbAttr;
        byte* pbData = f_pbAttr + 4;
        List<ushort[]> hlstProtocols = new List<ushort[]>();
        int nPos = 2;
        while (nPos + 5 <= nLength && 0x35 == pbData[nPos])
        {
            int nEnd = nPos + 2 + pbData[nPos + 1];
            List<ushort> hlstValues = new List<ushort>();
            int nItem = nPos + 2;
            while (nItem < nEnd)
            {
                if ((0x19 == pbData[nItem]) || (0x09 == pbData[nItem]))
                {
                    hlstValues.Add((ushort)((pbData[nItem + 1] << 8) | pbData[nItem + 2]));
                    nItem += 3;
                }
                else if (0x08 == pbData[nItem])
                {
                    hlstValues.Add(pbData[nItem + 1]);
                    nItem += 2;
                }
                else
                {
                    break;
                }
            }
            hlstProtocols.Add(hlstValues.ToArray());
            nPos = nEnd;
        }
        if (0 == hlstProtocols.Count)
        {
            status(f_plStatus, -3002);
            return 0;
        }
        BTPROTOCOLLISTALT2* pProtocols = (BTPROTOCOLLISTALT2*)BtMemAlloc((uint)(4 + 12 * hlstProtocols.Count), 1);
        pProtocols->dwProtocolNum = hlstProtocols.Count;
        for (int i = 0; i < hlstProtocols.Count; ++i)
        {
            BTPROTOCOL2* pProtocol = &pProtocols->Protocol + i;
            pProtocol->wUUID16 = hlstProtocols[i][0];
            pProtocol->wParamNum = (ushort)Math.Min(4, hlstProtocols[i].Length - 1);
            for (int j = 0; j < pProtocol->wParamNum; ++j)
            {
                pProtocol->wParam[j] = hlstProtocols[i][j + 1];
            }
        }
        BTANALYZEDATTRLIST2* pAnalyzed = (BTANALYZEDATTRLIST2*)BtMemAlloc((uint)sizeof(BTANALYZEDATTRLIST2), 1);
        pAnalyzed->dwAttrNum = 1;
        pAnalyzed->Attr.dwRecordHandle = SERVICE_RECORD_HANDSFREE;
        pAnalyzed->Attr.dwValidMask = 0x10;
        pAnalyzed->Attr.pProtocolList = (int)pProtocols;
        *f_ppAnalyzed = (int)pAnalyzed;
        status(f_plStatus, 0);
        return 1;
    }

    /// <summary>
    /// HFP link to a paired headset in range: the RFCOMM and service level connection, answered
    /// with the CONNECT messages.
    /// </summary>
    private static int hfConnect(byte[] f_hbAddress, int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        status(f_plStatus, 0);
        post(f_hWnd, f_unMsg, NM_CONNECT_START, f_hLParam);
        BluetoothStackScheduler.later(300, () =>
        {
            lock (ms_hLock)
            {
                if (!BluetoothHeadsetStub.isThisHeadset(f_hbAddress) || !BluetoothHeadsetStub.InRange || !BluetoothHeadsetStub.Paired)
                {
                    status(f_plStatus, HFERROR_RFCOMMCONNECT);
                    post(f_hWnd, f_unMsg, NM_CONNECT_ERROR, f_hLParam);
                }
                else
                {
                    ms_boLinked = true;
                    ms_eCall = Call.Idle;
                    BluetoothHeadsetStub.setLink(ms_hLink);
                    toHeadset("HFP connected " + BluetoothHeadsetStub.addressText(f_hbAddress));
                    post(f_hWnd, f_unMsg, NM_CONNECT_RFCOMMCONNECTED, f_hLParam);
                    post(f_hWnd, f_unMsg, NM_CONNECT_RESPONSERECEIVED, f_hLParam);
                    post(f_hWnd, f_unMsg, NM_CONNECT_CONNECTED, f_hLParam);
                }
                post(f_hWnd, f_unMsg, NM_CONNECT_END, f_hLParam);
            }
        });
        return 1;
    }

    private static int hfDisconnect(int* f_plStatus)
    {
        if (!ms_boLinked)
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        dropLink();
        toHeadset("HFP disconnected");
        notify(CMD_SERVICERELEASED);
        status(f_plStatus, 0);
        return 1;
    }

    private static void dropLink()
    {
        stopRing();
        ms_boLinked = false;
        ms_boAudio = false;
        ms_eCall = Call.Idle;
        BluetoothHeadsetStub.clearLink(ms_hLink);
    }

    private static int hfNotify(HFNOTIFYINFO* f_pInfo, int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        ms_hNotifyTarget = new Target { m_hWnd = f_hWnd, m_unMsg = f_unMsg, m_hLParam = f_hLParam, m_boSet = true };
        ms_pNotifyInfo = f_pInfo;
        status(f_plStatus, 0);
        post(ms_hNotifyTarget, NM_NOTIFY_START);
        if (ms_boLinked)
        {
            notify(CMD_SERVICE);
        }
        return 1;
    }

    private static int hfCancelNotify()
    {
        post(ms_hNotifyTarget, NM_NOTIFY_END);
        ms_hNotifyTarget = new Target();
        ms_pNotifyInfo = null;
        return 1;
    }

    private static int audio(bool f_boOn, int* f_plStatus)
    {
        if (!ms_boLinked)
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        setAudio(f_boOn);
        status(f_plStatus, 0);
        return 1;
    }

    private static void setAudio(bool f_boOn)
    {
        if (ms_boAudio != f_boOn)
        {
            ms_boAudio = f_boOn;
            toHeadset(f_boOn ? "audio on" : "audio off");
        }
    }

    private static int voice(bool f_boToHeadset, int* f_plStatus)
    {
        if (!ms_boLinked)
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        toHeadset(f_boToHeadset ? "voice routed to the headset" : "voice taken back");
        status(f_plStatus, 0);
        return 1;
    }

    /// <summary>
    /// A call on the headset: 0 rings it (RING, and the caller id when given, every 3 s), 1 is an
    /// outgoing call, 2 takes a held call back.
    /// </summary>
    private static int hfIncomingCall(IntPtr f_pClip, int f_nType, int* f_plStatus, IntPtr f_hWnd, uint f_unMsg, IntPtr f_hLParam)
    {
        if (!ms_boLinked)
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        status(f_plStatus, 0);
        ms_hCallTarget = new Target { m_hWnd = f_hWnd, m_unMsg = f_unMsg, m_hLParam = f_hLParam, m_boSet = true };
        post(ms_hCallTarget, NM_INCOMING_START);
        if (0 == f_nType)
        {
            ms_eCall = Call.Ringing;
            ms_hStrClip = (IntPtr.Zero == f_pClip) ? null : Marshal.PtrToStringAnsi(f_pClip);
            toHeadset("+CIEV callsetup=1 (incoming)");
            notify(CMD_CALLSETUPINCOMING);
            post(ms_hCallTarget, NM_INCOMING_READY);
            stopRing();
            ms_hRingTimer = new System.Threading.Timer(ring, null, 0, 3000);
        }
        else if (1 == f_nType)
        {
            ms_eCall = Call.Outgoing;
            toHeadset("+CIEV callsetup=2 (outgoing)");
            setAudio(true);
            notify(CMD_CALLSETUPOUTGOING);
            toHeadset("+CIEV callsetup=3 (alerting)");
            notify(CMD_CALLSETUPOTHER);
            post(ms_hCallTarget, NM_INCOMING_READY);
        }
        else
        {
            ms_eCall = Call.Active;
            setAudio(true);
            toHeadset("+CIEV call=1 (resumed)");
            notify(CMD_CALLSETUPOTHER);
            notify(CMD_CALLINCOMING);
            post(ms_hCallTarget, NM_INCOMING_RESPONSERECEIVED);
            endCallTarget();
        }
        return 1;
    }

    private static void ring(object f_hState)
    {
        lock (ms_hLock)
        {
            if (Call.Ringing != ms_eCall)
            {
                return;
            }
            toHeadset("RING");
            if (null != ms_hStrClip)
            {
                toHeadset("+CLIP: \"" + ms_hStrClip + "\",145");
            }
        }
    }

    private static void stopRing()
    {
        if (null != ms_hRingTimer)
        {
            ms_hRingTimer.Dispose();
            ms_hRingTimer = null;
        }
    }

    /// <summary>
    /// The last message of a call request; the adapter frees its error word on it.
    /// </summary>
    private static void endCallTarget()
    {
        post(ms_hCallTarget, NM_INCOMING_END);
        ms_hCallTarget = new Target();
    }

    private static void failCallTarget(int f_nError)
    {
        if (ms_hCallTarget.m_boSet)
        {
            *(int*)ms_hCallTarget.m_hLParam = f_nError;
            post(ms_hCallTarget, NM_INCOMING_ERROR);
            endCallTarget();
        }
    }

    /// <summary>
    /// The computer ends the call the headset shows (or its ringing, or the headset's dialling).
    /// </summary>
    private static int hfTerminalCall(int* f_plStatus)
    {
        Call eCall = ms_eCall;
        if (!ms_boLinked || (Call.Idle == eCall))
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        stopRing();
        ms_eCall = Call.Idle;
        if (Call.Active == eCall)
        {
            toHeadset("+CIEV call=0 (ended)");
            setAudio(false);
            notify(CMD_CALLCANCEL);
        }
        else
        {
            toHeadset("+CIEV callsetup=0 (ended)");
            setAudio(false);
            notify(CMD_CALLSETUPCANCEL);
        }
        if (ms_hCallTarget.m_boSet)
        {
            endCallTarget();
        }
        status(f_plStatus, 0);
        return 1;
    }

    private static int hfRejectCall(int* f_plStatus)
    {
        if (!ms_boLinked || (Call.Ringing != ms_eCall))
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        stopRing();
        ms_eCall = Call.Idle;
        toHeadset("+CIEV callsetup=0 (rejected)");
        notify(CMD_CALLSETUPCANCEL);
        failCallTarget(HFERROR_REJECT);
        status(f_plStatus, 0);
        return 1;
    }

    /// <summary>
    /// The call the headset rings for or dials out becomes active.
    /// </summary>
    private static int hfAnswerCall(int* f_plStatus)
    {
        if (!ms_boLinked || ((Call.Ringing != ms_eCall) && (Call.Outgoing != ms_eCall)))
        {
            status(f_plStatus, HFERROR_NOTCONNECTED);
            return 0;
        }
        callActive();
        status(f_plStatus, 0);
        return 1;
    }

    private static void callActive()
    {
        stopRing();
        ms_eCall = Call.Active;
        setAudio(true);
        toHeadset("+CIEV call=1 (active)");
        notify(CMD_CALLINCOMING);
        notify(CMD_CALLSETUPCANCEL);
        post(ms_hCallTarget, NM_INCOMING_RESPONSERECEIVED);
        endCallTarget();
    }

    /// <summary>
    /// A button of the headset, as the AT command it sends.
    /// </summary>
    private static void headsetCommand(string f_hStrCommand)
    {
        lock (ms_hLock)
        {
            if (!ms_boLinked)
            {
                return;
            }
            if ("ATA" == f_hStrCommand)
            {
                notify(CMD_ATA);
                if (Call.Ringing == ms_eCall)
                {
                    callActive();
                }
            }
            else if ("AT+CHUP" == f_hStrCommand)
            {
                notify(CMD_COMMANDCANCEL);
                Call eCall = ms_eCall;
                ms_eCall = Call.Idle;
                stopRing();
                if (Call.Active == eCall)
                {
                    toHeadset("+CIEV call=0 (ended)");
                    setAudio(false);
                    notify(CMD_CALLCANCEL);
                    if (ms_hCallTarget.m_boSet)
                    {
                        endCallTarget();
                    }
                }
                else if ((Call.Ringing == eCall) || (Call.Outgoing == eCall))
                {
                    toHeadset("+CIEV callsetup=0 (rejected)");
                    setAudio(false);
                    notify(CMD_CALLSETUPCANCEL);
                    failCallTarget(HFERROR_REJECT);
                }
            }
            else if ("AT+BLDN" == f_hStrCommand)
            {
                ms_eCall = Call.HeadsetDialing;
                notify(CMD_BLDN);
            }
            else if (f_hStrCommand.StartsWith("AT+VGS="))
            {
                int nGain;
                if ((null != ms_pNotifyInfo) && int.TryParse(f_hStrCommand.Substring(7), out nGain))
                {
                    ms_pNotifyInfo->lValue = nGain;
                }
                toHeadset("speaker gain " + f_hStrCommand.Substring(7));
            }
        }
    }

    /// <summary>
    /// The headset went out of range: the link event, then the service level connection released.
    /// </summary>
    private static void lostLink()
    {
        lock (ms_hLock)
        {
            if (!ms_boLinked)
            {
                return;
            }
            failCallTarget(HFERROR_NOTCONNECTED);
            dropLink();
            toHeadset("link lost (out of range)");
            post(ms_hEventTarget, NM_NOTIFYEVENT_LINKLOST);
            notify(CMD_SERVICERELEASED);
        }
    }
}
