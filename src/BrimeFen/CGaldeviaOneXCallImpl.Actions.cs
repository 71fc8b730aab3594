using System;
using ZaldaLin;
using System.Runtime.InteropServices;
using GaldeviaOneXMessageClasses;

namespace BrimeFen
{
    /// <summary>
    /// The call actions. Each one sends its request to one-X over the adapter's socket; one-X
    /// answers with a response and with events, which the adapter handles.
    /// </summary>
    public partial class CGaldeviaOneXCallImpl
    {
        #region "PRIVATE MEMBERS"
        /// <summary>
        /// Seconds since 1970-01-01 UTC when the call object was created.
        /// </summary>
        private long m_lCallTime = Module1._time64(0);
        #endregion

        #region "CALL ACTIONS"
        /// <summary>
        /// Answers the call: sends AcceptSessionRequest for its connection. The call counts as
        /// active as soon as the request is sent, so the application does not take it for a call
        /// still ringing; the EstablishedEvent that follows finds it active already.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool acceptCall()
        {
            return acceptSession("CGaldeviaOneXCallImpl::acceptCall()");
        }

        /// <summary>
        /// The headset went off hook on a ringing call: one-X has no request of its own for this,
        /// so the call is answered like acceptCall.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool acceptCallOnOffHook()
        {
            return acceptSession("CGaldeviaOneXCallImpl::acceptCallOnOffHook()");
        }

        /// <summary>
        /// one-X takes no hold request from this adapter, so nothing is sent.
        /// </summary>
        public virtual void holdCallOnOffHook()
        {
            writeToLog("CGaldeviaOneXCallImpl::holdCallOnOffHook()", "Ending as one-X takes no hold request");
        }

        /// <summary>
        /// Ends the call: a conference (an entry with a conference ID and no connection ID of its
        /// own) is ended with EndConferenceRequest, any other call with EndSessionRequest. The call
        /// stays in the adapter's list until one-X reports SessionEndedEvent or
        /// ConferenceEndedEvent, which tells the application.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool endCall()
        {
            CEndSessionRequest hEndSessionReq = null;
            CEndConferenceRequest hEndConfReq = null;
            string hStrRequestID = null;
            bool boSent = false;

            writeToLog("CGaldeviaOneXCallImpl::endCall()", "Start");

            hStrRequestID = getNextRequestID();
            if (null == hStrRequestID)
            {
                writeToLog("CGaldeviaOneXCallImpl::endCall()", "Ending as there is no adapter to number the request");
                return false;
            }

            if ((true == m_boConferenceCall) && (true == String.IsNullOrEmpty(m_hStrConnecnId)))
            {
                hEndConfReq = new CEndConferenceRequest();
                hEndConfReq.setClientID(m_hStrClientId);
                hEndConfReq.setRequestID(hStrRequestID);
                hEndConfReq.setConferenceID(m_hStrConferenceID);
                boSent = sendRequest("CGaldeviaOneXCallImpl::endCall()", hEndConfReq, typeof(CEndConferenceRequest));
                hEndConfReq.Dispose();
            }
            else
            {
                hEndSessionReq = new CEndSessionRequest();
                hEndSessionReq.setClientID(m_hStrClientId);
                hEndSessionReq.setRequestID(hStrRequestID);
                hEndSessionReq.setConnectionID(m_hStrConnecnId);
                boSent = sendRequest("CGaldeviaOneXCallImpl::endCall()", hEndSessionReq, typeof(CEndSessionRequest));
                hEndSessionReq.Dispose();
            }

            if (true == boSent)
            {
                setCallState(CallState.CALL_ENDED_STATE);
            }

            writeToLog("CGaldeviaOneXCallImpl::endCall()", "End");
            return boSent;
        }

        /// <summary>
        /// Rejects the ringing call: sends DenySessionRequest for its connection. The application
        /// removes a call it rejected, so the adapter drops it as well; a SessionEndedEvent that
        /// one-X sends for it later finds no call and is ignored.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool rejectCall()
        {
            CDenySessionRequest hDenySessionReq = null;
            string hStrRequestID = null;
            bool boSent = false;

            writeToLog("CGaldeviaOneXCallImpl::rejectCall()", "Start");

            hStrRequestID = getNextRequestID();
            if (null == hStrRequestID)
            {
                writeToLog("CGaldeviaOneXCallImpl::rejectCall()", "Ending as there is no adapter to number the request");
                return false;
            }

            hDenySessionReq = new CDenySessionRequest();
            hDenySessionReq.setClientID(m_hStrClientId);
            hDenySessionReq.setRequestID(hStrRequestID);
            hDenySessionReq.setConnectionID(m_hStrConnecnId);
            boSent = sendRequest("CGaldeviaOneXCallImpl::rejectCall()", hDenySessionReq, typeof(CDenySessionRequest));
            hDenySessionReq.Dispose();

            if (true == boSent)
            {
                setCallState(CallState.CALL_REJECTED_STATE);
                informAdapterCallEnded();
            }

            writeToLog("CGaldeviaOneXCallImpl::rejectCall()", "End");
            return boSent;
        }

        /// <summary>
        /// one-X takes no hold request from this adapter; the call is held from one-X itself, which
        /// reports HeldEvent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool holdCall()
        {
            writeToLog("CGaldeviaOneXCallImpl::holdCall()", "Ending as one-X takes no hold request");
            return false;
        }

        /// <summary>
        /// one-X takes no resume request from this adapter; the call is resumed from one-X itself,
        /// which reports UnheldEvent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool resumeCall()
        {
            writeToLog("CGaldeviaOneXCallImpl::resumeCall()", "Ending as one-X takes no resume request");
            return false;
        }

        public virtual CallState getCallState()
        {
            CallState eCallState;  //Output
            eCallState = m_eCallState;

            return (eCallState);
        }

        /// <summary>
        /// SFCallInbound or SFCallOutbound, fixed when the call object is created.
        /// </summary>
        public virtual SFCallEvents getCallDirection()
        {
            SFCallEvents eCallDirection;  //Output
            eCallDirection = m_eCallDirection;

            return (eCallDirection);
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC at which the call object was created.
        /// </summary>
        public virtual long getCallTime()
        {
            return (m_lCallTime);
        }
        #endregion

        #region "PRIVATE METHODS"
        /// <summary>
        /// Sends AcceptSessionRequest for this call's connection and marks the call active once it
        /// is sent.
        /// </summary>
        bool acceptSession(string f_hStrFuncnName)
        {
            CAcceptSessionRequest hAcceptSessionReq = null;
            string hStrRequestID = null;
            bool boSent = false;

            writeToLog(f_hStrFuncnName, "Start");

            hStrRequestID = getNextRequestID();
            if (null == hStrRequestID)
            {
                writeToLog(f_hStrFuncnName, "Ending as there is no adapter to number the request");
                return false;
            }

            hAcceptSessionReq = new CAcceptSessionRequest();
            hAcceptSessionReq.setClientID(m_hStrClientId);
            hAcceptSessionReq.setRequestID(hStrRequestID);
            hAcceptSessionReq.setConnectionID(m_hStrConnecnId);
            boSent = sendRequest(f_hStrFuncnName, hAcceptSessionReq, typeof(CAcceptSessionRequest));
            hAcceptSessionReq.Dispose();

            if (true == boSent)
            {
                setCallState(CallState.CALL_ACTIVE_STATE);
            }

            writeToLog(f_hStrFuncnName, "End");
            return boSent;
        }

        /// <summary>
        /// Serialises the request and sends it, zero-terminated, on the socket the call was created
        /// with. The outcome text of sendObject is logged.
        /// </summary>
        bool sendRequest(string f_hStrFuncnName, object f_hRequest, Type f_hRequestType)
        {
            string hStrMessage = "";
            bool boSent = false;

            boSent = CGaldeviaOneXUtilities.sendObject(m_hListenerSocket, f_hRequest, f_hRequestType, ref hStrMessage);
            writeToLog(f_hStrFuncnName, hStrMessage);

            return boSent;
        }

        /// <summary>
        /// The next request ID from the adapter, or null when the call was built without one.
        /// </summary>
        string getNextRequestID()
        {
            IGaldeviaOneXCallInterface hObjCallEventListener = null;

            hObjCallEventListener = m_hObjCallEventListener as IGaldeviaOneXCallInterface;
            if (null == hObjCallEventListener)
            {
                return null;
            }
            return hObjCallEventListener.getNextRequestID();
        }
        #endregion
    }
}
