namespace DalveRel
{
    using System;
    using ZaldaLin;
    using RalteRia;

    public partial class CAIMCallImpl
    {
        /// <summary>
        /// Seconds since the epoch when the call object was created (_time64), set before the
        /// constructor body runs.
        /// </summary>
        private long m_callTime = Module1._time64(0);

        /// <summary>
        /// The plug-in has no command of its own for an answer from the headset, so this posts the
        /// same accept as acceptCall.
        /// </summary>
        public virtual bool acceptCallOnOffHook()
        {
            writeToLog("DalveRel::CAIMCallImpl::acceptCallOnOffHook", "Start", m_lCallIdentifier);
            bool boStatus = acceptCall();
            writeToLog("DalveRel::CAIMCallImpl::acceptCallOnOffHook", "End", m_lCallIdentifier);
            return boStatus;
        }

        /// <summary>
        /// AIM calls cannot be held; nothing is sent.
        /// </summary>
        public virtual void holdCallOnOffHook()
        {
            holdCall();
        }

        public virtual CallState getCallState()
        {
            return m_eCallState;
        }

        public virtual SFCallEvents getCallDirection()
        {
            return m_eCallDirection;
        }

        public virtual long getCallTime()
        {
            return m_callTime;
        }

        /// <summary>
        /// Hold goes through hold(true), which AIM does not support, so this returns false.
        /// </summary>
        public virtual bool holdCall()
        {
            writeToLog("DalveRel::CAIMCallImpl::holdCall", "Hold not supported", m_lCallIdentifier);
            return hold(true);
        }

        public virtual bool resumeCall()
        {
            writeToLog("DalveRel::CAIMCallImpl::resumeCall", "Resume not supported", m_lCallIdentifier);
            return hold(false);
        }

        /// <summary>
        /// Every entry carries the call identifier, e.g. "Call - 3 DalveRel::CAIMCallImpl::acceptCall: Start".
        /// Nothing is written while the shared log manager is null or a string is null.
        /// </summary>
        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage, int f_lCallIdentifier)
        {
            if ((null != m_hLogManager) &&
                (null != f_hStrFuncnName) &&
                (null != f_hStrMessage))
            {
                string hStrLogMessage = String.Format("Call - {0} {1}: {2}", f_lCallIdentifier, f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.LOG_TYPE_INFO, hStrLogMessage);
            }
        }
    }
}
