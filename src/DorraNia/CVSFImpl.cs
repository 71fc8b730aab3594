using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;
using SFAdapterInterface;
using RalteRia;
using ZaldaLin;
using SeldeTo;
using DorraNiaDefs;
using VelteNia;
using ZensaBex;

namespace DorraNia
{
   #region "editable part"
   public partial class CVSFImpl : Form, ISFInterface
   {
      #region message_ids

      // Messages sent to the plugin
      private const int TCE_REGISTER_SDK = 1025;
      /// <summary>
      /// Commands are posted through PostMessageW. The plugin must use these same numbers, so
      /// renumbering any of them breaks the link with the plugin.
      /// </summary>
      private const int TCE_QUIT_SDK_MESSAGE = 1026;
      private const int TCE_MUTE_MESSAGE = 1030;
      private const int TCE_REDIAL_MESSAGE = 1031;
      private const int TCE_OFFHOOK_MESSAGE = 1036;
      private const int TCE_ONHOOK_MESSAGE = 1037;
      private const int TCE_START_EVENT_LOGGING_MESSAGE = 1038;
      private const int TCE_STOP_EVENT_LOGGING_MESSAGE = 1039;

      // Messages received from the plugin
      private const int SERVER_PLUGIN_LOGGED_IN_MESSAGE = 1125;
      /// <summary>
      /// Notifications arrive in WndProc. WParam carries the plugin's call ID. LParam is 1 when the
      /// call belongs to a conference.
      /// </summary>
      private const int SERVER_PLUGIN_LOGGED_OUT_MESSAGE = 1126;
      private const int SERVER_PLUGIN_INCOMING_CALL = 1127;
      private const int SERVER_PLUGIN_OUTGOING_CALL = 1128;
      private const int SERVER_PLUGIN_CALL_ACCEPTED = 1129;
      private const int SERVER_PLUGIN_CALL_REJECTED = 1130;
      private const int SERVER_PLUGIN_CALL_REVERTED = 1131;
      private const int SERVER_PLUGIN_END_CALL = 1132;
      private const int SERVER_PLUGIN_OUT_CALL_CANCEL = 1133;
      private const int SERVER_PLUGIN_HOLD_CALL = 1135;
      private const int SERVER_PLUGIN_HOLD_CALL_RESUMED = 1136;
      private const int SERVER_PLUGIN_REDIALING_CALL = 1137;
      private const int SERVER_PLUGIN_CALL_MISSED = 1138;
      private const int SERVER_PLUGIN_CALL_FAILED_OUTGOING_BUSY_TONE = 1139;
      private const int SERVER_PLUGIN_CALL_FAILED_OUTGOING_CONGESTION_TONE = 1140;
      private const int SERVER_PLUGIN_MUTE_MESSAGE = 1141;
      private const int SERVER_PLUGIN_AUDIO_DEVICE_CHANGED_MSG = 1143;
      private const int SERVER_PLUGIN_CONNECT_ACK_MESSAGE = 1144;
      private const int SERVER_PLUGIN_TO_SDK_MESSAGE = 1147;
      private const int SERVER_PLUGIN_UNMUTE_MESSAGE = 1148;
      /// <summary>
      /// This message is handled before the switch, and its LParam is read as a do-not-disturb flag
      /// rather than a conference flag.
      /// </summary>
      private const int WM_ACTIVE_DEVICE_CHANGED = 1149;
      private const int SERVER_PLUGIN_DND_CALL_ACCEPTED = 1150;
      private const int SERVER_PLUGIN_REDIAL_CALL_FAILED = 1151;

      // SoftPhone capability flags
      private const int MUTE_CAPABILITY = 1;
      /// <summary>
      /// These are single bits, so several can be combined in one capability mask. For example, 5
      /// means mute plus off-hook.
      /// </summary>
      private const int REDIAL_CAPABILITY = 2;
      private const int OFFHOOK_CAPABILITY = 4;
      private const int HOLD_CAPABILITY = 8;

      #endregion

      #region native_functions

      [DllImport("user32.dll")]
      private static extern int IsWindow(IntPtr hWnd);

      [DllImport("user32.dll")]
      private static extern int PostMessageW(IntPtr hWnd, uint Msg, uint wParam, int lParam);

      #endregion

      #region class_vars

      /// <summary>
      /// Window handle of the softphone plugin
      /// </summary>
      private IntPtr m_hWndPlugin;

      /// <summary>
      /// Nothing shown here assigns or reads this field.
      /// </summary>
      private CVSFImpl ms_hActiveInstance;

      /// <summary>
      /// Handle to the EventListener and so it can be used for all operations.
      /// </summary>
      private ISFEventListener ms_hSFEventListener;

      /// <summary>
      /// last calling participant
      /// </summary>
      private string ms_hStrLastParticipant;

      /// <summary>
      /// soft phone error
      /// </summary>
      private SF_ERROR m_eSFError;

      /// <summary>
      /// plugin is running (using this to determine plugin status to stop plugin)
      /// </summary>
      private bool m_boPluginIsRunning;

      /// <summary>
      /// Log manager used for writing log entries
      /// </summary>
      private CLogManager ms_hLogManager;

      /// <summary>
      /// Active call list
      /// </summary>
      private List<CVSFCallImpl> ms_hlstCallList;

      /// <summary>
      /// This ID is passed to every call object the adapter creates, and getID returns it.
      /// </summary>
      private string m_hStrSoftPhoneID;

      /// <summary>
      /// Mute Status
      /// </summary>
      private bool m_boMuteStatus;

      ///<summary>
      /// SoftPhone Handle Info File Name
      /// </summary>
      private string m_hStrHandleInfoFileName;

      /// <summary>
      /// Redail not supported, if this flag set to true
      /// </summary>
      private bool m_boRedialNotSupported;

      /// <summary>
      /// Not applicable always -1
      /// </summary>
      private int m_nUnsupportedSFID;

      /// <summary>
      /// MuteSupported field, SetCapability function
      /// </summary>
      private bool m_boMuteSupported;

      /// <summary>
      /// OffHookSupported field, SetCapability function
      /// </summary>
      private bool m_boOffHookSupported;

      /// <summary>
      /// RedialSupported field, SetCapability function
      /// </summary>
      private bool m_boRedialSupported;

      /// <summary>
      /// HoldSupported field, SetCapability function
      /// </summary>
      private bool m_boHoldSupported;

      private System.ComponentModel.Container components = null;
      #endregion

      #region base_class_functions
      /// <summary>
      /// The VSF side implementation of the connectVSFImplToSDK function defined in VSFAdapter
      /// It calls the connect() function of the CVSFImpl which in turn registers this window
      /// with the plugin.
      /// </summary>
      public bool connectVSFImplToSDK(long f_nVSFHandle)
      {
         // The handle comes in as a long and is cast to int before becoming an IntPtr, so only the
         // low 32 bits are kept.
         m_hWndPlugin = (IntPtr)(int)f_nVSFHandle;

         writeToLog(@"DorraNia::CVSFImpl::connectVSFImplToSDK", "Connecting to plugin....");
         // connect's result is ignored, so this method returns true even when the plugin window
         // does not exist.
         connect();
         return true;
      }

      
      /// <summary>
      /// Dialling is not sent to the plugin. This method always returns false.
      /// </summary>
      public virtual bool dial()
      {
         writeToLog(@"DorraNia::CVSFImpl::dial", "Start");

         writeToLog(@"DorraNia::CVSFImpl::dial", "End");
         return false;

      }

      /// <summary>
      /// The argument is never read. Redial is posted with no target, so the plugin decides which
      /// number to call.
      /// </summary>
      public virtual bool redial(ref string f_StrRedialUser)
      {
         writeToLog(@"DorraNia::CVSFImpl::redial", "Start");
         // Success only means the message was posted. The outcome arrives later as a redialing or
         // redial-failed notification.
         bool boStatus = sendMessageToPlugin(TCE_REDIAL_MESSAGE, 0,0);
         writeToLog(@"DorraNia::CVSFImpl::redial", "End");
         return boStatus;
      }

      public virtual bool disconnect()
      {
         writeToLog(@"DorraNia::CVSFImpl::disconnect", "Start");
         bool boStatus = sendMessageToPlugin(TCE_QUIT_SDK_MESSAGE, 0, 0);
         writeToLog(@"DorraNia::CVSFImpl::disconnect", "End");
         return boStatus;
      }

      public virtual bool isRedialNotSupported()
      {
         return m_boRedialNotSupported;
      }     
      /// <summary>
      /// Registration only happens while the plugin window exists. Otherwise the method returns
      /// false and sends nothing.
      /// </summary>
      public virtual bool connect()
      {
         writeToLog(@"DorraNia::CVSFImpl::connect", "Start");
         bool status = false;
         if (IsWindow(m_hWndPlugin) != 0)
         {
            writeToLog(@"DorraNia::CVSFImpl::connect", "Connecting to plugin.");
            // This window's handle is sent as WParam, so the plugin knows where to post its
            // notifications. The handle is truncated to 32 bits.
            status = sendMessageToPlugin(TCE_REGISTER_SDK, (int)this.Handle.ToInt64(), 0);
         }
         writeToLog(@"DorraNia::CVSFImpl::connect", "End");
         return status;
      }

      public virtual bool muteCall(bool f_boMuteStatus)
      {
         writeToLog(@"DorraNia::CVSFImpl::muteCall", "Start");
         // LParam carries the requested mute state as 1 or 0.
         bool boStatus = sendMessageToPlugin(TCE_MUTE_MESSAGE, 0, f_boMuteStatus ? 1 : 0);
         // The cached state is updated even when posting failed. getMuteStatus then reports this
         // value rather than asking the plugin.
         m_boMuteStatus = f_boMuteStatus ;
         writeToLog(@"DorraNia::CVSFImpl::muteCall", "End");
         return boStatus;
      }

      public virtual string getID()
      {
         return m_hStrSoftPhoneID;
      }

      public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
      {
         writeToLog(@"DorraNia::CVSFImpl::setAudioInOut", "Start");
         // Not Applicable for current SoftPhone

         writeToLog(@"DorraNia::CVSFImpl::setAudioInOut", "End");
         // Audio routing is not forwarded, and the method always reports success.
         return true;
      }

      public virtual bool offHook()
      {
         writeToLog(@"DorraNia::CVSFImpl::offHook", "Start");

         bool bIsSuccessfl= sendMessageToPlugin(TCE_OFFHOOK_MESSAGE, 0, 0);

         writeToLog(@"DorraNia::CVSFImpl::offHook", "End");

            return bIsSuccessfl;
      }

      public virtual bool onHook()
      {
         writeToLog(@"DorraNia::CVSFImpl::onHook", "Start");
         bool bIsSuccessfl = sendMessageToPlugin(TCE_ONHOOK_MESSAGE, 0, 0);
         writeToLog(@"DorraNia::CVSFImpl::onHook", "End");
         return bIsSuccessfl;
      }

      public virtual bool getMuteStatus()
      {
         // Do not send to softphone, as no API
         writeToLog(@"DorraNia::CVSFImpl::getMuteStatus", "Start");
         writeToLog(@"DorraNia::CVSFImpl::getMuteStatus", "End");
         // The value comes from the last muteCall and is reset to false whenever a call ends, is
         // rejected, fails or is cancelled.
         return m_boMuteStatus;
      }

      public virtual bool isSupportedSoftphone()
      {
         // Unsupported Soft-Phone, always returns false
         // 
         return false ; 
      }

      public virtual int getVendorSoftphoneID ()
      {
         // Returns whatever value this field holds. Nothing in this file assigns it.
         return  m_nUnsupportedSFID ;
      }
      
      /// <summary>
      /// Function TO identify the operations supported by the SoftPhone
      /// </summary>
      public virtual void setCapabilities(int f_nSFCaps)
      {

         // Set mute Support flags based on the SoftPhone Capabilities
         if ((f_nSFCaps | MUTE_CAPABILITY) == f_nSFCaps)
            m_boMuteSupported = true;
         else
            m_boMuteSupported = false;

         // Set Redial Support flags based on the SoftPhone Capabilities
         if ((f_nSFCaps | REDIAL_CAPABILITY) == f_nSFCaps)
            m_boRedialSupported = true;
         else
            m_boRedialSupported = false;

         // Set OffHook Support flags based on the SoftPhone Capabilities
         if ((f_nSFCaps | OFFHOOK_CAPABILITY) == f_nSFCaps)
            m_boOffHookSupported = true;
         else
            m_boOffHookSupported = false;

         // Set Hold Support flags based on the SoftPhone Capabilities
         if ((f_nSFCaps | HOLD_CAPABILITY) == f_nSFCaps)
            m_boHoldSupported = true;
         else
            m_boHoldSupported = false;		   
      }

      #endregion

      #region Windows_Message_Handling

      /// <summary>
      /// Windows message handling function.
      /// 
      /// Using this function we have overridden the reserved window
      /// function WndPROC to meet our requirement.
      /// Overriding means writing the equivalent function which handles
      /// the events as per our requirement.
      /// WndPROC function  of Windows messages is called automatically
      /// by the windows when any event occurs.
      /// 
      /// Whenever Window receives a message which is defined by Windows,
      /// the equivalent message handling function is called.
      /// </summary>
      protected override void WndProc(ref System.Windows.Forms.Message f_mMsg)
      {
         bool boIsDNDEnabled;
         // The device-changed message returns early, so it is never passed to base.WndProc.
         if (WM_ACTIVE_DEVICE_CHANGED == f_mMsg.Msg)
         {
            // Only an LParam of exactly 1 counts as enabled. Zero and every other value count as
            // disabled.
            if ((0 == f_mMsg.LParam.ToInt32()) ||
                (1 != f_mMsg.LParam.ToInt32()))
               boIsDNDEnabled = false;
            else
               boIsDNDEnabled = true;

            onActiveDeviceChangedReceivedFromSP(boIsDNDEnabled ? 1 : 0);
            return;
         }

         bool boConferenceCall = false;
         // Every other notification reads LParam as the conference flag. An LParam of 1 marks the
         // call as part of a conference.
         if (1 == f_mMsg.LParam.ToInt64())
            boConferenceCall = true;

         switch (f_mMsg.Msg)
         {
            case SERVER_PLUGIN_LOGGED_IN_MESSAGE:
               {
                  onPluginLoggedInMsgRecvd();
                  break;
               }
            case SERVER_PLUGIN_LOGGED_OUT_MESSAGE:
               {
                  onPluginLoggedOutMsgRecvd();
                  break;
               }
            case SERVER_PLUGIN_INCOMING_CALL:
               {
                  // Incoming, accepted, rejected, cancelled, redialing, missed and DND events
                  // ignore the conference flag. Their lookups match non-conference calls only.
                  onIncomingCallMsgRecvd((int) f_mMsg.WParam.ToInt64());
                  break;
               }
            case SERVER_PLUGIN_OUTGOING_CALL:
               {
                  onOutGoingCallMsgRecvd((int) f_mMsg.WParam.ToInt64(), boConferenceCall);
                  break;
               }
            case SERVER_PLUGIN_CALL_ACCEPTED:
               {
                  onCallAcceptedMsgRecvd((int)f_mMsg.WParam.ToInt64());
                  break;
               }
            // Rejected and reverted calls share one handler and the same rejected event.
            case SERVER_PLUGIN_CALL_REJECTED:
            case SERVER_PLUGIN_CALL_REVERTED:
               {
                  onCallRejectedMsgRecvd((int) f_mMsg.WParam.ToInt64());
                  break;
               }
            case SERVER_PLUGIN_END_CALL:
               {
                  onEndCallMsgRecvd((int)f_mMsg.WParam.ToInt64(), boConferenceCall);
                  break;
               }
            case SERVER_PLUGIN_OUT_CALL_CANCEL:
               {
                  onOutCallCancelledMsgRecvd((int) f_mMsg.WParam.ToInt64());
                  break;
               }
            case SERVER_PLUGIN_HOLD_CALL:
               {
                  onHoldCallMsgRecvd((int) f_mMsg.WParam.ToInt64(), boConferenceCall);
                  break;
               }
            case SERVER_PLUGIN_HOLD_CALL_RESUMED:
               {
                  onHoldCallResumedMsgRecvd((int)f_mMsg.WParam.ToInt64(), boConferenceCall);
                  break;
               }
            case SERVER_PLUGIN_REDIALING_CALL:
               {
                  onRedialingCallMsgRecvd((int) f_mMsg.WParam.ToInt64());
                  break;
               }
            case SERVER_PLUGIN_CALL_MISSED:
               {
                  onCallMissedMsgRecvd((int)f_mMsg.WParam.ToInt64());
                  break;
               }
            // Busy-tone and congestion-tone failures both become a single call-failed event.
            case SERVER_PLUGIN_CALL_FAILED_OUTGOING_BUSY_TONE:
            case SERVER_PLUGIN_CALL_FAILED_OUTGOING_CONGESTION_TONE:
               {
                  onCallFailedMsgRecvd((int)f_mMsg.WParam.ToInt64(), boConferenceCall);
                  break;
               }
            case SERVER_PLUGIN_MUTE_MESSAGE:
               {
                  onMuteMsgRecvd();
                  break;
               }
            case SERVER_PLUGIN_AUDIO_DEVICE_CHANGED_MSG:
               {
                  onAudioDeviceChangedMsgRecvd();
                  break;
               }
            case SERVER_PLUGIN_CONNECT_ACK_MESSAGE :
               {
                  onConnectAcknowledgeMsgRecvd();
                  break;
               }
            // The plugin-to-SDK message is treated as a disconnect from the plugin.
            case SERVER_PLUGIN_TO_SDK_MESSAGE:
               {
                  onDisconnectMsgRecvd();
                  break;
               }
            case SERVER_PLUGIN_UNMUTE_MESSAGE:
               {
                  onUnmuteMsgRecvd();
                  break;
               }
            case SERVER_PLUGIN_DND_CALL_ACCEPTED:
               {
                  onDNDCallAcceptedMsgRecvd((int)f_mMsg.WParam.ToInt64());
                  break;
               }
            case SERVER_PLUGIN_REDIAL_CALL_FAILED:
               {
                  onRedialCallFailed();
                  break;
               }
            // Only messages not handled above reach the base handler. Handled plugin messages
            // never get default processing.
            default:
               {
                  // Message is not for us so let it go to original windows WndProc handler to process it.
                  base.WndProc(ref f_mMsg);
                  break;
               }
         }
      }

      private void writeToLog(string f_hStrFuncnName,string f_hStrMessage)
      {
         // Logging is skipped silently when there is no log manager or when either string is null.
         if ((null != ms_hLogManager) &&
            (null != f_hStrFuncnName) &&
            (null != f_hStrMessage))
         {
            string hStrMessage = String.Format("{0}: {1}", f_hStrFuncnName , f_hStrMessage);
            ms_hLogManager.writeLog(LogTypes.LogType_Information, hStrMessage);
         }
      }

      /// <summary>
      /// This function marshal all the messages which are to be sent to softphone plugin
      /// </summary>
      /// 

      private bool sendMessageToPlugin(int f_cnEvent, int f_lWParam, int f_lLParam)
      {
         // A zero or stale handle makes the method return false without posting. PostMessageW's
         // own result is ignored, so true only means posting was attempted.
         if ((IntPtr.Zero == m_hWndPlugin) || (0 == IsWindow(m_hWndPlugin)))
            return false;

         PostMessageW(m_hWndPlugin, (uint) f_cnEvent, (uint) f_lWParam, f_lLParam);
         return true;
      }

      #endregion //end_of_Windows_Message_Handling

      #region utility_functions
      /// <summary>
      /// A call matches only when both its ID and its conference flag match. The same ID with a
      /// different flag counts as a separate call.
      /// </summary>
      private CVSFCallImpl getCallObjectOfThisID(int f_lCallID, bool f_boConferenceCall )
      {
         CVSFCallImpl hCallObj;
         CVSFCallImpl hCurrentCallObj = null;
         // Returns null when the list is missing or nothing matches.
         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null == hlstCallList)
            return null;

         for (int i = 0; i < hlstCallList.Count; ++i)
         {
            hCallObj = ms_hlstCallList[i];
            if ((f_lCallID == hCallObj.getCallID()) &&
                (f_boConferenceCall == hCallObj.isConferenceCall()))
            {
               hCurrentCallObj = hCallObj;
               break;
            }
         }
         return hCurrentCallObj;
      }

      private void manageEventLoggingInPlugin()
      {
         // Check if the manual event logging option is enabled
         if (true == CLogManagerOptions.getInstance().getLogEnableStatus())
         {
            // send message to plugin to start event logging
            sendMessageToPlugin(TCE_START_EVENT_LOGGING_MESSAGE, 0, 0);
         }
      }

      /// <summary>
      /// A null call object or a missing list is logged and ignored. Removal uses reference
      /// equality on the list.
      /// </summary>
      private void removeCallFromList(CVSFCallImpl f_hCallObj)
      {
         if (null == f_hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::removeCallFromList", "Ending as call object not found");
            return;
         }

         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null == hlstCallList)
         {
            writeToLog(@"DorraNia::CVSFImpl::removeCallFromList", "Call List not found");
            return;
         }
         hlstCallList.Remove(f_hCallObj);
      }
      private void notifyAMofCallEvent(SFCallEvents f_eSFCallEvents, CVSFCallImpl f_hCallObj)
      {
         // This function is responsible for notifying AM maintained call monitor 
         // about the state change in the call.
         // For all state change f_hCallObj must be present. But for SF_REDIAL_FAILED_MESG
         // f_hCallObj will not be present. Hence special case for this message.
         bool boCallFailedWithoutObject = false;
         if (SFCallEvents.SF_REDIAL_FAILED_MESG == f_eSFCallEvents)
            boCallFailedWithoutObject = true;

         // A null call object is passed on only for call-failed and redial-failed events. Every
         // other event needs an existing call.
         if ((null == f_hCallObj) &&
             (SFCallEvents.SFCALLEVENT_CALL_FAILED != f_eSFCallEvents) &&
             (false == boCallFailedWithoutObject))
         {
            writeToLog(@"DorraNia::CVSFImpl::notifyAMofCallEvent", "Call object not found function failed");
            return;
         }

         // The listener is copied to a local first, so the null check and the call use the same
         // reference.
         ISFEventListener hSFEventListener = ms_hSFEventListener;
         if (null == hSFEventListener)
         {
            writeToLog(@"DorraNia::CVSFImpl::notifyAMofCallEvent", "Cannot notify AppManager");
            return;
         }
         hSFEventListener.handleCallEvents(f_eSFCallEvents, f_hCallObj);
      }

      private string getLastCallerName()
      {
         return ms_hStrLastParticipant;
      }
      
#endregion

      #region callbacks_from_plugin

      /// <summary>
      /// callback from plugin on incoming call
      /// </summary>
      private void onIncomingCallMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onIncomingCallMsgRecvd", @"Start");

         // A second incoming notification for an existing non-conference ID is ignored, so a call
         // is never duplicated.
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, false);
         if (null != hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onIncomingCallMsgRecvd", @"call object with same id already exists");
            return;
         }

         hCallObj = new CVSFCallImpl(m_hWndPlugin, f_lCallIdentifier, m_hStrSoftPhoneID,
                                                VSFCallDirection.VSF_CALL_DIRECTION_INCOMING,
                                                ms_hLogManager, false);

         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null != hlstCallList)
            hlstCallList.Add(hCallObj);

         writeToLog(@"DorraNia::CVSFImpl::onIncomingCallMsgRecvd", "Notifying AppManager = CALL_INCOMING");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_INCOMING, hCallObj);
         // The object is disposed right after the listener is notified, even though it stays in
         // the list and later events look it up again.
         hCallObj.Dispose();

         writeToLog(@"DorraNia::CVSFImpl::onIncomingCallMsgRecvd", @"End");
      }

      private  void onEndCallMsgRecvd(int f_lCallIdentifier , bool f_boConferenceCall)
      {
         writeToLog(@"DorraNia::CVSFImpl::onEndCallMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, f_boConferenceCall);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onEndCallMsgRecvd", @"Ending as call object not found");
            return;
         }

         // Mute is cleared before the listener is told the call ended, so the listener sees the
         // reset state.
         m_boMuteStatus = false; // In TCE mute is cleared automatically when call ends
         writeToLog(@"DorraNia::CVSFImpl::onEndCallMsgRecvd", "Notifying AppManager = CALL_ENDED");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCallObj);
         // The state is set to ended only after notifying the listener, so the listener observes
         // the previous state.
         hCallObj.setCallState(VSFCallStates.VSF_ENDED);

         removeCallFromList(hCallObj);
         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onEndCallMsgRecvd", @"End");
      }
      
      /// <summary>
      /// callback from plugin on outgoing call
      /// </summary>
      private void onOutGoingCallMsgRecvd(int f_lCallIdentifier, bool f_boConferenceCall)
      {
         writeToLog(@"DorraNia::CVSFImpl::onOutGoingCallMsgRecvd", @"Start");

         CVSFCallImpl hCallObj;

         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         // Any listed call with the same ID blocks creation, whatever its conference flag.
         // Conference and non-conference calls therefore cannot share an ID here.
         if ((null != hlstCallList) &&
             (0 != hlstCallList.Count))
         {
            int nLen = ms_hlstCallList.Count;
            for (int i = 0; i < nLen; ++i)
            {
               hCallObj = ms_hlstCallList[i];
               if (f_lCallIdentifier != hCallObj.getCallID())
                  continue;

               // same call id exists, this is not a valid case so we don't handle this.
               // return from here.
               return;
            }
         }

         /// Keeps a normal outgoing call from showing as a conference call.
         ///If First call in ms_hlstCallList is formed immediately after last call ended. And this call
         ///gets failed ,then CVSFImpl::onCallFailedMsgRecvd function does not actually remove this first
         ///call from the ms_hlstCallList. So, we are facing issue here. 
         ///To avoid this condition we are allowing Outgoing call to be formed again if first one on list fails.
         /// Second call made after this should be made as conference call.
         if ((ms_hlstCallList.Count == 0) ||
             (f_lCallIdentifier != ms_hlstCallList[0].getCallID()))
         {
            hCallObj = new CVSFCallImpl(m_hWndPlugin, f_lCallIdentifier, m_hStrSoftPhoneID,
                                                   VSFCallDirection.VSF_CALL_DIRECTION_OUTGOING,
                                                   ms_hLogManager, f_boConferenceCall);

            hlstCallList = ms_hlstCallList;
            if (null != hlstCallList)
               hlstCallList.Add(hCallObj);

            writeToLog(@"DorraNia::CVSFImpl::onOutGoingCallMsgRecvd", "Notifying AppManager = CALL_OUTGOING");
            notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_OUTGOING,hCallObj);

            // Some softphone's doesn't have notification for conference call initiation.
            // Hence remaining way we will handle immediately in SF_Adapter
            // Notify call accepted event and mark state as accepted for conference calls.
            if (f_boConferenceCall)
            {
               writeToLog(@"DorraNia::CVSFImpl::onOutGoingCallMsgRecvd", "Notifying AppManager = CALL_ACCEPTED");
               notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, hCallObj);
               hCallObj.setCallState(VSFCallStates.VSF_ACCEPTED);
            }

            hCallObj.Dispose();
            writeToLog(@"DorraNia::CVSFImpl::onOutGoingCallMsgRecvd", @"End");
         }
      }

      /// <summary>
      /// callback message from plugin to handle DND call accepted
      /// </summary>
      private void onDNDCallAcceptedMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onDNDCallAcceptedMsgRecvd", @"Start");
         
         // Ignore the DND call. if call with this ID already created
         if (null != getCallObjectOfThisID(f_lCallIdentifier, false))
            return;
         
         CVSFCallImpl hCallObj = 
            new CVSFCallImpl(m_hWndPlugin, f_lCallIdentifier, m_hStrSoftPhoneID,
                             VSFCallDirection.VSF_CALL_DIRECTION_INCOMING,
                             ms_hLogManager, false);

         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null != hlstCallList)
            hlstCallList.Add(hCallObj);

         // Unlike the other creation paths, the state is set before the listener is notified here.
         hCallObj.setCallState(VSFCallStates.VSF_ACCEPTED);
         writeToLog(@"DorraNia::CVSFImpl::onDNDCallAcceptedMsgRecvd", "Notifying AppManager = DND_CALL_ACCEPTED");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_DND_CALL_ACCEPTED, hCallObj);

         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onDNDCallAcceptedMsgRecvd", @"End");
      }

      private void onSetCallStateMsgRecvd(int f_lCallIdentifier, int f_lCallState)
      {
         writeToLog(@"DorraNia::CVSFImpl::onSetCallStateMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, false);
         if (null != hCallObj)
            hCallObj.setCallState((VSFCallStates)f_lCallState);

         writeToLog(@"DorraNia::CVSFImpl::onSetCallStateMsgRecvd", @"End");
      }

      private  void onCallRejectedMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onCallRejectedMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, false);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onCallRejectedMsgRecvd", @"Ending as call object not found");
            return;
         }
         writeToLog(@"DorraNia::CVSFImpl::onCallRejectedMsgRecvd", "Notifying AppManager = CALL_REJECTED");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_REJECTED, hCallObj);

         hCallObj.setCallState(VSFCallStates.VSF_REJECTED);
         m_boMuteStatus = false; // In TCE mute is cleared automatically when call ends
         removeCallFromList(hCallObj);
         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onCallRejectedMsgRecvd", @"End");
      }

      private  void onCallFailedMsgRecvd(int f_lCallIdentifier, bool f_boConferenceCall)
      {
         writeToLog(@"DorraNia::CVSFImpl::onCallFailedMsgRecvd", @"Start");
         // Call-failed is reported even when no call matches. The listener then receives null.
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier,  f_boConferenceCall);
         writeToLog(@"DorraNia::CVSFImpl::onCallFailedMsgRecvd", "Notifying AppManager - CALL_FAILED");

         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_FAILED, hCallObj);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onCallFailedMsgRecvd", @"Ending as call object not found");
            return;
         }
         
         hCallObj.setCallState(VSFCallStates.VSF_FAILED);
         m_boMuteStatus = false; // In TCE mute is cleared automatically when call ends
         removeCallFromList(hCallObj);
         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onCallFailedMsgRecvd", @"End");

      }
      
      private  void onRedialCallFailed()
      {
         writeToLog(@"DorraNia::CVSFImpl::onRedialCallFailed", "Start");
         writeToLog(@"DorraNia::CVSFImpl::onRedialCallFailed", "Notifying AppManager - Redial CALL_FAILED");
         // A redial failure carries no call ID, so the event is sent without a call object.
         notifyAMofCallEvent(SFCallEvents.SF_REDIAL_FAILED_MESG, null);

         writeToLog(@"DorraNia::CVSFImpl::onRedialCallFailed", "End");
      }
      
      private  void onOutCallCancelledMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onOutCallCancelledMsgRecvd", @"Start");
         CVSFCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier, false);
         if (null == hCallObj)
         {
            writeToLog(@"DorraNia::CVSFImpl::onOutCallCancelledMsgRecvd", @"Ending as call object not found");
            return;
         }
         writeToLog(@"DorraNia::CVSFImpl::onOutCallCancelledMsgRecvd", "Notifying AppManager - CALL_CANCELLED");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_CANCELED, hCallObj);

         hCallObj.setCallState(VSFCallStates.VSF_ENDED);
         removeCallFromList(hCallObj);
         m_boMuteStatus = false; // In TCE mute is cleared automatically when call ends
         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onOutCallCancelledMsgRecvd", @"End");

      }

      /// <summary>
      /// callback from plugin on redialing call
      /// </summary>
      private void onRedialingCallMsgRecvd(int f_lCallIdentifier)
      {
         writeToLog(@"DorraNia::CVSFImpl::onRedialingCallMsgRecvd", @"Start");
         // Redialing always creates a new outgoing call, with no duplicate-ID check.
         CVSFCallImpl hCallObj = new CVSFCallImpl(m_hWndPlugin, f_lCallIdentifier, m_hStrSoftPhoneID,
                                  VSFCallDirection.VSF_CALL_DIRECTION_OUTGOING, ms_hLogManager, false);
         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null != hlstCallList)
            hlstCallList.Add(hCallObj);

         writeToLog(@"DorraNia::CVSFImpl::onRedialingCallMsgRecvd", "Notifying AppManager - CALL_REDIAL");
         notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_OUTGOING, hCallObj);
         hCallObj.Dispose();
         writeToLog(@"DorraNia::CVSFImpl::onRedialingCallMsgRecvd", @"End");
      }

      #endregion

      #region form designer stuff
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.Text = "VSFImpl";
         this.Padding = new System.Windows.Forms.Padding(0);
         this.AutoScaleMode = AutoScaleMode.Font;

      }
      #endregion

      #region cleanup_code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool f_boDisposing)
      {
         if (f_boDisposing)
         {
           try
           {
              // Cleanup runs only on explicit disposal. The finally block makes sure the base form
              // is disposed even if cleanup throws.
              releaseResources();
           }
           finally
           {
              base.Dispose(true);
           }
         }
         else
            base.Dispose(false);
      }

      private void releaseResources()
      {   
         // The plugin is told to stop event logging before any disconnect, while the window handle
         // is still usable.
         if (CLogManagerOptions.getInstance().getLogEnableStatus())
            sendMessageToPlugin(TCE_STOP_EVENT_LOGGING_MESSAGE, 0, 0);

         if (null != ms_hStrLastParticipant)
            ms_hStrLastParticipant = null;

         // disconnect is sent only when this flag is set. Nothing in this file sets it.
         if (m_boPluginIsRunning)
            disconnect();

         List<CVSFCallImpl> hlstCallList = ms_hlstCallList;
         if (null != hlstCallList)
         {
            // List<T> is not IDisposable, so this test is always false. The call objects are not
            // disposed here, only dropped.
            IDisposable hDisposableList = hlstCallList as IDisposable;
            if (null != hDisposableList)
               hDisposableList.Dispose();
            ms_hlstCallList = null;
         }

         // The log manager is disposed last so that the cleanup steps above can still write log
         // entries.
         CLogManager hLogManager = ms_hLogManager;
         if (null != hLogManager)
         {
            hLogManager.Dispose();
            ms_hLogManager = null;
         }

         if (null != components)
            components.Dispose();
      }

      #endregion
   }
   #endregion
}
