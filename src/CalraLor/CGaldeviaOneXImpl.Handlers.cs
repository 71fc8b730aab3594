using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using ZaldaLin;
using M5NS = BrimeFen;
using SNApplogManager = RalteRia;
using SFAdapterInterface;
using GaldeviaOneXDefines;
using GaldeviaOneXMessageClasses;

namespace CalraLor
{
    public partial class CGaldeviaOneXImpl
    {
        #region Local Variables
        /// <summary>
        /// Wait between two connection attempts while one-X is not running.
        /// </summary>
        private const int ONEX_POLL_INTERVAL = 3000;
        #endregion //Local Variables

        #region ISFINTERFACE_IMPLEMENTATION
        public virtual SF_ERROR getLastError()
        {
            return m_eSFError;
        }

        /// <summary>
        /// Redial is supported: it places the last call again. redial() itself returns false while
        /// no call has been placed yet.
        /// </summary>
        public virtual bool isRedialNotSupported()
        {
            return false;
        }

        /// <summary>
        /// What one-X can do is fixed by its API, so the capabilities passed in are ignored.
        /// </summary>
        public virtual void setCapabilities(int f_nSFCaps)
        {
            writeToLog("setCapabilities()", String.Format("Ignored: {0}", f_nSFCaps));
        }
        #endregion //ISFINTERFACE_IMPLEMENTATION

        #region Housekeeping functions
        /// <summary>
        /// Writes "function: message" to the adapter's log. Nothing is written before the log
        /// manager exists, after releaseResources() has released it, or for a null argument.
        /// </summary>
        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            SNApplogManager.CLogManager hLogManager = m_hLogManager;

            if((null == hLogManager) || (null == f_hStrFuncnName) || (null == f_hStrMessage))
            {
                return;
            }

            hLogManager.writeLog(SNApplogManager.LogTypes.LOG_INFO, String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
        }

        /// <summary>
        /// one-X counts as installed when its settings key holds an install path. The signal
        /// protocol (0 SIP, 1 H.323) is kept as text. The 32-bit registry view is tried when the
        /// default view has no key.
        /// </summary>
        private void checkIfOneXIsInstalled()
        {
            RegistryKey hRegKey = null;
            RegistryKey hBaseKey = null;
            object hObjValue = null;

            writeToLog("checkIfOneXIsInstalled()", "Start");

            m_boOneXInstalled = false;
            m_hStrOneXInstallationPath = null;
            m_hStrOneXSignalProtocol = null;

            try
            {
                hRegKey = Registry.LocalMachine.OpenSubKey(COneXAdapterDefines.ONEX_INSTALLED_REGISTRY_KEY, false);
                if(null == hRegKey)
                {
                    try
                    {
                        hBaseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                        hRegKey = hBaseKey.OpenSubKey(COneXAdapterDefines.ONEX_INSTALLED_REGISTRY_KEY, false);
                    }
                    catch(Exception hEx)
                    {
                        writeToLog("checkIfOneXIsInstalled()", String.Format("32-bit view: {0}", hEx.Message));
                    }
                }

                if(null == hRegKey)
                {
                    writeToLog("checkIfOneXIsInstalled()", "One-X settings key not found");
                }
                else
                {
                    hObjValue = hRegKey.GetValue(COneXAdapterDefines.ONEX_INSTALL_PATH_REGKEY_NAME);
                    if(null != hObjValue)
                    {
                        m_hStrOneXInstallationPath = hObjValue.ToString();
                    }

                    // SignalProtocol may be stored as a number or as text; both compare as text.
                    hObjValue = hRegKey.GetValue(COneXAdapterDefines.ONEX_SIGNAL_PROTOCOL_REGKEY_NAME);
                    if(null != hObjValue)
                    {
                        m_hStrOneXSignalProtocol = hObjValue.ToString();
                    }

                    m_boOneXInstalled = !string.IsNullOrEmpty(m_hStrOneXInstallationPath);
                }
            }
            catch(Exception hEx)
            {
                writeToLog("checkIfOneXIsInstalled()", String.Format("Error: {0}", hEx.Message));
                m_boOneXInstalled = false;
            }
            finally
            {
                if(null != hRegKey)
                {
                    hRegKey.Close();
                }
                if(null != hBaseKey)
                {
                    hBaseKey.Close();
                }
            }

            writeToLog("checkIfOneXIsInstalled()", String.Format("Installed: {0}, Path: {1}, Protocol: {2}",
                m_boOneXInstalled, m_hStrOneXInstallationPath,
                isProtocolSIP() ? "SIP" : (isProtocolH323() ? "H.323" : "unknown")));
            writeToLog("checkIfOneXIsInstalled()", "End");
        }

        /// <summary>
        /// Runs on its own thread while one-X is not running: every ONEX_POLL_INTERVAL ms it tries
        /// the TCP connection, until a socket is connected. A connection posts ONEX_RUNNING, and
        /// the window thread then starts listening and registers. The thread clears its handle when it ends, so the next lost
        /// connection can start polling again.
        /// </summary>
        private void pollForOneXThreadFuncn()
        {
            Socket hSocket = null;

            writeToLog("pollForOneXThreadFuncn()", "Start");
            try
            {
                while(!ms_boOneXRunning)
                {
                    // connect() starts polling right after a connection it made itself, before the
                    // window thread has handled ONEX_RUNNING; a connected socket is not replaced.
                    hSocket = m_hListenerSocket;
                    if((null != hSocket) && (hSocket.Connected))
                    {
                        writeToLog("pollForOneXThreadFuncn()", "Connected to one-X");
                        break;
                    }

                    Thread.Sleep(ONEX_POLL_INTERVAL);

                    if(ms_boOneXRunning)
                    {
                        break;
                    }

                    establishTCPConnection();
                }
            }
            catch(ThreadAbortException hExcep)
            {
                writeToLog("pollForOneXThreadFuncn()", String.Format("Stopped: {0}", hExcep.Message));
            }
            finally
            {
                // A thread started after this one was stopped keeps its handle.
                if(Thread.CurrentThread == m_hPollingForOneXThread)
                {
                    m_hPollingForOneXThread = null;
                }
                writeToLog("pollForOneXThreadFuncn()", "End");
            }
        }

        /// <summary>
        /// The connection to one-X is lost or one-X asked to shut down. The socket is closed (the
        /// field is cleared first, so a new connection is made for the next attempt), listening
        /// stops, every call is ended towards the application and dropped, and the application is
        /// told the softphone is offline if it was told it was online.
        /// </summary>
        private void informAMOneXLoggedOut()
        {
            Socket hLostSocket = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;
            bool boWasRegistered = false;

            writeToLog("informAMOneXLoggedOut()", "Start");

            hLostSocket = m_hListenerSocket;
            m_hListenerSocket = null;
            if(null != hLostSocket)
            {
                try
                {
                    hLostSocket.Close();
                }
                catch(Exception hEx)
                {
                    writeToLog("informAMOneXLoggedOut()", String.Format("Close: {0}", hEx.Message));
                }
            }
            stopListening();

            if(null != m_hlstCallList)
            {
                // Each call leaves the list before the application hears of it. The call objects
                // are not disposed, since the application may still hold them.
                while(m_hlstCallList.Count > 0)
                {
                    hOneXCall = m_hlstCallList[0];
                    m_hlstCallList.RemoveAt(0);
                    hOneXCall.setCallState(CallState.CALL_ENDED_STATE);
                    writeToLog("informAMOneXLoggedOut()", String.Format("Notifying AppManager = CALL_ENDED: {0}", hOneXCall.getConnectionID()));
                    informAMOfCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hOneXCall);
                }
            }

            boWasRegistered = !string.IsNullOrEmpty(m_hStrClientId);
            m_hStrClientId = null;
            m_hStrHookSwitchReqID = String.Empty;
            m_boMuteState = false;

            if(boWasRegistered)
            {
                writeToLog("informAMOneXLoggedOut()", "Notifying AppManager = SF_OFFLINE");
                informAMOfSFEvent(SFEvents.SF_OFFLINE);
            }

            writeToLog("informAMOneXLoggedOut()", "End");
        }

        /// <summary>
        /// Sends CreateSessionRequest for the number given. An empty number asks one-X to go off
        /// hook; the request ID of that request is kept in m_hStrHookSwitchReqID so its response
        /// can be told apart from a redial. A number is kept as the last number placed.
        /// </summary>
        private void placeACall(string f_hStrCallTo)
        {
            CCreateSessionRequest hCreateSessionReq = null;
            string hStrRequestID = null;
            string hString = null;

            writeToLog("placeACall()", "Start");

            if((null == m_hListenerSocket) || string.IsNullOrEmpty(m_hStrClientId))
            {
                writeToLog("placeACall()", "Ending as HeadSetup is not registered with one-X");
                return;
            }

            hStrRequestID = getNextRequestID();

            hCreateSessionReq = new CCreateSessionRequest();
            hCreateSessionReq.setClientID(m_hStrClientId);
            hCreateSessionReq.setRequestID(hStrRequestID);
            hCreateSessionReq.setCallerName(f_hStrCallTo);

            if(string.IsNullOrEmpty(f_hStrCallTo))
            {
                m_hStrHookSwitchReqID = hStrRequestID;
            }
            else
            {
                m_hStrLastCallPlacedTo = f_hStrCallTo;
            }

            hString = "";
            CGaldeviaOneXUtilities.sendObject(m_hListenerSocket, hCreateSessionReq, typeof(CCreateSessionRequest), ref hString);
            hCreateSessionReq.Dispose();

            writeToLog("placeACall()", hString);
            writeToLog("placeACall()", "End");
        }

        /// <summary>
        /// Reads one received element into an object of the message class given. An element whose
        /// root name or namespace does not match the class gives null.
        /// </summary>
        private object deserializeMessage(string f_hStrMessage, Type f_hMessageType)
        {
            MemoryStream hMemStream = null;
            XmlReader hXmlReader = null;
            XmlReaderSettings hReaderSettings = null;
            XmlSerializer hSerializer = null;
            object hObject = null;

            try
            {
                hMemStream = prepareForDeserialization(f_hStrMessage);

                // As in getMessageElementName, no DTD or external entity is processed.
                hReaderSettings = new XmlReaderSettings();
                hReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
                hReaderSettings.XmlResolver = null;
                hXmlReader = XmlReader.Create(hMemStream, hReaderSettings);

                hSerializer = new XmlSerializer(f_hMessageType);
                hObject = hSerializer.Deserialize(hXmlReader);
            }
            catch(Exception hEx)
            {
                writeToLog("deserializeMessage()", String.Format("Error: {0}", hEx.Message));
                hObject = null;
            }
            finally
            {
                if(null != hXmlReader)
                {
                    hXmlReader.Close();
                }
                if(null != hMemStream)
                {
                    hMemStream.Dispose();
                }
            }
            return hObject;
        }

        /// <summary>
        /// Tells the application that the softphone went online or offline. With no listener the
        /// event is dropped.
        /// </summary>
        private void informAMOfSFEvent(SFEvents f_eSFEvent)
        {
            ISFEventListener hSFEventListener = null;

            hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if(null == hSFEventListener)
            {
                writeToLog("informAMOfSFEvent()", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleSFEvents(f_eSFEvent, ms_hStrSoftPhoneID);
        }

        /// <summary>
        /// The conference entry itself: a conference call with this conference ID and no
        /// connection ID of its own. Calls that joined the conference keep their connection ID and
        /// are not matched.
        /// </summary>
        private M5NS.CGaldeviaOneXCallImpl getConferenceOfThisConfID(string f_hStrConfID)
        {
            M5NS.CGaldeviaOneXCallImpl hCallObject = null;

            if(string.IsNullOrEmpty(f_hStrConfID))
            {
                return null;
            }

            hCallObject = getConfCallOfThisConfID(f_hStrConfID);
            if((null != hCallObject) && string.IsNullOrEmpty(hCallObject.getConnectionID()))
            {
                return hCallObject;
            }

            foreach(M5NS.CGaldeviaOneXCallImpl hCall in m_hlstCallList)
            {
                if(hCall.isConferenceCall() && string.IsNullOrEmpty(hCall.getConnectionID())
                    && (0 == string.Compare(f_hStrConfID, hCall.getConferenceID())))
                {
                    return hCall;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a call for a new session, unless its connection is listed already, and tells
        /// the application. The call rings until it is established.
        /// </summary>
        private void newSessionCall(string f_hStrFuncnName, string f_hStrConnecnID, bool f_boIncomingCall)
        {
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            if(string.IsNullOrEmpty(f_hStrConnecnID))
            {
                writeToLog(f_hStrFuncnName, "Ending as the session has no connection ID");
                return;
            }

            if(null != getCallOfThisConnecnID(f_hStrConnecnID))
            {
                writeToLog(f_hStrFuncnName, String.Format("Call {0} already listed", f_hStrConnecnID));
                return;
            }

            hOneXCall = createCallObject(f_hStrConnecnID, m_hStrClientId, f_boIncomingCall, false, null);
            hOneXCall.setCallState(CallState.CALL_RINGING_STATE);

            if(f_boIncomingCall)
            {
                writeToLog(f_hStrFuncnName, "Notifying AppManager = CALL_INCOMING");
                informAMOfCallEvent(SFCallEvents.CALL_INCOMING, hOneXCall);
            }
            else
            {
                writeToLog(f_hStrFuncnName, "Notifying AppManager = CALL_OUTGOING");
                informAMOfCallEvent(SFCallEvents.CALL_OUTGOING, hOneXCall);
            }
        }

        /// <summary>
        /// Sets the final state of a call, tells the application and drops the call from the list.
        /// </summary>
        private void releaseCall(string f_hStrFuncnName, M5NS.CGaldeviaOneXCallImpl f_hOneXCall, CallState f_eCallState, SFCallEvents f_eCallEvent)
        {
            // The state is set first, so the listener reads the final state from the call it is given.
            f_hOneXCall.setCallState(f_eCallState);
            writeToLog(f_hStrFuncnName, String.Format("Notifying AppManager = {0}", f_eCallEvent));
            informAMOfCallEvent(f_eCallEvent, f_hOneXCall);
            callEnded(f_hOneXCall.getConnectionID());
        }
        #endregion //Housekeeping functions

        #region Message handlers
        /// <summary>
        /// RegisterApplicationResponse: on success the client ID one-X gave is kept for every later
        /// request, and the application is told the softphone is online.
        /// </summary>
        private void handleRegistrnResponse(string f_hStrMessage)
        {
            CRegisterApplicationResponse hResponse = null;

            writeToLog("handleRegistrnResponse()", "Start");
            hResponse = deserializeMessage(f_hStrMessage, typeof(CRegisterApplicationResponse)) as CRegisterApplicationResponse;
            if(null == hResponse)
            {
                return;
            }

            if(!hResponse.requestSucceeded())
            {
                writeToLog("handleRegistrnResponse()", String.Format("Registration failed: {0} {1}", hResponse.m_hStrStatusCode, hResponse.m_hStrReason));
                hResponse.Dispose();
                return;
            }

            m_hStrClientId = hResponse.m_hStrClientId;
            writeToLog("handleRegistrnResponse()", String.Format("Registered, Client ID: {0}", m_hStrClientId));
            hResponse.Dispose();

            writeToLog("handleRegistrnResponse()", "Notifying AppManager = SF_ONLINE");
            informAMOfSFEvent(SFEvents.SF_ONLINE);
            writeToLog("handleRegistrnResponse()", "End");
        }

        /// <summary>
        /// IncomingSessionEvent: an audio call rings in. Other media are ignored.
        /// </summary>
        private void handleIncomingCall(string f_hStrMessage)
        {
            CIncomingSessionEvent hEvent = null;

            writeToLog("handleIncomingCall()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CIncomingSessionEvent)) as CIncomingSessionEvent;
            if(null == hEvent)
            {
                return;
            }

            if(!hEvent.isAudioCall())
            {
                writeToLog("handleIncomingCall()", String.Format("Ignoring {0} session {1}", hEvent.m_hStrMediaType, hEvent.m_hStrConnectionId));
            }
            else
            {
                newSessionCall("handleIncomingCall()", hEvent.m_hStrConnectionId, true);
            }
            hEvent.Dispose();
            writeToLog("handleIncomingCall()", "End");
        }

        /// <summary>
        /// AcceptSessionResponse: the call was made active when the request went out; the outcome
        /// is logged.
        /// </summary>
        private void handleAcceptCallResp(string f_hStrMessage)
        {
            CAcceptSessionResponse hResponse = null;

            hResponse = deserializeMessage(f_hStrMessage, typeof(CAcceptSessionResponse)) as CAcceptSessionResponse;
            if(null == hResponse)
            {
                return;
            }

            if(hResponse.requestSucceeded())
            {
                writeToLog("handleAcceptCallResp()", String.Format("Call {0} accepted", hResponse.m_hStrConnectionID));
            }
            else
            {
                writeToLog("handleAcceptCallResp()", String.Format("Accepting call {0} failed: {1} {2}", hResponse.m_hStrConnectionID, hResponse.m_hStrStatusCode, hResponse.m_hStrReason));
            }
            hResponse.Dispose();
        }

        /// <summary>
        /// SessionEndedEvent: the call is over. An incoming call that ends unanswered is missed,
        /// an outgoing call that ends before it was answered is cancelled; either way the call is
        /// dropped.
        /// </summary>
        private void handleCallEndedEvent(string f_hStrMessage)
        {
            CSessionEndedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;
            bool boRinging = false;

            writeToLog("handleCallEndedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CSessionEndedEvent)) as CSessionEndedEvent;
            if(null == hEvent)
            {
                return;
            }

            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleCallEndedEvent()", String.Format("Ending as call {0} is not in list", hEvent.m_hStrConnectionId));
                hEvent.Dispose();
                return;
            }

            boRinging = (CallState.CALL_RINGING_STATE == hOneXCall.getCallState());
            if(boRinging && (SFCallEvents.SFCallOutbound == hOneXCall.getCallDirection()))
            {
                releaseCall("handleCallEndedEvent()", hOneXCall, CallState.CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_CANCELED);
            }
            else if(hEvent.m_boMissedCall || boRinging)
            {
                releaseCall("handleCallEndedEvent()", hOneXCall, CallState.CALL_MISSED_STATE, SFCallEvents.SFCALLEVENT_CALL_ENDED);
            }
            else
            {
                releaseCall("handleCallEndedEvent()", hOneXCall, CallState.CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_ENDED);
            }

            // Mute does not outlive the last call.
            if(0 == m_hlstCallList.Count)
            {
                m_boMuteState = false;
            }
            hEvent.Dispose();
            writeToLog("handleCallEndedEvent()", "End");
        }

        /// <summary>
        /// EndSessionResponse: the call ends through the SessionEndedEvent that follows; the
        /// outcome is logged.
        /// </summary>
        private void handleEndSessionResp(string f_hStrMessage)
        {
            CEndSessionResponse hResponse = null;

            hResponse = deserializeMessage(f_hStrMessage, typeof(CEndSessionResponse)) as CEndSessionResponse;
            if(null == hResponse)
            {
                return;
            }

            if(hResponse.requestSucceeded())
            {
                writeToLog("handleEndSessionResp()", String.Format("Call {0} ending", hResponse.m_hStrConnectionId));
            }
            else
            {
                writeToLog("handleEndSessionResp()", String.Format("Ending call {0} failed: {1} {2}", hResponse.m_hStrConnectionId, hResponse.m_hStrStatusCode, hResponse.m_hStrReason));
            }
            hResponse.Dispose();
        }

        /// <summary>
        /// SessionCreatedEvent: a session started on one-X, by this adapter or from one-X itself
        /// (the adapter registers with session reflection). An audio session becomes a call in
        /// the direction one-X gives; a number dialled out is kept for redial.
        /// </summary>
        private void handleSessionCreatedEvent(string f_hStrMessage)
        {
            CSessionCreatedEvent hEvent = null;

            writeToLog("handleSessionCreatedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CSessionCreatedEvent)) as CSessionCreatedEvent;
            if(null == hEvent)
            {
                return;
            }

            if(!hEvent.isAudioCall())
            {
                writeToLog("handleSessionCreatedEvent()", String.Format("Ignoring {0} session {1}", hEvent.m_hStrMediaType, hEvent.m_hStrConnectionId));
            }
            else
            {
                if(hEvent.m_boOutgoing && !hEvent.isOffHookCall())
                {
                    m_hStrLastCallPlacedTo = hEvent.m_hStrRemoteAddress;
                }
                newSessionCall("handleSessionCreatedEvent()", hEvent.m_hStrConnectionId, !hEvent.m_boOutgoing);
            }
            hEvent.Dispose();
            writeToLog("handleSessionCreatedEvent()", "End");
        }

        /// <summary>
        /// EstablishedEvent: the call is connected. A call the headset answered is active
        /// already; any other call becomes active and the application is told.
        /// </summary>
        private void handleCallEstablished(string f_hStrMessage)
        {
            CEstablishedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            writeToLog("handleCallEstablished()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CEstablishedEvent)) as CEstablishedEvent;
            if(null == hEvent)
            {
                return;
            }

            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleCallEstablished()", String.Format("Ending as call {0} is not in list", hEvent.m_hStrConnectionId));
            }
            else if(CallState.CALL_ACTIVE_STATE == hOneXCall.getCallState())
            {
                writeToLog("handleCallEstablished()", String.Format("Call {0} already active", hEvent.m_hStrConnectionId));
            }
            else
            {
                hOneXCall.setCallState(CallState.CALL_ACTIVE_STATE);
                writeToLog("handleCallEstablished()", "Notifying AppManager = CALL_ACTIVE");
                informAMOfCallEvent(SFCallEvents.CALL_ACTIVE, hOneXCall);
            }
            hEvent.Dispose();
            writeToLog("handleCallEstablished()", "End");
        }

        /// <summary>
        /// HeldEvent: the call was put on hold in one-X.
        /// </summary>
        private void handleHeldEvent(string f_hStrMessage)
        {
            CHeldEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            hEvent = deserializeMessage(f_hStrMessage, typeof(CHeldEvent)) as CHeldEvent;
            if(null == hEvent)
            {
                return;
            }

            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleHeldEvent()", String.Format("Ending as call {0} is not in list", hEvent.m_hStrConnectionId));
            }
            else
            {
                hOneXCall.setCallState(CallState.CALL_HOLD_STATE);
                writeToLog("handleHeldEvent()", "Notifying AppManager = CALL_HOLD");
                informAMOfCallEvent(SFCallEvents.CALL_HOLD, hOneXCall);
            }
            hEvent.Dispose();
        }

        /// <summary>
        /// UnheldEvent: the held call was resumed in one-X and is active again.
        /// </summary>
        private void handleUnheldEvent(string f_hStrMessage)
        {
            CUnheldEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            hEvent = deserializeMessage(f_hStrMessage, typeof(CUnheldEvent)) as CUnheldEvent;
            if(null == hEvent)
            {
                return;
            }

            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleUnheldEvent()", String.Format("Ending as call {0} is not in list", hEvent.m_hStrConnectionId));
            }
            else
            {
                hOneXCall.setCallState(CallState.CALL_RESUMED_STATE);
                writeToLog("handleUnheldEvent()", "Notifying AppManager = CALL_ACTIVE");
                informAMOfCallEvent(SFCallEvents.CALL_ACTIVE, hOneXCall);
            }
            hEvent.Dispose();
        }

        /// <summary>
        /// CreateSessionResponse: the answer to placeACall. On success the session becomes an
        /// outgoing call (unless SessionCreatedEvent listed it first). A failed redial is reported
        /// to the application with no call; a failed off-hook request is only logged.
        /// </summary>
        private void handleCreateSessionResponse(string f_hStrMessage)
        {
            CCreateSessionResponse hResponse = null;
            bool boHookSwitchReq = false;

            writeToLog("handleCreateSessionResponse()", "Start");
            hResponse = deserializeMessage(f_hStrMessage, typeof(CCreateSessionResponse)) as CCreateSessionResponse;
            if(null == hResponse)
            {
                return;
            }

            boHookSwitchReq = (!string.IsNullOrEmpty(m_hStrHookSwitchReqID))
                && (0 == string.Compare(m_hStrHookSwitchReqID, hResponse.m_hStrRequestId));
            if(boHookSwitchReq)
            {
                m_hStrHookSwitchReqID = String.Empty;
            }

            if(hResponse.requestSucceeded())
            {
                if(!hResponse.isOffHookCall())
                {
                    m_hStrLastCallPlacedTo = hResponse.m_hStrCallPlacedTo;
                }
                newSessionCall("handleCreateSessionResponse()", hResponse.m_hStrConnectionId, false);
            }
            else if(boHookSwitchReq)
            {
                writeToLog("handleCreateSessionResponse()", String.Format("Going off hook failed: {0} {1}", hResponse.m_hStrStatusCode, hResponse.m_hStrReason));
            }
            else
            {
                writeToLog("handleCreateSessionResponse()", String.Format("Placing the call failed: {0} {1}", hResponse.m_hStrStatusCode, hResponse.m_hStrReason));
                writeToLog("handleCreateSessionResponse()", "Notifying AppManager = SF_REDIAL_FAILED_MESG");
                informAMOfCallEvent(SFCallEvents.SF_REDIAL_FAILED_MESG, null);
            }
            hResponse.Dispose();
            writeToLog("handleCreateSessionResponse()", "End");
        }

        /// <summary>
        /// FailedEvent: the call could not go on (busy, unreachable, ...). It fails and is dropped.
        /// </summary>
        private void handleFailedEvent(string f_hStrMessage)
        {
            CFailedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            writeToLog("handleFailedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CFailedEvent)) as CFailedEvent;
            if(null == hEvent)
            {
                return;
            }

            writeToLog("handleFailedEvent()", String.Format("Call {0}: {1} {2}", hEvent.m_hStrConnectionId, hEvent.m_hStrErrorCode, hEvent.m_hStrReason));
            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleFailedEvent()", "Ending as call is not in list");
            }
            else
            {
                releaseCall("handleFailedEvent()", hOneXCall, CallState.CALL_FAILED_STATE, SFCallEvents.SFCALLEVENT_CALL_FAILED);
            }
            hEvent.Dispose();
            writeToLog("handleFailedEvent()", "End");
        }

        /// <summary>
        /// SessionDeniedEvent: the session was turned down. An incoming call denied in one-X is
        /// rejected; an outgoing one failed. Either way it is dropped.
        /// </summary>
        private void handleSessionDeniedEvent(string f_hStrMessage)
        {
            CSessionDeniedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            writeToLog("handleSessionDeniedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CSessionDeniedEvent)) as CSessionDeniedEvent;
            if(null == hEvent)
            {
                return;
            }

            writeToLog("handleSessionDeniedEvent()", String.Format("Call {0}: denial code {1}", hEvent.m_hStrConnectionId, hEvent.m_hStrDenialCode));
            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleSessionDeniedEvent()", "Ending as call is not in list");
            }
            else if(SFCallEvents.SFCallInbound == hOneXCall.getCallDirection())
            {
                releaseCall("handleSessionDeniedEvent()", hOneXCall, CallState.CALL_REJECTED_STATE, SFCallEvents.SFCALLEVENT_CALL_REJECTED);
            }
            else
            {
                releaseCall("handleSessionDeniedEvent()", hOneXCall, CallState.CALL_FAILED_STATE, SFCallEvents.SFCALLEVENT_CALL_FAILED);
            }
            hEvent.Dispose();
            writeToLog("handleSessionDeniedEvent()", "End");
        }

        /// <summary>
        /// SessionUpdatedEvent: a conference ID joins the call to that conference, no conference ID
        /// takes it out of one. A number dialled on an outgoing call is kept for redial.
        /// </summary>
        private void handleSessionUpdatedEvent(string f_hStrMessage)
        {
            CSessionUpdatedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            writeToLog("handleSessionUpdatedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CSessionUpdatedEvent)) as CSessionUpdatedEvent;
            if(null == hEvent)
            {
                return;
            }

            hOneXCall = getCallOfThisConnecnID(hEvent.m_hStrConnectionId);
            if(null == hOneXCall)
            {
                writeToLog("handleSessionUpdatedEvent()", String.Format("Ending as call {0} is not in list", hEvent.m_hStrConnectionId));
                hEvent.Dispose();
                return;
            }

            if(!string.IsNullOrEmpty(hEvent.m_hStrConferenceId))
            {
                hOneXCall.callAddedToConference(hEvent.m_hStrConferenceId);
            }
            else if(hOneXCall.isConferenceCall())
            {
                hOneXCall.callRemovedFromConference(hOneXCall.getConferenceID());
            }

            if((SFCallEvents.SFCallOutbound == hOneXCall.getCallDirection()) && !string.IsNullOrEmpty(hEvent.m_hStrCallPlacedTo))
            {
                m_hStrLastCallPlacedTo = hEvent.m_hStrCallPlacedTo;
            }
            hEvent.Dispose();
            writeToLog("handleSessionUpdatedEvent()", "End");
        }

        /// <summary>
        /// ConferenceCreatedEvent: the conference gets an entry of its own (conference ID, no
        /// connection ID), active from the start. The application is told of it as an outgoing
        /// call that was answered.
        /// </summary>
        private void handleConfCreatedEvent(string f_hStrMessage)
        {
            CConferenceCreatedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hConfCall = null;

            writeToLog("handleConfCreatedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CConferenceCreatedEvent)) as CConferenceCreatedEvent;
            if(null == hEvent)
            {
                return;
            }

            if(string.IsNullOrEmpty(hEvent.m_hStrConferenceId))
            {
                writeToLog("handleConfCreatedEvent()", "Ending as the conference has no ID");
            }
            else if(null != getConferenceOfThisConfID(hEvent.m_hStrConferenceId))
            {
                writeToLog("handleConfCreatedEvent()", String.Format("Conference {0} already listed", hEvent.m_hStrConferenceId));
            }
            else
            {
                hConfCall = createCallObject(null, m_hStrClientId, false, true, hEvent.m_hStrConferenceId);
                writeToLog("handleConfCreatedEvent()", "Notifying AppManager = CALL_OUTGOING");
                informAMOfCallEvent(SFCallEvents.CALL_OUTGOING, hConfCall);
                hConfCall.setCallState(CallState.CALL_ACTIVE_STATE);
                writeToLog("handleConfCreatedEvent()", "Notifying AppManager = CALL_ACTIVE");
                informAMOfCallEvent(SFCallEvents.CALL_ACTIVE, hConfCall);
            }
            hEvent.Dispose();
            writeToLog("handleConfCreatedEvent()", "End");
        }

        /// <summary>
        /// ConferenceEndedEvent: the conference entry ends and is dropped; calls still in the
        /// conference leave it and go on as plain calls.
        /// </summary>
        private void handleConfEndedEvent(string f_hStrMessage)
        {
            CConferenceEndedEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hConfCall = null;

            writeToLog("handleConfEndedEvent()", "Start");
            hEvent = deserializeMessage(f_hStrMessage, typeof(CConferenceEndedEvent)) as CConferenceEndedEvent;
            if(null == hEvent)
            {
                return;
            }

            hConfCall = getConferenceOfThisConfID(hEvent.m_hStrConferenceId);
            if(null != hConfCall)
            {
                hConfCall.setCallState(CallState.CALL_ENDED_STATE);
                writeToLog("handleConfEndedEvent()", "Notifying AppManager = CALL_ENDED");
                informAMOfCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hConfCall);
            }

            foreach(M5NS.CGaldeviaOneXCallImpl hCall in m_hlstCallList)
            {
                if(hCall.isConferenceCall() && !string.IsNullOrEmpty(hCall.getConnectionID())
                    && (0 == string.Compare(hEvent.m_hStrConferenceId, hCall.getConferenceID())))
                {
                    hCall.callRemovedFromConference(hEvent.m_hStrConferenceId);
                }
            }
            conferenceCallEnded(hEvent.m_hStrConferenceId);

            if(0 == m_hlstCallList.Count)
            {
                m_boMuteState = false;
            }
            hEvent.Dispose();
            writeToLog("handleConfEndedEvent()", "End");
        }

        /// <summary>
        /// ConferenceHeldEvent: the conference was put on hold in one-X.
        /// </summary>
        private void handleConfHeldEvent(string f_hStrMessage)
        {
            CConferenceHeldEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hConfCall = null;

            hEvent = deserializeMessage(f_hStrMessage, typeof(CConferenceHeldEvent)) as CConferenceHeldEvent;
            if(null == hEvent)
            {
                return;
            }

            hConfCall = getConferenceOfThisConfID(hEvent.m_hStrConferenceId);
            if(null == hConfCall)
            {
                writeToLog("handleConfHeldEvent()", String.Format("Ending as conference {0} is not in list", hEvent.m_hStrConferenceId));
            }
            else
            {
                hConfCall.setCallState(CallState.CALL_HOLD_STATE);
                writeToLog("handleConfHeldEvent()", "Notifying AppManager = CALL_HOLD");
                informAMOfCallEvent(SFCallEvents.CALL_HOLD, hConfCall);
            }
            hEvent.Dispose();
        }

        /// <summary>
        /// ConferenceUnheldEvent: the held conference was resumed in one-X.
        /// </summary>
        private void handleConfUnheldEvent(string f_hStrMessage)
        {
            CConferenceUnheldEvent hEvent = null;
            M5NS.CGaldeviaOneXCallImpl hConfCall = null;

            hEvent = deserializeMessage(f_hStrMessage, typeof(CConferenceUnheldEvent)) as CConferenceUnheldEvent;
            if(null == hEvent)
            {
                return;
            }

            hConfCall = getConferenceOfThisConfID(hEvent.m_hStrConferenceId);
            if(null == hConfCall)
            {
                writeToLog("handleConfUnheldEvent()", String.Format("Ending as conference {0} is not in list", hEvent.m_hStrConferenceId));
            }
            else
            {
                hConfCall.setCallState(CallState.CALL_RESUMED_STATE);
                writeToLog("handleConfUnheldEvent()", "Notifying AppManager = CALL_ACTIVE");
                informAMOfCallEvent(SFCallEvents.CALL_ACTIVE, hConfCall);
            }
            hEvent.Dispose();
        }

        /// <summary>
        /// EndConferenceResponse: the conference ends through the ConferenceEndedEvent that
        /// follows; the outcome is logged.
        /// </summary>
        private void handleEndConfResponse(string f_hStrMessage)
        {
            CEndConferenceResponse hResponse = null;

            hResponse = deserializeMessage(f_hStrMessage, typeof(CEndConferenceResponse)) as CEndConferenceResponse;
            if(null == hResponse)
            {
                return;
            }

            if(0 == string.Compare(hResponse.m_hStrStatusCode, COneXAdapterDefines.ONEX_REQUEST_SUCCEEDED))
            {
                writeToLog("handleEndConfResponse()", "Conference ending");
            }
            else
            {
                writeToLog("handleEndConfResponse()", String.Format("Ending the conference failed: {0} {1}", hResponse.m_hStrStatusCode, hResponse.m_hStrReason));
            }
            hResponse.Dispose();
        }
        #endregion //Message handlers
    }
}
