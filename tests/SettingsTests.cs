using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.WindowsAzure.Storage;
using ZaldaLin;
using Xunit;

/// <summary>
/// The settings the main window applies are kept in the PDS file and read at the next start;
/// With the cloud reports off, no report is queued.
/// </summary>
public class SettingsTests : IDisposable
{
    private readonly string m_hStrHome = Path.Combine(Path.GetTempPath(), "hsu-pds-" + Guid.NewGuid().ToString("N"));
    private readonly string m_hStrOldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public SettingsTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_hStrHome);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_hStrOldHome);
    }

    /// <summary>
    /// A data manager as the program makes it at start, reading the PDS file anew.
    /// </summary>
    internal static CDataManager newDataManager()
    {
        return (CDataManager)Activator.CreateInstance(typeof(CDataManager), true);
    }

    [Fact]
    public void SettingsWrittenAreReadAtTheNextStart()
    {
        CDataManager hFirst = newDataManager();
        Assert.True(File.Exists(CCommonUtilities.getConfigurablesFolder() + "\\" + CAppPDSDataStrings.PDSFILENAME));
        Assert.Equal(CHeadSetupStrings.Default_SP, hFirst.m_hPDSData.m_hStrDefaultSPID);

        hFirst.write(CAppPDSDataStrings.XMLTAG_START_UP_OPTION, false);
        hFirst.write(CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE, false);
        hFirst.write(CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY, true);
        hFirst.write(CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING, true);
        hFirst.write(CAppPDSDataStrings.XMLTAG_DEFAULT_SP_ID, CHeadSetupStrings.SF_SKYPE_ID);
        hFirst.write(CAppPDSDataStrings.XMLTAG_LANGUAGE_USED, CAppLanguages.DANISH_LANGUAGE);

        CAppPDSData hRead = newDataManager().m_hPDSData;
        Assert.False(hRead.m_boAppLaunchAtStartup);
        Assert.False(hRead.m_boNotifyUserOfUpdate);
        Assert.True(hRead.m_boCallCtrlForMSOCOnly);
        Assert.True(hRead.m_boAudioModeStatus);
        Assert.Equal(CHeadSetupStrings.SF_SKYPE_ID, hRead.m_hStrDefaultSPID);
        Assert.Equal(CAppLanguages.DANISH_LANGUAGE, hRead.m_hStrLanguage);
    }

    [Fact]
    public void AnIncompleteFileIsWrittenAnewWithDefaults()
    {
        newDataManager();
        string hStrFile = CCommonUtilities.getConfigurablesFolder() + "\\" + CAppPDSDataStrings.PDSFILENAME;
        File.WriteAllText(hStrFile, "<PelteZaApp><Language>xx</Language></PelteZaApp>");

        CAppPDSData hRead = newDataManager().m_hPDSData;
        Assert.Equal(CAppPDSDataStrings.DEFAULTSTRING_LANGUAGE, hRead.m_hStrLanguage);
        Assert.Contains(CAppPDSDataStrings.XMLTAG_LOGSPREPORT_INCLOUD, File.ReadAllText(hStrFile));
    }

    /// <summary>
    /// The installer's run mode and Bluetooth choice in the registry go into the file written at the first start.
    /// </summary>
    [Fact]
    public void TheFirstStartTakesTheRunModeAndBluetoothChoiceOfTheInstaller()
    {
        string hStrStore = Path.Combine(m_hStrHome, "registry");
        string hStrOldStore = UpdateTests.useRegistryStore(hStrStore);
        try
        {
            using (Microsoft.Win32.RegistryKey hKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH))
                hKey.SetValue(CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY, CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND +
                              CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_ENABLED + "00");
            newDataManager();
            CAppPDSData hRead = newDataManager().m_hPDSData;
            Assert.True(hRead.m_boRunAppInBackground);
            Assert.True(hRead.m_boBluetoothEnabled);
        }
        finally
        {
            UpdateTests.useRegistryStore(hStrOldStore);
        }
    }

    /// <summary>
    /// The PDS file holds the Bluetooth reconnect and stack start-up times in seconds; the headset
    /// manager takes milliseconds, at the first start (defaults) and when read from the file.
    /// </summary>
    [Fact]
    public void TheBluetoothTimesInSecondsReachTheHeadsetManagerInMilliseconds()
    {
        CAppPDSData hFirst = newDataManager().m_hPDSData;
        CAppPDSData hRead = newDataManager().m_hPDSData;
        Assert.Equal(new[] { 30000, 10000, 30000, 10000 }, new[] { hFirst.m_lHSReconnectDurn, hFirst.m_lBTStackInitTime, hRead.m_lHSReconnectDurn, hRead.m_lBTStackInitTime });
    }

    [Fact]
    public void WithCloudReportsOffNothingIsQueued()
    {
        CAppManager hApp = (CAppManager)FormatterServices.GetUninitializedObject(typeof(CAppManager));
        typeof(CAppManager).GetField("m_hPDSData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hApp, FormatterServices.GetUninitializedObject(typeof(CAppPDSData)));
        hApp.m_hCloudLoggingQueue = new PelteZaProjectAppSharedDataExportLib.CCloudDataQueue();
        hApp.m_hTableClient = hApp.m_hTableClientForExceptionReport = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudTableClient();

        hApp.insertAzureTableData(true);
        hApp.insertAzureTableData(true, "CAppManager::handleCallEvents", "call gone");
        Assert.Equal(0, hApp.m_hCloudLoggingQueue.m_iCount);
    }
}
