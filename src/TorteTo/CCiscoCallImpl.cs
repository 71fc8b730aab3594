using System;
using System.Runtime.InteropServices;
using SeldeTo;
using ElbeVioDefs;
using System.Windows.Forms;
using RalteRia;
using ZaldaLin;

namespace TorteTo
{
    #region Class CCiscoCallImpl

    /// <summary>
    /// Call implementation for the Cisco softphone
    /// </summary>
    public partial class CCiscoCallImpl : SeldeTo.ICall, IDisposable
    {

        /// <summary>
        /// To store incoming flag indication
        /// SFCallEvents.INCOMING
        /// </summary>
        private ZaldaLin.SFCallEvents m_eCallDirection;

        /// <summary>
        /// To store call hold indication
        /// SFCallEvents.CALL_HOLD
        /// </summary>
        private bool m_boCallOnHold;

        /// <summary>
        /// To store call status indication
        /// SFCallEvents.CALL_ACTIVE
        /// </summary>
        private CallState m_eCallState;

        /// <summary>
        /// Handle of the cipc_pelteza.exe window
        /// </summary>
        private static unsafe HWND__* ms_hWndCiscoHandler;

        /// <summary>
        /// To store the log manager object
        /// </summary>
        private static RalteRia.CLogManager ms_hLogManager;

        /// <summary>
        /// Store softphone id
        /// </summary>
        private string m_hStrSoftPhoneID;

        /// <summary>
        /// Variable to store the Cisco call time
        /// </summary>
        private long m_callTime;

        /// <summary>
        /// Instance method to initialise the instance variables
        /// </summary>
        /// <param name="f_hWndPlugin">Handle of the window</param>
        /// <param name="f_hStrSoftPhoneID">Softphone Id</param>
        /// <param name="f_eCallDirection">Call Directions - Incoming/Outgoing</param>
        /// <param name="f_hLogManager">Log Manager</param>
        public unsafe CCiscoCallImpl(HWND__* f_hWndPlugin, string f_hStrSoftPhoneID, CiscoCallDirection f_eCallDirection, CLogManager f_hLogManager)
        {
            // The time is taken first, when the object is created rather than when the call is
            // answered. _time64(null) gives seconds since the epoch and is stored unchanged.
            m_callTime = Module1._time64(null);
            // The log manager is static, so each new call replaces it for every instance. It must
            // be set before the first writeToLog, because writeToLog drops entries while it is
            // null.
            CCiscoCallImpl.ms_hLogManager = f_hLogManager;
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::CCiscoCallImpl", "Start");

            // The window handle is also static. The most recently constructed call decides which
            // window every instance posts to.
            CCiscoCallImpl.ms_hWndCiscoHandler = f_hWndPlugin;
            this.m_hStrSoftPhoneID = f_hStrSoftPhoneID;

            // Any direction other than INCOMING, including unexpected values, is recorded as
            // OUTGOING.
            if (CiscoCallDirection.INCOMING == f_eCallDirection)
            {
                this.m_eCallDirection = ZaldaLin.SFCallEvents.INCOMING;
            }
            else
            {
                this.m_eCallDirection = ZaldaLin.SFCallEvents.OUTGOING;
            }
            // Every call starts in the ringing state, whatever its direction.
            this.setCallState(CiscoCallState.RINGING);
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::CCiscoCallImpl", "End");
        }

        /// <summary>
        /// Instance method to accept the call
        /// Description:
        /// Will send the message CIPC_PELTEZA_APP_ACCEPT_CALL, CIPC_PELTEZA_APP_CALL_CONNECTED to the Cisco application using the handle of the Cisco applicaion
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool acceptCall()
        {
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::acceptCall", "Start");
            // The null test runs before IsWindow so that no null handle is passed in. IsWindow
            // rejects a handle whose window has since closed. On failure the state stays as it was
            // and false is returned.
            if ((null != CCiscoCallImpl.ms_hWndCiscoHandler) && (Module1.IsWindow(CCiscoCallImpl.ms_hWndCiscoHandler) != 0))
            {
                // PostMessageW only queues the message and returns without waiting, so the
                // softphone may not have acted yet when the state is set below. The two messages
                // are queued to the same window in this order.
                Module1.PostMessageW(CCiscoCallImpl.ms_hWndCiscoHandler, 0x82C, 0, 0);
                Module1.PostMessageW(CCiscoCallImpl.ms_hWndCiscoHandler, 0x81B, 0, 0);
                // Active is recorded as soon as the messages are posted, not when the softphone
                // confirms the answer.
                this.setCallState(CiscoCallState.CALL_ACTIVE);
                CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::acceptCall", "CIPC_PELTEZA_APP_ACCEPT_CALL - Message Posted");
                return true;
            }
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::acceptCall", "Ending as function not executed");
            return false;
        }

        /// <summary>
        /// Instance method to accept the call on offhook condition
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool acceptCallOnOffHook()
        {
            // Returns true without posting anything or changing the state.
            return true;
        }

        /// <summary>
        /// Instance method to hold the call
        /// </summary>
        public virtual void holdCallOnOffHook()
        {
        }

        /// <summary>
        /// Instance method to end the call
        /// Description:
        /// Will send the message CIPC_PELTEZA_APP_END_CALL to the Cisco application using the handle of the Cisco applicaion
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool endCall()
        {
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::endCall", "Start");

            // Same guard as acceptCall. A missing or closed window leaves the state unchanged.
            if ((null != CCiscoCallImpl.ms_hWndCiscoHandler) && (Module1.IsWindow(CCiscoCallImpl.ms_hWndCiscoHandler) != 0))
            {
                Module1.PostMessageW(CCiscoCallImpl.ms_hWndCiscoHandler, 0x81D, 0, 0);

                // Ended is recorded once the message is posted. A later acceptCall would still
                // post and set the state back to active.
                this.setCallState(CiscoCallState.CALL_ENDED);
                CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::endCall", "Posted message: CIPC_PELTEZA_APP_END_CALL");
                return true;
            }
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::endCall", "Ending as error in function");
            return false;
        }

        /// <summary>
        /// Instance method to reject the call
        /// Description:
        /// In Cisco SDK this is not supported; so no implementation is provided
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool rejectCall()
        {
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::rejectCall", "Start");
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::rejectCall", "CIPC call rejected function");
            // Always returns false and leaves the call state unchanged.
            return false;
        }

        /// <summary>
        /// Instance method called to set the volume
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool setVolume()
        {
            return false;
        }

        /// <summary>
        /// Instance method called to get the softphone id
        /// </summary>
        /// <returns></returns>
        public virtual string getSoftphoneID()
        {
            return this.m_hStrSoftPhoneID;
        }

        /// <summary>
        /// Instance method to hold the call
        /// Description:
        /// In Cisco SDK this is not supported; so no implementation is provided
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool holdCall()
        {
            // Always returns false. Neither the call state nor the hold flag is touched.
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::holdCall", "Ending as feature not supported");
            return false;
        }

        /// <summary>
        /// Instance method to resume the call
        /// Description:
        /// In Cisco SDK this is not supported; so no implementation is provided
        /// </summary>
        /// <returns>TRUE - Success; FALSE - Failure</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool resumeCall()
        {
            // Always returns false, leaving the state as it was.
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::resumeCall", "Ending as feature not supported");
            return false;
        }

        /// <summary>
        /// Instance method to get the call time
        /// </summary>
        /// <returns>Call time</returns>
        public virtual long getCallTime()
        {
            // Seconds since the epoch at construction. For example, subtracting this from the
            // current _time64 value gives the seconds since the call object was created.
            return this.m_callTime;
        }

        /// <summary>
        /// Instance method to set the call state
        /// </summary>
        /// <param name="f_eCallState">Pelteza specific call state</param>
        public void setCallState(CiscoCallState f_eCallState)
        {
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::setCallState", "Start");
            string str = "Setting state as ";
            // Each Cisco state maps to the PelteZa state of the same meaning. Any value not listed
            // becomes CALL_UNKNOWN_STATE rather than keeping the previous state.
            switch (f_eCallState)
            {
                case CiscoCallState.RINGING:
                    this.m_eCallState = ZaldaLin.CallState.CALL_RINGING_STATE;
                    str = str + "CALL_RINGING_STATE";
                    break;

                case CiscoCallState.CALL_ACTIVE:
                    this.m_eCallState = ZaldaLin.CallState.CALL_ACTIVE_STATE;
                    str = str + "CALL_ACTIVE_STATE";
                    break;

                case CiscoCallState.CALL_REJECTED:
                    this.m_eCallState = ZaldaLin.CallState.CALL_REJECTED_STATE;
                    str = str + "CALL_REJECTED_STATE";
                    break;

                case CiscoCallState.CALL_ENDED:
                    this.m_eCallState = ZaldaLin.CallState.CALL_ENDED_STATE;
                    str = str + "CALL_ENDED_STATE";
                    break;

                case CiscoCallState.CALL_HOLD:
                    this.m_eCallState = ZaldaLin.CallState.CALL_HOLD_STATE;
                    str = str + "CALL_HOLD_STATE";
                    break;

                case CiscoCallState.CALL_RESUMED:
                    this.m_eCallState = ZaldaLin.CallState.CALL_RESUMED_STATE;
                    str = str + "CALL_RESUMED_STATE";
                    break;

                case CiscoCallState.CALL_MISSED:
                    this.m_eCallState = ZaldaLin.CallState.CALL_MISSED_STATE;
                    str = str + "CALL_MISSED_STATE";
                    break;

                case CiscoCallState.CALL_FAILED:
                    this.m_eCallState = ZaldaLin.CallState.CALL_FAILED_STATE;
                    str = str + "CALL_FAILED_STATE";
                    break;

                default:
                    this.m_eCallState = ZaldaLin.CallState.CALL_UNKNOWN_STATE;
                    str = str + "CALL_UNKNOWN_STATE";
                    break;
            }
            // Exactly one "Setting state as ..." entry is written per call, between Start and End.
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::setCallState", str);
            CCiscoCallImpl.writeToLog("TorteTo::CCiscoCallImpl::setCallState", "End");
        }
        #region Logging Functions
        /// <summary>
        /// Static method to write the log
        /// </summary>
        /// <param name="f_hStrFuncnName">Function Name</param>
        /// <param name="f_hStrMessage">Log Message</param>
        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // With no log manager, entries are silently discarded. This includes the constructor's
            // first entry if null was passed in.
            if (null != CCiscoCallImpl.ms_hLogManager)
            {
                // A null function name or message skips the entry rather than logging a partial
                // line.
                if ((null != f_hStrFuncnName) && (null != f_hStrMessage))
                {
                    // For example, ("TorteTo::CCiscoCallImpl::endCall", "Start") becomes "Call -
                    // TorteTo::CCiscoCallImpl::endCall Start".
                    string hStrLogMsg = String.Format("Call - {0} {1}", f_hStrFuncnName, f_hStrMessage);
                    CCiscoCallImpl.ms_hLogManager.writeLog(LogTypes.INFO_LOG, hStrLogMsg);
                }
            }
        }
        #endregion Logging Functions

        #region Dispose Functions
        /// <summary>
        /// Default destructor
        /// </summary>
        ~CCiscoCallImpl()
        {
            // The finalizer passes false so that Dispose(bool) can tell it is not being called
            // from Dispose().
            Dispose(false);
        }

        /// <summary>
        /// Protected function to dispose off the resources
        /// </summary>
        /// <param name="isDisposing">Indicates whether the Dispose function called</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
        }

        /// <summary>
        /// Public function called to dispose off the resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // a second cleanup pass.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose Functions
    }
    #endregion Class CCiscoCallImpl
}
