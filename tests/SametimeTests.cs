using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BririRel;
using Xunit;

/// <summary>
/// Sametime call control, the program started with Sametime installed and the stand-in of the
/// Sametime plug-in window driven by its control file; the hook switch of the simulated headset
/// answers and ends the call.
/// </summary>
public class SametimeTests
{
    // The test's own folder: HOME (Sametime's key in the user's registry store), settings, control files.
    private readonly string m_hStrHome = Path.Combine(Path.GetTempPath(), "hsu-st-" + Guid.NewGuid().ToString("N"));
    private Process m_hProgram;

    private bool waitFor(Func<bool> f_hCondition)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(60);
        while (!f_hCondition() && (DateTime.Now < hEnd) && !m_hProgram.HasExited)
        {
            Thread.Sleep(250);
        }
        return f_hCondition();
    }

    private string read(string f_hStrName)
    {
        string hStrFile = Path.Combine(m_hStrHome, f_hStrName);
        return File.Exists(hStrFile) ? File.ReadAllText(hStrFile) : string.Empty;
    }

    private void send(string f_hStrControl, string f_hStrLines)
    {
        File.AppendAllText(Path.Combine(m_hStrHome, f_hStrControl), f_hStrLines + "\n");
    }

    /// <summary>
    /// Starts the program with the headset plugged ("control.headset", LEDs in "leds"), logs the
    /// plug-in in ("control.sametime", the adapter's "messages"), runs the steps and ends the program.
    /// </summary>
    private void withSametimeLoggedIn(Action f_hSteps)
    {
        Directory.CreateDirectory(Path.Combine(m_hStrHome, ".mono", "registry", "CurrentUser", "software", "ibm", "sametime connect"));
        send("control.headset", "plug");
        File.WriteAllText(Path.Combine(m_hStrHome, "control.sametime"), string.Empty);
        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        hStart.EnvironmentVariables["HOME"] = m_hStrHome;
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = m_hStrHome;
        hStart.EnvironmentVariables["HSU_DEVICE_CONTROL"] = Path.Combine(m_hStrHome, "control.headset");
        hStart.EnvironmentVariables["HSU_DEVICE_LEDS"] = Path.Combine(m_hStrHome, "leds");
        hStart.EnvironmentVariables["SAMETIME_PLUGIN_CONTROL"] = Path.Combine(m_hStrHome, "control.sametime");
        using (m_hProgram = Process.Start(hStart))
        {
            try
            {
                // The stand-in reads the control file once the program has made the messages file.
                Assert.True(waitFor(() => File.Exists(Path.Combine(m_hStrHome, "messages"))), "step 0");
                // The plug-in logs in as soon as the adapter window is there.
                send("control.sametime", "login");
                Assert.True(waitFor(() => read("messages").Contains("PELTEZA_CONNECT")), "step 1");
                f_hSteps();
            }
            finally
            {
                int nExit = 0;
                CCommonUtilities.registerWindowsMessage("exitHeadSetup", ref nExit);
                Module1.PostMessageW((IntPtr)0xFFFF, (uint)nExit, 0, 0);
                if (!m_hProgram.WaitForExit(30000))
                {
                    m_hProgram.Kill();
                }
            }
        }
    }

    [Fact]
    public void ASametimeCallRingsTheHeadsetAndTheHookSwitchAnswersAndEndsIt()
    {
        withSametimeLoggedIn(() =>
        {
            send("control.sametime", "incoming 7");
            Assert.True(waitFor(() => read("leds").Contains("ring")), "step 2");

            send("control.headset", "press hook");
            Assert.True(waitFor(() => read("messages").Contains("PELTEZA_ACCEPT_CALL 7")), "step 3");
            Assert.True(waitFor(() => read("leds").Contains("offhook")), "step 4");

            send("control.headset", "release hook");
            Assert.True(waitFor(() => read("messages").Contains("PELTEZA_END_CALL 7")), "step 5");
            Assert.True(waitFor(() => "" == read("leds").Trim()), "step 6");
        });
    }

    /// <summary>
    /// Sametime cannot hold: a waiting call answered from the headset goes on beside the first one.
    /// When both have ended the headset is idle, and the next call rings and is answered.
    /// </summary>
    [Fact]
    public void AWaitingCallAnsweredWithoutHoldLeavesTheHeadsetIdleOnceBothCallsEnd()
    {
        withSametimeLoggedIn(() =>
        {
            send("control.sametime", "incoming 9");
            Assert.True(waitFor(() => read("leds").Contains("ring")), "step 2");
            send("control.headset", "press hook");
            Assert.True(waitFor(() => !read("leds").Contains("ring")), "step 3");

            send("control.sametime", "incoming 10");
            Assert.True(waitFor(() => read("leds").Contains("ring")), "step 4");
            send("control.headset", "click flash");
            Assert.True(waitFor(() => read("messages").Contains("PELTEZA_ACCEPT_CALL 10")), "step 5");

            send("control.sametime", "wait 1000\nend 9\nwait 1000\nend 10");
            Assert.True(waitFor(() => "" == read("leds").Trim()), "step 6");

            send("control.headset", "release hook");
            send("control.sametime", "incoming 11");
            Assert.True(waitFor(() => read("leds").Contains("ring")), "step 7");
            send("control.headset", "press hook");
            Assert.True(waitFor(() => read("messages").Contains("PELTEZA_ACCEPT_CALL 11")), "step 8");
        });
    }
}
