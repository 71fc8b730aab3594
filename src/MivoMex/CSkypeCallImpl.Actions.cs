using System;
using System.Linq;
using SeldeTo;
using ZaldaLin;

using SKYPE4COMLib;

namespace MivoMex
{
    public partial class CSkypeCallImpl
    {
        #region Accept Call
        /// <summary>
        /// Answers the ringing Skype call. On failure the call keeps the state it had.
        /// </summary>
        public virtual bool acceptCall()
        {
            writeToLog("MivoMex::CSkypeCallImpl::acceptCall", "Start");
            CallState ePrevState = m_eCallStaus;
            // Set before the action, so the in-progress status that answers it finds the call
            // already connected.
            m_eCallStaus = CallState.CALL_STATE_ACCEPT;
            bool boRetVal = takeActionOnCall(m_eCallStaus);
            if (false == boRetVal)
            {
                m_eCallStaus = ePrevState;
            }
            writeToLog("MivoMex::CSkypeCallImpl::acceptCall", "End");
            return boRetVal;
        }
        #endregion

        #region Get Call State
        public virtual CallState getCallState()
        {
            return m_eCallStaus;
        }
        #endregion

        #region Get Call Direction
        /// <summary>
        /// CALL_INCOMING or CALL_OUTGOING once setCallDirection ran, CALL_CREATED before.
        /// </summary>
        public virtual SFCallEvents getCallDirection()
        {
            return m_eSFCallEvnt;
        }
        #endregion

        #region takeActionOnCall
        /// <summary>
        /// Carries the requested state out on every Skype call of this call: ended (or dropped)
        /// finishes them, on hold holds them, connected (accept and resume share the value)
        /// answers a ringing one and resumes a held one. One failure fails the whole.
        /// </summary>
        private bool takeActionOnCall(CallState f_eCallState)
        {
            writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "Start: " + f_eCallState);
            bool boRetVal = false;

            if (0 == m_hlstSkypeICall.Count)
            {
                writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "No Skype call in list");
                m_hCallListener.setLastError(SF_ERROR.SF_CALL_ACTION_FAILED);
                return boRetVal;
            }

            boRetVal = true;
            // A copy is walked: the status events an action raises may remove calls from the list.
            foreach (CSkypeICall hSkypeICall in m_hlstSkypeICall.ToArray())
            {
                Call hSkypeCall = hSkypeICall.getSkypeICall();
                if (null == hSkypeCall)
                {
                    writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "Skype call " + hSkypeICall.getCallID() + " has no call object");
                    boRetVal = false;
                    continue;
                }

                try
                {
                    switch (f_eCallState)
                    {
                        case CallState.CALL_STATE_ENDED:
                            // Finishing a ringing call refuses it.
                            hSkypeCall.Finish();
                            break;
                        case CallState.CALL_STATE_ON_HOLD:
                            hSkypeCall.Hold();
                            break;
                        case CallState.CALL_STATE_CONNECTED:
                            {
                                TCallStatus eStatus = hSkypeCall.Status;
                                if (TCallStatus.clsRinging == eStatus)
                                {
                                    hSkypeCall.Answer();
                                }
                                else if (TCallStatus.clsLocalHold == eStatus || TCallStatus.clsOnHold == eStatus)
                                {
                                    hSkypeCall.Resume();
                                }
                                else
                                {
                                    writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "Nothing to do for status " + eStatus);
                                }
                                break;
                            }
                        default:
                            writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "No action for this state");
                            boRetVal = false;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "Skype call " + hSkypeICall.getCallID() + ": " + ex.Message);
                    boRetVal = false;
                }
            }

            if (false == boRetVal)
            {
                m_hCallListener.setLastError(SF_ERROR.SF_CALL_ACTION_FAILED);
            }

            writeToLog("MivoMex::CSkypeCallImpl::takeActionOnCall", "End");
            return boRetVal;
        }
        #endregion
    }
}
