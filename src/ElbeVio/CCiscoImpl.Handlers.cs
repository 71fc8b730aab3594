using System;

using RalteRia;
using TorteTo;
using ElbeVioDefs;
using SFAdapterInterface;
using ZaldaLin;

namespace ElbeVio
{
    public partial class CCiscoImpl
    {
        #region Public Methods

        /// <summary>
        /// Creates the adapter's hidden window, the one the Communicator posts its messages to
        /// </summary>
        /// <returns>true when the window exists</returns>
        public virtual bool connect()
        {
            writeToLog("ElbeVio::CCiscoImpl::connect", "Start");

            // Reading Handle creates the window if it does not exist yet. The same handle carries
            // the 400 ms WM_TIMER that classifies a call after the ringer stops.
            m_hWndCiscoAdapter = this.Handle;
            bool boConnected = (IntPtr)0 != m_hWndCiscoAdapter;

            writeToLog("ElbeVio::CCiscoImpl::connect", "End");

            return boConnected;
        }

        /// <summary>
        /// Records that the headset went off hook
        /// </summary>
        /// <returns></returns>
        public virtual bool offHook()
        {
            writeToLog("ElbeVio::CCiscoImpl::offHook", "Start");

            // The next CIPC_PELTEZA_HID_DEVICE_OFF_HOOK then counts as an outgoing call started
            // from the headset.
            m_boHookSwitchEvntRecvd = true;

            writeToLog("ElbeVio::CCiscoImpl::offHook", "End");

            return true;
        }

        /// <summary>
        /// Returns the last error of the adapter
        /// </summary>
        /// <returns>SF_ERROR</returns>
        public virtual SF_ERROR getLastError()
        {
            return m_eSFError;
        }

        #endregion

        #region Callbacks from the Communicator

        /// <summary>
        /// The Communicator started: the softphone is online
        /// </summary>
        void onCiscoStartMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onCiscoStartMsgRecvd", "Start");

            writeToLog("ElbeVio::CCiscoImpl::onCiscoStartMsgRecvd", "Notifying AppManager = SF_ONLINE");
            notifyAMofSFEvent(SFEvents.SF_ONLINE);

            writeToLog("ElbeVio::CCiscoImpl::onCiscoStartMsgRecvd", "End");
        }

        /// <summary>
        /// The Communicator stopped or its process is gone: any call ends and the softphone is offline
        /// </summary>
        void onCiscoExitMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onCiscoExitMsgRecvd", "Start");

            // A call still held ends with the softphone.
            if (null != m_hCallObj)
            {
                releaseCallObject(CiscoCallState.CALL_ENDED, SFCallEvents.SFCALLEVENT_CALL_ENDED);
            }

            m_eCiscoState = CIPCState.CISCO_IDLE_STATE;
            resetCallFlags();
            m_boMuteState = false;

            writeToLog("ElbeVio::CCiscoImpl::onCiscoExitMsgRecvd", "Notifying AppManager = SF_OFFLINE");
            notifyAMofSFEvent(SFEvents.SF_OFFLINE);

            writeToLog("ElbeVio::CCiscoImpl::onCiscoExitMsgRecvd", "End");
        }

        /// <summary>
        /// The Communicator changed its mute state
        /// </summary>
        /// <param name="f_boMuteState">true when muted</param>
        void onMuteMsgRecvd(bool f_boMuteState)
        {
            writeToLog("ElbeVio::CCiscoImpl::onMuteMsgRecvd", "Start");

            // The listener has no mute event. The state is kept for getMuteStatus.
            m_boMuteState = f_boMuteState;
            writeToLog("ElbeVio::CCiscoImpl::onMuteMsgRecvd", f_boMuteState ? "Mute ON" : "Mute OFF");

            writeToLog("ElbeVio::CCiscoImpl::onMuteMsgRecvd", "End");
        }

        /// <summary>
        /// The ringer started while idle: a new incoming call
        /// </summary>
        void onIncomingCallMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onIncomingCallMsgRecvd", "Start");

            // Flags left from an earlier call must not decide this one.
            resetCallFlags();
            createCallObject(CiscoCallDirection.INCOMING);
            m_eCiscoState = CIPCState.CISCO_RINGING_STATE;

            writeToLog("ElbeVio::CCiscoImpl::onIncomingCallMsgRecvd", "Notifying AppManager = CALL_INCOMING");
            notifyAMofCallEvent(SFCallEvents.CALL_INCOMING, m_hCallObj);

            writeToLog("ElbeVio::CCiscoImpl::onIncomingCallMsgRecvd", "End");
        }

        /// <summary>
        /// The Communicator went off hook for a call of its own: a new outgoing call
        /// </summary>
        void onOutGoingCallMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onOutGoingCallMsgRecvd", "Start");

            // Only one call is followed. Going off hook during a call belongs to that call.
            if (CIPCState.CISCO_IDLE_STATE != m_eCiscoState)
            {
                writeToLog("ElbeVio::CCiscoImpl::onOutGoingCallMsgRecvd", "Ending as a call is already in progress");
                return;
            }

            resetCallFlags();
            // The call rings (is initiated) until it is accepted or cancelled.
            createCallObject(CiscoCallDirection.OUTGOING);
            m_eCiscoState = CIPCState.CISCO_RINGING_STATE;

            writeToLog("ElbeVio::CCiscoImpl::onOutGoingCallMsgRecvd", "Notifying AppManager = CALL_OUTGOING");
            notifyAMofCallEvent(SFCallEvents.CALL_OUTGOING, m_hCallObj);

            writeToLog("ElbeVio::CCiscoImpl::onOutGoingCallMsgRecvd", "End");
        }

        /// <summary>
        /// The ringer stopped and the Communicator went off hook with the speaker on: the call was answered
        /// </summary>
        void onCallAcceptedMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onCallAcceptedMsgRecvd", "Start");

            if (null == m_hCallObj)
            {
                writeToLog("ElbeVio::CCiscoImpl::onCallAcceptedMsgRecvd", "Ending as call object not found");
                m_eCiscoState = CIPCState.CISCO_IDLE_STATE;
                return;
            }

            m_hCallObj.setCallState(CiscoCallState.CALL_ACTIVE);
            m_eCiscoState = CIPCState.CISCO_ACTIVE_STATE;

            writeToLog("ElbeVio::CCiscoImpl::onCallAcceptedMsgRecvd", "Notifying AppManager = CALL_ACCEPTED");
            notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, m_hCallObj);

            writeToLog("ElbeVio::CCiscoImpl::onCallAcceptedMsgRecvd", "End");
        }

        /// <summary>
        /// The ringer stopped and nobody answered: the incoming call was missed
        /// </summary>
        void onCallMissedMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onCallMissedMsgRecvd", "Start");

            if (null == m_hCallObj)
            {
                writeToLog("ElbeVio::CCiscoImpl::onCallMissedMsgRecvd", "Ending as call object not found");
                m_eCiscoState = CIPCState.CISCO_IDLE_STATE;
                return;
            }

            // The ringer of another call says nothing about an outgoing call still being set up.
            if (SFCallEvents.CALL_OUTGOING == m_hCallObj.getCallDirection())
            {
                writeToLog("ElbeVio::CCiscoImpl::onCallMissedMsgRecvd", "Ending as the call is outgoing");
                return;
            }

            // The state is set first, so the listener reads CALL_MISSED_STATE from the call it is given.
            writeToLog("ElbeVio::CCiscoImpl::onCallMissedMsgRecvd", "Notifying AppManager = CALL_ENDED (missed)");
            releaseCallObject(CiscoCallState.CALL_MISSED, SFCallEvents.SFCALLEVENT_CALL_ENDED);

            m_eCiscoState = CIPCState.CISCO_IDLE_STATE;
            resetCallFlags();

            writeToLog("ElbeVio::CCiscoImpl::onCallMissedMsgRecvd", "End");
        }

        /// <summary>
        /// The Communicator went on hook during an active call: the call ended
        /// </summary>
        void onEndCallMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onEndCallMsgRecvd", "Start");

            if (null != m_hCallObj)
            {
                writeToLog("ElbeVio::CCiscoImpl::onEndCallMsgRecvd", "Notifying AppManager = CALL_ENDED");
                releaseCallObject(CiscoCallState.CALL_ENDED, SFCallEvents.SFCALLEVENT_CALL_ENDED);
            }
            else
            {
                writeToLog("ElbeVio::CCiscoImpl::onEndCallMsgRecvd", "Call object not found");
            }

            m_eCiscoState = CIPCState.CISCO_IDLE_STATE;
            bool boIncomingWhileActive = m_boIncomingWhileActive;
            resetCallFlags();

            // A second call that started ringing during this one and is still ringing sends no new
            // RINGER_ON, so it becomes the incoming call now.
            if (boIncomingWhileActive)
            {
                writeToLog("ElbeVio::CCiscoImpl::onEndCallMsgRecvd", "Call still ringing");
                onIncomingCallMsgRecvd();
            }

            writeToLog("ElbeVio::CCiscoImpl::onEndCallMsgRecvd", "End");
        }

        /// <summary>
        /// The Communicator went on hook before an outgoing call was answered: the call was cancelled
        /// </summary>
        void onCallCancelledMsgRecvd()
        {
            writeToLog("ElbeVio::CCiscoImpl::onCallCancelledMsgRecvd", "Start");

            if (null != m_hCallObj)
            {
                writeToLog("ElbeVio::CCiscoImpl::onCallCancelledMsgRecvd", "Notifying AppManager = CALL_CANCELED");
                releaseCallObject(CiscoCallState.CALL_ENDED, SFCallEvents.SFCALLEVENT_CALL_CANCELED);
            }

            m_eCiscoState = CIPCState.CISCO_IDLE_STATE;
            resetCallFlags();

            writeToLog("ElbeVio::CCiscoImpl::onCallCancelledMsgRecvd", "End");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the call object, which posts its accept and end commands to the Communicator's window
        /// </summary>
        /// <param name="f_eCallDirection">Incoming or outgoing</param>
        unsafe void createCallObject(CiscoCallDirection f_eCallDirection)
        {
            // A call object still held here belongs to a call that is over.
            if (null != m_hCallObj)
            {
                m_hCallObj.Dispose();
                m_hCallObj = null;
            }

            m_hCallObj = new CCiscoCallImpl((HWND__*)m_hWndCiscoHandler.ToPointer(), ms_hStrSoftPhoneID, f_eCallDirection, ms_hLogManager);
        }

        /// <summary>
        /// Sets the final state of the call, tells the application and releases the call object
        /// </summary>
        /// <param name="f_eCallState">Final state of the call</param>
        /// <param name="f_eCallEvent">Event the application is told</param>
        void releaseCallObject(CiscoCallState f_eCallState, SFCallEvents f_eCallEvent)
        {
            CCiscoCallImpl hCallObj = m_hCallObj;
            m_hCallObj = null;

            hCallObj.setCallState(f_eCallState);
            notifyAMofCallEvent(f_eCallEvent, hCallObj);
            hCallObj.Dispose();
        }

        /// <summary>
        /// Clears the flags collected while a call rings or runs
        /// </summary>
        void resetCallFlags()
        {
            m_boMsgWaitOff = false;
            m_boRingerOff = false;
            m_boSpeakerOn = false;
            m_boDeviceOnHookOff = false;
            m_boIncomingWhileActive = false;
        }

        /// <summary>
        /// Tells the application about a call event
        /// </summary>
        void notifyAMofCallEvent(SFCallEvents f_eCallEvent, CCiscoCallImpl f_hCallObj)
        {
            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("ElbeVio::CCiscoImpl::notifyAMofCallEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleCallEvents(f_eCallEvent, f_hCallObj);
        }

        /// <summary>
        /// Tells the application that the softphone went online or offline
        /// </summary>
        void notifyAMofSFEvent(SFEvents f_eSFEvent)
        {
            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("ElbeVio::CCiscoImpl::notifyAMofSFEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleSFEvents(f_eSFEvent, ms_hStrSoftPhoneID);
        }

        #endregion
    }
}
