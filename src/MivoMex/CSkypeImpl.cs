using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

using RalteRia;
using SFAdapterInterface;
using ZaldaLin;
using SKYPE4COMLib;

namespace MivoMex
{
    /// <summary>
    /// Adapter for the Skype client. It attaches to the client's Skype4COM object, follows its call
    /// status events with CSkypeCallImpl objects and tells the application through ISFEventListener.
    /// </summary>
    public class CSkypeImpl : ISFInterface, ICallListener, IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Get the current instance of the CSkypeImpl
        /// </summary>
        public static CSkypeImpl getInstance(object f_hSFEventListener, string f_hStrSoftPhoneID)
        {
            // Lazy singleton: only the first call's listener and softphone ID are used.
            if (null == ms_hActiveInstance)
            {
                ms_hActiveInstance = new CSkypeImpl(f_hSFEventListener, f_hStrSoftPhoneID);
            }
            return ms_hActiveInstance;
        }

        /// <summary>
        /// Dialling is not supported by this adapter: the headset has no number to give.
        /// </summary>
        /// <returns>Always false</returns>
        public virtual bool dial()
        {
            writeToLog("MivoMex::CSkypeImpl::dial", "Start");
            writeToLog("MivoMex::CSkypeImpl::dial", "End");
            return false;
        }

        /// <summary>
        /// Calls again the handle of the last outgoing call
        /// </summary>
        /// <param name="f_StrRedialUser">Out parameter: the handle called</param>
        /// <returns>true when Skype placed the call</returns>
        public virtual bool redial(ref string f_StrRedialUser)
        {
            writeToLog("MivoMex::CSkypeImpl::redial", "Start");
            bool boRetVal = false;
            f_StrRedialUser = (null == m_hStrLastDialledHandle) ? "" : m_hStrLastDialledHandle;

            if (false == isSkypeAttached())
            {
                writeToLog("MivoMex::CSkypeImpl::redial", "Ending as Skype is not attached");
            }
            else if (string.IsNullOrEmpty(m_hStrLastDialledHandle))
            {
                writeToLog("MivoMex::CSkypeImpl::redial", "Ending as no call was dialled yet");
            }
            else
            {
                try
                {
                    Call hSkypeCall = ((ISkype)m_hSkype).PlaceCall(m_hStrLastDialledHandle);
                    int nCallID = hSkypeCall.Id;
                    // The status event of the new call may already have created its call object.
                    CSkypeCallImpl hCallObj = getCallObjectOfThisID(nCallID);
                    if (null != hCallObj)
                    {
                        hCallObj.setCallDueToRedial(true);
                    }
                    else
                    {
                        m_nRedialCallID = nCallID;
                    }
                    writeToLog("MivoMex::CSkypeImpl::redial", "Placed call " + nCallID + " to " + m_hStrLastDialledHandle);
                    boRetVal = true;
                }
                catch (Exception ex)
                {
                    writeToLog("MivoMex::CSkypeImpl::redial", "PlaceCall failed: " + ex.Message);
                    setLastError(SF_ERROR.SF_CALL_ACTION_FAILED);
                }
            }

            writeToLog("MivoMex::CSkypeImpl::redial", "End");
            return boRetVal;
        }

        /// <summary>
        /// Creates the Skype client object if needed, subscribes to its events and attaches to it
        /// </summary>
        /// <returns>true when the attach request reached Skype</returns>
        public virtual bool connect()
        {
            writeToLog("MivoMex::CSkypeImpl::connect", "Start");
            bool boRetVal = false;

            try
            {
                if (null == m_hSkype)
                {
                    // The real client object on Windows, the program's own class with this ProgId
                    // under Mono.
                    m_hSkype = (Skype)Interaction.CreateObject("Skype4COM.Skype");
                    subscribeSkypeEvents();
                }

                // No wait: a client that asks its user to allow this program must not block the
                // application. The AttachmentStatus event tells the outcome.
                ((ISkype)m_hSkype).Attach(SKYPE_API_PROTOCOL, false);
                boRetVal = true;
                m_eSFError = SF_ERROR.SF_SUCCESS;

                // An attach that succeeded at once is taken as if its event had come.
                if (TAttachmentStatus.apiAttachSuccess == ((ISkype)m_hSkype).AttachmentStatus)
                {
                    onAttachmentStatusEvntRecvd(TAttachmentStatus.apiAttachSuccess);
                }
            }
            catch (Exception ex)
            {
                writeToLog("MivoMex::CSkypeImpl::connect", "Skype is not available: " + ex.Message);
                setLastError(SF_ERROR.SF_NOT_CONNECTED);
            }

            writeToLog("MivoMex::CSkypeImpl::connect", "End");
            return boRetVal;
        }

        /// <summary>
        /// Stops following Skype: its events are left, the call objects released without telling
        /// the application, and the client object let go
        /// </summary>
        /// <returns>Always true</returns>
        public virtual bool disconnect()
        {
            writeToLog("MivoMex::CSkypeImpl::disconnect", "Start");

            if (null != m_hSkype)
            {
                unsubscribeSkypeEvents();

                foreach (CSkypeCallImpl hCallObj in m_hlstCallList.ToArray())
                {
                    updateCallList(hCallObj, CallListManager.REMOVE_CALL_FROM_LIST);
                    hCallObj.Dispose();
                }

                if (Marshal.IsComObject(m_hSkype))
                {
                    Marshal.ReleaseComObject(m_hSkype);
                }
                m_hSkype = null;
            }

            m_boAttached = false;

            writeToLog("MivoMex::CSkypeImpl::disconnect", "End");
            return true;
        }

        /// <summary>
        /// Mutes or unmutes the Skype microphone
        /// </summary>
        /// <returns>true when Skype took the new state</returns>
        public virtual bool muteCall(bool f_bMuteStatus)
        {
            writeToLog("MivoMex::CSkypeImpl::muteCall", "Start");
            bool boRetVal = false;

            if (false == isSkypeAttached())
            {
                writeToLog("MivoMex::CSkypeImpl::muteCall", "Ending as Skype is not attached");
            }
            else
            {
                try
                {
                    ((ISkype)m_hSkype).Mute = f_bMuteStatus;
                    m_boMuteState = f_bMuteStatus;
                    boRetVal = true;
                }
                catch (Exception ex)
                {
                    writeToLog("MivoMex::CSkypeImpl::muteCall", "Mute failed: " + ex.Message);
                    setLastError(SF_ERROR.SF_CALL_ACTION_FAILED);
                }
            }

            writeToLog("MivoMex::CSkypeImpl::muteCall", "End");
            return boRetVal;
        }

        /// <summary>
        /// Call to get the ID value.
        /// </summary>
        /// <returns>The ID</returns>
        public virtual string getID()
        {
            return m_hStrSoftPhoneID;
        }

        public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
        {
            return false;
        }

        /// <summary>
        /// Returns the last error of the adapter
        /// </summary>
        public virtual SF_ERROR getLastError()
        {
            return m_eSFError;
        }

        /// <summary>
        /// Skype has no dial tone: going off hook while idle starts nothing. Ringing calls are
        /// answered through their call object.
        /// </summary>
        /// <returns>Always false</returns>
        public virtual bool offHook()
        {
            writeToLog("MivoMex::CSkypeImpl::offHook", "Start");
            writeToLog("MivoMex::CSkypeImpl::offHook", "End");
            return false;
        }

        /// <summary>
        /// Nothing to do on hook: calls are ended through their call object.
        /// </summary>
        public virtual bool onHook()
        {
            writeToLog("MivoMex::CSkypeImpl::onHook", "Start");
            return true;
        }

        /// <summary>
        /// The last mute state set here or reported by Skype's Mute event
        /// </summary>
        public virtual bool getMuteStatus()
        {
            return m_boMuteState;
        }

        public virtual bool isSupportedSoftphone()
        {
            return true;
        }

        public virtual int getVendorSoftphoneID()
        {
            return 0;
        }

        public virtual void setCapabilities(int f_nSFCaps)
        {
        }

        /// <summary>
        /// Redial is supported: the last outgoing handle is called again.
        /// </summary>
        public virtual bool isRedialNotSupported()
        {
            return false;
        }

        #endregion

        #region ICallListener

        /// <summary>
        /// Adds the call object to the call list, or removes it with its conference entry
        /// </summary>
        public void updateCallList(object f_hSkypeCallImpl, CallListManager f_eCallLstMgr)
        {
            CSkypeCallImpl hCallObj = f_hSkypeCallImpl as CSkypeCallImpl;
            if (null == hCallObj)
            {
                writeToLog("MivoMex::CSkypeImpl::updateCallList", "Ending as call object not found");
                return;
            }

            if (CallListManager.ADD_CALL_TO_LIST == f_eCallLstMgr)
            {
                if (false == m_hlstCallList.Contains(hCallObj))
                {
                    m_hlstCallList.Add(hCallObj);
                }
            }
            else
            {
                m_hlstCallList.Remove(hCallObj);
                foreach (KeyValuePair<int, CSkypeCallImpl> hConfCall in new List<KeyValuePair<int, CSkypeCallImpl>>(m_hdictConferenceCalls))
                {
                    if (hConfCall.Value == hCallObj)
                    {
                        m_hdictConferenceCalls.Remove(hConfCall.Key);
                    }
                }
            }
            writeToLog("MivoMex::CSkypeImpl::updateCallList", "Calls in list = " + m_hlstCallList.Count);
        }

        public void setLastError(SF_ERROR f_eSFErrors)
        {
            m_eSFError = f_eSFErrors;
        }

        /// <summary>
        /// The call objects' log lines go to this adapter's log.
        /// </summary>
        public void writeLog(LogTypes f_eLogType, string f_hStrLogMessage)
        {
            if (null != m_hLogManager && null != f_hStrLogMessage)
            {
                m_hLogManager.writeLog(f_eLogType, f_hStrLogMessage);
            }
        }

        #endregion

        #region Skype events

        /// <summary>
        /// Skype's answer to the attach: online when attached, offline when it went away
        /// </summary>
        void onAttachmentStatusEvntRecvd(TAttachmentStatus f_eStatus)
        {
            writeToLog("MivoMex::CSkypeImpl::onAttachmentStatusEvntRecvd", "Start: " + f_eStatus);

            switch (f_eStatus)
            {
                case TAttachmentStatus.apiAttachSuccess:
                    {
                        // The event and connect's own check may both report the same attach.
                        if (m_boAttached)
                        {
                            break;
                        }
                        m_boAttached = true;
                        m_eSFError = SF_ERROR.SF_SUCCESS;
                        try
                        {
                            m_boMuteState = ((ISkype)m_hSkype).Mute;
                        }
                        catch (Exception ex)
                        {
                            writeToLog("MivoMex::CSkypeImpl::onAttachmentStatusEvntRecvd", "Mute state not read: " + ex.Message);
                        }

                        writeToLog("MivoMex::CSkypeImpl::onAttachmentStatusEvntRecvd", "Notifying AppManager = SF_ONLINE");
                        notifyAMofSFEvent(SFEvents.SF_ONLINE);

                        // Calls that were already up when the adapter attached.
                        addActiveCalls();
                        break;
                    }
                case TAttachmentStatus.apiAttachAvailable:
                    {
                        // Skype started after an attach that found it missing: attach again.
                        try
                        {
                            ((ISkype)m_hSkype).Attach(SKYPE_API_PROTOCOL, false);
                        }
                        catch (Exception ex)
                        {
                            writeToLog("MivoMex::CSkypeImpl::onAttachmentStatusEvntRecvd", "Attach failed: " + ex.Message);
                        }
                        break;
                    }
                case TAttachmentStatus.apiAttachNotAvailable:
                case TAttachmentStatus.apiAttachRefused:
                    {
                        if (TAttachmentStatus.apiAttachRefused == f_eStatus)
                        {
                            setLastError(SF_ERROR.SF_NOT_CONNECTED);
                        }

                        // Offline is told only to an application that was told online.
                        if (m_boAttached)
                        {
                            m_boAttached = false;
                            // The calls end with the client.
                            foreach (CSkypeCallImpl hCallObj in m_hlstCallList.ToArray())
                            {
                                releaseCallObject(hCallObj, CallState.CALL_STATE_ENDED, SFCallEvents.SFCALLEVENT_CALL_ENDED);
                            }
                            writeToLog("MivoMex::CSkypeImpl::onAttachmentStatusEvntRecvd", "Notifying AppManager = SF_OFFLINE");
                            notifyAMofSFEvent(SFEvents.SF_OFFLINE);
                        }
                        break;
                    }
                default:
                    break;
            }

            writeToLog("MivoMex::CSkypeImpl::onAttachmentStatusEvntRecvd", "End");
        }

        /// <summary>
        /// A Skype call changed its status
        /// </summary>
        void onCallStatusEvntRecvd(Call f_hSkypeCall, TCallStatus f_eStatus)
        {
            writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "Start");

            if (null == f_hSkypeCall)
            {
                writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "Ending as Skype call is null");
                return;
            }

            int nCallID = 0;
            try
            {
                nCallID = f_hSkypeCall.Id;
            }
            catch (Exception ex)
            {
                writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "Ending as call id not read: " + ex.Message);
                return;
            }
            writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "Skype call " + nCallID + " status " + f_eStatus);

            CSkypeCallImpl hCallObj = getCallObjectOfThisID(nCallID);

            switch (f_eStatus)
            {
                case TCallStatus.clsUnplaced:
                case TCallStatus.clsRouting:
                case TCallStatus.clsEarlyMedia:
                case TCallStatus.clsRinging:
                    {
                        // An outgoing call passes several of these; only the first one makes the call.
                        if (null == hCallObj)
                        {
                            onNewCallEvntRecvd(f_hSkypeCall, nCallID);
                        }
                        break;
                    }
                case TCallStatus.clsInProgress:
                    {
                        // A call found already in progress (at attach) is made first.
                        if (null == hCallObj)
                        {
                            hCallObj = onNewCallEvntRecvd(f_hSkypeCall, nCallID);
                        }
                        if (null != hCallObj)
                        {
                            onCallInProgressEvntRecvd(hCallObj);
                        }
                        break;
                    }
                case TCallStatus.clsOnHold:
                case TCallStatus.clsLocalHold:
                case TCallStatus.clsRemoteHold:
                    {
                        // A call found already on hold was connected before.
                        if (null == hCallObj)
                        {
                            hCallObj = onNewCallEvntRecvd(f_hSkypeCall, nCallID);
                            if (null != hCallObj)
                            {
                                onCallInProgressEvntRecvd(hCallObj);
                            }
                        }
                        if (null != hCallObj)
                        {
                            onCallHeldEvntRecvd(hCallObj, TCallStatus.clsRemoteHold == f_eStatus);
                        }
                        break;
                    }
                case TCallStatus.clsFinished:
                case TCallStatus.clsCancelled:
                case TCallStatus.clsMissed:
                case TCallStatus.clsRefused:
                case TCallStatus.clsBusy:
                case TCallStatus.clsFailed:
                    {
                        if (null != hCallObj)
                        {
                            onCallEndedEvntRecvd(hCallObj, nCallID, f_eStatus);
                        }
                        else
                        {
                            writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "Call object not found");
                        }
                        break;
                    }
                default:
                    writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "Status not followed");
                    break;
            }

            writeToLog("MivoMex::CSkypeImpl::onCallStatusEvntRecvd", "End");
        }

        /// <summary>
        /// Skype's microphone mute changed
        /// </summary>
        void onMuteEvntRecvd(bool f_boMute)
        {
            // The listener has no mute event. The state is kept for getMuteStatus.
            m_boMuteState = f_boMute;
            writeToLog("MivoMex::CSkypeImpl::onMuteEvntRecvd", f_boMute ? "Mute ON" : "Mute OFF");
        }

        #endregion

        #region Call handling

        /// <summary>
        /// A Skype call not followed yet: a new call for the application, or one more Skype call
        /// of a conference already followed
        /// </summary>
        /// <returns>The call object the Skype call belongs to</returns>
        CSkypeCallImpl onNewCallEvntRecvd(Call f_hSkypeCall, int f_nCallID)
        {
            writeToLog("MivoMex::CSkypeImpl::onNewCallEvntRecvd", "Start");

            int nConferenceID = 0;
            TCallType eCallType = TCallType.cltUnknown;
            string hStrPartner = null;
            try
            {
                nConferenceID = f_hSkypeCall.ConferenceId;
                eCallType = f_hSkypeCall.Type;
                hStrPartner = f_hSkypeCall.PartnerHandle;
            }
            catch (Exception ex)
            {
                writeToLog("MivoMex::CSkypeImpl::onNewCallEvntRecvd", "Call details not read: " + ex.Message);
            }

            CSkypeCallImpl hCallObj = null;
            // The application sees a conference as one call, which ends with its last Skype call.
            if (0 != nConferenceID && m_hdictConferenceCalls.TryGetValue(nConferenceID, out hCallObj))
            {
                writeToLog("MivoMex::CSkypeImpl::onNewCallEvntRecvd", "Skype call " + f_nCallID + " joins conference " + nConferenceID);
                hCallObj.addSkypeCall(f_hSkypeCall, f_nCallID, nConferenceID);
                return hCallObj;
            }

            bool boIncoming = (TCallType.cltIncomingP2P == eCallType || TCallType.cltIncomingPSTN == eCallType);
            if (false == boIncoming && false == string.IsNullOrEmpty(hStrPartner))
            {
                m_hStrLastDialledHandle = hStrPartner;
            }

            hCallObj = new CSkypeCallImpl(this, m_hStrSoftPhoneID);
            hCallObj.setSFEventListner(m_hSFEventListener);
            hCallObj.addSkypeCall(f_hSkypeCall, f_nCallID, nConferenceID);
            hCallObj.setCallDirection(boIncoming ? SFCallEvents.CALL_INCOMING : SFCallEvents.CALL_OUTGOING);
            // Both directions ring (are initiated) until accepted.
            hCallObj.setCallState(CallState.CALL_RINGING);
            if (0 != m_nRedialCallID && f_nCallID == m_nRedialCallID)
            {
                hCallObj.setCallDueToRedial(true);
                m_nRedialCallID = 0;
            }
            if (0 != nConferenceID)
            {
                m_hdictConferenceCalls[nConferenceID] = hCallObj;
            }
            updateCallList(hCallObj, CallListManager.ADD_CALL_TO_LIST);

            if (boIncoming)
            {
                writeToLog("MivoMex::CSkypeImpl::onNewCallEvntRecvd", "Notifying AppManager = CALL_INCOMING");
                notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_INCOMING, hCallObj);
            }
            else
            {
                writeToLog("MivoMex::CSkypeImpl::onNewCallEvntRecvd", "Notifying AppManager = CALL_OUTGOING");
                notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_OUTGOING, hCallObj);
            }

            writeToLog("MivoMex::CSkypeImpl::onNewCallEvntRecvd", "End");
            return hCallObj;
        }

        /// <summary>
        /// The call is in progress: answered if it rang, resumed if it was held
        /// </summary>
        void onCallInProgressEvntRecvd(CSkypeCallImpl f_hCallObj)
        {
            writeToLog("MivoMex::CSkypeImpl::onCallInProgressEvntRecvd", "Start");

            CallState eCallState = f_hCallObj.getCallState();
            f_hCallObj.m_boIsHoldFromLocalEnd = false;
            f_hCallObj.m_boIsHoldFromRemoteEnd = false;

            // A state the application set itself (accept, resume) is already connected and is
            // not told again.
            if (CallState.CALL_RINGING == eCallState)
            {
                f_hCallObj.setCallState(CallState.CALL_STATE_CONNECTED);
                writeToLog("MivoMex::CSkypeImpl::onCallInProgressEvntRecvd", "Notifying AppManager = CALL_ACCEPTED");
                notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, f_hCallObj);
            }
            else if (CallState.CALL_STATE_ON_HOLD == eCallState)
            {
                f_hCallObj.setCallState(CallState.CALL_STATE_CONNECTED);
                writeToLog("MivoMex::CSkypeImpl::onCallInProgressEvntRecvd", "Notifying AppManager = CALL_ACTIVE");
                notifyAMofCallEvent(SFCallEvents.CALL_ACTIVE, f_hCallObj);
            }

            writeToLog("MivoMex::CSkypeImpl::onCallInProgressEvntRecvd", "End");
        }

        /// <summary>
        /// The call was held, here or by the remote end
        /// </summary>
        void onCallHeldEvntRecvd(CSkypeCallImpl f_hCallObj, bool f_boFromRemoteEnd)
        {
            writeToLog("MivoMex::CSkypeImpl::onCallHeldEvntRecvd", "Start");

            // The call object's holdCall and resumeCall decide on these flags.
            if (f_boFromRemoteEnd)
            {
                f_hCallObj.m_boIsHoldFromRemoteEnd = true;
            }
            else
            {
                f_hCallObj.m_boIsHoldFromLocalEnd = true;
            }

            // A hold the application asked for is already on hold and is not told again.
            if (CallState.CALL_STATE_ON_HOLD != f_hCallObj.getCallState())
            {
                f_hCallObj.setCallState(CallState.CALL_STATE_ON_HOLD);
                writeToLog("MivoMex::CSkypeImpl::onCallHeldEvntRecvd", "Notifying AppManager = CALL_HOLD");
                notifyAMofCallEvent(SFCallEvents.CALL_HOLD, f_hCallObj);
            }

            writeToLog("MivoMex::CSkypeImpl::onCallHeldEvntRecvd", "End");
        }

        /// <summary>
        /// A Skype call of the call is over; the call ends with its last Skype call
        /// </summary>
        void onCallEndedEvntRecvd(CSkypeCallImpl f_hCallObj, int f_nCallID, TCallStatus f_eStatus)
        {
            writeToLog("MivoMex::CSkypeImpl::onCallEndedEvntRecvd", "Start");

            if (false == f_hCallObj.eventRequiresSending(f_nCallID))
            {
                writeToLog("MivoMex::CSkypeImpl::onCallEndedEvntRecvd", "Ending as other Skype calls of this call remain");
                return;
            }

            bool boRinging = (CallState.CALL_RINGING == f_hCallObj.getCallState());
            bool boIncoming = (SFCallEvents.CALL_INCOMING == f_hCallObj.getCallDirection());
            CallState eFinalState = CallState.CALL_STATE_ENDED;
            SFCallEvents eCallEvent = SFCallEvents.SFCALLEVENT_CALL_ENDED;

            switch (f_eStatus)
            {
                case TCallStatus.clsFailed:
                case TCallStatus.clsBusy:
                    eFinalState = CallState.CALL_FAILED_STATE;
                    eCallEvent = SFCallEvents.SFCALLEVENT_CALL_FAILED;
                    break;
                case TCallStatus.clsRefused:
                    eFinalState = CallState.CALL_REJECTED_STATE;
                    eCallEvent = SFCallEvents.SFCALLEVENT_CALL_REJECTED;
                    break;
                case TCallStatus.clsMissed:
                    eFinalState = CallState.CALL_MISSED_STATE;
                    break;
                case TCallStatus.clsCancelled:
                    eCallEvent = SFCallEvents.SFCALLEVENT_CALL_CANCELED;
                    break;
                default:
                    // Finished while still ringing: an incoming call nobody answered, or an
                    // outgoing call given up.
                    if (boRinging && boIncoming)
                    {
                        eFinalState = CallState.CALL_MISSED_STATE;
                    }
                    else if (boRinging)
                    {
                        eCallEvent = SFCallEvents.SFCALLEVENT_CALL_CANCELED;
                    }
                    break;
            }

            writeToLog("MivoMex::CSkypeImpl::onCallEndedEvntRecvd", "Notifying AppManager = " + eCallEvent);
            releaseCallObject(f_hCallObj, eFinalState, eCallEvent);

            writeToLog("MivoMex::CSkypeImpl::onCallEndedEvntRecvd", "End");
        }

        /// <summary>
        /// Sets the final state of the call, takes it out of the list, tells the application and
        /// releases the call object
        /// </summary>
        void releaseCallObject(CSkypeCallImpl f_hCallObj, CallState f_eCallState, SFCallEvents f_eCallEvent)
        {
            f_hCallObj.setCallState(f_eCallState);
            updateCallList(f_hCallObj, CallListManager.REMOVE_CALL_FROM_LIST);
            notifyAMofCallEvent(f_eCallEvent, f_hCallObj);
            f_hCallObj.Dispose();
        }

        /// <summary>
        /// Follows the calls Skype already has
        /// </summary>
        void addActiveCalls()
        {
            try
            {
                CallCollection hActiveCalls = ((ISkype)m_hSkype).ActiveCalls;
                writeToLog("MivoMex::CSkypeImpl::addActiveCalls", "Active calls = " + hActiveCalls.Count);
                foreach (Call hSkypeCall in hActiveCalls)
                {
                    onCallStatusEvntRecvd(hSkypeCall, hSkypeCall.Status);
                }
            }
            catch (Exception ex)
            {
                writeToLog("MivoMex::CSkypeImpl::addActiveCalls", "Active calls not read: " + ex.Message);
            }
        }

        /// <summary>
        /// The call object that follows this Skype call id, null if none
        /// </summary>
        CSkypeCallImpl getCallObjectOfThisID(int f_nCallID)
        {
            foreach (CSkypeCallImpl hCallObj in m_hlstCallList)
            {
                if (hCallObj.checkCallPresence(f_nCallID))
                {
                    return hCallObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Tells the application about a call event
        /// </summary>
        void notifyAMofCallEvent(SFCallEvents f_eCallEvent, CSkypeCallImpl f_hCallObj)
        {
            ISFEventListener hSFEventListener = m_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("MivoMex::CSkypeImpl::notifyAMofCallEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleCallEvents(f_eCallEvent, f_hCallObj);
        }

        /// <summary>
        /// Tells the application that the softphone went online or offline
        /// </summary>
        void notifyAMofSFEvent(SFEvents f_eSFEvent)
        {
            ISFEventListener hSFEventListener = m_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("MivoMex::CSkypeImpl::notifyAMofSFEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleSFEvents(f_eSFEvent, m_hStrSoftPhoneID);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// private constructor
        /// </summary>
        private CSkypeImpl(object f_hSFEventListener, string f_hStrSoftPhoneID)
        {
            m_hLogManager = new CLogManager("Skype");
            writeToLog("MivoMex::CSkypeImpl::CSkypeImpl", "Start");

            m_hSFEventListener = f_hSFEventListener;
            m_hStrSoftPhoneID = f_hStrSoftPhoneID;
            m_hlstCallList = new List<CSkypeCallImpl>();
            m_hdictConferenceCalls = new Dictionary<int, CSkypeCallImpl>();
            m_eSFError = SF_ERROR.SF_SUCCESS;
            m_boAttached = false;
            m_boMuteState = false;
            m_hStrLastDialledHandle = null;
            m_nRedialCallID = 0;

            connect();

            writeToLog("MivoMex::CSkypeImpl::CSkypeImpl", "End");
        }

        bool isSkypeAttached()
        {
            return null != m_hSkype && m_boAttached;
        }

        void subscribeSkypeEvents()
        {
            // The events share names with ISkype's properties, so they are reached through the
            // event interface.
            _ISkypeEvents_Event hSkypeEvents = (_ISkypeEvents_Event)m_hSkype;
            hSkypeEvents.AttachmentStatus += onAttachmentStatusEvntRecvd;
            hSkypeEvents.CallStatus += onCallStatusEvntRecvd;
            hSkypeEvents.Mute += onMuteEvntRecvd;
        }

        void unsubscribeSkypeEvents()
        {
            try
            {
                _ISkypeEvents_Event hSkypeEvents = (_ISkypeEvents_Event)m_hSkype;
                hSkypeEvents.AttachmentStatus -= onAttachmentStatusEvntRecvd;
                hSkypeEvents.CallStatus -= onCallStatusEvntRecvd;
                hSkypeEvents.Mute -= onMuteEvntRecvd;
            }
            catch (Exception ex)
            {
                writeToLog("MivoMex::CSkypeImpl::unsubscribeSkypeEvents", ex.Message);
            }
        }

        /// <summary>
        /// Writes log information to the log file
        /// </summary>
        void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // Logging is skipped when the logger is not there or either string is null.
            if (null != m_hLogManager &&
                null != f_hStrFuncnName &&
                null != f_hStrMessage)
            {
                string hStrLogMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.SF_STATE, hStrLogMessage);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                writeToLog("MivoMex::CSkypeImpl::~CSkypeImpl", "Enter Destructor");
                disconnect();

                if (null != m_hLogManager)
                {
                    ((IDisposable)m_hLogManager).Dispose();
                    m_hLogManager = null;
                }

                // A later getInstance makes a new adapter.
                if (this == ms_hActiveInstance)
                {
                    ms_hActiveInstance = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Skype API protocol: 5 carries call status and mute.
        /// </summary>
        private const int SKYPE_API_PROTOCOL = 5;

        private static CSkypeImpl ms_hActiveInstance;
        private CLogManager m_hLogManager;
        private object m_hSFEventListener;
        private string m_hStrSoftPhoneID;

        //The Skype client object
        private Skype m_hSkype;
        private bool m_boAttached;
        private bool m_boMuteState;

        //Used to Store the Call Error Codes
        private SF_ERROR m_eSFError;

        //The call objects, and the one of each conference by Skype conference id
        private List<CSkypeCallImpl> m_hlstCallList;
        private Dictionary<int, CSkypeCallImpl> m_hdictConferenceCalls;

        //Handle of the last outgoing call, called again by redial
        private string m_hStrLastDialledHandle;
        //Id of the Skype call redial placed, until its call object is made
        private int m_nRedialCallID;
    }
}
