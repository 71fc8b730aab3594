/*
 * Tests the Galdevia adapter in two ways. In process, withAdapter logs TapiStub in, builds the
 * adapter on an STA thread and records its events in a Listener. End to end, the program runs
 * under mono with its own HOME, XDG_DATA_HOME and TMPDIR, and is driven through control files; the
 * test reads its LED file, its request log and its broadcast log. TapiStub's static line state and
 * the adapter's static ms_hActiveInstance are shared between runs, so each withAdapter run resets
 * them when it ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AlbeLor;
using BririRel;
using SeldeTo;
using ZaldaLin;
using Xunit;

/// <summary>
/// The "Galdevia" IP softphone adapter over TAPI, with the tapi32 stand-in (stubs/tapi) and the
/// USB headset stand-in.
/// </summary>
public class TapiTests
{
    /// <summary>
    /// Records every softphone event, and each call event together with the call's state read when
    /// the event arrives, because the same ICall object changes state afterwards.
    /// </summary>
    private class Listener : ISFEventListener
    {
        public readonly List<SFEvents> m_hlstSFEvents = new List<SFEvents>();
        public readonly List<Tuple<SFCallEvents, ICall, CallState>> m_hlstCallEvents = new List<Tuple<SFCallEvents, ICall, CallState>>();

        public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone) { m_hlstSFEvents.Add(f_eSFEvent); }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus) { }
        /// <summary>
        /// An event without a call object is recorded with CALL_STATE_NONE instead of throwing.
        /// </summary>
        public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject) { m_hlstCallEvents.Add(Tuple.Create(f_eCallEvent, f_hCallObject, null == f_hCallObject ? CallState.CALL_STATE_NONE : f_hCallObject.getCallState())); }
        public void setDNDStatus(bool f_bDNDStatus) { }
        public bool getDNDStatus() { return false; }
        public void SaveLastHeldCallID(int callId) { }
        /// <summary>
        /// Counts the call events recorded so far, not the calls that are live.
        /// </summary>
        public int getCallCount() { return m_hlstCallEvents.Count; }

        /// <summary>
        /// On an empty list this returns a tuple with event value 0 and a null call, so a pump
        /// condition can read Item1 before any event has arrived.
        /// </summary>
        public Tuple<SFCallEvents, ICall, CallState> last() { return (0 == m_hlstCallEvents.Count) ? Tuple.Create((SFCallEvents)0, (ICall)null, CallState.CALL_STATE_NONE) : m_hlstCallEvents[m_hlstCallEvents.Count - 1]; }
    }

    /// <summary>
    /// Polls through AppTests.pump with a limit of 10, the same argument UpdateTests' waitFor
    /// passes as seconds.
    /// </summary>
    private static bool pump(Func<bool> f_hCondition)
    {
        return AppTests.pump(f_hCondition, 10);
    }

    /// <summary>
    /// Runs the body on a thread of its own with a new adapter logged in to the stand-in's line, then
    /// disposes the adapter and waits for its login thread to shut TAPI down.
    /// </summary>
    private static void withAdapter(Action<CGaldeviaImpl, Listener> f_hBody)
    {
        // An assertion that fails on the worker thread would not fail the test, so the exception
        // is kept here and rethrown after the join.
        Exception hError = null;
        Thread hThread = new Thread(() =>
        {
            Listener hListener = new Listener();
            // The line is logged in before getInstance, so the adapter finds it and reports
            // SF_ONLINE, which is the first thing the body waits for.
            TapiStub.login();
            CGaldeviaImpl hAdapter = CGaldeviaImpl.getInstance(hListener, CHeadSetupStrings.SF_GALDEVIA_ID);
            try
            {
                Assert.True(pump(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_ONLINE)));
                f_hBody(hAdapter, hListener);
            }
            catch (Exception hException)
            {
                hError = hException;
            }
            finally
            {
                hAdapter.Dispose();
                // Clears the static ms_hActiveInstance field by reflection, so the next
                // getInstance call does not find this disposed adapter.
                typeof(CGaldeviaImpl).GetField("ms_hActiveInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                // Waits for the adapter's login thread to close its line applications; the result
                // is not asserted, so a slow shutdown does not fail the test.
                pump(() => 0 == TapiStub.lineAppCount);
            }
        });
        // The worker runs as STA, the apartment that Windows Forms code expects.
        hThread.SetApartmentState(ApartmentState.STA);
        hThread.Start();
        // A body that hangs fails the test after 60 seconds instead of blocking the run.
        Assert.True(hThread.Join(60000));
        if (null != hError)
        {
            // The original exception is kept as the inner exception, so its message and stack
            // trace are not lost.
            throw new Exception("On the adapter's thread", hError);
        }
    }

    /// <summary>
    /// The sharing flags let the file be read while the program still holds it open for writing. An
    /// IOException gives an empty string, which every caller's condition treats as not yet.
    /// </summary>
    private static string readShared(string f_hStrFile)
    {
        try
        {
            using (FileStream hStream = new FileStream(f_hStrFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                return new StreamReader(hStream).ReadToEnd();
            }
        }
        catch (IOException)
        {
            return string.Empty;
        }
    }

    /// <summary>Waits until the step's result shows, or fails with the step's name.</summary>
    private static void waitFor(string f_hStrStep, Func<bool> f_hCondition, int f_nSeconds)
    {
        // Checks every 200 ms until the deadline, then checks once more so that the assertion
        // fails with the step's name.
        DateTime hEnd = DateTime.Now.AddSeconds(f_nSeconds);
        while (!f_hCondition() && DateTime.Now < hEnd)
        {
            Thread.Sleep(200);
        }
        Assert.True(f_hCondition(), f_hStrStep);
    }

    [Fact]
    public void FromTheProgramsStartAGaldeviaCallRingsTheHeadsetAndTheHeadsetAnswersHoldsEndsAndRedials()
    {
        // A new GUID per run keeps parallel or earlier runs from sharing files.
        string hStrRoot = Path.Combine(Path.GetTempPath(), "hsu-tapi-" + Guid.NewGuid().ToString("N"));
        string hStrTemp = Path.Combine(hStrRoot, "tmp");
        // Installed: the softphone's key in the program's own registry store (under HOME).
        Directory.CreateDirectory(Path.Combine(hStrRoot, ".mono", "registry", "CurrentUser", "software", "galdevia", "galdevia communicator", "settings"));
        Directory.CreateDirectory(Path.Combine(hStrTemp, "hsu-device"));
        Directory.CreateDirectory(Path.Combine(hStrTemp, "hsu-tapi"));
        string hStrHeadset = Path.Combine(hStrTemp, "hsu-device", "control");
        string hStrLeds = Path.Combine(hStrTemp, "hsu-device", "leds");
        string hStrSoftphone = Path.Combine(hStrTemp, "hsu-tapi", "control");
        string hStrRequests = Path.Combine(hStrTemp, "hsu-tapi", "requests");
        string hStrBroadcasts = Path.Combine(hStrTemp, "user32stub-broadcast.log");
        // The headset starts out plugged in.
        File.WriteAllText(hStrHeadset, "plug\n");
        File.WriteAllText(hStrSoftphone, string.Empty);
        File.WriteAllText(hStrBroadcasts, string.Empty);

        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        hStart.EnvironmentVariables["HOME"] = hStrRoot;
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = hStrRoot;
        hStart.EnvironmentVariables["TMPDIR"] = hStrTemp;
        // With these variables removed, the program uses the control files under TMPDIR, where the
        // test has just created them.
        hStart.EnvironmentVariables.Remove("HSU_DEVICE_CONTROL");
        hStart.EnvironmentVariables.Remove("HSU_DEVICE_LEDS");
        hStart.EnvironmentVariables.Remove("HSU_TAPI_CONTROL");
        int nStarted = 0, nExit = 0;
        // Registering the same names gives the ids the program uses, so its broadcasts can be
        // recognised in the log.
        CCommonUtilities.registerWindowsMessage("PeltezaSFSDK_HSU_StartedMesg", ref nStarted);
        CCommonUtilities.registerWindowsMessage("exitHeadSetup", ref nExit);
        using (Process hProgram = Process.Start(hStart))
        {
            try
            {
                // The main window has loaded: the adapter's line is open and its log-in handled.
                string hStrStarted = hProgram.Id + " " + nStarted + " ";
                // Each broadcast line begins with the sender's process id and the message id. The
                // trailing space stops an id such as 49 from matching a longer one such as 491. At
                // least two lines of the started message are needed.
                waitFor("started", () => 2 <= readShared(hStrBroadcasts).Split('\n').Count(hLine => hLine.StartsWith(hStrStarted)), 90);
                // The LED file is split on both spaces and newlines, so each lit LED is one word.
                Func<string, bool> hLedOn = hStrLed => readShared(hStrLeds).Split(' ', '\n').Contains(hStrLed);
                Func<string, bool> hRequested = hStrRequest => readShared(hStrRequests).Split('\n').Contains(hStrRequest);

                File.AppendAllText(hStrSoftphone, "ring 5551234\n");
                waitFor("ring", () => hLedOn("ring"), 10);
                File.AppendAllText(hStrHeadset, "press hook\n");
                waitFor("answer", () => hRequested("answer 5551234") && hLedOn("offhook") && !hLedOn("ring"), 10);
                // The same flash click toggles: the first one holds the call and the second one
                // unholds it.
                File.AppendAllText(hStrHeadset, "click flash\n");
                waitFor("hold", () => hRequested("hold 5551234") && hLedOn("hold"), 10);
                File.AppendAllText(hStrHeadset, "click flash\n");
                waitFor("unhold", () => hRequested("unhold 5551234") && !hLedOn("hold"), 10);
                File.AppendAllText(hStrHeadset, "release hook\n");
                waitFor("drop", () => hRequested("drop 5551234") && !hLedOn("offhook"), 10);

                // A call dialled on the softphone gives the number the headset's redial calls; each
                // call starts once the application has settled after the last one.
                Thread.Sleep(3000);
                File.AppendAllText(hStrSoftphone, "dial 5550100\nwait 1000\npickup\nwait 1000\nhangup\n");
                // Leaves time for the script's two waits of 1000 and its hangup to finish before
                // the redial.
                Thread.Sleep(5000);
                File.AppendAllText(hStrHeadset, "click redial\n");
                waitFor("redial", () => hRequested("makecall 5550100") && hLedOn("offhook"), 10);
            }
            finally
            {
                // Writes an exit broadcast with this process's id and two zero parameters. The
                // program is killed if it has not exited after 30 seconds.
                File.AppendAllText(hStrBroadcasts, Process.GetCurrentProcess().Id + " " + nExit + " 0 0\n");
                if (!hProgram.WaitForExit(30000))
                {
                    hProgram.Kill();
                }
            }
        }
    }

    [Fact]
    public void ACallerWhoGivesUpIsMissedAndOnlyANumberDialledOutIsRedialled()
    {
        withAdapter((hAdapter, hListener) =>
        {
            string hStrRedial = null;
            Assert.True(TapiStub.ring("5551111"));
            Assert.True(pump(() => 1 == hListener.m_hlstCallEvents.Count));
            Assert.Equal(SFCallEvents.CALL_INCOMING, hListener.last().Item1);
            Assert.Equal(CallState.CALL_RINGING, hListener.last().Item3);
            Assert.True(TapiStub.hangup("5551111"));
            Assert.True(pump(() => 2 == hListener.m_hlstCallEvents.Count));
            // A call hung up before it was answered is reported as cancelled and left in the
            // missed state.
            Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_CANCELED, hListener.last().Item1);
            Assert.Equal(CallState.CALL_MISSED_STATE, hListener.last().Item3);

            // Answered, then ended by the caller: ended, and no number to redial.
            Assert.True(TapiStub.ring("5552222"));
            Assert.True(pump(() => 3 == hListener.m_hlstCallEvents.Count));
            Assert.True(hListener.last().Item2.acceptCall());
            Assert.True(pump(() => SFCallEvents.SFCALLEVENT_CALL_ACCEPTED == hListener.last().Item1));
            Assert.True(TapiStub.hangup("5552222"));
            Assert.True(pump(() => SFCallEvents.SFCALLEVENT_CALL_ENDED == hListener.last().Item1));
            Assert.Equal(CallState.CALL_STATE_END, hListener.last().Item3);
            // Redial fails because every call so far was incoming.
            Assert.False(hAdapter.redial(ref hStrRedial));

            // Dialled on the softphone, the adapter only monitors the call; holding and ending it
            // take the call over first.
            Assert.True(TapiStub.dial("5553333"));
            Assert.True(pump(() => SFCallEvents.CALL_OUTGOING == hListener.last().Item1));
            ICall hCall = hListener.last().Item2;
            Assert.True(TapiStub.pickup("5553333"));
            Assert.True(pump(() => SFCallEvents.SFCALLEVENT_CALL_ACCEPTED == hListener.last().Item1));
            Assert.True(hCall.holdCall());
            Assert.True(pump(() => SFCallEvents.CALL_HOLD == hListener.last().Item1));
            Assert.True(hCall.endCall());
            Assert.True(pump(() => SFCallEvents.SFCALLEVENT_CALL_ENDED == hListener.last().Item1));
            // These are exactly the last three requests, so the dial and pickup made on the
            // softphone sent no request from the adapter; only hold and drop went out for that
            // call.
            Assert.Equal(new[] { "answer 5552222", "hold 5553333", "drop 5553333" }, TapiStub.requests.Skip(TapiStub.requests.Length - 3));

            // Redial takes the last number dialled out, 5553333, hands it back through the ref
            // argument and sends makecall.
            Assert.True(hAdapter.redial(ref hStrRedial));
            Assert.Equal("5553333", hStrRedial);
            Assert.Equal("makecall 5553333", TapiStub.requests.Last());
            Assert.True(pump(() => SFCallEvents.CALL_OUTGOING == hListener.last().Item1));
            // Ends the redialled call, so the line is idle before the adapter is disposed.
            Assert.True(hListener.last().Item2.endCall());
        });
    }

    [Fact]
    public void LoggingOutEndsTheCallsAndLoggingInComesBack()
    {
        withAdapter((hAdapter, hListener) =>
        {
            Assert.True(TapiStub.ring("5554444"));
            Assert.True(pump(() => SFCallEvents.CALL_INCOMING == hListener.last().Item1));
            // Logging out while a call rings takes the adapter offline, and the ringing call is
            // reported as cancelled.
            Assert.True(TapiStub.logout());
            Assert.True(pump(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_OFFLINE)));
            Assert.Equal(SFCallEvents.SFCALLEVENT_CALL_CANCELED, hListener.last().Item1);
            // A ring while the line is logged out is refused.
            Assert.False(TapiStub.ring("5555555"));
            Assert.True(TapiStub.login());
            // Last() is checked rather than Contains, because SF_ONLINE is already in the list
            // from the first login.
            Assert.True(pump(() => SFEvents.SF_ONLINE == hListener.m_hlstSFEvents.Last()));
        });
    }
}
