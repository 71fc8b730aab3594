/*
 * Adapts a native Bluetooth hands-free stack, reached through Module1, to the headset and stack
 * interfaces. Public calls start asynchronous native operations that name m_hWnd and a WM_APP
 * message as their reply target. WndProc receives those replies and picks a handler from each
 * message's offset from WM_APP_NOTIFYEVENT; the handler then decodes the notification code in
 * wParam and the native pointer in lParam. Shared fields carry progress from one message to the
 * next: m_eEvent holds the connect outcome until END, m_nAdapterState holds the call state (1 to
 * 7) that routes incoming-call replies, and m_bSDPStatus decides whether pairing goes on to a
 * service search. Call commands wait in m_hCommandList, and one is taken off each time the headset
 * reports a call-setup or call-cancel notification, while results go out as HSEvents through
 * sendEvent.
 */
namespace ToshibaAdapterImpl
{
    using HSAdapterInterface;
    using HSStackInterface;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ToshibaAdapter;
    using RenneNex;
    using RalteRia;
    using PelteZaHSDefines;
    
    public partial class CToshibaImpl : ToshibaEventListener, IHSInterface, IStackInterface
    {
        /// <summary>
        /// The one shared instance. getInstance creates it only while this is null, so every later
        /// getInstance call returns it and ignores its listener argument.
        /// </summary>
        private static CToshibaImpl m_hActiveInstance;
        private CLogManager m_hLogManager;
        /// <summary>
        /// Listener given to getInstance on first creation or to setEventListener later. It is null
        /// when the object passed to getInstance does not implement IHSEventListener.
        /// </summary>
        private IHSEventListener m_hEventListener;
        /// <summary>
        /// Native window handle passed to the native calls and to PostMessageW as the destination
        /// for their WM_APP replies, which then arrive at WndProc.
        /// </summary>
        private unsafe HWND__* m_hWnd;
        /// <summary>
        /// Headsets found by discovery. getDiscoveredHeadsetList copies its entries out to callers
        /// in order.
        /// </summary>
        private List<CHeadsetInfo> m_hlstDiscoveredHSList;
        private CHeadsetInfo m_hstConnectedHS;
        /// <summary>
        /// Headset being paired. pairHeadset sets it before connectSDP runs, and connectSDPAnswer
        /// sets it back to null when an SDP ERROR arrives.
        /// </summary>
        private CHeadsetInfo m_hstPairingHS;
        /// <summary>
        /// Current call state as stored by setState. Going by the names setState logs, 1 is not
        /// connected, 2 idle, 3 incoming, 4 outgoing SF, 5 outgoing HS, 6 active and 7 unhold.
        /// onIncomingRsp and the AT+CALL and AT+CHUP branches switch on it.
        /// </summary>
        private int m_nAdapterState;
        /// <summary>
        /// Outcome of an HFP connect attempt, kept from one message to the next. START sets it to
        /// connected, ERROR sets it to disconnected, and END sends whichever value is left.
        /// </summary>
        private HSEvents m_eEvent;
        /// <summary>
        /// Set to 1 once an SDP connect reports START and to 0 after it reports ERROR. At END it
        /// decides between serviceSearch and a pairing-failed event.
        /// </summary>
        private int m_bSDPStatus;
        private int m_bSSStatus;
        private uint m_ulServiceRecordHandle;
        /// <summary>
        /// Supported model names. setSupportedModels appends to this list without clearing it, so
        /// repeated calls accumulate and duplicates are kept.
        /// </summary>
        private List<string> m_hlstModels;
        /// <summary>
        /// Set to 1 by processNextCommand each time the headset reports a call-setup or call-cancel
        /// notification.
        /// </summary>
        private int m_boCanProcess;
        /// <summary>
        /// Headset address for a pending connection. It is cleared on a connect ERROR, and also
        /// when the service level connection is released in any state other than 1.
        /// </summary>
        private byte[] m_hpHeadsetToConnect;
        /// <summary>
        /// FIFO queue of AdapterState command values. processNextCommand removes and runs only the
        /// head entry on each call.
        /// </summary>
        private List<int> m_hCommandList;
        /// <summary>
        /// Passkey kept from setBluetoothPasskey. A null argument leaves the previous value in
        /// place.
        /// </summary>
        private string m_hStrBluetoothPasskey;

        // Window messages.
        private const int WM_APP_NOTIFYEVENT = 0x8001;
        /// <summary>
        /// Equals WM_APP_NOTIFYEVENT + 4, which is why case 4 in WndProc reaches onHFNotyfyRsp.
        /// </summary>
        private const uint WM_APP_HFPNOTIFY = 0x8005;
        /// <summary>
        /// Equals WM_APP_NOTIFYEVENT + 6, matching case 6 in WndProc. discoverHeadset passes it to
        /// the native call and also posts it directly when that call fails.
        /// </summary>
        private const uint WM_APP_DISCOVERDEVICE2 = 0x8007;

        // Device discovery notifications.
        private const uint TOSBTAPI_NM_DISCOVERDEVICE2_ERROR = 0x600000;
        /// <summary>
        /// These codes arrive as wParam of WM_APP_DISCOVERDEVICE2. On a failed start,
        /// discoverHeadset posts ERROR between START and END so the run looks like a failed native
        /// run.
        /// </summary>
        private const uint TOSBTAPI_NM_DISCOVERDEVICE2_START = 0x600001;
        private const uint TOSBTAPI_NM_DISCOVERDEVICE2_END = 0x6000FF;

        // HFP connect notifications.
        private const uint TOSBTHFAPI_NM_CONNECT_ERROR = 0x200000;
        /// <summary>
        /// Connect codes are compared with wParam in onConnectRsp. There, only ERROR, START,
        /// CONNECTED and END change state or lead to an event.
        /// </summary>
        private const uint TOSBTHFAPI_NM_CONNECT_START = 0x200001;
        private const uint TOSBTHFAPI_NM_CONNECT_RFCOMMCONNECTED = 0x200010;
        private const uint TOSBTHFAPI_NM_CONNECT_SCOCONNECTED = 0x200020;
        private const uint TOSBTHFAPI_NM_CONNECT_RESPONSERECEIVED = 0x200040;
        private const uint TOSBTHFAPI_NM_CONNECT_CONNECTED = 0x200080;
        private const uint TOSBTHFAPI_NM_CONNECT_END = 0x2000FF;

        // HFP incoming call notifications.
        private const uint TOSBTHFAPI_NM_INCOMING_ERROR = 0x300000;
        /// <summary>
        /// Incoming-call codes are shared by onIncomingSFRsp, onOutgoingSFRsp and onUnHoldRsp. All
        /// three read the same values but send different events on ERROR.
        /// </summary>
        private const uint TOSBTHFAPI_NM_INCOMING_START = 0x300001;
        private const uint TOSBTHFAPI_NM_INCOMING_READY = 0x300002;
        private const uint TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED = 0x300080;
        private const uint TOSBTHFAPI_NM_INCOMING_END = 0x3000FF;

        // HFP notify notifications.
        private const uint TOSBTHFAPI_NM_NOTIFY_ERROR = 0x40000000;
        /// <summary>
        /// Notify codes use only the high 16 bits. onHFNotyfyRsp masks wParam with 0xFFFF0000
        /// before comparing, because the low 16 bits carry an HF_CMD value. Example: 0x40800013
        /// gives class 0x40800000 (RESULT) and command 0x13 = 19 (COMMANDCancel).
        /// </summary>
        private const uint TOSBTHFAPI_NM_NOTIFY_START = 0x40010000;
        private const uint TOSBTHFAPI_NM_NOTIFY_RESULT = 0x40800000;
        private const uint TOSBTHFAPI_NM_NOTIFY_END = 0x40FF0000;

        // HFP listen notifications.
        private const uint TOSBTHFAPI_NM_LISTEN_ERROR = 0x500000;
        /// <summary>
        /// Listen codes go to onHFListenRsp. It only logs them, reports the error code on ERROR and
        /// frees the buffer at END.
        /// </summary>
        private const uint TOSBTHFAPI_NM_LISTEN_START = 0x500001;
        private const uint TOSBTHFAPI_NM_LISTEN_RESULT = 0x500003;
        private const uint TOSBTHFAPI_NM_LISTEN_END = 0x5000FF;

        // SDP connect notifications.
        private const uint TOSBTAPI_NM_CONNECTSDP_ERROR = 0x700000;
        /// <summary>
        /// SDP connect codes go to connectSDPAnswer. START and ERROR set m_bSDPStatus, and END acts
        /// on the value left there.
        /// </summary>
        private const uint TOSBTAPI_NM_CONNECTSDP_START = 0x700001;
        private const uint TOSBTAPI_NM_CONNECTSDP_CONNECTED = 0x700080;
        private const uint TOSBTAPI_NM_CONNECTSDP_END = 0x7000FF;

        // HFP error codes.
        private const int TOSBTHFAPI_NG_INTERNAL = -6;
        /// <summary>
        /// HFP error codes are negative and are read from the int that lParam points to.
        /// dispBtHFPError turns each into a log line. TOSBTHFAPI_ERROR_REJECT also stops the three
        /// incoming-call handlers from sending their event.
        /// </summary>
        private const int TOSBTHFAPI_NG_NONE = -5;
        private const int TOSBTHFAPI_ERROR_GENERIC = -4;
        private const int TOSBTHFAPI_ERROR_BUSY = -3;
        private const int TOSBTHFAPI_ERROR_PARAM = -2;
        private const int TOSBTHFAPI_ERROR_OTHER = -1;
        private const int TOSBTHFAPI_ERROR_RFCOMMCONNECT = -200;
        private const int TOSBTHFAPI_ERROR_ALREADYCONNECTED = -201;
        private const int TOSBTHFAPI_ERROR_RING = -202;
        private const int TOSBTHFAPI_ERROR_NOTCONNECTED = -203;
        private const int TOSBTHFAPI_ERROR_HFONLY = -204;
        private const int TOSBTHFAPI_ERROR_NOHSPAGSERVER = -205;
        private const int TOSBTHFAPI_ERROR_SOUNDAPLY = -206;
        private const int TOSBTHFAPI_ERROR_SCOCONNECT = -207;
        private const int TOSBTHFAPI_ERROR_HSSETNOTIFYEVENT = -208;
        private const int TOSBTHFAPI_ERROR_HSCANCELDISCONNECT = -209;
        private const int TOSBTHFAPI_ERROR_HSRING = -210;
        private const int TOSBTHFAPI_ERROR_CALLTIMEOUT = -300;
        private const int TOSBTHFAPI_ERROR_REJECT = -301;
        private const int TOSBTHFAPI_ERROR_NOSELECTHF = -302;
        private const int TOSBTHFAPI_ERROR_NOSELECTHS = -303;
        private const int TOSBTHFAPI_ERROR_HFDISCONNECT = -304;
        private const int TOSBTHFAPI_ERROR_HFCONNECTSCO = -305;
        private const int TOSBTHFAPI_ERROR_HFDISCONNECTSCO = -306;
        private const int TOSBTHFAPI_ERROR_HFINCOMINGCALL = -307;
        private const int TOSBTHFAPI_ERROR_HFTERMINALCALL = -308;
        private const int TOSBTHFAPI_ERROR_HFNOTIFY = -309;
        private const int TOSBTHFAPI_ERROR_HFCANCELNOTIFY = -310;
        private const int TOSBTHFAPI_ERROR_HFANSWERINCOMINGCALL = -311;
        private const int TOSBTHFAPI_ERROR_HFTRANSFERREGISTRATIONSTATUS = -312;
        private const int TOSBTHFAPI_ERROR_HFRECEIVECALL = -313;
        private const int TOSBTHFAPI_ERROR_HFSCOLISTEN = -314;
        private const int TOSBTHFAPI_ERROR_HFREJECTCALL = -315;
        private const int TOSBTHFAPI_ERROR_HFCONNECT_HS = -316;
        private const int TOSBTHFAPI_ERROR_HFCONNECT_HF = -317;
        private const int TOSBTHFAPI_ERROR_HFSERVICERECORD = -318;
        private const int TOSBTHFAPI_ERROR_HFGETCONNECTDEVLIST = -319;
        private const int TOSBTHFAPI_ERROR_HFCANHFPAGSUPPORT = -320;
        private const int TOSBTHFAPI_ERROR_HFCANHSPAGSUPPORT = -321;
        private const int TOSBTHFAPI_ERROR_HFSCOLISTENACCEPT = -322;
        private const int TOSBTHFAPI_ERROR_HFPLUGINVOICE = -323;
        private const int TOSBTHFAPI_ERROR_HFUNPLUGINVOICE = -324;
        private const int TOSBTHFAPI_ERROR_HFISPLUGINVOICE = -325;
        private const int TOSBTHFAPI_ERROR_SCOSETTING_NG = -326;

        // Bluetooth API error codes.
        private const int TOSBTAPI_NG_PENDING = -10;
        /// <summary>
        /// Bluetooth API codes are logged by dispBtError. connectSDPAnswer calls it with
        /// Module1.g_lStatus, not with a value taken from the message.
        /// </summary>
        private const int TOSBTAPI_ERROR_PARAM = -9;
        private const int TOSBTAPI_ERROR_CONNECT = -7;
        private const int TOSBTAPI_ERROR_INTERNAL = -4;
        private const int TOSBTAPI_ERROR_NOSERVICE = -3;
        private const int TOSBTAPI_ERROR_HANDLEINVALID = -2;
        private const int TOSBTAPI_ERROR_OTHER = -1;
        private const int TOSBTAPI_ERROR_DATA = -11;
        private const int TOSBTAPI_ERROR_TRANS = -1000;
        private const int TOSBTAPI_ERROR_BT_INQUIRY = -1001;
        private const int TOSBTAPI_ERROR_BT_NAMEGET = -1002;
        private const int TOSBTAPI_ERROR_PARAM2 = -1003;
        private const int TOSBTAPI_ERROR_BT_SDPDISCONNECT = -1014;
        private const int TOSBTAPI_ERROR_BT_CONNECT = -1035;
        private const int TOSBTAPI_ERROR_BT_CONNECT_PSM = -1036;
        private const int TOSBTAPI_ERROR_BT_CONNECT_SECURITY = -1037;
        private const int TOSBTAPI_ERROR_BT_CONNECT_TIMEOUT = -1038;
        private const int TOSBTAPI_ERROR_BT_DISCONNECT = -1039;
        private const int TOSBTAPI_BT_DISCONNECT_TIMEOUT = -1040;
        private const int TOSBTAPI_ERROR_BT_LISTEN = -1041;
        private const int TOSBTAPI_ERROR_BT_LISTENCANS = -1042;
        private const int TOSBTAPI_ERROR_BT_ACCEPT = -1043;
        private const int TOSBTAPI_ERROR_BT_REJECT = -1044;
        private const int TOSBTAPI_ERROR_BT_NOTIFY = -1045;
        private const int TOSBTAPI_ERROR_NO_PROC = -3000;
        private const int TOSBTAPI_ERROR_BTSDP_MSGWND = -3001;
        private const int TOSBTAPI_ERROR_ATTRANALYZE = -3002;
        private const int TOSBTAPI_ERROR_BUSY = -3003;
        private const int TOSBTAPI_ERROR_NOTCONNECTED = -3004;
        private const int TOSBTAPI_ERROR_NOTAVAIABLE = -3005;

        // Commands reported by the headset.
        private static class HF_CMD
        {
            /// <summary>
            /// These values arrive in the low 16 bits of an HF notify wParam. CallSetupCancel,
            /// CallSetupIncoming, CallSetupOther and CALLCancel each advance the command queue when
            /// onHFNotyfyRsp sees them.
            /// </summary>
            public const int Service = 1;
            public const int ServiceReleased = 2;
            public const int CHLD = 3;
            public const int SCOCONN = 4;
            public const int SCODISCONN = 5;
            public const int DIALNumber = 6;
            public const int BLDN = 7;
            public const int CCWAEnable = 8;
            public const int CLIPEnable = 9;
            public const int VTS = 10;
            public const int CallSetupCancel = 11;
            public const int CallSetupIncoming = 12;
            public const int CallSetupOutgoing = 13;
            public const int CallSetupOther = 14;
            public const int CALLCancel = 15;
            public const int CALLIncoming = 16;
            public const int DIALMemory = 17;
            public const int ATA = 18;
            public const int COMMANDCancel = 19;
            public const int SCOEnable = 20;
            public const int SCODisable = 21;
            public const int RFCOMMEnable = 22;
            public const int BluetoothDCEnd = 23;
        }

        // Queued call commands.
        private static class AdapterState
        {
            /// <summary>
            /// Command codes kept in m_hCommandList and dispatched by processNextCommand. They run
            /// from 11 to 17, so they never overlap the 1 to 7 call states stored in
            /// m_nAdapterState.
            /// </summary>
            public const int STATE_INCOMING_CALL = 11;
            public const int STATE_OUTGOING_CALL = 12;
            public const int STATE_UNHOLD_CALL = 13;
            public const int STATE_ACCEPT_INCOMING_CALL = 14;
            public const int STATE_ACCEPT_OUTGOING_CALL = 15;
            public const int STATE_END_CALL = 16;
            public const int STATE_REJECT_CALL = 17;
        }

        /// <summary>
        /// Creates the three lists so the methods that read or append to them never meet null.
        /// Every other field keeps its default, so m_nAdapterState starts at 0, which onIncomingRsp
        /// logs as an unknown state until setState runs.
        /// </summary>
        public CToshibaImpl()
        {
            this.m_hlstDiscoveredHSList = new List<CHeadsetInfo>();
            this.m_hlstModels = new List<string>();
            this.m_hCommandList = new List<int>();
        }

        /// <summary>
        /// Returns 0 for a null list and changes nothing. Otherwise it clears the caller's list,
        /// adds every discovered entry in order and returns 1. The end log line is written only on
        /// that path.
        /// </summary>
        public virtual int getDiscoveredHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            int nRet;
            CHeadsetInfo hHS = null;

            this.log("ToshibaAdapterImpl::CToshibaImpl::getDiscoveredHeadsetList", " : getDiscoveredHeadsetList() Start.");
            
            // If f_hlstHSList is null ,return 0.
            if (null == f_hlstHSList)
            {
                nRet = 0;
            }
            else
            {
                // Clearing first keeps the caller's old contents out of the result. When discovery
                // has found nothing, the caller gets an empty list and the method still returns 1.
                f_hlstHSList.Clear();
                // Copy list.
                foreach (CHeadsetInfo hHSInfo in this.m_hlstDiscoveredHSList)
                {
                    hHS = hHSInfo;
                    f_hlstHSList.Add(hHS);
                }
                this.log("ToshibaAdapterImpl::CToshibaImpl::getDiscoveredHeadsetList", " : getDiscoveredHeadsetList() End.");
                nRet = 1;
            }
            return nRet;
        }

        /// <summary>
        /// Ignores the mute flag and returns 0 in every case. The U1 attribute marshals the bool as
        /// a single byte.
        /// </summary>
        public virtual int mute([MarshalAs(UnmanagedType.U1)]bool f_bMuteStatus)
        {
            return 0;
        }

        /// <summary>
        /// Starts asynchronous device discovery, whose results arrive as WM_APP_DISCOVERDEVICE2
        /// messages handled by discoverRemoteDeviceAnswer. It returns 0 only when the 8-byte buffer
        /// cannot be allocated, and returns 1 in every other case.
        /// </summary>
        public virtual unsafe int discoverHeadset()
        {
            // The 8-byte block is shared with the native call. Its first int is passed as the int*
            // argument, and the address 4 bytes in is passed as the BTDEVINFOLIST** argument.
            DEVINFO* pDevInfo = (DEVINFO*)Module1.BtMemAlloc(8, 1);
            if (null != pDevInfo)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::discoverHeadset", " : discoverHeadset() start.");
                // pDevInfo is also passed as the last argument. It is the same pointer the
                // fallback messages carry as lParam, so the reply handler gets this buffer in both
                // cases.
                int lStatus = Module1.BtDiscoverRemoteDevice2(
                                        (BTDEVINFOLIST**)(((int)pDevInfo) + 4),
                                        0,
                                        (int*)pDevInfo,
                                        m_hWnd,
                                        WM_APP_DISCOVERDEVICE2,
                                        pDevInfo);
                // A return of 0 counts as a failed start, and START, ERROR and END are then posted
                // in the order a native run would send them. Any other value leaves the native run
                // to send its own messages.
                if (0 == lStatus)
                {
                    // If this method failed, POST the messages that end the discovery.
                    Module1.PostMessageW(m_hWnd, WM_APP_DISCOVERDEVICE2, TOSBTAPI_NM_DISCOVERDEVICE2_START, pDevInfo);
                    Module1.PostMessageW(m_hWnd, WM_APP_DISCOVERDEVICE2, TOSBTAPI_NM_DISCOVERDEVICE2_ERROR, pDevInfo);
                    Module1.PostMessageW(m_hWnd, WM_APP_DISCOVERDEVICE2, TOSBTAPI_NM_DISCOVERDEVICE2_END, pDevInfo);
                    this.log("ToshibaAdapterImpl::CToshibaImpl::discoverHeadset", " : discoverHeadset() failure.");
                }
            }
            else
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::discoverHeadset", " : discoverHeadset() failure.");
                return 0;
            }
            // Reached after a successful native start and after the posted fallback alike. So this
            // success log and the return of 1 only mean a reply sequence is on its way, not that
            // any device was found.
            this.log("ToshibaAdapterImpl::CToshibaImpl::discoverHeadset", " : discoverHeadset() success.");
            return 1;
        }

        /// <summary>
        /// Ignores the address and returns 1 in every case.
        /// </summary>
        public virtual int getName(byte[] f_hbBDAddress)
        {
            return 1;
        }

        /// <summary>
        /// Returns 0 for a null headset. Otherwise it starts connectSDP and returns 1 straight
        /// away. The outcome comes later, when connectSDPAnswer either goes on to serviceSearch or
        /// sends ADAPTER_PAIRING_FAILED.
        /// </summary>
        public virtual int pairHeadset(CHeadsetInfo f_hBDAddress)
        {
            int nRet;
            if (null == f_hBDAddress)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::pairHeadset", " : PairHeadset() failure.");
                nRet = 0;
            }
            else
            {
                // Stored before connectSDP runs; connectSDPAnswer resets it to null if an SDP
                // ERROR arrives.
                this.m_hstPairingHS = f_hBDAddress;
                this.log("ToshibaAdapterImpl::CToshibaImpl::pairHeadset", " : pairHeadset() start.");
                connectSDP();
                this.log("ToshibaAdapterImpl::CToshibaImpl::pairHeadset", " : pairHeadset() end.");
                nRet = 1;
            }
            return nRet;
        }

        /// <summary>
        /// Ignores the headset and returns 1 in every case.
        /// </summary>
        public virtual int unpairHeadset(CHeadsetInfo f_hHeadset)
        {
            return 1;
        }

        /// <summary>
        /// Returns the shared instance and creates it only on the first successful call. While no
        /// instance exists, a null listener returns null and creates nothing. Once the instance
        /// exists, later calls ignore their argument, so setEventListener is the way to change the
        /// listener.
        /// </summary>
        public static CToshibaImpl getInstance(object f_hEventListener)
        {
            CToshibaImpl hRet;
            IHSEventListener hListener = null;

            if (null == m_hActiveInstance)
            {
                if (null == f_hEventListener)
                {
                    hRet = null;
                    return hRet;
                }
                // The as-cast gives null for an object that does not implement IHSEventListener.
                // The instance is still created, with that null listener.
                hListener = f_hEventListener as IHSEventListener;
                m_hActiveInstance = new CToshibaImpl();
                m_hActiveInstance.m_hEventListener = hListener;
            }
            hRet = m_hActiveInstance;
            return hRet;
        }

        /// <summary>
        /// Replaces the listener in every case, null included.
        /// </summary>
        public virtual void setEventListener(IHSEventListener f_hEventListener)
        {
            this.m_hEventListener = f_hEventListener;
        }

        /// <summary>
        /// Appends every model in order without clearing m_hlstModels first, so two calls with the
        /// same list store each name twice. A null list makes the foreach throw
        /// NullReferenceException.
        /// </summary>
        public virtual void setSupportedModels(List<string> f_hlstModels)
        {
            string hStrModels;

            hStrModels = null;
            foreach (string hStrModelsRef in f_hlstModels)
            {     
                hStrModels = hStrModelsRef;
                this.m_hlstModels.Add(hStrModels);
            }
        }

        /// <summary>
        /// Returns true only when connectSCO returns exactly 1; any other value gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool createAudioLink()
        {
            bool boRet;
            if(1 == connectSCO())
            {
                boRet = true;
            }
            else
            {
                boRet = false;
            }
            return boRet;
        }

        /// <summary>
        /// Same mapping for disconnectSCO: only a return of 1 gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool removeAudioLink()
        {
            bool boRet;
            if(1 == disconnectSCO())
            {
                boRet = true;
            }
            else
            {
                boRet = false;
            }
            return boRet;
        }

        /// <summary>
        /// Returns false in every case.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool onHook()
        {
            return false;
        }

        /// <summary>
        /// A null argument is ignored, so a passkey set earlier survives. Any other string, empty
        /// included, replaces it.
        /// </summary>
        public virtual void setBluetoothPasskey(string f_hStrBTPasskey)
        {
            if (null == f_hStrBTPasskey)
            {
                return;
            }
            this.m_hStrBluetoothPasskey = f_hStrBTPasskey;
        }

        /// <summary>
        /// The body is empty, so the flag has no effect here.
        /// </summary>
        public virtual void setCallControlState([MarshalAs(UnmanagedType.U1)]bool f_boCallControlState)
        {
        }

        /// <summary>
        /// The body is empty, so the flag has no effect here.
        /// </summary>
        public virtual void setIgnoreInputReportState([MarshalAs(UnmanagedType.U1)]bool f_boIgnoreState)
        {
        }

        /// <summary>
        /// The body is empty, so the list is neither read nor stored.
        /// </summary>
        public virtual void setSupportedHSVID(List<string> f_hlstStrVIDSupportedHS)
        {
        }

        /// <summary>
        /// Routes the stack's WM_APP replies to handlers by subtracting WM_APP_NOTIFYEVENT (0x8001)
        /// from the message number. Each handled case returns without calling the base. Offset 2
        /// and every other message fall through to base.WndProc. Example: message 0x8008 gives
        /// offset 7, which goes to connectSDPAnswer.
        /// </summary>
        protected override void WndProc(ref Message f_mMsg)
        {
            int nLParam;
            uint nWParam;
            int nMsg;
            IntPtr hParam;

            hParam = f_mMsg.WParam;
            // wParam carries a notification code such as 0x2000FF. Going through ToInt64 before
            // narrowing to uint avoids the OverflowException that a direct int conversion of a
            // large 64-bit IntPtr would throw.
            nWParam = (uint)hParam.ToInt64();

            hParam = f_mMsg.LParam;
            // lParam carries the native pointer that handlers cast back to int* for an error code.
            nLParam = (int)hParam.ToInt64();

            nMsg = f_mMsg.Msg;
            // After the subtraction, messages below 0x8001 become negative and messages above
            // 0x800A go past case 9, so both reach default.
            nMsg -= WM_APP_NOTIFYEVENT;

            switch (nMsg)
            {
                case 0:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_NOTIFYEVENT received.");
                    btNotifyEventAnswer(nWParam, nLParam);
                    return;
                case 1:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_CONNECT received.");
                    onConnectRsp(nWParam, nLParam);
                    return;
                // Offset 2 is message 0x8003. It has no handler and, like unknown messages, breaks
                // out to base.WndProc.
                case 2:
                    break;
                case 3:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_IMCOMING received.");
                    onIncomingRsp(nWParam, nLParam);
                    return;
                case 4:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_HFPNOTIFY received.");
                    onHFNotyfyRsp(nWParam, nLParam);
                    return;
                case 5:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_LISTEN received.");
                    onHFListenRsp(nWParam, nLParam);
                    return;
                case 6:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_DISCOVERDEVICE2 received.");
                    discoverRemoteDeviceAnswer(nWParam, nLParam);
                    return;
                case 7:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_CONNECTSDP received.");
                    connectSDPAnswer(nWParam, nLParam);
                    return;
                case 8:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_SS2 received.");
                    serviceSearchAnswer(nWParam, nLParam);
                    return;
                case 9:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::WndProc", " : WM_APP_SA2 received.");
                    attributeSearchAnswer(nWParam, nLParam);
                    return;
                default:
                    break;
            }
            base.WndProc(ref f_mMsg);
        }

        /// <summary>
        /// Follows one HFP connect attempt through its notifications and keeps the outcome in
        /// m_eEvent until END. A normal run of START, CONNECTED and END sets state 2 (idle), calls
        /// onNotify and soundSet, and sends ADAPTER_HFP_CONNECTED. A run with ERROR before END
        /// sends ADAPTER_HFP_DISCONNECTED instead. lParam points to an int error code, and only END
        /// frees it.
        /// </summary>
        private unsafe void onConnectRsp(uint f_nWParam, int f_nLParam)
        {
            int* pErrorCode;
            uint nMessage;

            pErrorCode = (int*)f_nLParam;
            nMessage = f_nWParam;
            switch (nMessage)
            {
                case TOSBTHFAPI_NM_CONNECT_SCOCONNECTED:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_SCOCONNECTED Received.");
                    break;
                case TOSBTHFAPI_NM_CONNECT_ERROR:
                    {
                        // Overwrites the connected value set at START, so END reports the failure
                        // even though START came first.
                        this.m_eEvent = HSEvents.ADAPTER_HFP_DISCONNECTED;
                        if ((byte[])null != this.m_hpHeadsetToConnect)
                        {
                            this.m_hpHeadsetToConnect = null;
                        }
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_ERROR Received.");
                        if ((int*)null != pErrorCode)
                        {
                            // Only logs the code; the event itself waits for END.
                            dispBtHFPError(*pErrorCode);
                        }
                        break;
                    }
                case TOSBTHFAPI_NM_CONNECT_START:
                    this.m_eEvent = HSEvents.ADAPTER_HFP_CONNECTED;
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_START Received.");
                    break;
                case TOSBTHFAPI_NM_CONNECT_RFCOMMCONNECTED:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_RFCOMMCONNECTED Received.");
                    break;
                case TOSBTHFAPI_NM_CONNECT_RESPONSERECEIVED:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_RESPONSERECEIVED Received.");
                    break;
                case TOSBTHFAPI_NM_CONNECT_CONNECTED:
                    {
                        // State 2 is idle in setState's naming, so after a connect the call state
                        // machine starts from idle.
                        this.setState(2);
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_CONNECTED Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_CONNECT_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : TOSBTHFAPI_NM_CONNECT_END Received.");
                        if ((int*)null != pErrorCode)
                        {
                            // END is the last message of the attempt, so the error-code int is
                            // released here with Module1.delete. Earlier cases only read it.
                            Module1.delete((void*)pErrorCode);
                        }

                        // onNotify starts the HfNotify request whose replies come back as
                        // WM_APP_HFPNOTIFY. It and soundSet run only after a successful connect,
                        // and both run before the event is sent.
                        if (HSEvents.ADAPTER_HFP_CONNECTED == this.m_eEvent)
                        {
                            this.onNotify();
                            this.soundSet();
                        }
                        // Sends whatever m_eEvent holds. If END arrives without a START or ERROR
                        // in this attempt, the value left by the previous attempt, or the default,
                        // is sent.
                        this.sendEvent(this.m_eEvent);
                        break;
                    }
                default:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onConnectRsp", " : Unknown State Received.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Several call operations answer with the same WM_APP message, so the current call state
        /// picks the handler. State 3 goes to onIncomingSFRsp, state 4 to onOutgoingSFRsp and state
        /// 7 to onUnHoldRsp. In any other state the message is only logged.
        /// </summary>
        private void onIncomingRsp(uint f_nWParam, int f_nLParam)
        {
            int nState;

            nState = this.getState();
            // Subtracting 1 maps states 1 to 7 onto cases 0 to 6, and state 0 becomes -1 and lands
            // in default. Example: state 4 gives case 3, which calls onOutgoingSFRsp.
            nState -= 1;
            switch (nState)
            {
                case 0:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_NOTCONNECTED State.");
                        break;
                    }
                case 1:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_IDLE State.");
                        break;
                    }
                case 2:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_INCOMING State.");
                        onIncomingSFRsp(f_nWParam, f_nLParam);
                        break;
                    }
                case 3:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_OUTGOINGSF State.");
                        onOutgoingSFRsp(f_nWParam, f_nLParam);
                        break;
                    }
                case 4:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_OUTGOINGHS State.");
                        break;
                    }
                case 5:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_ACTIVE State.");
                        break;
                    }
                case 6:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : CALLSTATE_UNHOLD State.");
                        onUnHoldRsp(f_nWParam, f_nLParam);
                        break;
                    }
                default:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingRsp", " : Unknown State.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles incoming-call notifications while the state is 4. ERROR sends
        /// HSINDICATION_STARTRINGER unless the error code is TOSBTHFAPI_ERROR_REJECT. END frees the
        /// error-code int that lParam points to, and the other codes only log.
        /// </summary>
        private unsafe void onOutgoingSFRsp(uint f_nWParam, int f_nLParam)
        {
            int* pErrorCode;
            uint nMessage;

            pErrorCode = (int*)f_nLParam;
            nMessage = f_nWParam;
            switch (nMessage)
            {
                case TOSBTHFAPI_NM_INCOMING_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onOutgoingSFRsp", " : TOSBTHFAPI_NM_INCOMING_END Received.");
                        if ((int*)null != pErrorCode)
                        {
                            Module1.delete((void*)pErrorCode);
                        }
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_START:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onOutgoingSFRsp", " : TOSBTHFAPI_NM_INCOMING_START Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_READY:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onOutgoingSFRsp", " : TOSBTHFAPI_NM_INCOMING_READY Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onOutgoingSFRsp", " : TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_ERROR:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onOutgoingSFRsp", " : TOSBTHFAPI_NM_INCOMING_ERROR Received.");
                        // With a null pointer the reject test is skipped and the event is still
                        // sent. Only a readable code equal to -301 stops it.
                        if ((int*)null != pErrorCode)
                        {
                            this.dispBtHFPError(*pErrorCode);
                            // This break leaves the whole switch, so a rejected call skips
                            // sendEvent.
                            if (TOSBTHFAPI_ERROR_REJECT == *pErrorCode)
                            {
                                break;
                            }
                        }
                        this.sendEvent(HSEvents.HSINDICATION_STARTRINGER);
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onOutgoingSFRsp", " : Unknown State Received.");
                    break;
            }
        }

        /// <summary>
        /// Same handling as onOutgoingSFRsp, used while the state is 3, except that ERROR sends
        /// HSINDICATION_ALERT.
        /// </summary>
        private unsafe void onIncomingSFRsp(uint f_nWParam, int f_nLParam)
        {
            int* pErrorCode;
            uint nMessage;

            pErrorCode = (int*)f_nLParam;
            nMessage = f_nWParam;
            switch (nMessage)
            {
                case TOSBTHFAPI_NM_INCOMING_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingSFRsp", " : TOSBTHFAPI_NM_INCOMING_END Received.");
                        if ((int*)null != pErrorCode)
                        {
                            Module1.delete((void*)pErrorCode);
                        }
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_START:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingSFRsp", " : TOSBTHFAPI_NM_INCOMING_START Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_READY:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingSFRsp", " : TOSBTHFAPI_NM_INCOMING_READY Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingSFRsp", " : TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_ERROR:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingSFRsp", " : TOSBTHFAPI_NM_INCOMING_ERROR Received.");
                        if ((int*)null != pErrorCode)
                        {
                            // dispBtHFPError only logs, so the reject test that follows decides
                            // whether HSINDICATION_ALERT goes out.
                            this.dispBtHFPError(*pErrorCode);
                            if (TOSBTHFAPI_ERROR_REJECT == *pErrorCode)
                            {
                                break;
                            }
                        }
                        this.sendEvent(HSEvents.HSINDICATION_ALERT);
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onIncomingSFRsp", " : Unknown State Received.");
                    break;
            }
        }

        /// <summary>
        /// Same handling as onOutgoingSFRsp, used while the state is 7, except that ERROR sends
        /// HSINDICATION_STOPRINGER.
        /// </summary>
        private unsafe void onUnHoldRsp(uint f_nWParam, int f_nLParam)
        {
            int* pErrorCode;
            uint nMessage;

            pErrorCode = (int*)f_nLParam;
            nMessage = f_nWParam;
            switch (nMessage)
            {
                case TOSBTHFAPI_NM_INCOMING_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onUnHoldRsp", " : TOSBTHFAPI_NM_INCOMING_END Received.");
                        if ((int*)null != pErrorCode)
                        {
                            Module1.delete((void*)pErrorCode);
                        }
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_START:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onUnHoldRsp", " : TOSBTHFAPI_NM_INCOMING_START Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_READY:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onUnHoldRsp", " : TOSBTHFAPI_NM_INCOMING_READY Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onUnHoldRsp", " : TOSBTHFAPI_NM_INCOMING_RESPONSERECEIVED Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_INCOMING_ERROR:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onUnHoldRsp", " : TOSBTHFAPI_NM_INCOMING_ERROR Received.");
                        if ((int*)null != pErrorCode)
                        {
                            this.dispBtHFPError(*pErrorCode);
                            if (TOSBTHFAPI_ERROR_REJECT == *pErrorCode)
                            {
                                break;
                            }
                        }
                        this.sendEvent(HSEvents.HSINDICATION_STOPRINGER);
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onUnHoldRsp", " : Unknown State Received.");
                    break;
            }
        }

        /// <summary>
        /// Follows an HF listen request. ERROR logs its code, END frees the error-code buffer, and
        /// START and RESULT only log. No event is sent and no state changes.
        /// </summary>
        private unsafe void onHFListenRsp(uint f_nWParam, int f_nLParam)
        {
            int* pErrorCode;
            uint nMessage;

            pErrorCode = (int*)f_nLParam;
            nMessage = f_nWParam;

            switch (nMessage)
            {
                case TOSBTHFAPI_NM_LISTEN_ERROR:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFListenRsp", " : TOSBTHFAPI_NM_LISTEN_ERROR Received.");
                        if ((int*)null != pErrorCode)
                        {
                            dispBtHFPError(*pErrorCode);
                        }
                        break;
                    }
                case TOSBTHFAPI_NM_LISTEN_START:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFListenRsp", " : TOSBTHFAPI_NM_LISTEN_START Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_LISTEN_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFListenRsp", " : TOSBTHFAPI_NM_LISTEN_END Received.");
                        if ((int*)null != pErrorCode)
                        {
                            Module1.delete((void*)pErrorCode);
                        }
                        break;
                    }
                case TOSBTHFAPI_NM_LISTEN_RESULT:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFListenRsp", " : TOSBTHFAPI_NM_LISTEN_RESULT Received.");

                        break;
                    }
                default:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFListenRsp", " : Unknown State Received.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles HF notify messages, whose wParam packs a class in the high 16 bits and an HF_CMD
        /// value in the low 16 bits. Only RESULT acts on the command. Most commands only log, while
        /// some change the call state, send events or release the next queued call command.
        /// Example: wParam 0x40800010 gives class RESULT and command 16 (CALLIncoming).
        /// </summary>
        private void onHFNotyfyRsp(uint f_nWParam, int f_nLParam)
        {
            uint nClass;
            int nCommand;
            int nCurrentState;

            // The command must be taken before masking, because the next line clears those low
            // bits from the parameter.
            nCommand = (int)(f_nWParam & 0xFFFF);
            f_nWParam = f_nWParam & 0xFFFF0000;

            nClass = f_nWParam;
            switch (nClass)
            {
                // ERROR, START and END only log, and the command bits are ignored for them.
                case TOSBTHFAPI_NM_NOTIFY_ERROR:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : TOSBTHFAPI_NM_NOTIFY_ERROR Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_NOTIFY_START:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : TOSBTHFAPI_NM_NOTIFY_START Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_NOTIFY_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : TOSBTHFAPI_NM_NOTIFY_END Received.");
                        break;
                    }
                case TOSBTHFAPI_NM_NOTIFY_RESULT:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : TOSBTHFAPI_NM_NOTIFY_RESULT Received.");
                        if (HF_CMD.Service == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : Service Level Connection established.");
                        }
                        else if(HF_CMD.ServiceReleased == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : Service Level Connection Released.");
                            // State 1 already means not connected. A release in that state does
                            // nothing, so no second CONNECTIONFAILED event is sent.
                            if (1 != this.getState())
                            {
                                if ((byte[])null != this.m_hpHeadsetToConnect)
                                {
                                    this.m_hpHeadsetToConnect = null;
                                    this.m_hpHeadsetToConnect = null;
                                }
                                this.setState(1);
                                this.sendEvent(HSEvents.HSINGICATION_CONNECTIONFAILED);
                            }
                        }
                        else if (HF_CMD.CHLD == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : Phone Number display.");
                        }
                        else if (HF_CMD.SCOCONN == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : SCO Connect.");
                        }
                        else if (HF_CMD.SCODISCONN == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : SCO Disconnect.");
                        }
                        else if (HF_CMD.DIALNumber == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : ATDnnnn... Received.");
                        }
                        else if(HF_CMD.DIALMemory == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : ATD>nnn Received.");
                        }
                        else if (HF_CMD.BLDN == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+BLDN Received.");
                            // AT+BLDN sets state 5 and then calls endCall, so endCall runs with
                            // the state already at 5. HSINDICATION_RINGERSTOP is sent after it.
                            this.setState(5);
                            this.endCall();
                            this.sendEvent(HSEvents.HSINDICATION_RINGERSTOP);
                        }
                        else if (HF_CMD.CCWAEnable == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CCWA=1 Received.");
                        }
                        else if (HF_CMD.CLIPEnable == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CLIP=1 Received.");
                        }
                        else if (HF_CMD.VTS == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+VTS Received.");
                        }
                        else if (HF_CMD.CallSetupCancel == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CALLSETUP=0 Received.");
                            // Queued call commands run one per such notification. CallSetupCancel,
                            // CallSetupIncoming, CallSetupOther and CALLCancel each release the
                            // next one, but CallSetupOutgoing does not advance the queue.
                            processNextCommand();
                        }
                        else if (HF_CMD.CallSetupIncoming == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CALLSETUP=1 Received.");
                            processNextCommand();
                        }
                        else if (HF_CMD.CallSetupOutgoing == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CALLSETUP=2 Received.");
                        }
                        else if (HF_CMD.CallSetupOther == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CALLSETUP=3 Received.");
                            processNextCommand();
                        }
                        else if (HF_CMD.CALLCancel == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CALL=0 Received.");
                            processNextCommand();
                        }
                        else if (HF_CMD.CALLIncoming == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CALL=1 Received.");
                            // AT+CALL=1 makes the call active (state 6) and sends
                            // HSINDICATION_START only from state 3 or 7. In state 4 it only logs,
                            // and in any other state it logs an unknown state.
                            nCurrentState = this.getState();
                            switch (nCurrentState)
                            {
                                case 3:
                                    {
                                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : CALLSTATE_INCOMING.");
                                        this.setState(6);
                                        this.sendEvent(HSEvents.HSINDICATION_START);
                                        break;
                                    }
                                case 4:
                                    {
                                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : CALLSTATE_OUTGOINGSF.");
                                        break;
                                    }
                                case 7:
                                    {
                                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : CALLSTATE_UNHOLD.");
                                        this.setState(6);
                                        this.sendEvent(HSEvents.HSINDICATION_START);
                                        break;
                                    }
                                default:
                                    {
                                        this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : Unknown state.");
                                        break;
                                    }
                            }
                        }
                        else if (HF_CMD.ATA == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+ATA Received.");
                        }
                        else if (HF_CMD.COMMANDCancel == nCommand)
                        {
                            int nState;
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : AT+CHUP Received.");
                            nState = this.getState();
                            // Subtracting 3 maps states 3 to 6 onto cases 0 to 3, and each of them
                            // returns the state to 2. State 3 sends HSEVENT_CALLCONNECTED, while
                            // states 4, 5 and 6 send HSINDICATION_STOP. States 1, 2 and 7 match no
                            // case, so AT+CHUP there changes nothing. Example: state 6 gives case
                            // 3, so the state becomes idle and HSINDICATION_STOP is sent.
                            nState -= 3;
                            switch (nState)
                            {
                                case 0:
                                    this.setState(2);
                                    this.sendEvent(HSEvents.HSEVENT_CALLCONNECTED);
                                    break;
                                case 1:
                                    this.setState(2);
                                    this.sendEvent(HSEvents.HSINDICATION_STOP);
                                    break;
                                case 2:
                                    this.setState(2);
                                    this.sendEvent(HSEvents.HSINDICATION_STOP);
                                    break;
                                case 3:
                                    this.setState(2);
                                    this.sendEvent(HSEvents.HSINDICATION_STOP);
                                    break;
                            }
                        }
                        else if (HF_CMD.SCOEnable == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : HF_EVENT_BT_ENABLE_RFBD Received.");
                        }
                        else if (HF_CMD.SCODisable == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : HF_EVENT_BT_DISABLE_RFBD Received.");
                        }
                        else if (HF_CMD.RFCOMMEnable == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : HF_EVENT_BT_ENABLE_RFCOMM Received.");
                        }
                        else if (HF_CMD.BluetoothDCEnd == nCommand)
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : HF_EVENT_BT_MNG_END Received.");
                        }
                        else
                        {
                            this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : Unkowned Command Received.");
                        }
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onHFNotyfyRsp", " : Unknown State Received");
                    break;
            } 
        }

        /// <summary>
        /// Follows the SDP connect started by pairHeadset. START sets m_bSDPStatus to 1. ERROR logs
        /// the global status, resets the flag and drops the pairing headset. END calls
        /// serviceSearch when the flag is still 1 and sends ADAPTER_PAIRING_FAILED otherwise.
        /// </summary>
        private void connectSDPAnswer(uint f_nWParam, int f_nLParam)
        { 
            uint nMessage;

            nMessage = f_nWParam;
            switch (nMessage)
            {
                case TOSBTAPI_NM_CONNECTSDP_ERROR:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDPAnswer", " : TOSBTAPI_NM_CONNECTSDP_ERROR received.");
                        // The code comes from Module1.g_lStatus, not from lParam, so the log shows
                        // whatever that global holds when the message arrives.
                        this.dispBtError(Module1.g_lStatus);
                        this.m_bSDPStatus = 0;
                        this.m_hstPairingHS = null;
                        break;
                    }
                case TOSBTAPI_NM_CONNECTSDP_START:
                    {
                        this.m_bSDPStatus = 1;
                        this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDPAnswer", " : TOSBTAPI_NM_CONNECTSDP_START received.");
                        break;
                    }
                case TOSBTAPI_NM_CONNECTSDP_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDPAnswer", " : TOSBTAPI_NM_CONNECTSDP_END received.");
                        // ERROR resets the flag, so a run of START, ERROR, END fails here even
                        // though START had set 1. A run that never reports START also fails,
                        // unless the flag is still 1 from an earlier attempt.
                        if (1 == this.m_bSDPStatus)
                        {
                            this.serviceSearch();
                        }
                        else
                        {
                            this.sendEvent(HSEvents.ADAPTER_PAIRING_FAILED);
                        }
                        break;
                    }
                case TOSBTAPI_NM_CONNECTSDP_CONNECTED:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDPAnswer", " : TOSBTAPI_NM_CONNECTSDP_CONNECTED received.");
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDPAnswer", " : Unknwon message received.");
                    break;
            }
        }

        /// <summary>
        /// Returns 1 when a Bluetooth Class of Device value has the major class 0x400 (bits 8 to
        /// 12) and a minor value of 0x04 or 0x08, and 0 otherwise. Example: 0x200404 passes the
        /// major check and gives minor 0x04, so 1. 0x200408 gives 0x08, also 1. 0x20040C gives
        /// 0x0C, so 0.
        /// </summary>
        private int isHandsFreeDevice(uint f_dwClassOfDevice)
        {
            int nRet;
            uint nClassOfDevice;

            if (0x400 != (f_dwClassOfDevice & 0x1F00))
            {
                nRet = 0;
            }
            else
            {
                // The mask keeps bits 2 to 7 and clears bits 0 and 1, so 0x05 or 0x06 in the low
                // byte still reduce to 0x04 and count as headset.
                nClassOfDevice = f_dwClassOfDevice & 0xFC;
                switch (nClassOfDevice)
                {
                    case 0x04:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::isHandsFreeDevice", " : Headset profile.");
                        nRet = 1;
                        break;
                    case 0x08:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::isHandsFreeDevice", " : Hands-free profile.");
                        nRet = 1;
                        break;
                    default:
                        nRet = 0;
                        break;
                }
            }
            return nRet;
        }

        /// <summary>
        /// Scans an analysed attribute list for an entry whose protocol list getSCN accepts. It
        /// returns 1 at the first such entry and 0 if none is found. The list is read by raw
        /// offsets: an int count at offset 0, then entries from offset 4 spaced 111 bytes apart.
        /// Each entry has a mask int 4 bytes in and a protocol-list pointer 38 bytes in. Example:
        /// entry 1 has its mask at 4 + 111 + 4 = 119 and its pointer at 4 + 111 + 38 = 153.
        /// </summary>
        private unsafe int analyzeAttribute(BTANALYZEDATTRLIST2* f_pAnalResult)
        {
            uint i;
            BTPROTOCOLLISTALT2* pProtocolList;
            int nRet = 0;

            this.log("ToshibaAdapterImpl::CToshibaImpl::analyzeAttribute", " : AnalyzeAttribute() start");

            for (i = 0; i < (uint)(*(int*)((int)f_pAnalResult)); i++)
            {
                uint validMask = ((uint)(*(int*)((((int)f_pAnalResult) + 4) + (int)(i * 111) + 4)));
                // Only entries whose mask has bit 0x10 set are looked at. The pointer is read only
                // for those entries, and a zero pointer is skipped.
                if (0x10 == (validMask & 0x10))
                {
                    if (0 != (*(int*)(((int)f_pAnalResult) + 4 + (int)(i * 111) + 38)))
                    {
                        pProtocolList = (BTPROTOCOLLISTALT2*)((*(int*)(((int)f_pAnalResult) + 4 + (int)(i * 111) + 38)));
                        if (1 == this.getSCN(pProtocolList))
                        {
                            nRet = 1;
                            // Each protocol list that is looked at is freed with BtMemFree,
                            // whether or not it matched, and this includes the match itself before
                            // the early break. Entries after the match are neither read nor freed.
                            Module1.BtMemFree((void*)pProtocolList);
                            break;
                        }
                        Module1.BtMemFree((void*)pProtocolList);
                    }
                }
            }
            this.log("ToshibaAdapterImpl::CToshibaImpl::analyzeAttribute", " : AnalyzeAttribute() end");
            return nRet;
        }

        /// <summary>
        /// Converts one ASCII hex digit, upper or lower case, to its value, and returns 255 for
        /// anything else. Example: '7' (55) gives 7, 'C' (67) gives 12 and 'f' (102) gives 15,
        /// while 'g' or any negative sbyte gives 255.
        /// </summary>
        private uint asc2UINT(sbyte f_cAsc)
        {
            uint nRet;

            if ((48 <= f_cAsc) && (f_cAsc <= 57))
            {
                nRet = (uint)(f_cAsc - 48);
            }
            else if ((65 <= f_cAsc) && (f_cAsc <= 70))
            {
                nRet = (uint)((f_cAsc - 65) + 10);
            }
            else if ((97 <= f_cAsc) && (f_cAsc <= 102))
            {
                nRet = (uint)((f_cAsc - 97) + 10);
            }
            else
            {
                nRet = 255;
            }
            return nRet;
        }

        /// <summary>
        /// Starts an HfNotify request whose replies arrive as WM_APP_HFPNOTIFY and reach
        /// onHFNotyfyRsp. A 44-byte buffer is allocated. Its start is passed as the HFNOTIFYINFO,
        /// the int at offset 40 as the error-code output, and the whole buffer again as the last
        /// argument. On success the buffer is left allocated.
        /// </summary>
        private unsafe void onNotify()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::onNotify", " : OnNotify() start");
            HFNOTIFY_PALAM* pNotifyParam = (HFNOTIFY_PALAM*)Module1.BtMemAlloc(44, 1);
            // When the allocation fails, no request is made and there is no error code to log.
            if (pNotifyParam == null)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::onNotify", " : OnNotify() failure");
            }
            else
            {
                int lStatus = Module1.HfNotify(
                    (HFNOTIFYINFO*)pNotifyParam,
                    (int*)(((int)pNotifyParam) + 40),
                    m_hWnd,
                    WM_APP_HFPNOTIFY,
                    pNotifyParam);
                // A return of 0 means the request was not started. The error code at offset 40 is
                // read before the buffer is freed, because freeing first would lose it.
                if (0 == lStatus)
                {
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onNotify", " : OnNotify() failure");
                    dispBtHFPError(*(int*)(((int)pNotifyParam) + 40));
                    Module1.BtMemFree(pNotifyParam);
                }
                else
                {
                    this.log("ToshibaAdapterImpl::CToshibaImpl::onNotify", " : OnNotify() success");
                }
            }
        }

        /// <summary>
        /// Logs the name of the new state and then stores it. Any value is stored, and values
        /// outside 1 to 7 are only logged as unknown. Example: setState(6) logs CALLSTATE_ACTIVE.
        /// </summary>
        private void setState(int f_nState)
        {
            int nState;

            nState = f_nState;
            nState -= 1;
            switch (nState)
            {
                case 0:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_NOTCONNECTED");
                        break;
                    }
                case 1:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_IDLE");
                        break;
                    }
                case 2:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_INCOMING");
                        break;
                    }
                case 3:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_OUTGOINGSF");
                        break;
                    }
                case 4:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_OUTGOINGHS");
                        break;
                    }
                case 5:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_ACTIVE");
                        break;
                    }
                case 6:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : CALLSTATE_UNHOLD");
                        break;

                    }
                default:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::setState", " : Unknown state");
                        break;
                    }
            }
            this.m_nAdapterState = f_nState;
        }

        /// <summary>
        /// Returns m_nAdapterState and logs it on every call, so each state check in the handlers
        /// leaves a log line.
        /// </summary>
        private int getState()
        {
            int nRet;
            int nTmpState = this.m_nAdapterState;

            this.log("Current state is", nTmpState.ToString());

            nRet = this.m_nAdapterState;

            return nRet;
        }

        /// <summary>
        /// Maps a native HFP error code to one log line and sends no event and changes no state.
        /// Codes without a case are logged as unknown, and -201 and -204 are logged with no
        /// description.
        /// </summary>
        private void dispBtHFPError(int f_lStatus)
        {
            switch (f_lStatus)
            {
                case TOSBTHFAPI_NG_INTERNAL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : The creating of a window for the message reception from TosA2dp.exe failure");
                    break;
                case TOSBTHFAPI_NG_NONE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : TosHsp.exe not running");
                    break;
                case TOSBTHFAPI_ERROR_GENERIC:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : Memory allocate/resize failure");
                    break;
                case TOSBTHFAPI_ERROR_BUSY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : Application Window disable");
                    break;
                case TOSBTHFAPI_ERROR_PARAM:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : Parameter is wrong value");
                    break;
                case TOSBTHFAPI_ERROR_OTHER:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : The other error (The un-supported feature and so on)");
                    break;
                case TOSBTHFAPI_ERROR_RFCOMMCONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : RFCOMM connect error");
                    break;
                case TOSBTHFAPI_ERROR_RING:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : RING commandTIMEOUT");
                    break;
                case TOSBTHFAPI_ERROR_ALREADYCONNECTED:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : ");
                    break;
                case TOSBTHFAPI_ERROR_NOTCONNECTED:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : Plugin error");
                    break;
                case TOSBTHFAPI_ERROR_HFONLY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : ");
                    break;
                case TOSBTHFAPI_ERROR_NOHSPAGSERVER:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HSP-AG not support");
                    break;
                case TOSBTHFAPI_ERROR_SOUNDAPLY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : AV is using sound");
                    break;
                case TOSBTHFAPI_ERROR_SCOCONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : SCO connect error");
                    break;
                case TOSBTHFAPI_ERROR_HSSETNOTIFYEVENT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HsSetNotifyEvent() error");
                    break;
                case TOSBTHFAPI_ERROR_HSCANCELDISCONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HsCancelDisconnect() error");
                    break;
                case TOSBTHFAPI_ERROR_HSRING:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HsRing() error");
                    break;
                case TOSBTHFAPI_ERROR_CALLTIMEOUT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfIncomingCall() AT Command timeouterror");
                    break;
                case TOSBTHFAPI_ERROR_REJECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfIncomingCall() talk rejecterror");
                    break;
                case TOSBTHFAPI_ERROR_NOSELECTHF:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfServicerecord() HF connecterror");
                    break;
                case TOSBTHFAPI_ERROR_NOSELECTHS:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfServicerecord() HS connecterror");
                    break;
                case TOSBTHFAPI_ERROR_HFDISCONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfDisConnect() error");
                    break;
                case TOSBTHFAPI_ERROR_HFCONNECTSCO:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfConnectSCO() error");
                    break;
                case TOSBTHFAPI_ERROR_HFDISCONNECTSCO:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfDisConnectSCO() error");
                    break;
                case TOSBTHFAPI_ERROR_HFINCOMINGCALL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfIncomingcall() error");
                    break;
                case TOSBTHFAPI_ERROR_HFTERMINALCALL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfTerminalCall() error");
                    break;
                case TOSBTHFAPI_ERROR_HFNOTIFY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfNotify() error");
                    break;
                case TOSBTHFAPI_ERROR_HFCANCELNOTIFY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfCancelNotify() error");
                    break;
                case TOSBTHFAPI_ERROR_HFANSWERINCOMINGCALL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfAnswerIncomingCall() error");
                    break;
                case TOSBTHFAPI_ERROR_HFTRANSFERREGISTRATIONSTATUS:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfTransferRegistrationStatus() error");
                    break;
                case TOSBTHFAPI_ERROR_HFRECEIVECALL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfReceiveCall() error");
                    break;
                case TOSBTHFAPI_ERROR_HFSCOLISTEN:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfScoListen() error");
                    break;
                case TOSBTHFAPI_ERROR_HFREJECTCALL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfRejectCall() error");
                    break;
                case TOSBTHFAPI_ERROR_HFCONNECT_HS:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfConnect() error (HS connected)");
                    break;
                case TOSBTHFAPI_ERROR_HFCONNECT_HF:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfConnect() error (HF connected)");
                    break;
                case TOSBTHFAPI_ERROR_HFSERVICERECORD:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfServiceRecord() error");
                    break;
                case TOSBTHFAPI_ERROR_HFGETCONNECTDEVLIST:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfGetConnectDevList() error");
                    break;
                case TOSBTHFAPI_ERROR_HFCANHFPAGSUPPORT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfCanHFPAGSupport() error");
                    break;
                case TOSBTHFAPI_ERROR_HFCANHSPAGSUPPORT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfCanHFPAGSupport() error");
                    break;
                case TOSBTHFAPI_ERROR_HFSCOLISTENACCEPT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfScoListenAccept() error");
                    break;
                case TOSBTHFAPI_ERROR_HFPLUGINVOICE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfPluginVoice() error");
                    break;
                case TOSBTHFAPI_ERROR_HFUNPLUGINVOICE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfUnPluginVoice() error");
                    break;
                case TOSBTHFAPI_ERROR_HFISPLUGINVOICE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfIsPluginVoice() error");
                    break;
                case TOSBTHFAPI_ERROR_SCOSETTING_NG:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : HfIncomingCall() Sound error");
                    break;
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtHFPError", " : Unknown error");
                    break;
            }
        }

        /// <summary>
        /// Same kind of mapping for Bluetooth API error codes: one log line per code, and an
        /// unknown-error line for codes with no case. connectSDPAnswer calls it with
        /// Module1.g_lStatus.
        /// </summary>
        private void dispBtError(int f_lStatus)
        {
            switch (f_lStatus)
            {
                case TOSBTAPI_NG_PENDING:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : N:Pending(for NonBroking Management)");
                    break;
                case TOSBTAPI_ERROR_PARAM:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Parameter is wrong value ");
                    break;
                case TOSBTAPI_ERROR_OTHER:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : The other error (The un-supported feature and so on)");
                    break;
                case TOSBTAPI_ERROR_CONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Connection failure ");
                    break;
                case TOSBTAPI_ERROR_NOSERVICE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : N:DeviceIoCtrl failure(Driver called error)");
                    break;
                case TOSBTAPI_ERROR_INTERNAL:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Memory allocate/resize failure ");
                    break;
                case TOSBTAPI_ERROR_DATA:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : N:Invalid data received ");
                    break;
                case TOSBTAPI_ERROR_TRANS:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : SDP transaction failure(excpt TOSBTAPI_ERROR_SDPTRANS_xxxx) ");
                    break;
                case TOSBTAPI_ERROR_BT_INQUIRY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Inquiry failure ");
                    break;
                case TOSBTAPI_ERROR_BT_NAMEGET:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Get RemoteName Management failure ");
                    break;
                case TOSBTAPI_ERROR_PARAM2:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : N:It is unjust that the TosBtSDP function from TosBtAPI specifies a number ");
                    break;
                case TOSBTAPI_ERROR_HANDLEINVALID:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Invalid handle of device driver ");
                    break;
                case TOSBTAPI_ERROR_BT_SDPDISCONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtDisconnectSDP() failure ");
                    break;
                case TOSBTAPI_ERROR_BT_CONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtConnect() failure");
                    break;
                case TOSBTAPI_ERROR_BT_CONNECT_PSM:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtConnect() failure - PSM Error ");
                    break;
                case TOSBTAPI_ERROR_BT_CONNECT_SECURITY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtConnect() failure - Security block ");
                    break;
                case TOSBTAPI_ERROR_BT_CONNECT_TIMEOUT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtConnect() failure - Connectiontimeout");
                    break;
                case TOSBTAPI_ERROR_BT_DISCONNECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtDisconnect() failure ");
                    break;
                case TOSBTAPI_BT_DISCONNECT_TIMEOUT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtDisconnect() failure - timeout ");
                    break;
                case TOSBTAPI_ERROR_BT_LISTEN:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtListen() failure ");
                    break;
                case TOSBTAPI_ERROR_BT_LISTENCANS:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtCancelListen() failure");
                    break;
                case TOSBTAPI_ERROR_BT_ACCEPT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtAccept() failure ");
                    break;
                case TOSBTAPI_ERROR_BT_REJECT:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtReject() failure ");
                    break;
                case TOSBTAPI_ERROR_BT_NOTIFY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : BtNotify() failure ");
                    break;
                case TOSBTAPI_ERROR_NO_PROC:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : TosBtMng.exe not running");
                    break;
                case TOSBTAPI_ERROR_BTSDP_MSGWND:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : The creating of a window for the message reception from TosBtSDP.exe failure");
                    break;
                case TOSBTAPI_ERROR_ATTRANALYZE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : AttributeList(s) analyze failure ");
                    break;
                case TOSBTAPI_ERROR_BUSY:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Application Window disable ");
                    break;
                case TOSBTAPI_ERROR_NOTCONNECTED:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : TosBtMng.exe not ready");
                    break;
                case TOSBTAPI_ERROR_NOTAVAIABLE:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : can not execute TosBtMng.exe");
                    break;
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::dispBtError", " : Unknown error");
                    break;
            }
        }


        /// <summary>
        /// Copies exactly 6 bytes, the length of a Bluetooth device address, from native memory
        /// into a managed array. The array must hold at least 6 bytes, or Marshal.Copy throws.
        /// </summary>
        private unsafe void convertNatToCli(byte[] f_hbDest, byte* f_pbSource)
        {
            IntPtr hBuffer = (IntPtr)f_pbSource;
            Marshal.Copy(hBuffer, f_hbDest, 0, 6);
        }

        /// <summary>
        /// Copies in the other direction: the first 6 bytes of the managed array go into native
        /// memory, which must have room for 6 bytes.
        /// </summary>
        private unsafe void convertCliToNat(byte* f_pbDest, byte[] f_hbSource)
        {
            IntPtr hBuffer = (IntPtr)f_pbDest;
            Marshal.Copy(f_hbSource, 0, hBuffer, 6);
        }

        /// <summary>
        /// Takes the oldest command off m_hCommandList and runs its handler, at most one per call.
        /// With an empty queue it only sets m_boCanProcess and logs. An unknown value is removed
        /// and logged without running anything. Example: a queue of 12 then 16 runs outGoingCall
        /// now and endCall at the next call-setup or call-cancel notification.
        /// </summary>
        private void processNextCommand()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Start");
            // Set before the queue check, so it becomes 1 even when nothing is queued.
            m_boCanProcess = 1;
            if (m_hCommandList.Count > 0)
            {
                int nState = 0;
                nState = m_hCommandList[0];
                // The command is removed before dispatch, so it leaves the queue even if its
                // handler throws. A handler that queues new commands adds them after the ones
                // still waiting.
                m_hCommandList.RemoveAt(0);
                switch (nState)
                {
                    case AdapterState.STATE_INCOMING_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process incoming call");
                        inComingCall();
                	    break;
                    case AdapterState.STATE_OUTGOING_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process outgoing call");
                        outGoingCall();
			            break;
                    case AdapterState.STATE_UNHOLD_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process unhold call");
                        unHoldCall();
			            break;
		            case AdapterState.STATE_ACCEPT_INCOMING_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process accept incoming call");
                        acceptIncomingCall();
			            break;
                    case AdapterState.STATE_ACCEPT_OUTGOING_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process accept outgoing call");
                        acceptOutgoingCall();
			            break;
                    case AdapterState.STATE_END_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process end call");
                        endCall();
			            break;
                    case AdapterState.STATE_REJECT_CALL:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Process reject call");
                        rejectCall();
			            break;
                    default:
                        this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "Some unknown command value");
                        break;
                }
            }
            this.log("ToshibaAdapterImpl::CToshibaImpl::processNextCommand", "End");
        }

        /// <summary>
        /// With disposing true, releaseResources runs first, and base.Dispose(true) sits in finally
        /// so the base still disposes if the release throws. With false, only the base runs and
        /// releaseResources is skipped.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.releaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
