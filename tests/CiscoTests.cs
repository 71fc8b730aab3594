/*
 * Tests drive CCiscoImpl in two ways. End to end, AppTests.startProgram starts the whole program,
 * with environment variables naming control files that the test appends commands to; the test then
 * watches the LED file and the received log. In process, one shared adapter and Listener are used,
 * and each test first calls adapter(), then polls the Listener's latest call event with waitFor.
 * The in-process tests share static state, so an event seen in one test can only be told apart
 * from earlier ones by being the most recent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ElbeVio;
using SeldeTo;
using ZaldaLin;
using Xunit;

/// <summary>
/// The Cisco IP Communicator adapter with the stand-in Communicator (stubs/cisco): the program
/// detects it, its calls ring the USB headset and the headset answers, mutes, ends and redials; then
/// the adapter's rules for ringing, answered, missed and cancelled calls.
/// </summary>
public class CiscoTests
{
    /// <summary>
    /// Records what the adapter reports, locking on itself because callbacks arrive on the
    /// adapter's message-loop thread while the test thread reads. The remaining interface members
    /// do nothing or return fixed answers; getDNDStatus is always false.
    /// </summary>
    private class Listener : ISFEventListener
    {
        public readonly List<SFEvents> m_hlstSFEvents = new List<SFEvents>();
        public readonly List<Tuple<SFCallEvents, CallState>> m_hlstCallEvents = new List<Tuple<SFCallEvents, CallState>>();

        public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone) { lock (this) { m_hlstSFEvents.Add(f_eSFEvent); } }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus) { }
        /// <summary>
        /// Stores the call's state at callback time rather than the ICall itself, so later changes
        /// to the call cannot alter a recorded pair.
        /// </summary>
        public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject) { lock (this) { m_hlstCallEvents.Add(Tuple.Create(f_eCallEvent, f_hCallObject.getCallState())); } }
        public void setDNDStatus(bool f_bDNDStatus) { }
        public bool getDNDStatus() { return false; }
        public void SaveLastHeldCallID(int callId) { }
        public int getCallCount() { lock (this) { return m_hlstCallEvents.Count; } }

        /// <summary>
        /// Returns null before any call event, which simply keeps lastCallEventIs polling.
        /// </summary>
        public Tuple<SFCallEvents, CallState> last() { lock (this) { return m_hlstCallEvents.LastOrDefault(); } }
        /// <summary>
        /// Online only while the most recent SF event is SF_ONLINE, so an SF_OFFLINE recorded after
        /// it makes this false again.
        /// </summary>
        public bool isOnline() { lock (this) { return (0 < m_hlstSFEvents.Count) && (SFEvents.SF_ONLINE == m_hlstSFEvents.Last()); } }
    }

    /// <summary>
    /// Shared by every in-process test, together with the single adapter below.
    /// </summary>
    private static readonly Listener ms_hListener = new Listener();
    private static CCiscoImpl ms_hAdapter;

    /// <summary>
    /// The adapter lives on a thread of its own with a message loop, as on the program's UI thread;
    /// the stand-in Communicator is started and has announced itself.
    /// </summary>
    private static CCiscoImpl adapter()
    {
        // Only the first caller creates the adapter; later tests reuse it.
        if (null == ms_hAdapter)
        {
            // Lets the calling thread block until getInstance has returned on the new thread and
            // ms_hAdapter is set.
            ManualResetEvent hCreated = new ManualResetEvent(false);
            Thread hThread = new Thread(() =>
            {
                ms_hAdapter = CCiscoImpl.getInstance(ms_hListener, CHeadSetupStrings.SF_CISCO_ID);
                hCreated.Set();
                // Runs a message loop on the adapter's own thread and blocks there; the thread is
                // a background thread, so it does not keep the test process alive.
                Application.Run();
            }) { IsBackground = true };
            // The apartment state must be set before Start, or it cannot be changed.
            hThread.SetApartmentState(ApartmentState.STA);
            hThread.Start();
            hCreated.WaitOne();
        }
        // Called on every use, not only at creation, so a test that runs after one calling
        // CiscoCommunicatorStub.exit gets a running Communicator again.
        CiscoCommunicatorStub.start();
        Assert.True(waitFor(() => CiscoCommunicatorStub.isAnnounced && ms_hListener.isOnline()));
        return ms_hAdapter;
    }

    /// <summary>
    /// Polls every 50 ms until the condition holds or the deadline passes, then evaluates once
    /// more, so a condition that turns true at the deadline still counts; the default 5 s gives
    /// about 100 polls.
    /// </summary>
    private static bool waitFor(Func<bool> f_hCondition, int f_nSeconds = 5)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(f_nSeconds);
        while (!f_hCondition() && DateTime.Now < hEnd)
        {
            Thread.Sleep(50);
        }
        return f_hCondition();
    }

    private static bool lastCallEventIs(SFCallEvents f_eEvent, CallState f_eState)
    {
        // Tuple equality compares the items, so this matches only when both the event and the
        // state of the latest recorded pair are equal; an earlier matching event does not count.
        return waitFor(() => Tuple.Create(f_eEvent, f_eState).Equals(ms_hListener.last()));
    }

    [Fact]
    public void TheProgramRingsTheHeadsetForACommunicatorCallAndTheHeadsetAnswersMutesEndsAndRedials()
    {
        // A fresh folder per run, named with a GUID in N format (32 hex digits, no hyphens), keeps
        // runs from sharing control or LED files.
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-cisco-" + Guid.NewGuid().ToString("N"));
        string hStrCisco = Path.Combine(hStrHome, "cisco", "control");
        string hStrDevice = Path.Combine(hStrHome, "device", "control");
        string hStrLeds = Path.Combine(hStrHome, "device", "leds");
        string hStrReceived = Path.Combine(hStrHome, "cisco", "received.log");
        Directory.CreateDirectory(Path.GetDirectoryName(hStrCisco));
        Directory.CreateDirectory(Path.GetDirectoryName(hStrDevice));
        // Both control files get their first command before the program starts; later commands are
        // appended to the same files.
        File.WriteAllText(hStrCisco, "start\n");
        File.WriteAllText(hStrDevice, "plug\n");
        Func<string> hLeds = () => File.Exists(hStrLeds) ? File.ReadAllText(hStrLeds) : string.Empty;
        Func<string> hReceived = () => File.Exists(hStrReceived) ? File.ReadAllText(hStrReceived) : string.Empty;
        // Lets the program find the Communicator installed; the key is deleted in the finally
        // block.
        Registry.LocalMachine.CreateSubKey(CSoftPhoneStrings.CIPC_INSTALLED_REGISTRY_KEY).Close();
        using (Process hProgram = AppTests.startProgram(hStrHome, "HSU_CISCO_CONTROL=" + hStrCisco, "HSU_DEVICE_CONTROL=" + hStrDevice, "HSU_DEVICE_LEDS=" + hStrLeds))
        {
            try
            {
                // Fails early if the program exited at startup.
                Assert.False(hProgram.HasExited);
                File.AppendAllText(hStrCisco, "ring 200\n");
                Assert.True(waitFor(() => hLeds().Contains("ring")));
                File.AppendAllText(hStrDevice, "press hook\n");
                // Answering from the headset must reach the Communicator and also switch the LEDs
                // from ring to offhook.
                Assert.True(waitFor(() => hReceived().Contains("2092 accept call") && hLeds().Contains("offhook") && !hLeds().Contains("ring")));
                File.AppendAllText(hStrDevice, "click mute\n");
                Assert.True(waitFor(() => hReceived().Contains("2080 mute on")));
                File.AppendAllText(hStrDevice, "release hook\n");
                // Releasing the hook must both end the call and clear the offhook LED.
                Assert.True(waitFor(() => hReceived().Contains("2077 end call") && !hLeds().Contains("offhook")));

                // A call the far end gives up stops ringing.
                File.AppendAllText(hStrCisco, "ring 201\n");
                Assert.True(waitFor(() => hLeds().Contains("ring")));
                File.AppendAllText(hStrCisco, "end\n");
                Assert.True(waitFor(() => !hLeds().Contains("ring")));

                // Redial from the headset dials the Communicator's last number.
                File.AppendAllText(hStrCisco, "dial 300\nend\n");
                // A fixed pause rather than a polled condition, leaving time for the dial and end
                // to be handled before the headset asks for a redial.
                Thread.Sleep(2000);
                File.AppendAllText(hStrDevice, "click redial\n");
                Assert.True(waitFor(() => hReceived().Contains("2078 redial") && hLeds().Contains("offhook")));
            }
            finally
            {
                // Passing false means no exception if the key is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(CSoftPhoneStrings.CIPC_INSTALLED_REGISTRY_KEY, false);
                // Kill is only attempted on a running process; calling it on one that has exited
                // throws.
                if (!hProgram.HasExited)
                {
                    hProgram.Kill();
                }
            }
        }
    }

    [Fact]
    public void AnIncomingCallRingsUntilTheCommunicatorAnswersAndEndsWhenItGoesOnHook()
    {
        CCiscoImpl hAdapter = adapter();
        CiscoCommunicatorStub.ring("200");
        // A ring from the Communicator is reported as an incoming call in the ringing state.
        Assert.True(lastCallEventIs(SFCallEvents.CALL_INCOMING, CallState.CALL_RINGING_STATE));
        // Ringer off, off hook and speaker on within the adapter's 400 ms wait: answered.
        CiscoCommunicatorStub.connected();
        Assert.True(lastCallEventIs(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, CallState.CALL_ACTIVE_STATE));
        // Mute goes from the adapter to the Communicator and is checked on the Communicator's
        // side.
        Assert.True(hAdapter.muteCall(true));
        Assert.True(waitFor(() => CiscoCommunicatorStub.isMuted));
        CiscoCommunicatorStub.end();
        Assert.True(lastCallEventIs(SFCallEvents.SFCALLEVENT_CALL_ENDED, CallState.CALL_ENDED_STATE));
    }

    [Fact]
    public void ACallWhoseRingerStopsUnansweredIsMissed()
    {
        adapter();
        CiscoCommunicatorStub.ring("201");
        Assert.True(lastCallEventIs(SFCallEvents.CALL_INCOMING, CallState.CALL_RINGING_STATE));
        CiscoCommunicatorStub.end();
        // Ending without connected() first yields CALL_MISSED_STATE, where the answered call in
        // the previous test yields CALL_ENDED_STATE.
        Assert.True(lastCallEventIs(SFCallEvents.SFCALLEVENT_CALL_ENDED, CallState.CALL_MISSED_STATE));
    }

    [Fact]
    public void AnOutgoingCallEndedBeforeItIsAnsweredIsCancelledAndRedialCallsTheNumberAgain()
    {
        CCiscoImpl hAdapter = adapter();
        CiscoCommunicatorStub.dial("300");
        Assert.True(lastCallEventIs(SFCallEvents.CALL_OUTGOING, CallState.CALL_RINGING_STATE));
        CiscoCommunicatorStub.end();
        // An outgoing call ended before it is answered is reported as cancelled, not as ended.
        Assert.True(lastCallEventIs(SFCallEvents.SFCALLEVENT_CALL_CANCELED, CallState.CALL_ENDED_STATE));
        string hStrUser = null;
        // redial takes the user by ref, starting from null, and must produce a new outgoing
        // ringing call.
        Assert.True(hAdapter.redial(ref hStrUser));
        Assert.True(lastCallEventIs(SFCallEvents.CALL_OUTGOING, CallState.CALL_RINGING_STATE));
        CiscoCommunicatorStub.end();
        Assert.True(lastCallEventIs(SFCallEvents.SFCALLEVENT_CALL_CANCELED, CallState.CALL_ENDED_STATE));
    }

    [Fact]
    public void WhenTheCommunicatorExitsTheSoftphoneGoesOfflineAndCommandsFail()
    {
        CCiscoImpl hAdapter = adapter();
        CiscoCommunicatorStub.exit();
        Assert.True(waitFor(() => !ms_hListener.isOnline()));
        string hStrUser = null;
        // Polled because the adapter may not yet have handled the exit; muteCall is then checked
        // only once.
        Assert.True(waitFor(() => !hAdapter.redial(ref hStrUser)));
        Assert.False(hAdapter.muteCall(true));
    }
}
