using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using GalsaZo;
using Microsoft.Win32;
using NordeTra;
using NorreTro;
using UpdateServerStandIn;
using Xunit;
using ZaldaLin;

/// <summary>
/// Software update through GalsaZo.CHSUUpdate, the update service and the watchdog against the stand-ins: the
/// automatic check offers a newer version and its download runs the setup with the built arguments; the manual check says
/// no update, or a network error when the server is down; the version-info dialog lists the program; the service runs a
/// pending setup and the watchdog relaunches the program. Rules: version comparison, where the setup and release note
/// come from and go, download failure.
/// </summary>
public class UpdateTests : IDisposable
{
    private static readonly int ms_nPort = freePort();
    private static readonly string ms_hStrBin = AppDomain.CurrentDomain.BaseDirectory;
    private static readonly string ms_hStrSite = Path.GetFullPath(Path.Combine(ms_hStrBin, "../../../../stubs/updateserver/site"));
    private readonly string m_hStrStore = Path.Combine(Path.GetTempPath(), "hsu-registry-" + Guid.NewGuid().ToString("N"));
    private readonly string m_hStrOldStore;
    private readonly string m_hStrSetupLog = Path.Combine(Path.GetTempPath(), "PelteZa_setup.log");
    private readonly Listener m_hListener = new Listener();
    private CUpdateServer m_hServer;
    private CHSUUpdate m_hUpdate;

    /// <summary>An installation in a registry of its own (Mono's store): version 2.2.7.0, the update URL of the
    /// server stand-in, the update service installed and stopped.</summary>
    public UpdateTests()
    {
        m_hStrOldStore = useRegistryStore(m_hStrStore);
        setConfig(CAppUpdateStrings.HSU_REGNAME_HSU_UPDATE_URL, string.Format("http://localhost:{0}/update/$File/", ms_nPort),
                  CAppUpdateStrings.HSU_REGNAME_CURRENT_VERSION, "2.2.7.0", CAppUpdateStrings.HSU_REGNAME_INSTALLED_LANGUAGE, "1033",
                  CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY, "010000", CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED, "00",
                  CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR, "00");
        using (RegistryKey hKey = Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\EvlaVan"))
            hKey.SetValue("ImagePath", Path.Combine(ms_hStrBin, "EvlaVan.exe"));
        File.Delete(m_hStrSetupLog);
        forgetUpdateURL();
    }

    public void Dispose()
    {
        try
        {
            m_hUpdate?.Dispose();
            m_hServer?.Dispose();
            stopService();
        }
        finally
        {
            foreach (string hStrFile in new[] { CAppUpdateStrings.HSU_UPDATE_INFO_XML, "ReleaseNote.rtf", CAppUpdateStrings.HSU_SETUP_FILENAME })
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Fenlanix/HSU/" + hStrFile);
            File.Delete(m_hStrSetupLog);
            useRegistryStore(m_hStrOldStore);
            Directory.Delete(m_hStrStore, true);
            forgetUpdateURL();
        }
    }

    [Fact]
    public void TheAutomaticCheckOffersANewerVersionAndItsDownloadRunsTheSetupWithTheBuiltArguments()
    {
        startClient();
        m_hUpdate.checkForUpdates(true);
        Assert.True(waitFor(() => m_hListener.has(AUEvents.AU_EVENT_UPDATES_AVAILABLE)), m_hListener.ToString());
        Assert.Equal("2.3.0.0", m_hUpdate.m_hUpdateVersionInfo.getNewHSUVersion());
        Assert.True(waitFor(() => File.Exists(m_hUpdate.m_hUpdateVersionInfo.getReleaseNoteDestnFileName())));
        m_hUpdate.downloadApplicationUpdate();
        // the setup log may already hold a late line of an earlier test's setup run: wait for the expected line
        string hStrExpected = "| /s /L1033 /vLAUNCHATSTART=1 /l*v " + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                              "\\Fenlanix\\HeadSetupUpdateLog.txt" + Environment.NewLine;
        Assert.True(waitFor(() => m_hListener.has(AUEvents.AU_EVENT_SETUP_DOWNLOADED) && setupLog().Contains(hStrExpected)), m_hListener.ToString());
        Assert.True(m_hUpdate.hasUpdateBeenDownloaded());
        Assert.Contains(hStrExpected, File.ReadAllText(m_hStrSetupLog));
    }

    [Fact]
    public void ADownloadLeftUnfinishedIsStartedAgainByTheNextAutomaticCheck()
    {
        // the version file of the check that started the download is still in the update folder
        string hStrFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Fenlanix/HSU/";
        Directory.CreateDirectory(hStrFolder);
        File.Copy(Path.Combine(ms_hStrSite, "update", CAppUpdateStrings.HSU_UPDATE_INFO_XML), hStrFolder + CAppUpdateStrings.HSU_UPDATE_INFO_XML, true);
        setConfig(CAppUpdateStrings.HSU_REGNAME_UPDATE_DOWNLOAD_STATUS, CAppUpdateStrings.HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED);
        startClient();
        m_hUpdate.checkForUpdates(true);
        Assert.True(waitFor(() => m_hListener.has(AUEvents.AU_EVENT_SETUP_DOWNLOADED)), m_hListener.ToString());
        Assert.Equal("2.3.0.0", m_hUpdate.m_hUpdateVersionInfo.getNewHSUVersion());
    }

    [Fact]
    public void TheManualCheckSaysNoUpdateWhenNotNewerAndNetworkErrorWhenTheServerIsDown()
    {
        setConfig(CAppUpdateStrings.HSU_REGNAME_CURRENT_VERSION, "2.3.0.0");
        startClient();
        m_hUpdate.checkForUpdates(false);
        Assert.True(waitFor(() => m_hListener.has(AUEvents.AU_EVENT_NO_UPDATES_AVAILABLE)), m_hListener.ToString());
        m_hServer.Dispose();
        m_hServer = null;
        m_hUpdate.checkForUpdates(false);
        Assert.True(waitFor(() => m_hListener.has(AUEvents.AU_EVENT_NETWORK_ERROR)), m_hListener.ToString());
    }

    [Fact]
    public void TheVersionInfoDialogListsTheProgram()
    {
        CHSUVersionInfo hInfo = new CHSUVersionInfo(null);
        hInfo.setCurrentHSUVersion("2.2.7.0");
        hInfo.setNewHSUVersion("2.3.0.0");
        // a UI manager of its own: the program's single one is left to the program
        CUIManager hUIManager = (CUIManager)Activator.CreateInstance(typeof(CUIManager), BindingFlags.Instance | BindingFlags.NonPublic, null,
                                                                     new object[] { null, CAppLanguages.ENGLISH_LANGUAGE }, null);
        hUIManager.showSoftwareUpdates(hInfo, new List<RenneNex.CHeadsetInfo>(), false);
        Form hDialog = Application.OpenForms.Cast<Form>().Last(f_hForm => f_hForm is BririRel.FrmHSUVersionInfo);
        string hStrTexts = texts(hDialog);
        hDialog.Close();
        Assert.Contains("|" + CHeadSetupStrings.PELTEZA_APP_TITLE + "|", hStrTexts);
        Assert.Contains("|2.2.7.0|", hStrTexts);
        Assert.Contains("|2.3.0.0|", hStrTexts);
    }

    [Fact]
    public void TheServiceRunsAPendingSetupAndTheWatchdogRelaunchesTheProgram()
    {
        // Mono has no common program files folder: the service takes its setup from /Fenlanix/.
        string hStrSetup = "/Fenlanix/" + CAppUpdateStrings.HSU_SETUP_FILENAME;
        bool boNewFolder = !Directory.Exists("/Fenlanix");
        Directory.CreateDirectory("/Fenlanix");
        File.Copy(Path.Combine(ms_hStrBin, CAppUpdateStrings.HSU_SETUP_FILENAME), hStrSetup, true);
        // the program the watchdog relaunches is the setup stand-in, which records how it was started
        string hStrDestn = Directory.CreateDirectory(Path.Combine(m_hStrStore, "app")).FullName;
        File.Copy(Path.Combine(ms_hStrBin, CAppUpdateStrings.HSU_SETUP_FILENAME), Path.Combine(hStrDestn, CHeadSetupStrings.PELTEZA_APP_EXE_NAME));
        setConfig(CAppUpdateStrings.HSU_REGNAME_DESTINATION_DIRECTORY, hStrDestn);
        try
        {
            using (ServiceManagerStandIn.CServiceController hService = new ServiceManagerStandIn.CServiceController("EvlaVan"))
            {
                hService.Start();
                hService.ExecuteCommand(131);
                Assert.True(waitFor(() => "10" == getConfig(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED)));
                stopService();
                hService.Start();
            }
            Assert.True(waitFor(() => "20" == getConfig(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR)));
            Assert.Contains("| /s /f1\\Fenlanix\\Setup_Update.iss -HeadsetupUpdate", File.ReadAllText(m_hStrSetupLog));
            Assert.Equal("00", getConfig(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED));
            using (Process hWatchDog = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(ms_hStrBin, "HSUWatchDog.exe") + "\"") { UseShellExecute = false }))
                Assert.True(hWatchDog.WaitForExit(30000));
            Assert.True(waitFor(() => File.ReadAllText(m_hStrSetupLog).Contains("| " + CHeadSetupStrings.WATCHDOG_STARTED_HSU_AFTER_UPDATE)));
            Assert.True(waitFor(() => "00" == getConfig(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR)));
        }
        finally
        {
            File.Delete(hStrSetup);
            if (boNewFolder)
                Directory.Delete("/Fenlanix", true);
        }
    }

    [Fact]
    public void VersionsCompareNumericallyAndTheSetupAndNoteComeFromTheUpdateURLIntoTheUpdateFolder()
    {
        CHSUVersionInfo hInfo = new CHSUVersionInfo(null);
        bool newer(string f_hStrCurrent, string f_hStrNew)
        {
            hInfo.setCurrentHSUVersion(f_hStrCurrent);
            hInfo.setNewHSUVersion(f_hStrNew);
            return hInfo.isHSUUpdateAvailable();
        }
        Assert.True(newer("1.2", "1.10"));
        Assert.False(newer("2.3.0.1", "2.3.0.0"));
        Assert.False(newer("2.3.0.0", "2.3.0.0"));
        Assert.True(newer("2.2.7.0", "2.3.0.0"));
        hInfo.setReleaseNoteURL("ReleaseNote.rtf");
        string hStrURL = string.Format("http://localhost:{0}/update/$File/", ms_nPort);
        string hStrFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Fenlanix\\\\HSU\\";
        Assert.Equal(hStrURL + CAppUpdateStrings.HSU_SETUP_FILENAME, hInfo.getHSUDownloadURL());
        Assert.Equal(hStrFolder + CAppUpdateStrings.HSU_SETUP_FILENAME, hInfo.getUpdateFileDestnPath());
        Assert.Equal(hStrURL + "ReleaseNote.rtf", hInfo.getReleaseNoteURL());
        Assert.Equal(hStrFolder + "\\ReleaseNote.rtf", hInfo.getReleaseNoteDestnFileName());
    }

    [Fact]
    public void AFailedDownloadIsReportedAndLeavesNoFile()
    {
        m_hServer = new CUpdateServer(ms_nPort, 0, ms_hStrSite);
        string hStrUrl = string.Format("http://localhost:{0}/update/$File/NoSuchFile.bin", ms_nPort);
        Assert.Equal("False 2", download(hStrUrl, false, DownloadFileType.FILE_TYPE_PELTEZA_SETUP));
        Assert.False(File.Exists(m_hStrStore + "/file"));
        // missing headset images are told apart from a failed check; a file that may be missing is skipped
        Assert.Equal("False 5", download(hStrUrl, false, DownloadFileType.FILE_TYPE_HEADSET_IMAGE_FILES));
        Assert.Equal("True 3", download(hStrUrl, true, DownloadFileType.FILE_TYPE_RELEASE_NOTE));
        Assert.Contains("no address", download("no address", false, DownloadFileType.FILE_TYPE_PELTEZA_SETUP));
    }

    /// <summary>One file through the download manager: the result and file type it reports, or why it did not start.</summary>
    private string download(string f_hStrUrl, bool f_boIgnoreMissing, DownloadFileType f_eType)
    {
        CDownloadManager hManager = CDownloadManager.getInstance();
        string hStrReport = null, hStrExcepn = string.Empty;
        hManager.m_hDownloadStatus = (f_boState, f_nType, f_nID, f_hStrExcepn) => hStrReport = f_boState + " " + f_nType;
        int nDownloadID = hManager.downloadThisFile(new CDownloadFileInfo(f_hStrUrl, m_hStrStore + "/file"), ref hStrExcepn, f_boIgnoreMissing, (int)f_eType);
        waitFor(() => 0 == nDownloadID || null != hStrReport);
        hManager.clearInstanceResources();
        return (0 == nDownloadID) ? hStrExcepn : hStrReport;
    }

    /// <summary>The update server stand-in and a new update client, as the program makes it at start.</summary>
    private void startClient()
    {
        m_hServer = new CUpdateServer(ms_nPort, 0, ms_hStrSite, ms_hStrBin);
        m_hUpdate = (CHSUUpdate)Activator.CreateInstance(typeof(CHSUUpdate), BindingFlags.Instance | BindingFlags.NonPublic, null,
                                                         new object[] { m_hListener, 7, 1 }, null);
    }

    /// <summary>Stops the update service and waits for its process to end; its update thread, which looks for the
    /// watchdog's answer every ten seconds, may outlive the stop: then the process is ended.</summary>
    private static void stopService()
    {
        string hStrLock = Path.Combine(ServiceManagerStandIn.CServiceController.getStateFolder("EvlaVan"), "lock");
        string hStrPid = File.Exists(hStrLock) ? File.ReadAllText(hStrLock).Trim() : "none";
        using (ServiceManagerStandIn.CServiceController hService = new ServiceManagerStandIn.CServiceController("EvlaVan"))
        {
            if (ServiceControllerStatus.Running == hService.Status)
                hService.Stop();
            hService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
        }
        if (!waitFor(() => !Directory.Exists("/proc/" + hStrPid), 3))
            Process.GetProcessById(int.Parse(hStrPid)).Kill();
    }

    /// <summary>The client keeps the update URL it read first for the whole process.</summary>
    private static void forgetUpdateURL() => typeof(CHSUUpdate).GetField("m_hStrHSUUpdateURL", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

    /// <summary>Points the HKLM store of this process and the programs it starts elsewhere; returns the old one.</summary>
    internal static string useRegistryStore(string f_hStrStore)
    {
        Type hKeyHandler = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
        BindingFlags eStatic = BindingFlags.Static | BindingFlags.NonPublic;
        string hStrOld = (string)hKeyHandler.GetProperty("MachineStore", eStatic).GetValue(null);
        lock (hKeyHandler)
        {
            hKeyHandler.GetField("machine_store", eStatic).SetValue(null, f_hStrStore);
            ((System.Collections.Hashtable)hKeyHandler.GetField("key_to_handler", eStatic).GetValue(null)).Clear();
            ((System.Collections.Hashtable)hKeyHandler.GetField("dir_to_handler", eStatic).GetValue(null)).Clear();
        }
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", f_hStrStore);
        return hStrOld;
    }

    /// <summary>Sets values under the configs key (name, value, name, value...) and writes them out for the service.</summary>
    private static void setConfig(params string[] f_hStrNamesAndValues)
    {
        using (RegistryKey hKey = Registry.LocalMachine.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH))
        {
            for (int nIndex = 0; nIndex < f_hStrNamesAndValues.Length; nIndex += 2)
                hKey.SetValue(f_hStrNamesAndValues[nIndex], f_hStrNamesAndValues[nIndex + 1]);
            hKey.Flush();
        }
    }

    private static string getConfig(string f_hStrName)
    {
        using (RegistryKey hKey = Registry.LocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH))
            return hKey.GetValue(f_hStrName) as string;
    }

    /// <summary>What the setup stand-in logged so far (empty while there is no log or it is being written).</summary>
    private string setupLog()
    {
        try
        {
            return File.Exists(m_hStrSetupLog) ? File.ReadAllText(m_hStrSetupLog) : string.Empty;
        }
        catch (IOException)
        {
            return string.Empty;
        }
    }

    /// <summary>The texts of the control and all it holds, each between bars.</summary>
    internal static string texts(Control f_hControl)
    {
        return "|" + f_hControl.Text + "|" + string.Concat(f_hControl.Controls.Cast<Control>().Select(texts));
    }

    private static bool waitFor(Func<bool> f_hCondition, int f_nSeconds = 30)
    {
        return AppTests.pump(f_hCondition, f_nSeconds);
    }

    internal static int freePort()
    {
        System.Net.Sockets.TcpListener hListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        hListener.Start();
        int nPort = ((System.Net.IPEndPoint)hListener.LocalEndpoint).Port;
        hListener.Stop();
        return nPort;
    }

    /// <summary>In place of the program's CAppManager, which hears the update client: records the events.</summary>
    private class Listener : IAUEventListener
    {
        private readonly List<AUEvents> m_hLstEvents = new List<AUEvents>();
        public bool has(AUEvents f_eEvent) { lock (m_hLstEvents) { return m_hLstEvents.Contains(f_eEvent); } }
        public bool handleAUEvents(AUEvents f_eAUEvent) { lock (m_hLstEvents) { m_hLstEvents.Add(f_eAUEvent); } return true; }
        public bool getErrorMsgStatus() { return false; }
        public void setErrorMsgStatus(bool f_boMsgStatus) { }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public override string ToString() { lock (m_hLstEvents) { return string.Join(",", m_hLstEvents); } }
    }
}
