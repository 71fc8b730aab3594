using System;
using SKYPE4COMLib;
using RalteRia;

namespace MivoMex
{
   public  class CSkypeICall : IDisposable
    {
        
            private Call m_hSkypeCall;
            private int m_lSkypeCallID;
            //event hendler object
            private ICallListener m_hCallListener;

            /// <summary>
            /// The cast throws if the argument is not an ICallListener. A null listener makes
            /// setSkypeICall throw at its first log write.
            /// </summary>
            public CSkypeICall(object f_hSFCallEventListener)
            {
                //the supplied object is the call event listener
                //used by this call wrapper for logging
                m_hCallListener = (ICallListener)f_hSFCallEventListener;

                //set skype managed call object null
                m_hSkypeCall = null;
            }

            public void Dispose()
    {
        this.Dispose( true );
        GC.SuppressFinalize( this );
    }

    protected virtual void Dispose( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
    {
        if ( disposing ) {
            ReleaseManaged();
        }
    }

    private void ReleaseManaged()
    {
    }

            /// <summary>
            /// This function returns managed skpye call 
            /// object which was created by SkypeAdapter Plugin for First and
            /// second party calls
            /// </summary>
            public Call getSkypeICall()
            {
                // This is null until setSkypeICall runs, or after it is given a null call.
                return m_hSkypeCall;
            }

            /// <summary>
            /// This function is used for first party and second party calls 
            /// it assigns the skype call object and its call id
            /// </summary>
            public void setSkypeICall(Call f_hSkypeCall, int f_lCallID, int f_lConferenceID)
            {
               
                Exception l_exception = null;
                m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, "\t SF \t CSkypeICall::setSkypeICall \t Adding new call in list Start");

                // A null call is only logged and is still stored below, so getSkypeICall can later
                // return null.
                if (null == f_hSkypeCall)
                {
                    m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, "\t SF \t CSkypeICall::setSkypeICall \t Skype Call from argument is null");
                }

                //assign skype call id 
                m_lSkypeCallID = f_lCallID;

                //assign skype call object
                m_hSkypeCall = f_hSkypeCall;

                try
                {
                    m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, "\t SF \t CSkypeICall::setSkypeICall \t *****Testing Checking call ID*****");
                    // The call object is only read here to confirm it responds. A null call or a
                    // failing COM object throws, and the catch only logs it, so this method never
                    // passes that failure on.
                    int l_nCallID = m_hSkypeCall.Id;
                    m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, "\t SF \t CSkypeICall::setSkypeICall \t Adding new call with id = " + l_nCallID.ToString());

                }
                catch (Exception ex)
                {
                    l_exception = ex;
                    m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, "\t SF \t CSkypeICall::setSkypeICall \t ******Exception pointer is not valid******");
                    m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, l_exception.Message);
                }
                m_hCallListener.writeLog(LogTypes.PeltezaLogLevelDetail, "\t SF \t CSkypeICall::setSkypeICall \t Adding new call in list End");    
            }
            /// <summary>
            /// This function returns call id of skype managed call
            /// object.
            /// </summary>
            public int getCallID()
            {
                // This is the id passed to setSkypeICall, not one read from the call object. It
                // stays 0 until setSkypeICall runs.
                return m_lSkypeCallID;
            }
    }
}
