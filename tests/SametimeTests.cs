using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BririRel;
using Xunit;

/// <summary>
/// J12: Sametime call control, the program started with Sametime installed and the stand-in of the
/// Sametime plug-in window driven by its control file; the hook switch of the simulated headset
/// answers and ends the call.
/// </summary>
public class SametimeTests
{
    private static bool waitFor(Func<bool> f_hCondition, Process f_hProgram)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(60);
        while (!f_hCondition() && (DateTime.Now < hEnd) && !f_hProgram.HasExited)
        {
            Thread.Sleep(250);
        }
        return f_hCondition();
    }

    private static string read(string f_hStrFile)
    {
        return File.Exists(f_hStrFile) ? File.ReadAllText(f_hStrFile) : string.Empty;
    }

    [Fact]
    public void ASametimeCallRingsTheHeadsetAndTheHookSwitchAnswersAndEndsIt()
    {
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-st-" + Guid.NewGuid().ToString("N"));
        // Sametime is installed: its key in the user's registry store, which Mono keeps under HOME.
        Directory.CreateDirectory(Path.Combine(hStrHome, ".mono", "registry", "CurrentUser", "software", "ibm", "sametime connect"));
        string hStrPlugin = Path.Combine(hStrHome, "control.sametime");
        string hStrHeadset = Path.Combine(hStrHome, "control.headset");
        string hStrLeds = Path.Combine(hStrHome, "leds");
        string hStrMessages = Path.Combine(hStrHome, "messages");
        File.WriteAllText(hStrHeadset, "plug\n");
        File.WriteAllText(hStrPlugin, string.Empty);
        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        hStart.EnvironmentVariables["HOME"] = hStrHome;
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = hStrHome;
        hStart.EnvironmentVariables["HSU_DEVICE_CONTROL"] = hStrHeadset;
        hStart.EnvironmentVariables["HSU_DEVICE_LEDS"] = hStrLeds;
        hStart.EnvironmentVariables["SAMETIME_PLUGIN_CONTROL"] = hStrPlugin;
        using (Process hProgram = Process.Start(hStart))
        {
            try
            {
                // The stand-in reads the control file once the program has made the messages file.
                Assert.True(waitFor(() => File.Exists(hStrMessages), hProgram), "step 0");
                // The plug-in logs in as soon as the adapter window is there.
                File.AppendAllText(hStrPlugin, "login\n");
                Assert.True(waitFor(() => read(hStrMessages).Contains("PELTEZA_CONNECT"), hProgram), "step 1");

                File.AppendAllText(hStrPlugin, "incoming 7\n");
                Assert.True(waitFor(() => read(hStrLeds).Contains("ring"), hProgram), "step 2");

                File.AppendAllText(hStrHeadset, "press hook\n");
                Assert.True(waitFor(() => read(hStrMessages).Contains("PELTEZA_ACCEPT_CALL 7"), hProgram), "step 3");
                Assert.True(waitFor(() => read(hStrLeds).Contains("offhook"), hProgram), "step 4");

                File.AppendAllText(hStrHeadset, "release hook\n");
                Assert.True(waitFor(() => read(hStrMessages).Contains("PELTEZA_END_CALL 7"), hProgram), "step 5");
                Assert.True(waitFor(() => "" == read(hStrLeds).Trim(), hProgram), "step 6");
            }
            finally
            {
                int nExit = 0;
                CCommonUtilities.registerWindowsMessage("exitHeadSetup", ref nExit);
                Module1.PostMessageW((IntPtr)0xFFFF, (uint)nExit, 0, 0);
                if (!hProgram.WaitForExit(30000))
                {
                    hProgram.Kill();
                }
            }
        }
    }
}
