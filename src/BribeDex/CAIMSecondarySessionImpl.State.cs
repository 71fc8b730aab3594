using System;
using AccCoreLib;
using SyveDorDefs;
using RalteRia;

namespace BribeDex
{
    public partial class CAIMSecondarySessionImpl
    {
        /// <summary>
        /// Maps the SDK state of the session to the call state the adapter is sent:
        /// a proposal received or sent, or connecting: ringing;
        /// online: active (resumed after hold), and the call counts as accepted;
        /// paused: hold;
        /// offline: ended once accepted; before that rejected if incoming, ended if outgoing;
        /// any other state: failed, and the listener is told the call failed.
        /// </summary>
        public void setCallState(AccSecondarySessionState f_eSecondaryState)
        {
            writeToLog("BribeDex::CAIMSecondarySessionImpl::setCallState", "Start", m_lCallIdentifier);

            switch (f_eSecondaryState)
            {
                case AccSecondarySessionState.AccSecondarySessionState_ReceivedProposal:
                case AccSecondarySessionState.AccSecondarySessionState_SentProposal:
                case AccSecondarySessionState.AccSecondarySessionState_Connecting:
                    m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Ringing;
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_Online:
                    if (AIMSecondarySessionStates.AIMSecondarySessionState_Hold == m_eCurrentCallState)
                    {
                        m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Resumed;
                    }
                    else
                    {
                        m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Active;
                    }
                    m_boCallAccepted = true;
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_Paused:
                    m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Hold;
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_Offline:
                    if (m_boCallAccepted)
                    {
                        m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Ended;
                    }
                    else if (AIMCallDirection.CALL_INCOMING == m_eCallDirection)
                    {
                        m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Rejected;
                    }
                    else
                    {
                        m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Ended;
                    }
                    break;

                default:
                    m_eCurrentCallState = AIMSecondarySessionStates.AIMSecondarySessionState_Failed;
                    writeToLog("BribeDex::CAIMSecondarySessionImpl::setCallState",
                                string.Format("State not handled: {0}", f_eSecondaryState),
                                m_lCallIdentifier);
                    informPluginThatCallFailed();
                    break;
            }

            writeToLog("BribeDex::CAIMSecondarySessionImpl::setCallState",
                        string.Format("Setting state as {0}", m_eCurrentCallState),
                        m_lCallIdentifier);
            writeToLog("BribeDex::CAIMSecondarySessionImpl::setCallState", "End", m_lCallIdentifier);
        }

        /// <summary>
        /// Every entry carries the call identifier. Nothing is written while the shared log manager
        /// is null or a string is null.
        /// </summary>
        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage, int f_lCallIdentifier)
        {
            if ((null != ms_hLogManager) &&
                (null != f_hStrFuncnName) &&
                (null != f_hStrMessage))
            {
                ms_hLogManager.writeLog(LogTypes.LOG_TYPE_INFO,
                                        string.Format("Call - {0} {1}: {2}", f_lCallIdentifier, f_hStrFuncnName, f_hStrMessage));
            }
        }
    }
}
