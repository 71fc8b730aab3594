using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using SFAdapterInterface;
using RalteRia;
using ZaldaLin;
using LansaNo;
using PelteZaSametimeAdapterDefs;

namespace PelteZaSametimeAdapter
{
    /// <summary>
    /// Sametime adapter: a hidden window, titled SAMETIME_ADAPTER_WINDOW_NAME, that exchanges window
    /// messages with the window of the Sametime Connect plug-in. The plug-in reports its login and
    /// its calls; the adapter keeps one CSametimeCallImpl per call and tells the ISFEventListener.
    /// </summary>
    public class CSametimeImpl : Form, ISFInterface
    {
        #region class_vars

        /// <summary>
        /// The one adapter; getInstance creates it.
        /// </summary>
        private static CSametimeImpl ms_hActiveInstance;

        /// <summary>
        /// Listener of softphone and call events (the application), an ISFEventListener.
        /// </summary>
        private static object ms_hSFEventListener;

        /// <summary>
        /// Softphone ID (SF_SAMETIME_ID), given to every call object.
        /// </summary>
        private static string ms_hStrSoftPhoneID;

        /// <summary>
        /// Log manager used for writing log entries
        /// </summary>
        private static CLogManager ms_hLogManager;

        /// <summary>
        /// Window handle of the plug-in, announced by SAMETIME_PLUGIN_LOGGED_IN; null until then.
        /// </summary>
        private unsafe HWND__* m_hWndPlugin;

        /// <summary>
        /// Calls the plug-in has reported and not yet ended
        /// </summary>
        private List<CSametimeCallImpl> m_hlstCallList;

        /// <summary>
        /// soft phone error
        /// </summary>
        private SF_ERROR m_eSFError;

        /// <summary>
        /// The plug-in is logged in or has acknowledged PELTEZA_CONNECT; disconnect is sent at close only then.
        /// </summary>
        private bool m_boPluginIsRunning;

        /// <summary>
        /// Mute status, from muteCall and the plug-in's mute messages
        /// </summary>
        private bool m_boMuteStatus;

        /// <summary>
        /// The plug-in has no redial command.
        /// </summary>
        private bool m_boRedialNotSupported;

        private System.ComponentModel.Container components = null;

        #endregion

        #region construction

        /// <summary>
        /// Returns the one adapter, creating it on the first call. A listener given after a first
        /// call without one (a lookup by CSFFactory.getSFInstance) is kept.
        /// </summary>
        public static CSametimeImpl getInstance(object f_hSFEventListener, string f_hStrSoftPhoneID)
        {
            if (null == ms_hActiveInstance || ms_hActiveInstance.IsDisposed)
            {
                ms_hActiveInstance = new CSametimeImpl(f_hSFEventListener, f_hStrSoftPhoneID);
            }
            else if ((null == ms_hSFEventListener) && (null != f_hSFEventListener))
            {
                ms_hSFEventListener = f_hSFEventListener;
            }
            return ms_hActiveInstance;
        }

        private unsafe CSametimeImpl(object f_hSFEventListener, string f_hStrSoftPhoneID)
        {
            bool boInitialized = false;
            try
            {
                InitializeComponent();

                ms_hLogManager = new CLogManager("Sametime");
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::CSametimeImpl", "Start");

                ms_hSFEventListener = f_hSFEventListener;
                ms_hStrSoftPhoneID = f_hStrSoftPhoneID;
                m_hWndPlugin = null;
                m_hlstCallList = new List<CSametimeCallImpl>();
                m_eSFError = SF_ERROR.SF_SUCCESS;
                m_boPluginIsRunning = false;
                m_boMuteStatus = false;
                m_boRedialNotSupported = true;

                // The window is created now, so that the plug-in can find it by its title and post
                // its login to it.
                IntPtr hWndAdapter = this.Handle;
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::CSametimeImpl", String.Format("Adapter window: {0}", hWndAdapter.ToInt64()));

                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::CSametimeImpl", "End");
                boInitialized = true;
            }
            finally
            {
                // A half-built adapter releases its window before the exception propagates.
                if (!boInitialized)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region ISFInterface

        /// <summary>
        /// Dialling is not sent to the plug-in.
        /// </summary>
        public virtual bool dial()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::dial", "Start");
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::dial", "End");
            return false;
        }

        /// <summary>
        /// The plug-in has no redial command; the argument is cleared.
        /// </summary>
        public virtual bool redial(ref string f_StrRedialUser)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::redial", "Redial not supported");
            f_StrRedialUser = "";
            return false;
        }

        /// <summary>
        /// Tells the plug-in that the adapter goes away and forgets its window.
        /// </summary>
        public virtual unsafe bool disconnect()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::disconnect", "Start");
            bool boStatus = sendMessageToPlugin(SametimeCtlMessageIDs.PELTEZA_DISCONNECT, 0, 0);
            m_boPluginIsRunning = false;
            m_hWndPlugin = null;
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::disconnect", "End");
            return boStatus;
        }

        /// <summary>
        /// Registers this window with the plug-in: wParam carries its handle, cut to 32 bits. The
        /// plug-in answers with SAMETIME_PLUGIN_CONNECT_ACK.
        /// </summary>
        public virtual bool connect()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::connect", "Start");
            bool boStatus = sendMessageToPlugin(SametimeCtlMessageIDs.PELTEZA_CONNECT, (int)this.Handle.ToInt64(), 0);
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::connect", "End");
            return boStatus;
        }

        /// <summary>
        /// lParam carries the requested mute state as 1 or 0.
        /// </summary>
        public virtual bool muteCall(bool f_bMuteStatus)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::muteCall", "Start");
            bool boStatus = sendMessageToPlugin(SametimeCtlMessageIDs.PELTEZA_MUTE_CALL, 0, f_bMuteStatus ? 1 : 0);
            if (boStatus)
            {
                m_boMuteStatus = f_bMuteStatus;
            }
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::muteCall", "End");
            return boStatus;
        }

        public virtual string getID()
        {
            return ms_hStrSoftPhoneID;
        }

        public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
        {
            // Not Applicable: Sametime chooses its own audio devices
            return true;
        }

        public virtual SF_ERROR getLastError()
        {
            return m_eSFError;
        }

        /// <summary>
        /// The plug-in has no off-hook command, so no call is started from the headset.
        /// </summary>
        public virtual bool offHook()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::offHook", "Off-hook not supported");
            return false;
        }

        public virtual bool onHook()
        {
            return true;
        }

        public virtual bool getMuteStatus()
        {
            return m_boMuteStatus;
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
            // Capabilities are given only to vendor softphones
        }

        public virtual bool isRedialNotSupported()
        {
            return m_boRedialNotSupported;
        }

        #endregion

        #region Windows_Message_Handling

        /// <summary>
        /// Messages from the plug-in: wParam carries the call id, except for the login, whose
        /// wParam carries the plug-in's window handle.
        /// </summary>
        protected override void WndProc(ref Message f_mMsg)
        {
            int lCallIdentifier = (int)f_mMsg.WParam.ToInt64();
            switch (f_mMsg.Msg)
            {
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_LOGGED_IN:
                    onPluginLoggedInMsgRecvd(f_mMsg.WParam);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_LOGGED_OUT:
                    onPluginLoggedOutMsgRecvd();
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_CONNECT_ACK:
                    onConnectAcknowledgeMsgRecvd();
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_INCOMING_CALL:
                    onNewCallMsgRecvd(lCallIdentifier, SametimeCallDirection.SAMETIME_CALL_DIRECTION_IN);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_OUTGOING_CALL:
                    onNewCallMsgRecvd(lCallIdentifier, SametimeCallDirection.SAMETIME_CALL_DIRECTION_OUT);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_ACCEPTED:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ACTIVE_STATE, SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, false);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_REJECTED:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_REJECTED, true);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_END_CALL:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_ENDED, true);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_CANCELLED:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_CANCELED, true);
                    break;
                // A missed call is gone for the application as an ended one.
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_MISSED:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_ENDED, true);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_FAILED:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ENDED_STATE, SFCallEvents.SFCALLEVENT_CALL_FAILED, true);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_HOLD_CALL:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_HOLD_STATE, SFCallEvents.CALL_HOLD, false);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_HOLD_CALL_RESUMED:
                    onCallStateMsgRecvd(lCallIdentifier, SametimeCallStates.SAMETIME_CALL_ACTIVE_STATE, SFCallEvents.CALL_ACTIVE, false);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_SET_CALL_STATE:
                    onSetCallStateMsgRecvd(lCallIdentifier, f_mMsg.LParam.ToInt32());
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_MUTE:
                    onMuteMsgRecvd(true);
                    break;
                case (int)SametimePluginMessageIDs.SAMETIME_PLUGIN_UNMUTE:
                    onMuteMsgRecvd(false);
                    break;
                default:
                    // Message is not for us so let it go to original windows WndProc handler to process it.
                    base.WndProc(ref f_mMsg);
                    break;
            }
        }

        /// <summary>
        /// Posts a command to the plug-in window; false when its handle is unknown or no longer a window.
        /// </summary>
        private unsafe bool sendMessageToPlugin(SametimeCtlMessageIDs f_eMessage, int f_lWParam, int f_lLParam)
        {
            if ((null == m_hWndPlugin) || (0 == Module1.IsWindow(m_hWndPlugin)))
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::sendMessageToPlugin", String.Format("{0} not sent: invalid plugin handle", f_eMessage));
                return false;
            }

            Module1.PostMessageW(m_hWndPlugin, (uint)f_eMessage, (uint)f_lWParam, f_lLParam);
            return true;
        }

        #endregion

        #region callbacks_from_plugin

        /// <summary>
        /// The plug-in logged in to Sametime and sent its window handle (cut to 32 bits): the adapter
        /// registers with it and the softphone goes online.
        /// </summary>
        private unsafe void onPluginLoggedInMsgRecvd(IntPtr f_hWndPlugin)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onPluginLoggedInMsgRecvd", "Start");
            m_hWndPlugin = (HWND__*)(int)f_hWndPlugin.ToInt64();
            m_boPluginIsRunning = true;
            connect();
            notifyAMofSFEvent(SFEvents.SF_ONLINE);
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onPluginLoggedInMsgRecvd", "End");
        }

        /// <summary>
        /// The plug-in logged out: its calls end, the softphone goes offline and its window is forgotten.
        /// </summary>
        private unsafe void onPluginLoggedOutMsgRecvd()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onPluginLoggedOutMsgRecvd", "Start");
            endAllCalls();
            m_boPluginIsRunning = false;
            m_hWndPlugin = null;
            notifyAMofSFEvent(SFEvents.SF_OFFLINE);
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onPluginLoggedOutMsgRecvd", "End");
        }

        private void onConnectAcknowledgeMsgRecvd()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onConnectAcknowledgeMsgRecvd", "Plugin acknowledged connect");
            m_boPluginIsRunning = true;
        }

        /// <summary>
        /// A new incoming or outgoing call; a second report of the same call id is ignored.
        /// </summary>
        private unsafe void onNewCallMsgRecvd(int f_lCallIdentifier, SametimeCallDirection f_eCallDirection)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onNewCallMsgRecvd", "Start");
            if (null != getCallObjectOfThisID(f_lCallIdentifier))
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onNewCallMsgRecvd", "call object with same id already exists");
                return;
            }

            CSametimeCallImpl hCallObj = new CSametimeCallImpl(m_hWndPlugin, f_lCallIdentifier, f_eCallDirection,
                                                               ms_hLogManager, ms_hStrSoftPhoneID);
            m_hlstCallList.Add(hCallObj);

            if (SametimeCallDirection.SAMETIME_CALL_DIRECTION_IN == f_eCallDirection)
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onNewCallMsgRecvd", "Notifying AppManager = CALL_INCOMING");
                notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_INCOMING, hCallObj);
            }
            else
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onNewCallMsgRecvd", "Notifying AppManager = CALL_OUTGOING");
                notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_OUTGOING, hCallObj);
            }
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onNewCallMsgRecvd", "End");
        }

        /// <summary>
        /// A call changed state: the call object takes the new state, then the listener gets the
        /// event. A call that is over leaves the list; mute is cleared with it.
        /// </summary>
        private void onCallStateMsgRecvd(int f_lCallIdentifier, SametimeCallStates f_eCallState,
                                         SFCallEvents f_eSFCallEvent, bool f_boCallOver)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onCallStateMsgRecvd", String.Format("Start: {0}", f_eSFCallEvent));
            CSametimeCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier);
            if (null == hCallObj)
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onCallStateMsgRecvd", "Ending as call object not found");
                return;
            }

            hCallObj.setCallState(f_eCallState);
            if (f_boCallOver)
            {
                m_hlstCallList.Remove(hCallObj);
                m_boMuteStatus = false;
            }
            notifyAMofCallEvent(f_eSFCallEvent, hCallObj);
            if (f_boCallOver)
            {
                hCallObj.Dispose();
            }
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onCallStateMsgRecvd", "End");
        }

        /// <summary>
        /// lParam carries a SametimeCallStates value; only the call object changes, no event is sent.
        /// </summary>
        private void onSetCallStateMsgRecvd(int f_lCallIdentifier, int f_lCallState)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onSetCallStateMsgRecvd", "Start");
            CSametimeCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier);
            if (null != hCallObj)
            {
                hCallObj.setCallState((SametimeCallStates)f_lCallState);
            }
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onSetCallStateMsgRecvd", "End");
        }

        private void onMuteMsgRecvd(bool f_boMuteStatus)
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::onMuteMsgRecvd", f_boMuteStatus ? "Muted by plugin" : "Unmuted by plugin");
            m_boMuteStatus = f_boMuteStatus;
        }

        #endregion

        #region utility_functions

        private CSametimeCallImpl getCallObjectOfThisID(int f_lCallID)
        {
            List<CSametimeCallImpl> hlstCallList = m_hlstCallList;
            if (null == hlstCallList)
            {
                return null;
            }

            foreach (CSametimeCallImpl hCallObj in hlstCallList)
            {
                if (f_lCallID == hCallObj.getCallID())
                {
                    return hCallObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Ends every listed call for the listener and empties the list.
        /// </summary>
        private void endAllCalls()
        {
            List<CSametimeCallImpl> hlstCallList = m_hlstCallList;
            if (null == hlstCallList)
            {
                return;
            }

            CSametimeCallImpl[] hCallObjs = hlstCallList.ToArray();
            hlstCallList.Clear();
            foreach (CSametimeCallImpl hCallObj in hCallObjs)
            {
                hCallObj.setCallState(SametimeCallStates.SAMETIME_CALL_ENDED_STATE);
                notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCallObj);
                hCallObj.Dispose();
            }
            m_boMuteStatus = false;
        }

        private void notifyAMofCallEvent(SFCallEvents f_eSFCallEvent, CSametimeCallImpl f_hCallObj)
        {
            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::notifyAMofCallEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleCallEvents(f_eSFCallEvent, f_hCallObj);
        }

        private void notifyAMofSFEvent(SFEvents f_eSFEvent)
        {
            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                writeToLog("PelteZaSametimeAdapter::CSametimeImpl::notifyAMofSFEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleSFEvents(f_eSFEvent, ms_hStrSoftPhoneID);
        }

        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // Logging is skipped silently when there is no log manager or when either string is null.
            if ((null != ms_hLogManager) &&
                (null != f_hStrFuncnName) &&
                (null != f_hStrMessage))
            {
                string hStrMessage = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                ms_hLogManager.writeLog(LogTypes.LOG_TYPE_INFO, hStrMessage);
            }
        }

        #endregion

        #region form designer stuff

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300, 300);
            this.Text = SametimeAdapterStrings.SAMETIME_ADAPTER_WINDOW_NAME;
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        #region cleanup_code

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                try
                {
                    releaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// The plug-in is told that the adapter goes away; the calls are dropped without events,
        /// as the application is closing; the log manager goes last.
        /// </summary>
        private void releaseResources()
        {
            writeToLog("PelteZaSametimeAdapter::CSametimeImpl::releaseResources", "Start");
            if (m_boPluginIsRunning)
            {
                disconnect();
            }

            List<CSametimeCallImpl> hlstCallList = m_hlstCallList;
            if (null != hlstCallList)
            {
                foreach (CSametimeCallImpl hCallObj in hlstCallList)
                {
                    hCallObj.Dispose();
                }
                m_hlstCallList = null;
            }

            if (this == ms_hActiveInstance)
            {
                ms_hActiveInstance = null;
            }

            CLogManager hLogManager = ms_hLogManager;
            if (null != hLogManager)
            {
                hLogManager.Dispose();
                ms_hLogManager = null;
            }

            if (null != components)
            {
                components.Dispose();
            }
        }

        #endregion
    }
}
