// Stand-in for the softphone SDK and one vendor softphone's plug-in under Mono: hidden windows in the
// program's process (the SDK and the plug-in address the program's windows by handle, and a handle only
// reaches windows of the same process through the user32 stand-in). The SDK writes VSFInfo.dat, announces
// itself with the registered SDK-started broadcast, answers the program's HSU-started message with
// WM_USER+201 and WM_USER+303; the plug-in registers with the adapter, logs in and reports its calls.
// Driven by a control file (HSU_SDK_CONTROL, default $TMPDIR/hsu-sdk/control), one command a line
// appended: start <sfid> <name>, relaunch, incoming <id>, answer <id>, end <id>, logout, wait <ms>.
// Every message the program posts to the SDK or the plug-in is appended to the file "messages" beside it
// ("PLUGIN TCE_REGISTER_SDK 2097190", "SDK WM_USER+305 0"), made empty when the program starts (lines
// appended to the control file from then on are run). A test in the same assembly can call the commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZaldaLin;

internal static class SdkSoftphoneStub
{
    private const int WM_USER = 0x0400;
    private const string LISTENER_WINDOW_NAME = "SDKWMsgListener";

    private static readonly object ms_hLock = new object();
    private static readonly List<string> ms_hlstMessages = new List<string>();
    private static readonly Dictionary<int, string> ms_hPluginMessages = new Dictionary<int, string>
    {
        { 1025, "TCE_REGISTER_SDK" }, { 1026, "TCE_QUIT_SDK_MESSAGE" }, { 1027, "ACCEPT_CALL" }, { 1028, "REJECT_CALL" },
        { 1029, "END_CALL" }, { 1030, "TCE_MUTE_MESSAGE" }, { 1031, "TCE_REDIAL_MESSAGE" }, { 1036, "TCE_OFFHOOK_MESSAGE" },
        { 1037, "TCE_ONHOOK_MESSAGE" }, { 1038, "TCE_START_EVENT_LOGGING_MESSAGE" }, { 1039, "TCE_STOP_EVENT_LOGGING_MESSAGE" },
        { 1040, "HOLD_CALL" }, { 1041, "RESUME_CALL" }, { 1042, "ACCEPT_CALL_ON_OFFHOOK" }
    };
    private static SdkWindow ms_hSDK;
    private static PluginWindow ms_hPlugin;
    private static int ms_nSFID;
    private static string ms_hStrControlFile;
    private static string ms_hStrMessagesFile;

    /// <summary>The SDK's hidden window; it lives on the thread of the program's SDK listener window.</summary>
    private class SdkWindow : Form
    {
        internal readonly Form m_hListener;
        internal IntPtr m_hHSU;
        private readonly int m_nHSUStartedMsg;
        private readonly int m_nHSUExitingMsg;

        internal SdkWindow(Form f_hListener)
        {
            m_hListener = f_hListener;
            CCommonUtilities.registerWindowsMessage(ZensaBex.CSFSDKStringDefines.INFORM_SDK_HSU_STARTED_MESSAGE, ref m_nHSUStartedMsg);
            CCommonUtilities.registerWindowsMessage(ZensaBex.CSFSDKStringDefines.INFORM_SDK_EXITING_HSU_MESSAGE, ref m_nHSUExitingMsg);
            Text = "PeltezaSFSDK";
            CreateHandle();
        }

        /// <summary>
        /// The program started (or answered the SDK's start): the SDK gives it its handle and the
        /// plug-in window of the connected softphone.
        /// </summary>
        protected override void WndProc(ref Message f_mMsg)
        {
            if (m_nHSUStartedMsg == f_mMsg.Msg)
            {
                record("SDK HSU_STARTED", (int)f_mMsg.WParam.ToInt64());
                m_hHSU = (IntPtr)(int)f_mMsg.WParam.ToInt64();
                Module1.PostMessageW(m_hHSU, WM_USER + 201, (uint)Handle.ToInt64(), 0);
                PluginWindow hPlugin = ms_hPlugin;
                if (null != hPlugin)
                {
                    Module1.PostMessageW(m_hHSU, WM_USER + 303, (uint)hPlugin.Handle.ToInt64(), ms_nSFID);
                }
                return;
            }
            if (m_nHSUExitingMsg == f_mMsg.Msg)
            {
                record("SDK HSU_EXITING", 0);
                return;
            }
            if ((WM_USER + 305 == f_mMsg.Msg) || (WM_USER + 310 == f_mMsg.Msg) || (WM_USER + 311 == f_mMsg.Msg))
            {
                record("SDK WM_USER+" + (f_mMsg.Msg - WM_USER), (int)f_mMsg.WParam.ToInt64());
                return;
            }
            base.WndProc(ref f_mMsg);
        }
    }

    /// <summary>The vendor softphone's plug-in window: it takes the adapter's commands.</summary>
    private class PluginWindow : Form
    {
        internal IntPtr m_hAdapter;

        internal PluginWindow()
        {
            Text = "vendor softphone plug-in";
            CreateHandle();
        }

        protected override void WndProc(ref Message f_mMsg)
        {
            string hStrName;
            if (!ms_hPluginMessages.TryGetValue(f_mMsg.Msg, out hStrName))
            {
                base.WndProc(ref f_mMsg);
                return;
            }
            int lWParam = (int)f_mMsg.WParam.ToInt64();
            int lLParam = (int)f_mMsg.LParam.ToInt64();
            // The call commands carry the call id in lParam, mute its state; the others their value in wParam.
            record("PLUGIN " + hStrName, ((f_mMsg.Msg >= 1027 && f_mMsg.Msg <= 1030) || f_mMsg.Msg >= 1040) ? lLParam : lWParam);
            switch (f_mMsg.Msg)
            {
                case 1025:
                    m_hAdapter = (IntPtr)lWParam;
                    postToAdapter(1144, 0, 0);
                    postToAdapter(1125, 0, 0);
                    break;
                case 1027:
                case 1042:
                    postToAdapter(1129, lLParam, 0);
                    break;
                case 1028: postToAdapter(1130, lLParam, 0); break;
                case 1029: postToAdapter(1132, lLParam, lWParam); break;
                case 1030: postToAdapter((0 != lLParam) ? 1141 : 1148, 0, 0); break;
                case 1040: postToAdapter(1135, lLParam, 0); break;
                case 1041: postToAdapter(1136, lLParam, 0); break;
            }
        }
    }

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void initialize()
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
        {
            return;
        }
        try
        {
            ms_hStrControlFile = Environment.GetEnvironmentVariable("HSU_SDK_CONTROL") ?? Path.Combine(Path.GetTempPath(), "hsu-sdk", "control");
            ms_hStrMessagesFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)), "messages");
            Directory.CreateDirectory(Path.GetDirectoryName(ms_hStrMessagesFile));
            File.WriteAllText(ms_hStrMessagesFile, string.Empty);
            long lStart = File.Exists(ms_hStrControlFile) ? new FileInfo(ms_hStrControlFile).Length : 0;
            new Thread(readControlFile) { IsBackground = true, Name = "sdk softphone stub" }.Start(lStart);
        }
        catch (Exception hException)
        {
            Console.Error.WriteLine("SdkSoftphoneStub: " + hException.Message);
        }
    }

    #region What a test or the control file does with the SDK and the softphone

    /// <summary>The messages the program posted to the SDK and the plug-in, oldest first.</summary>
    internal static string[] messages
    {
        get { lock (ms_hLock) { return ms_hlstMessages.ToArray(); } }
    }

    /// <summary>
    /// The SDK starts with one connected vendor softphone: VSFInfo.dat names it, the SDK window is
    /// made beside the program's SDK listener (found by its title within 60 s) and the SDK-started
    /// message is broadcast with its handle. False when the program's listener is not up.
    /// </summary>
    internal static bool start(int f_nSFID, string f_hStrName)
    {
        Form hListener = findWindow(LISTENER_WINDOW_NAME, 60);
        if (null == hListener)
        {
            return false;
        }
        writeVSFInfo(f_nSFID, f_hStrName);
        lock (ms_hLock)
        {
            ms_nSFID = f_nSFID;
        }
        onThreadOf(hListener, () =>
        {
            if (null == ms_hPlugin)
            {
                ms_hPlugin = new PluginWindow();
            }
            ms_hSDK = new SdkWindow(hListener);
        });
        return broadcastStarted();
    }

    /// <summary>
    /// The SDK process ends and starts again: a new SDK window announces itself; the softphone
    /// stays, and is handed to the program again.
    /// </summary>
    internal static bool relaunch()
    {
        SdkWindow hOld = ms_hSDK;
        if (null == hOld)
        {
            return false;
        }
        onThreadOf(hOld.m_hListener, () =>
        {
            hOld.Dispose();
            ms_hSDK = new SdkWindow(hOld.m_hListener);
        });
        return broadcastStarted();
    }

    internal static bool incoming(int f_lCallID) { return postToAdapter(1127, f_lCallID, 0); }
    internal static bool answer(int f_lCallID) { return postToAdapter(1129, f_lCallID, 0); }
    internal static bool end(int f_lCallID) { return postToAdapter(1132, f_lCallID, 0); }
    internal static bool logout() { return postToAdapter(1126, 0, 0); }

    #endregion

    /// <summary>The SDK-started message, to every window of every program, with the SDK window's handle.</summary>
    private static bool broadcastStarted()
    {
        int nSDKStartedMsg = 0;
        CCommonUtilities.registerWindowsMessage(ZensaBex.CSFSDKStringDefines.SDK_STARTED_MESSAGE, ref nSDKStartedMsg);
        return 0 != Module1.PostMessageW((IntPtr)0xFFFF, (uint)nSDKStartedMsg, (uint)ms_hSDK.Handle.ToInt64(), 0);
    }

    /// <summary>VSFInfo.dat as the SDK writes it: one VSFInfo node with the softphone's id, name and icon.</summary>
    private static void writeVSFInfo(int f_nSFID, string f_hStrName)
    {
        string hStrFile = string.Format("{0}\\{1}", CCommonUtilities.getVSFInfoFileDir(), CHeadSetupStrings.VSF_INFO_FILENAME);
        File.WriteAllText(hStrFile, string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<{0}>\n  <{1} {2}=\"{3}\">\n    <{4}>{5}</{4}>\n    <{6}></{6}>\n  </{1}>\n</{0}>\n",
                                                  CAppPDSDataStrings.VSFINFO_ELEMENT_TAG, CAppPDSDataStrings.VSFINFO_SF_NODE, CAppPDSDataStrings.VSFINFO_SFID_ATTRIBUTE, f_nSFID,
                                                  CAppPDSDataStrings.VSFINFO_SF_NAME_SUB_NODE, System.Security.SecurityElement.Escape(f_hStrName), CAppPDSDataStrings.VSFINFO_SF_ICON_PATH_SUB_NODE));
    }

    private static bool postToAdapter(int f_nMsg, int f_lWParam, int f_lLParam)
    {
        PluginWindow hPlugin = ms_hPlugin;
        if ((null == hPlugin) || (IntPtr.Zero == hPlugin.m_hAdapter))
        {
            return false;
        }
        return 0 != Module1.PostMessageW(hPlugin.m_hAdapter, (uint)f_nMsg, (uint)f_lWParam, f_lLParam);
    }

    private static void onThreadOf(Form f_hWindow, Action f_hAction)
    {
        if (f_hWindow.InvokeRequired)
        {
            f_hWindow.Invoke(f_hAction);
        }
        else
        {
            f_hAction();
        }
    }

    /// <summary>
    /// A window of this process by its title, as FindWindow finds it: among the forms in Mono's table
    /// of windows (a hidden form is in no list of open forms); waits up to the given seconds.
    /// </summary>
    private static Form findWindow(string f_hStrTitle, int f_nSeconds)
    {
        DateTime hEnd = DateTime.Now.AddSeconds(f_nSeconds);
        Type hHwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
        System.Collections.Hashtable hWindows = (System.Collections.Hashtable)hHwnd.GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        do
        {
            List<object> hlstHandles = new List<object>();
            lock (hWindows)
            {
                foreach (object hHandle in hWindows.Keys)
                {
                    hlstHandles.Add(hHandle);
                }
            }
            foreach (object hHandle in hlstHandles)
            {
                try
                {
                    Form hForm = (hHandle is IntPtr) ? (Control.FromHandle((IntPtr)hHandle) as Form) : null;
                    if ((null != hForm) && (f_hStrTitle == hForm.Text) && hForm.IsHandleCreated && !hForm.IsDisposed)
                    {
                        return hForm;
                    }
                }
                catch (InvalidCastException)
                {
                }
            }
            Thread.Sleep(100);
        }
        while (DateTime.Now < hEnd);
        return null;
    }

    private static void record(string f_hStrMessage, int f_lValue)
    {
        string hStrLine = f_hStrMessage + " " + f_lValue;
        lock (ms_hLock)
        {
            ms_hlstMessages.Add(hStrLine);
            try
            {
                File.AppendAllText(ms_hStrMessagesFile, hStrLine + "\n");
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>Runs the lines appended to the control file, from the given position on.</summary>
    private static void readControlFile(object f_hStartPosition)
    {
        ControlFile.follow(ms_hStrControlFile, (long)f_hStartPosition, runCommand);
    }

    private static void runCommand(string f_hStrLine)
    {
        string[] ahStrWords = f_hStrLine.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
        int nArgument = 0;
        bool boDone;
        if (0 == ahStrWords.Length || ahStrWords[0].StartsWith("#"))
        {
            return;
        }
        bool boHasArgument = (ahStrWords.Length > 1) && int.TryParse(ahStrWords[1], out nArgument);
        switch (ahStrWords[0].ToLowerInvariant())
        {
            case "start": boDone = boHasArgument && start(nArgument, (ahStrWords.Length > 2) ? ahStrWords[2] : "Vendor softphone " + nArgument); break;
            case "relaunch": boDone = relaunch(); break;
            case "incoming": boDone = boHasArgument && incoming(nArgument); break;
            case "answer": boDone = boHasArgument && answer(nArgument); break;
            case "end": boDone = boHasArgument && end(nArgument); break;
            case "logout": boDone = logout(); break;
            default: boDone = false; break;
        }
        if (!boDone)
        {
            Console.Error.WriteLine("SdkSoftphoneStub: not done (unknown, SDK not started or softphone not registered): " + f_hStrLine.Trim());
        }
    }
}
