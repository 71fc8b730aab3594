// Stand-in for the Widcomm (Broadcom) Bluetooth stack and its SDK DLL (BtWdSdk.dll) under Mono:
// stubs/bluetooth/btwdsdk.c (libbtwdsdkstub.so, mapped for BtWdSdk.dll in
// WidcommAdapter.dll.config) hands every SDK call to the handlers below, which the program
// registers when it loads. It plays the radio, inquiry, bonding, service discovery and RFCOMM
// ports toward the one simulated headset (BluetoothHeadsetStub.cs): inquiry finds it, bonding with
// its passkey succeeds (a wrong one fails), its Hands-Free service is on channel 2, and over an
// open port the headset speaks HFP: it negotiates the service level connection, sends its buttons
// as AT commands and takes the audio gateway's results (ring, caller id, indicators), which are
// recorded. Results come back as window messages: inquiry and discovery to the window given to
// them (0x8001, wParam the SdpEvents code), port events and data to the window the port was opened
// with (0x8001 PORT_EV_ bits, 0x8002 bytes to read; wParam the port).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Handler = BluetoothHeadsetStub.StackHandler;

internal static unsafe class WidcommStackStub
{

    private const string STACK = "widcomm";

    private const int WM_RFCOMM_EVENT = 0x8001;
    private const int WM_RFCOMM_DATA_RECEIVED = 0x8002;

    private const int PORT_SUCCESS = 0;
    private const int PORT_ALREADY_OPENED = 2;
    private const int PORT_NOT_OPENED = 3;
    private const int AUDIO_SUCCESS = 0;
    private const int AUDIO_UNKNOWN_ADDR = 1;
    private const int AUDIO_NOT_STARTED = 5;
    private const int BOND_SUCCESS = 0;
    private const int BOND_ALREADY_BONDED = 3;
    private const int BOND_FAIL = 4;

    private const uint PORT_EV_CONNECTED = 0x00000200;
    private const uint PORT_EV_CONNECT_ERR = 0x00008000;
    private const uint PORT_EV_AUDIO_CONNECTED = 0x00040000;
    private const uint PORT_EV_AUDIO_DISCONNECTED = 0x00080000;

    private const uint SDP_EVENT_INQUIRY_SUCCESS = 0;
    private const uint SDP_EVENT_DISCOVERY_COMPLETE = 2;

    private const uint UUID_HANDSFREE = 0x111E;

    /// <summary>
    /// The commands with which the headset sets up the service level connection, one after each
    /// OK.
    /// </summary>
    private static readonly string[] ms_ahSlcCommands = { "AT+BRSF=24", "AT+CIND=?", "AT+CIND?", "AT+CMER=3,0,0,1", "AT+CLIP=1" };

    [StructLayout(LayoutKind.Sequential)]
    private struct CBdInfo
    {
        public fixed byte m_abBDAddress[6];
        public fixed sbyte m_acName[248];
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct PortCallbackInfo
    {
        public int m_nConnected;
        public int m_nBytesAvailable;
        public ushort m_unAudioHandle;
    }

    /// <summary>
    /// One RFCOMM port, and over it the headset's side of the HFP link.
    /// </summary>
    private class Port : BluetoothHeadsetStub.ILink
    {
        public int m_nId;
        public bool m_boOpen;
        public bool m_boLinked;
        public IntPtr m_hWnd;
        public ushort m_unAudio = 0xFFFF;
        public int m_nSlcStep;
        public string m_hStrFromGateway = "";
        public readonly Queue<byte> m_hReceived = new Queue<byte>();

        public void fromHeadset(string f_hStrCommand)
        {
            BluetoothStackScheduler.later(0, () =>
            {
                lock (ms_hLock)
                {
                    send(this, f_hStrCommand);
                }
            });
        }

        public void linkLost()
        {
            BluetoothStackScheduler.later(0, () =>
            {
                lock (ms_hLock)
                {
                    if (m_boLinked)
                    {
                        toHeadset("link lost (out of range)");
                        drop(this);
                        post(m_hWnd, WM_RFCOMM_EVENT, m_nId, (int)PORT_EV_CONNECT_ERR);
                    }
                }
            });
        }
    }

    private static readonly object ms_hLock = new object();
    private static readonly List<Handler> ms_hKeep = new List<Handler>();
    private static readonly Dictionary<IntPtr, Port> ms_hPorts = new Dictionary<IntPtr, Port>();
    private static readonly List<byte[]> ms_hlstFound = new List<byte[]>();
    private static string ms_hStrFoundName = "";
    private static int ms_nNextPortId = 1;
    private static int ms_nNextScn = 3;

    [DllImport("libbtwdsdkstub.so")]
    private static extern void btwdsdkstub_set(int f_nWhich, Handler f_hHandler);

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void initialize()
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
        {
            return;
        }
        try
        {
            set(0, (a, b, c, d, e, f, g, h) => (IntPtr)PORT_SUCCESS);                          // InitPort
            set(1, (a, b, c, d, e, f, g, h) => IntPtr.Zero);                                    // AvPlugInDevice
            set(2, (a, b, c, d, e, f, g, h) => a);                                              // GetPortInterface
            set(3, (a, b, c, d, e, f, g, h) => IntPtr.Zero);                                    // ReleasePortInterface
            set(4, (a, b, c, d, e, f, g, h) => (IntPtr)(0 != (int)c ? (int)c : ms_nNextScn++)); // RegisterService
            set(5, (a, b, c, d, e, f, g, h) => (IntPtr)1);                                      // ConfigureService
            set(6, (a, b, c, d, e, f, g, h) => a);                                              // CreateSdpService
            for (int i = 7; i <= 13; ++i)
            {
                set(i, (a, b, c, d, e, f, g, h) => IntPtr.Zero);                                // Sdp...: SDP_OK
            }
            set(14, (a, b, c, d, e, f, g, h) => a);                                             // GetBtInterface
            set(15, (a, b, c, d, e, f, g, h) => (IntPtr)1);                                     // BtInit: a radio is there
            set(16, (a, b, c, d, e, f, g, h) => (IntPtr)1);                                     // BtShutdown
            set(17, (a, b, c, d, e, f, g, h) => createPort(a));
            set(18, (a, b, c, d, e, f, g, h) => destroyPort(a));
            set(19, (a, b, c, d, e, f, g, h) => (IntPtr)PORT_SUCCESS);                          // PortSetParams
            set(20, (a, b, c, d, e, f, g, h) => (IntPtr)writeData(a, (byte*)c, (int)d));
            set(21, (a, b, c, d, e, f, g, h) => (IntPtr)getStatus(a, (PortCallbackInfo*)b));
            set(22, (a, b, c, d, e, f, g, h) => (IntPtr)readData(a, (byte*)b, (int)c, (ushort*)d));
            set(23, (a, b, c, d, e, f, g, h) => (IntPtr)1);                                     // PortSetRole
            set(24, (a, b, c, d, e, f, g, h) => (IntPtr)audioState(a, (ushort*)c));
            set(25, (a, b, c, d, e, f, g, h) => (IntPtr)AUDIO_SUCCESS);                         // PortSetAudioGain
            set(26, (a, b, c, d, e, f, g, h) => (IntPtr)AUDIO_SUCCESS);                         // PortSetEscoParams
            set(27, (a, b, c, d, e, f, g, h) => (IntPtr)openClient(a, (byte)b, BluetoothHeadsetStub.address(c), d));
            set(28, (a, b, c, d, e, f, g, h) => (IntPtr)closePort(a));
            set(29, (a, b, c, d, e, f, g, h) => (IntPtr)createAudio(a, (ushort*)c));
            set(30, (a, b, c, d, e, f, g, h) => (IntPtr)removeAudio(a));
            set(31, (a, b, c, d, e, f, g, h) => (IntPtr)startInquiry(b, (uint)c));
            set(32, (a, b, c, d, e, f, g, h) => (IntPtr)1);                                     // BtStopInquiry
            set(33, (a, b, c, d, e, f, g, h) => (IntPtr)inquiryResult((int)b, (CBdInfo*)c));
            set(34, (a, b, c, d, e, f, g, h) => (IntPtr)bond(BluetoothHeadsetStub.address(b), Marshal.PtrToStringAnsi(c)));
            set(35, (a, b, c, d, e, f, g, h) => (IntPtr)unbond(BluetoothHeadsetStub.address(b)));
            set(36, (a, b, c, d, e, f, g, h) => (IntPtr)startDiscovery(BluetoothHeadsetStub.address(b), d, (uint)e));
            set(37, (a, b, c, d, e, f, g, h) => (IntPtr)readDiscoveryRecord(BluetoothHeadsetStub.address(b), (uint*)c, (byte*)d));
            // Finalizers may call the stand-in while the domain unloads or the process exits, when C can no
            // longer call back into managed code: the handlers are taken back then, and the C side answers 0.
            EventHandler hRelease = (s, e) => { for (int nWhich = 0; nWhich < 38; ++nWhich) btwdsdkstub_set(nWhich, null); };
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
        btwdsdkstub_set(f_nWhich, hGuarded);
    }

    private static void post(IntPtr f_hWnd, int f_nMsg, int f_nWParam, int f_nLParam)
    {
        User32Stub.postMessage(f_hWnd, f_nMsg, (IntPtr)f_nWParam, (IntPtr)f_nLParam);
    }

    private static void toHeadset(string f_hStrText)
    {
        BluetoothHeadsetStub.record(STACK, f_hStrText);
    }

    private static IntPtr createPort(IntPtr f_pPort)
    {
        ms_hPorts[f_pPort] = new Port { m_nId = ms_nNextPortId++ };
        return f_pPort;
    }

    private static IntPtr destroyPort(IntPtr f_pPort)
    {
        Port hPort;
        if (ms_hPorts.TryGetValue(f_pPort, out hPort))
        {
            drop(hPort);
            ms_hPorts.Remove(f_pPort);
        }
        return IntPtr.Zero;
    }

    /// <summary>
    /// Opens the link to the headset's Hands-Free channel: it comes up when the headset is in
    /// range and bonded, and the headset then starts the service level connection.
    /// </summary>
    private static int openClient(IntPtr f_pPort, byte f_bScn, byte[] f_hbAddress, IntPtr f_hWnd)
    {
        Port hPort;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort))
        {
            return PORT_NOT_OPENED;
        }
        if (hPort.m_boOpen)
        {
            return PORT_ALREADY_OPENED;
        }
        hPort.m_boOpen = true;
        hPort.m_hWnd = f_hWnd;
        hPort.m_nSlcStep = 0;
        hPort.m_hStrFromGateway = "";
        hPort.m_hReceived.Clear();
        BluetoothStackScheduler.later(300, () =>
        {
            lock (ms_hLock)
            {
                if (!hPort.m_boOpen)
                {
                    return;
                }
                if (!BluetoothHeadsetStub.isThisHeadset(f_hbAddress) || !BluetoothHeadsetStub.InRange ||
                    !BluetoothHeadsetStub.Paired || (BluetoothHeadsetStub.HANDSFREE_SCN != f_bScn))
                {
                    hPort.m_boOpen = false;
                    post(hPort.m_hWnd, WM_RFCOMM_EVENT, hPort.m_nId, (int)PORT_EV_CONNECT_ERR);
                    return;
                }
                hPort.m_boLinked = true;
                BluetoothHeadsetStub.setLink(hPort);
                toHeadset("HFP connected " + BluetoothHeadsetStub.addressText(f_hbAddress));
                post(hPort.m_hWnd, WM_RFCOMM_EVENT, hPort.m_nId, (int)PORT_EV_CONNECTED);
                send(hPort, ms_ahSlcCommands[0]);
            }
        });
        return PORT_SUCCESS;
    }

    private static int closePort(IntPtr f_pPort)
    {
        Port hPort;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort) || !hPort.m_boOpen)
        {
            return PORT_NOT_OPENED;
        }
        if (hPort.m_boLinked)
        {
            toHeadset("HFP disconnected");
        }
        drop(hPort);
        return PORT_SUCCESS;
    }

    private static void drop(Port f_hPort)
    {
        if (0xFFFF != f_hPort.m_unAudio)
        {
            toHeadset("audio off");
        }
        f_hPort.m_unAudio = 0xFFFF;
        f_hPort.m_boOpen = false;
        f_hPort.m_boLinked = false;
        f_hPort.m_hReceived.Clear();
        BluetoothHeadsetStub.clearLink(f_hPort);
    }

    /// <summary>
    /// The headset sends an AT command to the audio gateway.
    /// </summary>
    private static void send(Port f_hPort, string f_hStrCommand)
    {
        if (!f_hPort.m_boLinked)
        {
            return;
        }
        byte[] hbData = Encoding.ASCII.GetBytes(f_hStrCommand + "\r");
        foreach (byte bByte in hbData)
        {
            f_hPort.m_hReceived.Enqueue(bByte);
        }
        post(f_hPort.m_hWnd, WM_RFCOMM_DATA_RECEIVED, f_hPort.m_nId, hbData.Length);
    }

    /// <summary>
    /// What the audio gateway writes goes to the headset: each result is recorded, and an OK
    /// during the set-up lets the headset send its next command.
    /// </summary>
    private static int writeData(IntPtr f_pPort, byte* f_pbData, int f_nLength)
    {
        Port hPort;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort) || !hPort.m_boLinked)
        {
            return PORT_NOT_OPENED;
        }
        byte[] hbData = new byte[f_nLength];
        Marshal.Copy((IntPtr)f_pbData, hbData, 0, f_nLength);
        hPort.m_hStrFromGateway += Encoding.ASCII.GetString(hbData);
        int nEnd;
        while (0 <= (nEnd = hPort.m_hStrFromGateway.IndexOf("\r\n", StringComparison.Ordinal)))
        {
            string hStrLine = hPort.m_hStrFromGateway.Substring(0, nEnd);
            hPort.m_hStrFromGateway = hPort.m_hStrFromGateway.Substring(nEnd + 2);
            if (0 == hStrLine.Length)
            {
                continue;
            }
            toHeadset(hStrLine);
            if (("OK" == hStrLine) && (hPort.m_nSlcStep + 1 < ms_ahSlcCommands.Length))
            {
                hPort.m_nSlcStep++;
                send(hPort, ms_ahSlcCommands[hPort.m_nSlcStep]);
            }
            else if ("OK" == hStrLine && hPort.m_nSlcStep + 1 == ms_ahSlcCommands.Length)
            {
                hPort.m_nSlcStep++;
                toHeadset("service level connection up");
            }
        }
        return PORT_SUCCESS;
    }

    private static int readData(IntPtr f_pPort, byte* f_pbBuffer, int f_nLength, ushort* f_punRead)
    {
        Port hPort;
        int nRead = 0;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort) || !hPort.m_boOpen)
        {
            *f_punRead = 0;
            return PORT_NOT_OPENED;
        }
        while ((nRead < f_nLength) && (0 < hPort.m_hReceived.Count))
        {
            f_pbBuffer[nRead++] = hPort.m_hReceived.Dequeue();
        }
        *f_punRead = (ushort)nRead;
        return PORT_SUCCESS;
    }

    private static int getStatus(IntPtr f_pPort, PortCallbackInfo* f_pInfo)
    {
        Port hPort;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort))
        {
            return 0;
        }
        f_pInfo->m_nConnected = hPort.m_boLinked ? 1 : 0;
        f_pInfo->m_nBytesAvailable = hPort.m_hReceived.Count;
        f_pInfo->m_unAudioHandle = hPort.m_unAudio;
        return 1;
    }

    private static int audioState(IntPtr f_pPort, ushort* f_punState)
    {
        Port hPort;
        *f_punState = (ushort)((ms_hPorts.TryGetValue(f_pPort, out hPort) && (0xFFFF != hPort.m_unAudio)) ? 1 : 0);
        return AUDIO_SUCCESS;
    }

    private static int createAudio(IntPtr f_pPort, ushort* f_punHandle)
    {
        Port hPort;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort) || !hPort.m_boLinked)
        {
            return AUDIO_UNKNOWN_ADDR;
        }
        if (0xFFFF == hPort.m_unAudio)
        {
            hPort.m_unAudio = 1;
            toHeadset("audio on");
            post(hPort.m_hWnd, WM_RFCOMM_EVENT, hPort.m_nId, (int)PORT_EV_AUDIO_CONNECTED);
        }
        *f_punHandle = hPort.m_unAudio;
        return AUDIO_SUCCESS;
    }

    private static int removeAudio(IntPtr f_pPort)
    {
        Port hPort;
        if (!ms_hPorts.TryGetValue(f_pPort, out hPort) || (0xFFFF == hPort.m_unAudio))
        {
            return AUDIO_NOT_STARTED;
        }
        hPort.m_unAudio = 0xFFFF;
        toHeadset("audio off");
        post(hPort.m_hWnd, WM_RFCOMM_EVENT, hPort.m_nId, (int)PORT_EV_AUDIO_DISCONNECTED);
        return AUDIO_SUCCESS;
    }

    /// <summary>
    /// Inquiry: after a while the headset is found when it is in range.
    /// </summary>
    private static int startInquiry(IntPtr f_hWnd, uint f_unMsg)
    {
        toHeadset("inquiry");
        ms_hlstFound.Clear();
        BluetoothStackScheduler.later(1500, () =>
        {
            lock (ms_hLock)
            {
                ms_hlstFound.Clear();
                if (BluetoothHeadsetStub.InRange)
                {
                    ms_hlstFound.Add(BluetoothHeadsetStub.Address);
                    ms_hStrFoundName = BluetoothHeadsetStub.Name;
                }
                post(f_hWnd, (int)f_unMsg, (int)SDP_EVENT_INQUIRY_SUCCESS, 0);
            }
        });
        return 1;
    }

    private static int inquiryResult(int f_nIndex, CBdInfo* f_pInfo)
    {
        if ((0 > f_nIndex) || (ms_hlstFound.Count <= f_nIndex))
        {
            return 0;
        }
        *f_pInfo = new CBdInfo();
        Marshal.Copy(ms_hlstFound[f_nIndex], 0, (IntPtr)f_pInfo->m_abBDAddress, 6);
        byte[] hbName = Encoding.UTF8.GetBytes(ms_hStrFoundName);
        Marshal.Copy(hbName, 0, (IntPtr)f_pInfo->m_acName, Math.Min(hbName.Length, 247));
        return 1;
    }

    /// <summary>
    /// Bonding: the headset's passkey succeeds, a wrong one fails, as does a headset out of
    /// range.
    /// </summary>
    private static int bond(byte[] f_hbAddress, string f_hStrPasskey)
    {
        if (!BluetoothHeadsetStub.isThisHeadset(f_hbAddress) || !BluetoothHeadsetStub.InRange)
        {
            return BOND_FAIL;
        }
        if (BluetoothHeadsetStub.Paired)
        {
            return BOND_ALREADY_BONDED;
        }
        if (f_hStrPasskey != BluetoothHeadsetStub.Passkey)
        {
            toHeadset("pairing refused, passkey " + f_hStrPasskey);
            return BOND_FAIL;
        }
        BluetoothHeadsetStub.Paired = true;
        toHeadset("paired, passkey " + f_hStrPasskey);
        return BOND_SUCCESS;
    }

    private static int unbond(byte[] f_hbAddress)
    {
        if (!BluetoothHeadsetStub.isThisHeadset(f_hbAddress))
        {
            return 0;
        }
        BluetoothHeadsetStub.Paired = false;
        toHeadset("unpaired");
        return 1;
    }

    /// <summary>
    /// Service discovery: it always ends with SDP_EVENT_DISCOVERY_COMPLETE; the record is there
    /// only when the headset answered.
    /// </summary>
    private static int startDiscovery(byte[] f_hbAddress, IntPtr f_hWnd, uint f_unMsg)
    {
        toHeadset("service discovery " + BluetoothHeadsetStub.addressText(f_hbAddress));
        BluetoothStackScheduler.later(500, () => post(f_hWnd, (int)f_unMsg, (int)SDP_EVENT_DISCOVERY_COMPLETE, 0));
        return 1;
    }

    private static int readDiscoveryRecord(byte[] f_hbAddress, uint* f_pGuid, byte* f_pbScn)
    {
        if (!BluetoothHeadsetStub.isThisHeadset(f_hbAddress) || !BluetoothHeadsetStub.InRange || (UUID_HANDSFREE != f_pGuid[0]))
        {
            return 0;
        }
        *f_pbScn = BluetoothHeadsetStub.HANDSFREE_SCN;
        return 1;
    }
}
