using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;
using BririRel;
using SkypeStub;
using TCallStatus = SKYPE4COMLib.TCallStatus;
using DorlaVel;
using SeldeTo;
using ZaldaLin;
using Xunit;

/// <summary>
/// The simulated USB headset comes and goes; a Skype call (the Skype stand-in) rings
/// the headset and the headset's buttons answer, mute, hold, swap, end and redial it; Skype is
/// found by its registry key, logged in and listed; the cloud reports reach the table emulator
/// (azurite on 127.0.0.1, which .ci/run starts). The program's core and main window run on their
/// own thread, as at a start.
/// </summary>
public class CallControlTests : IClassFixture<CallControlTests.Program>
{
    /// <summary>
    /// The program started once for the class: Skype installed and logged in, the headset plugged.
    /// </summary>
    public class Program : IDisposable
    {
        internal CAppManager m_hApp;
        internal frmCallControlAppUI m_hForm;
        /// <summary>
        /// cloudRows keeps only rows stamped at or after this time, so rows an earlier run wrote
        /// for the same machine are left out. The second taken off still admits rows stamped just
        /// before the fixture was built.
        /// </summary>
        internal readonly DateTimeOffset m_hStarted = DateTimeOffset.UtcNow.AddSeconds(-1);
        /// <summary>
        /// Owns the window and the core. Any other thread must reach them through m_hForm.Invoke or
        /// BeginInvoke.
        /// </summary>
        private readonly Thread m_hUIThread;
        /// <summary>
        /// The window's Shown handler sets this event, and the constructor blocks on it until the
        /// window is up.
        /// </summary>
        private readonly ManualResetEvent m_hShown = new ManualResetEvent(false);

        public Program()
        {
            // A new home folder per start, so the settings file is read from an empty place and
            // not from a previous run.
            string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-call-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", hStrHome);
            // The program reads its PDS data from its executable path, which here is the test
            // runner's folder. The shipped files are copied there and overwritten on each run.
            string hStrData = Path.Combine(CCommonUtilities.getApplicationExecutablePath(), "PDS");
            Directory.CreateDirectory(hStrData);
            foreach (string hStrFile in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(CAppManager).Assembly.Location), "PDS")))
            {
                File.Copy(hStrFile, Path.Combine(hStrData, Path.GetFileName(hStrFile)), true);
            }
            // Done before getInstance, so the data manager is created anew and reads the home just
            // set.
            resetStatics();
            Directory.CreateDirectory(CCommonUtilities.getConfigurablesFolder());
            // Logging is switched on only when a log folder is given in the environment.
            if (null != Environment.GetEnvironmentVariable("HSU_LOG_FOLDER"))
            {
                RalteRia.CLogManagerOptions.getInstance().setLogEnableStatus(true);
                RalteRia.CLogManagerOptions.getInstance().setCustomLogFolder(Environment.GetEnvironmentVariable("HSU_LOG_FOLDER"));
            }
            // The core finds Skype by this key. Close releases the key handle at once; the key
            // itself stays until Dispose.
            Registry.CurrentUser.CreateSubKey(CSoftPhoneStrings.SKYPE_INSTALLED_REGISTRY_KEY).Close();
            // Logged in and plugged before the core starts, so its first scan already finds both.
            SkypeClientStub.login();
            UsbHeadsetStub.plug();
            m_hUIThread = new Thread(() =>
            {
                // The core and window are made on this thread because Application.Run below pumps
                // messages for them here.
                m_hApp = CAppManager.getInstance(true);
                m_hForm = new frmCallControlAppUI(m_hApp.getUIManager(), false, false);
                m_hApp.getUIManager().m_hfrmApplicationUI = m_hForm;
                m_hForm.Shown += (s, e) => m_hShown.Set();
                // Blocks until the form is disposed. The two lines after it then clear the window
                // reference and dispose the core on this same thread.
                Application.Run(m_hForm);
                m_hApp.getUIManager().m_hfrmApplicationUI = null;
                m_hApp.Dispose();
            });
            m_hUIThread.SetApartmentState(ApartmentState.STA);
            m_hUIThread.Start();
            // Waits at most 60 s, and the result is not checked.
            m_hShown.WaitOne(60000);
        }

        public void Dispose()
        {
            // Disposing the main form must happen on its own thread. Doing so ends
            // Application.Run, which lets the UI thread dispose the core.
            m_hForm.BeginInvoke(new Action(() => m_hForm.Dispose()));
            m_hUIThread.Join(30000);
            // The headset's pending read ends with it, so that the test domain can unload.
            UsbHeadsetStub.unplug();
            // Leaves the statics empty for the next start in this process.
            resetStatics();
            // Passing false means no exception is thrown if the key is already gone.
            Registry.CurrentUser.DeleteSubKeyTree(CSoftPhoneStrings.SKYPE_INSTALLED_REGISTRY_KEY, false);
        }

        /// <summary>
        /// Another start in this process (AppTests) reads the settings of its own home and makes
        /// the default softphone's labels of its own window.
        /// </summary>
        private static void resetStatics()
        {
            // Dropping the data manager's single instance makes the next getInstance build a new
            // one.
            typeof(CDataManager).GetField("m_hActiveInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Type hDisplay = typeof(frmCallControlAppUI).GetNestedType("CSoftphoneDisplay", BindingFlags.NonPublic);
            hDisplay.GetField("m_hLblDefaultSFIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            hDisplay.GetField("m_hLblDefaultSFName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>A private field of the app core or the window, read on the UI thread.</summary>
        public object get(string f_hStrField)
        {
            // field reads a private instance field of the core by name. Invoke runs the read on
            // the UI thread and blocks until it returns the value.
            return m_hForm.Invoke(new Func<object>(() => field(m_hApp, f_hStrField)));
        }

        public AppState state
        {
            // The core's private state field, read through get on the UI thread.
            get { return (AppState)get("m_eCurrentState"); }
        }
    }

    private readonly Program m_hProgram;

    public CallControlTests(Program f_hProgram)
    {
        // xUnit builds a new instance for each test but shares one Program, so state a previous
        // test changed is restored here.
        m_hProgram = f_hProgram;
        SkypeClientStub.login();
        UsbHeadsetStub.plug();
        // Waits up to 15 s for the idle starting point, and the result is not checked.
        waitFor(() => isSkypeListed() && UsbHeadsetStub.ledsOn.Count == 0);
    }

    private static object field(object f_hObject, string f_hStrName)
    {
        // GetField with these flags finds only fields declared on the object's runtime type. A
        // name it cannot find makes GetValue fail with a NullReferenceException.
        return f_hObject.GetType().GetField(f_hStrName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f_hObject);
    }

    /// <summary>
    /// Checks every 100 ms for up to 15 s. The condition is tested once more after the loop, so one
    /// that turns true near the deadline still counts. For example, a condition true at 3.2 s
    /// returns true after about 3.3 s.
    /// </summary>
    private static bool waitFor(Func<bool> f_hCondition)
    {
        DateTime hDeadline = DateTime.Now.AddSeconds(15);
        while (!f_hCondition() && DateTime.Now < hDeadline)
        {
            Thread.Sleep(100);
        }
        return f_hCondition();
    }

    private bool isSkypeListed()
    {
        return ((List<CSoftphoneInfo>)m_hProgram.get("m_hlstSoftphoneList")).Any(s => CHeadSetupStrings.SF_SKYPE_ID == s.m_hStrSFID);
    }

    private static bool ledsAre(params string[] f_ahStrLeds)
    {
        // SetEquals ignores order, so ledsAre("online", "offhook") matches too. With no arguments
        // it waits for all LEDs to be off.
        return waitFor(() => UsbHeadsetStub.ledsOn.SetEquals(f_ahStrLeds));
    }

    private static SkypeCallStub call(string f_hStrHandle)
    {
        // Returns null while no call with that partner exists, which is why tests wait for a
        // non-null result.
        return SkypeClientStub.calls.FirstOrDefault(c => f_hStrHandle == c.PartnerHandle);
    }

    private string shownTexts()
    {
        // Every text in the window joined with "|", read on the UI thread.
        return (string)m_hProgram.m_hForm.Invoke(new Func<string>(() => string.Join("|", texts(m_hProgram.m_hForm))));
    }

    private static IEnumerable<string> texts(Control f_hControl)
    {
        // Depth first: a control's own text comes before the texts of its children.
        return new[] { f_hControl.Text }.Concat(f_hControl.Controls.Cast<Control>().SelectMany(texts));
    }

    [Fact]
    public void TheHeadsetIsShownWhilePluggedAndGoneWhenUnplugged()
    {
        // The product name shows once the headset is enumerated.
        Assert.True(waitFor(() => shownTexts().Contains(UsbHeadsetStub.PRODUCT)));
        Assert.True((bool)m_hProgram.get("m_boHSConnected"));

        UsbHeadsetStub.unplug();
        Assert.True(waitFor(() => !(bool)m_hProgram.get("m_boHSConnected")));
        Assert.Equal(UIDisplayState.UI_DISPLAY_HS_NOT_CONNECTED, (UIDisplayState)m_hProgram.get("m_eSysTrayIconState"));
        Assert.DoesNotContain(UsbHeadsetStub.PRODUCT, shownTexts());

        UsbHeadsetStub.plug();
        Assert.True(waitFor(() => (bool)m_hProgram.get("m_boHSConnected") && shownTexts().Contains(UsbHeadsetStub.PRODUCT)));
    }

    [Fact]
    public void ASkypeCallRingsTheHeadsetWhoseButtonsAnswerMuteAndEndIt()
    {
        SkypeCallStub hCall = SkypeClientStub.ring("+4930123456");
        Assert.True(ledsAre("ring"));
        Assert.True(waitFor(() => AppState.APPSTATE_RINGING == m_hProgram.state));

        // Pressing hook answers the ringing call; releasing it later ends the call.
        UsbHeadsetStub.press("hook");
        Assert.True(ledsAre("offhook", "online"));
        Assert.Equal(TCallStatus.clsInProgress, hCall.Status);
        Assert.True(waitFor(() => AppState.APPSTATE_ACTIVE == m_hProgram.state));
        Assert.Equal(UIDisplayState.UI_DISPLAY_HS_IN_USE, (UIDisplayState)m_hProgram.get("m_eSysTrayIconState"));

        UsbHeadsetStub.click("mute");
        Assert.True(ledsAre("offhook", "mute", "online"));
        Assert.True(SkypeClientStub.isMuted);

        UsbHeadsetStub.release("hook");
        Assert.True(ledsAre());
        Assert.True(waitFor(() => 0 == SkypeClientStub.calls.Length));
        Assert.Equal(TCallStatus.clsFinished, hCall.Status);
        Assert.True(waitFor(() => AppState.APPSTATE_IDLE == m_hProgram.state));
    }

    [Fact]
    public void AnIncomingCallAnsweredInSkypeTakesTheHeadsetOffHook()
    {
        SkypeCallStub hCall = SkypeClientStub.ring("erin");
        Assert.True(ledsAre("ring"));
        Assert.True(SkypeClientStub.answer(hCall));
        Assert.True(ledsAre("offhook", "online"));
        Assert.True(waitFor(() => AppState.APPSTATE_ACTIVE == m_hProgram.state));
        SkypeClientStub.hangup(hCall);
        Assert.True(ledsAre());
    }

    [Fact]
    public void ASecondCallIsHeldAndSwappedAndTheHeldCallStaysAfterTheActiveOneEnds()
    {
        SkypeCallStub hFirst = SkypeClientStub.ring("alice");
        Assert.True(ledsAre("ring"));
        UsbHeadsetStub.press("hook");
        Assert.True(ledsAre("offhook", "online"));
        SkypeCallStub hSecond = SkypeClientStub.ring("bob");
        Assert.True(ledsAre("offhook", "ring", "online"));

        // With one call active and one ringing, flash holds the first call and takes the second. A
        // second flash swaps them back.
        UsbHeadsetStub.click("flash");
        Assert.True(ledsAre("offhook", "hold", "online"));
        Assert.True(waitFor(() => TCallStatus.clsLocalHold == hFirst.Status && TCallStatus.clsInProgress == hSecond.Status));
        UsbHeadsetStub.click("flash");
        Assert.True(waitFor(() => TCallStatus.clsInProgress == hFirst.Status && TCallStatus.clsLocalHold == hSecond.Status));

        // On hook ends the call in progress; the held one stays held, the hold light on.
        UsbHeadsetStub.release("hook");
        Assert.True(waitFor(() => hFirst.isEnded));
        Assert.True(ledsAre("hold", "online"));
        Assert.Equal(TCallStatus.clsLocalHold, hSecond.Status);
        Assert.True(waitFor(() => AppState.APPSTATE_IDLE == m_hProgram.state));

        // Off hook takes the held call back.
        UsbHeadsetStub.press("hook");
        Assert.True(waitFor(() => TCallStatus.clsInProgress == hSecond.Status));
        Assert.True(ledsAre("offhook", "online"));
        UsbHeadsetStub.release("hook");
        Assert.True(waitFor(() => 0 == SkypeClientStub.calls.Length));
        Assert.True(ledsAre());
    }

    [Fact]
    public void RedialCallsTheLastNumberDialledAndDropRejectsARingingCall()
    {
        // An outgoing call placed from Skype itself, which gives redial a last number.
        SkypeClientStub.dial("carol");
        Assert.True(ledsAre("offhook", "online"));
        SkypeClientStub.hangup(call("carol"));
        Assert.True(ledsAre());
        // The app settles its state a moment after a call ends; a button pressed before that is
        // taken as part of the ended call.
        Thread.Sleep(1500);

        UsbHeadsetStub.click("redial");
        Assert.True(waitFor(() => null != call("carol")));
        SkypeClientStub.answer(call("carol"));
        Assert.True(waitFor(() => AppState.APPSTATE_ACTIVE == m_hProgram.state));
        UsbHeadsetStub.click("drop");
        Assert.True(waitFor(() => 0 == SkypeClientStub.calls.Length));

        SkypeCallStub hCall = SkypeClientStub.ring("dave");
        Assert.True(ledsAre("ring"));
        // Drop on a call that is still ringing refuses it instead of ending it.
        UsbHeadsetStub.click("drop");
        Assert.True(waitFor(() => TCallStatus.clsRefused == hCall.Status));
        Assert.True(ledsAre());
    }

    [Fact]
    public void AButtonWithNoSoftphoneLoggedInChangesNothing()
    {
        SkypeClientStub.logout();
        Assert.True(waitFor(() => !isSkypeListed()));
        UsbHeadsetStub.click("redial");
        UsbHeadsetStub.click("mute");
        // Gives the ignored buttons time to act before checking that nothing happened.
        Thread.Sleep(1000);
        Assert.Empty(SkypeClientStub.calls);
        Assert.False(SkypeClientStub.isMuted);
        Assert.True(waitFor(() => AppState.APPSTATE_IDLE == m_hProgram.state));
    }

    /// <summary>
    /// The Status tab's softphone rows as the list's placement code puts them: each label inside its parent's
    /// client area and over no other label; with vendor-defined usage the list lies below the default row.
    /// </summary>
    private bool rowsLaidOut(bool f_boVendorUsage)
    {
        return (bool)m_hProgram.m_hForm.Invoke(new Func<bool>(() =>
        {
            Control hList = (Control)field(m_hProgram.m_hForm, "m_hScrlCtrlSFLabels");
            Label[] ahRows = hList.Controls.OfType<Label>().ToArray();
            Label[] ahBoxLabels = hList.Parent.Controls.OfType<Label>().ToArray();
            Func<Label[], Control, bool> laidOut = (f_ahLabels, f_hParent) => f_ahLabels.All(l =>
                f_hParent.ClientRectangle.Contains(l.Bounds) && f_ahLabels.All(o => o == l || !o.Bounds.IntersectsWith(l.Bounds)));
            // Vendor-defined usage must equal "no box label overlaps the list". There must be at
            // least four box labels, and without vendor usage at least one softphone row. Overlap
            // is checked only among labels of the same group.
            return (f_boVendorUsage == ahBoxLabels.All(l => !l.Bounds.IntersectsWith(hList.Bounds))) && (4 <= ahBoxLabels.Length)
                && (f_boVendorUsage || 0 < ahRows.Length) && laidOut(ahRows, hList) && laidOut(ahBoxLabels, hList.Parent);
        }));
    }

    [Fact]
    public void TheSoftphoneRowsAndTheDefaultRowLieInTheirBoxesWithAndWithoutVendorDefinedUsage()
    {
        Assert.True(waitFor(() => rowsLaidOut(false)));
        UsbHeadsetStub.unplug();
        // Replugged with plug(true) so the layout is rebuilt for the other usage. The finally
        // block restores the plain headset for the tests after this one.
        UsbHeadsetStub.plug(true);
        try
        {
            Assert.True(waitFor(() => rowsLaidOut(true)));
        }
        finally
        {
            UsbHeadsetStub.unplug();
            UsbHeadsetStub.plug();
        }
    }

    [Fact]
    public void SkypeIsFoundByItsRegistryKeyAndListedWhileLoggedIn()
    {
        List<string> hlstNames = null, hlstIds = null, hlstSupported = null;
        // The three lists start null and are filled by the call.
        CCommonUtilities.getListOfInstalledSoftphones(ref hlstNames, ref hlstIds, ref hlstSupported);
        Assert.Contains(CHeadSetupStrings.SF_SKYPE_ID, hlstIds);
        Assert.True(isSkypeListed());

        SkypeClientStub.logout();
        Assert.True(waitFor(() => !isSkypeListed()));
        SkypeClientStub.login();
        Assert.True(waitFor(() => isSkypeListed()));
    }

    /// <summary>A call whose every member throws, as a broken adapter's call would.</summary>
    private class FailingCall : RealProxy
    {
        public FailingCall() : base(typeof(ICall)) { }

        public override IMessage Invoke(IMessage f_hMessage)
        {
            // Returning the exception in a ReturnMessage makes every call through the transparent
            // proxy throw InvalidOperationException.
            return new ReturnMessage(new InvalidOperationException("call gone"), (IMethodCallMessage)f_hMessage);
        }
    }

    private List<DynamicTableEntity> cloudRows(string f_hStrTable)
    {
        // The connection string comes from the test assembly's config. Per the class summary it
        // points at the local table emulator.
        CloudTable hTable = CloudStorageAccount.Parse(ConfigurationManager.AppSettings["CloudStorageConnectionString"]).CreateCloudTableClient().GetTableReference(f_hStrTable);
        string hStrMachine = m_hProgram.m_hApp.m_hStrMacID;
        // A table not yet created yields no rows. The query fetches every row and filters in
        // memory by this machine's id and the start time.
        return !hTable.Exists() ? new List<DynamicTableEntity>() : hTable.ExecuteQuery(new TableQuery<DynamicTableEntity>())
            .Where(r => hStrMachine == r.PartitionKey && r.Timestamp >= m_hProgram.m_hStarted).ToList();
    }

    [Fact]
    public void TheStartsReportAndAHandlersExceptionAreWrittenToTheCloudTables()
    {
        Assert.True(waitFor(() => cloudRows("SPReport").Any(r => r.Properties["HeadsetsConnected"].StringValue.Contains(UsbHeadsetStub.PRODUCT))));

        ICall hCall = (ICall)new FailingCall().GetTransparentProxy();
        // Called on the UI thread, like the core's own events. The test expects the exception to
        // reach the ExceptionReport table and not to escape through Invoke.
        m_hProgram.m_hForm.Invoke(new Action(() => m_hProgram.m_hApp.handleCallEvents(SFCallEvents.SFCALLEVENT_CALL_INCOMING, hCall)));
        Assert.True(waitFor(() => cloudRows("ExceptionReport").Any(r => "CAppManager::handleCallEvents" == r.Properties["MethodName"].StringValue)));
    }
}
