/*
 * Checks the ShoreTel call path in two ways. The first test creates the ShoreWare Client key under
 * HKLM and starts the program in a child mono process, giving it a data folder, a temp folder and
 * the control, state, device and LED files through environment variables. It then appends commands
 * to the control and device files and polls the state and LED files with AppTests.pump until each
 * expected state shows. The second test builds the adapter in process with a listener that records
 * every event, drives the Communicator class directly, and waits for each step by counting
 * recorded call events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using BririRel;
using DalvoZa;
using SeldeTo;
using STMLControlStub;
using ZaldaLin;
using Xunit;

/// <summary>
/// The ShoreTel adapter over the STML control, with the control and Communicator stand-ins:
/// from the program's start a ShoreTel call rings the simulated USB headset and the headset's
/// buttons reach the control; the adapter's line and call event rules.
/// </summary>
public class ShoreTelTests
{
    /// <summary>
    /// Created under HKLM before the program starts and deleted in the outer finally, which also
    /// runs when the start fails.
    /// </summary>
    private const string SHORETEL_KEY = "SOFTWARE\\Shoreline Teleworks\\ShoreWare Client";

    /// <summary>
    /// Records SF events, call events and held call IDs. getCallCount reports the number of
    /// recorded call events and last returns the newest one, so the test waits for a count and then
    /// inspects that entry.
    /// </summary>
    private class Listener : ISFEventListener
    {
        public readonly List<SFEvents> m_hlstSFEvents = new List<SFEvents>();
        public readonly List<Tuple<SFCallEvents, ICall, CallState>> m_hlstCallEvents = new List<Tuple<SFCallEvents, ICall, CallState>>();
        public readonly List<int> m_hlstHeldCallIDs = new List<int>();

        public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone) { m_hlstSFEvents.Add(f_eSFEvent); }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus) { }
        /// <summary>
        /// The call state is read when the event arrives because the call object is live and
        /// changes later; Item3 keeps the state that event saw.
        /// </summary>
        public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject) { m_hlstCallEvents.Add(Tuple.Create(f_eCallEvent, f_hCallObject, f_hCallObject.getCallState())); }
        public void setDNDStatus(bool f_bDNDStatus) { }
        public bool getDNDStatus() { return false; }
        public void SaveLastHeldCallID(int callId) { m_hlstHeldCallIDs.Add(callId); }
        public int getCallCount() { return m_hlstCallEvents.Count; }

        /// <summary>
        /// Throws when no call event has been recorded, so callers use it only after waiting for a
        /// count.
        /// </summary>
        public Tuple<SFCallEvents, ICall, CallState> last() { return m_hlstCallEvents[m_hlstCallEvents.Count - 1]; }
    }

    /// <summary>
    /// Defaults to 5 seconds; the process test passes longer limits for start-up and ringing.
    /// </summary>
    private static bool pump(Func<bool> f_hCondition, int f_nSeconds = 5)
    {
        return AppTests.pump(f_hCondition, f_nSeconds);
    }

    /// <summary>
    /// Returns empty while the file is missing or when reading throws IOException, as it can while
    /// another process writes the file, so a poll retries on its next pass instead of failing the
    /// test.
    /// </summary>
    private static string read(string f_hStrFile)
    {
        try
        {
            return File.Exists(f_hStrFile) ? File.ReadAllText(f_hStrFile) : string.Empty;
        }
        catch (IOException)
        {
            return string.Empty;
        }
    }

    [Fact]
    public void FromTheStartAShoreTelCallRingsTheHeadsetWhoseButtonsReachTheControl()
    {
        string hStrTemp = Path.Combine(Path.GetTempPath(), "hsu-st-" + Guid.NewGuid().ToString("N"));
        string hStrControl = Path.Combine(hStrTemp, "hsu-shoretel", "control");
        string hStrState = Path.Combine(hStrTemp, "hsu-shoretel", "state");
        string hStrDevice = Path.Combine(hStrTemp, "hsu-device", "control");
        string hStrLeds = Path.Combine(hStrTemp, "hsu-device", "leds");
        Directory.CreateDirectory(Path.GetDirectoryName(hStrControl));
        Directory.CreateDirectory(Path.GetDirectoryName(hStrDevice));
        // Both files are seeded before the program runs, the control file with start and the
        // device file with plug, so each simulated side is set up before the program first reads
        // it.
        File.WriteAllText(hStrControl, "start\n");
        File.WriteAllText(hStrDevice, "plug\n");
        Action<string, string> hWrite = (f, l) => File.AppendAllText(f, l + "\n");
        // On failure the message carries the current state and LED file contents, to show where
        // the flow stopped.
        Action<Func<bool>, int> hExpect = (c, n) => Assert.True(pump(c, n), "state: " + read(hStrState) + "leds: " + read(hStrLeds));

        // CreateSubKey followed by Close leaves an empty key; only its existence matters here.
        Registry.LocalMachine.CreateSubKey(SHORETEL_KEY).Close();
        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(hStrTemp, "home");
        // TMPDIR points the child's temporary paths into the test folder as well.
        hStart.EnvironmentVariables["TMPDIR"] = hStrTemp;
        hStart.EnvironmentVariables["HSU_SHORETEL_CONTROL"] = hStrControl;
        hStart.EnvironmentVariables["HSU_SHORETEL_STATE"] = hStrState;
        hStart.EnvironmentVariables["HSU_DEVICE_CONTROL"] = hStrDevice;
        hStart.EnvironmentVariables["HSU_DEVICE_LEDS"] = hStrLeds;
        try
        {
            using (Process hProgram = Process.Start(hStart))
            {
                try
                {
                    // The program is up once the line it found in service is open to it.
                    hExpect(() => read(hStrState).Contains("inservice running") && File.Exists(hStrLeds) && File.Exists(Path.Combine(hStrTemp, "home", "Fenlanix", "HeadSetup", "Pelteza.dat")), 90);
                    Thread.Sleep(3000);

                    hWrite(hStrControl, "ring 5551234 Alice");
                    hExpect(() => read(hStrLeds).Contains("ring"), 20);
                    hWrite(hStrDevice, "press hook");
                    // An answer counts only when the state shows the incoming call connected and
                    // the ring LED has gone off.
                    hExpect(() => read(hStrState).Contains("in 5551234 connected") && !read(hStrLeds).Contains("ring"), 10);
                    hWrite(hStrDevice, "click mute");
                    hExpect(() => read(hStrState).Contains("connected muted"), 10);
                    hWrite(hStrDevice, "click mute");
                    // Matching "connected" followed by a newline tells the unmuted state apart
                    // from "connected muted".
                    hExpect(() => read(hStrState).Contains("connected\n"), 10);
                    hWrite(hStrDevice, "click flash");
                    // Flash holds the call, seen in both the state and a hold LED; the second
                    // flash resumes it.
                    hExpect(() => read(hStrState).Contains("onhold") && read(hStrLeds).Contains("hold"), 10);
                    hWrite(hStrDevice, "click flash");
                    hExpect(() => read(hStrState).Contains("connected"), 10);
                    hWrite(hStrDevice, "release hook");
                    // After the hook is released no call line may remain in the state, and the LED
                    // file must be blank.
                    hExpect(() => !read(hStrState).Contains("call ") && "" == read(hStrLeds).Trim(), 10);

                    // A call made in the Communicator is the one the headset's redial places again.
                    hWrite(hStrControl, "dial 5550000");
                    hWrite(hStrControl, "accept");
                    hExpect(() => read(hStrState).Contains("out 5550000 connected"), 10);
                    hWrite(hStrControl, "hangup");
                    hExpect(() => !read(hStrState).Contains("call "), 10);
                    hWrite(hStrDevice, "click redial");
                    // Redial passes when the state shows an outgoing call to 5550000 again, in
                    // ringback.
                    hExpect(() => read(hStrState).Contains("out 5550000 ringback"), 10);

                    hWrite(hStrControl, "quit");
                    // After quit the state file must begin with the out-of-service line and the
                    // LEDs must be blank, while the program keeps running.
                    hExpect(() => read(hStrState).StartsWith("line 1 1001 outofservice\n") && "" == read(hStrLeds).Trim(), 10);
                    Assert.False(hProgram.HasExited);
                }
                finally
                {
                    // Kill only a program still running; the outer finally removes the registry
                    // key whichever way this ends.
                    if (!hProgram.HasExited)
                    {
                        hProgram.Kill();
                    }
                }
            }
        }
        finally
        {
            // The false argument makes a missing key no error.
            Registry.LocalMachine.DeleteSubKeyTree(SHORETEL_KEY, false);
        }
    }

    [Fact]
    public void LineAndCallEventsOfTheControlGiveTheListenersEvents()
    {
        // Sets a fresh control path only when none is set, so a value already present in this
        // process is kept.
        if (null == Environment.GetEnvironmentVariable("HSU_SHORETEL_CONTROL"))
        {
            Environment.SetEnvironmentVariable("HSU_SHORETEL_CONTROL", Path.Combine(Path.GetTempPath(), "hsu-st-" + Guid.NewGuid().ToString("N"), "control"));
        }
        Listener hListener = new Listener();
        // On failure lists every SF event and call event type recorded so far.
        Action<Func<bool>> hExpect = c => Assert.True(pump(c), string.Join(" ", hListener.m_hlstSFEvents) + "; " + string.Join(" ", hListener.m_hlstCallEvents.Select(t => t.Item1)));
        CShoretelImpl hAdapter = CShoretelImpl.getInstance(hListener, CHeadSetupStrings.SF_SHORETEL_ID);
        // Out of service, or the Communicator not running: not logged in.
        Assert.True(hAdapter.connect());
        // connect returns true even while offline, yet no SF_ONLINE event is raised.
        Assert.DoesNotContain(SFEvents.SF_ONLINE, hListener.m_hlstSFEvents);
        Assert.False(hAdapter.offHook());

        // Starting the Communicator class brings the line into service, which produces SF_ONLINE.
        CShoreTelCommunicatorStub.start();
        hExpect(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_ONLINE));

        // Rejected while ringing.
        Assert.True(CShoreTelCommunicatorStub.ring("5551234", "Alice"));
        // Each step waits for an exact count of call events, so an extra or missing event shows up
        // as a timeout or a wrong type.
        hExpect(() => 1 == hListener.m_hlstCallEvents.Count);
        Assert.Equal(SFCallEvents.CALL_INCOMING, hListener.last().Item1);
        Assert.Equal(CallState.CALL_RINGING_STATE, hListener.last().Item3);
        // The remote user is the caller's name when one is given; with a null name it falls back
        // to the number, as checked for the next call.
        Assert.Equal("Alice", ((ZendeLio.CShoretelCall)hListener.last().Item2).m_hStrRemoteUser);
        // Mute is refused while the call is only ringing.
        Assert.False(hAdapter.muteCall(true));
        Assert.True(hListener.last().Item2.rejectCall());
        hExpect(() => 2 == hListener.m_hlstCallEvents.Count);
        Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_REJECTED, hListener.last().Item1);

        // Answered, muted, held, resumed still muted, then ended by the far party.
        CShoreTelCommunicatorStub.ring("5551234", null);
        hExpect(() => 3 == hListener.m_hlstCallEvents.Count);
        ICall hCall = hListener.last().Item2;
        Assert.Equal("5551234", ((ZendeLio.CShoretelCall)hCall).m_hStrRemoteUser);
        Assert.True(hCall.acceptCall());
        hExpect(() => 4 == hListener.m_hlstCallEvents.Count);
        Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, hListener.last().Item1);
        Assert.True(hAdapter.muteCall(true));
        Assert.True(hAdapter.getMuteStatus());
        Assert.True(hCall.holdCall());
        hExpect(() => 5 == hListener.m_hlstCallEvents.Count);
        Assert.Equal(SFCallEvents.CALL_HOLD, hListener.last().Item1);
        // Holding passes the call's ShoreTel ID to SaveLastHeldCallID exactly once.
        Assert.Equal(new List<int> { ((ZendeLio.CShoretelCall)hCall).getShoretelCallID() }, hListener.m_hlstHeldCallIDs);
        Assert.True(hCall.resumeCall());
        hExpect(() => 6 == hListener.m_hlstCallEvents.Count);
        // The mute set before hold is still on after resume; Single also requires the Communicator
        // to hold exactly one call.
        Assert.True(CShoreTelCommunicatorStub.calls.Single().m_boMuted);
        // drop(0) ends the call from the far side; afterwards the adapter reports mute off.
        CShoreTelCommunicatorStub.drop(0);
        hExpect(() => 7 == hListener.m_hlstCallEvents.Count);
        Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_ENDED, hListener.last().Item1);
        Assert.False(hAdapter.getMuteStatus());

        // Off hook gives an outgoing call; given up before an answer, it is cancelled.
        Assert.True(hAdapter.offHook());
        hExpect(() => 8 == hListener.m_hlstCallEvents.Count);
        Assert.Equal(SFCallEvents.CALL_OUTGOING, hListener.last().Item1);
        // getCallDirection returns an SFCallEvents value, CALL_OUTGOING for a call started off
        // hook.
        Assert.Equal(SFCallEvents.CALL_OUTGOING, hListener.last().Item2.getCallDirection());
        Assert.True(hListener.last().Item2.endCall());
        hExpect(() => 9 == hListener.m_hlstCallEvents.Count);
        // Ended before an answer, the outgoing call reports CANCELED rather than ENDED.
        Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_CANCELED, hListener.last().Item1);

        // The line leaving service ends the calls and logs the softphone out.
        CShoreTelCommunicatorStub.ring("5551234", null);
        // This ringing call is left open, so quit must end it.
        hExpect(() => 10 == hListener.m_hlstCallEvents.Count);
        CShoreTelCommunicatorStub.quit();
        // quit takes the line out of service: SF_OFFLINE arrives, the open call's last event is
        // ENDED and the static connected status turns false.
        hExpect(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_OFFLINE));
        Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_ENDED, hListener.last().Item1);
        Assert.False(CShoretelImpl.getSFConnectedStatus());
    }
}
