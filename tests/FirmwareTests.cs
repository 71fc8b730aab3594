/*
 * Tests the firmware update of a simulated USB headset and the data around it. The main case runs
 * the UI manager's update on its own STA thread, and a WinForms timer polls the status window's
 * static process state until the expected end state appears. Other cases map server statuses to
 * events and percentages, compare versions as numbers, replace firmware file names, round-trip the
 * product config file, and fill the version dialog's headset row after an update check. The
 * constructor points the registry at a temporary store, sets the update URL to a free local port,
 * resets the device folder to firmware 1.0 and plugs the headset; Dispose undoes this.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BririRel;
using CyneRixImpl;
using FwuApi;
using Microsoft.Win32;
using NorreTro;
using UpdateServerStandIn;
using Xunit;
using ZaldaLin;

/// <summary>
/// Firmware update of the connected USB headset, and the product configuration file read and written back: the version-info dialog's Update (CUIManager.updateFirmwareOfThisHeadset)
/// opens the status window, which fetches the model's firmware from the update server stand-in and has CFWUManager and
/// CCyneRixImpl apply it through the FWU server stand-in: download, upgrade, reboot, new version; a failure the server
/// reports or a server that is down ends in the window's error states. The update check with the headset connected gives
/// the version dialog the model's row, with the new version its FWInfo.xml offers and its Update button. Rules: the
/// server's steps and states as the window's events; the config file's changed values written back.
/// </summary>
public class FirmwareTests : IDisposable
{
    /// <summary>
    /// Resolved four folders up from the test binary folder; the server serves it in the update
    /// theory, and the check test copies its update info XML.
    /// </summary>
    private static readonly string ms_hStrSite = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/updateserver/site"));
    /// <summary>
    /// Static, so every test shares it: "firmware" holds the headset's version text and "fwu-fail"
    /// makes the update fail; the theory reads "firmware" back to see which version ended up on the
    /// device.
    /// </summary>
    private static readonly string ms_hStrDevice = Path.Combine(Path.GetTempPath(), "hsu-device");
    /// <summary>
    /// A new GUID per instance keeps each test's registry, data folder and config file apart;
    /// Dispose deletes it recursively.
    /// </summary>
    private readonly string m_hStrStore = Path.Combine(Path.GetTempPath(), "hsu-registry-" + Guid.NewGuid().ToString("N"));
    private readonly string m_hStrOldStore;
    /// <summary>
    /// Used both in the registry URL and for the server, so the program reaches this test's server.
    /// </summary>
    private readonly int m_nPort = UpdateTests.freePort();
    private CUpdateServer m_hServer;
    private static readonly FieldInfo ms_hUIManager = typeof(CUIManager).GetField("m_hActiveInstance", BindingFlags.Static | BindingFlags.NonPublic);
    /// <summary>
    /// Evaluated before the constructor body: true only when no UI manager existed, and only then
    /// does Dispose clear the static instance, so one made elsewhere survives.
    /// </summary>
    private readonly bool m_boOwnUIManager = (null == ms_hUIManager.GetValue(null));

    /// <summary>An installation whose update URL is the server stand-in's; the simulated headset runs firmware 1.0.</summary>
    public FirmwareTests()
    {
        // Must come before the registry write so the URL lands in the temporary store; the
        // returned previous store is restored in Dispose.
        m_hStrOldStore = UpdateTests.useRegistryStore(m_hStrStore);
        using (RegistryKey hKey = Registry.LocalMachine.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH))
        {
            hKey.SetValue(CAppUpdateStrings.HSU_REGNAME_HSU_UPDATE_URL, string.Format("http://localhost:{0}/update/$File/", m_nPort));
        }
        // The firmware files are fetched under the local application data folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_hStrStore, "home"));
        Directory.CreateDirectory(ms_hStrDevice);
        File.WriteAllText(Path.Combine(ms_hStrDevice, "firmware"), "1.0");
        // Removes a failure marker left by an earlier case, so each test starts with a headset
        // that updates.
        File.Delete(Path.Combine(ms_hStrDevice, "fwu-fail"));
        FwuServerStandIn.ms_nStepDelay = 20;
        UsbHeadsetStub.plug();
    }

    public void Dispose()
    {
        // Null in the server-down case and in tests that start no server.
        m_hServer?.Dispose();
        if (m_boOwnUIManager)
        {
            // The program's own start makes the UI manager with its listener: none is left behind.
            ms_hUIManager.SetValue(null, null);
        }
        // Also deleted here so a failing case leaves no marker behind for the next run.
        File.Delete(Path.Combine(ms_hStrDevice, "fwu-fail"));
        UpdateTests.useRegistryStore(m_hStrOldStore);
        Directory.Delete(m_hStrStore, true);
    }

    /// <summary>
    /// Empty failure: server up, no marker, ends done on 2.1. "DPS_WRITING": marker written, ends
    /// failed on 1.0. "server down": no server started, ends in the server-down state on 1.0.
    /// </summary>
    [Theory]
    [InlineData("", FWUProcessState.EN_FWUPGRADE_UPDATEDONE, "2.1")]
    [InlineData("DPS_WRITING", FWUProcessState.EN_FWUPGRADE_UPDATEFAILED, "1.0")]
    [InlineData("server down", FWUProcessState.EN_FWSERVERDOWNFAILED, "1.0")]
    public void UpdateOfTheHeadsetStepsThroughDownloadUpgradeAndRebootToTheNewVersionOrEndsInError(string f_hStrFailure, FWUProcessState f_eEnd, string f_hStrVersion)
    {
        if ("server down" != f_hStrFailure)
        {
            m_hServer = new CUpdateServer(m_nPort, 0, ms_hStrSite);
        }
        // Only the DPS_WRITING case matches; the empty string and "server down" write no marker.
        if (f_hStrFailure.StartsWith("DPS_"))
        {
            File.WriteAllText(Path.Combine(ms_hStrDevice, "fwu-fail"), f_hStrFailure);
        }
        List<FWUProcessState> hlstStates = new List<FWUProcessState>();
        string hStrTexts = null;
        CUIManager hUIManager = null;
        Exception hError = null;
        // WinForms needs an STA thread with its own message loop; exceptions are stored and
        // asserted on the test thread, because a throw here would not fail the test.
        Thread hUIThread = new Thread(() =>
        {
            try
            {
                hUIManager = CUIManager.getInstance(null, CAppLanguages.ENGLISH_LANGUAGE);
                hUIManager.updateFirmwareOfThisHeadset("Fenlanix USB-DHSG");
                frmFWUpdateStatusWindow hWindow = hUIManager.m_hfrmFWUpdateStatus;
                // The state is a static non-public field, read by reflection on every tick.
                FieldInfo hState = typeof(frmFWUpdateStatusWindow).GetField("m_eProcessState", BindingFlags.Static | BindingFlags.NonPublic);
                DateTime hDeadline = DateTime.Now.AddSeconds(60);
                // A WinForms timer ticks on the loop started by Application.Run, so the window is
                // read and closed on its own thread.
                System.Windows.Forms.Timer hWatch = new System.Windows.Forms.Timer { Interval = 10 };
                hWatch.Tick += (s, e) =>
                {
                    FWUProcessState eState = (FWUProcessState)hState.GetValue(null);
                    // Records only changes, so a run of DOWNLOAD, DOWNLOAD, STATUS is kept as
                    // [DOWNLOAD, STATUS].
                    if (0 == hlstStates.Count || hlstStates[hlstStates.Count - 1] != eState)
                    {
                        hlstStates.Add(eState);
                    }
                    // On the expected end state or after 60 seconds, closing the window ends
                    // Application.Run and the thread; after a timeout the last recorded state
                    // differs from f_eEnd, so the assertion below fails.
                    if (f_eEnd == eState || DateTime.Now > hDeadline)
                    {
                        hStrTexts = UpdateTests.texts(hWindow);
                        hWatch.Stop();
                        hWindow.Close();
                    }
                };
                hWatch.Start();
                Application.Run(hWindow);
            }
            catch (Exception hException)
            {
                hError = hException;
            }
        });
        hUIThread.SetApartmentState(ApartmentState.STA);
        hUIThread.Start();
        // Ninety seconds leaves room beyond the timer's 60-second deadline.
        Assert.True(hUIThread.Join(90000));
        Assert.Null(hError);
        Assert.Equal(f_eEnd, hlstStates[hlstStates.Count - 1]);
        if (FWUProcessState.EN_FWSERVERDOWNFAILED == f_eEnd)
        {
            // The failure comes after the window's Load handler, which writes its "downloading" text.
            Assert.Contains("|Downloading from server failed|", hStrTexts);
        }
        if (FWUProcessState.EN_FWUPGRADE_UPDATEDONE == f_eEnd)
        {
            // On success the first recorded state is the download, and upgrade status and
            // rebooting appear before the end.
            Assert.Equal(FWUProcessState.EN_FWUPGRADE_DOWNLOADFROMSERVER, hlstStates[0]);
            Assert.Contains(FWUProcessState.EN_FWUPGRADE_FWUPGRADESTATUS, hlstStates);
            Assert.Contains(FWUProcessState.EN_FWUPGRADE_DEVICEREBOOTING, hlstStates);
            Assert.Equal("2.1", hUIManager.m_hFWUVersionInfo.getCurrentVersion());
        }
        // The device file changes only on success; both failure cases keep 1.0.
        Assert.Equal(f_hStrVersion, File.ReadAllText(Path.Combine(ms_hStrDevice, "firmware")));
    }

    [Fact]
    public void ServerStatesAndStepsBecomeTheWindowsEventsAndOneRisingPercentage()
    {
        // The second argument decides NO_DEVICE: true gives rebooting, false gives unplugged.
        Assert.Equal(FWUEvents.EN_FWUPGRADE_DEVICEREBOOTING, CCyneRixImpl.toFWUEvent(DeviceStatusType.DCS_NO_DEVICE, true));
        Assert.Equal(FWUEvents.eFWUEventUnplugged, CCyneRixImpl.toFWUEvent(DeviceStatusType.DCS_NO_DEVICE, false));
        Assert.Equal(FWUEvents.eFWUEventComplete, CCyneRixImpl.toFWUEvent(DeviceStatusType.DCS_UP_TO_DATE, true));
        Assert.Equal(FWUEvents.eFWUEventFirmareConfigMismatch, CCyneRixImpl.toFWUEvent(DeviceStatusType.DCS_NO_FILES_MATCHING, true));
        Assert.Equal(FWUEvents.eFWUEventTimeOut, CCyneRixImpl.toFWUEvent(DeviceStatusType.DCS_NO_RESPONSE, true));
        // The step endpoints show the overall ranges: checking 0 to 10, writing 10 to 90,
        // verifying 90 to 100; writing at 0 gives 10 and at 100 gives 90.
        Assert.Equal(new uint[] { 0, 10, 10, 90, 90, 100 }, new[] {
            CCyneRixImpl.toOverallPercent(DeviceProgressType.DPS_CHECKING, 0), CCyneRixImpl.toOverallPercent(DeviceProgressType.DPS_CHECKING, 100),
            CCyneRixImpl.toOverallPercent(DeviceProgressType.DPS_WRITING, 0), CCyneRixImpl.toOverallPercent(DeviceProgressType.DPS_WRITING, 100),
            CCyneRixImpl.toOverallPercent(DeviceProgressType.DPS_VERIFYING, 0), CCyneRixImpl.toOverallPercent(DeviceProgressType.DPS_VERIFYING, 100) });
    }

    [Fact]
    public void TheLowerCurrentAndTheHigherNewVersionOfHeadsetAndBaseAreChosenAsNumbers()
    {
        CFWUVersionInfo hInfo = new CFWUVersionInfo("Fenlanix USB-DHSG", "");
        // Compared as numbers, 2.9 is lower than 2.10 because 9 < 10; string order would pick
        // "2.10".
        hInfo.setCurrentVersion("2.10", "2.9");
        hInfo.setNewVersion("2.9", "2.10");
        Assert.Equal("2.9", hInfo.getCurrentVersion());
        Assert.Equal("2.10", hInfo.getNewVersion());
    }

    [Fact]
    public void ANewFirmwareFileNameGivesItsOwnAddressAndDestination()
    {
        CFWUVersionInfo hInfo = new CFWUVersionInfo("Fenlanix USB-DHSG", "http://localhost/fw/");
        hInfo.setHS_FWFileName("hs-2.0.bin");
        hInfo.setBaseS_FWFileName("base-2.0.bin");
        // The second name replaces the first, so address and destination follow hs-2.1.bin and not
        // hs-2.0.bin.
        hInfo.setHS_FWFileName("hs-2.1.bin");
        hInfo.setBaseS_FWFileName("base-2.1.bin");
        Assert.EndsWith("/hs-2.1.bin", hInfo.getHS_FWWebAddress());
        Assert.EndsWith("hs-2.1.bin", hInfo.getHS_FWFileDestn());
        Assert.EndsWith("/base-2.1.bin", hInfo.getBaseS_FWWebAddress());
        Assert.EndsWith("base-2.1.bin", hInfo.getBaseS_FWFileDestn());
    }

    [Fact]
    public void ProductConfigFileIsReadAndTheChangedValuesAreWrittenBack()
    {
        string hStrFile = Path.Combine(m_hStrStore, "ProductConfig.dat");
        Directory.CreateDirectory(m_hStrStore);
        // A minimal valid config: one value element GAPCode with 0000 and Update No.
        File.WriteAllText(hStrFile, "<PeltezaFWUValidConfig><Headset>" +
            "<Element Type=\"Value\" Name=\"GAPCode\"><Update>No</Update><ElementValue>0000</ElementValue></Element>" +
            "</Headset></PeltezaFWUValidConfig>");
        FWUModule.CFWUDataManager hData = FWUModule.CFWUDataManager.getInstance();
        Assert.True(hData.readConfig(hStrFile));
        // Setting the update flag and the value 4711 must turn into Yes and 4711 in the written
        // file.
        Assert.True(hData.writeToConfig(FWUConfigType.FWUCONFIG_FROM_VALIDCONFIGFILE, new Dictionary<string, object> {
            { "GAPCode", new Dictionary<string, object> { { CFWUpdateStrings.FWU_UPDATE_VALUE, true }, { CFWUpdateStrings.FWU_ELEMENT_DATA_VALUE, "4711" } } } }));
        string hStrWritten = File.ReadAllText(hStrFile);
        Assert.Contains("<ElementValue>4711</ElementValue>", hStrWritten);
        Assert.Contains("<Update>Yes</Update>", hStrWritten);
        // Re-reading shows that the written file parses back to the new value.
        Assert.True(hData.readConfig(hStrFile));
        Assert.Equal("4711", ((FWUModule.CFWUElementWithValue)hData.m_hValidConfig.getElement("GAPCode")).m_hStrValue);
    }

    [Fact]
    public void UpdateCheckWithTheHeadsetConnectedGivesTheVersionDialogItsModelRowWithTheNewVersionOfItsFWInfo()
    {
        // The version file names the server's own address: here the port of this test's server.
        string hStrSite = Directory.CreateDirectory(Path.Combine(m_hStrStore, "site", "update")).Parent.FullName;
        // Served from a temporary site; the stub site is passed to the server as a second folder.
        File.WriteAllText(Path.Combine(hStrSite, "update", CAppUpdateStrings.HSU_UPDATE_INFO_XML),
            File.ReadAllText(Path.Combine(ms_hStrSite, "update", CAppUpdateStrings.HSU_UPDATE_INFO_XML)).Replace(":8931/", ":" + m_nPort + "/"));
        m_hServer = new CUpdateServer(m_nPort, 0, hStrSite, ms_hStrSite);
        // The field is static, so it outlives a single test in the process; clearing it leaves no
        // earlier test's value in place.
        typeof(GalsaZo.CHSUUpdate).GetField("m_hStrHSUUpdateURL", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        List<RenneNex.CHeadsetInfo> hlstHeadsets = new List<RenneNex.CHeadsetInfo>();
        JalvaVio.CUsbHidImpl hUsb = JalvaVio.CUsbHidImpl.getInstance();
        // Enabled before listing, so the paired-headset list filled here and later given to the
        // dialog follows that check.
        hUsb.enableCheckForUSBUsagePages();
        hUsb.getPairedHeadsetList(hlstHeadsets);
        using (GalsaZo.CHSUUpdate hUpdate = (GalsaZo.CHSUUpdate)Activator.CreateInstance(typeof(GalsaZo.CHSUUpdate), BindingFlags.Instance | BindingFlags.NonPublic,
                                                                                         null, new object[] { new AUListener(), 7, 10 }, null))
        {
            hUpdate.checkForUpdates(false);
            // The dialog needs the stub product's model info, which the update check fills in
            // asynchronously.
            AppTests.pump(() => null != hUpdate.m_hUpdateVersionInfo?.getThisHSModelInfo(UsbHeadsetStub.PRODUCT), 30);
            // Built through the non-public constructor rather than getInstance, so no static
            // active instance is set.
            CUIManager hUIManager = (CUIManager)Activator.CreateInstance(typeof(CUIManager), BindingFlags.Instance | BindingFlags.NonPublic, null,
                                                                         new object[] { null, CAppLanguages.ENGLISH_LANGUAGE }, null);
            hUIManager.showSoftwareUpdates(hUpdate.m_hUpdateVersionInfo, hlstHeadsets, true);
            Form hDialog = Application.OpenForms.Cast<Form>().Last(f_hForm => f_hForm is FrmHSUVersionInfo);
            // Single requires exactly one row for which isComponentOfHeadset is true, and throws
            // otherwise.
            Control hRow = hDialog.Controls.Find("m_hscrollCtrlHSUComponents", true)[0].Controls.Cast<Control>().Single(f_hRow => ((frmUpdateHSUComponents)f_hRow).isComponentOfHeadset());
            string hStrTexts = UpdateTests.texts(hRow);
            bool boUpdate = hRow.Controls.Find("m_hbtnUpdate", true)[0].Enabled;
            hDialog.Close();
            // Disposed before the assertions, so a failing assertion still leaves the USB instance
            // closed.
            hUsb.Dispose();
            Assert.Contains("|" + UsbHeadsetStub.PRODUCT + "|", hStrTexts);
            Assert.Contains("|2.1.0.0|", hStrTexts);
            Assert.True(boUpdate);
        }
    }

    /// <summary>In place of the program's CAppManager, which hears the update client.</summary>
    private class AUListener : IAUEventListener
    {
        /// <summary>
        /// Accepts every event and reports no error message shown, so the update client goes on
        /// without UI.
        /// </summary>
        public bool handleAUEvents(AUEvents f_eAUEvent) { return true; }
        public bool getErrorMsgStatus() { return false; }
        public void setErrorMsgStatus(bool f_boMsgStatus) { }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
    }
}
