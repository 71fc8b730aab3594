#region General Using Statements
using System;
#endregion
namespace ZendeLio
{
    /// <summary>
    /// This class is used to handle all the call realted tasks
    /// </summary>
    partial class CShoretelCall:SeldeTo.ICall
    {
        /// <summary>
        /// This data variable is used to store Call Id 
        /// </summary>
        public int m_CallId;

        /// <summary>
        /// This data variable is used to check call is muted or not
        /// </summary>
        public bool m_bIscallMuted = false;

        /// <summary>
        /// This data variable is used to store the Shoretel call object
        /// </summary>
        private uint m_hShoretelCallObject;

        /// <summary>
        /// This data variable is used to store Call state
        /// </summary>
        private ZaldaLin.CallState m_eCallState;

        /// <summary>
        /// This data variable is used to store Call Event 
        /// </summary>
        private ZaldaLin.SFCallEvents m_eSFCallEvnt;

        /// <summary>
        /// This data variable is used to store CLogManager Object
        /// </summary>
        private RalteRia.CLogManager m_hLogManager;
        /// <summary>
        /// This data variable is used to store soft phone id
        /// </summary>
        private string m_hStrSoftPhoneID;

        /// <summary>
        /// Stores whether held call is present 
        /// </summary>
        public static bool m_bHeldCallPresent = false;

        /// <summary>
        /// This data variable is used to store remote User
        /// </summary>
        public string m_hStrRemoteUser;

        /// <summary>
        /// This data variable is used to check call id outgoing or not
        /// </summary>
        public bool m_boIsOutgoing;

        /// <summary>
        /// This data variable is used for to check for conference call
        /// </summary>
        public bool m_boConferenceCall = false;

        /// <summary>
        /// Zero means there is no conference. mute() uses any non-zero value to pick the conference
        /// as its target.
        /// </summary>
        public int m_nConferenceID = 0;

        /// <summary>
        /// This data variable is used for to check for conference call on hold
        /// </summary>
        public static bool m_bConferenceOnHold = false;

        /// <summary>
        /// This data variable is used for to check for conference call is muted
        /// </summary>
        public static bool m_bConferenceCallMuted = false;

        /// <summary>
        /// The control passed in by the creator. Every answer, drop, hold and mute on this call
        /// goes through it.
        /// </summary>
        public STMLCONTROLLib.Ctl ShoretelControl;

        public bool m_bIscallOnHold = false;

        public long m_callTime;

        public CShoretelCall(int f_nCallId, string f_hStrSoftPhoneID, string f_hStrRemoteUser,
            bool f_boIsOutgoing, ZaldaLin.CallState f_callState, STMLCONTROLLib.Ctl f_hCtl, bool f_bIscallMuted)
        {
            // Records the creation time in local-clock ticks of 100 ns each, so a difference of
            // 10,000,000 between two calls means they were created one second apart.
            m_callTime = DateTime.Now.Ticks;
            m_CallId = f_nCallId;
            m_hStrSoftPhoneID = f_hStrSoftPhoneID;
            m_hStrRemoteUser = f_hStrRemoteUser;
            m_boIsOutgoing = f_boIsOutgoing;
            m_eCallState = f_callState;
            ShoretelControl = f_hCtl;
            m_eSFCallEvnt = ZaldaLin.SFCallEvents.EVENT_NONE;
            // The starting mute state comes from the caller, so a call created while muted stays
            // muted after a later resume.
            m_bIscallMuted = f_bIscallMuted;
        }

        /// <summary>
        /// This method is used to accept call.
        /// </summary>
        /// <returns>True if success else false </returns>
		public bool acceptCall()
		{
			bool boRetVal = false;
			int nRetval = ShoretelControl.CallAnswer(m_CallId);
			// The control returns a negative value on failure, and zero or positive on success.
			// The state changes only on success.
			if(nRetval >= 0)
			{
				m_eCallState = ZaldaLin.CallState.CALL_ACTIVE;
				writeToLog("ZendeLio::CShoretelCall::acceptCall", "New call Accepted By HS - SUCCEED");
				boRetVal = true;
			}
			else
			{
				writeToLog("ZendeLio::CShoretelCall::acceptCall", "New call Accept By HS - FAILED");
                boRetVal = false;
			}
			return  boRetVal;
		}

        /// <summary>
        /// implemeted in cshorelCall class
        /// </summary>
        public bool acceptCallOnOffHook()
        {
            // Always reports success and does nothing. This control needs no off-hook step.
            return true;
        }

        /// <summary>
        /// implemeted in cshorelCall class
        /// </summary>
        public void holdCallOnOffHook()
        {
        }

        /// <summary>
        /// This method is used to reject call.
        /// </summary>
        /// <returns>True if success else false </returns>
        public bool rejectCall()
        {
            bool boRetVal = false;
            // The drop uses the same call ID for ringing and active calls, so this also ends a
            // call that is already connected.
            int nRetval = ShoretelControl.CallDrop(m_CallId);
            if (nRetval >= 0)
            {
                // After a successful drop, the call goes back to waiting for user input rather
                // than to an ended state.
                m_eCallState = ZaldaLin.CallState.CALL_WAITING_USER_INPUT;
                writeToLog("ZendeLio::CShoretelCall::rejectCall", "Ended Incoming Call From HS - SUCCEED");
                boRetVal = true;
            }
            else
            {
                writeToLog("ZendeLio::CShoretelCall::rejectCall", "End Incoming Call From HS - FAILED");
                boRetVal = false;
            }
            return boRetVal;
        }

        /// <summary>
        /// This method is for interface implementation.
        /// </summary>
        /// <returns>returns always true</returns>
        public bool setVolume()
        {
            // Always succeeds without changing anything. Volume is not handled through this
            // control.
            return true;
        }

        /// <summary>
        /// Returns Softphoneid
        /// </summary>
        /// <returns>returns Softphoneid as string</returns>
        public string getSoftphoneID()
        {
            return m_hStrSoftPhoneID;
        }

        /// <summary>
        /// holds Call
        /// </summary>
        /// <returns>returns true if success else false</returns>
        public bool holdCall()
        {
            int nRetval = 0;
            if (isConferenceCall())
            {
                // m_bConferenceOnHold is static and shared by every call object, so a conference
                // held through any member is not held again; nRetval stays 0 and the call is then
                // reported as held.
                if(!CShoretelCall.m_bConferenceOnHold)
                    nRetval = ShoretelControl.CallHold(m_nConferenceID);
            }
            else
            {
                // A call ID of zero or less skips the control call, but nRetval stays 0, so the
                // hold still counts as a success and the state changes.
                if(m_CallId > 0)
                    nRetval = ShoretelControl.CallHold(m_CallId);
            }
            bool boRetVal = false;

            // nRetval starts at 0 and only a negative result from the control means failure, so a
            // skipped hold is treated as a successful one.
            if (nRetval >= 0)
            {
                if (isConferenceCall())
                {
                    CShoretelCall.m_bConferenceOnHold = true;
                }
                // The call is marked on hold even when the hold was skipped for a conference that
                // is already held.
                m_eCallState = ZaldaLin.CallState.CALL_ON_HOLD;
                m_bIscallOnHold = true;
                writeToLog("ZendeLio::CShoretelCall::holdCall", "Holding Active Call From HS - SUCCEED");
                boRetVal = true;

            }
            else
            {
                writeToLog("ZendeLio::CShoretelCall::holdCall", "Hold Active Call From HS - FAILED");
                boRetVal = false;
            }
            return boRetVal;
        }
        /// <summary>
        /// used to resume onhold call
        /// </summary>
        /// <returns>true if success else false</returns>
        public bool resumeCall()
        {
            int nRetval = 0;
            if (isConferenceCall())
            {
                // The conference is unheld only if the shared flag says it is held; otherwise
                // nRetval stays 0 and the resume is reported as a success.
                if (CShoretelCall.m_bConferenceOnHold)
                    nRetval = ShoretelControl.CallUnhold(m_nConferenceID);
            }

            else
            {
                nRetval = ShoretelControl.CallUnhold(m_CallId);
            }

            bool boRetVal = false;

            if (nRetval >= 0)
            {
                if (isConferenceCall())
                {
                    CShoretelCall.m_bConferenceOnHold = false;
                }
                m_eCallState = ZaldaLin.CallState.CALL_ACTIVE;
                m_bIscallOnHold = false;
                writeToLog("ZendeLio::CShoretelCall::resumeCall", "Resuming Hold Call By HS - SUCCEED" );
                // Re-applies the stored mute state after the resume. A failure here is only
                // logged, and the method still returns true because the resume itself worked.
                if (m_bIscallMuted)
                {
                    if (isConferenceCall())
                    {
                        // Conference calls are muted through the conference ID, not through this
                        // call's own ID.
                        nRetval = ShoretelControl.CallMute(m_nConferenceID, m_bIscallMuted);
                    }
                    else
                    {
                        nRetval = ShoretelControl.CallMute(m_CallId, m_bIscallMuted);
                    }
                    if (nRetval >= 0)
                    {
                        writeToLog("ZendeLio::CShoretelCall::resumeCall", "Put resumed call in mute state - SUCCEED");
                    }
                    else
                    {
                        writeToLog("ZendeLio::CShoretelCall::resumeCall", "Put resumed call in mute state -FAILED");
                    }
                }
                boRetVal = true;
            }
            else
            {
                writeToLog("ZendeLio::CShoretelCall::resumeCall", "Hold Active Call From HS - FAILED");
                boRetVal = false;
            }
            return boRetVal;
        }


        /// <summary>
        /// used to mute active call
        /// </summary>
        /// <param name="f_bMuteStatus">mute status as boolean value</param>
        /// <returns>true if success otherwise false</returns>
        public bool mute(bool f_bMuteStatus)
        {
            int nRetVal = 0;
            // A non-zero conference ID sends the mute to the conference even when
            // m_boConferenceCall is false, so the conference ID alone decides the target here.
            if (isConferenceCall() || m_nConferenceID != 0)
            {
                nRetVal= ShoretelControl.CallMute(m_nConferenceID, f_bMuteStatus);
            }
            else
            {
                nRetVal= ShoretelControl.CallMute(m_CallId, f_bMuteStatus);
            }
            bool boRetVal = false;

            if (nRetVal >= 0)
            {
                // The conference mute flag is static, so one member's mute changes the value every
                // call object sees.
                if (isConferenceCall())
                    CShoretelCall.m_bConferenceCallMuted = f_bMuteStatus;
                // The stored mute state is changed only after the control accepts it, so
                // resumeCall later re-applies the last mute that succeeded.
                m_bIscallMuted = f_bMuteStatus;
                writeToLog("ZendeLio::CShoretelCall::mute", "Mute Active Call By HS - SUCCEED");
                boRetVal = true;
            }
            else
            {
                writeToLog("ZendeLio::CShoretelCall::mute", "Mute Active Call By HS - FAILED");
                boRetVal = false;
            }
            return boRetVal;
        }


        public long getCallTime()
        {
            return m_callTime;
        }


        /// <summary>
        /// returns shoretal call Id
        /// </summary>
        /// <returns>shoretel call id as int</returns>
        public int getShoretelCallID()
        {
            return m_CallId;
        }


        /// <summary>
        /// This method is used to check given call is conference call or not.
        /// </summary>
        /// <returns>true if the call is conference call else false.</returns>
        public bool isConferenceCall()
        {
            return m_boConferenceCall;
        }

        /// <summary>
        /// This is used to set the call state 
        /// </summary>
        /// <param name="f_eCallState">state of the call</param>
        public void setCallState(ZaldaLin.CallState f_eCallState)
        {
            m_eCallState = f_eCallState;
        }

        /// <summary>
        /// This method used to write log into file.
        /// </summary>
        /// <param name="f_hStrFuncnName">This parameter is used for function name</param>
        /// <param name="f_hStrMessage">This parameter is used for string message</param>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            string hStrTempMsg = null;

            // Log file only if requested, Check if Log Manager is initialized
            if (null == m_hLogManager)
                return;
            // A missing function name or message drops the entry without any error.
            if (null == f_hStrFuncnName || null == f_hStrMessage)
            { return; }

            hStrTempMsg = "";
            // For example, the result is "Call - ZendeLio::CShoretelCall::mute: Mute Active Call By
            // HS - SUCCEED".
            hStrTempMsg = string.Format("Call - {0}: {1}", f_hStrFuncnName, f_hStrMessage);
            m_hLogManager.writeLog(RalteRia.LogTypes.LOG_INFO, hStrTempMsg);
        }
    }
}
