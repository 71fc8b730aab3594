// Stand-in for the Skype client's Skype4COM object (ProgId "Skype4COM.Skype") under Mono:
// CreateObject("Skype4COM.Skype") gives this class when no Skype is installed.
// It keeps one client for the process: logged in or not, its calls and its microphone mute. Attach
// succeeds while the user is logged in; every call change raises CallStatus, every mute change Mute,
// login and logout raise AttachmentStatus (available, then not available). Events are posted to the
// thread that created the object (its message loop), after the call that caused them has returned.
// Driven by a test (login, logout, ring, answer, hangup below) or by a control file (HSU_SKYPE_CONTROL,
// default $TMPDIR/hsu-skype/control), one command a line appended: login, logout, ring <handle>,
// answer [id] (the user answers a ringing incoming call in Skype, or the other party takes an outgoing
// one), hangup [id], dial <handle> (the user calls from Skype), wait <ms>. As Skype does, a
// call the user answers starts unmuted, and the mute goes off with the last call. Starts logged in when HSU_SKYPE_LOGGEDIN=1 or the file's first
// line is login. Each change rewrites the state file beside it (state): "mute on|off", then one line a
// call: "<id> <handle> <incoming|outgoing> <status>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SKYPE4COMLib;

namespace SkypeStub
{
    /// <summary>
    /// Keeps all client state in static fields under one lock, so every instance in the process
    /// shares one login, one mute and one call list, while each instance has its own attach flag
    /// and its own event queue. A change is made under the lock first. The state file is then
    /// rewritten and the events are queued through raise outside the lock. Call objects send
    /// Answer, Finish, Hold and Resume to the static methods here, which check the call's status
    /// and put other calls in progress on hold. Status changes go through setStatus, which drops
    /// ended calls and turns mute off after the last one. The state file begins with a "logged in"
    /// or "logged out" line, ahead of the mute line.
    /// </summary>
    [ProgId("Skype4COM.Skype")]
    public class SkypeClientStub : Skype
    {
        private static readonly object ms_hLock = new object();
        private static readonly List<SkypeClientStub> ms_hlstClients = new List<SkypeClientStub>();
        private static readonly List<SkypeCallStub> ms_hlstCalls = new List<SkypeCallStub>();
        private static bool ms_boLoggedIn;
        private static bool ms_boMute;
        private static int ms_nNextCallID = 100;
        private static string ms_hStrControlFile;
        private static string ms_hStrStateFile;
        private static Thread ms_hControlThread;

        private readonly SynchronizationContext m_hContext;
        private bool m_boAttached;

        public SkypeClientStub()
        {
            m_hContext = SynchronizationContext.Current;
            startControlFile();
            lock (ms_hLock)
            {
                ms_hlstClients.Add(this);
            }
        }

        #region What a test or the control file does with the client

        internal static bool isLoggedIn
        {
            get { lock (ms_hLock) { return ms_boLoggedIn; } }
        }

        internal static bool isMuted
        {
            get { lock (ms_hLock) { return ms_boMute; } }
        }

        /// <summary>The calls the client has, ended ones taken out.</summary>
        internal static SkypeCallStub[] calls
        {
            get { lock (ms_hLock) { return ms_hlstCalls.ToArray(); } }
        }

        /// <summary>The user signs in: attached programs are told Skype is available again.</summary>
        internal static void login()
        {
            lock (ms_hLock)
            {
                if (ms_boLoggedIn)
                {
                    return;
                }
                ms_boLoggedIn = true;
            }
            writeStateFile();
            foreach (SkypeClientStub hClient in clients())
            {
                hClient.raise(() => hClient.AttachmentStatus?.Invoke(TAttachmentStatus.apiAttachAvailable));
            }
        }

        /// <summary>The user signs out: the calls end and attached programs are let go.</summary>
        internal static void logout()
        {
            SkypeCallStub[] ahCalls;
            lock (ms_hLock)
            {
                if (!ms_boLoggedIn)
                {
                    return;
                }
                ms_boLoggedIn = false;
                ahCalls = ms_hlstCalls.ToArray();
            }
            writeStateFile();
            foreach (SkypeCallStub hCall in ahCalls)
            {
                setStatus(hCall, TCallStatus.clsFinished);
            }
            foreach (SkypeClientStub hClient in clients())
            {
                hClient.m_boAttached = false;
                hClient.raise(() => hClient.AttachmentStatus?.Invoke(TAttachmentStatus.apiAttachNotAvailable));
            }
        }

        /// <summary>Someone calls the user; null when not logged in.</summary>
        internal static SkypeCallStub ring(string f_hStrHandle)
        {
            if (!isLoggedIn)
            {
                return null;
            }
            bool boPSTN = f_hStrHandle.StartsWith("+") || char.IsDigit(f_hStrHandle, 0);
            return addCall(f_hStrHandle, boPSTN ? TCallType.cltIncomingPSTN : TCallType.cltIncomingP2P, TCallStatus.clsRinging);
        }

        /// <summary>The user calls from Skype's own window.</summary>
        internal static SkypeCallStub dial(string f_hStrHandle)
        {
            SkypeClientStub hClient = clients().FirstOrDefault();
            return (null == hClient) ? null : (SkypeCallStub)hClient.PlaceCall(f_hStrHandle);
        }

        /// <summary>The user answers a ringing incoming call in Skype's own window, or the other party
        /// takes the user's ringing outgoing call.</summary>
        internal static bool answer(SkypeCallStub f_hCall)
        {
            if (null == f_hCall || TCallStatus.clsRinging != f_hCall.Status)
            {
                return false;
            }
            holdOthers(f_hCall);
            setMute(false);
            setStatus(f_hCall, TCallStatus.clsInProgress);
            return true;
        }

        /// <summary>The other party ends the call (a ringing incoming call is then missed).</summary>
        internal static bool hangup(SkypeCallStub f_hCall)
        {
            if (null == f_hCall)
            {
                return false;
            }
            bool boMissed = f_hCall.isIncoming && TCallStatus.clsRinging == f_hCall.Status;
            setStatus(f_hCall, boMissed ? TCallStatus.clsMissed : TCallStatus.clsFinished);
            return true;
        }

        #endregion

        #region ISkype

        /// <summary>
        /// Protocol and Wait are ignored here, and Attach never blocks or throws: the result
        /// arrives only as a posted AttachmentStatus event, success or not available, with no
        /// pending-authorization step in between. Skype4COM uses both arguments.
        /// </summary>
        public void Attach(int Protocol = 5, bool Wait = true)
        {
            bool boLoggedIn = isLoggedIn;
            m_boAttached = boLoggedIn;
            TAttachmentStatus eStatus = boLoggedIn ? TAttachmentStatus.apiAttachSuccess : TAttachmentStatus.apiAttachNotAvailable;
            raise(() => AttachmentStatus?.Invoke(eStatus));
        }

        TAttachmentStatus ISkype.AttachmentStatus
        {
            get { return (m_boAttached && isLoggedIn) ? TAttachmentStatus.apiAttachSuccess : TAttachmentStatus.apiAttachNotAvailable; }
        }

        public CallCollection ActiveCalls
        {
            get { return new SkypeCallCollectionStub(calls); }
        }

        bool ISkype.Mute
        {
            get { return isMuted; }
            set
            {
                checkAttached();
                setMute(value);
            }
        }

        /// <summary>
        /// Target2 to Target4 are ignored here, so only one call to Target is made, whereas
        /// Skype4COM places a conference call when more than one target is given. The call passes
        /// through Routing and then to Ringing at once, and no other party ever answers it unless a
        /// test or the control file does.
        /// </summary>
        public Call PlaceCall(string Target, string Target2 = "", string Target3 = "", string Target4 = "")
        {
            checkAttached();
            SkypeCallStub hCall = addCall(Target, (Target.StartsWith("+") || char.IsDigit(Target, 0)) ? TCallType.cltOutgoingPSTN : TCallType.cltOutgoingP2P, TCallStatus.clsRouting);
            setStatus(hCall, TCallStatus.clsRinging);
            return hCall;
        }

        #endregion

        #region What a call object asks of the client

        internal static void answerCall(SkypeCallStub f_hCall)
        {
            if (TCallStatus.clsRinging != f_hCall.Status || !f_hCall.isIncoming)
            {
                throw new COMException("Call is not ringing");
            }
            holdOthers(f_hCall);
            setMute(false);
            setStatus(f_hCall, TCallStatus.clsInProgress);
        }

        internal static void finishCall(SkypeCallStub f_hCall)
        {
            TCallStatus eStatus = TCallStatus.clsFinished;
            if (TCallStatus.clsRinging == f_hCall.Status)
            {
                eStatus = f_hCall.isIncoming ? TCallStatus.clsRefused : TCallStatus.clsCancelled;
            }
            setStatus(f_hCall, eStatus);
        }

        internal static void holdCall(SkypeCallStub f_hCall)
        {
            if (TCallStatus.clsInProgress != f_hCall.Status)
            {
                throw new COMException("Call is not in progress");
            }
            setStatus(f_hCall, TCallStatus.clsLocalHold);
        }

        internal static void resumeCall(SkypeCallStub f_hCall)
        {
            if (TCallStatus.clsLocalHold != f_hCall.Status && TCallStatus.clsOnHold != f_hCall.Status)
            {
                throw new COMException("Call is not on hold");
            }
            holdOthers(f_hCall);
            setStatus(f_hCall, TCallStatus.clsInProgress);
        }

        #endregion

        #region Private

        private static SkypeClientStub[] clients()
        {
            lock (ms_hLock)
            {
                return ms_hlstClients.ToArray();
            }
        }

        private void checkAttached()
        {
            if (!m_boAttached || !isLoggedIn)
            {
                throw new COMException("Not attached");
            }
        }

        private static SkypeCallStub addCall(string f_hStrHandle, TCallType f_eType, TCallStatus f_eStatus)
        {
            SkypeCallStub hCall;
            lock (ms_hLock)
            {
                hCall = new SkypeCallStub(++ms_nNextCallID, f_hStrHandle, f_eType);
                ms_hlstCalls.Add(hCall);
            }
            setStatus(hCall, f_eStatus);
            return hCall;
        }

        /// <summary>Skype holds the call in progress when the user takes another one.</summary>
        private static void holdOthers(SkypeCallStub f_hCall)
        {
            foreach (SkypeCallStub hCall in calls)
            {
                if (hCall != f_hCall && TCallStatus.clsInProgress == hCall.Status)
                {
                    setStatus(hCall, TCallStatus.clsLocalHold);
                }
            }
        }

        private static void setMute(bool f_boMute)
        {
            lock (ms_hLock)
            {
                if (ms_boMute == f_boMute)
                {
                    return;
                }
                ms_boMute = f_boMute;
            }
            writeStateFile();
            foreach (SkypeClientStub hClient in clients())
            {
                hClient.raise(() => hClient.Mute?.Invoke(f_boMute));
            }
        }

        private static void setStatus(SkypeCallStub f_hCall, TCallStatus f_eStatus)
        {
            bool boLastCallGone;
            lock (ms_hLock)
            {
                f_hCall.m_eStatus = f_eStatus;
                if (f_hCall.isEnded)
                {
                    ms_hlstCalls.Remove(f_hCall);
                }
                boLastCallGone = f_hCall.isEnded && 0 == ms_hlstCalls.Count;
            }
            if (boLastCallGone)
            {
                setMute(false);
            }
            writeStateFile();
            foreach (SkypeClientStub hClient in clients())
            {
                if (hClient.m_boAttached)
                {
                    hClient.raise(() => hClient.CallStatus?.Invoke(f_hCall, f_eStatus));
                }
            }
        }

        /// <summary>Raises an event on the creator's thread, or in order on a pool thread when it had no loop.</summary>
        private void raise(Action f_hEvent)
        {
            if (null != m_hContext)
            {
                m_hContext.Post(s => f_hEvent(), null);
            }
            else
            {
                lock (m_hlstPending)
                {
                    m_hlstPending.Enqueue(f_hEvent);
                    if (1 == m_hlstPending.Count)
                    {
                        ThreadPool.QueueUserWorkItem(s => drain());
                    }
                }
            }
        }

        private readonly Queue<Action> m_hlstPending = new Queue<Action>();

        private void drain()
        {
            while (true)
            {
                Action hEvent;
                lock (m_hlstPending)
                {
                    hEvent = m_hlstPending.Peek();
                }
                hEvent();
                lock (m_hlstPending)
                {
                    m_hlstPending.Dequeue();
                    if (0 == m_hlstPending.Count)
                    {
                        return;
                    }
                }
            }
        }

        private static void startControlFile()
        {
            lock (ms_hLock)
            {
                if (null != ms_hControlThread)
                {
                    return;
                }
                string hStrFolder = Path.Combine(Path.GetTempPath(), "hsu-skype");
                ms_hStrControlFile = Environment.GetEnvironmentVariable("HSU_SKYPE_CONTROL") ?? Path.Combine(hStrFolder, "control");
                ms_hStrStateFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)), "state");
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)));
                long lStart;
                using (FileStream hStream = new FileStream(ms_hStrControlFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                {
                    string hStrFirst = new StreamReader(hStream).ReadLine();
                    ms_boLoggedIn |= ("1" == Environment.GetEnvironmentVariable("HSU_SKYPE_LOGGEDIN")) || ("login" == (hStrFirst ?? string.Empty).Trim());
                    lStart = hStream.Length;
                }
                ms_hControlThread = new Thread(readControlFile) { IsBackground = true, Name = "skype stub" };
                ms_hControlThread.Start(lStart);
            }
            writeStateFile();
        }

        private static void readControlFile(object f_hStartPosition)
        {
            ControlFile.follow(ms_hStrControlFile, (long)f_hStartPosition, hStrLine =>
            {
                try
                {
                    runCommand(hStrLine);
                }
                catch (COMException hException)
                {
                    Console.Error.WriteLine("SkypeStub: " + hStrLine.Trim() + ": " + hException.Message);
                }
            });
        }

        private static void runCommand(string f_hStrLine)
        {
            string[] ahStrWords = f_hStrLine.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (0 == ahStrWords.Length || ahStrWords[0].StartsWith("#"))
            {
                return;
            }
            string hStrArgument = (ahStrWords.Length > 1) ? ahStrWords[1] : null;
            bool boDone = true;
            switch (ahStrWords[0].ToLowerInvariant())
            {
                case "login": login(); break;
                case "logout": logout(); break;
                case "ring": boDone = (null != hStrArgument) && (null != ring(hStrArgument)); break;
                case "dial": boDone = (null != hStrArgument) && isLoggedIn && (null != dial(hStrArgument)); break;
                case "answer": boDone = answer(findCall(hStrArgument)); break;
                case "hangup": boDone = hangup(findCall(hStrArgument)); break;
                default: boDone = false; break;
            }
            if (!boDone)
            {
                Console.Error.WriteLine("SkypeStub: not done (unknown, not logged in or no such call): " + f_hStrLine.Trim());
            }
        }

        /// <summary>The call of this id, or the latest call when no id is given.</summary>
        private static SkypeCallStub findCall(string f_hStrID)
        {
            int nID;
            SkypeCallStub[] ahCalls = calls;
            if (null == f_hStrID)
            {
                return ahCalls.LastOrDefault();
            }
            return int.TryParse(f_hStrID, out nID) ? ahCalls.FirstOrDefault(c => c.Id == nID) : null;
        }

        private static void writeStateFile()
        {
            if (null == ms_hStrStateFile)
            {
                return;
            }
            StringBuilder hState = new StringBuilder();
            lock (ms_hLock)
            {
                hState.Append(ms_boLoggedIn ? "logged in" : "logged out").Append('\n');
                hState.Append(ms_boMute ? "mute on" : "mute off").Append('\n');
                foreach (SkypeCallStub hCall in ms_hlstCalls)
                {
                    hState.AppendFormat("{0} {1} {2} {3}\n", hCall.Id, hCall.PartnerHandle, hCall.isIncoming ? "incoming" : "outgoing", hCall.Status.ToString().Substring(3).ToLowerInvariant());
                }
                try
                {
                    File.WriteAllText(ms_hStrStateFile, hState.ToString());
                }
                catch (IOException)
                {
                }
            }
        }

        #endregion

        #region _ISkypeEvents_Event

        /// <summary>
        /// Of all these events, the stub raises only AttachmentStatus, CallStatus and Mute.
        /// Handlers added to any of the others are never called, unlike in Skype4COM, where the
        /// client raises them.
        /// </summary>
        public event _ISkypeEvents_CommandEventHandler Command;
        public event _ISkypeEvents_ReplyEventHandler Reply;
        public event _ISkypeEvents_ErrorEventHandler Error;
        public event _ISkypeEvents_AttachmentStatusEventHandler AttachmentStatus;
        public event _ISkypeEvents_ConnectionStatusEventHandler ConnectionStatus;
        public event _ISkypeEvents_UserStatusEventHandler UserStatus;
        public event _ISkypeEvents_OnlineStatusEventHandler OnlineStatus;
        public event _ISkypeEvents_CallStatusEventHandler CallStatus;
        public event _ISkypeEvents_CallHistoryEventHandler CallHistory;
        public event _ISkypeEvents_MuteEventHandler Mute;
        public event _ISkypeEvents_MessageStatusEventHandler MessageStatus;
        public event _ISkypeEvents_MessageHistoryEventHandler MessageHistory;
        public event _ISkypeEvents_AutoAwayEventHandler AutoAway;
        public event _ISkypeEvents_CallDtmfReceivedEventHandler CallDtmfReceived;
        public event _ISkypeEvents_VoicemailStatusEventHandler VoicemailStatus;
        public event _ISkypeEvents_ApplicationConnectingEventHandler ApplicationConnecting;
        public event _ISkypeEvents_ApplicationStreamsEventHandler ApplicationStreams;
        public event _ISkypeEvents_ApplicationDatagramEventHandler ApplicationDatagram;
        public event _ISkypeEvents_ApplicationSendingEventHandler ApplicationSending;
        public event _ISkypeEvents_ApplicationReceivingEventHandler ApplicationReceiving;
        public event _ISkypeEvents_ContactsFocusedEventHandler ContactsFocused;
        public event _ISkypeEvents_GroupVisibleEventHandler GroupVisible;
        public event _ISkypeEvents_GroupExpandedEventHandler GroupExpanded;
        public event _ISkypeEvents_GroupUsersEventHandler GroupUsers;
        public event _ISkypeEvents_GroupDeletedEventHandler GroupDeleted;
        public event _ISkypeEvents_UserMoodEventHandler UserMood;
        public event _ISkypeEvents_SmsMessageStatusChangedEventHandler SmsMessageStatusChanged;
        public event _ISkypeEvents_SmsTargetStatusChangedEventHandler SmsTargetStatusChanged;
        public event _ISkypeEvents_CallInputStatusChangedEventHandler CallInputStatusChanged;
        public event _ISkypeEvents_AsyncSearchUsersFinishedEventHandler AsyncSearchUsersFinished;
        public event _ISkypeEvents_CallSeenStatusChangedEventHandler CallSeenStatusChanged;
        public event _ISkypeEvents_PluginEventClickedEventHandler PluginEventClicked;
        public event _ISkypeEvents_PluginMenuItemClickedEventHandler PluginMenuItemClicked;
        public event _ISkypeEvents_WallpaperChangedEventHandler WallpaperChanged;
        public event _ISkypeEvents_FileTransferStatusChangedEventHandler FileTransferStatusChanged;

        #endregion
    }

    /// <summary>One call of the stand-in client; its actions go through the client.</summary>
    public class SkypeCallStub : Call
    {
        internal TCallStatus m_eStatus;

        internal SkypeCallStub(int f_nID, string f_hStrHandle, TCallType f_eType)
        {
            Id = f_nID;
            PartnerHandle = f_hStrHandle;
            Type = f_eType;
        }

        public int Id { get; private set; }
        public string PartnerHandle { get; private set; }
        public TCallType Type { get; private set; }
        public int ConferenceId { get { return 0; } }
        public TCallStatus Status { get { return m_eStatus; } }

        internal bool isIncoming
        {
            get { return TCallType.cltIncomingP2P == Type || TCallType.cltIncomingPSTN == Type; }
        }

        internal bool isEnded
        {
            get { return TCallStatus.clsFailed == m_eStatus || (TCallStatus.clsFinished <= m_eStatus && TCallStatus.clsCancelled >= m_eStatus); }
        }

        public void Answer() { SkypeClientStub.answerCall(this); }
        public void Finish() { SkypeClientStub.finishCall(this); }
        public void Hold() { SkypeClientStub.holdCall(this); }
        public void Resume() { SkypeClientStub.resumeCall(this); }
    }

    internal class SkypeCallCollectionStub : CallCollection
    {
        private readonly SkypeCallStub[] m_ahCalls;

        internal SkypeCallCollectionStub(SkypeCallStub[] f_ahCalls)
        {
            m_ahCalls = f_ahCalls;
        }

        public int Count { get { return m_ahCalls.Length; } }

        public IEnumerator GetEnumerator()
        {
            return m_ahCalls.GetEnumerator();
        }
    }
}
