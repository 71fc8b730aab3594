/*
 * Runs an invisible Windows Forms window that bridges a softphone's window messages and call
 * events. The softphone posts custom messages, which WndProc turns into flag and state changes
 * (idle, ringing, active) and into the on...MsgRecvd callbacks. Commands go the other way through
 * PostMessageW to a handler window, whose handle arrives in a CIPC_PELTEZA_HID_WINDOW_HANDLE
 * message. Until that handle arrives, and after disconnect clears it, redial and muteCall post
 * nothing and return false. While ringing, a RINGER_OFF message starts a 400 ms timer, and the
 * flags seen when WM_TIMER fires decide between a missed call and an accepted one. The logger, the
 * listener and the softphone ID are static, so one active instance is shared through getInstance.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

using RalteRia;
using TorteTo;
using ElbeVioDefs;
using SFAdapterInterface;
using ZaldaLin;

namespace ElbeVio
{
    public partial class CCiscoImpl : Form, ISFInterface
    {
        #region Public Methods
        /// <summary>
        /// Get the current instance of the CCiscoImpl
        /// </summary>
        /// <returns></returns>
        public static CCiscoImpl getInstance(object f_hSFEventListener, string f_hStrSoftPhoneID)
        {
            // A new form is built only when none exists or the last one was disposed. Otherwise
            // the arguments are ignored, so a second call with a different listener or ID returns
            // the old instance unchanged.
            if (null == ms_hActiveInstance || ms_hActiveInstance.IsDisposed)
            {
                ms_hActiveInstance = new CCiscoImpl(f_hSFEventListener, f_hStrSoftPhoneID);
            }
            return ms_hActiveInstance;
        }

        /// <summary>
        /// Dialling is not supported by this adapter.
        /// </summary>
        /// <returns>Always false</returns>
        public virtual bool dial()
        {
            // Only logs. No message is posted, and the result is false in every case.
            writeToLog("ElbeVio::CCiscoImpl::dial", "Start");
            writeToLog("ElbeVio::CCiscoImpl::dial", "End");
            return false;
        }

        /// <summary>
        /// Redials the last dialled handle
        /// </summary>
        /// <param name="f_StrRedialUser">Out parameter which is cleared</param>
        /// <returns>bool</returns>
        public virtual bool redial(ref string f_StrRedialUser)
        {
            writeToLog("ElbeVio::CCiscoImpl::redial", "Start");
            
            // Posts REDIAL with zero parameters. The result is false when no handler window is
            // known or IsWindow says it is gone.
            bool boRedialSuccess = sendMessageToCiscoHandler(CIPC_PELTEZA_MSG_REDIAL, 0, 0);
            // Cleared whether or not the post happened.
            f_StrRedialUser = "";

            writeToLog("ElbeVio::CCiscoImpl::redial", "End");

            return boRedialSuccess;
        }

        /// <summary>
        /// Terminate the current Call Operation
        /// </summary>
        /// <returns></returns>
        public virtual bool disconnect()
        {
            writeToLog("ElbeVio::CCiscoImpl::disconnect", "Start");

            // The send result is ignored, so disconnect returns true even when nothing could be
            // posted.
            sendMessageToCiscoHandler(CIPC_PELTEZA_MSG_DISCONNECT, 0, 0);
            
            // Once the handle is zeroed, every later send returns false until the softphone
            // reports its window again through CIPC_PELTEZA_HID_WINDOW_HANDLE.
            m_hWndCiscoHandler = (IntPtr)0;

            writeToLog("ElbeVio::CCiscoImpl::disconnect", "End");

            return true;
        }

        /// <summary>
        /// The constructor sets this flag to false.
        /// </summary>
        public virtual bool isRedialNotSupported()
        {
            return m_boRedialNotSupported;
        }

        /// <summary>
        /// Set the Call Mute state
        /// </summary>
        /// <returns></returns>
        public virtual bool muteCall(bool f_bMuteStatus)
        {
            writeToLog("ElbeVio::CCiscoImpl::muteCall", "Start");
            // The requested state is stored before the post. getMuteStatus therefore reports it
            // even when the send fails and this method returns false.
            m_boMuteState = f_bMuteStatus;

            bool boMuteSuccess;
            if (f_bMuteStatus)
            {
                boMuteSuccess = sendMessageToCiscoHandler(CIPC_PELTEZA_MSG_MUTE_ON, 0, 0);
            }
            else
            {
                boMuteSuccess = sendMessageToCiscoHandler(CIPC_PELTEZA_MSG_MUTE_OFF, 0, 0);
            }

            writeToLog("ElbeVio::CCiscoImpl::muteCall", "End");

            return boMuteSuccess;
        }

        /// <summary>
        /// Call to get the ID value.
        /// </summary>
        /// <returns>The ID</returns>
        public virtual string getID()
        {
            // The ID is static and is overwritten by each constructor run, so it belongs to the
            // most recently built instance.
            return ms_hStrSoftPhoneID;
        }

        /// <summary>
        /// Both device names are ignored, and the result is always false.
        /// </summary>
        public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
        {
            return false;
        }

        /// <summary>
        /// Records that an on-hook event was received
        /// </summary>
        /// <returns></returns>
        public virtual bool onHook()
        {
            writeToLog("ElbeVio::CCiscoImpl::onHook", "Start");
            // Only sets the flag and returns true. Unlike the other methods, it logs no End line.
            m_boOnHookEvntRecvd = true;
            return true;
        }

        public virtual bool getMuteStatus()
        {
            return m_boMuteState;
        }

        public virtual bool isSupportedSoftphone()
        {
            return true;
        }

        /// <summary>
        /// Always 0. setCapabilities below discards its argument.
        /// </summary>
        public virtual int getVendorSoftphoneID()
        {
            return 0;
        }
        public virtual void setCapabilities(int f_nSFCaps)
        {
        }

        /// <summary>
        /// Releases the resources held by the adapter
        /// </summary>
        private void releaseResources()
        {
            // disconnect runs first, while the logger still exists, so its Start and End lines are
            // written.
            writeToLog("ElbeVio::CCiscoImpl::~CCiscoImpl", "Enter Destructor");
            disconnect();

            // The logger is disposed and nulled here, so the End line at the bottom passes through
            // writeToLog and produces no output.
            if (null != ms_hLogManager)
            {
                ((IDisposable)ms_hLogManager).Dispose();
                ms_hLogManager = null;
            }

            if (null != components)
            {
                components.Dispose();
            }

            writeToLog("ElbeVio::CCiscoImpl::~CCiscoImpl", "End");
        }

        /// <summary>
        /// Process the windows process for our application
        /// </summary>
        /// <param name="f_mMsg">window method for our application</param>
        protected override void WndProc(ref Message f_mMsg)
        {
            // Every message logs Start and END, including ordinary window traffic. Only the
            // default branch passes a message on to base.WndProc.
            writeToLog("ElbeVio::CCiscoImpl::WndProc", "Start");

            int iMsgNumber = f_mMsg.Msg;

            switch (iMsgNumber)
            {
                case WM_TIMER:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "WM_TIMER");
                        // wParam carries the timer ID, which is 1 from the RINGER_OFF branch.
                        // Killing that timer makes the 400 ms timer fire once; without this it
                        // would repeat.
                        NativeMethods.KillTimer(f_mMsg.HWnd, f_mMsg.WParam);

                        // Traces for the 400 ms window: RINGER_OFF with no hook-off and no speaker
                        // leads to a missed call. RINGER_OFF plus DEVICE_ONHOOK_OFF on an incoming
                        // call plus SPEAKER_ON leads to an accepted call. Any other mix does
                        // nothing and leaves its flags set for the next timer.
                        if (CIPCState.CISCO_RINGING_STATE == m_eCiscoState)
                        {
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "WM_TIMER :: CISCO_RINGING_STATE");

                            if (m_boRingerOff && !m_boDeviceOnHookOff && !m_boSpeakerOn)
                            {
                                writeToLog("ElbeVio::CCiscoImpl::WndProc", "WM_TIMER :: CISCO_RINGING_STATE :: !m_boDeviceOnHookOff");
                                m_boMsgWaitOff = false;
                                m_boRingerOff = false;
                                onCallMissedMsgRecvd();
                            }
                            else if (m_boRingerOff && m_boDeviceOnHookOff && m_boSpeakerOn)
                            {
                                writeToLog("ElbeVio::CCiscoImpl::WndProc", "WM_TIMER :: CISCO_RINGING_STATE :: m_boDeviceOnHookOff");
                                m_boMsgWaitOff = false;
                                m_boRingerOff = false;
                                m_boDeviceOnHookOff = false;
                                m_boSpeakerOn = false;
                                onCallAcceptedMsgRecvd();
                            }
                        }
                        break;
                    }
                case CIPC_PELTEZA_HID_INIT_DEVICE:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_INIT_DEVICE");
                        // INIT only marks the link as up. START also runs onCiscoStartMsgRecvd.
                        m_boCIPCConnected = true;
                        break;
                    }
                case CIPC_PELTEZA_HID_START_DEVICE:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_START_DEVICE");
                        m_boCIPCConnected = true;
                        onCiscoStartMsgRecvd();
                        break;
                    }
                case CIPC_PELTEZA_HID_STOP_DEVICE:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_STOP_DEVICE");
                        m_boCIPCConnected = false;
                        onCiscoExitMsgRecvd();
                        break;
                    }
                case CIPC_PELTEZA_HID_MUTE_OFF:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_MUTE_OFF");
                        onMuteMsgRecvd(false);
                        break;
                    }
                case CIPC_PELTEZA_HID_MUTE_ON:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_MUTE_ON");
                        onMuteMsgRecvd(true);
                        break;
                    }
                case CIPC_PELTEZA_HID_MSG_WAIT_OFF:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_MSG_WAIT_OFF");

                        // The flag is recorded only while ringing. The timer branch clears it but
                        // never tests it.
                        if (CIPCState.CISCO_RINGING_STATE == m_eCiscoState)
                        {
                            m_boMsgWaitOff = true;
                        }
                        break;
                    }
                case CIPC_PELTEZA_HID_RINGER_OFF:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_RINGER_OFF");

                        if (CIPCState.CISCO_RINGING_STATE == m_eCiscoState)
                        {
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_RINGER_OFF :: CISCO_RINGING_STATE");
                            m_boRingerOff = true;
                            // A fixed ID on the same window means a second RINGER_OFF within 400
                            // ms replaces the pending timer, and the countdown restarts.
                            uint uiTimerId = 1;
                            uint uiTimeout = 400;
                            // m_hWndCiscoAdapter is this form's own handle, taken in connect(), so
                            // WM_TIMER comes back to this WndProc.
                            NativeMethods.SetTimer(m_hWndCiscoAdapter, (UIntPtr)uiTimerId, uiTimeout, IntPtr.Zero);
                        }
                        else if (CIPCState.CISCO_ACTIVE_STATE == m_eCiscoState)
                        {
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_RINGER_OFF :: CISCO_ACTIVE_STATE");
                            // The ringer stopping during a call ends the waiting-call marker set
                            // by RINGER_ON in the active state.
                            m_boIncomingWhileActive = false;
                        }

                        break;
                    }
                case CIPC_PELTEZA_HID_RINGER_ON:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_RINGER_ON");

                        // RINGER_ON while already ringing is ignored.
                        if (CIPCState.CISCO_IDLE_STATE == m_eCiscoState)
                        {
                            // New Incoming Call Recvd
                            onIncomingCallMsgRecvd();
                        }
                        else if (CIPCState.CISCO_ACTIVE_STATE == m_eCiscoState)
                        {
                            // New Incoming Call While In Call
                            m_boIncomingWhileActive = true;
                        }
                        break;
                    }
                case CIPC_PELTEZA_HID_SPEAKER_ON:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_SPEAKER_ON");

                        // Set in every state. It is consumed either by the idle branch of
                        // DEVICE_ONHOOK_OFF or by the accepted path of the timer.
                        m_boSpeakerOn = true;

                        break;
                    }
                case CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF");

                        // An outgoing call is recognised only when SPEAKER_ON came first. A
                        // DEVICE_ONHOOK_OFF in idle without that flag does nothing.
                        if (CIPCState.CISCO_IDLE_STATE == m_eCiscoState && true == m_boSpeakerOn)
                        {
                            // New Outgoing Call Recvd
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF :: CISCO_IDLE_STATE");
                            m_boSpeakerOn = false;
                            onOutGoingCallMsgRecvd();
                        }

                        else if (CIPCState.CISCO_ACTIVE_STATE == m_eCiscoState)
                        {
                            // End Call Msg Recvd
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF :: CISCO_ACTIVE_STATE");
                            onEndCallMsgRecvd();

                        }
                        else if (CIPCState.CISCO_RINGING_STATE == m_eCiscoState)
                        {
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF :: CISCO_RINGING_STATE");
                            // Requires m_hCallObj to be set while in the ringing state, because it
                            // is dereferenced without a null check.
                            SFCallEvents eDir = m_hCallObj.getCallDirection();

                            if (SFCallEvents.CALL_INCOMING == eDir)
                            {
                                writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF :: CISCO_RINGING_STATE :: CALL_INCOMING");
                                // Call Starting Recvd
                                m_boDeviceOnHookOff = true;
                            }
                            else if (SFCallEvents.CALL_OUTGOING == eDir)
                            {
                                writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF :: CISCO_RINGING_STATE :: CALL_OUTGOING");
                                onCallCancelledMsgRecvd();
                            }
                        }
                        break;
                    }
                case CIPC_PELTEZA_HID_DEVICE_OFF_HOOK:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_OFF_HOOK");

                        // The switch flag is one-shot: it is cleared here, so a second OFF_HOOK
                        // needs it set again before another outgoing call is reported.
                        if (m_boHookSwitchEvntRecvd)
                        {
                            writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_DEVICE_OFF_HOOK :: m_boHookSwitchEvntRecvd");
                            m_boHookSwitchEvntRecvd = false;

                            // New Outgoing Call Recvd
                            onOutGoingCallMsgRecvd();
                        }

                        break;
                    }
                case CIPC_PELTEZA_HID_WINDOW_HANDLE:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_WINDOW_HANDLE");

                        // Keeps the low 32 bits of wParam, sign-extended. Window handles are
                        // 32-bit values even in 64-bit processes; for example, wParam 0x1A2B
                        // becomes handle 0x1A2B.
                        m_hWndCiscoHandler = (IntPtr)(int)f_mMsg.WParam.ToInt64();
                        break;
                    }
                case CIPC_PELTEZA_HID_CALL_REJECTED_FROM_HS:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_CALL_REJECTED_FROM_HS");
                        onCallRejectedFromHSMsgRecvd();
                        break;
                    }
                case CIPC_PELTEZA_HID_CALL_ACCEPTED_FROM_HS:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "CIPC_PELTEZA_HID_CALL_ACCEPTED_FROM_HS");
                        // Accepting from the headset only moves the state to active and raises no
                        // callback.
                        m_eCiscoState = CIPCState.CISCO_ACTIVE_STATE;
                        break;
                    }
                default:
                    {
                        writeToLog("ElbeVio::CCiscoImpl::WndProc", "DEFAULT");

                        // Any unlisted message also checks the process list. If the link is marked
                        // up but no process of that name runs, the softphone is treated as gone,
                        // so exit detection depends on message traffic reaching this window.
                        // GetProcessesByName matches names without an extension.
                        if (m_boCIPCConnected && 0 == Process.GetProcessesByName("communicatork9").Length)
                        {
                            m_boCIPCConnected = false;
                            onCiscoExitMsgRecvd();
                        }

                        base.WndProc(ref f_mMsg);

                        break;
                    }
            }

            writeToLog("ElbeVio::CCiscoImpl::WndProc", "END");
        }

        /// <summary>
        /// Sends message using Win32 API (PostMessage)
        /// </summary>
        /// <param name="f_cnEvent">Custom Message Number</param>
        /// <param name="f_lWParam">WParam for the window message</param>
        /// <param name="f_lLParam">LParam for the window message</param>
        /// <returns>true or false</returns>
        bool sendMessageToCiscoHandler(int f_cnEvent, int f_lWParam, int f_lLParam)
        {
            // IsWindow rejects a handle whose window has since closed. A true result means the
            // post was attempted; PostMessageW's own return value is not checked.
            if ((IntPtr)0 != m_hWndCiscoHandler && 0 != NativeMethods.IsWindow(m_hWndCiscoHandler))
            {
                // The int is cast through uint, so a negative wParam such as -1 arrives as
                // 0xFFFFFFFF.
                NativeMethods.PostMessageW(m_hWndCiscoHandler, (uint)f_cnEvent, (UIntPtr)(uint)f_lWParam, (IntPtr)f_lLParam);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Writes log information to the log file
        /// </summary>
        /// <param name="f_hStrFuncnName">Function name from which log manager is called to log the message</param>
        /// <param name="f_hStrMessage">Log content message</param>
        static void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // A null logger makes this a no-op. This is the case before the constructor assigns
            // the logger, so the first "Enter" line is never written, and again after
            // releaseResources.
            if (null != ms_hLogManager &&
                null != f_hStrFuncnName &&
                null != f_hStrMessage)
            {
                string hStrLogMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                ms_hLogManager.writeLog(LogTypes.LOG_INFO, hStrLogMessage);
            }
        }

        /// <summary>
        /// private constructor
        /// </summary>
        private CCiscoImpl(object f_hSFEventListener, string f_hStrSoftPhoneID)
        {
            // If any step throws, the finally block disposes the form, and the exception still
            // reaches the caller of getInstance.
            bool boInititalized = false;

            try
            {
                writeToLog("ElbeVio::CCiscoImpl::CCiscoImpl", "Enter");

                InitializeComponent();
                m_boMuteState = false;
                m_boMsgWaitOff = false;
                m_boRingerOff = false;
                m_boSpeakerOn = false;
                m_boDeviceOnHookOff = false;
                m_boIncomingWhileActive = false;
                m_boOnHookEvntRecvd = false;
                m_boCIPCConnected = false;
                m_boRedialNotSupported = false;

                // Each construction creates a new static logger in place of the previous one.
                ms_hLogManager = new CLogManager("Cisco");

                ms_hSFEventListener = f_hSFEventListener;
                ms_hStrSoftPhoneID = f_hStrSoftPhoneID;
                // With the handle zeroed, the adapter cannot post anything until the softphone
                // announces its window.
                m_hWndCiscoHandler = (IntPtr)0;

                connect();

                // Init
                m_eCiscoState = CIPCState.CISCO_IDLE_STATE;

                writeToLog("ElbeVio::CCiscoImpl::CCiscoImpl", "End");
                boInititalized = true;
            }
            finally
            {
                if (false == boInititalized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Marks the call as failed and disposes it if one exists. The state returns to idle either
        /// way.
        /// </summary>
        void onCallRejectedFromHSMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onCallRejectedFromHSMsgRecvd", "Start");

            if (null != m_hCallObj)
            {
                m_hCallObj.setCallState(CiscoCallState.CALL_STATE_FAILED);
                m_hCallObj.Dispose();
                m_hCallObj = null;
            }

            m_eCiscoState = CIPCState.CISCO_IDLE_STATE;

            writeToLog("ElbeVio::CCiscoImpl::onCallRejectedFromHSMsgRecvd", "End");
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the components container that releaseResources later disposes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300, 300);
            this.Text = "PeltezaAppInvisibleWindow";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// Lets this method observe corrupted-state exceptions. With only try/finally,
        /// base.Dispose(true) still runs before any exception leaves.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // A disposing call releases resources and then the base form. A finalizer call skips
            // releaseResources, so no DISCONNECT message is posted.
            if (disposing)
            {
                try
                {
                    releaseResources();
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

        /// <summary>
        /// The standard Win32 WM_TIMER message number.
        /// </summary>
        private const int WM_TIMER = 0x0113;

        /// <summary>
        /// The inbound numbers lie above WM_USER (0x0400), in the private message range. 2031, 2034
        /// and 2039 are not handled.
        /// </summary>
        private const int CIPC_PELTEZA_HID_INIT_DEVICE = 2025;
        private const int CIPC_PELTEZA_HID_START_DEVICE = 2026;
        private const int CIPC_PELTEZA_HID_STOP_DEVICE = 2027;
        private const int CIPC_PELTEZA_HID_MUTE_OFF = 2028;
        private const int CIPC_PELTEZA_HID_MUTE_ON = 2029;
        private const int CIPC_PELTEZA_HID_MSG_WAIT_OFF = 2030;
        private const int CIPC_PELTEZA_HID_RINGER_OFF = 2032;
        private const int CIPC_PELTEZA_HID_RINGER_ON = 2033;
        private const int CIPC_PELTEZA_HID_SPEAKER_ON = 2035;
        private const int CIPC_PELTEZA_HID_DEVICE_ONHOOK_OFF = 2036;
        private const int CIPC_PELTEZA_HID_DEVICE_OFF_HOOK = 2037;
        private const int CIPC_PELTEZA_HID_WINDOW_HANDLE = 2038;
        private const int CIPC_PELTEZA_HID_CALL_REJECTED_FROM_HS = 2040;
        private const int CIPC_PELTEZA_HID_CALL_ACCEPTED_FROM_HS = 2041;

        /// <summary>
        /// Outbound numbers, posted to m_hWndCiscoHandler by sendMessageToCiscoHandler.
        /// </summary>
        private const int CIPC_PELTEZA_MSG_REDIAL = 2078;
        private const int CIPC_PELTEZA_MSG_MUTE_ON = 2080;
        private const int CIPC_PELTEZA_MSG_MUTE_OFF = 2081;
        private const int CIPC_PELTEZA_MSG_DISCONNECT = 2089;

        private bool m_boMuteState;
        /// <summary>
        /// The target for every outbound post. Zero means no window is known.
        /// </summary>
        private IntPtr m_hWndCiscoHandler;
        /// <summary>
        /// The window that receives WM_TIMER from SetTimer.
        /// </summary>
        private IntPtr m_hWndCiscoAdapter;
        private bool m_boMsgWaitOff;
        /// <summary>
        /// Set by RINGER_OFF while ringing; cleared when the timer reports a missed or accepted
        /// call.
        /// </summary>
        private bool m_boRingerOff;
        private bool m_boSpeakerOn;
        /// <summary>
        /// Marks hook-off on an incoming ringing call until the timer consumes it.
        /// </summary>
        private bool m_boDeviceOnHookOff;
        private bool m_boHookSwitchEvntRecvd;
        private bool m_boOnHookEvntRecvd;
        private bool m_boRedialNotSupported;
        /// <summary>
        /// Static, and shared by writeToLog, which is itself static.
        /// </summary>
        private static CLogManager ms_hLogManager;

        private System.ComponentModel.Container components;
        /// <summary>
        /// The single instance returned by getInstance.
        /// </summary>
        private static CCiscoImpl ms_hActiveInstance;
        private static string ms_hStrSoftPhoneID;
        private static object ms_hSFEventListener;

        //Used to Store the Call Error Codes
        private ZaldaLin.SF_ERROR m_eSFError;
        /// <summary>
        /// The constructor sets idle, a headset rejection resets to idle, and a headset acceptance
        /// sets active.
        /// </summary>
        private CIPCState m_eCiscoState;

        //Used to Store the Call Object
        private CCiscoCallImpl m_hCallObj;
        /// <summary>
        /// Set by RINGER_ON during an active call, and cleared by RINGER_OFF in that state.
        /// </summary>
        private bool m_boIncomingWhileActive;

        //Used to check whether CIPC is connected with CiscoImpl
        private bool m_boCIPCConnected;
    }
}
