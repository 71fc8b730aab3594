using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using HSAdapterInterface;
using HSStackInterface;
using PelteZaHSDefines;
using RenneNex;
using BririRel;
using ZaldaLin;
using Xunit;

/// <summary>
/// Bluetooth headsets through the Toshiba and Widcomm stack adapters with the stand-ins of
/// both stacks and of one headset (stubs/bluetooth): the paired headset connects over HFP, an
/// incoming call rings it with the caller id, its answer and end buttons come back as headset
/// events, out of range it is reported disconnected, Delete unpairs it, and the stack conflict is
/// asked once and then kept. Then the adapters' event translation rules.
/// </summary>
public class BluetoothTests
{
    private class Listener : IHSEventListener
    {
        public readonly List<HSEvents> m_hlstEvents = new List<HSEvents>();

        public bool handleHSEvents(HSEvents f_eHSEvent, object f_hObjHeadset)
        {
            m_hlstEvents.Add(f_eHSEvent);
            return true;
        }

        public bool isConnectedToSDK()
        {
            return false;
        }

        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage)
        {
        }
    }

    private static readonly string ms_hStrRecord = Path.Combine(Environment.GetEnvironmentVariable("HSU_BT_DIR") ?? Path.Combine(Path.GetTempPath(), "hsu-bt"), "record");

    /// <summary>Runs the steps on a window thread, as the adapters' windows need.</summary>
    private static void onWindowThread(Action f_hSteps)
    {
        Exception hError = null;
        Thread hThread = new Thread(() =>
        {
            try
            {
                f_hSteps();
            }
            catch (Exception hException)
            {
                hError = hException;
            }
        });
        hThread.SetApartmentState(ApartmentState.STA);
        hThread.Start();
        Assert.True(hThread.Join(60000));
        Assert.Null(hError);
    }

    private static bool waitFor(Func<bool> f_hCondition)
    {
        return AppTests.pump(f_hCondition, 10);
    }

    private static long recordLength()
    {
        return File.Exists(ms_hStrRecord) ? new FileInfo(ms_hStrRecord).Length : 0;
    }

    /// <summary>What the headset recorded since the given length of the record file.</summary>
    private static string recordSince(long f_lFrom)
    {
        using (FileStream hStream = new FileStream(ms_hStrRecord, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            hStream.Seek(f_lFrom, SeekOrigin.Begin);
            return new StreamReader(hStream).ReadToEnd();
        }
    }

    private static CHeadsetInfo pairedHeadset()
    {
        return new CHeadsetInfo { m_hStrHSName = BluetoothHeadsetStub.Name, m_hpBDAddress = BluetoothHeadsetStub.Address, m_bSCN = BluetoothHeadsetStub.HANDSFREE_SCN, m_boHSPaired = true };
    }

    /// <summary>
    /// The paired headset on one stack adapter: connect, a ringing call answered and ended from its
    /// buttons, out of range, and the unpair request taken (the Toshiba adapter leaves the stack's
    /// pairing as it is).
    /// </summary>
    private static void headsetOnStack(IStackInterface f_hStack)
    {
        Listener hListener = new Listener();
        BluetoothHeadsetStub.command("in");
        BluetoothHeadsetStub.Paired = true;
        f_hStack.setEventListener(hListener);
        Assert.Equal(1, f_hStack.isHostDevicePresent());
        long lStart = recordLength();
        CHeadsetInfo hHeadset = pairedHeadset();

        Assert.Equal(1, f_hStack.connectHeadset(hHeadset));
        Assert.True(waitFor(() => hListener.m_hlstEvents.Contains(HSEvents.ADAPTER_HFP_CONNECTED)));
        Assert.Contains("HFP connected 00:1B:66:10:20:30", recordSince(lStart));

        IHSInterface hHS = hHeadset.m_hHeadset;
        Assert.Equal(1, hHS.inComingCall());
        Assert.True(waitFor(() => recordSince(lStart).Contains("RING")));
        BluetoothHeadsetStub.command("answer");
        Assert.True(waitFor(() => hListener.m_hlstEvents.Contains(HSEvents.HS_EVT_ANSWERCALL)));
        hHS.acceptIncomingCall();
        BluetoothHeadsetStub.command("end");
        Assert.True(waitFor(() => hListener.m_hlstEvents.Contains(HSEvents.HS_EVT_ENDCALL)));
        hHS.endCall();

        BluetoothHeadsetStub.command("out");
        Assert.True(waitFor(() => hListener.m_hlstEvents.Contains(HSEvents.ADAPTER_HFP_DISCONNECTED)));
        BluetoothHeadsetStub.command("in");

        Assert.Equal(1, f_hStack.unpairHeadset(hHeadset));
    }

    private class SoftphoneCall : SeldeTo.ICall
    {
        public readonly List<string> m_hlstDone = new List<string>();
        public CallState m_eState = CallState.CALL_RINGING;
        public bool acceptCall() { m_hlstDone.Add("accept"); m_eState = CallState.CALL_ACTIVE; return true; }
        public bool acceptCallOnOffHook() { return acceptCall(); }
        public void holdCallOnOffHook() { }
        public bool endCall() { m_hlstDone.Add("end"); return true; }
        public bool rejectCall() { m_hlstDone.Add("reject"); return true; }
        public bool setVolume() { return true; }
        public string getSoftphoneID() { return CHeadSetupStrings.SF_SKYPE_ID; }
        public CallState getCallState() { return m_eState; }
        public bool holdCall() { return true; }
        public bool resumeCall() { return true; }
        public SFCallEvents getCallDirection() { return SFCallEvents.SFCALLEVENT_CALL_INCOMING; }
        public long getCallTime() { return 0; }
    }

    /// <summary>
    /// From the program's start: the headset paired earlier (in the PDS file and with the Widcomm
    /// stack, the stack chosen before) is listed, chosen as the default it connects over HFP, a
    /// softphone call rings it with the caller id, its buttons answer and end the call, out of
    /// range it shows disconnected, and Delete unpairs it.
    /// </summary>
    [Fact]
    public void FromTheStartThePairedHeadsetIsListedConnectsAsDefaultTakesACallGoesOutOfRangeAndIsDeleted()
    {
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-bt-" + Guid.NewGuid().ToString("N"));
        string hStrOldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", hStrHome);
        // In this process the program's folder is the test runner's: the stack adapters and the
        // data files the program ships go beside it.
        string hStrBin = Path.GetDirectoryName(typeof(CAppManager).Assembly.Location);
        string hStrRunner = CCommonUtilities.getApplicationExecutablePath();
        Directory.CreateDirectory(Path.Combine(hStrRunner, "PDS"));
        foreach (string hStrFile in Directory.GetFiles(Path.Combine(hStrBin, "PDS")))
        {
            File.Copy(hStrFile, Path.Combine(hStrRunner, "PDS", Path.GetFileName(hStrFile)), true);
        }
        // The copy loaded from there reaches the same stand-in libraries as the program's.
        File.Copy(Path.Combine(hStrBin, "WidcommAdapter.dll"), Path.Combine(hStrRunner, "WidcommAdapter.dll"), true);
        File.WriteAllText(Path.Combine(hStrRunner, "WidcommAdapter.dll.config"), File.ReadAllText(Path.Combine(hStrBin, "WidcommAdapter.dll.config"))
            .Replace("target=\"lib", "target=\"" + hStrBin + "/lib"));
        Directory.CreateDirectory(Path.Combine(hStrHome, "Fenlanix", "HeadSetup"));
        string hStrHeadset = "<Name>" + BluetoothHeadsetStub.Name + "</Name><Model>" + BluetoothHeadsetStub.Name + "</Model><BDAddress>"
            + BluetoothHeadsetStub.addressText(BluetoothHeadsetStub.Address) + "</BDAddress><SCN>2</SCN><PSM>0</PSM>";
        File.WriteAllText(Path.Combine(hStrHome, "Fenlanix", "HeadSetup", "Pelteza.dat"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><PelteZaApp>"
            + "<RunInBackground>00</RunInBackground><NotifyUpdateAvailable>No</NotifyUpdateAvailable><BluetoothSupport>01</BluetoothSupport><BTStackInitTime>0</BTStackInitTime><HSReconnectTime>30</HSReconnectTime><Host>2</Host><Language>en</Language>"
            + "<PairedHeadsetCount>1</PairedHeadsetCount><PairedHeadsets><PHS01>" + hStrHeadset + "</PHS01></PairedHeadsets></PelteZaApp>");
        // The headset manager, its factory and the PDS file's manager are made once per process:
        // this start makes them anew, and leaves them to be made anew after it.
        typeof(CHSFactory).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(HSManager.CHSManager).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(CDataManager).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        BluetoothHeadsetStub.command("in");
        BluetoothHeadsetStub.Paired = true;
        long lStart = recordLength();
        try
        {
            onWindowThread(() =>
            {
                CAppManager hApp = CAppManager.getInstance(true);
                CUIManager hUIManager = hApp.getUIManager();
                BririRel.frmCallControlAppUI hForm = new BririRel.frmCallControlAppUI(hUIManager, false, false);
                hUIManager.m_hfrmApplicationUI = hForm;
                hForm.CreateControl();
                try
                {
                    CHeadsetInfo hListed = hApp.getListOfPairedHeadsets().FirstOrDefault(h => !h.m_boIsUsb && (BluetoothHeadsetStub.Name == h.m_hStrHSName));
                    Assert.NotNull(hListed);
                    Assert.False(hListed.m_boIsConnected);

                    hApp.applyUIChanges(new Dictionary<string, object> { { CAppPDSDataStrings.XMLTAG_LAST_HEADSET, hListed } }, true);
                    Assert.True(waitFor(() => hListed.m_boIsConnected && (hListed == hApp.getConnectedHeadset())));
                    Assert.Contains("service level connection up", recordSince(lStart));

                    SoftphoneCall hCall = new SoftphoneCall();
                    hApp.handleCallEvents(SFCallEvents.SFCALLEVENT_CALL_INCOMING, hCall);
                    Assert.True(waitFor(() => recordSince(lStart).Contains("+CLIP:")));
                    Assert.Contains("RING", recordSince(lStart));
                    BluetoothHeadsetStub.command("answer");
                    Assert.True(waitFor(() => hCall.m_hlstDone.Contains("accept")));
                    hApp.handleCallEvents(SFCallEvents.SFCALLEVENT_CALL_ACCEPTED, hCall);
                    BluetoothHeadsetStub.command("end");
                    Assert.True(waitFor(() => hCall.m_hlstDone.Contains("end")));
                    hCall.m_eState = CallState.CALL_ENDED_STATE;
                    hApp.handleCallEvents(SFCallEvents.SFCALLEVENT_CALL_ENDED, hCall);

                    BluetoothHeadsetStub.command("out");
                    Assert.True(waitFor(() => !hListed.m_boIsConnected));
                    BluetoothHeadsetStub.command("in");

                    // Delete, and Yes to the question it asks.
                    System.Windows.Forms.Timer hUser = new System.Windows.Forms.Timer { Interval = 200 };
                    hUser.Tick += (s, e) =>
                    {
                        foreach (Form hBox in Application.OpenForms.Cast<Form>().Where(f => "MessageBoxForm" == f.GetType().Name).ToArray())
                        {
                            hBox.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
                        }
                    };
                    hUser.Start();
                    Assert.True(hApp.deleteHeadset(hListed));
                    hUser.Stop();
                    Assert.False(BluetoothHeadsetStub.Paired);
                    Assert.DoesNotContain(hApp.getListOfPairedHeadsets(), h => BluetoothHeadsetStub.Name == h.m_hStrHSName);
                }
                finally
                {
                    hForm.Dispose();
                    // The default softphone's labels are shared by the program's windows; the next
                    // window of this process makes its own.
                    Type hDisplay = typeof(BririRel.frmCallControlAppUI).GetNestedType("CSoftphoneDisplay", BindingFlags.NonPublic | BindingFlags.Public);
                    hDisplay.GetField("m_hLblDefaultSFIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    hDisplay.GetField("m_hLblDefaultSFName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    hUIManager.m_hfrmApplicationUI = null;
                    hApp.Dispose();
                }
            });
        }
        finally
        {
            typeof(CHSFactory).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(HSManager.CHSManager).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(CDataManager).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The USB stack's window lived on this test's thread: the next start makes its own.
            typeof(JalvaVio.CUsbHidImpl).GetField("ms_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            foreach (string hStrFile in new[] { "WidcommAdapter.dll", "WidcommAdapter.dll.config" })
            {
                File.Delete(Path.Combine(hStrRunner, hStrFile));
            }
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", hStrOldHome);
        }
    }

    [Fact]
    public void ThePairedHeadsetOnTheToshibaStackConnectsRingsAnswersEndsAndGoesOutOfRange()
    {
        onWindowThread(() => headsetOnStack(ToshibaAdapterImpl.CToshibaImpl.getInstance()));
    }

    /// <summary>
    /// The Widcomm adapter's translation of the HFP events into the headset events the
    /// application handles; link and audio events that mean nothing to it are not passed on.
    /// </summary>
    [Theory]
    [InlineData(HfpEvents.HFP_EVENT_DEVICE_CONNECTED, HSEvents.ADAPTER_HFP_CONNECTED)]
    [InlineData(HfpEvents.HFP_EVENT_LINK_DOWN, HSEvents.ADAPTER_HFP_DISCONNECTED)]
    [InlineData(HfpEvents.HFP_EVENT_DEVICE_DISCONNECTED, HSEvents.ADAPTER_HFP_DISCONNECTED)]
    [InlineData(HfpEvents.HFP_EVENT_CONNECT_FAILED, HSEvents.HSINGICATION_CONNECTIONFAILED)]
    [InlineData(HfpEvents.HFP_EVENT_CALL_ACCEPT, HSEvents.HS_EVT_ANSWERCALL)]
    [InlineData(HfpEvents.HFP_EVENT_CALL_END, HSEvents.HS_EVT_ENDCALL)]
    [InlineData(HfpEvents.HFP_EVENT_CALL_REJECT, HSEvents.HS_EVT_REJECT_CALL)]
    [InlineData(HfpEvents.HFP_EVENT_REDIAL, HSEvents.HS_EVT_OUTGOINGCALL)]
    [InlineData(HfpEvents.HFP_EVENT_SCO_CONNECTED, null)]
    [InlineData(HfpEvents.HFP_EVENT_RFCOMM_CONNECTED, null)]
    public void TheWidcommAdapterTranslatesTheHfpEvents(HfpEvents f_eHfpEvent, HSEvents? f_eExpected)
    {
        WidcommAdapter.CWidcommImpl hAdapter = (WidcommAdapter.CWidcommImpl)FormatterServices.GetUninitializedObject(typeof(WidcommAdapter.CWidcommImpl));
        typeof(WidcommAdapter.CWidcommImpl).GetField("m_hpConnectedHS", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hAdapter, new byte[6]);
        Listener hListener = new Listener();
        hAdapter.setEventListener(hListener);
        hAdapter.handleHfpEvents(f_eHfpEvent, BluetoothHeadsetStub.Address, 0);
        Assert.Equal((null == f_eExpected) ? new int[0] : new[] { (int)f_eExpected.Value }, hListener.m_hlstEvents.Select(e => (int)e).ToArray());
    }

    [Fact]
    public void WithBothStacksTheUserIsAskedOnceAndTheChoiceIsKept()
    {
        onWindowThread(() =>
        {
            CAppManager hApp = (CAppManager)FormatterServices.GetUninitializedObject(typeof(CAppManager));
            CHSFactory hFactory = (CHSFactory)FormatterServices.GetUninitializedObject(typeof(CHSFactory));
            hFactory.m_bHSStackConflict = (byte)(HSStack.TOSHIBA | HSStack.WIDCOMM);
            CAppPDSData hPDS = (CAppPDSData)FormatterServices.GetUninitializedObject(typeof(CAppPDSData));
            typeof(CAppManager).GetField("m_hHSFactory", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hApp, hFactory);
            typeof(CAppManager).GetField("m_hPDSData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hApp, hPDS);
            MethodInfo hResolve = typeof(CAppManager).GetMethod("resolveBTStackConflict", BindingFlags.NonPublic | BindingFlags.Instance);
            hPDS.m_hStrLanguage = "en";

            // No stack chosen yet: the dialog asks; the user picks Toshiba.
            int nAsked = 0;
            System.Windows.Forms.Timer hUser = new System.Windows.Forms.Timer { Interval = 200 };
            hUser.Tick += (s, e) =>
            {
                BririRel.frmConflictResolution hDialog = Application.OpenForms.OfType<BririRel.frmConflictResolution>().FirstOrDefault();
                if ((null != hDialog) && hDialog.Visible)
                {
                    ++nAsked;
                    ((RadioButton)typeof(BririRel.frmConflictResolution).GetField("m_hrdBtnToshiba", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hDialog)).Checked = true;
                    ((Button)typeof(BririRel.frmConflictResolution).GetField("m_hbtnClose", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hDialog)).PerformClick();
                }
            };
            hUser.Start();
            hPDS.m_eBTStackUsed = HSStack.DEFAULT;
            Assert.Equal(HSStack.TOSHIBA, (HSStack)hResolve.Invoke(hApp, null));
            Assert.Equal(1, nAsked);

            // The kept choice is used without asking, while that stack is there.
            hPDS.m_eBTStackUsed = HSStack.WIDCOMM;
            Assert.Equal(HSStack.WIDCOMM, (HSStack)hResolve.Invoke(hApp, null));
            hFactory.m_bHSStackConflict = (byte)HSStack.TOSHIBA;
            Assert.Equal(HSStack.TOSHIBA, (HSStack)hResolve.Invoke(hApp, null));
            hUser.Stop();
            Assert.Equal(1, nAsked);
        });
    }
}
