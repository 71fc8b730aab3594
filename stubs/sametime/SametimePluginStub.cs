// Stand-in for the window side of the Sametime Connect plug-in under Mono: a hidden window in the
// program's process that finds the adapter window by its title and exchanges the window messages of
// PelteZaSametimeAdapterDefs with it through the user32 stand-in, as the plug-in in the Sametime client does.
// Driven by a control file (SAMETIME_PLUGIN_CONTROL, default $TMPDIR/sametime-plugin/control), one command a
// line appended: login, logout, incoming <id>, outgoing <id>, answer <id>, end <id>, hold <id>, resume <id>,
// mute, unmute, wait <ms>. Every message the adapter posts to the plug-in is appended to the file
// "messages" beside it ("PELTEZA_ACCEPT_CALL 7"), which is made empty when the program starts (lines
// appended to the control file from then on are run); the plug-in answers the call commands as Sametime
// does, with the call's new state. A test in the same assembly can call the same commands and read messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PelteZaSametimeAdapterDefs;

internal static class SametimePluginStub
{
    private static readonly object ms_hLock = new object();
    private static readonly List<string> ms_hlstMessages = new List<string>();
    private static PluginWindow ms_hWindow;
    private static string ms_hStrControlFile;
    private static string ms_hStrMessagesFile;

    /// <summary>The plug-in's hidden window; it lives on the thread of the adapter window.</summary>
    private class PluginWindow : Form
    {
        internal readonly Form m_hAdapter;

        internal PluginWindow(Form f_hAdapter)
        {
            m_hAdapter = f_hAdapter;
            Text = "Sametime plug-in";
            CreateHandle();
        }

        protected override void WndProc(ref Message f_mMsg)
        {
            if ((int)SametimeCtlMessageIDs.PELTEZA_CONNECT <= f_mMsg.Msg && (int)SametimeCtlMessageIDs.PELTEZA_MUTE_CALL >= f_mMsg.Msg)
            {
                received((SametimeCtlMessageIDs)f_mMsg.Msg, (int)f_mMsg.WParam.ToInt64(), (int)f_mMsg.LParam.ToInt64());
                return;
            }
            base.WndProc(ref f_mMsg);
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
            ms_hStrControlFile = Environment.GetEnvironmentVariable("SAMETIME_PLUGIN_CONTROL") ?? Path.Combine(Path.GetTempPath(), "sametime-plugin", "control");
            ms_hStrMessagesFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)), "messages");
            Directory.CreateDirectory(Path.GetDirectoryName(ms_hStrMessagesFile));
            File.WriteAllText(ms_hStrMessagesFile, string.Empty);
            long lStart = File.Exists(ms_hStrControlFile) ? new FileInfo(ms_hStrControlFile).Length : 0;
            new Thread(readControlFile) { IsBackground = true, Name = "sametime plug-in stub" }.Start(lStart);
        }
        catch (Exception hException)
        {
            Console.Error.WriteLine("SametimePluginStub: " + hException.Message);
        }
    }

    #region What a test or the control file does with the plug-in

    /// <summary>The messages the adapter posted to the plug-in, oldest first.</summary>
    internal static string[] messages
    {
        get { lock (ms_hLock) { return ms_hlstMessages.ToArray(); } }
    }

    /// <summary>
    /// Sametime logs in: the plug-in window is made beside the adapter window, found by its title
    /// within 60 s (the plug-in keeps looking while the program starts), and posts it LOGGED_IN with the plug-in's handle. False when no adapter window is up.
    /// </summary>
    internal static bool login()
    {
        Form hAdapter = null;
        DateTime hEnd = DateTime.Now.AddSeconds(60);
        while ((null == (hAdapter = findAdapterWindow())) && (DateTime.Now < hEnd))
        {
            Thread.Sleep(100);
        }
        if (null == hAdapter)
        {
            return false;
        }
        PluginWindow hWindow = null;
        Action hCreate = () => hWindow = new PluginWindow(hAdapter);
        if (hAdapter.InvokeRequired)
        {
            hAdapter.Invoke(hCreate);
        }
        else
        {
            hCreate();
        }
        lock (ms_hLock)
        {
            ms_hWindow = hWindow;
        }
        return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_LOGGED_IN, (int)hWindow.Handle.ToInt64(), 0);
    }

    internal static bool logout()
    {
        bool boDone = post(SametimePluginMessageIDs.SAMETIME_PLUGIN_LOGGED_OUT, 0, 0);
        PluginWindow hWindow;
        lock (ms_hLock)
        {
            hWindow = ms_hWindow;
            ms_hWindow = null;
        }
        if (null != hWindow)
        {
            Action hDestroy = () => hWindow.Dispose();
            if (hWindow.m_hAdapter.IsHandleCreated && hWindow.m_hAdapter.InvokeRequired)
            {
                hWindow.m_hAdapter.BeginInvoke(hDestroy);
            }
            else
            {
                hDestroy();
            }
        }
        return boDone;
    }

    internal static bool incoming(int f_lCallID) { return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_INCOMING_CALL, f_lCallID, 0); }
    internal static bool outgoing(int f_lCallID) { return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_OUTGOING_CALL, f_lCallID, 0); }
    internal static bool answer(int f_lCallID) { return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_ACCEPTED, f_lCallID, 0); }
    internal static bool end(int f_lCallID) { return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_END_CALL, f_lCallID, 0); }
    internal static bool hold(int f_lCallID) { return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_HOLD_CALL, f_lCallID, 0); }
    internal static bool resume(int f_lCallID) { return post(SametimePluginMessageIDs.SAMETIME_PLUGIN_HOLD_CALL_RESUMED, f_lCallID, 0); }
    internal static bool mute(bool f_boMute) { return post(f_boMute ? SametimePluginMessageIDs.SAMETIME_PLUGIN_MUTE : SametimePluginMessageIDs.SAMETIME_PLUGIN_UNMUTE, 0, 0); }

    #endregion

    /// <summary>
    /// The adapter window, as FindWindow finds it by title: among all the windows of the process
    /// (Mono's table of them; a hidden form is in no list of open forms).
    /// </summary>
    private static Form findAdapterWindow()
    {
        try
        {
            Type hHwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            System.Collections.Hashtable hWindows = (System.Collections.Hashtable)hHwnd.GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            List<object> hlstHandles;
            lock (hWindows)
            {
                hlstHandles = new List<object>(hWindows.Keys.Cast<object>());
            }
            foreach (object hHandle in hlstHandles)
            {
                Form hForm = (hHandle is IntPtr) ? (Control.FromHandle((IntPtr)hHandle) as Form) : null;
                if ((null != hForm) && (SametimeAdapterStrings.SAMETIME_ADAPTER_WINDOW_NAME == hForm.Text) && hForm.IsHandleCreated && !hForm.IsDisposed)
                {
                    return hForm;
                }
            }
        }
        catch (Exception hException)
        {
            Console.Error.WriteLine("SametimePluginStub: " + hException.Message);
        }
        return null;
    }

    /// <summary>Posts a plug-in message to the adapter window; false while logged out.</summary>
    private static bool post(SametimePluginMessageIDs f_eMessage, int f_lWParam, int f_lLParam)
    {
        PluginWindow hWindow;
        lock (ms_hLock)
        {
            hWindow = ms_hWindow;
        }
        if ((null == hWindow) || !hWindow.m_hAdapter.IsHandleCreated)
        {
            return false;
        }
        return 0 != Module1.PostMessageW(hWindow.m_hAdapter.Handle, (uint)f_eMessage, (uint)f_lWParam, f_lLParam);
    }

    /// <summary>
    /// A command of the adapter: recorded, then answered as Sametime does once it has carried it out.
    /// </summary>
    private static void received(SametimeCtlMessageIDs f_eMessage, int f_lWParam, int f_lLParam)
    {
        string hStrLine = string.Format("{0} {1}", f_eMessage, (SametimeCtlMessageIDs.PELTEZA_MUTE_CALL == f_eMessage) ? f_lLParam : f_lWParam);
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
        switch (f_eMessage)
        {
            case SametimeCtlMessageIDs.PELTEZA_CONNECT: post(SametimePluginMessageIDs.SAMETIME_PLUGIN_CONNECT_ACK, 0, 0); break;
            case SametimeCtlMessageIDs.PELTEZA_ACCEPT_CALL: answer(f_lWParam); break;
            case SametimeCtlMessageIDs.PELTEZA_REJECT_CALL: post(SametimePluginMessageIDs.SAMETIME_PLUGIN_CALL_REJECTED, f_lWParam, 0); break;
            case SametimeCtlMessageIDs.PELTEZA_END_CALL: end(f_lWParam); break;
            case SametimeCtlMessageIDs.PELTEZA_MUTE_CALL: mute(0 != f_lLParam); break;
        }
    }

    /// <summary>Runs the lines appended to the control file, from the given position on.</summary>
    private static void readControlFile(object f_hStartPosition)
    {
        ControlFile.follow(ms_hStrControlFile, (long)f_hStartPosition, runCommand);
    }

    private static void runCommand(string f_hStrLine)
    {
        string[] ahStrWords = f_hStrLine.Trim().ToLowerInvariant().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        int nArgument = 0;
        bool boDone;
        if (0 == ahStrWords.Length || ahStrWords[0].StartsWith("#"))
        {
            return;
        }
        bool boHasArgument = (ahStrWords.Length > 1) && int.TryParse(ahStrWords[1], out nArgument);
        switch (ahStrWords[0])
        {
            case "login": boDone = login(); break;
            case "logout": boDone = logout(); break;
            case "incoming": boDone = boHasArgument && incoming(nArgument); break;
            case "outgoing": boDone = boHasArgument && outgoing(nArgument); break;
            case "answer": boDone = boHasArgument && answer(nArgument); break;
            case "end": boDone = boHasArgument && end(nArgument); break;
            case "hold": boDone = boHasArgument && hold(nArgument); break;
            case "resume": boDone = boHasArgument && resume(nArgument); break;
            case "mute": boDone = mute(true); break;
            case "unmute": boDone = mute(false); break;
            default: boDone = false; break;
        }
        if (!boDone)
        {
            Console.Error.WriteLine("SametimePluginStub: not done (unknown, or not logged in): " + f_hStrLine.Trim());
        }
    }
}
