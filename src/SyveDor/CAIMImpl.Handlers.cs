using System;
using System.Collections.Generic;
using System.IO;
using DalveRel;
using SyveDorDefs;
using ZaldaLin;
using RalteRia;

namespace SyveDor
{
    public partial class CAIMImpl
    {
        /// <summary>
        /// Acknowledges the plug-in's WM_LOGGED_IN (the plug-in's WM_REGISTER_AS_LOGGED_IN).
        /// </summary>
        private const int UM_PELTEZA_APP_REGISTER_AS_LOGGED_IN = 0x40b;

        /// <summary>
        /// Creates the hidden window and finds the plug-in through the handle information file: a
        /// plug-in handle found there is connected to at once; otherwise the adapter's handle is
        /// left there for the plug-in, which then sends WM_LOGGED_IN.
        /// </summary>
        private unsafe CAIMImpl(object f_hSFEventListener, string f_hStrSFID)
        {
            bool boInitialized = false;

            try
            {
                InitializeComponent();

                ms_hLogManager = new CLogManager("AIM");
                this.writeToLog("SyveDor::CAIMImpl::CAIMImpl", "Start");

                ms_hSFEventListener = f_hSFEventListener;
                ms_hStrSoftPhoneID = f_hStrSFID;
                ms_hlstCallList = new List<CAIMCallImpl>();
                m_eSFError = SF_ERROR.SF_SUCCESS;
                m_boPluginIsRunning = false;
                this.m_hWndPlugin = null;
                this.m_hStrHandleInfoFileName = getHandleInfoFileName();

                // The window must exist before its handle is shared.
                IntPtr hWndAdapter = this.Handle;
                this.writeToLog("SyveDor::CAIMImpl::CAIMImpl", String.Format("Adapter window: {0}", hWndAdapter.ToInt64()));

                this.shareHandleForPlugin();
                if (null != this.m_hWndPlugin)
                {
                    this.connect();
                }

                this.writeToLog("SyveDor::CAIMImpl::CAIMImpl", "End");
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

        public virtual SF_ERROR getLastError()
        {
            return m_eSFError;
        }

        /// <summary>
        /// Redial needs a remembered participant (see redial).
        /// </summary>
        public virtual bool isRedialNotSupported()
        {
            return string.IsNullOrEmpty(ms_hStrLastParticipant);
        }

        public virtual void setCapabilities(int f_nSFCaps)
        {
            // Capabilities are given only to vendor softphones
            this.writeToLog("SyveDor::CAIMImpl::setCapabilities", "Not applicable");
        }

        #region handle information file

        /// <summary>
        /// The file both sides use: LocalApplicationData\Fenlanix\AIMHandleInfo.dat.
        /// </summary>
        private static string getHandleInfoFileName()
        {
            string hStrFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                             AIMStringDefines.AIM_HANDLE_INFO_FOLDER_NAME);
            return Path.Combine(hStrFolder, AIMStringDefines.AIM_HANDLE_INFO_FILE_NAME);
        }

        /// <summary>
        /// Takes the plug-in's handle from the file when the plug-in wrote it and it still names a
        /// window.
        /// </summary>
        private unsafe bool readPluginHandle()
        {
            this.writeToLog("SyveDor::CAIMImpl::readPluginHandle", "Start");

            string hStrContent = null;
            try
            {
                hStrContent = File.ReadAllText(this.m_hStrHandleInfoFileName).Trim();
            }
            catch (Exception hException)
            {
                this.writeToLog("SyveDor::CAIMImpl::readPluginHandle", "Exception: " + hException.Message);
                return false;
            }

            string hStrKey = AIMStringDefines.AIM_PLUGIN_HANDLE_KEY + "=";
            long lHandle = 0;
            if (!hStrContent.StartsWith(hStrKey) || !long.TryParse(hStrContent.Substring(hStrKey.Length), out lHandle))
            {
                this.writeToLog("SyveDor::CAIMImpl::readPluginHandle", "Ending as file holds no plugin handle");
                return false;
            }

            // Handles travel as 32 bits, as in the messages.
            HWND__* hWndPlugin = (HWND__*)(int)lHandle;
            if ((null == hWndPlugin) || (0 == NativeMethods.IsWindow(hWndPlugin)))
            {
                this.writeToLog("SyveDor::CAIMImpl::readPluginHandle", "Ending as plugin handle is not of a valid window");
                return false;
            }

            this.m_hWndPlugin = hWndPlugin;
            this.writeToLog("SyveDor::CAIMImpl::readPluginHandle", "End");
            return true;
        }

        /// <summary>
        /// Leaves the adapter's handle in the file for the plug-in, replacing what was there.
        /// </summary>
        private bool writeAdpaterHandle()
        {
            this.writeToLog("SyveDor::CAIMImpl::writeAdpaterHandle", "Start");

            string hStrFileName = this.m_hStrHandleInfoFileName ?? getHandleInfoFileName();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(hStrFileName));
                File.WriteAllText(hStrFileName, String.Format("{0}={1}", AIMStringDefines.AIM_ADAPTER_HANDLE_KEY, (int)this.Handle.ToInt64()));
            }
            catch (Exception hException)
            {
                this.writeToLog("SyveDor::CAIMImpl::writeAdpaterHandle", "Exception: " + hException.Message);
                return false;
            }

            this.writeToLog("SyveDor::CAIMImpl::writeAdpaterHandle", "End");
            return true;
        }

        /// <summary>
        /// Empties the file when it holds the adapter's handle; a plug-in handle in it is left for
        /// the next adapter. The name is built again, as the teardown clears the field first.
        /// </summary>
        private void emptyHandleInformationFile()
        {
            string hStrFileName = getHandleInfoFileName();
            try
            {
                if (File.Exists(hStrFileName) &&
                    File.ReadAllText(hStrFileName).StartsWith(AIMStringDefines.AIM_ADAPTER_HANDLE_KEY + "="))
                {
                    File.WriteAllText(hStrFileName, string.Empty);
                }
            }
            catch (Exception hException)
            {
                this.writeToLog("SyveDor::CAIMImpl::emptyHandleInformationFile", "Exception: " + hException.Message);
            }
        }

        #endregion

        #region callbacks from the plug-in

        /// <summary>
        /// The plug-in found the adapter's handle and sent its own (WndProc stored it): the adapter
        /// acknowledges, and the softphone is online.
        /// </summary>
        private void onPluginLoggedInMsgRecvd()
        {
            this.writeToLog("SyveDor::CAIMImpl::onPluginLoggedInMsgRecvd", "Start");

            m_boPluginIsRunning = true;
            m_eSFError = SF_ERROR.SF_SUCCESS;
            this.sendMessageToPlugin(UM_PELTEZA_APP_REGISTER_AS_LOGGED_IN, 0, 0);
            this.manageEventLoggingInPlugin();

            this.writeToLog("SyveDor::CAIMImpl::onPluginLoggedInMsgRecvd", "Notifying AppManager = SF_ONLINE");
            this.notifyAMofSFEvent(SFEvents.SF_ONLINE);

            this.writeToLog("SyveDor::CAIMImpl::onPluginLoggedInMsgRecvd", "End");
        }

        /// <summary>
        /// The user signed off AIM: its calls end, the softphone is offline, and the adapter's
        /// handle goes back into the file for the plug-in of the next sign-on.
        /// </summary>
        private unsafe void onPluginLoggedOutMsgRecvd()
        {
            this.writeToLog("SyveDor::CAIMImpl::onPluginLoggedOutMsgRecvd", "Start");

            this.endAllCalls();
            m_boPluginIsRunning = false;
            this.m_hWndPlugin = null;
            m_eSFError = SF_ERROR.SF_NOT_CONNECTED;
            this.writeAdpaterHandle();

            this.writeToLog("SyveDor::CAIMImpl::onPluginLoggedOutMsgRecvd", "Notifying AppManager = SF_OFFLINE");
            this.notifyAMofSFEvent(SFEvents.SF_OFFLINE);

            this.writeToLog("SyveDor::CAIMImpl::onPluginLoggedOutMsgRecvd", "End");
        }

        /// <summary>
        /// The plug-in answered connect. Only the first answer tells the listener, as connect may
        /// be sent more than once.
        /// </summary>
        private void onConnectAcknowledgeMsgRecvd()
        {
            this.writeToLog("SyveDor::CAIMImpl::onConnectAcknowledgeMsgRecvd", "Start");

            bool boWasRunning = m_boPluginIsRunning;
            m_boPluginIsRunning = true;
            m_eSFError = SF_ERROR.SF_SUCCESS;
            if (!boWasRunning)
            {
                this.manageEventLoggingInPlugin();
                this.writeToLog("SyveDor::CAIMImpl::onConnectAcknowledgeMsgRecvd", "Notifying AppManager = SF_ONLINE");
                this.notifyAMofSFEvent(SFEvents.SF_ONLINE);
            }

            this.writeToLog("SyveDor::CAIMImpl::onConnectAcknowledgeMsgRecvd", "End");
        }

        private void onIncomingCallMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onIncomingCallMsgRecvd", "Start");

            CAIMCallImpl hCallObj = this.createCallObject(f_lCallIdentifier, AIMCallDirection.AIMCallDirection_CallIncoming, false);
            if (null != hCallObj)
            {
                this.writeToLog("SyveDor::CAIMImpl::onIncomingCallMsgRecvd", "Notifying AppManager = CALL_INCOMING");
                this.notifyAMofCallEvent(SFCallEvents.CALL_INCOMING, hCallObj);
            }

            this.writeToLog("SyveDor::CAIMImpl::onIncomingCallMsgRecvd", "End");
        }

        /// <summary>
        /// A conference call starts out active (see CAIMCallImpl); any other outgoing call rings.
        /// </summary>
        private void onOutGoingCallMsgRecvd(int f_lCallIdentifier, bool f_boConfCall)
        {
            this.writeToLog("SyveDor::CAIMImpl::onOutGoingCallMsgRecvd", "Start");

            CAIMCallImpl hCallObj = this.createCallObject(f_lCallIdentifier, AIMCallDirection.CALL_OUTGOING, f_boConfCall);
            if (null != hCallObj)
            {
                this.writeToLog("SyveDor::CAIMImpl::onOutGoingCallMsgRecvd", "Notifying AppManager = CALL_OUTGOING");
                this.notifyAMofCallEvent(SFCallEvents.CALL_OUTGOING, hCallObj);
            }

            this.writeToLog("SyveDor::CAIMImpl::onOutGoingCallMsgRecvd", "End");
        }

        /// <summary>
        /// The call was answered in the AIM client, or by the remote party.
        /// </summary>
        private void onCallAcceptedFromPluginMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onCallAcceptedFromPluginMsgRecvd", "Start");

            CAIMCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier);
            if (null == hCallObj)
            {
                this.writeToLog("SyveDor::CAIMImpl::onCallAcceptedFromPluginMsgRecvd", "Ending as call object not found");
                return;
            }

            hCallObj.setCallState(AIMSecondarySessionStates.AIMSecondarySessionState_Active);
            this.writeToLog("SyveDor::CAIMImpl::onCallAcceptedFromPluginMsgRecvd", "Notifying AppManager = CALL_ACCEPTED");
            this.notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, hCallObj);

            this.writeToLog("SyveDor::CAIMImpl::onCallAcceptedFromPluginMsgRecvd", "End");
        }

        private void onCallRejectedMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onCallRejectedMsgRecvd", "Start");
            this.releaseCallObject(f_lCallIdentifier, AIMSecondarySessionStates.AIMSecondarySessionState_Rejected, SFCallEvents.SFCALLEVENT_CALL_REJECTED);
            this.writeToLog("SyveDor::CAIMImpl::onCallRejectedMsgRecvd", "End");
        }

        private void onEndCallMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onEndCallMsgRecvd", "Start");
            this.releaseCallObject(f_lCallIdentifier, AIMSecondarySessionStates.AIMSecondarySessionState_Ended, SFCallEvents.SFCALLEVENT_CALL_ENDED);
            this.writeToLog("SyveDor::CAIMImpl::onEndCallMsgRecvd", "End");
        }

        /// <summary>
        /// An outgoing call given up before it was answered.
        /// </summary>
        private void onCallCancelledMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onCallCancelledMsgRecvd", "Start");
            this.releaseCallObject(f_lCallIdentifier, AIMSecondarySessionStates.AIMSecondarySessionState_Ended, SFCallEvents.SFCALLEVENT_CALL_CANCELED);
            this.writeToLog("SyveDor::CAIMImpl::onCallCancelledMsgRecvd", "End");
        }

        /// <summary>
        /// An incoming call that nobody answered: the listener is told it ended, and the call it is
        /// given reads CALL_MISSED_STATE.
        /// </summary>
        private void onCallMissedMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onCallMissedMsgRecvd", "Start");
            this.releaseCallObject(f_lCallIdentifier, AIMSecondarySessionStates.AIMSecondarySessionState_Missed, SFCallEvents.SFCALLEVENT_CALL_ENDED);
            this.writeToLog("SyveDor::CAIMImpl::onCallMissedMsgRecvd", "End");
        }

        /// <summary>
        /// The plug-in could not carry out an action on the call, or met a state it does not handle;
        /// it has already dropped the call.
        /// </summary>
        private void onCallFailedMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onCallFailedMsgRecvd", "Start");
            m_eSFError = SF_ERROR.SF_CALL_ACTION_FAILED;
            this.releaseCallObject(f_lCallIdentifier, AIMSecondarySessionStates.AIMSecondarySessionState_Failed, SFCallEvents.SFCALLEVENT_CALL_FAILED);
            this.writeToLog("SyveDor::CAIMImpl::onCallFailedMsgRecvd", "End");
        }

        /// <summary>
        /// A call the plug-in placed again to the last participant is an outgoing call.
        /// </summary>
        private void onRedialingCallMsgRecvd(int f_lCallIdentifier)
        {
            this.writeToLog("SyveDor::CAIMImpl::onRedialingCallMsgRecvd", "Start");
            this.onOutGoingCallMsgRecvd(f_lCallIdentifier, false);
            this.writeToLog("SyveDor::CAIMImpl::onRedialingCallMsgRecvd", "End");
        }

        /// <summary>
        /// The AIM client changed its audio device; the listener has no event for it.
        /// </summary>
        private void onAudioDeviceChangedMsgRecvd()
        {
            this.writeToLog("SyveDor::CAIMImpl::onAudioDeviceChangedMsgRecvd", "Audio device changed in AIM");
        }

        #endregion

        #region call list and listener

        /// <summary>
        /// Creates a call object and lists it; a second report of the same call id is ignored.
        /// </summary>
        private unsafe CAIMCallImpl createCallObject(int f_lCallIdentifier, AIMCallDirection f_eCallDirection, bool f_boConfCall)
        {
            if (null == ms_hlstCallList)
            {
                this.writeToLog("SyveDor::CAIMImpl::createCallObject", "Ending as call list not created");
                return null;
            }

            this.removeCallsThatAreOver();
            if (null != getCallObjectOfThisID(f_lCallIdentifier))
            {
                this.writeToLog("SyveDor::CAIMImpl::createCallObject", "Ending as call object with same id already exists");
                return null;
            }

            CAIMCallImpl hCallObj = new CAIMCallImpl((IntPtr)this.m_hWndPlugin, f_lCallIdentifier, ms_hStrSoftPhoneID,
                                                     f_eCallDirection, ms_hLogManager, f_boConfCall);
            ms_hlstCallList.Add(hCallObj);
            return hCallObj;
        }

        /// <summary>
        /// Sets the final state of a call, drops it from the list, tells the listener and disposes it.
        /// </summary>
        private void releaseCallObject(int f_lCallIdentifier, AIMSecondarySessionStates f_eCallState, SFCallEvents f_eCallEvent)
        {
            CAIMCallImpl hCallObj = getCallObjectOfThisID(f_lCallIdentifier);
            if (null == hCallObj)
            {
                this.writeToLog("SyveDor::CAIMImpl::releaseCallObject", "Ending as call object not found");
                return;
            }

            hCallObj.setCallState(f_eCallState);
            ms_hlstCallList.Remove(hCallObj);
            this.writeToLog("SyveDor::CAIMImpl::releaseCallObject", String.Format("Notifying AppManager = {0}", f_eCallEvent));
            this.notifyAMofCallEvent(f_eCallEvent, hCallObj);
            hCallObj.Dispose();
        }

        /// <summary>
        /// Drops the calls the adapter itself ended, rejected or saw fail: the plug-in reports no
        /// end for them, only their last state (onSetCallStateMsgRecvd), and the listener knows.
        /// </summary>
        private void removeCallsThatAreOver()
        {
            foreach (CAIMCallImpl hCallObj in ms_hlstCallList.ToArray())
            {
                CallState eCallState = hCallObj.getCallState();
                if ((CallState.CALL_ENDED_STATE == eCallState) ||
                    (CallState.CALL_REJECTED_STATE == eCallState) ||
                    (CallState.CALL_MISSED_STATE == eCallState) ||
                    (CallState.CALL_FAILED_STATE == eCallState))
                {
                    ms_hlstCallList.Remove(hCallObj);
                    hCallObj.Dispose();
                }
            }
        }

        /// <summary>
        /// Ends every call still going for the listener and empties the list.
        /// </summary>
        private void endAllCalls()
        {
            if (null == ms_hlstCallList)
            {
                return;
            }

            this.removeCallsThatAreOver();
            CAIMCallImpl[] hCallObjs = ms_hlstCallList.ToArray();
            ms_hlstCallList.Clear();
            foreach (CAIMCallImpl hCallObj in hCallObjs)
            {
                hCallObj.setCallState(AIMSecondarySessionStates.AIMSecondarySessionState_Ended);
                this.notifyAMofCallEvent(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCallObj);
                hCallObj.Dispose();
            }
        }

        private void notifyAMofCallEvent(SFCallEvents f_eCallEvent, CAIMCallImpl f_hCallObj)
        {
            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                this.writeToLog("SyveDor::CAIMImpl::notifyAMofCallEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleCallEvents(f_eCallEvent, f_hCallObj);
        }

        private void notifyAMofSFEvent(SFEvents f_eSFEvent)
        {
            ISFEventListener hSFEventListener = ms_hSFEventListener as ISFEventListener;
            if (null == hSFEventListener)
            {
                this.writeToLog("SyveDor::CAIMImpl::notifyAMofSFEvent", "Cannot notify AppManager");
                return;
            }
            hSFEventListener.handleSFEvents(f_eSFEvent, ms_hStrSoftPhoneID);
        }

        /// <summary>
        /// Nothing is written while the log manager is null or a string is null.
        /// </summary>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != ms_hLogManager) &&
                (null != f_hStrFuncnName) &&
                (null != f_hStrMessage))
            {
                string hStrLogMessage = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                ms_hLogManager.writeLog(LogTypes.LOG_TYPE_INFO, hStrLogMessage);
            }
        }

        #endregion
    }
}
