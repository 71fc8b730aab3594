// Stand-in for the AIM client (the AccCore SDK host) that loads the AIM plug-in AIMPlugin.dll
// (BribeDex) through AccCoreLib.IAccPlugin: it signs a user on with a session that implements
// AccCoreLib.AccSession, hands it to the plug-in's Init, raises the session's secondary-session
// (voice call) state changes, carries out the plug-in's Accept, Reject and EndSession on those
// sessions, and calls Shutdown at sign-off. A test drives it. Events are raised from the host
// thread's message loop, after the call that caused them has returned, as the client does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AccCoreLib;

namespace AIMClientStub
{
    /// <summary>
    /// Result codes the client gives with a session that goes offline.
    /// </summary>
    public static class AccResultCodes
    {
        public const AccResult ACC_S_OK = (AccResult)0;
        /// <summary>
        /// The other party declined, or the user cancelled.
        /// </summary>
        public const AccResult E_USER_CANCEL = (AccResult)(-2147220880);
        /// <summary>
        /// The proposal is gone before it was answered (the caller gave up).
        /// </summary>
        public const AccResult E_HANDLE_NOT_FOUND = (AccResult)(-2147220872);
    }

    /// <summary>
    /// One audio session (a voice call) with one other party. It records what the plug-in asked of it.
    /// </summary>
    public class CAccAvSessionStub : IAccAvSession
    {
        private readonly CAccSessionStub m_hSession;
        private readonly Dictionary<int, object> m_hProperties = new Dictionary<int, object>();
        private int m_nTransactionID;

        public CAccAvSessionStub(CAccSessionStub f_hSession, string f_hStrParticipant, bool f_boIncoming)
        {
            m_hSession = f_hSession;
            Participant = f_hStrParticipant;
            Incoming = f_boIncoming;
            State = AccSecondarySessionState.AccSecondarySessionState_Offline;
        }

        public string Participant { get; private set; }
        public bool Incoming { get; private set; }
        /// <summary>
        /// The state of the last event raised for this session.
        /// </summary>
        public AccSecondarySessionState State { get; internal set; }
        public bool Accepted { get; private set; }
        public bool Rejected { get; private set; }
        public int RejectReason { get; private set; }
        public bool Ended { get; private set; }

        public AccSecondarySessionServiceId ServiceId
        {
            get { return AccSecondarySessionServiceId.AccSecondarySessionServiceId_AudioVideo; }
        }

        [System.Runtime.CompilerServices.IndexerName("Property")]
        public object this[int Property]
        {
            get
            {
                if ((int)AccSecondarySessionProp.AccSecondarySessionProp_ServiceId == Property)
                {
                    return ServiceId;
                }
                if ((int)AccSecondarySessionProp.AccSecondarySessionProp_State == Property)
                {
                    return State;
                }
                object hValue;
                return m_hProperties.TryGetValue(Property, out hValue) ? hValue : null;
            }
            set
            {
                m_hProperties[Property] = value;
            }
        }

        /// <summary>
        /// The session connects, then is online.
        /// </summary>
        public void Accept()
        {
            Accepted = true;
            m_hSession.raiseStateChange(this, AccSecondarySessionState.AccSecondarySessionState_Connecting, AccResultCodes.ACC_S_OK);
            m_hSession.raiseStateChange(this, AccSecondarySessionState.AccSecondarySessionState_Online, AccResultCodes.ACC_S_OK);
        }

        public void Reject(int reason = -2147220880)
        {
            Rejected = true;
            RejectReason = reason;
            m_hSession.raiseStateChange(this, AccSecondarySessionState.AccSecondarySessionState_Offline, (AccResult)reason);
        }

        /// <summary>
        /// Returns the transaction number of the invitation; the invitee does not answer.
        /// </summary>
        public int Invite(string invitee, string invitation)
        {
            return ++m_nTransactionID;
        }

        /// <summary>
        /// A proposal this side sent is withdrawn: the session goes offline.
        /// </summary>
        public void CancelProposal(string invitee)
        {
            Ended = true;
            m_hSession.raiseStateChange(this, AccSecondarySessionState.AccSecondarySessionState_Offline, AccResultCodes.E_USER_CANCEL);
        }

        /// <summary>
        /// With one other party, ejecting it ends the session.
        /// </summary>
        public int Eject(string userName, string reason = "")
        {
            EndSession();
            return ++m_nTransactionID;
        }

        public void EndSession()
        {
            Ended = true;
            m_hSession.raiseStateChange(this, AccSecondarySessionState.AccSecondarySessionState_Offline, AccResultCodes.ACC_S_OK);
        }
    }

    public class CAccPluginInfoStub : IAccPluginInfo
    {
        public CAccPluginInfoStub(string f_hStrName)
        {
            Name = f_hStrName;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The signed-on session. Its events are raised through a hidden window of the thread that
    /// created it, so they reach their handlers from that thread's message loop.
    /// </summary>
    public class CAccSessionStub : AccSession, IDisposable
    {
        private readonly Control m_hEventWindow;

        public CAccSessionStub(string f_hStrIdentity)
        {
            Identity = f_hStrIdentity;
            m_hEventWindow = new Control();
            IntPtr hWnd = m_hEventWindow.Handle;
        }

        public string Identity { get; private set; }

        /// <summary>
        /// Queues a state change of the session; the handlers run once the message loop gets to it.
        /// </summary>
        public void raiseStateChange(CAccAvSessionStub f_hSecondarySession, AccSecondarySessionState f_eState, AccResult f_eReason)
        {
            m_hEventWindow.BeginInvoke((MethodInvoker)delegate
            {
                f_hSecondarySession.State = f_eState;
                DAccEvents_OnSecondarySessionStateChangeEventHandler hHandlers = OnSecondarySessionStateChange;
                if (null != hHandlers)
                {
                    hHandlers(this, f_hSecondarySession, f_eState, f_eReason);
                }
            });
        }

        public void Dispose()
        {
            m_hEventWindow.Dispose();
        }

        public event DAccEvents_OnDeleteStoredImsResultEventHandler OnDeleteStoredImsResult;
        public event DAccEvents_OnParticipantJoinedEventHandler OnParticipantJoined;
        public event DAccEvents_OnParticipantChangeEventHandler OnParticipantChange;
        public event DAccEvents_OnParticipantLeftEventHandler OnParticipantLeft;
        public event DAccEvents_OnInviteResultEventHandler OnInviteResult;
        public event DAccEvents_OnEjectResultEventHandler OnEjectResult;
        public event DAccEvents_BeforeImSendEventHandler BeforeImSend;
        public event DAccEvents_OnImSentEventHandler OnImSent;
        public event DAccEvents_OnImSendResultEventHandler OnImSendResult;
        public event DAccEvents_BeforeImReceivedEventHandler BeforeImReceived;
        public event DAccEvents_OnImReceivedEventHandler OnImReceived;
        public event DAccEvents_OnLocalImReceivedEventHandler OnLocalImReceived;
        public event DAccEvents_OnInputStateChangeEventHandler OnInputStateChange;
        public event DAccEvents_OnEmbedDownloadProgressEventHandler OnEmbedDownloadProgress;
        public event DAccEvents_OnEmbedDownloadCompleteEventHandler OnEmbedDownloadComplete;
        public event DAccEvents_OnEmbedUploadProgressEventHandler OnEmbedUploadProgress;
        public event DAccEvents_OnEmbedUploadCompleteEventHandler OnEmbedUploadComplete;
        public event DAccEvents_OnRateLimitStateChangeEventHandler OnRateLimitStateChange;
        public event DAccEvents_OnNewFileXferEventHandler OnNewFileXfer;
        public event DAccEvents_OnFileXferProgressEventHandler OnFileXferProgress;
        public event DAccEvents_OnFileXferCollisionEventHandler OnFileXferCollision;
        public event DAccEvents_OnFileXferCompleteEventHandler OnFileXferComplete;
        public event DAccEvents_OnFileXferSessionCompleteEventHandler OnFileXferSessionComplete;
        public event DAccEvents_OnFileSharingRequestListingResultEventHandler OnFileSharingRequestListingResult;
        public event DAccEvents_OnFileSharingRequestXferResultEventHandler OnFileSharingRequestXferResult;
        public event DAccEvents_OnAvStreamStateChangeEventHandler OnAvStreamStateChange;
        public event DAccEvents_OnAvManagerChangeEventHandler OnAvManagerChange;
        public event DAccEvents_OnAudioLevelChangeEventHandler OnAudioLevelChange;
        public event DAccEvents_OnSoundEffectReceivedEventHandler OnSoundEffectReceived;
        public event DAccEvents_OnCustomSendResultEventHandler OnCustomSendResult;
        public event DAccEvents_OnCustomDataReceivedEventHandler OnCustomDataReceived;
        public event DAccEvents_OnRequestSummariesResultEventHandler OnRequestSummariesResult;
        public event DAccEvents_OnDeliverStoredImsResultEventHandler OnDeliverStoredImsResult;
        public event DAccEvents_OnStateChangeEventHandler OnStateChange;
        public event DAccEvents_OnSessionChangeEventHandler OnSessionChange;
        public event DAccEvents_OnIdleStateChangeEventHandler OnIdleStateChange;
        public event DAccEvents_OnInstanceChangeEventHandler OnInstanceChange;
        public event DAccEvents_OnLookupUsersResultEventHandler OnLookupUsersResult;
        public event DAccEvents_OnSearchDirectoryResultEventHandler OnSearchDirectoryResult;
        public event DAccEvents_OnSendInviteMailResultEventHandler OnSendInviteMailResult;
        public event DAccEvents_OnRequestServiceResultEventHandler OnRequestServiceResult;
        public event DAccEvents_OnConfirmAccountResultEventHandler OnConfirmAccountResult;
        public event DAccEvents_OnReportUserResultEventHandler OnReportUserResult;
        public event DAccEvents_OnAlertReceivedEventHandler OnAlertReceived;
        public event DAccEvents_OnPreferenceResultEventHandler OnPreferenceResult;
        public event DAccEvents_OnPreferenceChangeEventHandler OnPreferenceChange;
        public event DAccEvents_OnPreferenceInvalidEventHandler OnPreferenceInvalid;
        public event DAccEvents_OnPluginChangeEventHandler OnPluginChange;
        public event DAccEvents_OnPluginUninstallEventHandler OnPluginUninstall;
        public event DAccEvents_OnBartItemRequestPropertyResultEventHandler OnBartItemRequestPropertyResult;
        public event DAccEvents_OnUserRequestPropertyResultEventHandler OnUserRequestPropertyResult;
        public event DAccEvents_OnGroupAddedEventHandler OnGroupAdded;
        public event DAccEvents_OnGroupRemovedEventHandler OnGroupRemoved;
        public event DAccEvents_OnGroupMovedEventHandler OnGroupMoved;
        public event DAccEvents_OnBuddyAddedEventHandler OnBuddyAdded;
        public event DAccEvents_OnBuddyRemovedEventHandler OnBuddyRemoved;
        public event DAccEvents_OnBuddyMovedEventHandler OnBuddyMoved;
        public event DAccEvents_OnBuddyListChangeEventHandler OnBuddyListChange;
        public event DAccEvents_OnGroupChangeEventHandler OnGroupChange;
        public event DAccEvents_OnUserChangeEventHandler OnUserChange;
        public event DAccEvents_OnChangesBeginEventHandler OnChangesBegin;
        public event DAccEvents_OnChangesEndEventHandler OnChangesEnd;
        public event DAccEvents_OnNewSecondarySessionEventHandler OnNewSecondarySession;
        public event DAccEvents_OnSecondarySessionStateChangeEventHandler OnSecondarySessionStateChange;
        public event DAccEvents_OnSecondarySessionChangeEventHandler OnSecondarySessionChange;
    }

    /// <summary>
    /// The client: loads the plug-ins of one DLL (every public class that implements IAccPlugin),
    /// gives each the session at sign-on and shuts them down at sign-off, and plays the other
    /// party of the calls.
    /// </summary>
    public class CAIMClientHost : IDisposable
    {
        private readonly string m_hStrPluginPath;
        private readonly List<IAccPlugin> m_hlstPlugins = new List<IAccPlugin>();

        /// <summary>
        /// f_hStrPluginPath: the plug-in DLL; null for AIMPlugin.dll beside the program.
        /// </summary>
        public CAIMClientHost(string f_hStrPluginPath)
        {
            m_hStrPluginPath = f_hStrPluginPath ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AIMPlugin.dll");
        }

        public CAccSessionStub Session { get; private set; }

        public IList<IAccPlugin> Plugins
        {
            get { return m_hlstPlugins.AsReadOnly(); }
        }

        /// <summary>
        /// Signs the user on: a new session, and a new instance of each plug-in, initialised with it.
        /// </summary>
        public void signOn(string f_hStrIdentity)
        {
            if (null != Session)
            {
                signOff();
            }
            Session = new CAccSessionStub(f_hStrIdentity);
            Assembly hPluginAssembly = Assembly.LoadFrom(m_hStrPluginPath);
            foreach (Type hType in hPluginAssembly.GetExportedTypes())
            {
                if (hType.IsClass && !hType.IsAbstract && typeof(IAccPlugin).IsAssignableFrom(hType))
                {
                    IAccPlugin hPlugin = (IAccPlugin)Activator.CreateInstance(hType);
                    m_hlstPlugins.Add(hPlugin);
                    hPlugin.Init(Session, new CAccPluginInfoStub(hType.FullName));
                }
            }
        }

        /// <summary>
        /// Signs the user off: each plug-in is shut down and released.
        /// </summary>
        public void signOff()
        {
            foreach (IAccPlugin hPlugin in m_hlstPlugins)
            {
                hPlugin.Shutdown();
                IDisposable hDisposable = hPlugin as IDisposable;
                if (null != hDisposable)
                {
                    hDisposable.Dispose();
                }
            }
            m_hlstPlugins.Clear();
            if (null != Session)
            {
                Session.Dispose();
                Session = null;
            }
        }

        /// <summary>
        /// A buddy calls: a proposal is received.
        /// </summary>
        public CAccAvSessionStub ringIncomingCall(string f_hStrCaller)
        {
            CAccAvSessionStub hCall = new CAccAvSessionStub(Session, f_hStrCaller, true);
            Session.raiseStateChange(hCall, AccSecondarySessionState.AccSecondarySessionState_ReceivedProposal, AccResultCodes.ACC_S_OK);
            return hCall;
        }

        /// <summary>
        /// The user calls a buddy from the client: a proposal is sent.
        /// </summary>
        public CAccAvSessionStub placeOutgoingCall(string f_hStrCallee)
        {
            CAccAvSessionStub hCall = new CAccAvSessionStub(Session, f_hStrCallee, false);
            Session.raiseStateChange(hCall, AccSecondarySessionState.AccSecondarySessionState_SentProposal, AccResultCodes.ACC_S_OK);
            return hCall;
        }

        /// <summary>
        /// The user answers in the client, or the buddy answers an outgoing call.
        /// </summary>
        public void answer(CAccAvSessionStub f_hCall)
        {
            Session.raiseStateChange(f_hCall, AccSecondarySessionState.AccSecondarySessionState_Connecting, AccResultCodes.ACC_S_OK);
            Session.raiseStateChange(f_hCall, AccSecondarySessionState.AccSecondarySessionState_Online, AccResultCodes.ACC_S_OK);
        }

        /// <summary>
        /// The buddy declines an outgoing call, or the user declines an incoming one in the client.
        /// </summary>
        public void decline(CAccAvSessionStub f_hCall)
        {
            Session.raiseStateChange(f_hCall, AccSecondarySessionState.AccSecondarySessionState_Offline, AccResultCodes.E_USER_CANCEL);
        }

        /// <summary>
        /// The caller gives up before the call is answered: a missed call.
        /// </summary>
        public void callerGivesUp(CAccAvSessionStub f_hCall)
        {
            Session.raiseStateChange(f_hCall, AccSecondarySessionState.AccSecondarySessionState_Offline, AccResultCodes.E_HANDLE_NOT_FOUND);
        }

        /// <summary>
        /// The buddy hangs up, or the user hangs up in the client.
        /// </summary>
        public void hangUp(CAccAvSessionStub f_hCall)
        {
            Session.raiseStateChange(f_hCall, AccSecondarySessionState.AccSecondarySessionState_Offline, AccResultCodes.ACC_S_OK);
        }

        public void Dispose()
        {
            signOff();
        }
    }
}
