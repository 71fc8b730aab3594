#region General Using Statements
using System;
#endregion
namespace ZendeLio
{
    /// <summary>
    /// The ICall members the call class lacked, and the call event the adapter last reported.
    /// </summary>
    partial class CShoretelCall
    {
        /// <summary>
        /// This method is used to end call.
        /// </summary>
        /// <returns>True if success else false </returns>
        public bool endCall()
        {
            bool boRetVal = false;
            int nRetval = 0;
            // A conference is dropped through the conference ID, as hold and mute reach it.
            if (isConferenceCall())
            {
                nRetval = ShoretelControl.CallDrop(m_nConferenceID);
            }
            else
            {
                nRetval = ShoretelControl.CallDrop(m_CallId);
            }
            // A negative result is a failure; the state changes only on success, and the
            // disconnect event from the control then removes the call.
            if (nRetval >= 0)
            {
                m_eCallState = ZaldaLin.CallState.CALL_ENDED_STATE;
                writeToLog("ZendeLio::CShoretelCall::endCall", "Ended Active Call From HS - SUCCEED");
                boRetVal = true;
            }
            else
            {
                writeToLog("ZendeLio::CShoretelCall::endCall", "End Active Call From HS - FAILED");
                boRetVal = false;
            }
            return boRetVal;
        }

        /// <summary>
        /// Returns the call state
        /// </summary>
        /// <returns>state of the call</returns>
        public ZaldaLin.CallState getCallState()
        {
            return m_eCallState;
        }

        /// <summary>
        /// Returns the call direction: CALL_OUTGOING for a call made here, else CALL_INCOMING.
        /// </summary>
        public ZaldaLin.SFCallEvents getCallDirection()
        {
            ZaldaLin.SFCallEvents eRetVal = ZaldaLin.SFCallEvents.CALL_INCOMING;
            if (m_boIsOutgoing)
            {
                eRetVal = ZaldaLin.SFCallEvents.CALL_OUTGOING;
            }
            return eRetVal;
        }

        /// <summary>
        /// Returns the call event last reported to the listener for this call; EVENT_NONE before
        /// the first one.
        /// </summary>
        public ZaldaLin.SFCallEvents getCallEvent()
        {
            return m_eSFCallEvnt;
        }

        /// <summary>
        /// Records the call event reported to the listener for this call.
        /// </summary>
        public void setCallEvent(ZaldaLin.SFCallEvents f_eSFCallEvnt)
        {
            m_eSFCallEvnt = f_eSFCallEvnt;
        }
    }
}
