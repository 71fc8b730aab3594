/*
 * Wraps one telephony call handle for a softphone. It turns accept, end, hold and resume requests
 * into Module1 line calls and tracks the outcome in a CallState field. Each line operation first
 * calls lineSetCallPrivilege on the handle, then the matching line function, and counts a return
 * above zero as success. Only on success is the state changed, so a failed request leaves the
 * previous state in place. rejectCall only records a state and never touches the line. Direction,
 * creation time and softphone ID are fixed in the constructor, and progress goes to the adapter's
 * log through writeToLog.
 */
using System;
using System.Collections.Generic;
using ZaldaLin;
using RalteRia;
using SeldeTo;

namespace DorraVik
{
	public class CGaldeviaCallImpl : ICall, IDisposable
	{
        private List<CGaldeviaCallImpl> m_hlstGaldeviaICall;

        private SFCallEvents        m_eSFCallEvnt;

        private bool                m_boRedialCall;

        private CallState           m_eCallState;

        private String              m_eSoftPhoneID;

        /// <summary>
        /// Every line operation unboxes this with a (uint) cast, so it must hold a boxed uint; any
        /// other type throws InvalidCastException at the cast, before the line function runs.
        /// </summary>
        private object              m_hGaldeviaCallObject;

        private CLogManager         m_hLogManager;

        private String              m_hStrSoftPhoneID;

        /// <summary>
        /// Whole seconds since the Unix epoch in UTC, taken once at construction and never updated,
        /// so it marks when this wrapper was created.
        /// </summary>
        private long                m_callTime;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="f_hStrSoftPhoneID">ID of the softphone owning the call.</param>
		/// <param name="f_hCallObj">Handle of the underlying call.</param>
        /// <param name="f_eSFCallEvnt">Outgoing Call or Incoming call</param>
		public CGaldeviaCallImpl(object f_hCallListener, String f_hStrSoftPhoneID, object f_hCallObj, SFCallEvents f_eSFCallEvnt)
        {
            // TotalSeconds is truncated by the long cast, e.g. 100.9 seconds after 1970-01-01
            // 00:00:00 UTC yields 100.
            m_callTime              = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // The call logs into the adapter's log.
            m_hLogManager           = AlbeLor.CGaldeviaImpl.getLogManager();
            // The log manager is assigned just above; writeToLog silently skips output while it is
            // null, so this Start entry depends on that order.
            writeToLog("DorraVik::CGaldeviaCallImpl::CGaldeviaCallImpl", "Start");
            m_hlstGaldeviaICall        = new List<CGaldeviaCallImpl>();
            m_eCallState            = CallState.CALL_STATE_NONE;          
            m_hStrSoftPhoneID       = f_hStrSoftPhoneID;
            m_hGaldeviaCallObject      = f_hCallObj;
            m_boRedialCall          = false;
            m_eSFCallEvnt           = f_eSFCallEvnt;
            writeToLog("DorraVik::CGaldeviaCallImpl::CGaldeviaCallImpl", "End");
        }

        public virtual bool acceptCall()
        {
            writeToLog("DorraVik::CGaldeviaCallImpl::acceptCall", "Start");
            Module1.lineSetCallPrivilege((uint)m_hGaldeviaCallObject, 4);
            // A return above zero is treated as answered; zero or a negative value counts as
            // failure and m_eCallState keeps its earlier value.
            if (Module1.lineAnswer((uint)m_hGaldeviaCallObject, 0, 0) > 0)
            {
              m_eCallState = CallState.CALL_STATE_ACCEPT;
  
              writeToLog("DorraVik::CGaldeviaCallImpl::acceptCall", "GALDEVIA ACCEPT CALL - Call Answered.                                 Hence Ending Function");
              writeToLog("DorraVik::CGaldeviaCallImpl::acceptCall", "End");
              return true;
            }
            else
            {
              writeToLog("DorraVik::CGaldeviaCallImpl::acceptCall", "GALDEVIA ACCEPT CALL - Call Answering Failed.        Hence Ending Function");
              return false;
            }
        }

        /// <summary>
		/// accepting call on off hook
		/// </summary>
		public virtual bool acceptCallOnOffHook()
        {
            return true;
        }
		/// <summary>
		/// hold call on off hook
		/// </summary>
		public virtual void holdCallOnOffHook()
        {
        }

        public virtual bool endCall()
        {
            writeToLog("DorraVik::CGaldeviaCallImpl::endCall", "Start");
            Module1.lineSetCallPrivilege((uint)m_hGaldeviaCallObject, 4);
            // As in acceptCall, only a positive result from lineDrop moves the state to
            // CALL_STATE_END; otherwise the state is left as it was.
            if (Module1.lineDrop((uint)m_hGaldeviaCallObject, 0, 0) > 0)
            {
              m_eCallState = CallState.CALL_STATE_END;
              writeToLog("DorraVik::CGaldeviaCallImpl::endCall", "GALDEVIA END CALL - Call Ended.                                 Hence Ending Function");
              return true;
            }
            else
            {
              writeToLog("DorraVik::CGaldeviaCallImpl::endCall", "GALDEVIA END CALL - Call Ending Failed.                                 Hence Ending Function");
              return false;
            }
        }
        public virtual bool rejectCall()
        {
            writeToLog("DorraVik::CGaldeviaCallImpl::rejectCall", "Start");
            // No line function is called here, so the underlying call is not affected; the method
            // always reports success after recording the state.
            m_eCallState = CallState.CALL_STATE_REJECTED;
            writeToLog("DorraVik::CGaldeviaCallImpl::rejectCall", "Set the callstate to CALL_STATE_REJECTED");
            return true;
        }
        public virtual bool setVolume()
        {
            return false;
        } 
		public virtual string getSoftphoneID()
        {
            return m_hStrSoftPhoneID;
        } 
        public virtual bool holdCall()
        {
            writeToLog("DorraVik::CGaldeviaCallImpl::holdCall", "Start");

            Module1.lineSetCallPrivilege((uint)m_hGaldeviaCallObject, 4);
            // On success the state becomes CALL_STATE_HOLD, which resumeCall later turns back into
            // CALL_STATE_ACCEPT.
            if (Module1.lineHold((uint)m_hGaldeviaCallObject) > 0)
            {
                m_eCallState = CallState.CALL_STATE_HOLD;
                writeToLog("DorraVik::CGaldeviaCallImpl::holdCall", "GALDEVIA HOLD CALL - Call on hold .Ending Function");
                
                return true;
            }
            else
            {
                writeToLog("DorraVik::CGaldeviaCallImpl::holdCall", "GALDEVIA HOLD CALL - Call on hold Failed. Hence Ending Function");
                return false;
            }
        }

        public virtual bool resumeCall()
        {
            writeToLog("DorraVik::CGaldeviaCallImpl::resumeCall", "Start");

            Module1.lineSetCallPrivilege((uint)m_hGaldeviaCallObject, 4);
            if (Module1.lineUnhold((uint)m_hGaldeviaCallObject) > 0)
            {
                // Resuming reuses the accepted state, so a resumed call and a freshly answered one
                // cannot be told apart through getCallState.
                m_eCallState = CallState.CALL_STATE_ACCEPT;
                
                writeToLog("DorraVik::CGaldeviaCallImpl::resumeCall", "GALDEVIA RESUME CALL - Call resumed. Hence Ending Function");
                return true;
            }
            else
            {
                writeToLog("DorraVik::CGaldeviaCallImpl::resumeCall", "GALDEVIA RESUME CALL - Call Resume Failed. Hence Ending Function");
                return false;
            }
        }

        
        public virtual long getCallTime()
        {
            return m_callTime;
        }

        public virtual CallState getCallState()
        {
            return m_eCallState;
        }

        /// <summary>
        /// Incoming or outgoing, as given when the call was created.
        /// </summary>
        public virtual SFCallEvents getCallDirection()
        {
            return m_eSFCallEvnt;
        }

        public object getGaldeviaCallObject()
        {
            return m_hGaldeviaCallObject;
        }

        /// <summary>
        /// Overwrites the state directly, with no line call and no log entry, so any value set here
        /// is what getCallState returns until the next successful operation.
        /// </summary>
        public void setCallState(CallState f_eCallState)
        {
            m_eCallState = f_eCallState;
        }

        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // Output is dropped without error when the log manager or either argument is null.
            if(null != m_hLogManager)
                if (null != f_hStrFuncnName && null != f_hStrMessage)
                {
                    // For example, "endCall" and "Start" become "Call - endCall: Start".
                    String message = String.Format("Call - {0}: {1}", f_hStrFuncnName, f_hStrMessage);
                    m_hLogManager.writeLog(LogTypes.LOG_TYPE_FILE, message);
                }
        }

        #region IDisposable Members

        /// <summary>
        /// Does nothing in this class; it is virtual so a subclass can release its own resources
        /// when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to run a finalizer for this instance once Dispose
            // has been called.
            GC.SuppressFinalize(this);
        } 
        #endregion
	}
}
