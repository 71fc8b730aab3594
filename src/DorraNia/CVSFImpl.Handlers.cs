using System;
using System.Collections.Generic;
using SFAdapterInterface;
using RalteRia;
using ZaldaLin;
using DorraNiaDefs;
using VelteNia;

namespace DorraNia
{
   public partial class CVSFImpl
   {
      /// <summary>
      /// The softphone is logged in (SF_ONLINE told to the listener, SF_OFFLINE not yet)
      /// </summary>
      private bool m_boSFLoggedIn;

      #region construction

      /// <summary>
      /// Adapter of one vendor softphone. CSFFactory passes the vendor ID as a string; the adapter's
      /// ID is SF_UNSUPPORTED_SF_ID followed by that vendor ID, and getVendorSoftphoneID returns it.
      /// </summary>
      public CVSFImpl(object f_hSFEventListener, string f_hStrVSFID)
      {
         bool boInitialized = false;
         try
         {
            InitializeComponent();

            ms_hLogManager = new CLogManager(String.Format("VSF_{0}", f_hStrVSFID));
            writeToLog(@"DorraNia::CVSFImpl::CVSFImpl", "Start");

            ms_hSFEventListener = f_hSFEventListener as ISFEventListener;
            m_hStrSoftPhoneID = String.Format("{0}{1}", CHeadSetupStrings.SF_UNSUPPORTED_SF_ID, f_hStrVSFID);

            // A vendor ID that is not a number matches no vendor ID in CSFFactory.
            if (!Int32.TryParse(f_hStrVSFID, out m_nUnsupportedSFID))
               m_nUnsupportedSFID = -1;

            ms_hlstCallList = new List<CVSFCallImpl>();
            ms_hStrLastParticipant = null;
            m_hWndPlugin = IntPtr.Zero;
            m_eSFError = SF_ERROR.SF_SUCCESS;
            m_boPluginIsRunning = false;
            m_boSFLoggedIn = false;
            m_boMuteStatus = false;
            m_boRedialNotSupported = false;

            writeToLog(@"DorraNia::CVSFImpl::CVSFImpl", "End");
            boInitialized = true;
         }
         finally
         {
            // A half-built adapter releases its window before the exception reaches CSFFactory.
            if (!boInitialized)
               base.Dispose(true);
         }
      }

      public virtual SF_ERROR getLastError()
      {
         return m_eSFError;
      }

      #endregion

      #region callbacks_from_plugin_2

      /// <summary>
      /// The softphone logged in: the plugin is running and the application lists the softphone.
      /// </summary>
      private void onPluginLoggedInMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onPluginLoggedInMsgRecvd", @"Start");
         m_boPluginIsRunning = true;
         m_boSFLoggedIn = true;
         notifyAMofSFEvent(SFEvents.SF_ONLINE);
         writeToLog(@"DorraNia::CVSFImpl::onPluginLoggedInMsgRecvd", @"End");
      }

      /// <summary>
      /// The softphone logged out: its calls are ended and the application drops the softphone.
      /// </summary>
      private void onPluginLoggedOutMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onPluginLoggedOutMsgRecvd", @"Start");
         endAllCalls();
         m_boSFLoggedIn = false;
         notifyAMofSFEvent(SFEvents.SF_OFFLINE);
         writeToLog(@"DorraNia::CVSFImpl::onPluginLoggedOutMsgRecvd", @"End");
      }

      /// <summary>
      /// callback from plugin on call accepted (answered here or at the far end)
      /// </summary>
      private void onCallAcceptedMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onCallAcceptedMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, false);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onCallAcceptedMsgRecvd", @"Ending as call object not found");
            return;
         }

         writeToLog(@"DorraNia::CVSFImpl::onCallAcceptedMsgRecvd", "Notifying AppManager = CALL_ACCEPTED");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, hCallObj);
         hCallObj.setCallState(VSFCallStates.VSF_ACCEPTED);
         writeToLog(@"DorraNia::CVSFImpl::onCallAcceptedMsgRecvd", @"End");
      }

      /// <summary>
      /// callback from plugin on call put on hold; the call ID is kept by the application so that
      /// the headset can resume this call later.
      /// </summary>
      private void onHoldCallMsgRecvd(int f_lCallIdentifier, bool f_boConferenceCall)
      {
         writeToLog(@"DorraNia::CVSFImpl::onHoldCallMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, f_boConferenceCall);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onHoldCallMsgRecvd", @"Ending as call object not found");
            return;
         }

         hCallObj.setCallState(VSFCallStates.VSF_STATE_CALL_HOLD);

         ISFEventListener hSFEventListener = ms_hSFEventListener;
         if (null != hSFEventListener)
            hSFEventListener.SaveLastHeldCallID(f_lCallIdentifier);

         writeToLog(@"DorraNia::CVSFImpl::onHoldCallMsgRecvd", "Notifying AppManager = CALL_HOLD");
         notifyAMofCallEvent(SFCallEvents.CALL_HOLD, hCallObj);
         writeToLog(@"DorraNia::CVSFImpl::onHoldCallMsgRecvd", @"End");
      }

      /// <summary>
      /// callback from plugin on held call resumed; the call is active again.
      /// </summary>
      private void onHoldCallResumedMsgRecvd(int f_lCallIdentifier, bool f_boConferenceCall)
      {
         writeToLog(@"DorraNia::CVSFImpl::onHoldCallResumedMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, f_boConferenceCall);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onHoldCallResumedMsgRecvd", @"Ending as call object not found");
            return;
         }

         hCallObj.setCallState(VSFCallStates.VSF_STATE_CALL_RESUMED);
         writeToLog(@"DorraNia::CVSFImpl::onHoldCallResumedMsgRecvd", "Notifying AppManager = CALL_ACTIVE");
         notifyAMofCallEvent(SFCallEvents.CALL_ACTIVE, hCallObj);
         writeToLog(@"DorraNia::CVSFImpl::onHoldCallResumedMsgRecvd", @"End");
      }

      /// <summary>
      /// callback from plugin on incoming call that stopped ringing unanswered
      /// </summary>
      private void onCallMissedMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onCallMissedMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, false);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onCallMissedMsgRecvd", @"Ending as call object not found");
            return;
         }

         // The ringing call is gone for the application as for an ended call; the call object
         // itself keeps the missed state.
         writeToLog(@"DorraNia::CVSFImpl::onCallMissedMsgRecvd", "Notifying AppManager = CALL_ENDED (missed)");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCallObj);
         hCallObj.setCallState(VSFCallStates.VSF_STATE_CALL_MISSED);

         removeCallFromList(hCallObj);
         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onCallMissedMsgRecvd", @"End");
      }

      /// <summary>
      /// The softphone muted its microphone; getMuteStatus reports it.
      /// </summary>
      private void onMuteMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onMuteMsgRecvd", @"Mute set by softphone");
         m_boMuteStatus = true;
      }

      /// <summary>
      /// The softphone unmuted its microphone; getMuteStatus reports it.
      /// </summary>
      private void onUnmuteMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onUnmuteMsgRecvd", @"Mute cleared by softphone");
         m_boMuteStatus = false;
      }

      /// <summary>
      /// The softphone changed its audio device. The message carries no device, and the
      /// listener has no event for it, so it is only logged.
      /// </summary>
      private void onAudioDeviceChangedMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onAudioDeviceChangedMsgRecvd", @"Audio device changed in softphone");
      }

      /// <summary>
      /// The plugin answered TCE_REGISTER_SDK: it is running, and event logging is started in it
      /// when logging is enabled here.
      /// </summary>
      private void onConnectAcknowledgeMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onConnectAcknowledgeMsgRecvd", @"Start");
         m_boPluginIsRunning = true;
         manageEventLoggingInPlugin();
         writeToLog(@"DorraNia::CVSFImpl::onConnectAcknowledgeMsgRecvd", @"End");
      }

      /// <summary>
      /// The plugin disconnected from the SDK: its calls are ended, a logged-in softphone goes
      /// offline, and no quit message is sent to it at close.
      /// </summary>
      private void onDisconnectMsgRecvd()
      {
         writeToLog(@"DorraNia::CVSFImpl::onDisconnectMsgRecvd", @"Start");
         m_boPluginIsRunning = false;
         endAllCalls();
         if (m_boSFLoggedIn)
         {
            m_boSFLoggedIn = false;
            notifyAMofSFEvent(SFEvents.SF_OFFLINE);
         }
         writeToLog(@"DorraNia::CVSFImpl::onDisconnectMsgRecvd", @"End");
      }

      /// <summary>
      /// The softphone changed its active device. f_nDNDStatus is 1 when do-not-disturb is set for
      /// this headset, else 0; the listener keeps both the headset status and the DND flag.
      /// </summary>
      private void onActiveDeviceChangedReceivedFromSP(int f_nDNDStatus)
      {
         writeToLog(@"DorraNia::CVSFImpl::onActiveDeviceChangedReceivedFromSP", String.Format("DND status: {0}", f_nDNDStatus));
         ISFEventListener hSFEventListener = ms_hSFEventListener;
         if (null == hSFEventListener)
         {
            writeToLog(@"DorraNia::CVSFImpl::onActiveDeviceChangedReceivedFromSP", "Cannot notify AppManager");
            return;
         }
         hSFEventListener.setDNDStatus(1 == f_nDNDStatus);
         hSFEventListener.setHSStatusOnActiveDeviceChanged(f_nDNDStatus);
      }

      #endregion

      #region utility_functions_2

      /// <summary>
      /// Tells the listener that this softphone went online or offline.
      /// </summary>
      private void notifyAMofSFEvent(SFEvents f_eSFEvent)
      {
         ISFEventListener hSFEventListener = ms_hSFEventListener;
         if (null == hSFEventListener)
         {
            writeToLog(@"DorraNia::CVSFImpl::notifyAMofSFEvent", "Cannot notify AppManager");
            return;
         }
         hSFEventListener.handleSFEvents(f_eSFEvent, m_hStrSoftPhoneID);
      }

      /// <summary>
      /// Ends every listed call for the listener and empties the list; mute is cleared with them.
      /// </summary>
      private void endAllCalls()
      {
         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null == hlstCallList)
            return;

         CVSFCallImpl[] hCallObjs = hlstCallList.ToArray();
         hlstCallList.Clear();
         foreach (CVSFCallImpl hCallObj in hCallObjs)
         {
            writeToLog(@"DorraNia::CVSFImpl::endAllCalls", "Notifying AppManager = CALL_ENDED");
            notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCallObj);
            hCallObj.setCallState(VSFCallStates.VSF_ENDED);
            hCallObj.Dispose();
         }
         m_boMuteStatus = false;
      }

      #endregion
   }
}
