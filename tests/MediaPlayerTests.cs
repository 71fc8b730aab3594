using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Microsoft.Win32;
using ZaldaLin;
using ZalveLin;
using Xunit;

/// <summary>
/// Media players paused during a call and resumed after, through CAppManager's state changes
/// with the stand-in iTunes (stubs/iTunes) and WMP helper (stubs/wmp) and processes named iTunes and
/// wmplayer; then the rules: "pause media" off pauses nothing, a player not running is left alone,
/// nothing is resumed that the app did not pause.
/// </summary>
public class MediaPlayerTests : IDisposable
{
    private const string ITUNES_KEY = "SOFTWARE\\Apple Computer, Inc.\\iTunes";
    private static readonly BindingFlags INSTANCE = BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly List<Process> m_hlstPlayers = new List<Process>();
    private readonly CAppManager m_hApp = (CAppManager)FormatterServices.GetUninitializedObject(typeof(CAppManager));
    private readonly CAppPDSData m_hPDSData = (CAppPDSData)FormatterServices.GetUninitializedObject(typeof(CAppPDSData));
    private readonly FieldInfo m_hUIManagerField = typeof(CUIManager).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static);
    private readonly object m_hUIManager;
    private readonly Process m_hHelper;

    public MediaPlayerTests()
    {
        Registry.LocalMachine.CreateSubKey(ITUNES_KEY).Close();
        foreach (string hStrPlayer in new[] { "itunes-standin", "wmp-standin" })
        {
            string hStrFolder = Path.Combine(Path.GetTempPath(), hStrPlayer);
            Directory.CreateDirectory(hStrFolder);
            File.Delete(Path.Combine(hStrFolder, "log"));
            File.WriteAllText(Path.Combine(hStrFolder, "state"), "playing\n");
        }
        // The app starts the helper from its own folder; here the runner is the program, so the
        // test starts it, and the app finds it running by its name.
        m_hHelper = Process.Start(new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(typeof(CAppManager).Assembly.Location), "Media Interface", "RemotingWithWMP.exe")) { UseShellExecute = false });
        string hStrWindow = Path.Combine(Path.GetTempPath(), "user32stub-windows", "RemotingWithWMP");
        Assert.True(wait(() => File.Exists(hStrWindow) && File.ReadAllText(hStrWindow).Trim() == (0x40000000L + m_hHelper.Id).ToString()));
        m_hUIManager = m_hUIManagerField.GetValue(null);
        m_hPDSData.m_boPauseMedia = true;
        m_hPDSData.m_hStrLanguage = CAppLanguages.ENGLISH_LANGUAGE;
        typeof(CAppManager).GetField("m_hPDSData", INSTANCE).SetValue(m_hApp, m_hPDSData);
        typeof(CAppManager).GetField("m_hLogManager", INSTANCE).SetValue(m_hApp, new RalteRia.CLogManager("AMLog"));
        typeof(CAppManager).GetField("m_boHSConnected", INSTANCE).SetValue(m_hApp, true);
        // As the app's start does with the players its configuration names.
        VelveMex.CMediaPlayerManager.getInstance().updateMediaPlayerList(new List<string> { CFeatureStrings.FEATURE_STRING_MEDIA_PLAYER_ITUNES, CFeatureStrings.FEATURE_STRING_MEDIA_PLAYER_WMP });
    }

    public void Dispose()
    {
        setState(AppState.APPSTATE_IDLE);
        foreach (Process hPlayer in m_hlstPlayers)
        {
            hPlayer.Kill();
            hPlayer.WaitForExit(5000);
        }
        m_hHelper.Kill();
        m_hHelper.WaitForExit(5000);
        m_hUIManagerField.SetValue(null, m_hUIManager);
        Registry.LocalMachine.DeleteSubKeyTree(ITUNES_KEY, false);
    }

    /// <summary>
    /// A process with the player's name (a copy of tail) that ends with this test run at the latest.
    /// </summary>
    private void run(string f_hStrName)
    {
        string hStrExe = Path.Combine(Path.GetTempPath(), f_hStrName);
        if (!File.Exists(hStrExe))
        {
            File.Copy("/usr/bin/tail", hStrExe);
        }
        Process hPlayer = Process.Start(new ProcessStartInfo(hStrExe, "-f /dev/null --pid=" + Process.GetCurrentProcess().Id) { UseShellExecute = false });
        m_hlstPlayers.Add(hPlayer);
        Assert.True(wait(() => Process.GetProcessesByName(f_hStrName).Any(p => p.Id == hPlayer.Id)));
    }

    private void setState(AppState f_eState)
    {
        typeof(CAppManager).GetMethod("setApplicationState", INSTANCE).Invoke(m_hApp, new object[] { f_eState });
    }

    private static string read(string f_hStrPlayer, string f_hStrFile)
    {
        string hStrFile = Path.Combine(Path.GetTempPath(), f_hStrPlayer, f_hStrFile);
        return File.Exists(hStrFile) ? File.ReadAllText(hStrFile).Replace("\n", " ").Trim() : "";
    }

    private static bool wait(Func<bool> f_hCondition)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(10);
        while (!f_hCondition() && DateTime.Now < hEnd)
        {
            Thread.Sleep(50);
        }
        return f_hCondition();
    }

    [Fact]
    public void ACallPausesBothPlayingPlayersAndTheEndOfTheCallResumesThem()
    {
        run("iTunes");
        run("wmplayer");
        setState(AppState.APPSTATE_RINGING);
        Assert.True(wait(() => "paused" == read("wmp-standin", "state")), read("wmp-standin", "log"));
        Assert.Equal("paused", read("itunes-standin", "state"));
        setState(AppState.APPSTATE_ACTIVE);
        setState(AppState.APPSTATE_IDLE);
        Assert.True(wait(() => "pause play" == read("wmp-standin", "log")), read("wmp-standin", "log"));
        Assert.Equal("pause play", read("itunes-standin", "log"));
        Assert.Equal("playing", read("wmp-standin", "state") + read("itunes-standin", "state").Replace("playing", ""));
    }

    [Fact]
    public void WithPauseMediaOffNothingIsPaused()
    {
        run("iTunes");
        run("wmplayer");
        m_hPDSData.m_boPauseMedia = false;
        setState(AppState.APPSTATE_RINGING);
        setState(AppState.APPSTATE_IDLE);
        Thread.Sleep(500);
        Assert.Equal("playing playing", read("itunes-standin", "state") + " " + read("wmp-standin", "state"));
        Assert.Equal("", read("itunes-standin", "log") + read("wmp-standin", "log"));
    }

    [Fact]
    public void APlayerNotRunningIsLeftAlone()
    {
        run("wmplayer");
        setState(AppState.APPSTATE_RINGING);
        Assert.True(wait(() => "paused" == read("wmp-standin", "state")));
        Assert.Equal("playing", read("itunes-standin", "state"));
        setState(AppState.APPSTATE_IDLE);
        Assert.True(wait(() => "pause play" == read("wmp-standin", "log")));
        Assert.Equal("", read("itunes-standin", "log"));
    }

    [Fact]
    public void NothingIsResumedThatTheAppDidNotPause()
    {
        run("iTunes");
        run("wmplayer");
        setState(AppState.APPSTATE_RINGING);
        setState(AppState.APPSTATE_IDLE);
        Assert.True(wait(() => "pause play" == read("wmp-standin", "log")));
        // The user pauses both after the call; the app's next idle state resumes neither.
        File.WriteAllText(Path.Combine(Path.GetTempPath(), "itunes-standin", "state"), "paused\n");
        File.WriteAllText(Path.Combine(Path.GetTempPath(), "wmp-standin", "state"), "paused\n");
        setState(AppState.APPSTATE_IDLE);
        // A call while they are paused pauses nothing, and its end resumes nothing.
        setState(AppState.APPSTATE_RINGING);
        setState(AppState.APPSTATE_IDLE);
        Thread.Sleep(500);
        Assert.Equal("paused paused", read("itunes-standin", "state") + " " + read("wmp-standin", "state"));
        Assert.Equal("pause play", read("itunes-standin", "log"));
        Assert.Equal("pause play", read("wmp-standin", "log"));
    }
}
