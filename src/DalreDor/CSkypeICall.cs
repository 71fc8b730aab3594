/*
 * Wraps one Skype call object with an integer ID supplied by the caller, and logs through the call
 * listener passed at construction. setSkypeICall stores both values, and getCallID returns the
 * stored ID, not the Skype object's own Id, which is read only for logging.
 */
using System;
using SKYPE4COMLib;

namespace DalreDor
{
    public class CSkypeICall : IDisposable
    {
        private SKYPE4COMLib.Call m_hSkypeCall;

        private int m_lSkypeCallID;
        private ICallListener m_hCallListener;

        public CSkypeICall(Object f_hSFCallEventListener)
        {
            // The constructor takes an Object and casts it, so an argument that does not implement
            // ICallListener throws InvalidCastException here.
            m_hCallListener = (ICallListener)f_hSFCallEventListener;
            m_hSkypeCall = null;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public SKYPE4COMLib.Call getSkypeICall()
        {
            return m_hSkypeCall;
        }

        public void setSkypeICall(SKYPE4COMLib.Call f_hSkypeCall, int f_lCallID, int f_lConferenceID)
        {
            m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, "\t SF \t CSkypeICall::setSkypeICall \t Adding new call in list Start");

            // A null call is only logged and is still stored below.
            if(null == f_hSkypeCall)
            {
                m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, "\t SF \t CSkypeICall::setSkypeICall \t Skype Call from argument is null");
            }

            m_lSkypeCallID = f_lCallID;
            m_hSkypeCall = f_hSkypeCall;
            // Reading Id on a null or unusable call throws; the catch logs the message, so the ID
            // and reference stay stored.
            try
            {
                m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, "\t SF \t CSkypeICall::setSkypeICall \t *****Testing Checking call ID*****");
                int iCurrenCallID = m_hSkypeCall.Id;
                m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, "\t SF \t CSkypeICall::setSkypeICall \t Adding new call with id = " + iCurrenCallID);
            }
            catch(Exception ex)
            {
                m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, "\t SF \t CSkypeICall::setSkypeICall \t ******Exception pointer is not valid******");
                m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, ex.Message);
            }
            
            m_hCallListener.writeLog(ZaldaLin.LogTypes.LOGINFO, "\t SF \t CSkypeICall::setSkypeICall \t Adding new call in list End");
        }

        /// <summary>
        /// Returns the f_lCallID given to setSkypeICall, or 0 if that was never called.
        /// </summary>
        public int getCallID()
        {
            return m_lSkypeCallID;
        }
    }
}
