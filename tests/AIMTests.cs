using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AccCoreLib;
using AIMClientStub;
using BribeDex;
using DalveRel;
using SeldeTo;
using SyveDorDefs;
using ZaldaLin;
using Xunit;

/// <summary>
/// The AIM adapter and the AIM plug-in, run by the stand-in AIM client in this process; they
/// talk by window messages and find each other through the handle information file.
/// </summary>
public class AIMTests : IDisposable
{
    /// <summary>
    /// A new Guid for each test instance gives every instance a folder name of its own.
    /// </summary>
    private readonly string m_hStrHome = Path.Combine(Path.GetTempPath(), "hsu-aim-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Read when the field is initialized, before the constructor changes the variable. It may be
    /// null, and setting null in Dispose then removes the variable again.
    /// </summary>
    private readonly string m_hStrOldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public AIMTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_hStrHome);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_hStrOldHome);
    }

    private class Listener : ISFEventListener
    {
        public readonly List<SFEvents> m_hlstSFEvents = new List<SFEvents>();
        /// <summary>
        /// Each entry keeps the call's state at the moment of the event, because the ICall object
        /// itself moves on to later states; the missed-call check relies on this snapshot.
        /// </summary>
        public readonly List<Tuple<SFCallEvents, ICall, CallState>> m_hlstCallEvents = new List<Tuple<SFCallEvents, ICall, CallState>>();

        public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone) { m_hlstSFEvents.Add(f_eSFEvent); }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus) { }
        public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject) { m_hlstCallEvents.Add(Tuple.Create(f_eCallEvent, f_hCallObject, f_hCallObject.getCallState())); }
        public void setDNDStatus(bool f_bDNDStatus) { }
        public bool getDNDStatus() { return false; }
        public void SaveLastHeldCallID(int callId) { }
        public int getCallCount() { return m_hlstCallEvents.Count; }

        /// <summary>
        /// Throws when no call event has been recorded yet, so the test pumps for the expected
        /// count before calling it.
        /// </summary>
        public Tuple<SFCallEvents, ICall, CallState> last() { return m_hlstCallEvents[m_hlstCallEvents.Count - 1]; }
    }

    private class SessionListener : ISecSessionEventListener
    {
        public readonly List<int> m_hlstFailed = new List<int>();
        public void callStateChanged(int f_lCallID, AIMSecondarySessionStates f_eCallState) { }
        /// <summary>
        /// Collects the IDs of calls whose actions failed; the last test expects exactly one entry,
        /// the ID 1.
        /// </summary>
        public void callActionFailed(int f_lCallID) { m_hlstFailed.Add(f_lCallID); }
    }

    private static bool pump(Func<bool> f_hCondition)
    {
        // Runs the message loop for at most five seconds and returns false instead of throwing on
        // timeout, which is why every use sits inside Assert.True.
        return AppTests.pump(f_hCondition, 5);
    }

    [Fact]
    public void CallsOfTheAIMClientReachTheListenerAndItsActionsReachTheSession()
    {
        Listener hListener = new Listener();
        SyveDor.CAIMImpl hAdapter = SyveDor.CAIMImpl.getInstance(hListener, "AIM");
        using (CAIMClientHost hClient = new CAIMClientHost(null))
        {
            hClient.signOn("user");
            Assert.True(pump(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_ONLINE)));

            CAccAvSessionStub hSession = hClient.ringIncomingCall("buddy");
            // Waiting on the count rather than searching the list shows that this ring produced
            // exactly one event so far.
            Assert.True(pump(() => 1 == hListener.m_hlstCallEvents.Count));
            Assert.Equal(SFCallEvents.CALL_INCOMING, hListener.last().Item1);
            ICall hCall = hListener.last().Item2;
            Assert.Equal(CallState.CALL_RINGING_STATE, hCall.getCallState());
            Assert.True(hCall.acceptCall());
            Assert.True(pump(() => hSession.Accepted && (CallState.CALL_ACTIVE_STATE == hCall.getCallState())));
            Assert.True(hCall.endCall());
            Assert.True(pump(() => hSession.Ended && (CallState.CALL_ENDED_STATE == hCall.getCallState())));

            hSession = hClient.ringIncomingCall("buddy");
            Assert.True(pump(() => 2 == hListener.m_hlstCallEvents.Count));
            hCall = hListener.last().Item2;
            Assert.True(hCall.rejectCall());
            Assert.True(pump(() => hSession.Rejected && (CallState.CALL_REJECTED_STATE == hCall.getCallState())));

            hSession = hClient.ringIncomingCall("buddy");
            Assert.True(pump(() => 3 == hListener.m_hlstCallEvents.Count));
            // Giving up adds one event to the three recorded so far, hence the wait for four; the
            // recorded state must be missed, not ended.
            hClient.callerGivesUp(hSession);
            Assert.True(pump(() => 4 == hListener.m_hlstCallEvents.Count));
            Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_ENDED, hListener.last().Item1);
            Assert.Equal(CallState.CALL_MISSED_STATE, hListener.last().Item3);

            hClient.signOff();
            Assert.True(pump(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_OFFLINE)));
        }
        hAdapter.Dispose();
    }

    [Theory]
    [InlineData(AccSecondarySessionState.AccSecondarySessionState_Offline, AIMCallDirection.CALL_INCOMING, AIMSecondarySessionStates.AIMSecondarySessionState_Rejected)]
    [InlineData(AccSecondarySessionState.AccSecondarySessionState_Offline, AIMCallDirection.CALL_OUTGOING, AIMSecondarySessionStates.AIMSecondarySessionState_Ended)]
    public void SessionStatesGiveCallStates(AccSecondarySessionState f_eSessionState, AIMCallDirection f_eDirection, AIMSecondarySessionStates f_eExpected)
    {
        // Built directly in an Offline session state, so the direction alone decides the result:
        // incoming gives Rejected and outgoing gives Ended.
        CAIMSecondarySessionImpl hCall = new CAIMSecondarySessionImpl(1, new SessionListener(), null, f_eSessionState, f_eDirection, null, false);
        Assert.Equal(f_eExpected, hCall.getCallState());
    }

    [Fact]
    public void AcceptedCallsEndOfflineAndResumeFromHold()
    {
        SessionListener hListener = new SessionListener();
        CAIMSecondarySessionImpl hCall = new CAIMSecondarySessionImpl(1, hListener, null, AccSecondarySessionState.AccSecondarySessionState_ReceivedProposal, AIMCallDirection.CALL_INCOMING, null, false);
        // Going Online from ReceivedProposal is what makes hasCallBeenAccepted true.
        hCall.setCallState(AccSecondarySessionState.AccSecondarySessionState_Online);
        Assert.True(hCall.hasCallBeenAccepted());
        // Paused followed by Online again reads as Resumed, not as a plain active state.
        hCall.setCallState(AccSecondarySessionState.AccSecondarySessionState_Paused);
        hCall.setCallState(AccSecondarySessionState.AccSecondarySessionState_Online);
        Assert.Equal(AIMSecondarySessionStates.AIMSecondarySessionState_Resumed, hCall.getCallState());
        hCall.setCallState(AccSecondarySessionState.AccSecondarySessionState_Offline);
        Assert.Equal(AIMSecondarySessionStates.AIMSecondarySessionState_Ended, hCall.getCallState());

        // An unknown state turns the call Failed and reports its ID, 1, to the session listener,
        // exactly once.
        hCall.setCallState(AccSecondarySessionState.ASS_UNKNOWN);
        Assert.Equal(AIMSecondarySessionStates.AIMSecondarySessionState_Failed, hCall.getCallState());
        Assert.Equal(new List<int> { 1 }, hListener.m_hlstFailed);
    }

}
