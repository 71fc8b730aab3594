// Stand-in for the Cisco IP Communicator (process communicatork9) and its headset window, the side of
// the window-message protocol that ElbeVio.CCiscoImpl talks to: once started it finds the adapter's
// window "PeltezaAppInvisibleWindow", announces its own window (2038) and the device (2025, 2026),
// reports its calls with messages 2027-2041 and takes the adapter's commands 2075-2092.
// Driven by a control file (HSU_CISCO_CONTROL, default $TMPDIR/hsu-cisco/control), one command a line
// appended: start, exit, ring <number>, dial <number>, connected, end, mute on|off; it starts with the
// program when the file's first line is start. Every command it receives is appended to received.log
// beside the control file ("2092 accept call"). A test in the same assembly calls the same functions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal class CiscoCommunicatorStub : Control
{
    internal enum CallState { IDLE, RINGING_IN, DIALING, ACTIVE }

    private const string ADAPTER_WINDOW_TITLE = "PeltezaAppInvisibleWindow";
    private const int HID_INIT_DEVICE = 2025, HID_START_DEVICE = 2026, HID_STOP_DEVICE = 2027;
    private const int HID_MUTE_OFF = 2028, HID_MUTE_ON = 2029, HID_RINGER_OFF = 2032, HID_RINGER_ON = 2033;
    private const int HID_SPEAKER_ON = 2035, HID_DEVICE_ONHOOK_OFF = 2036, HID_WINDOW_HANDLE = 2038, HID_CALL_ACCEPTED_FROM_HS = 2041;
    private const int MSG_CALL_CONNECTED = 2075, MSG_END_CALL = 2077, MSG_REDIAL = 2078, MSG_MUTE_ON = 2080;
    private const int MSG_MUTE_OFF = 2081, MSG_DISCONNECT = 2089, MSG_ACCEPT_CALL = 2092;
    private static readonly Dictionary<int, string> ms_hCommandNames = new Dictionary<int, string> {
        { MSG_CALL_CONNECTED, "call connected" }, { MSG_END_CALL, "end call" }, { MSG_REDIAL, "redial" }, { MSG_MUTE_ON, "mute on" },
        { MSG_MUTE_OFF, "mute off" }, { MSG_DISCONNECT, "disconnect" }, { MSG_ACCEPT_CALL, "accept call" } };

    private static readonly object ms_hLock = new object();
    private static readonly List<int> ms_hlstReceived = new List<int>();
    private static string ms_hStrFolder;
    private static string ms_hStrControlFile;
    private static CiscoCommunicatorStub ms_hWindow;
    private static Process ms_hProcess;
    private static IntPtr ms_hWndAdapter;
    private static CallState ms_eState;
    private static bool ms_boMuted;
    private static string ms_hStrLastDialled;

    [DllImport("user32.dll")]
    private static extern int PostMessageW(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void initialize()
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
        {
            return;
        }
        try
        {
            ms_hStrControlFile = Environment.GetEnvironmentVariable("HSU_CISCO_CONTROL") ?? Path.Combine(Path.GetTempPath(), "hsu-cisco", "control");
            ms_hStrFolder = Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile));
            Directory.CreateDirectory(ms_hStrFolder);
            using (FileStream hStream = new FileStream(ms_hStrControlFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                // A first line "start" starts it with the program, from the reader's thread once the
                // program is loaded.
                bool boStart = "start" == (new StreamReader(hStream).ReadLine() ?? string.Empty).Trim();
                new Thread(readControlFile) { IsBackground = true, Name = "cisco communicator stub" }.Start(boStart ? -1 : hStream.Length);
            }
        }
        catch (Exception hException)
        {
            Console.Error.WriteLine("CiscoCommunicatorStub: " + hException.Message);
        }
    }

    #region What a test or the control file does with the Communicator

    internal static bool isRunning { get { lock (ms_hLock) { return null != ms_hWindow; } } }
    internal static bool isAnnounced { get { lock (ms_hLock) { return IntPtr.Zero != ms_hWndAdapter; } } }
    internal static CallState state { get { lock (ms_hLock) { return ms_eState; } } }
    internal static bool isMuted { get { lock (ms_hLock) { return ms_boMuted; } } }

    /// <summary>The commands the adapter posted, oldest first.</summary>
    internal static int[] received { get { lock (ms_hLock) { return ms_hlstReceived.ToArray(); } } }

    /// <summary>
    /// The Communicator starts and logs in: its process runs, and its window announces itself to
    /// the adapter's window as soon as that exists.
    /// </summary>
    internal static void start()
    {
        lock (ms_hLock)
        {
            if (null != ms_hWindow)
            {
                return;
            }
            string hStrExe = Path.Combine(ms_hStrFolder, "communicatork9");
            if (!File.Exists(hStrExe))
            {
                File.Copy("/bin/sh", hStrExe);
            }
            // A process of that name, which lives as long as this program; the adapter watches for it.
            ProcessStartInfo hStart = new ProcessStartInfo(hStrExe, "-c \"while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done\"") { UseShellExecute = false };
            ms_hProcess = Process.Start(hStart);
            ms_eState = CallState.IDLE;
            ManualResetEvent hCreated = new ManualResetEvent(false);
            Thread hThread = new Thread(() =>
            {
                CiscoCommunicatorStub hWindow = new CiscoCommunicatorStub();
                IntPtr hWnd = hWindow.Handle;
                ms_hWindow = hWindow;
                hCreated.Set();
                System.Windows.Forms.Timer hFind = new System.Windows.Forms.Timer { Interval = 200 };
                hFind.Tick += (s, e) => { if (announce(hWnd)) { hFind.Stop(); } };
                hFind.Start();
                // Its own message loop, which ends with the window: under Mono, Application.ExitThread posts
                // its quit message to the thread that made the first window, and would end that thread's loop.
                while (!hWindow.IsDisposed)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                hFind.Dispose();
            }) { IsBackground = true, Name = "cisco communicator window" };
            hThread.SetApartmentState(ApartmentState.STA);
            hThread.Start();
            hCreated.WaitOne();
        }
    }

    /// <summary>The Communicator exits: the device stops, the process and the window go.</summary>
    internal static void exit()
    {
        lock (ms_hLock)
        {
            if (null == ms_hWindow)
            {
                return;
            }
            post(HID_STOP_DEVICE);
            ms_hWndAdapter = IntPtr.Zero;
            ms_eState = CallState.IDLE;
            try
            {
                ms_hProcess.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            ms_hProcess.Dispose();
            ms_hProcess = null;
            CiscoCommunicatorStub hWindow = ms_hWindow;
            ms_hWindow = null;
            hWindow.BeginInvoke((Action)(() => hWindow.Dispose()));
        }
    }

    /// <summary>A call comes in: the ringer starts.</summary>
    internal static bool ring(string f_hStrNumber)
    {
        lock (ms_hLock)
        {
            if (IntPtr.Zero == ms_hWndAdapter)
            {
                return false;
            }
            if (CallState.IDLE != ms_eState && CallState.ACTIVE != ms_eState)
            {
                return false;
            }
            if (CallState.IDLE == ms_eState)
            {
                ms_eState = CallState.RINGING_IN;
            }
            return post(HID_RINGER_ON);
        }
    }

    /// <summary>The user dials a number on the Communicator: speaker on, off hook.</summary>
    internal static bool dial(string f_hStrNumber)
    {
        lock (ms_hLock)
        {
            if (IntPtr.Zero == ms_hWndAdapter)
            {
                return false;
            }
            if (CallState.IDLE != ms_eState)
            {
                return false;
            }
            ms_hStrLastDialled = f_hStrNumber;
            ms_eState = CallState.DIALING;
            return post(HID_SPEAKER_ON) && post(HID_DEVICE_ONHOOK_OFF);
        }
    }

    /// <summary>
    /// The call is answered: an incoming one on the Communicator (ringer off, off hook, speaker on),
    /// an outgoing one by the far end.
    /// </summary>
    internal static bool connected()
    {
        lock (ms_hLock)
        {
            if (IntPtr.Zero == ms_hWndAdapter)
            {
                return false;
            }
            if (CallState.RINGING_IN == ms_eState)
            {
                ms_eState = CallState.ACTIVE;
                return post(HID_RINGER_OFF) && post(HID_DEVICE_ONHOOK_OFF) && post(HID_SPEAKER_ON);
            }
            if (CallState.DIALING == ms_eState)
            {
                ms_eState = CallState.ACTIVE;
                return post(HID_CALL_ACCEPTED_FROM_HS);
            }
            return false;
        }
    }

    /// <summary>
    /// The call ends on the Communicator or at the far end: a call in conversation or being dialled
    /// goes on hook, a ringing one stops ringing.
    /// </summary>
    internal static bool end()
    {
        lock (ms_hLock)
        {
            if (IntPtr.Zero == ms_hWndAdapter)
            {
                return false;
            }
            CallState eState = ms_eState;
            ms_eState = CallState.IDLE;
            ms_boMuted = false;
            switch (eState)
            {
                case CallState.RINGING_IN: return post(HID_RINGER_OFF);
                case CallState.DIALING:
                case CallState.ACTIVE: return post(HID_DEVICE_ONHOOK_OFF);
                default: return false;
            }
        }
    }

    /// <summary>The user mutes or unmutes on the Communicator.</summary>
    internal static bool mute(bool f_boMute)
    {
        lock (ms_hLock)
        {
            if (IntPtr.Zero == ms_hWndAdapter)
            {
                return false;
            }
            ms_boMuted = f_boMute;
            return post(f_boMute ? HID_MUTE_ON : HID_MUTE_OFF);
        }
    }

    #endregion

    /// <summary>A window that is never shown.</summary>
    private CiscoCommunicatorStub()
    {
        Visible = false;
        Text = "cipc_pelteza";
    }

    /// <summary>The adapter's commands.</summary>
    protected override void WndProc(ref Message f_mMsg)
    {
        if (!ms_hCommandNames.ContainsKey(f_mMsg.Msg))
        {
            base.WndProc(ref f_mMsg);
            return;
        }
        lock (ms_hLock)
        {
            ms_hlstReceived.Add(f_mMsg.Msg);
            File.AppendAllText(Path.Combine(ms_hStrFolder, "received.log"), f_mMsg.Msg + " " + ms_hCommandNames[f_mMsg.Msg] + "\n");
            switch (f_mMsg.Msg)
            {
                case MSG_ACCEPT_CALL:
                    // Answered from the headset: the adapter is told so, then the ringer stops.
                    if (CallState.RINGING_IN == ms_eState)
                    {
                        ms_eState = CallState.ACTIVE;
                        post(HID_CALL_ACCEPTED_FROM_HS);
                        post(HID_RINGER_OFF);
                    }
                    break;
                case MSG_END_CALL:
                    end();
                    break;
                case MSG_REDIAL:
                    if (null != ms_hStrLastDialled)
                    {
                        dial(ms_hStrLastDialled);
                    }
                    break;
                case MSG_MUTE_ON:
                case MSG_MUTE_OFF:
                    mute(MSG_MUTE_ON == f_mMsg.Msg);
                    break;
            }
        }
    }

    /// <summary>
    /// Finds the adapter's window by its title, as FindWindow does, and tells it this window's handle
    /// and that the device is up; false while there is no such window.
    /// </summary>
    private static bool announce(IntPtr f_hWndOwn)
    {
        Hashtable hWindows = (Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        List<IntPtr> hlstHandles = new List<IntPtr>();
        lock (hWindows)
        {
            foreach (object hKey in hWindows.Keys)
            {
                hlstHandles.Add((IntPtr)hKey);
            }
        }
        foreach (IntPtr hWnd in hlstHandles)
        {
            Control hControl = Control.FromHandle(hWnd);
            if ((null != hControl) && (ADAPTER_WINDOW_TITLE == hControl.Text))
            {
                lock (ms_hLock)
                {
                    ms_hWndAdapter = hWnd;
                    PostMessageW(hWnd, HID_WINDOW_HANDLE, (UIntPtr)(ulong)f_hWndOwn.ToInt64(), IntPtr.Zero);
                    post(HID_INIT_DEVICE);
                    post(HID_START_DEVICE);
                }
                return true;
            }
        }
        return false;
    }

    private static bool post(int f_nMsg)
    {
        return (IntPtr.Zero != ms_hWndAdapter) && (0 != PostMessageW(ms_hWndAdapter, (uint)f_nMsg, UIntPtr.Zero, IntPtr.Zero));
    }

    private static void runCommand(string f_hStrLine)
    {
        string[] hParts = f_hStrLine.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (0 == hParts.Length)
        {
            return;
        }
        string hStrArgument = (hParts.Length > 1) ? hParts[1] : string.Empty;
        switch (hParts[0])
        {
            case "start": start(); break;
            case "exit": exit(); break;
            case "ring": ring(hStrArgument); break;
            case "dial": dial(hStrArgument); break;
            case "connected": connected(); break;
            case "end": end(); break;
            case "mute": mute("off" != hStrArgument); break;
            default: Console.Error.WriteLine("CiscoCommunicatorStub: unknown command " + f_hStrLine); break;
        }
    }

    private static void readControlFile(object f_hStartPosition)
    {
        long lPosition = (long)f_hStartPosition;
        if (0 > lPosition)
        {
            start();
            lPosition = new FileInfo(ms_hStrControlFile).Length;
        }
        ControlFile.follow(ms_hStrControlFile, lPosition, runCommand);
    }
}
