using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RalteRia;
using ZaldaLin;
using SFAdapterInterface;
using DorraVik;

namespace AlbeLor
{
    /// <summary>
    /// The TAPI side of the Galdevia adapter: the login thread that finds the softphone's line, opens it
    /// and watches it, and the handling of the line's calls.
    /// </summary>
    public partial class CGaldeviaImpl
    {
        #region TAPI Definitions
        private const String TAPI_APP_NAME = "HeadSetup Galdevia Adapter";   //Name this program gives TAPI
        private const String GALDEVIA_LINE_NAME = "Galdevia IP Softphone";    //The softphone's line has this in its name

        /// <summary>
        /// lineNegotiateAPIVersion may settle on any version from 1.4 (low) to 2.0 (high).
        /// lineInitializeEx is offered the high end.
        /// </summary>
        private const uint TAPI_API_LOW_VERSION = 0x00010004;
        private const uint TAPI_API_HIGH_VERSION = 0x00020000;
        private const uint TAPI_MESSAGE_TIMEOUT = 1000;                     //ms lineGetMessage waits for a message
        /// <summary>
        /// readVarString returns null for a string that would end past this many bytes, so a longer
        /// line name never matches.
        /// </summary>
        private const int TAPI_VARSTRUCT_SIZE = 2048;                       //Bytes given to LINEDEVCAPS and LINECALLINFO
        /// <summary>
        /// lineGetMessage returns this when its time-out passes with no message; the login thread
        /// loops on it instead of treating it as a failure.
        /// </summary>
        private const int LINEERR_OPERATIONFAILED = unchecked((int)0x80000048);

        /// <summary>
        /// With the event option TAPI queues messages for lineGetMessage, so no callback or hidden
        /// window is passed to lineInitializeEx.
        /// </summary>
        private const uint LINEINITIALIZEEXOPTION_USEEVENT = 0x00000002;
        private const uint LINECALLPRIVILEGE_MONITOR = 0x00000002;
        private const uint LINECALLPRIVILEGE_OWNER = 0x00000004;
        private const uint LINEMEDIAMODE_INTERACTIVEVOICE = 0x00000004;

        // TAPI line messages
        private const uint LINE_CALLSTATE = 2;
        private const uint LINE_CLOSE = 3;
        private const uint LINE_LINEDEVSTATE = 8;
        private const uint LINE_REPLY = 12;
        private const uint LINE_CREATE = 19;
        private const uint LINE_APPNEWCALL = 23;

        // Call states (LINECALLSTATE_)
        private const uint LINECALLSTATE_IDLE = 0x00000001;
        /// <summary>
        /// The call states are single bit flags, but a LINE_CALLSTATE carries one state, so the
        /// handling compares them with == rather than masking.
        /// </summary>
        private const uint LINECALLSTATE_OFFERING = 0x00000002;
        private const uint LINECALLSTATE_ACCEPTED = 0x00000004;
        private const uint LINECALLSTATE_DIALTONE = 0x00000008;
        private const uint LINECALLSTATE_DIALING = 0x00000010;
        private const uint LINECALLSTATE_RINGBACK = 0x00000020;
        private const uint LINECALLSTATE_BUSY = 0x00000040;
        private const uint LINECALLSTATE_SPECIALINFO = 0x00000080;
        private const uint LINECALLSTATE_CONNECTED = 0x00000100;
        private const uint LINECALLSTATE_PROCEEDING = 0x00000200;
        private const uint LINECALLSTATE_ONHOLD = 0x00000400;
        private const uint LINECALLSTATE_ONHOLDPENDCONF = 0x00001000;
        private const uint LINECALLSTATE_ONHOLDPENDTRANSFER = 0x00002000;
        private const uint LINECALLSTATE_DISCONNECTED = 0x00004000;

        // Line device states (LINEDEVSTATE_)
        private const uint LINEDEVSTATE_CONNECTED = 0x00000004;
        private const uint LINEDEVSTATE_DISCONNECTED = 0x00000008;
        private const uint LINEDEVSTATE_INSERVICE = 0x00000040;
        private const uint LINEDEVSTATE_OUTOFSERVICE = 0x00000080;
        private const uint LINEDEVSTATE_REINIT = 0x00040000;

        private const uint LINEDISCONNECTMODE_NORMAL = 0x00000001;
        private const uint LINEDISCONNECTMODE_UNKNOWN = 0x00000002;
        private const uint LINEDISCONNECTMODE_REJECT = 0x00000004;
        private const uint LINECALLORIGIN_OUTBOUND = 0x00000001;

        // Byte offsets in LINEDEVCAPS and LINECALLINFO
        private const int LINEDEVCAPS_LINENAME_SIZE = 32;                   //dwLineNameSize, dwLineNameOffset follows
        private const int LINECALLINFO_ORIGIN = 80;                         //dwOrigin
        private const int LINECALLINFO_CALLEDID_SIZE = 132;                 //dwCalledIDSize, dwCalledIDOffset follows

        /// <summary>
        /// A TAPI message handed from the login thread to the adapter window's thread.
        /// </summary>
        private delegate void TapiMessageHandler(uint f_hDevice, uint f_dwMessageID, uint f_dwParam1, uint f_dwParam2, uint f_dwParam3);

        static uint ms_dwNumDevs = 0;                                       //Number of TAPI line devices
        static uint ms_dwLineDeviceID = 0;                                  //Device ID of the Galdevia line
        static bool ms_boLineInService = false;                             //Login thread: the softphone is logged in
        /// <summary>
        /// connect allocates room for one uint here and keeps it. Both offHook and redial pass it
        /// to lineMakeCall; calls themselves are tracked through LINE_CALLSTATE.
        /// </summary>
        static IntPtr ms_pMakeCallHandle = IntPtr.Zero;                     //Native HCALL lineMakeCall fills in
        /// <summary>
        /// 0 means no redial is pending. lineMakeCall only returns positive request IDs on success,
        /// so 0 never matches a real reply.
        /// </summary>
        static int ms_nRedialRequestID = 0;                                 //Request ID of the pending redial
        /// <summary>
        /// A state missing from here reads as 0, which equals no LINECALLSTATE_ value, so a
        /// handle's first message always counts as a change.
        /// </summary>
        static Dictionary<uint, uint> ms_hdictLineCallStates = null;        //Last TAPI state of each call handle
        #endregion

        #region Constructor
        /// <summary>
        /// Private constructor; getInstance creates the one instance.
        /// </summary>
        /// <param name="f_hSFEventListener">ISFEventListener told of log-in, log-out and calls</param>
        /// <param name="f_hStrSoftPhoneID">ID of the softphone</param>
        private CGaldeviaImpl(Object f_hSFEventListener, String f_hStrSoftPhoneID)
        {
            // If anything below throws, the finally disposes the half-built form before the
            // exception leaves the constructor.
            bool boInitialized = false;

            try
            {
                ms_hLogManager = new CLogManager("Galdevia");
                writeToLog("AlbeLor::CGaldeviaImpl::CGaldeviaImpl", "Start");

                // The form has to be set up before Handle is read below, since reading Handle
                // creates the window.
                InitializeComponent();

                ms_hSFEventListener = f_hSFEventListener;
                ms_hStrSoftPhoneID = f_hStrSoftPhoneID;
                ms_hlstGaldeviaCall = new List<CGaldeviaCallImpl>();
                ms_boMuteStatus = false;
                ms_boConnected = false;
                m_eSFError = SF_ERROR.SF_SUCCESS;
                m_boRedialNotSupported = false;

                // Reading Handle creates the window on this thread; the login thread posts
                // WM_TAPINOTIFY to it and hands it the line's messages.
                ms_hHwnd = this.Handle;

                // connect comes after ms_hHwnd is set. postTapiNotify drops the notice while the
                // handle is zero, so starting the login thread earlier could lose the log-in.
                connect();

                writeToLog("AlbeLor::CGaldeviaImpl::CGaldeviaImpl", "End");
                boInitialized = true;
            }
            finally
            {
                if (false == boInitialized)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region connect
        /// <summary>
        /// Starts the login thread, which waits for the softphone's TAPI line and watches it.
        /// </summary>
        public virtual bool connect()
        {
            // The null checks let connect be called again later and reuse whatever is still
            // allocated.
            if (null == ms_hLogManager)
            {
                ms_hLogManager = new CLogManager("Galdevia");
            }
            writeToLog("AlbeLor::CGaldeviaImpl::connect", "Start");

            if (null == ms_hlstGaldeviaCall)
            {
                ms_hlstGaldeviaCall = new List<CGaldeviaCallImpl>();
            }
            if (null == ms_hdictLineCallStates)
            {
                ms_hdictLineCallStates = new Dictionary<uint, uint>();
            }
            // Allocated once and kept across later connect calls.
            if (IntPtr.Zero == ms_pMakeCallHandle)
            {
                ms_pMakeCallHandle = Marshal.AllocHGlobal(sizeof(uint));
            }

            // Only one login thread runs at a time; calling again while it is alive returns true
            // without starting another.
            if (null != ms_hThread && ms_hThread.IsAlive)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::connect", "Galdevia login Thread already running");
                return true;
            }

            ms_hThread = new Thread(new ThreadStart(galdeviaLoginThreadFuncn));
            // As a background thread it does not keep the process alive on exit.
            ms_hThread.IsBackground = true;
            ms_hThread.Name = "Galdevia login";
            ms_hThread.Start();

            writeToLog("AlbeLor::CGaldeviaImpl::connect", "End");
            return true;
        }
        #endregion

        #region offHook
        /// <summary>
        /// Takes the softphone's line off hook: with no call, a call with no address gets dial tone.
        /// </summary>
        public virtual unsafe bool offHook()
        {
            writeToLog("AlbeLor::CGaldeviaImpl::offHook", "Start");

            // 0 means the line is not open: it is never opened, was closed, or TAPI was shut down.
            if (0 == Module1.g_hLine)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::offHook", "Galdevia line not open");
                return false;
            }

            // A call already on the line is handled through its call object.
            if (null != ms_hlstGaldeviaCall && 0 < ms_hlstGaldeviaCall.Count)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::offHook", "A call exists, line already off hook");
                return true;
            }

            // No address gives dial tone; 0 is the country code.
            int nResult = Module1.lineMakeCallA(Module1.g_hLine, ms_pMakeCallHandle, null, 0, IntPtr.Zero);
            writeToLog("AlbeLor::CGaldeviaImpl::offHook", String.Format("lineMakeCall for dial tone: {0}", nResult));

            // lineMakeCall is asynchronous: a positive result is a request ID, and a negative one
            // is a LINEERR_ code. The call itself shows up later as LINE_CALLSTATE messages.
            return (nResult > 0);
        }
        #endregion

        #region redial
        /// <summary>
        /// Calls the number last dialled on the Galdevia line and gives it back to the caller.
        /// </summary>
        public virtual unsafe bool redial(ref String f_StrRedialUser)
        {
            writeToLog("AlbeLor::CGaldeviaImpl::redial", "Start");

            // The number is only there once saveRedialNumber has kept the called ID of an earlier
            // outgoing call.
            if (0 == Module1.g_hLine || null == Module1.g_lpStrRedialUser)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::redial", "No line or no number to redial");
                return false;
            }

            f_StrRedialUser = new String(Module1.g_lpStrRedialUser);

            // A second redial before the first one's LINE_REPLY replaces the request ID, so the
            // earlier reply is ignored.
            int nResult = Module1.lineMakeCallA(Module1.g_hLine, ms_pMakeCallHandle, Module1.g_lpStrRedialUser, 0, IntPtr.Zero);
            if (nResult > 0)
            {
                // The outcome arrives as LINE_REPLY with this request ID.
                ms_nRedialRequestID = nResult;
                writeToLog("AlbeLor::CGaldeviaImpl::redial", String.Format("Redialling {0}", f_StrRedialUser));
                return true;
            }

            writeToLog("AlbeLor::CGaldeviaImpl::redial", String.Format("lineMakeCall failed: 0x{0:X}", nResult));
            return false;
        }
        #endregion

        #region getLastError
        public virtual SF_ERROR getLastError()
        {
            return m_eSFError;
        }
        #endregion

        #region getLogManager
        /// <summary>
        /// The adapter's log, which its calls write into too.
        /// </summary>
        internal static CLogManager getLogManager()
        {
            return ms_hLogManager;
        }
        #endregion

        #region Inform AM
        /// <summary>
        /// WM_TAPINOTIFY: the softphone's line is open, so Galdevia is logged in.
        /// </summary>
        private void informAMGaldeviaLoggedIn()
        {
            writeToLog("AlbeLor::CGaldeviaImpl::informAMGaldeviaLoggedIn", "Start");

            ms_boConnected = true;

            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::informAMGaldeviaLoggedIn", "No listener to inform");
                return;
            }
            hSFEventListener.handleSFEvents(SFEvents.SF_ONLINE, ms_hStrSoftPhoneID);

            writeToLog("AlbeLor::CGaldeviaImpl::informAMGaldeviaLoggedIn", "End");
        }

        /// <summary>
        /// The softphone's line went out of service or was closed: its calls end and Galdevia is logged out.
        /// </summary>
        private void informAMGaldeviaLoggedOut()
        {
            writeToLog("AlbeLor::CGaldeviaImpl::informAMGaldeviaLoggedOut", "Start");

            ms_boConnected = false;

            if (null != ms_hlstGaldeviaCall)
            {
                // This iterates over a copy because removeCall takes each call out of
                // ms_hlstGaldeviaCall; enumerating the list itself would throw.
                foreach (CGaldeviaCallImpl hCallObj in ms_hlstGaldeviaCall.ToArray())
                {
                    // The state is set to end before the event, so the listener sees an ended
                    // call.
                    hCallObj.setCallState(CallState.CALL_STATE_END);
                    informAMOfCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCallObj);
                    // Call objects are built with a uint handle in createCallObject, so this
                    // unboxing matches. removeCall also releases the TAPI handle.
                    removeCall((uint)hCallObj.getGaldeviaCallObject(), hCallObj);
                }
            }

            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null != hSFEventListener)
            {
                hSFEventListener.handleSFEvents(SFEvents.SF_OFFLINE, ms_hStrSoftPhoneID);
            }

            writeToLog("AlbeLor::CGaldeviaImpl::informAMGaldeviaLoggedOut", "End");
        }

        /// <summary>
        /// Tells the listener of a call event; a redial failure has no call object.
        /// </summary>
        private void informAMOfCallEvent(SFCallEvents f_eCallEvent, SeldeTo.ICall f_hCallObj)
        {
            writeToLog("AlbeLor::CGaldeviaImpl::informAMOfCallEvent", f_eCallEvent.ToString());

            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::informAMOfCallEvent", "No listener to inform");
                return;
            }
            hSFEventListener.handleCallEvents(f_eCallEvent, f_hCallObj);
        }
        #endregion

        #region Login Thread
        /// <summary>
        /// Login thread: initializes TAPI, waits for the softphone's line, opens it (Galdevia logged in,
        /// WM_TAPINOTIFY) and reads the line's messages until it is aborted.
        /// </summary>
        private void galdeviaLoginThreadFuncn()
        {
            writeToLog("AlbeLor::CGaldeviaImpl::galdeviaLoginThreadFuncn", "Start");

            // Nothing is reported as in service until this thread has opened the line.
            ms_boLineInService = false;
            try
            {
                while (true)
                {
                    // g_hLineApp is 0 at start and after any shutdownTAPI, so TAPI is initialized
                    // again, with a retry about every second while that fails.
                    if (0 == Module1.g_hLineApp && false == initializeTAPI())
                    {
                        Thread.Sleep((int)TAPI_MESSAGE_TIMEOUT);
                        continue;
                    }

                    // The softphone's line is there and opens once the softphone has logged in.
                    if (0 == Module1.g_hLine && openGaldeviaLine())
                    {
                        // The flag is set before notifying so a later lineLost reports the
                        // log-out; lineLost does nothing while the flag is clear.
                        ms_boLineInService = true;
                        postTapiNotify();
                    }

                    Module1.LINEMESSAGE sMessage;
                    // This waits up to 1000 ms, so while the line is not open the loop tries to
                    // open it about once a second.
                    int nResult = Module1.lineGetMessage(Module1.g_hLineApp, out sMessage, TAPI_MESSAGE_TIMEOUT);
                    if (LINEERR_OPERATIONFAILED == nResult)
                    {
                        // No message within the time-out
                        continue;
                    }
                    // Any other error is handled as a lost TAPI session: log-out is reported, TAPI
                    // is shut down, and the next pass initializes it again.
                    if (0 != nResult)
                    {
                        writeToLog("AlbeLor::CGaldeviaImpl::galdeviaLoginThreadFuncn", String.Format("lineGetMessage failed: 0x{0:X}", nResult));
                        lineLost();
                        shutdownTAPI();
                        Thread.Sleep((int)TAPI_MESSAGE_TIMEOUT);
                        continue;
                    }

                    handleLineMessage(sMessage);
                }
            }
            catch (ThreadAbortException)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::galdeviaLoginThreadFuncn", "Galdevia login Thread aborted");
            }
            catch (Exception hException)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::galdeviaLoginThreadFuncn", String.Format("Error: {0}", hException.Message));
                // Any other exception ends the thread after reporting log-out. Only another
                // connect call starts a new one, since connect checks IsAlive.
                lineLost();
            }
            finally
            {
                shutdownTAPI();
            }
        }

        /// <summary>
        /// lineInitializeEx; the line's messages are read with lineGetMessage.
        /// </summary>
        private static bool initializeTAPI()
        {
            Module1.LINEINITIALIZEEXPARAMS sParams = new Module1.LINEINITIALIZEEXPARAMS();
            // TAPI requires dwTotalSize to hold the structure's size before the call.
            sParams.dwTotalSize = (uint)Marshal.SizeOf(typeof(Module1.LINEINITIALIZEEXPARAMS));
            sParams.dwOptions = LINEINITIALIZEEXOPTION_USEEVENT;

            uint hLineApp = 0;
            uint dwNumDevs = 0;
            // This goes in as the highest version this program supports and comes back as the
            // highest TAPI supports.
            uint dwAPIVersion = TAPI_API_HIGH_VERSION;
            int nResult = Module1.lineInitializeExA(out hLineApp, IntPtr.Zero, IntPtr.Zero, TAPI_APP_NAME,
                                                    out dwNumDevs, ref dwAPIVersion, ref sParams);
            if (0 != nResult)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::initializeTAPI", String.Format("lineInitializeEx failed: 0x{0:X}", nResult));
                return false;
            }

            Module1.g_hLineApp = hLineApp;
            // This is the device count at initialization; LINE_CREATE raises it.
            ms_dwNumDevs = dwNumDevs;
            writeToLog("AlbeLor::CGaldeviaImpl::initializeTAPI", String.Format("TAPI initialized, {0} line devices", dwNumDevs));
            return true;
        }

        /// <summary>
        /// Looks for the line whose name holds GALDEVIA_LINE_NAME and opens it as owner and monitor.
        /// </summary>
        private static bool openGaldeviaLine()
        {
            // One buffer serves every device tried, and the finally frees it on every return path.
            IntPtr pDevCaps = Marshal.AllocHGlobal(TAPI_VARSTRUCT_SIZE);
            try
            {
                for (uint dwDeviceID = 0; dwDeviceID < ms_dwNumDevs; ++dwDeviceID)
                {
                    uint dwAPIVersion = 0;
                    Module1.LINEEXTENSIONID sExtensionID;
                    // A device with no version in the 1.4 to 2.0 range is skipped.
                    if (0 != Module1.lineNegotiateAPIVersion(Module1.g_hLineApp, dwDeviceID, TAPI_API_LOW_VERSION,
                                                             TAPI_API_HIGH_VERSION, out dwAPIVersion, out sExtensionID))
                    {
                        continue;
                    }

                    // TAPI reads dwTotalSize to learn how large the buffer is, so it is written
                    // before each lineGetDevCaps.
                    Marshal.WriteInt32(pDevCaps, 0, TAPI_VARSTRUCT_SIZE);
                    if (0 != Module1.lineGetDevCapsA(Module1.g_hLineApp, dwDeviceID, dwAPIVersion, 0, pDevCaps))
                    {
                        continue;
                    }

                    // The search matches case-insensitively anywhere in the name, and the first
                    // device that opens wins.
                    String hStrLineName = readVarString(pDevCaps, LINEDEVCAPS_LINENAME_SIZE);
                    if (null == hStrLineName ||
                        0 > hStrLineName.IndexOf(GALDEVIA_LINE_NAME, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    uint hLine = 0;
                    // If the line cannot be opened as owner and monitor, the search goes on with
                    // the next matching device.
                    int nResult = Module1.lineOpen(Module1.g_hLineApp, dwDeviceID, out hLine, dwAPIVersion, 0, UIntPtr.Zero,
                                                   LINECALLPRIVILEGE_OWNER | LINECALLPRIVILEGE_MONITOR,
                                                   LINEMEDIAMODE_INTERACTIVEVOICE, IntPtr.Zero);
                    if (0 != nResult)
                    {
                        continue;
                    }

                    // Log-in and log-out of the softphone show as the line going in and out of service.
                    Module1.lineSetStatusMessages(hLine, LINEDEVSTATE_CONNECTED | LINEDEVSTATE_DISCONNECTED |
                                                  LINEDEVSTATE_INSERVICE | LINEDEVSTATE_OUTOFSERVICE, 0);

                    // g_hLine is set only once status messages are requested, so offHook and
                    // redial never see a half-set-up line.
                    Module1.g_hLine = hLine;
                    ms_dwLineDeviceID = dwDeviceID;
                    writeToLog("AlbeLor::CGaldeviaImpl::openGaldeviaLine", String.Format("Line {0} \"{1}\" opened", dwDeviceID, hStrLineName));
                    return true;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pDevCaps);
            }
            // No line opened; the login thread tries again on its next pass.
            return false;
        }

        /// <summary>
        /// Handles one message of the line on the login thread; call messages go on to the adapter window.
        /// </summary>
        private void handleLineMessage(Module1.LINEMESSAGE f_sMessage)
        {
            // The params are pointer-sized in LINEMESSAGE; only their low 32 bits are kept.
            uint dwParam1 = (uint)f_sMessage.dwParam1.ToUInt64();
            uint dwParam2 = (uint)f_sMessage.dwParam2.ToUInt64();
            uint dwParam3 = (uint)f_sMessage.dwParam3.ToUInt64();

            switch (f_sMessage.dwMessageID)
            {
                case LINE_CREATE:
                    // dwParam1 is the new device; the next search covers it.
                    if (dwParam1 >= ms_dwNumDevs)
                    {
                        ms_dwNumDevs = dwParam1 + 1;
                    }
                    break;

                case LINE_CLOSE:
                    // Only the close of this adapter's line counts; closes of other lines are
                    // ignored.
                    if (f_sMessage.hDevice == Module1.g_hLine)
                    {
                        writeToLog("AlbeLor::CGaldeviaImpl::handleLineMessage", "LINE_CLOSE: Galdevia line closed");
                        // Clearing the handle makes the login thread search for and open the line
                        // again.
                        Module1.g_hLine = 0;
                        lineLost();
                    }
                    break;

                case LINE_LINEDEVSTATE:
                    // REINIT is checked before the device match because it concerns the whole
                    // application, not this line.
                    if (0 != (dwParam1 & LINEDEVSTATE_REINIT))
                    {
                        // TAPI asks its applications to shut down and initialize again.
                        writeToLog("AlbeLor::CGaldeviaImpl::handleLineMessage", "LINEDEVSTATE_REINIT");
                        lineLost();
                        // This clears g_hLineApp and g_hLine, so the login thread initializes TAPI
                        // and opens the line again.
                        shutdownTAPI();
                    }
                    else if (f_sMessage.hDevice == Module1.g_hLine)
                    {
                        if (0 != (dwParam1 & (LINEDEVSTATE_OUTOFSERVICE | LINEDEVSTATE_DISCONNECTED)))
                        {
                            writeToLog("AlbeLor::CGaldeviaImpl::handleLineMessage", "Galdevia line out of service");
                            lineLost();
                        }
                        else if (0 != (dwParam1 & (LINEDEVSTATE_INSERVICE | LINEDEVSTATE_CONNECTED)) &&
                                 false == ms_boLineInService)
                        {
                            writeToLog("AlbeLor::CGaldeviaImpl::handleLineMessage", "Galdevia line in service");
                            ms_boLineInService = true;
                            postTapiNotify();
                        }
                    }
                    break;

                case LINE_APPNEWCALL:
                case LINE_CALLSTATE:
                case LINE_REPLY:
                    // Call messages are only queued here, and the adapter window handles them in
                    // arrival order on its own thread.
                    invokeOnAdapterWindow(new TapiMessageHandler(onTapiMessageRecvd),
                                          f_sMessage.hDevice, f_sMessage.dwMessageID, dwParam1, dwParam2, dwParam3);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The softphone logged out: the adapter window informs the listener.
        /// </summary>
        private void lineLost()
        {
            // The flag gives one log-out per log-in, however many out-of-service, close or error
            // messages arrive.
            if (ms_boLineInService)
            {
                ms_boLineInService = false;
                invokeOnAdapterWindow(new MethodInvoker(informAMGaldeviaLoggedOut));
            }
        }

        /// <summary>
        /// Posts WM_TAPINOTIFY (WParam: device ID of the line) to the adapter window.
        /// </summary>
        private static void postTapiNotify()
        {
            if (IntPtr.Zero == ms_hHwnd)
            {
                return;
            }
            try
            {
                // PostMessageW only queues the message, so the login thread does not wait for the
                // window.
                Module1.PostMessageW(ms_hHwnd, (uint)WM_TAPINOTIFY, ms_dwLineDeviceID, 0);
            }
            catch (Exception hException)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::postTapiNotify", String.Format("Error: {0}", hException.Message));
            }
        }

        /// <summary>
        /// Runs a method on the adapter window's thread, where the calls are kept.
        /// </summary>
        private void invokeOnAdapterWindow(Delegate f_hMethod, params Object[] f_hArgs)
        {
            try
            {
                // With no window handle, or a disposed window, the message is dropped.
                if (IsHandleCreated && false == IsDisposed)
                {
                    // BeginInvoke returns without waiting, so the login thread never blocks on the
                    // window's thread.
                    BeginInvoke(f_hMethod, f_hArgs);
                }
            }
            catch (InvalidOperationException hException)
            {
                writeToLog("AlbeLor::CGaldeviaImpl::invokeOnAdapterWindow", String.Format("Error: {0}", hException.Message));
            }
        }

        /// <summary>
        /// lineShutdown, which closes the line too.
        /// </summary>
        private static void shutdownTAPI()
        {
            if (0 != Module1.g_hLineApp)
            {
                Module1.lineShutdown(Module1.g_hLineApp);
                Module1.g_hLineApp = 0;
            }
            // g_hLine is cleared even when TAPI was not initialized, so the login thread opens the
            // line again.
            Module1.g_hLine = 0;
        }
        #endregion

        #region Call Handling
        /// <summary>
        /// A call message of the line, on the adapter window's thread.
        /// </summary>
        private void onTapiMessageRecvd(uint f_hDevice, uint f_dwMessageID, uint f_dwParam1, uint f_dwParam2, uint f_dwParam3)
        {
            switch (f_dwMessageID)
            {
                case LINE_APPNEWCALL:
                    // dwParam2 is the new call; its LINE_CALLSTATE follows and creates the call object.
                    writeToLog("AlbeLor::CGaldeviaImpl::onTapiMessageRecvd", String.Format("LINE_APPNEWCALL: call {0}", f_dwParam2));
                    break;

                case LINE_CALLSTATE:
                    onCallStateMsgRecvd(f_hDevice, f_dwParam1, f_dwParam2);
                    break;

                case LINE_REPLY:
                    // lineMakeCall returned the ID as an int, so dwParam1 is compared as an int.
                    // Replies to other requests are ignored.
                    if (0 != ms_nRedialRequestID && unchecked((int)f_dwParam1) == ms_nRedialRequestID)
                    {
                        // The pending ID is cleared on both success and failure; a successful
                        // redial then shows up as LINE_CALLSTATE.
                        ms_nRedialRequestID = 0;
                        if (0 != f_dwParam2)
                        {
                            writeToLog("AlbeLor::CGaldeviaImpl::onTapiMessageRecvd", String.Format("Redial failed: 0x{0:X}", f_dwParam2));
                            informAMOfCallEvent(SFCallEvents.SF_REDIAL_FAILED_MESG, null);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// LINE_CALLSTATE: hDevice is the call, dwParam1 its new state, dwParam2 the state's detail.
        /// </summary>
        private void onCallStateMsgRecvd(uint f_hCall, uint f_dwCallState, uint f_dwStateDetail)
        {
            // f_hCall receives the message's hDevice, which for LINE_CALLSTATE is the call handle.
            writeToLog("AlbeLor::CGaldeviaImpl::onCallStateMsgRecvd", String.Format("Call {0}: state 0x{1:X}, detail 0x{2:X}", f_hCall, f_dwCallState, f_dwStateDetail));

            if (null == ms_hlstGaldeviaCall || null == ms_hdictLineCallStates)
            {
                return;
            }

            uint dwPrevState = 0;
            ms_hdictLineCallStates.TryGetValue(f_hCall, out dwPrevState);
            // The new state is recorded before any early return, so even an unreported state is
            // the previous one next time.
            ms_hdictLineCallStates[f_hCall] = f_dwCallState;

            CGaldeviaCallImpl hCallObj = getCallObjectOfThisHandle(f_hCall);
            if (null == hCallObj)
            {
                // An idle call with no object still has its TAPI handle released.
                if (LINECALLSTATE_IDLE == f_dwCallState)
                {
                    removeCall(f_hCall, null);
                    return;
                }
                // Nothing was reported for this call, so its disconnect is not reported either;
                // the handle is released when IDLE arrives.
                if (LINECALLSTATE_DISCONNECTED == f_dwCallState)
                {
                    return;
                }

                // createCallObject already tells the listener the call is incoming or outgoing.
                hCallObj = createCallObject(f_hCall, f_dwCallState);

                // A call first seen connected or on hold goes on to that state below.
                if (LINECALLSTATE_CONNECTED != f_dwCallState && false == isHoldState(f_dwCallState))
                {
                    // For any other first state, creating and reporting the call is all there is
                    // to do.
                    return;
                }
            }

            switch (f_dwCallState)
            {
                case LINECALLSTATE_CONNECTED:
                    // A change of connected mode only repeats the state.
                    if (LINECALLSTATE_CONNECTED != dwPrevState)
                    {
                        hCallObj.setCallState(CallState.CALL_STATE_ACCEPT);
                        informAMOfCallEvent(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, hCallObj);
                    }
                    break;

                case LINECALLSTATE_ONHOLD:
                case LINECALLSTATE_ONHOLDPENDCONF:
                case LINECALLSTATE_ONHOLDPENDTRANSFER:
                    // A move between the three hold kinds is reported as hold only once.
                    if (false == isHoldState(dwPrevState))
                    {
                        hCallObj.setCallState(CallState.CALL_STATE_HOLD);
                        informAMOfCallEvent(SFCallEvents.CALL_HOLD, hCallObj);
                    }
                    break;

                case LINECALLSTATE_BUSY:
                case LINECALLSTATE_SPECIALINFO:
                    // A call already reported ended or failed is not reported again.
                    if (false == isEndState(dwPrevState))
                    {
                        hCallObj.setCallState(CallState.CALL_FAILED_STATE);
                        informAMOfCallEvent(SFCallEvents.SFCALLEVENT_CALL_FAILED, hCallObj);
                    }
                    break;

                case LINECALLSTATE_DISCONNECTED:
                    // After BUSY or SPECIALINFO the failure was already reported, so the
                    // disconnect is not.
                    if (false == isEndState(dwPrevState))
                    {
                        onCallDisconnected(f_hCall, hCallObj, f_dwStateDetail);
                    }
                    break;

                case LINECALLSTATE_IDLE:
                    // An IDLE with no DISCONNECTED before it is reported as a normal disconnect.
                    if (false == isEndState(dwPrevState))
                    {
                        onCallDisconnected(f_hCall, hCallObj, LINEDISCONNECTMODE_NORMAL);
                    }
                    // The call is removed on IDLE whether or not anything was reported.
                    removeCall(f_hCall, hCallObj);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// A new call of the line: offering is incoming, dial tone to ringback is outgoing.
        /// </summary>
        private CGaldeviaCallImpl createCallObject(uint f_hCall, uint f_dwCallState)
        {
            SFCallEvents eDirection;
            switch (f_dwCallState)
            {
                case LINECALLSTATE_OFFERING:
                case LINECALLSTATE_ACCEPTED:
                    eDirection = SFCallEvents.CALL_INCOMING;
                    break;

                case LINECALLSTATE_DIALTONE:
                case LINECALLSTATE_DIALING:
                case LINECALLSTATE_PROCEEDING:
                case LINECALLSTATE_RINGBACK:
                    eDirection = SFCallEvents.CALL_OUTGOING;
                    break;

                default:
                    // A call already in progress: its origin tells the direction.
                    uint dwOrigin = 0;
                    String hStrCalledID = null;
                    getCallInfo(f_hCall, out dwOrigin, out hStrCalledID);
                    eDirection = (0 != (dwOrigin & LINECALLORIGIN_OUTBOUND)) ? SFCallEvents.CALL_OUTGOING : SFCallEvents.CALL_INCOMING;
                    break;
            }

            // The handle is boxed as a uint, which the call's line requests unbox.
            CGaldeviaCallImpl hCallObj = new CGaldeviaCallImpl(this, ms_hStrSoftPhoneID, f_hCall, eDirection);
            // Every new call starts as ringing. A call first seen connected then moves to accept
            // in onCallStateMsgRecvd.
            hCallObj.setCallState(CallState.CALL_RINGING);
            ms_hlstGaldeviaCall.Add(hCallObj);

            writeToLog("AlbeLor::CGaldeviaImpl::createCallObject", String.Format("Call {0} {1}, call count: {2}", f_hCall, eDirection, ms_hlstGaldeviaCall.Count));
            // CALL_INCOMING and CALL_OUTGOING are SFCallEvents values, so the direction doubles as
            // the event reported.
            informAMOfCallEvent(eDirection, hCallObj);

            return hCallObj;
        }

        /// <summary>
        /// The call was disconnected: ended if it was answered or dropped, otherwise rejected, missed, cancelled or failed.
        /// </summary>
        private void onCallDisconnected(uint f_hCall, CGaldeviaCallImpl f_hCallObj, uint f_dwDisconnectMode)
        {
            CallState eCallState = f_hCallObj.getCallState();
            bool boOutgoing = (SFCallEvents.CALL_OUTGOING == f_hCallObj.getCallDirection());

            if (boOutgoing)
            {
                // The called number of every outgoing call is kept, even one that failed or was
                // cancelled.
                saveRedialNumber(f_hCall);
            }

            SFCallEvents eCallEvent;
            CallState eNewState;
            // Answered, held, or dropped by endCall
            if (CallState.CALL_STATE_ACCEPT == eCallState || CallState.CALL_STATE_HOLD == eCallState ||
                CallState.CALL_STATE_END == eCallState)
            {
                eCallEvent = SFCallEvents.SFCALLEVENT_CALL_ENDED;
                eNewState = CallState.CALL_STATE_END;
            }
            else if (false == boOutgoing &&
                     (CallState.CALL_STATE_REJECTED == eCallState || LINEDISCONNECTMODE_REJECT == f_dwDisconnectMode))
            {
                eCallEvent = SFCallEvents.SFCALLEVENT_CALL_REJECTED;
                eNewState = CallState.CALL_STATE_REJECTED;
            }
            else if (false == boOutgoing)
            {
                // The caller gave up before the call was answered.
                eCallEvent = SFCallEvents.SFCALLEVENT_CALL_CANCELED;
                eNewState = CallState.CALL_MISSED_STATE;
            }
            else if (LINEDISCONNECTMODE_NORMAL == f_dwDisconnectMode || LINEDISCONNECTMODE_UNKNOWN == f_dwDisconnectMode)
            {
                eCallEvent = SFCallEvents.SFCALLEVENT_CALL_CANCELED;
                eNewState = CallState.CALL_STATE_END;
            }
            else
            {
                eCallEvent = SFCallEvents.SFCALLEVENT_CALL_FAILED;
                eNewState = CallState.CALL_FAILED_STATE;
            }

            f_hCallObj.setCallState(eNewState);
            informAMOfCallEvent(eCallEvent, f_hCallObj);
        }

        /// <summary>
        /// Keeps the called number of an outgoing call in g_lpStrRedialUser for redial.
        /// </summary>
        private static unsafe void saveRedialNumber(uint f_hCall)
        {
            uint dwOrigin = 0;
            String hStrCalledID = null;
            // Without a called ID the previous redial number is kept.
            if (false == getCallInfo(f_hCall, out dwOrigin, out hStrCalledID) || String.IsNullOrEmpty(hStrCalledID))
            {
                return;
            }

            if (null != Module1.g_lpStrRedialUser)
            {
                Module1.@delete((void*)Module1.g_lpStrRedialUser);
                Module1.g_lpStrRedialUser = null;
            }
            Module1.g_lpStrRedialUser = (sbyte*)Marshal.StringToHGlobalAnsi(hStrCalledID).ToPointer();
            writeToLog("AlbeLor::CGaldeviaImpl::saveRedialNumber", String.Format("Redial number: {0}", hStrCalledID));
        }

        /// <summary>
        /// lineGetCallInfo: the call's origin and called number.
        /// </summary>
        private static bool getCallInfo(uint f_hCall, out uint f_dwOrigin, out String f_hStrCalledID)
        {
            f_dwOrigin = 0;
            f_hStrCalledID = null;

            IntPtr pCallInfo = Marshal.AllocHGlobal(TAPI_VARSTRUCT_SIZE);
            try
            {
                // TAPI reads dwTotalSize to know how much it may fill.
                Marshal.WriteInt32(pCallInfo, 0, TAPI_VARSTRUCT_SIZE);
                if (0 != Module1.lineGetCallInfoA(f_hCall, pCallInfo))
                {
                    return false;
                }
                f_dwOrigin = (uint)Marshal.ReadInt32(pCallInfo, LINECALLINFO_ORIGIN);
                // The result is null when the called ID is missing or lies outside the buffer.
                f_hStrCalledID = readVarString(pCallInfo, LINECALLINFO_CALLEDID_SIZE);
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(pCallInfo);
            }
        }

        /// <summary>
        /// An ANSI string of a TAPI structure, from its size field and the offset field after it.
        /// </summary>
        private static String readVarString(IntPtr f_pStruct, int f_nSizeField)
        {
            int nSize = Marshal.ReadInt32(f_pStruct, f_nSizeField);
            int nOffset = Marshal.ReadInt32(f_pStruct, f_nSizeField + 4);
            // A string counts only if it lies wholly inside the 2048-byte buffer. Size 20 at
            // offset 200 is read; size 20 at offset 2040 would end at 2060 and gives null.
            if (0 >= nSize || 0 >= nOffset || nOffset + nSize > TAPI_VARSTRUCT_SIZE)
            {
                return null;
            }
            // The size includes the terminating NUL, which is trimmed off.
            return Marshal.PtrToStringAnsi(IntPtr.Add(f_pStruct, nOffset), nSize).TrimEnd('\0');
        }

        /// <summary>
        /// The call object of a TAPI call handle, or null.
        /// </summary>
        private static CGaldeviaCallImpl getCallObjectOfThisHandle(uint f_hCall)
        {
            foreach (CGaldeviaCallImpl hCallObj in ms_hlstGaldeviaCall)
            {
                // The is-check skips objects whose handle is not a uint, so the unboxing never
                // throws.
                if (hCallObj.getGaldeviaCallObject() is uint && (uint)hCallObj.getGaldeviaCallObject() == f_hCall)
                {
                    return hCallObj;
                }
            }
            return null;
        }

        /// <summary>
        /// The call went idle: its handle is released and its object removed.
        /// </summary>
        private static void removeCall(uint f_hCall, CGaldeviaCallImpl f_hCallObj)
        {
            // The TAPI handle is released even when there is no call object.
            Module1.lineDeallocateCall(f_hCall);
            if (null != ms_hdictLineCallStates)
            {
                ms_hdictLineCallStates.Remove(f_hCall);
            }
            if (null != f_hCallObj)
            {
                if (null != ms_hlstGaldeviaCall)
                {
                    ms_hlstGaldeviaCall.Remove(f_hCallObj);
                }
                // The object is disposed only after it leaves the list, so no lookup returns a
                // disposed call.
                f_hCallObj.Dispose();
                writeToLog("AlbeLor::CGaldeviaImpl::removeCall", String.Format("Call {0} removed", f_hCall));
            }
        }

        private static bool isHoldState(uint f_dwCallState)
        {
            return (LINECALLSTATE_ONHOLD == f_dwCallState ||
                    LINECALLSTATE_ONHOLDPENDCONF == f_dwCallState ||
                    LINECALLSTATE_ONHOLDPENDTRANSFER == f_dwCallState);
        }

        /// <summary>
        /// The end of the call was already reported in this state.
        /// </summary>
        private static bool isEndState(uint f_dwCallState)
        {
            // BUSY and SPECIALINFO count as end states because they were already reported as
            // failures.
            return (LINECALLSTATE_DISCONNECTED == f_dwCallState ||
                    LINECALLSTATE_BUSY == f_dwCallState ||
                    LINECALLSTATE_SPECIALINFO == f_dwCallState);
        }
        #endregion
    }
}
