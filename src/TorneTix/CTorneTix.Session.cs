using System;
using System.IO;
using AccCoreLib;
using RalteRia;
using BribeDex;
using SyveDorDefs;

namespace TorneTix
{
    public partial class CTorneTix
    {
        /// <summary>
        /// The AIM client creates the plug-in through COM with no arguments. The form is this
        /// plug-in's window; it becomes the listener of every call object.
        /// </summary>
        public CTorneTix()
        {
            InitializeComponent();

            ms_hThisInstance = this;
            ms_hlstCallCollection = new System.Collections.Generic.List<CAIMSecondarySessionImpl>();
            ms_hWndAdapter = IntPtr.Zero;
            ms_hPluginHandle = IntPtr.Zero;
            m_boAdapterIsWorking = false;
            ms_boConsumeOutgoingCallEvent = false;
            ms_boConferenceCallActive = false;
            ms_eConsumeThisState = AccSecondarySessionState.ASS_UNKNOWN;
            ms_hStrHandleInfoFileName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                                  AIMStringDefines.AIM_HANDLE_INFO_FOLDER_NAME),
                                                     AIMStringDefines.AIM_HANDLE_INFO_FILE_NAME);
        }

        /// <summary>
        /// The client calls this once the user is signed on. The plug-in listens to the session's
        /// events and looks for the adapter in the handle information file: an adapter found there
        /// is sent WM_LOGGED_IN with the plug-in's window handle; otherwise the plug-in's handle is
        /// left there for the adapter.
        /// </summary>
        public virtual void Init(AccSession f_hAccSession, IAccPluginInfo f_hPluginInfo)
        {
            if (CLogManagerOptions.getInstance().getLogEnableStatus())
            {
                onEnableLoggingEventRecvd();
            }

            writeToLog("TorneTix::CTorneTix::Init", "Start");

            ms_hAccSession = f_hAccSession;
            m_hPluginInfo = f_hPluginInfo;
            if (null == f_hAccSession)
            {
                writeToLog("TorneTix::CTorneTix::Init", "Ending as Session Invalid.");
                return;
            }

            // The window must exist before its handle is shared.
            ms_hPluginHandle = this.Handle;

            try
            {
                ms_hStrSessionIdentity = f_hAccSession.Identity;
                writeToLog("TorneTix::CTorneTix::Init", "Identity: " + ms_hStrSessionIdentity);
            }
            catch (Exception e)
            {
                writeToLog("TorneTix::CTorneTix::Init", string.Format("Exception: {0}", e.Message));
            }

            f_hAccSession.OnSessionChange += new DAccEvents_OnSessionChangeEventHandler(onAIMSessionChangeEventHandler);
            f_hAccSession.OnSecondarySessionStateChange += new DAccEvents_OnSecondarySessionStateChangeEventHandler(onAIMSecondarySessionStateChange);
            f_hAccSession.OnSecondarySessionChange += new DAccEvents_OnSecondarySessionChangeEventHandler(onAIMSecondarySessionChange);
            f_hAccSession.OnParticipantJoined += new DAccEvents_OnParticipantJoinedEventHandler(onAIMParticipantJoined);
            f_hAccSession.OnAvStreamStateChange += new DAccEvents_OnAvStreamStateChangeEventHandler(onAIMAvStreamStateChange);
            f_hAccSession.OnPreferenceChange += new DAccEvents_OnPreferenceChangeEventHandler(onAIMPreferenceChangeEvent);

            shareHandleForAdapter();
            if (IntPtr.Zero != ms_hWndAdapter)
            {
                writeToLog("TorneTix::CTorneTix::Init", "Inform adapter of log in.");
                sendAIMEventToAdapter(WM_LOGGED_IN);
            }

            writeToLog("TorneTix::CTorneTix::Init", "End");
        }

        /// <summary>
        /// Turns the state of an audio/video session (a voice call) into the call handling above;
        /// other secondary sessions (IM, file transfer...) are no calls.
        /// </summary>
        private static void onAIMSecondarySessionStateChange(AccSession f_hAccSession, IAccSecondarySession f_hSecondarySession, AccSecondarySessionState f_eSecondaryState, AccResult f_hAccStateChangeReason)
        {
            writeToLog("TorneTix::CTorneTix::onAIMSecondarySessionStateChange", string.Format("Start: {0}", f_eSecondaryState));

            if (null == ms_hAccSession)
            {
                writeToLog("TorneTix::CTorneTix::onAIMSecondarySessionStateChange", "Ending as Session Invalid.");
                return;
            }

            if (!(f_hSecondarySession is IAccAvSession))
            {
                writeToLog("TorneTix::CTorneTix::onAIMSecondarySessionStateChange", "Ending as not an audio session.");
                return;
            }

            switch (f_eSecondaryState)
            {
                case AccSecondarySessionState.AccSecondarySessionState_ReceivedProposal:
                    handleIncomingCall(f_hAccSession, f_hSecondarySession, f_eSecondaryState);
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_SentProposal:
                    handleOutgoingCall(f_hAccSession, f_hSecondarySession, f_eSecondaryState);
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_Connecting:
                    handleConnectingCallState(f_hAccSession, f_hSecondarySession, f_eSecondaryState);
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_Online:
                    informCallIsAccepted(f_hSecondarySession);
                    break;

                case AccSecondarySessionState.AccSecondarySessionState_Offline:
                    handleWhenCallStateBecomesOffline(f_hSecondarySession, f_hAccStateChangeReason);
                    break;

                default:
                    writeToLog("TorneTix::CTorneTix::onAIMSecondarySessionStateChange", "State not handled.");
                    break;
            }

            writeToLog("TorneTix::CTorneTix::onAIMSecondarySessionStateChange", "End");
        }

        /// <summary>
        /// The headset went off hook. Calls are placed only from the AIM client, and redial is
        /// disabled, so no call is started here.
        /// </summary>
        private void onOffHookEventRecvd()
        {
            writeToLog("TorneTix::CTorneTix::onOffHookEventRecvd", "Start");

            writeToLog("TorneTix::CTorneTix::onOffHookEventRecvd", "No call started from the headset, as redial is disabled.");

            writeToLog("TorneTix::CTorneTix::onOffHookEventRecvd", "End");
        }

        /// <summary>
        /// Removes the call object from the list and disposes it; false when it is no longer listed
        /// (callActionFailed may have removed it already).
        /// </summary>
        private static bool removeThisCall(CAIMSecondarySessionImpl f_hCall)
        {
            if ((null == f_hCall) || (null == ms_hlstCallCollection))
            {
                return false;
            }

            writeToLog(f_hCall.getCallID(), "TorneTix::CTorneTix::removeThisCall", "CAIMSecondarySessionImpl^ ");
            if (!ms_hlstCallCollection.Remove(f_hCall))
            {
                return false;
            }

            f_hCall.Dispose();
            return true;
        }

        #region handle information file

        /// <summary>
        /// Takes the adapter's handle from the file when the adapter wrote it and it still names a
        /// window.
        /// </summary>
        private static bool readAdapterHandleFromFile()
        {
            writeToLog("TorneTix::CTorneTix::readAdapterHandleFromFile", "Start");

            string hStrContent = null;
            try
            {
                hStrContent = File.ReadAllText(ms_hStrHandleInfoFileName).Trim();
            }
            catch (Exception e)
            {
                writeToLog("TorneTix::CTorneTix::readAdapterHandleFromFile", string.Format("Exception: {0}", e.Message));
                return false;
            }

            string hStrKey = AIMStringDefines.AIM_ADAPTER_HANDLE_KEY + "=";
            int lHandle = 0;
            if (!hStrContent.StartsWith(hStrKey) || !int.TryParse(hStrContent.Substring(hStrKey.Length), out lHandle))
            {
                writeToLog("TorneTix::CTorneTix::readAdapterHandleFromFile", "Ending as file holds no adapter handle.");
                return false;
            }

            IntPtr hWndAdapter = new IntPtr(lHandle);
            if ((IntPtr.Zero == hWndAdapter) || (0 == IsWindow(hWndAdapter)))
            {
                writeToLog("TorneTix::CTorneTix::readAdapterHandleFromFile", "Ending as handle not of valid window.");
                return false;
            }

            ms_hWndAdapter = hWndAdapter;
            writeToLog("TorneTix::CTorneTix::readAdapterHandleFromFile", "End");
            return true;
        }

        /// <summary>
        /// Leaves the plug-in's handle in the file for the adapter, replacing what was there. Only
        /// the low 32 bits are written, as in the messages.
        /// </summary>
        private static void writePluginHandleToFile()
        {
            writeToLog("TorneTix::CTorneTix::writePluginHandleToFile", "Start");
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ms_hStrHandleInfoFileName));
                File.WriteAllText(ms_hStrHandleInfoFileName,
                                  string.Format("{0}={1}", AIMStringDefines.AIM_PLUGIN_HANDLE_KEY, (int)ms_hPluginHandle.ToInt64()));
            }
            catch (Exception e)
            {
                writeToLog("TorneTix::CTorneTix::writePluginHandleToFile", string.Format("Exception: {0}", e.Message));
            }
            writeToLog("TorneTix::CTorneTix::writePluginHandleToFile", "End");
        }

        /// <summary>
        /// Once the two sides hold each other's window handle, whatever the file holds is stale.
        /// </summary>
        private static void emptyHandleInformationFile()
        {
            writeToLog("TorneTix::CTorneTix::emptyHandleInformationFile", "");
            try
            {
                if (File.Exists(ms_hStrHandleInfoFileName))
                {
                    File.WriteAllText(ms_hStrHandleInfoFileName, string.Empty);
                }
            }
            catch (Exception e)
            {
                writeToLog("TorneTix::CTorneTix::emptyHandleInformationFile", string.Format("Exception: {0}", e.Message));
            }
        }

        #endregion

        /// <summary>
        /// Nothing is written while logging is off (no log manager) or a string is null.
        /// </summary>
        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != ms_hLogManager) &&
                (null != f_hStrFuncnName) &&
                (null != f_hStrMessage))
            {
                ms_hLogManager.writeLog(LogTypes.LOG_TYPE_INFO, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
            }
        }

        /// <summary>
        /// Same, with the call ID in front, e.g. "Call - 2 TorneTix::CTorneTix::getThisCall: long".
        /// </summary>
        private static void writeToLog(int f_lCallID, string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != ms_hLogManager) &&
                (null != f_hStrFuncnName) &&
                (null != f_hStrMessage))
            {
                ms_hLogManager.writeLog(LogTypes.LOG_TYPE_INFO, string.Format("Call - {0} {1}: {2}", f_lCallID, f_hStrFuncnName, f_hStrMessage));
            }
        }
    }
}
