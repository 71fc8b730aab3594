// Stand-in for Windows' user32.dll under Mono: the C library stubs/native/user32.c exports the
// functions the program imports and hands each call to these handlers. Messages go to the
// program's own windows through Mono's message queue; registered messages get the same id in
// every process (stubs/native/user32.c); a message broadcast to all windows also reaches the other
// programs that use this stand-in, through the file user32.c appends it to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

internal static class User32Stub
{
    private delegate IntPtr Handler(IntPtr a, IntPtr b, IntPtr c, IntPtr d);

    private const int HWND_BROADCAST = 0xFFFF;
    private const int WM_TIMER = 0x113;
    private static readonly List<Handler> ms_hKeep = new List<Handler>();
    private static readonly Dictionary<string, System.Threading.Timer> ms_hTimers = new Dictionary<string, System.Threading.Timer>();
    private static readonly List<IntPtr> ms_hDeviceRecipients = new List<IntPtr>();
    private static MethodInfo ms_hPost;
    private static MethodInfo ms_hSend;
    private static Type ms_hMsgType;
    private static string ms_hStrBroadcastFile;
    private static long ms_lBroadcastRead;

    [DllImport("libuser32stub.so")]
    private static extern void user32stub_set(int f_nWhich, Handler f_hHandler);

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void initialize()
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
        {
            return;
        }
        try
        {
            Type hXplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            ms_hMsgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            Type[] hArgs = new Type[] { typeof(IntPtr), ms_hMsgType, typeof(IntPtr), typeof(IntPtr) };
            ms_hPost = hXplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, hArgs, null);
            ms_hSend = hXplatUI.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, hArgs, null);
            set(0, (h, m, w, l) => (IntPtr)postMessage(h, (int)m, w, l));
            set(1, (h, m, w, l) => sendMessage(h, (int)m, w, l));
            set(2, (h, m, w, l) => (IntPtr)(isWindow(h) ? 1 : 0));
            set(3, (h, m, w, l) => (IntPtr)(isVisible(h) ? 1 : 0));
            set(4, (h, m, w, l) => (IntPtr)showWindow(h, (int)m));
            set(6, (h, m, w, l) => setTimer(h, m, (int)w));
            set(7, (h, m, w, l) => (IntPtr)killTimer(h, m));
            set(8, (h, m, w, l) => registerDeviceNotification(h));
            // Finalizers may call the stand-in while the domain unloads or the process exits, when C can no
            // longer call back into managed code: the handlers are taken back then, and the C side answers 0.
            EventHandler hRelease = (s, e) => { for (int nWhich = 0; nWhich < 10; ++nWhich) user32stub_set(nWhich, null); };
            AppDomain.CurrentDomain.DomainUnload += hRelease;
            AppDomain.CurrentDomain.ProcessExit += hRelease;
            ms_hStrBroadcastFile = Path.Combine(Path.GetTempPath(), "user32stub-broadcast.log");
            ms_lBroadcastRead = File.Exists(ms_hStrBroadcastFile) ? new FileInfo(ms_hStrBroadcastFile).Length : 0;
            new Thread(readBroadcasts) { IsBackground = true, Name = "user32stub broadcasts" }.Start();
        }
        catch (DllNotFoundException)
        {
        }
    }

    private static void set(int f_nWhich, Handler f_hHandler)
    {
        ms_hKeep.Add(f_hHandler);
        user32stub_set(f_nWhich, f_hHandler);
    }

    private static IntPtr wParamOf(IntPtr f_hValue)
    {
        return (IntPtr)(uint)(ulong)f_hValue.ToInt64();
    }

    private static IntPtr lParamOf(IntPtr f_hValue)
    {
        return (IntPtr)(int)f_hValue.ToInt64();
    }

    /// <summary>
    /// Queues the message for the window; a broadcast goes to every top-level window of this
    /// program (and, through the file, of the other programs).
    /// </summary>
    internal static int postMessage(IntPtr f_hWnd, int f_nMsg, IntPtr f_hWParam, IntPtr f_hLParam)
    {
        IntPtr hW = wParamOf(f_hWParam);
        IntPtr hL = lParamOf(f_hLParam);
        if (HWND_BROADCAST == (int)f_hWnd.ToInt64())
        {
            deliverToAllWindows(f_nMsg, hW, hL);
            return 1;
        }
        return (bool)ms_hPost.Invoke(null, new object[] { f_hWnd, Enum.ToObject(ms_hMsgType, f_nMsg), hW, hL }) ? 1 : 0;
    }

    private static IntPtr sendMessage(IntPtr f_hWnd, int f_nMsg, IntPtr f_hWParam, IntPtr f_hLParam)
    {
        return (IntPtr)ms_hSend.Invoke(null, new object[] { f_hWnd, Enum.ToObject(ms_hMsgType, f_nMsg), wParamOf(f_hWParam), lParamOf(f_hLParam) });
    }

    private static void deliverToAllWindows(int f_nMsg, IntPtr f_hWParam, IntPtr f_hLParam)
    {
        List<IntPtr> hlstWindows = new List<IntPtr>();
        foreach (Form hForm in topLevelForms())
        {
            try
            {
                hlstWindows.Add(hForm.Handle);
            }
            catch (InvalidOperationException)
            {
            }
        }
        foreach (IntPtr hWnd in hlstWindows)
        {
            ms_hPost.Invoke(null, new object[] { hWnd, Enum.ToObject(ms_hMsgType, f_nMsg), f_hWParam, f_hLParam });
        }
    }

    /// <summary>
    /// Every top-level window of this program, hidden ones included (they are in no list of open
    /// forms): the forms in Mono's table of windows.
    /// </summary>
    private static HashSet<Form> topLevelForms()
    {
        HashSet<Form> hsetForms = new HashSet<Form>();
        System.Collections.Hashtable hWindows = (System.Collections.Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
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
            Form hForm = null;
            try
            {
                hForm = (hHandle is IntPtr) ? (Control.FromHandle((IntPtr)hHandle) as Form) : null;
            }
            catch (InvalidCastException)
            {
                // A window that is no control (a bare NativeWindow) makes Mono's FromHandle throw.
            }
            if ((null != hForm) && hForm.TopLevel && !hForm.IsDisposed)
            {
                hsetForms.Add(hForm);
            }
        }
        return hsetForms;
    }

    /// <summary>
    /// Delivers the broadcasts the other programs wrote to the shared file.
    /// </summary>
    private static void readBroadcasts()
    {
        int nOwnId = System.Diagnostics.Process.GetCurrentProcess().Id;
        while (true)
        {
            Thread.Sleep(200);
            try
            {
                if (!File.Exists(ms_hStrBroadcastFile) || new FileInfo(ms_hStrBroadcastFile).Length <= ms_lBroadcastRead)
                {
                    continue;
                }
                string hStrNew;
                using (FileStream hStream = new FileStream(ms_hStrBroadcastFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    hStream.Seek(ms_lBroadcastRead, SeekOrigin.Begin);
                    hStrNew = new StreamReader(hStream).ReadToEnd();
                    ms_lBroadcastRead = hStream.Length;
                }
                foreach (string hStrLine in hStrNew.Split('\n'))
                {
                    string[] hParts = hStrLine.Split(' ');
                    if ((4 == hParts.Length) && (nOwnId.ToString() != hParts[0]))
                    {
                        deliverToAllWindows(int.Parse(hParts[1]), (IntPtr)long.Parse(hParts[2]), (IntPtr)long.Parse(hParts[3]));
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }

    private static bool isWindow(IntPtr f_hWnd)
    {
        return (null != NativeWindow.FromHandle(f_hWnd)) || (null != Control.FromHandle(f_hWnd));
    }

    private static bool isVisible(IntPtr f_hWnd)
    {
        Control hControl = Control.FromHandle(f_hWnd);
        return (null != hControl) && hControl.Visible;
    }

    private static int showWindow(IntPtr f_hWnd, int f_nCmdShow)
    {
        Control hControl = Control.FromHandle(f_hWnd);
        if (null == hControl)
        {
            return 0;
        }
        bool boWasVisible = hControl.Visible;
        Action hShow = () => hControl.Visible = (0 != f_nCmdShow);
        if (hControl.InvokeRequired)
        {
            hControl.BeginInvoke(hShow);
        }
        else
        {
            hShow();
        }
        return boWasVisible ? 1 : 0;
    }

    private static IntPtr setTimer(IntPtr f_hWnd, IntPtr f_hID, int f_nElapse)
    {
        string hStrKey = f_hWnd + ":" + f_hID;
        killTimer(f_hWnd, f_hID);
        lock (ms_hTimers)
        {
            ms_hTimers[hStrKey] = new System.Threading.Timer(hState => postMessage(f_hWnd, WM_TIMER, f_hID, IntPtr.Zero), null, f_nElapse, f_nElapse);
        }
        return (IntPtr.Zero == f_hID) ? (IntPtr)1 : f_hID;
    }

    private static int killTimer(IntPtr f_hWnd, IntPtr f_hID)
    {
        string hStrKey = f_hWnd + ":" + f_hID;
        lock (ms_hTimers)
        {
            System.Threading.Timer hTimer;
            if (ms_hTimers.TryGetValue(hStrKey, out hTimer))
            {
                hTimer.Dispose();
                ms_hTimers.Remove(hStrKey);
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Remembers the windows that asked for device arrival and removal messages.
    /// </summary>
    private static IntPtr registerDeviceNotification(IntPtr f_hRecipient)
    {
        lock (ms_hDeviceRecipients)
        {
            ms_hDeviceRecipients.Add(f_hRecipient);
            return (IntPtr)ms_hDeviceRecipients.Count;
        }
    }

    /// <summary>
    /// Posts a device-change message to every window that registered for them.
    /// </summary>
    internal static void postDeviceChange(IntPtr f_hWParam, IntPtr f_hLParam)
    {
        lock (ms_hDeviceRecipients)
        {
            foreach (IntPtr hWnd in ms_hDeviceRecipients)
            {
                ms_hPost.Invoke(null, new object[] { hWnd, Enum.ToObject(ms_hMsgType, 0x219), f_hWParam, f_hLParam });
            }
        }
    }
}
