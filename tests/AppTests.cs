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
/// The program starts with its main window and ends on the registered exit message;
/// the kept language is used at start and the tray menu's is kept; power and session events reach
/// their handlers, and the program ends with the About box open.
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
    /// environment variables) and waits until it has started.
    /// </summary>
    internal static Process startProgram(string f_hStrHome, params string[] f_hStrVariables)
    {
        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = f_hStrHome;
        hStart.EnvironmentVariables["HSU_DEVICE_CONTROL"] = Path.Combine(f_hStrHome, "control");
        foreach (string hStrVariable in f_hStrVariables)
        {
            hStart.EnvironmentVariables[hStrVariable.Substring(0, hStrVariable.IndexOf('='))] = hStrVariable.Substring(hStrVariable.IndexOf('=') + 1);
        }
        Process hProgram = Process.Start(hStart);
        waitForStart(hProgram.Id, () => hProgram.HasExited);
        return hProgram;
    }

    /// <summary>
    /// Waits until the program of the given process has announced its start twice: when the SDK
    /// window is created and when the main window has loaded.
    /// </summary>
    private static void waitForStart(int f_nProcessId, Func<bool> f_hEnded)
    {
        string hStrBroadcasts = Path.Combine(Path.GetTempPath(), "user32stub-broadcast.log");
        string hStrStarted = f_nProcessId + " " + messageId("PeltezaSFSDK_HSU_StartedMesg") + " ";
        DateTime hDeadline = DateTime.Now.AddSeconds(90);
        while ((!File.Exists(hStrBroadcasts) || (2 > File.ReadAllLines(hStrBroadcasts).Count(hLine => hLine.StartsWith(hStrStarted)))) && (DateTime.Now < hDeadline) && !f_hEnded())
        {
            Thread.Sleep(500);
        }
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

    private static ToolStripMenuItem menuItem(frmCallControlAppUI f_hForm, string f_hStrName)
    {
        return (ToolStripMenuItem)typeof(frmCallControlAppUI).GetField(f_hStrName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f_hForm);
    }

    [Fact]
    public void TheKeptLanguageIsUsedAtStartTheTrayMenuLanguageIsKeptAndSessionEndEndsTheProgramWithTheAboutBoxOpen()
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
        // An earlier run kept German.
        string hStrPDSFile = Path.Combine(hStrHome, "Fenlanix", "HeadSetup", "Pelteza.dat");
        Directory.CreateDirectory(Path.GetDirectoryName(hStrPDSFile));
        File.WriteAllText(hStrPDSFile, "<PelteZaApp><Language>de</Language></PelteZaApp>");
        UsbHeadsetStub.plug();
        Exception hError = null;
        // The program's own Main, its loop on a thread of its own.
        Thread hUIThread = new Thread(() =>
        {
            try
            {
                typeof(CAppManager).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-nofade" } });
            }
            catch (Exception hException)
            {
                hError = hException;
            }
        }) { IsBackground = true };
        hUIThread.SetApartmentState(ApartmentState.STA);
        hUIThread.Start();
        waitForStart(Process.GetCurrentProcess().Id, () => !hUIThread.IsAlive);
        CAppManager hApp = CAppManager.getInstance(true);
        frmCallControlAppUI hForm = hApp.getUIManager().m_hfrmApplicationUI;
        string hStrLanguage = null;
        bool boGermanChecked = false;
        bool boAboutOpen = false;
        string[] hStrTabs = null;
        hForm.Invoke((Action)(() =>
        {
            hApp.getUIManager().getCurrentLanguage(ref hStrLanguage);
            boGermanChecked = menuItem(hForm, "m_htlStrpMnuItmGerman").Checked;
            hStrTabs = hForm.Controls.OfType<TabControl>().SelectMany(t => t.TabPages.Cast<TabPage>()).Select(p => p.Text).ToArray();
            menuItem(hForm, "m_htlStrpMnuItmFrench").PerformClick();
            Module1.PostMessageW(hForm.Handle, 0x218, 4, 0);
            Module1.PostMessageW(hForm.Handle, 0x218, 7, 0);
        }));
        // The About box from the tray menu is open (its loop runs) when the session ends.
        hForm.BeginInvoke((Action)(() => menuItem(hForm, "m_htlStrpMenuItmAbout").PerformClick()));
        hForm.BeginInvoke((Action)(() =>
        {
            boAboutOpen = Application.OpenForms.OfType<frmAldeZaCallAbout>().Any(f => f.Visible);
            hApp.OnSessionEnding(null, new SessionEndingEventArgs(SessionEndReasons.Logoff));
        }));
        bool boEnded = hUIThread.Join(60000);
        UsbHeadsetStub.unplug();
        Assert.Null(hError);
        Assert.True(boEnded);
        Assert.Equal(ZaldaLin.CAppLanguages.GERMAN_LANGUAGE, hStrLanguage);
        Assert.True(boGermanChecked);
        Assert.True(boAboutOpen);
        Assert.Equal(new[] { "Status", "Settings", "Updates" }, hStrTabs.Take(3));
        string hStrPDS = File.ReadAllText(hStrPDSFile);
        Assert.Contains("<Name>Fenlanix USB-DHSG</Name>", hStrPDS);
        Assert.Contains("<Language>fr</Language>", hStrPDS);
    }
}
