/*
 * Wraps one softphone call for the ICall interface: it keeps the call's identifier, direction,
 * conference flag, softphone ID, start time and current CallState, and turns accept, reject, end,
 * hold and resume requests into Win32 messages posted to a plugin window. Each of those request
 * methods first checks that the stored window handle is nonzero and still names a live window. It
 * then posts a message whose lParam is the call identifier and records the matching state through
 * setCallState. Posting does not wait for the plugin, so the stored state reflects what was
 * requested, not what the plugin confirmed. All instances share one static log manager, which each
 * constructor replaces, and writeToLog sends trace lines through it.
 */
using System;
using System.Runtime.InteropServices;
using SeldeTo;
using RalteRia;
using ZaldaLin;
using DorraNiaDefs;


namespace VelteNia
{
    /// <summary>
    /// class deriving ICall interface
    /// </summary>
    public class CVSFCallImpl : ICall, IDisposable
    {
        /// <summary>
        /// Plugin window messages
        /// </summary>
        private const uint UM_PELTEZA_APP_ACCEPT_CALL = 1027;
        /// <summary>
        /// With the accept message above, these are the message IDs the plugin window receives.
        /// Each is posted with the call identifier as lParam. Only the end-call message varies
        /// wParam (1 for a conference call, 0 otherwise).
        /// </summary>
        private const uint UM_PELTEZA_APP_REJECT_CALL = 1028;
        private const uint UM_PELTEZA_APP_END_CALL = 1029;
        private const uint UM_PELTEZA_APP_HOLD_CALL = 1040;
        private const uint UM_PELTEZA_APP_RESUME_CALL = 1041;
        private const uint UM_PELTEZA_APP_ACCEPT_CALL_ON_OFFHOOK = 1042;

        /// <summary>
        /// Call Direction - Incoming/Outgoing
        /// </summary>
        private SFCallEvents m_eCallDirection;

        /// <summary>
        /// Call State
        /// </summary>
        private CallState m_eCallState;

        /// <summary>
        /// Call Identifier
        /// </summary>
        private int m_lCallIdentifier;

        /// <summary>
        /// Call On Hold 
        /// </summary>
        private Boolean m_boCallOnHold;

        /// <summary>
        /// Redial Call
        /// </summary>
        private Boolean m_boRedialCall;

        /// <summary>
        /// Window Handle
        /// </summary>
        private IntPtr m_hWndPlugin;

        /// <summary>
        /// Log Handler
        /// </summary>
        private static CLogManager ms_hLogManager;

        /// <summary>
        /// Conference Call
        /// </summary>
        private Boolean m_boConfCall;

        /// <summary>
        /// Softphone ID
        /// </summary>
        private String m_hStrSoftPhoneID;

        /// <summary>
        /// Time call was started
        /// </summary>
        private Int64 m_callTime;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="f_hWndPlugin">Handle of Window</param>
        /// <param name="f_lCallIdentifier">Identifier of Call</param>
        /// <param name="f_eCallDirection">Call Direction</param>
        public CVSFCallImpl(IntPtr f_hWndPlugin, int f_lCallIdentifier, String f_hStrSoftPhoneID, VSFCallDirection f_eCallDirection, CLogManager f_hLogManager, Boolean f_boConfCall)
        {
            // Whole seconds since the Unix epoch in UTC, with the fraction dropped by the cast.
            // For example, 100.9 seconds after the epoch gives 100. This value is captured once
            // here and is what getCallTime returns.
            m_callTime = (Int64)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // The log manager is static, so this assignment changes logging for every existing
            // instance, not only this one. It must come before the first writeToLog call, or that
            // call would use the previous manager or log nothing.
            ms_hLogManager = f_hLogManager;
            writeToLog("VelteNia::CVSFCallImpl::CVSFCallImpl", "Start", f_lCallIdentifier);
            m_hWndPlugin = f_hWndPlugin;
            m_lCallIdentifier = f_lCallIdentifier;
            m_hStrSoftPhoneID = f_hStrSoftPhoneID;

            // Only VSF_CALL_DIRECTION_IN counts as incoming. Any other direction value is treated
            // as outgoing and marks the call for redial. setCallState clears that mark if the call
            // later fails.
            if (VSFCallDirection.VSF_CALL_DIRECTION_IN == f_eCallDirection)
            {
                m_eCallDirection = SFCallEvents.SF_CALL_IN;
            }
            else
            {
                m_eCallDirection = SFCallEvents.SF_CALL_OUT;
                m_boRedialCall = true;
            }

            // A conference call skips the ringing state. Its CallState stays at the enum's default
            // value until setCallState is called.
            if (!f_boConfCall)
            {
                writeToLog("VelteNia::CVSFCallImpl::CVSFCallImpl", "Call State: Ringing", f_lCallIdentifier);
                setCallState(VSFCallStates.VSF_STATE_CALL_RINGING);
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::CVSFCallImpl", "Call State: Conference Active", f_lCallIdentifier);
            }
            m_boConfCall = f_boConfCall;

            writeToLog("VelteNia::CVSFCallImpl::CVSFCallImpl", "End", m_lCallIdentifier);
        }

        /// <summary>
        /// Set Call State
        /// </summary>
        /// <param name="f_eCallState">Call State</param>
        public void setCallState(VSFCallStates f_eCallState)
        {
            writeToLog("VelteNia::CVSFCallImpl::setCallState", "Start", m_lCallIdentifier);
            String hStrTempMsg = "Setting state as ";
            // Maps the VSF states onto CallState and builds the log text as it goes. The mapping
            // is not one-to-one: RESUMED also becomes CALL_ACTIVE_STATE, and any value not listed
            // becomes CALL_UNKNOWN_STATE.
            switch (f_eCallState)
            {
                case VSFCallStates.VSF_STATE_CALL_RINGING:
                    m_eCallState = CallState.CALL_RINGING_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_RINGING_STATE";
                    break;

                case VSFCallStates.VSF_STATE_CALL_ACTIVE:
                    m_eCallState = CallState.CALL_ACTIVE_STATE;
                    hStrTempMsg = hStrTempMsg + "VSF_STATE_CALL_ACTIVE";
                    break;

                case VSFCallStates.VSF_STATE_CALL_REJECTED:
                    m_eCallState = CallState.CALL_REJECTED_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_REJECTED_STATE";
                    break;

                case VSFCallStates.VSF_STATE_CALL_ENDED:
                    m_eCallState = CallState.CALL_ENDED_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_ENDED_STATE";
                    break;

                case VSFCallStates.VSF_STATE_CALL_HOLD:
                    m_eCallState = CallState.CALL_HOLD_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_HOLD_STATE";
                    break;

                // getCallState therefore never reports a separate resumed state. A resumed call
                // looks the same as a call that was just accepted.
                case VSFCallStates.VSF_STATE_CALL_RESUMED:
                    m_eCallState = CallState.CALL_ACTIVE_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_RESUMED_STATE";
                    break;

                case VSFCallStates.VSF_STATE_CALL_MISSED:
                    m_eCallState = CallState.CALL_MISSED_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_MISSED_STATE";
                    break;

                case VSFCallStates.VSF_STATE_CALL_FAILED:
                    m_eCallState = CallState.CALL_FAILED_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_FAILED_STATE";
                    // A failed call clears the redial flag that the constructor sets for outgoing
                    // calls. This is the only place in this class that clears it.
                    m_boRedialCall = false;
                    break;

                default:
                    m_eCallState = CallState.CALL_UNKNOWN_STATE;
                    hStrTempMsg = hStrTempMsg + "CALL_UNKNOWN_STATE";
                    break;
            }
            writeToLog("VelteNia::CVSFCallImpl::setCallState", hStrTempMsg, m_lCallIdentifier);
            writeToLog("VelteNia::CVSFCallImpl::setCallState", "End", m_lCallIdentifier);
        }

        /// <summary>
        /// Get Call Identifier
        /// </summary>
        /// <returns> Call Identifier</returns>
        public int getCallID()
        {
            return m_lCallIdentifier;
        }

        /// <summary>
        /// Check is Conference Call
        /// </summary>
        /// <returns> Is Conference Call </returns>
        public Boolean isConferenceCall()
        {
            return m_boConfCall;
        }

        /// <summary>
        /// Accept Call
        /// </summary>
        /// <returns>Accept Succes/Failure</returns>
        public virtual Boolean acceptCall()
        {
            writeToLog("VelteNia::CVSFCallImpl::acceptCall", "Start ", m_lCallIdentifier);
            // Both checks are needed. A zero handle means no plugin window was given, and IsWindow
            // returns zero once a window has been destroyed, so a stale handle is caught as well.
            if ((IntPtr.Zero != m_hWndPlugin) && (0 != IsWindow(m_hWndPlugin)))
            {
                // PostMessageW queues the message and returns without waiting. The plugin acts on
                // it later, on its own thread.
                PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_ACCEPT_CALL, 0, m_lCallIdentifier);
                // The state becomes active once the window check passes. The result of
                // PostMessageW is not consulted before setting it.
                this.setCallState(VSFCallStates.VSF_STATE_CALL_ACTIVE);
                writeToLog("VelteNia::CVSFCallImpl::acceptCall", "UM_PELTEZA_APP_ACCEPT_CALL - Message Posted", m_lCallIdentifier);
                return true;
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::acceptCall", "Ending as function not executed", m_lCallIdentifier);
            }
            // This is reached only when the window check fails. In that case no message is posted
            // and the call state is left unchanged.
            return false;
        }

        /// <summary>
        /// Accept Call On Off Hook
        /// </summary>
        /// <returns>Accept Succes/Failure</returns>
        public virtual Boolean acceptCallOnOffHook()
        {
            writeToLog("VelteNia::CVSFCallImpl::acceptCallOnOffHook", "Start ", m_lCallIdentifier);

            // Works like acceptCall, including the window check and the switch to the active
            // state. Only the message ID posted to the plugin differs.
            if ( (IntPtr.Zero != m_hWndPlugin) && (0 != IsWindow(m_hWndPlugin)))
            {
                PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_ACCEPT_CALL_ON_OFFHOOK, 0, m_lCallIdentifier);
                this.setCallState(VSFCallStates.VSF_STATE_CALL_ACTIVE);
                writeToLog("VelteNia::CVSFCallImpl::acceptCallOnOffHook", "UM_PELTEZA_APP_ACCEPT_CALL_ON_OFFHOOK - Message Posted", m_lCallIdentifier);
                return true;
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::acceptCallOnOffHook", "Ending as function not executed", m_lCallIdentifier);
            }
            return false;
        }

        /// <summary>
        /// Hold Call On Off Hook
        /// </summary>
        public virtual void holdCallOnOffHook()
        {
            // Only changes the local state to CALL_HOLD_STATE. It posts nothing and skips the
            // window check, so it always takes effect, even when the plugin window is gone.
            this.setCallState(VSFCallStates.VSF_STATE_CALL_HOLD);
        }

        /// <summary>
        /// End Call
        /// </summary>
        /// <returns>End Succes/Failure</returns>
        public virtual Boolean endCall()
        {
            writeToLog("VelteNia::CVSFCallImpl::endCall", "Start", m_lCallIdentifier);
            if ((IntPtr.Zero != m_hWndPlugin) && (0 != IsWindow(m_hWndPlugin)))
            {
                // wParam tells the plugin whether the call being ended belongs to a conference: 1
                // for a conference call, 0 otherwise. lParam carries the call identifier in both
                // cases.
                if (m_boConfCall)
                {
                    PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_END_CALL, (uint)1, m_lCallIdentifier);
                }
                else
                {
                    PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_END_CALL, (uint)0, m_lCallIdentifier);
                }
                this.setCallState(VSFCallStates.VSF_STATE_CALL_ENDED);
                writeToLog("VelteNia::CVSFCallImpl::endCall", "Posted message: UM_PELTEZA_APP_END_CALL", m_lCallIdentifier);
                return true;
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::endCall", "Ending as function not executed", m_lCallIdentifier);
            }
            return false;
        }

        /// <summary>
        /// Reject Call
        /// </summary>
        /// <returns>Reject Succes/Failure</returns>
        public virtual Boolean rejectCall()
        {
            writeToLog("VelteNia::CVSFCallImpl::rejectCall", "Start", m_lCallIdentifier);

            if ((IntPtr.Zero != m_hWndPlugin) && (0 != IsWindow(m_hWndPlugin)))
            {
                // Posted with wParam 0. The state is then set to rejected, following the same
                // post-then-set order used by accept, end and resume.
                PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_REJECT_CALL, (uint)0, m_lCallIdentifier);
                this.setCallState(VSFCallStates.VSF_STATE_CALL_REJECTED);
                writeToLog("VelteNia::CVSFCallImpl::rejectCall", "Posting message = UM_PELTEZA_APP_REJECT_CALL", m_lCallIdentifier);
                return true;
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::rejectCall", "Ending as error in function", m_lCallIdentifier);
            }
            return false;
        }

        /// <summary>
        /// set Volume
        /// </summary>
        public virtual Boolean setVolume()
        {
            // Always reports failure and changes nothing. No message is posted and there is no
            // parameter for a volume.
            return false;
        }

        /// <summary>
        /// Get SoftphoneID
        /// </summary>
        /// <returns> Soft Phone ID of the Caller</returns>
        public virtual String getSoftphoneID()
        {
            // Returns the ID exactly as the constructor received it, which may be null.
            return m_hStrSoftPhoneID;
        }

        /// <summary>
        /// Get Call State
        /// </summary>
        /// <returns> State set by setCallState</returns>
        public virtual CallState getCallState()
        {
            return m_eCallState;
        }

        /// <summary>
        /// Get Call Direction
        /// </summary>
        /// <returns> SF_CALL_IN or SF_CALL_OUT</returns>
        public virtual SFCallEvents getCallDirection()
        {
            return m_eCallDirection;
        }

        /// <summary>
        /// Hold Call
        /// </summary>
        /// <returns>Hold Succes/Failure</returns>
        public virtual Boolean holdCall()
        {
            writeToLog("VelteNia::CVSFCallImpl::holdCall", "Start", m_lCallIdentifier);
            if ((IntPtr.Zero != m_hWndPlugin) && (0 != IsWindow(m_hWndPlugin)))
            {
                // Here the state is set before the message is posted. Because PostMessageW does
                // not block, the result matches the post-then-set order of the other request
                // methods.
                this.setCallState(VSFCallStates.VSF_STATE_CALL_HOLD); 
                PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_HOLD_CALL, (uint)0, m_lCallIdentifier);
                writeToLog("VelteNia::CVSFCallImpl::holdCall", "Posting message = UM_PELTEZA_APP_HOLD_CALL", m_lCallIdentifier);
                return true;
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::holdCall", "Ending as error in function", m_lCallIdentifier);
            }
            return false;
        }

        /// <summary>
        /// Resume Call
        /// </summary>
        /// <returns>Resume Succes/Failure</returns>
        public virtual Boolean resumeCall()
        {
            writeToLog("VelteNia::CVSFCallImpl::resumeCall", "Start", m_lCallIdentifier);
            if ((IntPtr.Zero != m_hWndPlugin) && (0 != IsWindow(m_hWndPlugin)))
            {
                PostMessageW(m_hWndPlugin, UM_PELTEZA_APP_RESUME_CALL, (uint)0, m_lCallIdentifier);
                // Sets VSF_STATE_CALL_ACTIVE directly instead of VSF_STATE_CALL_RESUMED. The two
                // map to the same CallState, so the outcome is identical.
                this.setCallState(VSFCallStates.VSF_STATE_CALL_ACTIVE);
                writeToLog("VelteNia::CVSFCallImpl::resumeCall", "Posting message = UM_PELTEZA_APP_RESUME_CALL", m_lCallIdentifier);
                return true;
            }
            else
            {
                writeToLog("VelteNia::CVSFCallImpl::resumeCall", "Ending as error in function", m_lCallIdentifier);
            }
            return false;
        }

        /// <summary>
        /// Get Call Time
        /// </summary>
        /// <returns> Time call was started</returns>
        public virtual Int64 getCallTime()
        {
            // Seconds since the Unix epoch, fixed when the object was constructed. Later state
            // changes do not update it.
            return m_callTime;
        }

        /// <summary>
        /// It Writes Data To the Log File 
        /// </summary>
        /// <param name="f_hStrFuncnName"> FunctionName</param>
        /// <param name="f_hStrMessage"> Message which need to be added</param>
        /// <param name="f_lCallIdentifier">Call Identifier</param>
        private void writeToLog(String f_hStrFuncnName, String f_hStrMessage, int f_lCallIdentifier)
        {
            if (null != ms_hLogManager)
            {
                // Nothing is logged when the log manager or either string is null. A sample line
                // is "Call - 7 VelteNia::CVSFCallImpl::endCall: Start".
                if ((null != f_hStrFuncnName) && (null != f_hStrMessage))
                {
                    string hStrMessage = String.Format("Call - {0} {1}: {2}", f_lCallIdentifier, f_hStrFuncnName, f_hStrMessage);
                    // Every line from this class is written at trace level, whatever the message.
                    // Whether it appears depends on how the log manager handles that level.
                    ms_hLogManager.writeLog(RalteRia.LogTypes.LOG_TRACE, hStrMessage);
                }
            }
        }

        /// <summary>
        /// Empty in this class. Subclasses can override it to release resources, and it is called
        /// with true from Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Returns nonzero while the handle identifies an existing window. The request methods use
        /// it to avoid posting to a plugin window that has already been destroyed.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Unicode, ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        private static extern int IsWindow(IntPtr hWnd);

        /// <summary>
        /// The call identifier travels in lParam as a 32-bit value, and wParam carries the
        /// conference flag for end-call messages.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Unicode, ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        private static extern IntPtr PostMessageW(IntPtr hWnd, uint msg, uint wParam, Int32 lParam);      

        #region IDisposable Members

        public void Dispose()
        {
            // Runs the overridable cleanup with disposing set to true. SuppressFinalize then tells
            // the garbage collector that no finalizer needs to run for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
