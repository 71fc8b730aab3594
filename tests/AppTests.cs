using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using BririRel;
using Xunit;

/// <summary>
/// J1, J3 and J21: the program starts with its main window and ends on the registered exit message;
/// the tray menu's language is kept; power and session events reach their handlers.
/// </summary>
public class AppTests
{
    /// <summary>
    /// Runs the message loop until the condition holds or the seconds given have passed.
    /// </summary>
    internal static bool pump(Func<bool> f_hCondition, int f_nSeconds)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(f_nSeconds);
        while (DateTime.Now < hEnd)
        {
            Application.DoEvents();
            if (f_hCondition())
            {
                return true;
            }
            Thread.Sleep(10);
        }
        return f_hCondition();
    }

    internal static int messageId(string f_hStrName)
    {
        int nId = 0;
        CCommonUtilities.registerWindowsMessage(f_hStrName, ref nId);
        return nId;
    }

    /// <summary>
    /// Starts the program with its settings under the given folder (and the given NAME=value
    /// environment variables) and waits until it has
    /// announced its start twice: when the SDK window is created and when the main window has loaded.
    /// </summary>
    internal static Process startProgram(string f_hStrHome, params string[] f_hStrVariables)
    {
        string hStrBroadcasts = Path.Combine(Path.GetTempPath(), "user32stub-broadcast.log");
        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = f_hStrHome;
        hStart.EnvironmentVariables["HSU_DEVICE_CONTROL"] = Path.Combine(f_hStrHome, "control");
        foreach (string hStrVariable in f_hStrVariables)
        {
            hStart.EnvironmentVariables[hStrVariable.Substring(0, hStrVariable.IndexOf('='))] = hStrVariable.Substring(hStrVariable.IndexOf('=') + 1);
        }
        Process hProgram = Process.Start(hStart);
        string hStrStarted = hProgram.Id + " " + messageId("PeltezaSFSDK_HSU_StartedMesg") + " ";
        DateTime hDeadline = DateTime.Now.AddSeconds(90);
        while ((!File.Exists(hStrBroadcasts) || (2 > File.ReadAllLines(hStrBroadcasts).Count(hLine => hLine.StartsWith(hStrStarted)))) && (DateTime.Now < hDeadline) && !hProgram.HasExited)
        {
            Thread.Sleep(500);
        }
        return hProgram;
    }

    /// <summary>
    /// Broadcasts the registered exit message, as another program does, and waits for the end.
    /// </summary>
    internal static void endProgram(Process f_hProgram)
    {
        Module1.PostMessageW((IntPtr)0xFFFF, (uint)messageId("exitHeadSetup"), 0, 0);
        bool boEnded = f_hProgram.WaitForExit(30000);
        if (!boEnded)
        {
            // A program left running would hold the test run's output.
            f_hProgram.Kill();
        }
        Assert.True(boEnded);
        Assert.Equal(0, f_hProgram.ExitCode);
    }

    [Fact]
    public void TheProgramStartsAndEndsOnTheExitMessageAnotherProgramBroadcasts()
    {
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-app-" + Guid.NewGuid().ToString("N"));
        // With the headset plugged: its reader and the tray balloon must not hold the end.
        Directory.CreateDirectory(hStrHome);
        File.WriteAllText(Path.Combine(hStrHome, "control"), "plug\n");
        // With one-X installed and not running: the adapter's polling must not hold the end either.
        using (RegistryKey hKey = Registry.LocalMachine.CreateSubKey(OneXTests.ONEX_KEY + @"\Settings"))
        {
            hKey.SetValue("InstallPath", "/opt/onex");
        }
        try
        {
            using (Process hProgram = startProgram(hStrHome))
            {
                Assert.False(hProgram.HasExited);
                Assert.True(File.Exists(Path.Combine(hStrHome, "Fenlanix", "HeadSetup", "Pelteza.dat")));
                endProgram(hProgram);
            }
        }
        finally
        {
            Registry.LocalMachine.DeleteSubKeyTree(OneXTests.ONEX_KEY, false);
        }
    }

    [Fact]
    public void LanguageFromTheTrayMenuAndPowerEventsAreKeptAndSessionEndEndsTheProgram()
    {
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-app-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", hStrHome);
        // In this process the program's folder is the test runner's: it gets the data files the
        // program ships beside it.
        string hStrData = Path.Combine(CCommonUtilities.getApplicationExecutablePath(), "PDS");
        Directory.CreateDirectory(hStrData);
        foreach (string hStrFile in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(CAppManager).Assembly.Location), "PDS")))
        {
            File.Copy(hStrFile, Path.Combine(hStrData, Path.GetFileName(hStrFile)), true);
        }
        UsbHeadsetStub.plug();
        Exception hError = null;
        string[] hStrTabs = null;
        bool boEnded = false;
        Thread hUIThread = new Thread(() =>
        {
            try
            {
                CAppManager hApp = CAppManager.getInstance(true);
                CUIManager hUIManager = hApp.getUIManager();
                frmCallControlAppUI hForm = new frmCallControlAppUI(hUIManager, false, false);
                hUIManager.m_hfrmApplicationUI = hForm;
                System.Windows.Forms.Timer hSteps = new System.Windows.Forms.Timer { Interval = 3000 };
                int nStep = 0;
                hSteps.Tick += (s, e) =>
                {
                    if (0 == nStep++)
                    {
                        hStrTabs = hForm.Controls.OfType<TabControl>().SelectMany(t => t.TabPages.Cast<TabPage>()).Select(p => p.Text).ToArray();
                        ((ToolStripMenuItem)typeof(frmCallControlAppUI).GetField("m_htlStrpMnuItmGerman", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(hForm)).PerformClick();
                        Module1.PostMessageW(hForm.Handle, 0x218, 4, 0);
                        Module1.PostMessageW(hForm.Handle, 0x218, 7, 0);
                    }
                    else
                    {
                        hSteps.Stop();
                        hApp.OnSessionEnding(null, new SessionEndingEventArgs(SessionEndReasons.Logoff));
                    }
                };
                hForm.Shown += (s, e) => hSteps.Start();
                Application.Run(hForm);
                boEnded = true;
                hForm.Dispose();
                hUIManager.m_hfrmApplicationUI = null;
                hApp.Dispose();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception hException)
            {
                hError = hException;
            }
        });
        hUIThread.SetApartmentState(ApartmentState.STA);
        hUIThread.Start();
        Assert.True(hUIThread.Join(120000));
        UsbHeadsetStub.unplug();
        Assert.Null(hError);
        Assert.True(boEnded);
        Assert.Equal(new[] { "Status", "Settings", "Updates" }, hStrTabs.Take(3));
        string hStrPDS = File.ReadAllText(Path.Combine(hStrHome, "Fenlanix", "HeadSetup", "Pelteza.dat"));
        Assert.Contains("<Name>Fenlanix USB-DHSG</Name>", hStrPDS);
        Assert.Contains("<Language>de</Language>", hStrPDS);
    }
}
