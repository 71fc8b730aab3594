/*
 * Runs the program in a child mono process whose simulated headset and SDK are driven through
 * control files in a fresh temp folder, then appends commands to those files and polls the
 * messages and LED files until each expected step shows. A step fails after 60 seconds or as soon
 * as the program exits. The finally block broadcasts the registered exitHeadSetup message and
 * kills the process if it has not exited within 30 seconds. The second test builds the factory
 * without running its constructor, sets by reflection the two fields it uses, and checks that a
 * vendor ID keeps one adapter until the relaunch flag replaces and disposes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BririRel;
using PelteZaImplementationLayer;
using SeldeTo;
using ZaldaLin;
using Xunit;

/// <summary>
/// A vendor softphone through the SDK, the program started with the stand-in of the SDK and the
/// softphone's plug-in driven by its control file: it connects, its call rings the headset and the hook
/// switch answers and ends it, and an SDK relaunch rebuilds its adapter. Then the factory's rules for
/// vendor adapters.
/// </summary>
public class SdkSoftphoneTests
{
    /// <summary>
    /// Gives the factory test a listener to store in m_hEventListener that reacts to no callback;
    /// getDNDStatus and getCallCount return the fixed values false and 0.
    /// </summary>
    private class Listener : ISFEventListener
    {
        public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone) { }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus) { }
        public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject) { }
        public void setDNDStatus(bool f_bDNDStatus) { }
        public bool getDNDStatus() { return false; }
        public void SaveLastHeldCallID(int callId) { }
        public int getCallCount() { return 0; }
    }

    /// <summary>
    /// Polls every 250 ms for up to 60 seconds, stopping early if the program has exited, then
    /// evaluates the condition once more so a condition that became true on the last pass still
    /// counts; callers pass the result to Assert.True, so a timeout fails the named step.
    /// </summary>
    private static bool waitFor(Func<bool> f_hCondition, Process f_hProgram)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(60);
        while (!f_hCondition() && (DateTime.Now < hEnd) && !f_hProgram.HasExited)
        {
            Thread.Sleep(250);
        }
        return f_hCondition();
    }

    /// <summary>
    /// Returns an empty array while the file does not exist yet, so the conditions polled by
    /// waitFor can run before the program creates it.
    /// </summary>
    private static string[] read(string f_hStrFile)
    {
        return File.Exists(f_hStrFile) ? File.ReadAllLines(f_hStrFile) : new string[0];
    }

    /// <summary>
    /// Returns the newest registration line, or null if there is none yet. The relaunch step
    /// detects a new registration only if the newer line differs in text, because != on strings
    /// compares values.
    /// </summary>
    private static string lastRegistration(string f_hStrMessages)
    {
        return read(f_hStrMessages).LastOrDefault(hLine => hLine.StartsWith("PLUGIN TCE_REGISTER_SDK "));
    }

    [Fact]
    public void AVendorSoftphoneConnectsThroughTheSDKItsCallIsAnsweredFromTheHeadsetAndARelaunchRebuildsItsAdapter()
    {
        // A new GUID per run keeps this run's files apart from those of any other run.
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-sdk-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(hStrHome);
        string hStrSDK = Path.Combine(hStrHome, "control.sdk");
        string hStrHeadset = Path.Combine(hStrHome, "control.headset");
        string hStrLeds = Path.Combine(hStrHome, "leds");
        string hStrMessages = Path.Combine(hStrHome, "messages");
        // The headset control file starts with plug so the headset is present at start; the SDK
        // control file starts empty and gets its commands only once the program has made the
        // messages file.
        File.WriteAllText(hStrHeadset, "plug\n");
        File.WriteAllText(hStrSDK, string.Empty);
        ProcessStartInfo hStart = new ProcessStartInfo("mono", "\"" + typeof(CAppManager).Assembly.Location + "\" -nofade") { UseShellExecute = false };
        // XDG_DATA_HOME puts the program's data under the temp folder, which is where the
        // VSFInfo.dat file checked after connecting is read from.
        hStart.EnvironmentVariables["XDG_DATA_HOME"] = hStrHome;
        hStart.EnvironmentVariables["HSU_DEVICE_CONTROL"] = hStrHeadset;
        hStart.EnvironmentVariables["HSU_DEVICE_LEDS"] = hStrLeds;
        hStart.EnvironmentVariables["HSU_SDK_CONTROL"] = hStrSDK;
        using (Process hProgram = Process.Start(hStart))
        {
            try
            {
                Assert.True(waitFor(() => File.Exists(hStrMessages), hProgram), "stand-in up");
                File.AppendAllText(hStrSDK, "start 42 Demo Softphone\n");
                // Connection needs both the SDK line and a registration line; Contains on the
                // string array matches whole lines, so "SDK WM_USER+305 0" must be a complete
                // line.
                Assert.True(waitFor(() => read(hStrMessages).Contains("SDK WM_USER+305 0") && (null != lastRegistration(hStrMessages)), hProgram), "connected");
                Assert.Contains("Demo Softphone", File.ReadAllText(Path.Combine(hStrHome, "Fenlanix", "SDKCore", "VSFInfo.dat")));
                Thread.Sleep(1000);

                File.AppendAllText(hStrSDK, "incoming 5\n");
                Assert.True(waitFor(() => read(hStrLeds).Contains("ring"), hProgram), "rings");
                File.AppendAllText(hStrHeadset, "press hook\n");
                Assert.True(waitFor(() => read(hStrMessages).Contains("PLUGIN ACCEPT_CALL 5"), hProgram), "answered");
                File.AppendAllText(hStrHeadset, "release hook\n");
                Assert.True(waitFor(() => read(hStrMessages).Contains("PLUGIN END_CALL 5"), hProgram), "ended");
                // Idle means the LED file holds only whitespace once its lines are joined.
                Assert.True(waitFor(() => "" == string.Join("", read(hStrLeds)).Trim(), hProgram), "headset idle");

                // Registration seen before the relaunch, kept to tell when the adapter has
                // registered again.
                string hStrBefore = lastRegistration(hStrMessages);
                File.AppendAllText(hStrSDK, "relaunch\n");
                // Rebuilt means the quit message has been logged and the last registration line
                // has changed from the one saved above.
                Assert.True(waitFor(() => read(hStrMessages).Contains("PLUGIN TCE_QUIT_SDK_MESSAGE 0") && (hStrBefore != lastRegistration(hStrMessages)), hProgram), "rebuilt");
                File.AppendAllText(hStrSDK, "incoming 6\n");
                // A ring after the relaunch shows the rebuilt adapter still passes calls to the
                // headset.
                Assert.True(waitFor(() => read(hStrLeds).Contains("ring"), hProgram), "rings after relaunch");
            }
            finally
            {
                // Gets the message number for exitHeadSetup through the ref argument, then posts
                // it to 0xFFFF, the Win32 broadcast handle, so every top-level window receives it.
                int nExit = 0;
                CCommonUtilities.registerWindowsMessage("exitHeadSetup", ref nExit);
                Module1.PostMessageW((IntPtr)0xFFFF, (uint)nExit, 0, 0);
                // Kill only when the program has not exited within 30 seconds, so a stuck shutdown
                // cannot hold up the test run.
                if (!hProgram.WaitForExit(30000))
                {
                    hProgram.Kill();
                }
            }
        }
    }

    [Fact]
    public void TheFactoryReusesTheAdapterOfAVendorIdAndRebuildsItAfterAnSDKRelaunch()
    {
        // The factory without its constructor, which would start the adapters of every installed
        // softphone and the data manager, singletons the other tests of this process start afresh.
        CSFFactory hFactory = (CSFFactory)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CSFFactory));
        // Set by reflection because the skipped constructor leaves every field at its default,
        // null for this list and the listener.
        typeof(CSFFactory).GetField("m_hlstSoftphoneAdapters", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hFactory, new List<SFAdapterInterface.ISFInterface>());
        typeof(CSFFactory).GetField("m_hEventListener", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hFactory, new Listener());
        // Vendor 77 yields an adapter whose ID is SF_UNSUPPORTED_SF_ID followed by "77" and which
        // reports itself unsupported.
        SFAdapterInterface.ISFInterface hFirst = hFactory.createAdapterForVSF(77, 0, false);
        Assert.Equal(77, hFirst.getVendorSoftphoneID());
        Assert.Equal(CHeadSetupStrings.SF_UNSUPPORTED_SF_ID + "77", hFirst.getID());
        Assert.False(hFirst.isSupportedSoftphone());
        // With the relaunch flag false, a second request for the same vendor ID returns the same
        // instance.
        Assert.Same(hFirst, hFactory.createAdapterForVSF(77, 0, false));
        Assert.Same(hFirst, hFactory.getSFInstance(77));

        // With the third argument true, the old adapter is disposed as a Form and replaced; lookup
        // by 77 then gives the new one, while the unused ID 78 gives null.
        SFAdapterInterface.ISFInterface hRebuilt = hFactory.createAdapterForVSF(77, 0, true);
        Assert.NotSame(hFirst, hRebuilt);
        Assert.True(((Form)hFirst).IsDisposed);
        Assert.Same(hRebuilt, hFactory.getSFInstance(77));
        Assert.Null(hFactory.getSFInstance(78));
        ((IDisposable)hRebuilt).Dispose();
    }
}
