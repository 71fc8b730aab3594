using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using ZaldaLin;
using PelteZaHSDefines;
using SeldeTo;
using ZensaBex;
using RenneNex;
using DorlaVel;

/// <summary>
/// The application's event handlers: headset, softphone, call, update and SDK events.
/// </summary>
internal partial class CAppManager
{
    /// <summary>
    /// Calls put on hold, by the headset or by the softphone, in the order they were held.
    /// m_unHoldCallCount follows its count.
    /// </summary>
    private List<ICall> m_hlstHeldCalls = new List<ICall>();

    /// <summary>
    /// Calls in conversation: accepted or resumed, through the headset or in the softphone.
    /// </summary>
    private List<ICall> m_hlstConnectedCalls = new List<ICall>();

    #region HEADSET_EVENTS

    /// <summary>
    /// Headset to application: a headset appears or goes, its buttons, the Bluetooth link,
    /// discovery and pairing results.
    /// </summary>
    public bool handleHSEvents(HSEvents f_eHSEvent, object f_hObjHeadset)
    {
        bool l_boHandled = true;
        CHeadsetInfo l_hHeadset = f_hObjHeadset as CHeadsetInfo;

        writeToLog("CAppManager::handleHSEvents", "Start: " + f_eHSEvent.ToString());
        try
        {
            switch (f_eHSEvent)
            {
                case HSEvents.ADAPTER_HFP_CONNECTED:
                    l_boHandled = manageHeadsetConnected(l_hHeadset);
                    break;

                case HSEvents.ADAPTER_HFP_DISCONNECTED:
                    l_boHandled = manageHeadsetDisconnected(l_hHeadset);
                    break;

                case HSEvents.HSINGICATION_CONNECTIONFAILED:
                    // The Bluetooth link was released or could not be set up.
                    getUIManager().informHSConnectFailed();
                    if (m_boShowHSConnectFailMsg)
                    {
                        getUIManager().showBalloonPopup(AppMessages.AMSG_HSCONNECT_FAILED, "");
                        m_boShowHSConnectFailMsg = false;
                    }
                    if ((null != l_hHeadset) || ((null != m_hDefaultHeadset) && !m_hDefaultHeadset.m_boIsUsb))
                    {
                        manageHeadsetDisconnected(l_hHeadset);
                    }
                    break;

                case HSEvents.ADAPTER_PAIRING_FAILED:
                case HSEvents.PAIRING_FAILED:
                    getUIManager().reportHSErrorState(HSEvents.PAIRING_FAILED);
                    break;

                case HSEvents.HANDSET_NOT_DISCOVERED:
                    getUIManager().reportHSErrorState(HSEvents.HANDSET_NOT_DISCOVERED);
                    break;

                case HSEvents.PAIRING_UNCHANGED_WITH_HEADSET:
                    getUIManager().reportHSSuccessEvents(HSEvents.PAIRING_UNCHANGED_WITH_HEADSET);
                    break;

                case HSEvents.AVAYAONEX_LOGIN:
                    informSwyxOfHSEvent(f_eHSEvent);
                    break;

                case HSEvents.HSINDICATION_STARTRINGER:
                case HSEvents.HSINDICATION_ALERT:
                    // The Bluetooth headset could not start ringing: it is told again later.
                    if (null != getRingingIncomingCall())
                    {
                        startIncomingCallTimer();
                    }
                    break;

                case HSEvents.HSINDICATION_STOPRINGER:
                    // The Bluetooth headset could not resume the held call: it is told again later.
                    if ((0 < m_unHoldCallCount) && (null != m_hUnholdTimer))
                    {
                        m_hUnholdTimer.Change(2000, 3000);
                    }
                    break;

                case HSEvents.NO_ACTION:
                    l_boHandled = false;
                    break;

                default:
                    l_boHandled = handleCallControlHSEvent(f_eHSEvent, l_hHeadset);
                    break;
            }
        }
        catch (Exception l_hException)
        {
            writeToLog("CAppManager::handleHSEvents", "Exception: " + l_hException.Message);
            insertAzureTableData(true, "CAppManager::handleHSEvents", l_hException.Message);
            l_boHandled = false;
        }
        writeToLog("CAppManager::handleHSEvents", "End");
        return l_boHandled;
    }

    /// <summary>
    /// The call-control buttons of the headset: the call list and the softphone act on them.
    /// </summary>
    private bool handleCallControlHSEvent(HSEvents f_eHSEvent, CHeadsetInfo f_hHeadset)
    {
        writeToLog("CAppManager::handleCallControlHSEvent", "Start");
        if (!isEventFromDefaultHeadset(f_hHeadset))
        {
            writeToLog("CAppManager::handleCallControlHSEvent", "Ending as the event is not from the headset in use");
            return false;
        }

        informSwyxOfHSEvent(f_eHSEvent);
        switch (f_eHSEvent)
        {
            case HSEvents.HS_EVT_HS_OFFHOOK:
                onHSOffHook();
                break;

            case HSEvents.HS_EVT_HS_ONHOOK:
                onHSOnHook();
                break;

            // HSINDICATION_START of the Bluetooth headsets is the same event.
            case HSEvents.HS_EVT_ANSWERCALL:
                onHSAnswerCall(true);
                break;

            // A Bluetooth headset that hangs up a ringing call reports HSEVENT_CALLCONNECTED.
            case HSEvents.HS_EVT_REJECT_CALL:
            case HSEvents.HSEVENT_CALLCONNECTED:
                onHSRejectCall();
                break;

            // HSINDICATION_STOP of the Bluetooth headsets is the same event.
            case HSEvents.HS_EVT_ENDCALL:
                onHSEndCall(false);
                break;

            case HSEvents.HS_EVT_ENDALLCALLS:
                onHSEndCall(true);
                break;

            case HSEvents.HS_EVT_ENDWITHACCEPT:
                onHSEndWithAccept();
                break;

            // HSINDICATION_RINGERSTOP is the Bluetooth last-number redial (AT+BLDN).
            case HSEvents.HS_EVT_OUTGOINGCALL:
            case HSEvents.HSINDICATION_RINGERSTOP:
                onHSRedial();
                break;

            case HSEvents.HS_EVT_ON_MUTE:
                onHSMute(true);
                break;

            case HSEvents.HS_EVT_OFF_MUTE:
                onHSMute(false);
                break;

            case HSEvents.HS_EVT_HOLD_CALL:
                onHSHoldCall(false);
                break;

            case HSEvents.HS_EVT_SWAP_CALL:
                onHSHoldCall(true);
                break;

            default:
                writeToLog("CAppManager::handleCallControlHSEvent", "Event not handled");
                return false;
        }
        refreshSysTrayIcon();
        writeToLog("CAppManager::handleCallControlHSEvent", "End");
        return true;
    }

    /// <summary>
    /// Off hook with no call: the chosen softphone goes off hook (dial tone). A ringing call is
    /// answered, and a held call is taken back when nothing else goes on.
    /// </summary>
    private void onHSOffHook()
    {
        ICall l_hRingingCall = null;
        ICall l_hHeldCall = null;
        string l_hStrSFID = null;

        writeToLog("CAppManager::onHSOffHook", "Start");
        if (m_boOffhookInProgress)
        {
            writeToLog("CAppManager::onHSOffHook", "Ending as an off hook is in progress");
            return;
        }
        m_boOffhookInProgress = true;

        l_hRingingCall = getRingingIncomingCall();
        l_hHeldCall = getHeldCallToResume();
        if (null != l_hRingingCall)
        {
            onHSAnswerCall(true);
        }
        else if ((null == getConnectedCall()) && (null == getOutgoingCall()))
        {
            if (null != l_hHeldCall)
            {
                resumeHeldCallFromHS(l_hHeldCall);
            }
            else
            {
                l_hStrSFID = getSoftphoneForHSEvent(false);
                m_eOffHookSF = l_hStrSFID;
                if (CHeadSetupStrings.SF_NONE_SELECTED_ID == l_hStrSFID)
                {
                    writeToLog("CAppManager::onHSOffHook", "No softphone logged in to go off hook");
                }
                else if (0 == CallSFAdapterAPI(l_hStrSFID, HSEvents.HS_EVT_HS_OFFHOOK, "offHook"))
                {
                    writeToLog("CAppManager::onHSOffHook", "Softphone did not go off hook: " + l_hStrSFID);
                }
                else
                {
                    writeToLog("CAppManager::onHSOffHook", "Off hook on " + l_hStrSFID);
                }
            }
        }
        else
        {
            writeToLog("CAppManager::onHSOffHook", "A call is already in progress");
        }
        m_boOffhookInProgress = false;
        writeToLog("CAppManager::onHSOffHook", "End");
    }

    /// <summary>
    /// Back on hook before a call was made: the softphone that went off hook goes on hook and the
    /// call it was setting up ends.
    /// </summary>
    private void onHSOnHook()
    {
        ICall l_hOutgoingCall = null;
        bool l_boCallEnded = false;

        writeToLog("CAppManager::onHSOnHook", "Start");
        l_hOutgoingCall = getOutgoingCall();
        if ((null != l_hOutgoingCall) &&
            ((CHeadSetupStrings.SF_NONE_SELECTED_ID == m_eOffHookSF) || (l_hOutgoingCall.getSoftphoneID() == m_eOffHookSF)))
        {
            l_boCallEnded = endCallFromHS(l_hOutgoingCall);
        }
        if (CHeadSetupStrings.SF_NONE_SELECTED_ID != m_eOffHookSF)
        {
            CallSFAdapterAPI(m_eOffHookSF, HSEvents.HS_EVT_HS_ONHOOK, "onHook");
            m_eOffHookSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        }
        if (l_boCallEnded)
        {
            manageAppStateAfterCallChange(false);
        }
        writeToLog("CAppManager::onHSOnHook", "End");
    }

    /// <summary>
    /// The headset answers the ringing call. A call in conversation is put on hold first when
    /// f_boHoldActiveCall is set.
    /// </summary>
    private void onHSAnswerCall(bool f_boHoldActiveCall)
    {
        ICall l_hRingingCall = null;
        ICall l_hActiveCall = null;
        bool l_boActiveHeld = false;

        writeToLog("CAppManager::onHSAnswerCall", "Start");
        l_hRingingCall = getRingingIncomingCall();
        if (null == l_hRingingCall)
        {
            writeToLog("CAppManager::onHSAnswerCall", "Ending as no call is ringing");
            return;
        }

        l_hActiveCall = getConnectedCall();
        if (f_boHoldActiveCall && (null != l_hActiveCall))
        {
            if (l_hActiveCall.holdCall())
            {
                markCallAsHeld(l_hActiveCall);
                l_boActiveHeld = true;
            }
            else
            {
                writeToLog("CAppManager::onHSAnswerCall", "The call in conversation could not be held");
            }
        }

        if (acceptRingingCallFromHS(l_hRingingCall) && (null != l_hActiveCall) && informHeadsetOfEvent())
        {
            // A call that could not be held (Sametime) goes on beside the accepted one: the headset
            // still takes the accept, or it keeps the waiting call ringing after both calls end.
            if (l_boActiveHeld)
            {
                m_hHSManager.acceptIncomingAndHoldActive();
            }
            else
            {
                m_hHSManager.acceptIncomingCall();
            }
        }
        writeToLog("CAppManager::onHSAnswerCall", "End");
    }

    /// <summary>
    /// Accepts the ringing call through the call list; true when the call is in conversation.
    /// </summary>
    private bool acceptRingingCallFromHS(ICall f_hRingingCall)
    {
        bool l_boAccepted = false;
        string l_hStrSFID = null;

        writeToLog("CAppManager::acceptRingingCallFromHS", "Start");
        stopIncomingCallTimer();
        if (AppState.APPSTATE_IDLE == getApplicationState())
        {
            setApplicationState(AppState.APPSTATE_RINGING);
        }

        if (null != m_hDefaultHeadset)
        {
            handleAcceptCallForManagedSF(f_hRingingCall);
            // The helper takes a call that could not be accepted out of the list.
            l_boAccepted = (null != m_hlstCallList.getCall(f_hRingingCall));
        }
        else if (f_hRingingCall.acceptCall())
        {
            setApplicationState(AppState.APPSTATE_ACTIVE);
            l_boAccepted = true;
        }
        else
        {
            removeCallFromApp(f_hRingingCall);
            manageAppStateAfterCallChange(true);
        }

        if (l_boAccepted)
        {
            markCallAsConnected(f_hRingingCall);
            l_hStrSFID = f_hRingingCall.getSoftphoneID();
            updateMostRecentlyUsedSF(l_hStrSFID);
            setAsCurrentCall(f_hRingingCall);
            m_boAppMuteState = false;
            if (AppState.APPSTATE_ACTIVE != getApplicationState())
            {
                setApplicationState(AppState.APPSTATE_ACTIVE);
            }
            writeToLog("CAppManager::acceptRingingCallFromHS", "Call accepted on " + l_hStrSFID);
        }
        else
        {
            writeToLog("CAppManager::acceptRingingCallFromHS", "Call could not be accepted");
        }
        writeToLog("CAppManager::acceptRingingCallFromHS", "End");
        return l_boAccepted;
    }

    /// <summary>
    /// Reject from the headset: the ringing call is rejected; with none ringing the call in
    /// conversation ends.
    /// </summary>
    private void onHSRejectCall()
    {
        ICall l_hRingingCall = null;
        ICall l_hActiveCall = null;

        writeToLog("CAppManager::onHSRejectCall", "Start");
        l_hRingingCall = getRingingIncomingCall();
        l_hActiveCall = getConnectedCall();
        if (null != l_hRingingCall)
        {
            stopIncomingCallTimer();
            if ((null == l_hActiveCall) && (null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                // Rejects the call, takes it out of the list and sets the state again.
                handleRejectCallForManagedSF(l_hRingingCall);
                if (null == m_hlstCallList.getCall(l_hRingingCall))
                {
                    removeCallFromApp(l_hRingingCall);
                }
            }
            else if (l_hRingingCall.rejectCall())
            {
                // A waiting call is rejected: the call in conversation goes on.
                removeCallFromApp(l_hRingingCall);
                manageAppStateAfterCallChange(true);
            }
            else
            {
                writeToLog("CAppManager::onHSRejectCall", "Reject failed, the headset rings again");
                if (informHeadsetOfEvent())
                {
                    m_hHSManager.inComingCall();
                }
            }
        }
        else if (null != l_hActiveCall)
        {
            if (endCallFromHS(l_hActiveCall))
            {
                manageAppStateAfterCallChange(false);
            }
        }
        else
        {
            writeToLog("CAppManager::onHSRejectCall", "No call to reject");
        }
        writeToLog("CAppManager::onHSRejectCall", "End");
    }

    /// <summary>
    /// Hang up from the headset: the call in conversation (all of them with f_boAllCalls) and
    /// the call being set up end. Held and ringing calls stay. With no call, the softphone that
    /// went off hook goes on hook.
    /// </summary>
    private void onHSEndCall(bool f_boAllCalls)
    {
        List<ICall> l_hlstCallsToEnd = new List<ICall>();
        ICall l_hCall = null;
        bool l_boCallEnded = false;

        writeToLog("CAppManager::onHSEndCall", "Start");
        if (f_boAllCalls)
        {
            foreach (ICall l_hCallTemp in getCallsSnapshot())
            {
                if (isConnectedCall(l_hCallTemp) || isOutgoingCall(l_hCallTemp))
                {
                    l_hlstCallsToEnd.Add(l_hCallTemp);
                }
            }
        }
        else
        {
            l_hCall = getConnectedCall();
            if (null == l_hCall)
            {
                l_hCall = getOutgoingCall();
            }
            if (null != l_hCall)
            {
                l_hlstCallsToEnd.Add(l_hCall);
            }
        }

        foreach (ICall l_hCallToEnd in l_hlstCallsToEnd)
        {
            if (endCallFromHS(l_hCallToEnd))
            {
                l_boCallEnded = true;
            }
        }

        if (CHeadSetupStrings.SF_NONE_SELECTED_ID != m_eOffHookSF)
        {
            CallSFAdapterAPI(m_eOffHookSF, f_boAllCalls ? HSEvents.HS_EVT_ENDALLCALLS : HSEvents.HS_EVT_ENDCALL, "onHook");
            m_eOffHookSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        }

        if (l_boCallEnded || (0 == getCallCount()))
        {
            manageAppStateAfterCallChange(false);
        }
        writeToLog("CAppManager::onHSEndCall", "End");
    }

    /// <summary>
    /// The headset ends the call in conversation and answers the waiting one.
    /// </summary>
    private void onHSEndWithAccept()
    {
        ICall l_hRingingCall = null;

        writeToLog("CAppManager::onHSEndWithAccept", "Start");
        l_hRingingCall = getRingingIncomingCall();
        if (null == l_hRingingCall)
        {
            writeToLog("CAppManager::onHSEndWithAccept", "Ending as no call is waiting, the call goes on");
            return;
        }

        foreach (ICall l_hCall in getCallsSnapshot())
        {
            if (isConnectedCall(l_hCall))
            {
                endCallFromHS(l_hCall);
            }
        }

        if (acceptRingingCallFromHS(l_hRingingCall) && informHeadsetOfEvent())
        {
            m_hHSManager.acceptIncomingButEndActive();
        }
        writeToLog("CAppManager::onHSEndWithAccept", "End");
    }

    /// <summary>
    /// Redial from the headset on the softphone of the last call.
    /// </summary>
    private void onHSRedial()
    {
        string l_hStrSFID = null;
        string l_hStrRedialUser = null;
        SFAdapterInterface.ISFInterface l_hSFInterface = null;

        writeToLog("CAppManager::onHSRedial", "Start");
        l_hStrSFID = getSoftphoneForHSEvent(true);
        if (CHeadSetupStrings.SF_NONE_SELECTED_ID != l_hStrSFID)
        {
            l_hSFInterface = __GetSFInstance().getSFInstance(l_hStrSFID);
        }

        if (null == l_hSFInterface)
        {
            writeToLog("CAppManager::onHSRedial", "No softphone to redial on");
            showMessageInOwnThread(new ThreadStart(showInfoMessageForRedial));
            endHeadsetOutgoingCall();
        }
        else if (l_hSFInterface.isRedialNotSupported())
        {
            writeToLog("CAppManager::onHSRedial", "Redial not supported by " + l_hStrSFID);
            getUIManager().showBalloonPopup(AppMessages.AMSG_REDIAL_NOT_SUPPORTED, getSoftphoneDisplayName(l_hStrSFID));
            endHeadsetOutgoingCall();
        }
        else
        {
            getUIManager().showBalloonPopup(AppMessages.AMSG_REDIALING, getSoftphoneDisplayName(l_hStrSFID));
            m_boRedial = true;
            m_boIsOutgoingCallInitiated = true;
            l_hStrRedialUser = string.Empty;
            if (l_hSFInterface.redial(ref l_hStrRedialUser))
            {
                writeToLog("CAppManager::onHSRedial", string.Format("Redialing {0} on {1}", l_hStrRedialUser, l_hStrSFID));
            }
            else
            {
                writeToLog("CAppManager::onHSRedial", "Redial failed on " + l_hStrSFID);
                m_boRedial = false;
                m_boIsOutgoingCallInitiated = false;
                getUIManager().showBalloonPopup(AppMessages.AMSG_REDIAL_FAILED_NOHISTORY, "");
                endHeadsetOutgoingCall();
            }
        }
        writeToLog("CAppManager::onHSRedial", "End");
    }

    /// <summary>
    /// Mute from the headset goes to the softphone of the call in conversation. If the softphone
    /// cannot follow, the headset's mute is set back.
    /// </summary>
    private void onHSMute(bool f_boMute)
    {
        ICall l_hCall = null;
        string l_hStrSFID = null;
        SFAdapterInterface.ISFInterface l_hSFInterface = null;
        bool l_boDone = true;

        writeToLog("CAppManager::onHSMute", f_boMute ? "Start: mute" : "Start: unmute");
        l_hCall = getConnectedCall();
        l_hStrSFID = (null != l_hCall) ? l_hCall.getSoftphoneID() : getSoftphoneForHSEvent(false);
        if (CHeadSetupStrings.SF_NONE_SELECTED_ID != l_hStrSFID)
        {
            l_hSFInterface = __GetSFInstance().getSFInstance(l_hStrSFID);
        }

        if (null == l_hSFInterface)
        {
            // No adapter (e.g. Lync, which takes the headset's mute itself).
            writeToLog("CAppManager::onHSMute", "No softphone adapter for " + l_hStrSFID);
        }
        else if (checkSFMuteState(l_hStrSFID) != f_boMute)
        {
            l_boDone = l_hSFInterface.muteCall(f_boMute);
        }

        if (l_boDone)
        {
            m_boAppMuteState = f_boMute;
        }
        else
        {
            writeToLog("CAppManager::onHSMute", "Softphone mute failed, headset set back");
            if (informHeadsetOfEvent())
            {
                m_hHSManager.mute(!f_boMute);
            }
        }
        writeToLog("CAppManager::onHSMute", "End");
    }

    /// <summary>
    /// Hold from the headset holds the call in conversation or takes back the held one. Swap
    /// exchanges the call in conversation and the held one. With a call waiting, both hold the
    /// call in conversation and answer the waiting one.
    /// </summary>
    private void onHSHoldCall(bool f_boSwap)
    {
        ICall l_hActiveCall = null;
        ICall l_hRingingCall = null;
        ICall l_hHeldCall = null;

        writeToLog("CAppManager::onHSHoldCall", f_boSwap ? "Start: swap" : "Start: hold");
        l_hActiveCall = getConnectedCall();
        l_hRingingCall = getRingingIncomingCall();
        l_hHeldCall = getHeldCallToResume();

        if ((null != l_hActiveCall) && (null != l_hRingingCall))
        {
            onHSAnswerCall(true);
        }
        else if (f_boSwap && (null != l_hActiveCall) && (null != l_hHeldCall))
        {
            if (l_hActiveCall.holdCall())
            {
                markCallAsHeld(l_hActiveCall);
                if (l_hHeldCall.resumeCall())
                {
                    markCallAsConnected(l_hHeldCall);
                    updateMostRecentlyUsedSF(l_hHeldCall.getSoftphoneID());
                    if (informHeadsetOfEvent())
                    {
                        m_hHSManager.swapActiveAndHeldCall();
                    }
                }
                else
                {
                    writeToLog("CAppManager::onHSHoldCall", "Held call could not be resumed");
                    if (informHeadsetOfEvent())
                    {
                        m_hHSManager.holdCall();
                    }
                    setApplicationState(AppState.APPSTATE_IDLE);
                }
            }
            else
            {
                writeToLog("CAppManager::onHSHoldCall", "Call could not be held");
            }
        }
        else if (null != l_hActiveCall)
        {
            holdConnectedCallFromHS(l_hActiveCall);
        }
        else if (null != l_hHeldCall)
        {
            resumeHeldCallFromHS(l_hHeldCall);
        }
        else
        {
            writeToLog("CAppManager::onHSHoldCall", "No call to hold or resume");
        }
        writeToLog("CAppManager::onHSHoldCall", "End");
    }

    private void holdConnectedCallFromHS(ICall f_hCall)
    {
        writeToLog("CAppManager::holdConnectedCallFromHS", "Start");
        if (!f_hCall.holdCall())
        {
            writeToLog("CAppManager::holdConnectedCallFromHS", "Call could not be held");
            return;
        }
        markCallAsHeld(f_hCall);
        followHeldCall();
        writeToLog("CAppManager::holdConnectedCallFromHS", "End");
    }

    private void resumeHeldCallFromHS(ICall f_hCall)
    {
        writeToLog("CAppManager::resumeHeldCallFromHS", "Start");
        if (!f_hCall.resumeCall())
        {
            writeToLog("CAppManager::resumeHeldCallFromHS", "Held call could not be resumed");
            return;
        }
        markCallAsConnected(f_hCall);
        updateMostRecentlyUsedSF(f_hCall.getSoftphoneID());
        if (informHeadsetOfEvent())
        {
            m_hHSManager.unHoldCall((int)m_unHoldCallCount);
        }
        setApplicationState(AppState.APPSTATE_ACTIVE);
        writeToLog("CAppManager::resumeHeldCallFromHS", "End");
    }

    /// <summary>
    /// Ends a call through its softphone; the call leaves the list when the softphone took it.
    /// </summary>
    private bool endCallFromHS(ICall f_hCall)
    {
        bool l_boEnded = f_hCall.endCall();
        writeToLog("CAppManager::endCallFromHS", l_boEnded ? "Call ended" : "Call could not be ended");
        if (l_boEnded)
        {
            removeCallFromApp(f_hCall);
        }
        return l_boEnded;
    }

    /// <summary>
    /// The headset left idle for a redial that does not take place: it goes back on hook.
    /// </summary>
    private void endHeadsetOutgoingCall()
    {
        if ((0 == getCallCount()) && informHeadsetOfEvent())
        {
            m_hHSManager.endCall();
        }
    }

    /// <summary>
    /// Shows a message box without holding up the thread that reported the event.
    /// </summary>
    private void showMessageInOwnThread(ThreadStart f_hMessageFunction)
    {
        m_hMessageBoxThread = new Thread(f_hMessageFunction);
        m_hMessageBoxThread.IsBackground = true;
        m_hMessageBoxThread.SetApartmentState(ApartmentState.STA);
        m_hMessageBoxThread.Start();
    }

    /// <summary>
    /// Button events count from the headset in use. With none in use yet, the headset that
    /// sent the event becomes the one in use.
    /// </summary>
    private bool isEventFromDefaultHeadset(CHeadsetInfo f_hHeadset)
    {
        int l_nIndex;

        if (null == f_hHeadset)
        {
            return true;
        }
        if (null == m_hDefaultHeadset)
        {
            l_nIndex = CCommonUtilities.isHeadsetInThisList(f_hHeadset, m_hlstHSList);
            if (0 < l_nIndex)
            {
                makeHeadsetTheConnectedDefault(m_hlstHSList[l_nIndex]);
            }
            return true;
        }
        if (f_hHeadset.m_boIsUsb && m_hDefaultHeadset.m_boIsUsb && !CCommonUtilities.isSameHeadset(f_hHeadset, m_hDefaultHeadset))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// A headset appeared (USB plugged in, Bluetooth link up): it is listed and, when no other
    /// headset is in use, becomes the headset in use and shows the calls going on.
    /// </summary>
    private unsafe bool manageHeadsetConnected(CHeadsetInfo f_hHeadset)
    {
        CHeadsetInfo l_hListedHS = null;
        CHeadsetInfo l_hPairedHS = null;
        int l_nIndex;
        int l_nFirstUSBHSIndex = 0;

        writeToLog("CAppManager::manageHeadsetConnected", "Start");
        if (null == f_hHeadset)
        {
            writeToLog("CAppManager::manageHeadsetConnected", "Ending as no headset was given");
            return false;
        }
        f_hHeadset.m_boIsConnected = true;

        // A Bluetooth headset that was being paired is paired once its link is up.
        if (!f_hHeadset.m_boIsUsb && (null != m_hstToPairHS) && CCommonUtilities.isSameHeadset(f_hHeadset, m_hstToPairHS)
            && (0 > CCommonUtilities.isHeadsetInThisList(f_hHeadset, m_hlstHSList)))
        {
            l_hPairedHS = new CHeadsetInfo();
            l_hPairedHS.op_Assign(m_hstToPairHS);
            l_hPairedHS.m_hHeadset = f_hHeadset.m_hHeadset;
            if (0 != f_hHeadset.m_bSCN)
            {
                l_hPairedHS.m_bSCN = f_hHeadset.m_bSCN;
            }
            l_hPairedHS.m_boHSPaired = true;
            l_hPairedHS.m_boIsConnected = true;
            manageHeadsetInList(l_hPairedHS);
            m_hstToPairHS = null;
            getUIManager().reportHSSuccessEvents(HSEvents.PAIRING_UNCHANGED_WITH_HEADSET);
        }

        manageAppAsHSConnected(f_hHeadset);

        l_nIndex = CCommonUtilities.isHeadsetInThisList(f_hHeadset, m_hlstHSList);
        if (0 >= l_nIndex)
        {
            writeToLog("CAppManager::manageHeadsetConnected", "Ending as the headset is not listed");
            return false;
        }
        l_hListedHS = m_hlstHSList[l_nIndex];
        l_hListedHS.m_boIsConnected = true;

        if ((null == m_hDefaultHeadset) || !m_boHSConnected || CCommonUtilities.isSameHeadset(m_hDefaultHeadset, l_hListedHS))
        {
            makeHeadsetTheConnectedDefault(l_hListedHS);
        }

        if (1 < getCountOfUSBHSInList(&l_nFirstUSBHSIndex))
        {
            getUIManager().informMultipleHeadsetsConnected();
        }
        updateUIStatusTab();
        refreshSysTrayIcon();
        writeToLog("CAppManager::manageHeadsetConnected", "End");
        return true;
    }

    /// <summary>
    /// A headset went (USB unplugged, Bluetooth link down). When it was the headset in use,
    /// another connected one takes over, or the application has no headset.
    /// </summary>
    private bool manageHeadsetDisconnected(CHeadsetInfo f_hHeadset)
    {
        CHeadsetInfo l_hNextHS = null;
        bool l_boWasDefault;
        int l_nIndex;

        writeToLog("CAppManager::manageHeadsetDisconnected", "Start");
        if (null == f_hHeadset)
        {
            f_hHeadset = m_hDefaultHeadset;
        }
        if (null == f_hHeadset)
        {
            writeToLog("CAppManager::manageHeadsetDisconnected", "Ending as no headset was given");
            return false;
        }

        l_boWasDefault = CCommonUtilities.isSameHeadset(f_hHeadset, m_hDefaultHeadset);
        l_nIndex = CCommonUtilities.isHeadsetInThisList(f_hHeadset, m_hlstHSList);
        if (0 < l_nIndex)
        {
            // USB headsets are listed while plugged in; paired Bluetooth headsets stay listed.
            if (m_hlstHSList[l_nIndex].m_boIsUsb)
            {
                m_hlstHSList.RemoveAt(l_nIndex);
            }
            else
            {
                m_hlstHSList[l_nIndex].m_boIsConnected = false;
            }
        }

        if (l_boWasDefault)
        {
            m_hDefaultHeadset = null;
            m_boAppMuteState = false;
            l_hNextHS = getNextConnectedHeadset();
            if (null != l_hNextHS)
            {
                writeToLog("CAppManager::manageHeadsetDisconnected", "Headset in use now: " + l_hNextHS.m_hStrHSName);
                makeHeadsetTheConnectedDefault(l_hNextHS);
            }
            else
            {
                writeToLog("CAppManager::manageHeadsetDisconnected", "No headset connected");
                m_boHSConnected = false;
                if (null != m_hHSManager)
                {
                    m_hHSManager.setHeadsetStatus(0);
                }
                if (null != m_hSDKWMsgListener)
                {
                    m_hSDKWMsgListener.informHeadsetDisconnected();
                }
                getUIManager().showAsConnectedHeadset(null);
            }
            getUIManager().showBalloonPopup(AppMessages.AMSG_HS_DISCONNECTED, f_hHeadset.m_hStrHSName);
        }

        getUIManager().showListOfPairedHeadsets(m_hlstHSList);
        updateUIStatusTab();
        refreshSysTrayIcon();
        writeToLog("CAppManager::manageHeadsetDisconnected", "End");
        return true;
    }

    /// <summary>
    /// The listed headset becomes the headset in use: the headset manager drives it, call
    /// control and always-audio settings apply to it, and it shows the calls going on.
    /// </summary>
    private void makeHeadsetTheConnectedDefault(CHeadsetInfo f_hListedHS)
    {
        bool l_boIsPDSDefaultBTHS;

        writeToLog("CAppManager::makeHeadsetTheConnectedDefault", "Start: " + f_hListedHS.m_hStrHSName);
        m_hDefaultHeadset = f_hListedHS;
        if (null != m_hHSManager)
        {
            // manageAppAsHSConnected has already connected the default Bluetooth headset of the PDS.
            l_boIsPDSDefaultBTHS = !f_hListedHS.m_boIsUsb && CCommonUtilities.isSameHeadset(m_hPDSData.m_hDefaultHS, f_hListedHS)
                && (0 == string.Compare(CAppPDSDataStrings.VALUESTRING_DEFAULT_HEADSET_BLUETOOTH, m_hPDSData.m_hStrDefaultHSType));
            if (!l_boIsPDSDefaultBTHS)
            {
                m_hHSManager.connectHeadset(f_hListedHS, true);
            }
            m_hHSManager.setHeadsetStatus(1);
        }
        m_boHSConnected = true;

        if (AppState.APPSTATE_IDLE == getApplicationState() && (0 == getCallCount()))
        {
            if (null != m_hHSManager)
            {
                makeCallControlSettings();
            }
        }
        else
        {
            m_boCallCtrlStateChanged = true;
            bringHeadsetToCallState();
        }

        if (null != m_hSDKWMsgListener)
        {
            m_hSDKWMsgListener.informHeadsetConnected();
        }
        getUIManager().showAsConnectedHeadset(m_hDefaultHeadset);
        writeToLog("CAppManager::makeHeadsetTheConnectedDefault", "End");
    }

    /// <summary>
    /// At start no USB headset reports itself: the one the PDS names, else the first one
    /// plugged in, becomes the headset in use. To be called once the main window is up.
    /// </summary>
    private void useHeadsetFoundAtStart()
    {
        CHeadsetInfo l_hHeadset = null;
        string l_hStrDefaultHeadset = null;
        int l_nIndex;

        writeToLog("CAppManager::useHeadsetFoundAtStart", "Start");
        if ((null != m_hDefaultHeadset) || (null == m_hHSManager))
        {
            return;
        }
        l_hStrDefaultHeadset = getDefaultHeadsetFromPDS().ToLower();
        for (l_nIndex = 1; l_nIndex < m_hlstHSList.Count; ++l_nIndex)
        {
            if (!m_hlstHSList[l_nIndex].m_boIsUsb)
            {
                continue;
            }
            if (null == l_hHeadset)
            {
                l_hHeadset = m_hlstHSList[l_nIndex];
            }
            if (m_hlstHSList[l_nIndex].m_hStrUSBHSPath.ToLower().Contains(l_hStrDefaultHeadset))
            {
                l_hHeadset = m_hlstHSList[l_nIndex];
                break;
            }
        }
        if (null != l_hHeadset)
        {
            makeHeadsetTheConnectedDefault(l_hHeadset);
            refreshSysTrayIcon();
        }
        writeToLog("CAppManager::useHeadsetFoundAtStart", "End");
    }

    /// <summary>
    /// The first USB headset listed, else a connected Bluetooth headset; null when none.
    /// </summary>
    private unsafe CHeadsetInfo getNextConnectedHeadset()
    {
        int l_nFirstUSBHSIndex = 0;
        int l_n1stBTNonDefHSIndex = 0;
        int l_nDefaultBTHSIndex = 0;

        if ((0 < getCountOfUSBHSInList(&l_nFirstUSBHSIndex)) && (0 < l_nFirstUSBHSIndex))
        {
            return m_hlstHSList[l_nFirstUSBHSIndex];
        }
        if (0 < getBTHSCount(&l_n1stBTNonDefHSIndex, &l_nDefaultBTHSIndex))
        {
            if ((0 < l_nDefaultBTHSIndex) && m_hlstHSList[l_nDefaultBTHSIndex].m_boIsConnected)
            {
                return m_hlstHSList[l_nDefaultBTHSIndex];
            }
            if ((0 < l_n1stBTNonDefHSIndex) && m_hlstHSList[l_n1stBTNonDefHSIndex].m_boIsConnected)
            {
                return m_hlstHSList[l_n1stBTNonDefHSIndex];
            }
        }
        return null;
    }

    /// <summary>
    /// A headset taken into use during calls shows them: conversation, hold, ring and mute.
    /// </summary>
    private void bringHeadsetToCallState()
    {
        ICall l_hRingingCall = getRingingIncomingCall();
        bool l_boInConversation = (null != getConnectedCall()) || (null != getOutgoingCall());

        if (!informHeadsetOfEvent())
        {
            return;
        }
        if (l_boInConversation)
        {
            m_hHSManager.setDeviceState(m_boAppMuteState, 0 < m_unHoldCallCount, null != l_hRingingCall, true, false);
        }
        else if (null != l_hRingingCall)
        {
            m_hHSManager.inComingCall();
        }
        else if (0 < m_unHoldCallCount)
        {
            m_hHSManager.setDeviceState(false, true, false, false, false);
        }
    }

    #endregion

    #region SOFTPHONE_EVENTS

    /// <summary>
    /// A softphone logged in (SF_ONLINE) or out (SF_OFFLINE).
    /// </summary>
    public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone)
    {
        writeToLog("CAppManager::handleSFEvents", string.Format("Start: {0} {1}", f_eSFEvent, f_hStrSoftPhone));
        if (string.IsNullOrEmpty(f_hStrSoftPhone))
        {
            writeToLog("CAppManager::handleSFEvents", "Ending as no softphone was given");
            return;
        }
        try
        {
            switch (f_eSFEvent)
            {
                case SFEvents.SF_ONLINE:
                    addSoftphoneToList(f_hStrSoftPhone);
                    break;

                case SFEvents.SF_OFFLINE:
                    manageSoftphoneLoggedOut(f_hStrSoftPhone);
                    break;
            }
        }
        catch (Exception l_hException)
        {
            writeToLog("CAppManager::handleSFEvents", "Exception: " + l_hException.Message);
            insertAzureTableData(true, "CAppManager::handleSFEvents", l_hException.Message);
        }
        writeToLog("CAppManager::handleSFEvents", "End");
    }

    /// <summary>
    /// The calls of a softphone that logged out end with it, and it leaves the logged-in list.
    /// </summary>
    private void manageSoftphoneLoggedOut(string f_hStrSoftPhone)
    {
        bool l_boCallRemoved = false;
        bool l_boWaitingCallGone = false;

        writeToLog("CAppManager::manageSoftphoneLoggedOut", "Start");
        foreach (ICall l_hCall in getCallsSnapshot())
        {
            if (l_hCall.getSoftphoneID() == f_hStrSoftPhone)
            {
                l_boWaitingCallGone = l_boWaitingCallGone || isWaitingCall(l_hCall);
                l_boCallRemoved = removeCallFromApp(l_hCall) || l_boCallRemoved;
            }
        }

        delSoftphoneFromList(f_hStrSoftPhone);
        if (m_eOffHookSF == f_hStrSoftPhone)
        {
            m_eOffHookSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        }
        DeleteActiveDeviceTxt();

        if (l_boCallRemoved)
        {
            manageAppStateAfterCallChange(l_boWaitingCallGone);
        }
        updateUIStatusTab();
        getUIManager().UpdateUISoftphonesList();
        refreshSysTrayIcon();
        writeToLog("CAppManager::manageSoftphoneLoggedOut", "End");
    }

    /// <summary>
    /// Softphone to application: a call rings, is set up, is answered or resumed, is held or
    /// is over.
    /// </summary>
    public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject)
    {
        writeToLog("CAppManager::handleCallEvents", "Start: " + f_eCallEvent.ToString());
        if ((null == f_hCallObject) && (SFCallEvents.SFCALLEVENT_CALL_FAILED != f_eCallEvent) && (SFCallEvents.SF_REDIAL_FAILED_MESG != f_eCallEvent))
        {
            writeToLog("CAppManager::handleCallEvents", "Ending as no call object was given");
            return;
        }
        try
        {
            switch (f_eCallEvent)
            {
                case SFCallEvents.SFCALLEVENT_CALL_INCOMING:
                    onSFIncomingCall(f_hCallObject);
                    break;

                case SFCallEvents.SFCALLEVENT_CALL_OUTGOING:
                    onSFOutgoingCall(f_hCallObject);
                    break;

                // CALL_ACTIVE, the same value, is also sent for a held call resumed.
                case SFCallEvents.SFCALLEVENT_CALL_ACCEPTED:
                    onSFCallActive(f_hCallObject);
                    break;

                case SFCallEvents.CALL_HOLD:
                    onSFCallHeld(f_hCallObject);
                    break;

                // A missed call is reported as ended.
                case SFCallEvents.SFCALLEVENT_CALL_ENDED:
                case SFCallEvents.SFCALLEVENT_CALL_CANCELED:
                case SFCallEvents.SFCALLEVENT_CALL_FAILED:
                case SFCallEvents.SFCALLEVENT_CALL_REJECTED:
                    onSFCallGone(f_hCallObject);
                    break;

                case SFCallEvents.SFCALLEVENT_DND_CALL_ACCEPTED:
                    onSFDNDCallAccepted(f_hCallObject);
                    break;

                case SFCallEvents.SF_REDIAL_FAILED_MESG:
                    onSFRedialFailed();
                    break;

                default:
                    writeToLog("CAppManager::handleCallEvents", "Event not handled");
                    break;
            }
            refreshSysTrayIcon();
        }
        catch (Exception l_hException)
        {
            writeToLog("CAppManager::handleCallEvents", "Exception: " + l_hException.Message);
            insertAzureTableData(true, "CAppManager::handleCallEvents", l_hException.Message);
        }
        writeToLog("CAppManager::handleCallEvents", "End");
    }

    /// <summary>
    /// A call rings: the headset rings (or shows a waiting call during a conversation).
    /// </summary>
    private void onSFIncomingCall(ICall f_hCall)
    {
        int l_nResult = 1;

        writeToLog("CAppManager::onSFIncomingCall", "Start: " + f_hCall.getSoftphoneID());
        addCallToList(f_hCall);
        updateMostRecentlyUsedSF(f_hCall.getSoftphoneID());

        switch (getApplicationState())
        {
            case AppState.APPSTATE_IDLE:
            case AppState.APPSTATE_IDLE_CONF:
                if (informHeadsetOfEvent())
                {
                    l_nResult = getDNDStatus() ? m_hHSManager.inComingDNDCall() : m_hHSManager.inComingCall();
                }
                setApplicationState(AppState.APPSTATE_RINGING);
                if (0 == l_nResult)
                {
                    // The headset was busy (off hook): it is told again shortly.
                    startIncomingCallTimer();
                }
                break;

            case AppState.APPSTATE_ACTIVE:
            case AppState.APPSTATE_ACTIVE_CONF:
                // Call waiting.
                if (informHeadsetOfEvent() && !getDNDStatus())
                {
                    m_hHSManager.inComingCall();
                }
                break;

            default:
                writeToLog("CAppManager::onSFIncomingCall", "The headset is already ringing");
                break;
        }
        writeToLog("CAppManager::onSFIncomingCall", "End");
    }

    /// <summary>
    /// A call is being set up from the softphone (dialled there, after an off hook or a redial of
    /// the headset): the headset goes off hook.
    /// </summary>
    private void onSFOutgoingCall(ICall f_hCall)
    {
        writeToLog("CAppManager::onSFOutgoingCall", "Start: " + f_hCall.getSoftphoneID());
        addCallToList(f_hCall);
        updateMostRecentlyUsedSF(f_hCall.getSoftphoneID());
        m_boIsOutgoingCallInitiated = true;
        if (m_boRedial)
        {
            writeToLog("CAppManager::onSFOutgoingCall", "Call of the redial");
            m_boRedial = false;
        }
        if (informHeadsetOfEvent())
        {
            m_hHSManager.outGoingCall();
        }
        if ((AppState.APPSTATE_ACTIVE != getApplicationState()) && (AppState.APPSTATE_ACTIVE_CONF != getApplicationState()))
        {
            setApplicationState(AppState.APPSTATE_ACTIVE);
        }
        writeToLog("CAppManager::onSFOutgoingCall", "End");
    }

    /// <summary>
    /// A call is in conversation: answered in the softphone, answered by the far end, or
    /// resumed. One the application answered or resumed itself is already in conversation.
    /// </summary>
    private void onSFCallActive(ICall f_hCall)
    {
        bool l_boWasHeld;
        string l_hStrPID = null;

        writeToLog("CAppManager::onSFCallActive", "Start: " + f_hCall.getSoftphoneID());
        addCallToList(f_hCall);
        if (isConnectedCall(f_hCall))
        {
            writeToLog("CAppManager::onSFCallActive", "Call already in conversation");
            if (AppState.APPSTATE_ACTIVE != getApplicationState())
            {
                setApplicationState(AppState.APPSTATE_ACTIVE);
            }
            return;
        }

        l_boWasHeld = isHeldCall(f_hCall);
        markCallAsConnected(f_hCall);
        if (informHeadsetOfEvent())
        {
            if (l_boWasHeld)
            {
                m_hHSManager.unHoldCall((int)m_unHoldCallCount);
            }
            else
            {
                if (SFCallEvents.CALL_INCOMING == f_hCall.getCallDirection())
                {
                    m_hHSManager.acceptIncomingCall();
                }
                else
                {
                    m_hHSManager.acceptOutgoingCall();
                }
                m_hHSManager.createAudioLink();
            }
        }
        if (!l_boWasHeld)
        {
            m_boAppMuteState = false;
            if (m_boConnectedToSDK && (null != m_hDefaultHeadset))
            {
                l_hStrPID = getPIDFromDevicePath(m_hDefaultHeadset.m_hStrUSBHSPath);
                if (!string.IsNullOrEmpty(l_hStrPID))
                {
                    writeActiveDevicePIDForSDK(l_hStrPID);
                }
            }
        }

        if (null == getOutgoingCall())
        {
            m_boIsOutgoingCallInitiated = false;
        }
        m_boRedial = false;
        m_eOffHookSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        updateMostRecentlyUsedSF(f_hCall.getSoftphoneID());
        setAsCurrentCall(f_hCall);
        setApplicationState(AppState.APPSTATE_ACTIVE);

        if (null != getRingingIncomingCall())
        {
            // Another call still rings: the headset shows it waiting.
            if (informHeadsetOfEvent())
            {
                m_hHSManager.inComingCall();
            }
        }
        else
        {
            stopIncomingCallTimer();
        }
        writeToLog("CAppManager::onSFCallActive", "End");
    }

    /// <summary>
    /// A call was put on hold in the softphone (or the hold asked by the headset took place).
    /// </summary>
    private void onSFCallHeld(ICall f_hCall)
    {
        writeToLog("CAppManager::onSFCallHeld", "Start: " + f_hCall.getSoftphoneID());
        addCallToList(f_hCall);
        if (isHeldCall(f_hCall))
        {
            writeToLog("CAppManager::onSFCallHeld", "Call already held");
            return;
        }
        markCallAsHeld(f_hCall);
        followHeldCall();
        writeToLog("CAppManager::onSFCallHeld", "End");
    }

    /// <summary>
    /// A call is over (ended, missed, cancelled, failed, rejected): it leaves the list and the
    /// state follows the calls left.
    /// </summary>
    private void onSFCallGone(ICall f_hCall)
    {
        bool l_boWaitingCallGone;

        writeToLog("CAppManager::onSFCallGone", "Start");
        m_boRedial = false;
        if (null == f_hCall)
        {
            // A failed call the softphone had no object for.
            if ((0 == getCallCount()) && (AppState.APPSTATE_IDLE != getApplicationState()))
            {
                manageAppStateAfterCallChange(false);
            }
            writeToLog("CAppManager::onSFCallGone", "End");
            return;
        }

        l_boWaitingCallGone = isWaitingCall(f_hCall);
        if (!removeCallFromApp(f_hCall))
        {
            writeToLog("CAppManager::onSFCallGone", "Ending as the call was not in the list");
            return;
        }
        if ((m_eOffHookSF == f_hCall.getSoftphoneID()) && (0 == getCallCount()))
        {
            m_eOffHookSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        }
        manageAppStateAfterCallChange(l_boWaitingCallGone);
        writeToLog("CAppManager::onSFCallGone", "End");
    }

    /// <summary>
    /// A call answered while do-not-disturb was set for the headset: the headset becomes active.
    /// </summary>
    private void onSFDNDCallAccepted(ICall f_hCall)
    {
        writeToLog("CAppManager::onSFDNDCallAccepted", "Start: " + f_hCall.getSoftphoneID());
        addCallToList(f_hCall);
        markCallAsConnected(f_hCall);
        updateMostRecentlyUsedSF(f_hCall.getSoftphoneID());
        if (null != m_hHSManager)
        {
            setDeviceAsActiveForDNDCall();
        }
        setApplicationState(AppState.APPSTATE_ACTIVE);
        writeToLog("CAppManager::onSFDNDCallAccepted", "End");
    }

    /// <summary>
    /// The softphone had no number to redial: the user is told and the headset goes back on hook.
    /// </summary>
    private void onSFRedialFailed()
    {
        writeToLog("CAppManager::onSFRedialFailed", "Start");
        m_boRedial = false;
        m_boIsOutgoingCallInitiated = false;
        getUIManager().showBalloonPopup(AppMessages.AMSG_REDIAL_FAILED_NOHISTORY, "");
        if (0 == getCallCount())
        {
            endHeadsetOutgoingCall();
            manageAppStateAfterCallChange(false);
        }
        writeToLog("CAppManager::onSFRedialFailed", "End");
    }

    /// <summary>
    /// Sets the state after a call left or changed. A conversation going on stays active; a
    /// conversation that ended while another call rings makes the headset ring for it; anything
    /// else is sorted by manageAppState.
    /// </summary>
    private void manageAppStateAfterCallChange(bool f_boWaitingCallGone)
    {
        ICall l_hConnectedCall = getConnectedCall();
        ICall l_hRingingCall = getRingingIncomingCall();
        AppState l_eAppState = getApplicationState();
        bool l_boInConversation = (AppState.APPSTATE_ACTIVE == l_eAppState) || (AppState.APPSTATE_ACTIVE_CONF == l_eAppState);

        writeToLog("CAppManager::manageAppStateAfterCallChange", "Start: " + getApplicationStateInString(l_eAppState));
        if (null == l_hRingingCall)
        {
            stopIncomingCallTimer();
        }

        if ((null != l_hConnectedCall) || (null != getOutgoingCall()))
        {
            if (!l_boInConversation)
            {
                setApplicationState(AppState.APPSTATE_ACTIVE);
            }
            else if (f_boWaitingCallGone && (null == l_hRingingCall) && (null != l_hConnectedCall) && informHeadsetOfEvent())
            {
                // The waiting call is gone: the headset stops showing it.
                m_hHSManager.setDeviceState(m_boAppMuteState, 0 < m_unHoldCallCount, false, true, false);
            }
        }
        else if ((null != l_hRingingCall) && l_boInConversation)
        {
            if (informHeadsetOfEvent())
            {
                m_hHSManager.endCallWhenAnotherRinging();
            }
            m_boAppMuteState = false;
            setApplicationState(AppState.APPSTATE_RINGING);
            startIncomingCallTimer();
        }
        else if ((null == m_hDefaultHeadset) && (0 < m_unHoldCallCount) && !m_hPDSData.m_boAudioModeStatus)
        {
            // manageAppState needs the headset in use for a held call; there is none to tell.
            setApplicationState((null != l_hRingingCall) ? AppState.APPSTATE_RINGING : AppState.APPSTATE_IDLE);
        }
        else
        {
            manageAppState();
        }

        if (0 == getCallCount())
        {
            m_boIsOutgoingCallInitiated = false;
            m_boAppMuteState = false;
        }
        writeToLog("CAppManager::manageAppStateAfterCallChange", "End: " + getApplicationStateInString(getApplicationState()));
    }

    #endregion

    #region CALL_LIST

    private List<ICall> getCallsSnapshot()
    {
        List<ICall> l_hlstCalls = new List<ICall>();
        int l_nIndex;

        if (null == m_hlstCallList)
        {
            return l_hlstCalls;
        }
        Monitor.Enter(m_hlstCallList);
        for (l_nIndex = 0; l_nIndex < m_hlstCallList.getCallCount(); ++l_nIndex)
        {
            l_hlstCalls.Add(m_hlstCallList.getCall(l_nIndex));
        }
        Monitor.Exit(m_hlstCallList);
        return l_hlstCalls;
    }

    private void addCallToList(ICall f_hCall)
    {
        if ((null == m_hlstCallList) || (null == f_hCall))
        {
            return;
        }
        Monitor.Enter(m_hlstCallList);
        if (null == m_hlstCallList.getCall(f_hCall))
        {
            m_hlstCallList.addCall(f_hCall);
        }
        Monitor.Exit(m_hlstCallList);
    }

    /// <summary>
    /// Takes the call out of the call list and of the held and connected calls; false when it
    /// was not listed. The headset's hold light goes off with the last held call.
    /// </summary>
    private bool removeCallFromApp(ICall f_hCall)
    {
        bool l_boWasListed = false;
        bool l_boWasHeld = false;

        if ((null == m_hlstCallList) || (null == f_hCall))
        {
            return false;
        }
        Monitor.Enter(m_hlstCallList);
        l_boWasListed = (null != m_hlstCallList.getCall(f_hCall));
        m_hlstCallList.removeCall(f_hCall);
        Monitor.Exit(m_hlstCallList);

        Monitor.Enter(m_hlstHeldCalls);
        l_boWasHeld = m_hlstHeldCalls.Remove(f_hCall);
        m_hlstConnectedCalls.Remove(f_hCall);
        m_unHoldCallCount = (uint)m_hlstHeldCalls.Count;
        Monitor.Exit(m_hlstHeldCalls);

        if (l_boWasHeld && (0 == m_unHoldCallCount) && informHeadsetOfEvent())
        {
            m_hHSManager.callOnHoldEnded();
        }
        return l_boWasListed;
    }

    private void markCallAsHeld(ICall f_hCall)
    {
        Monitor.Enter(m_hlstHeldCalls);
        m_hlstConnectedCalls.Remove(f_hCall);
        if (!m_hlstHeldCalls.Contains(f_hCall))
        {
            m_hlstHeldCalls.Add(f_hCall);
        }
        m_unHoldCallCount = (uint)m_hlstHeldCalls.Count;
        Monitor.Exit(m_hlstHeldCalls);
    }

    /// <summary>
    /// After a call was held: with no call connected any more, the headset holds and the state
    /// follows the ringing call, if there is one.
    /// </summary>
    private void followHeldCall()
    {
        if (null == getConnectedCall())
        {
            if (informHeadsetOfEvent())
            {
                m_hHSManager.holdCall();
            }
            m_boAppMuteState = false;
            setApplicationState((null != getRingingIncomingCall()) ? AppState.APPSTATE_RINGING : AppState.APPSTATE_IDLE);
        }
    }

    private void markCallAsConnected(ICall f_hCall)
    {
        Monitor.Enter(m_hlstHeldCalls);
        m_hlstHeldCalls.Remove(f_hCall);
        if (!m_hlstConnectedCalls.Contains(f_hCall))
        {
            m_hlstConnectedCalls.Add(f_hCall);
        }
        m_unHoldCallCount = (uint)m_hlstHeldCalls.Count;
        Monitor.Exit(m_hlstHeldCalls);
    }

    private bool isConnectedCall(ICall f_hCall)
    {
        bool l_boIsConnected;
        Monitor.Enter(m_hlstHeldCalls);
        l_boIsConnected = m_hlstConnectedCalls.Contains(f_hCall);
        Monitor.Exit(m_hlstHeldCalls);
        return l_boIsConnected;
    }

    private bool isHeldCall(ICall f_hCall)
    {
        bool l_boIsHeld;
        Monitor.Enter(m_hlstHeldCalls);
        l_boIsHeld = m_hlstHeldCalls.Contains(f_hCall);
        Monitor.Exit(m_hlstHeldCalls);
        return l_boIsHeld;
    }

    /// <summary>
    /// An incoming call not yet answered (ringing, or waiting during a conversation).
    /// </summary>
    private bool isWaitingCall(ICall f_hCall)
    {
        return (SFCallEvents.CALL_INCOMING == f_hCall.getCallDirection()) && !isConnectedCall(f_hCall) && !isHeldCall(f_hCall);
    }

    /// <summary>
    /// An outgoing call not yet answered by the far end.
    /// </summary>
    private bool isOutgoingCall(ICall f_hCall)
    {
        return (SFCallEvents.CALL_OUTGOING == f_hCall.getCallDirection()) && !isConnectedCall(f_hCall) && !isHeldCall(f_hCall);
    }

    /// <summary>
    /// The call last put in conversation that is still listed; null when none.
    /// </summary>
    private ICall getConnectedCall()
    {
        ICall l_hCall = null;
        List<ICall> l_hlstConnectedCalls = null;
        int l_nIndex;

        if (null == m_hlstCallList)
        {
            return null;
        }
        Monitor.Enter(m_hlstHeldCalls);
        l_hlstConnectedCalls = new List<ICall>(m_hlstConnectedCalls);
        Monitor.Exit(m_hlstHeldCalls);

        Monitor.Enter(m_hlstCallList);
        for (l_nIndex = l_hlstConnectedCalls.Count - 1; l_nIndex >= 0; --l_nIndex)
        {
            if (null != m_hlstCallList.getCall(l_hlstConnectedCalls[l_nIndex]))
            {
                l_hCall = l_hlstConnectedCalls[l_nIndex];
                break;
            }
        }
        Monitor.Exit(m_hlstCallList);
        return l_hCall;
    }

    private ICall getRingingIncomingCall()
    {
        foreach (ICall l_hCall in getCallsSnapshot())
        {
            if (isWaitingCall(l_hCall))
            {
                return l_hCall;
            }
        }
        return null;
    }

    private ICall getOutgoingCall()
    {
        foreach (ICall l_hCall in getCallsSnapshot())
        {
            if (isOutgoingCall(l_hCall))
            {
                return l_hCall;
            }
        }
        return null;
    }

    /// <summary>
    /// The held call to take back: the one the SDK reported held last, else the last held.
    /// </summary>
    private ICall getHeldCallToResume()
    {
        ICall l_hCall = null;

        if ((null == m_hlstCallList) || (0 == m_unHoldCallCount))
        {
            return null;
        }
        l_hCall = GetLatestHeldCallFromList();
        if ((null == l_hCall) || !isHeldCall(l_hCall))
        {
            l_hCall = null;
            Monitor.Enter(m_hlstHeldCalls);
            if (0 < m_hlstHeldCalls.Count)
            {
                l_hCall = m_hlstHeldCalls[m_hlstHeldCalls.Count - 1];
            }
            Monitor.Exit(m_hlstHeldCalls);
        }
        return l_hCall;
    }

    private void startIncomingCallTimer()
    {
        if (null != m_hIncomingTimer)
        {
            m_hIncomingTimer.Change(2000, 3000);
        }
    }

    private void stopIncomingCallTimer()
    {
        if (null != m_hIncomingTimer)
        {
            m_hIncomingTimer.Change(Timeout.Infinite, 3000);
        }
    }

    #endregion

    #region SOFTPHONE_SELECTION

    /// <summary>
    /// The softphone a headset event goes to when no call says so: for a redial the softphone of
    /// the last call, else the one that went off hook; then the default softphone of the PDS, the
    /// last-call softphone, the most recently used one, the logged-in one first in the priority
    /// list, and last the other (unsupported) softphones. SF_NONE_SELECTED_ID when none.
    /// </summary>
    private string getSoftphoneForHSEvent(bool f_boForRedial)
    {
        string l_hStrSFID = null;
        string l_hStrDefaultSF = null;
        int l_nBestPriority = -1;
        int l_nPriority;
        int l_nIndex;

        if (f_boForRedial && isLoggedInSoftphone(m_hStrLastCallOnThisSF))
        {
            return m_hStrLastCallOnThisSF;
        }
        if (!f_boForRedial && isLoggedInSoftphone(m_eOffHookSF))
        {
            return m_eOffHookSF;
        }

        l_hStrDefaultSF = (null != m_hPDSData) ? m_hPDSData.m_hStrDefaultSPID : null;
        if (isLoggedInSoftphone(l_hStrDefaultSF))
        {
            return l_hStrDefaultSF;
        }
        // getMostRecentlyUsedOtherSFId reads entry 0 of the other softphones when none matches, so
        // it is asked only while one is logged in.
        if (((CSoftPhoneStrings.OTHER_SF_DISPLAY_STR == l_hStrDefaultSF) || (CHeadSetupStrings.OTHER_SF_ID == l_hStrDefaultSF))
            && (0 < m_hlstOtherSoftphoneList.Count))
        {
            l_hStrSFID = getMostRecentlyUsedOtherSFId();
            if (CHeadSetupStrings.SF_NONE_SELECTED_ID != l_hStrSFID)
            {
                return l_hStrSFID;
            }
        }
        if (isLoggedInSoftphone(m_hStrLastCallOnThisSF))
        {
            return m_hStrLastCallOnThisSF;
        }
        l_hStrSFID = getMostRecentlyUsedSFId();
        if (CHeadSetupStrings.SF_NONE_SELECTED_ID != l_hStrSFID)
        {
            return l_hStrSFID;
        }

        l_hStrSFID = null;
        Monitor.Enter(m_hlstSoftphoneList);
        // Slot 0 is the "none selected" entry.
        for (l_nIndex = 1; l_nIndex < m_hlstSoftphoneList.Count; ++l_nIndex)
        {
            l_nPriority = getPriorityIndexOfThisSoftphone(m_hlstSoftphoneList[l_nIndex].m_hStrSFID);
            if ((null == l_hStrSFID) || ((0 <= l_nPriority) && ((0 > l_nBestPriority) || (l_nPriority < l_nBestPriority))))
            {
                l_hStrSFID = m_hlstSoftphoneList[l_nIndex].m_hStrSFID;
                l_nBestPriority = l_nPriority;
            }
        }
        Monitor.Exit(m_hlstSoftphoneList);
        if (null != l_hStrSFID)
        {
            return l_hStrSFID;
        }

        l_hStrSFID = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        if (0 < m_hlstOtherSoftphoneList.Count)
        {
            l_hStrSFID = getMostRecentlyUsedOtherSFId();
            if (CHeadSetupStrings.SF_NONE_SELECTED_ID == l_hStrSFID)
            {
                l_hStrSFID = CHeadSetupStrings.SF_UNSUPPORTED_SF_ID + m_hlstOtherSoftphoneList[0].m_hStrSFID;
            }
        }
        return l_hStrSFID;
    }

    private bool isLoggedInSoftphone(string f_hStrSFID)
    {
        if (string.IsNullOrEmpty(f_hStrSFID) || (CHeadSetupStrings.SF_NONE_SELECTED_ID == f_hStrSFID))
        {
            return false;
        }
        if (null != getInfoOfThisSoftphone(f_hStrSFID))
        {
            return true;
        }
        if (f_hStrSFID.StartsWith(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID))
        {
            return CCommonUtilities.checkIfOtherSoftphonePresentInList(m_hlstOtherSoftphoneList, f_hStrSFID.Substring(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID.Length));
        }
        return false;
    }

    private string getSoftphoneDisplayName(string f_hStrSFID)
    {
        CSoftphoneInfo l_hSFInfo = getInfoOfThisSoftphone(f_hStrSFID);
        if ((null != l_hSFInfo) && !string.IsNullOrEmpty(l_hSFInfo.m_hStrSFName))
        {
            return l_hSFInfo.m_hStrSFName;
        }
        return f_hStrSFID;
    }

    /// <summary>
    /// The softphone of a call becomes the most recently used one and the one to redial on.
    /// </summary>
    private void updateMostRecentlyUsedSF(string f_hStrSFID)
    {
        string l_hStrOtherSFID = null;

        if (string.IsNullOrEmpty(f_hStrSFID) || (CHeadSetupStrings.SF_NONE_SELECTED_ID == f_hStrSFID))
        {
            return;
        }
        m_hStrLastCallOnThisSF = f_hStrSFID;
        if (f_hStrSFID.StartsWith(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID))
        {
            l_hStrOtherSFID = f_hStrSFID.Substring(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID.Length);
            if (CCommonUtilities.checkIfOtherSoftphonePresentInList(m_hlstOtherSoftphoneList, l_hStrOtherSFID))
            {
                m_hStrLastCallOnThisOtherSF = f_hStrSFID;
                m_hlstMRUOtherSoftphones.Remove(l_hStrOtherSFID);
                m_hlstMRUOtherSoftphones.Insert(0, l_hStrOtherSFID);
                return;
            }
        }
        m_hlstMRUSoftphones.Remove(f_hStrSFID);
        m_hlstMRUSoftphones.Insert(0, f_hStrSFID);
    }

    /// <summary>
    /// The tray icon follows the headset and the state: idle, in use, muted, no softphone.
    /// </summary>
    private void refreshSysTrayIcon()
    {
        if (m_boHSConnected)
        {
            switch (getApplicationState())
            {
                case AppState.APPSTATE_ACTIVE:
                case AppState.APPSTATE_ACTIVE_CONF:
                    m_eSysTrayIconState = m_boAppMuteState ? UIDisplayState.UISTATE_HS_MUTED : UIDisplayState.UI_DISPLAY_HS_IN_USE;
                    break;
                default:
                    m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IDLE;
                    break;
            }
        }
        setSysTrayIconState();
        getUIManager().changeIconState(m_eSysTrayIconState);
    }

    #endregion

    #region UPDATE_EVENTS

    /// <summary>
    /// Events of the update client: an update found or not, the download's size, progress,
    /// end or failure, the reboot awaited and the headset images downloaded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool handleAUEvents(AUEvents f_eAUEvent)
    {
        bool l_boHandled = true;
        CUIManager l_hUIManager = getUIManager();

        writeToLog("CAppManager::handleAUEvents", "Start: " + f_eAUEvent.ToString());
        switch (f_eAUEvent)
        {
            case AUEvents.AU_EVENT_UPDATES_AVAILABLE:
                displayUpdateData();
                break;

            case AUEvents.AU_EVENT_NO_UPDATES_AVAILABLE:
                if (m_boManuallyCheckForUpdate)
                {
                    l_hUIManager.showMessageBox(AppMessages.AMSG_NO_UPDATE_AVAILABLE, MessageBoxType.INFO_MESSAGE, MessageBoxButton.FIRST);
                }
                m_boManuallyCheckForUpdate = false;
                break;

            // AUEVENT_DOWNLOAD_FAILED is the same event.
            case AUEvents.AU_EVENT_NETWORK_ERROR:
                l_hUIManager.downloadFailed();
                if (m_boManuallyCheckForUpdate && (null == l_hUIManager.m_hHSUDownloadStatus))
                {
                    l_hUIManager.showMessageBox(AppMessages.AMSG_UNABLE_TO_CHECK_UPDATES, MessageBoxType.ERROR_MESSAGE, MessageBoxButton.FIRST);
                    m_boMsgShown = true;
                }
                m_boManuallyCheckForUpdate = false;
                break;

            case AUEvents.AU_EVENT_FILESIZE_AVAILABLE:
                l_hUIManager.informDownloadFileSize((null != m_hApplicationUpdater) ? m_hApplicationUpdater.m_LFileSize : 0);
                break;

            case AUEvents.AU_EVENT_UPDATE_IN_PROGRESS:
                l_hUIManager.informDownloadingUpdate();
                if (m_boManuallyCheckForUpdate)
                {
                    l_hUIManager.showBalloonPopup(AppMessages.AMSG_DOWNLOAD_IN_PROGRESS, "");
                }
                m_boManuallyCheckForUpdate = false;
                break;

            case AUEvents.AU_EVENT_SETUP_DOWNLOADED:
                l_hUIManager.downloadCompleted();
                break;

            case AUEvents.AU_EVENT_IMAGE_FILES_DOWNLOADED:
                // The model image of the headset in use can be shown now.
                if (m_boHSConnected && (null != m_hDefaultHeadset))
                {
                    l_hUIManager.showAsConnectedHeadset(m_hDefaultHeadset);
                }
                break;

            case AUEvents.AU_EVENT_WAITNG_FOR_REBOOT:
                if (m_boManuallyCheckForUpdate || m_hPDSData.m_boNotifyUserOfUpdate)
                {
                    l_hUIManager.showBalloonPopup(AppMessages.AMSG_WAITING_FOR_REBOOT, "");
                }
                l_hUIManager.downloadCompleted();
                m_boManuallyCheckForUpdate = false;
                break;

            case AUEvents.AU_EVENT_UPDATE_COMPLETE:
                // The update ended without the setup being run (no size, download failed).
                l_hUIManager.downloadFailed();
                if (null == l_hUIManager.m_hHSUDownloadStatus)
                {
                    l_hUIManager.showBalloonPopup(AppMessages.AMSG_FILE_CORRUPTED, "");
                }
                m_boMsgShown = true;
                m_boManuallyCheckForUpdate = false;
                break;

            case AUEvents.AUEVENT_FWBINARIES_DOWNLOADED:
                writeToLog("CAppManager::handleAUEvents", "Firmware binaries downloaded");
                break;

            default:
                l_boHandled = false;
                break;
        }
        writeToLog("CAppManager::handleAUEvents", "End");
        return l_boHandled;
    }

    #endregion

    #region SDK_EVENTS

    /// <summary>
    /// Events of the SDK that vendor softphones go through: the SDK started, a vendor softphone
    /// connected or went, logged in or out.
    /// </summary>
    public void handleSDKEvents(SDKEvents f_eSDKEvent, int f_nSFID)
    {
        string l_hStrSFID = CHeadSetupStrings.SF_UNSUPPORTED_SF_ID + f_nSFID.ToString();
        string l_hStrSFName = string.Empty;
        string l_hStrSFIconPath = string.Empty;

        writeToLog("CAppManager::handleSDKEvents", string.Format("Start: {0} {1}", f_eSDKEvent, f_nSFID));
        switch (f_eSDKEvent)
        {
            case SDKEvents.SDK_STARTED:
                m_boConnectedToSDK = true;
                if (m_boHSConnected && (null != m_hSDKWMsgListener))
                {
                    m_hSDKWMsgListener.informHeadsetConnected();
                }
                break;

            case SDKEvents.SDK_VENDOR_SOFTPHONE_CONNECTED:
                m_boConnectedToSDK = true;
                CCommonUtilities.getVSFDetails(f_nSFID.ToString(), ref l_hStrSFName, ref l_hStrSFIconPath);
                if ("Cisco Jabber" == l_hStrSFName)
                {
                    m_boIsCJConnectedToHSU = true;
                }
                break;

            case SDKEvents.SDK_VENDOR_SOFTPHONE_DISCONNECTED:
                manageSoftphoneLoggedOut(l_hStrSFID);
                __GetSFInstance().removeAdapterOfThisSF(l_hStrSFID);
                CCommonUtilities.getVSFDetails(f_nSFID.ToString(), ref l_hStrSFName, ref l_hStrSFIconPath);
                if ("Cisco Jabber" == l_hStrSFName)
                {
                    m_boIsCJConnectedToHSU = false;
                }
                break;

            case SDKEvents.SDK_VENDOR_SOFTPHONE_LOGGEDIN:
                handleSFEvents(SFEvents.SF_ONLINE, l_hStrSFID);
                break;

            case SDKEvents.SDK_VENDOR_SOFTPHONE_LOGGEDOUT:
                handleSFEvents(SFEvents.SF_OFFLINE, l_hStrSFID);
                break;
        }
        writeToLog("CAppManager::handleSDKEvents", "End");
    }

    /// <summary>
    /// What the vendor softphone can do (mute, redial, off hook, hold) goes to its adapter.
    /// </summary>
    public void setSoftphoneCapabilities(int f_nSFID, int f_nSFCaps)
    {
        SFAdapterInterface.ISFInterface l_hSFInterface = null;

        writeToLog("CAppManager::setSoftphoneCapabilities", string.Format("Start: {0} caps {1}", f_nSFID, f_nSFCaps));
        l_hSFInterface = __GetSFInstance().getSFInstance(f_nSFID);
        if (null == l_hSFInterface)
        {
            writeToLog("CAppManager::setSoftphoneCapabilities", "Ending as no adapter exists for this softphone");
            return;
        }
        l_hSFInterface.setCapabilities(f_nSFCaps);
        writeToLog("CAppManager::setSoftphoneCapabilities", "End");
    }

    /// <summary>
    /// The SDK was started again: the vendor softphones log in afresh, so those logged in until
    /// now leave the lists with their calls.
    /// </summary>
    public void CleanUpSFLoginInfoAsSDKRelaunched()
    {
        List<string> l_hlstVSFIDs = new List<string>();

        writeToLog("CAppManager::CleanUpSFLoginInfoAsSDKRelaunched", "Start");
        Monitor.Enter(m_hlstSoftphoneList);
        foreach (CSoftphoneInfo l_hSFInfo in m_hlstSoftphoneList)
        {
            if ((null != l_hSFInfo.m_hStrSFID) && l_hSFInfo.m_hStrSFID.StartsWith(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID))
            {
                l_hlstVSFIDs.Add(l_hSFInfo.m_hStrSFID);
            }
        }
        Monitor.Exit(m_hlstSoftphoneList);

        Monitor.Enter(m_hlstOtherSoftphoneList);
        foreach (CSoftphoneInfo l_hSFInfo in m_hlstOtherSoftphoneList)
        {
            l_hlstVSFIDs.Add(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID + l_hSFInfo.m_hStrSFID);
        }
        Monitor.Exit(m_hlstOtherSoftphoneList);

        foreach (string l_hStrSFID in l_hlstVSFIDs)
        {
            writeToLog("CAppManager::CleanUpSFLoginInfoAsSDKRelaunched", "Logged out: " + l_hStrSFID);
            manageSoftphoneLoggedOut(l_hStrSFID);
        }
        m_boIsCJConnectedToHSU = false;
        writeToLog("CAppManager::CleanUpSFLoginInfoAsSDKRelaunched", "End");
    }

    #endregion

    #region LOGGED_IN_SOFTPHONES

    /// <summary>
    /// Adds a logged-in softphone to the logged-in list, or a vendor softphone the application
    /// does not support to the other softphones, and shows it. Returns its index in the
    /// logged-in list (0, the "none selected" slot, when nothing was added); for an other
    /// softphone, the count of other softphones logged in.
    /// </summary>
    public int addSoftphoneToList(string f_hStrSoftphone)
    {
        int l_nSFIndex = 0;
        string l_hStrSFName = null;
        string l_hStrSFIconPath = null;
        string l_hStrVSFID = null;
        CSoftphoneInfo l_hNewSoftphone = null;
        bool l_boIsVendorSF;

        writeToLog("CAppManager::addSoftphoneToList", "Start: " + f_hStrSoftphone);
        if (string.IsNullOrEmpty(f_hStrSoftphone) || (CHeadSetupStrings.SF_NONE_SELECTED_ID == f_hStrSoftphone))
        {
            return 0;
        }

        Monitor.Enter(m_hlstSoftphoneList);
        l_nSFIndex = CCommonUtilities.getSoftphoneIndex(m_hlstSoftphoneList, f_hStrSoftphone);
        Monitor.Exit(m_hlstSoftphoneList);
        if (0 < l_nSFIndex)
        {
            writeToLog("CAppManager::addSoftphoneToList", "Ending as already logged in");
            return l_nSFIndex;
        }
        l_nSFIndex = 0;

        l_hStrSFName = string.Empty;
        l_hStrSFIconPath = string.Empty;
        l_boIsVendorSF = f_hStrSoftphone.StartsWith(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID);
        if (l_boIsVendorSF)
        {
            l_hStrVSFID = f_hStrSoftphone.Substring(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID.Length);
            CCommonUtilities.getVSFDetails(l_hStrVSFID, ref l_hStrSFName, ref l_hStrSFIconPath);
            if (!isVSFSupportedSFID(l_hStrSFName))
            {
                l_nSFIndex = addOtherSoftphoneToList(l_hStrVSFID, l_hStrSFIconPath);
                writeToLog("CAppManager::addSoftphoneToList", "End");
                return l_nSFIndex;
            }
        }
        else if ((f_hStrSoftphone == CHeadSetupStrings.SF_MICROSOFTLYNC_ID) || (f_hStrSoftphone == CHeadSetupStrings.SF_MS_LYNC_ID))
        {
            l_hStrSFName = CHeadSetupStrings.SF_MS_LYNC_ID;
            l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hStrSoftphone, m_hPDSData.m_hStrLanguage);
        }
        else if ((f_hStrSoftphone == CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID) || (f_hStrSoftphone == CHeadSetupStrings.SF_MS_SFB_ID))
        {
            l_hStrSFName = CHeadSetupStrings.SF_MS_SFB_ID;
            l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hStrSoftphone, m_hPDSData.m_hStrLanguage);
        }
        else
        {
            l_hStrSFName = CCommonUtilities.getSupportedSFName(f_hStrSoftphone, m_hPDSData.m_hStrLanguage);
            l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hStrSoftphone, m_hPDSData.m_hStrLanguage);
        }
        if (string.IsNullOrEmpty(l_hStrSFName))
        {
            l_hStrSFName = f_hStrSoftphone;
        }

        l_hNewSoftphone = new CSoftphoneInfo(f_hStrSoftphone);
        l_hNewSoftphone.setSoftphoneDetails(l_hStrSFName, l_hStrSFIconPath);

        // Appended, not sorted: slot 0 stays the "none selected" entry.
        Monitor.Enter(m_hlstSoftphoneList);
        m_hlstSoftphoneList.Add(l_hNewSoftphone);
        l_nSFIndex = m_hlstSoftphoneList.Count - 1;
        markSoftphoneDetailsAsLoggedIn(l_hNewSoftphone);
        Monitor.Exit(m_hlstSoftphoneList);

        if (!m_hlstMRUSoftphones.Contains(f_hStrSoftphone))
        {
            m_hlstMRUSoftphones.Add(f_hStrSoftphone);
        }

        // Swyx and NetPhone are not offered as installed while logged in; with a headset of
        // vendor-defined usage, no logged-in softphone is (delSoftphoneFromList puts it back).
        if ((f_hStrSoftphone == CHeadSetupStrings.SF_SWYX_ID) || (f_hStrSoftphone == CHeadSetupStrings.SF_NETPHONE_ID) ||
            ((null != m_hHSManager) && m_hHSManager.isDeviceVendorDefinedUsageSupported()))
        {
            removeFromInstalledSFList(l_hNewSoftphone);
        }

        writeToLog("CAppManager::addSoftphoneToList", string.Format("Logged in to {0} at {1}", l_hStrSFName, l_nSFIndex));
        if (isThisSFDefault(l_hNewSoftphone))
        {
            enableThisSFName(l_hNewSoftphone);
        }
        updateUIStatusTab();
        getUIManager().UpdateUISoftphonesList();
        refreshSysTrayIcon();
        writeToLog("CAppManager::addSoftphoneToList", "End");
        return l_nSFIndex;
    }

    /// <summary>
    /// A vendor softphone the application does not support joins the other softphones, shown
    /// as one "Other Softphones" entry.
    /// </summary>
    private int addOtherSoftphoneToList(string f_hStrVSFID, string f_hStrSFIconPath)
    {
        CSoftphoneInfo l_hOtherSF = null;

        writeToLog("CAppManager::addOtherSoftphoneToList", "Start: " + f_hStrVSFID);
        if (!CCommonUtilities.checkIfOtherSoftphonePresentInList(m_hlstOtherSoftphoneList, f_hStrVSFID))
        {
            l_hOtherSF = new CSoftphoneInfo(f_hStrVSFID);
            l_hOtherSF.setSoftphoneDetails(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR, f_hStrSFIconPath);
            Monitor.Enter(m_hlstOtherSoftphoneList);
            m_hlstOtherSoftphoneList.Add(l_hOtherSF);
            Monitor.Exit(m_hlstOtherSoftphoneList);

            setCountOfOtherLoggedInSF();
            setLoggedInStatusOfOtherSF(true);
            // delSoftphoneFromList takes the entry out of both lists again.
            if (!m_hlstInstalledSoftphonesList.Contains(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR))
            {
                m_hlstInstalledSoftphonesList.Add(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR);
            }
            if (!m_hlstInstalledSoftphoneIdsList.Contains(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR))
            {
                m_hlstInstalledSoftphoneIdsList.Add(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR);
            }
            if (!m_hlstMRUOtherSoftphones.Contains(f_hStrVSFID))
            {
                m_hlstMRUOtherSoftphones.Add(f_hStrVSFID);
            }
            updateUIStatusTab();
            getUIManager().UpdateUISoftphonesList();
            refreshSysTrayIcon();
        }
        writeToLog("CAppManager::addOtherSoftphoneToList", "End");
        return getCountOfOtherLoggedInSF();
    }

    /// <summary>
    /// The softphone's entry of the priority list shows it logged in; a softphone without one
    /// gets one of the lowest priority. Called with m_hlstSoftphoneList locked.
    /// </summary>
    private void markSoftphoneDetailsAsLoggedIn(CSoftphoneInfo f_hSoftphone)
    {
        CSoftphoneDetails l_hNewSFDetails = null;

        foreach (CSoftphoneDetails l_hSFDetails in m_hlstSoftphoneDetails)
        {
            if (string.IsNullOrEmpty(l_hSFDetails.m_hStrSoftphoneID))
            {
                continue;
            }
            if (f_hSoftphone.m_hStrSFID.Contains(l_hSFDetails.m_hStrSoftphoneID) || f_hSoftphone.m_hStrSFName.Contains(l_hSFDetails.m_hStrSoftphoneID))
            {
                l_hSFDetails.m_hboIsLoggedIn = true;
                l_hSFDetails.m_hStrSoftphoneName = f_hSoftphone.m_hStrSFName;
                l_hSFDetails.m_hStrSFIconPath = f_hSoftphone.m_hStrSFIconPath;
                m_nCntLoggedInSFs = m_nCntLoggedInSFs + 1;
                return;
            }
        }

        l_hNewSFDetails = new CSoftphoneDetails();
        l_hNewSFDetails.m_hStrSoftphoneID = f_hSoftphone.m_hStrSFID;
        l_hNewSFDetails.m_hStrSoftphoneName = f_hSoftphone.m_hStrSFName;
        l_hNewSFDetails.m_hStrSFIconPath = f_hSoftphone.m_hStrSFIconPath;
        l_hNewSFDetails.m_hboIsLoggedIn = true;
        l_hNewSFDetails.m_hboIsSupportedSP = true;
        l_hNewSFDetails.m_hnPriority = m_hlstSoftphoneDetails.Count;
        m_hlstSoftphoneDetails.Add(l_hNewSFDetails);
        m_nCntLoggedInSFs = m_nCntLoggedInSFs + 1;
    }

    private void removeFromInstalledSFList(CSoftphoneInfo f_hSoftphone)
    {
        int l_nIndex;

        Monitor.Enter(m_hlstInstalledSoftphonesInfoList);
        for (l_nIndex = m_hlstInstalledSoftphonesInfoList.Count - 1; l_nIndex >= 0; --l_nIndex)
        {
            if ((m_hlstInstalledSoftphonesInfoList[l_nIndex].m_hStrSFID == f_hSoftphone.m_hStrSFID) ||
                (m_hlstInstalledSoftphonesInfoList[l_nIndex].m_hStrSFName == f_hSoftphone.m_hStrSFName))
            {
                m_hlstInstalledSoftphonesInfoList.RemoveAt(l_nIndex);
            }
        }
        Monitor.Exit(m_hlstInstalledSoftphonesInfoList);
    }

    #endregion
}
