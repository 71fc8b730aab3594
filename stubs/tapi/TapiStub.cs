// Stand-in for Windows' tapi32.dll and the TAPI service provider of the "Galdevia IP Softphone", under Mono:
// one line device whose line is in service while the softphone is logged in, and the softphone's calls.
// The C library stubs/tapi/tapi32.c exports the functions the program imports and keeps the message
// queues that lineGetMessage reads; every other call comes to the handlers here. Line and call state
// changes reach the application as LINE_LINEDEVSTATE, LINE_APPNEWCALL, LINE_CALLSTATE and LINE_REPLY.
// What the application asks of a call (answer, drop, hold, unhold, makecall) is recorded, one line each
// ("answer 5551234"), in the requests file beside the control file.
// Driven by a control file (HSU_TAPI_CONTROL, default $TMPDIR/hsu-tapi/control), one command a line
// appended: login, logout, ring <number> (incoming call), dial <number> (call dialled on the softphone),
// pickup [<number>] (the called party answers), hangup [<number>] (the other party ends), wait <ms>.
// Starts logged in, unless HSU_TAPI_LOGGEDIN=0 or the file's first line is logout.
// A test in the same assembly can call login(), logout(), ring(), dial(), pickup(), hangup() and read requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

/// <summary>
/// Answers the TAPI functions that the C side forwards, from one table of applications, open lines
/// and calls kept under ms_hLock: the handlers look their handles up there, check pointers,
/// versions and structure sizes, change the table and post LINE_* messages through tapistub_post to
/// the queue of each open line's application. Unlike TAPI, where each application holds its own
/// call handle and privilege, one Call record and handle serve every open line.
/// </summary>
internal static unsafe class TapiStub
{
    private delegate IntPtr Handler(IntPtr a, IntPtr b, IntPtr c, IntPtr d, IntPtr e, IntPtr f, IntPtr g, IntPtr h, IntPtr i);

    internal const string LINE_NAME = "Galdevia IP Softphone (2001)";
    internal const string PROVIDER_INFO = "Galdevia IP Softphone Service Provider";
    internal const string OWN_NUMBER = "2001";
    private const uint NUM_DEVICES = 1;
    private const uint API_VERSION_LOW = 0x00010004;
    private const uint API_VERSION_HIGH = 0x00030001;

    private const int LINEERR_BADDEVICEID = unchecked((int)0x80000002);
    private const int LINEERR_INCOMPATIBLEAPIVERSION = unchecked((int)0x8000000D);
    private const int LINEERR_INVALAPPHANDLE = unchecked((int)0x80000015);
    private const int LINEERR_INVALCALLHANDLE = unchecked((int)0x80000019);
    private const int LINEERR_INVALCALLPRIVILEGE = unchecked((int)0x8000001B);
    private const int LINEERR_INVALCALLSTATE = unchecked((int)0x8000001D);
    private const int LINEERR_INVALLINEHANDLE = unchecked((int)0x8000002C);
    private const int LINEERR_INVALPOINTER = unchecked((int)0x80000035);
    private const int LINEERR_NOTOWNER = unchecked((int)0x80000046);
    private const int LINEERR_OPERATIONUNAVAIL = unchecked((int)0x80000049);
    private const int LINEERR_RESOURCEUNAVAIL = unchecked((int)0x8000004B);
    private const int LINEERR_STRUCTURETOOSMALL = unchecked((int)0x8000004D);

    private const uint LINE_CALLSTATE = 2;
    private const uint LINE_LINEDEVSTATE = 8;
    private const uint LINE_REPLY = 12;
    private const uint LINE_APPNEWCALL = 23;

    private const uint LINECALLSTATE_IDLE = 0x00000001;
    private const uint LINECALLSTATE_OFFERING = 0x00000002;
    private const uint LINECALLSTATE_ACCEPTED = 0x00000004;
    private const uint LINECALLSTATE_DIALTONE = 0x00000008;
    private const uint LINECALLSTATE_DIALING = 0x00000010;
    private const uint LINECALLSTATE_RINGBACK = 0x00000020;
    private const uint LINECALLSTATE_CONNECTED = 0x00000100;
    private const uint LINECALLSTATE_PROCEEDING = 0x00000200;
    private const uint LINECALLSTATE_ONHOLD = 0x00000400;
    private const uint LINECALLSTATE_DISCONNECTED = 0x00004000;
    private const uint LINEDEVSTATE_INSERVICE = 0x00000040;
    private const uint LINEDEVSTATE_OUTOFSERVICE = 0x00000080;
    private const uint LINECALLPRIVILEGE_MONITOR = 0x00000002;
    private const uint LINECALLPRIVILEGE_OWNER = 0x00000004;
    private const uint LINEDISCONNECTMODE_NORMAL = 0x00000001;
    private const uint LINECALLORIGIN_OUTBOUND = 0x00000001;
    private const uint LINECALLORIGIN_EXTERNAL = 0x00000004;
    private const uint LINEINITIALIZEEXOPTION_USEHIDDENWINDOW = 0x00000001;
    private const uint LINEMEDIAMODE_INTERACTIVEVOICE = 0x00000004;

    /// <summary>Fixed parts of LINEDEVCAPS and LINECALLINFO (TAPI 3.0); their strings follow.</summary>
    private const int LINEDEVCAPS_FIXED_SIZE = 256;
    private const int LINECALLINFO_FIXED_SIZE = 344;

    private class Line
    {
        public uint m_hLine;
        public uint m_hLineApp;
        public UIntPtr m_pCallbackInstance;
        public uint m_dwStatusMessages;
    }

    private class Call
    {
        public uint m_hCall;
        public bool m_boOutbound;
        public string m_hStrNumber;
        public uint m_dwState;
        public uint m_dwPrivilege;
    }

    private static readonly object ms_hLock = new object();
    private static readonly List<Handler> ms_hKeep = new List<Handler>();
    private static readonly List<uint> ms_hlstLineApps = new List<uint>();
    private static readonly List<Line> ms_hlstLines = new List<Line>();
    private static readonly List<Call> ms_hlstCalls = new List<Call>();
    private static readonly List<string> ms_hlstRequests = new List<string>();
    private static uint ms_nNextLineApp = 0x100;
    private static uint ms_nNextLine = 0x200;
    private static uint ms_nNextCall = 0x10000;
    private static int ms_nNextRequest = 1;
    private static bool ms_boLoggedIn = true;
    private static string ms_hStrControlFile;
    private static string ms_hStrRequestsFile;

    [DllImport("libtapistub.so")]
    private static extern void tapistub_set(int f_nWhich, Handler f_hHandler);
    [DllImport("libtapistub.so")]
    private static extern int tapistub_open_queue(uint f_hLineApp);
    [DllImport("libtapistub.so")]
    private static extern void tapistub_close_queue(uint f_hLineApp);
    [DllImport("libtapistub.so")]
    private static extern int tapistub_post(uint f_hLineApp, uint f_hDevice, uint f_dwMessageID, UIntPtr f_pInstance, UIntPtr f_dwParam1, UIntPtr f_dwParam2, UIntPtr f_dwParam3);

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void initialize()
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
        {
            return;
        }
        try
        {
            Handler[] ahHandlers = {
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineInitializeEx((uint*)a, (uint*)e, (uint*)f, (byte*)g),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineNegotiateAPIVersion((uint)a, (uint)b, (uint)c, (uint)d, (uint*)e, (byte*)f),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineGetDevCaps((uint)a, (uint)b, (byte*)e),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineOpen((uint)a, (uint)b, (uint*)c, (uint)d, (UIntPtr)(ulong)f),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineSetStatusMessages((uint)a, (uint)b),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineGetCallInfo((uint)a, (byte*)b),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineMakeCall((uint)a, (uint*)b, Marshal.PtrToStringAnsi(c)),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineDeallocateCall((uint)a),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineClose((uint)a),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineShutdown((uint)a),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)lineSetCallPrivilege((uint)a, (uint)b),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)callRequest((uint)a, "answer", LINECALLSTATE_OFFERING | LINECALLSTATE_ACCEPTED, LINECALLSTATE_CONNECTED),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)callRequest((uint)a, "drop", ~LINECALLSTATE_IDLE, LINECALLSTATE_IDLE),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)callRequest((uint)a, "hold", LINECALLSTATE_CONNECTED, LINECALLSTATE_ONHOLD),
                (a, b, c, d, e, f, g, h, i) => (IntPtr)callRequest((uint)a, "unhold", LINECALLSTATE_ONHOLD, LINECALLSTATE_CONNECTED),
            };
            for (int nIndex = 0; nIndex < ahHandlers.Length; ++nIndex)
            {
                ms_hKeep.Add(ahHandlers[nIndex]);
                tapistub_set(nIndex, ahHandlers[nIndex]);
            }
            // Finalizers may call the stand-in while the domain unloads or the process exits, when C can no
            // longer call back into managed code: the handlers are taken back then, and the C side answers 0.
            EventHandler hRelease = (s, e) => { for (int nWhich = 0; nWhich < ahHandlers.Length; ++nWhich) tapistub_set(nWhich, null); };
            AppDomain.CurrentDomain.DomainUnload += hRelease;
            AppDomain.CurrentDomain.ProcessExit += hRelease;

            ms_hStrControlFile = Environment.GetEnvironmentVariable("HSU_TAPI_CONTROL") ?? Path.Combine(Path.Combine(Path.GetTempPath(), "hsu-tapi"), "control");
            ms_hStrRequestsFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)), "requests");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)));
            using (FileStream hStream = new FileStream(ms_hStrControlFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                string hStrFirst = new StreamReader(hStream).ReadLine();
                ms_boLoggedIn = ("0" != Environment.GetEnvironmentVariable("HSU_TAPI_LOGGEDIN")) && ("logout" != (hStrFirst ?? string.Empty).Trim());
                new Thread(readControlFile) { IsBackground = true, Name = "tapi stub" }.Start(hStream.Length);
            }
        }
        catch (DllNotFoundException)
        {
        }
        catch (Exception hException)
        {
            Console.Error.WriteLine("TapiStub: " + hException.Message);
        }
    }

    #region What a test or the control file does with the softphone

    internal static bool loggedIn
    {
        get { lock (ms_hLock) { return ms_boLoggedIn; } }
    }

    /// <summary>What the program asked of the calls, oldest first ("answer 5551234", "makecall 5550100").</summary>
    internal static string[] requests
    {
        get { lock (ms_hLock) { return ms_hlstRequests.ToArray(); } }
    }

    /// <summary>How many applications have TAPI initialized (lineInitializeEx, not yet lineShutdown).</summary>
    internal static int lineAppCount
    {
        get { lock (ms_hLock) { return ms_hlstLineApps.Count; } }
    }

    /// <summary>The softphone logs in: its open lines come into service.</summary>
    internal static bool login()
    {
        lock (ms_hLock)
        {
            if (!ms_boLoggedIn)
            {
                ms_boLoggedIn = true;
                postLineState(LINEDEVSTATE_INSERVICE);
            }
        }
        return true;
    }

    /// <summary>The softphone logs out: its calls go idle and its open lines out of service.</summary>
    internal static bool logout()
    {
        lock (ms_hLock)
        {
            if (ms_boLoggedIn)
            {
                ms_boLoggedIn = false;
                foreach (Call hCall in ms_hlstCalls)
                {
                    if (LINECALLSTATE_IDLE != hCall.m_dwState)
                    {
                        setState(hCall, LINECALLSTATE_IDLE, 0);
                    }
                }
                postLineState(LINEDEVSTATE_OUTOFSERVICE);
            }
        }
        return true;
    }

    /// <summary>An incoming call from the number offers itself to the line's owner; false when logged out.</summary>
    internal static bool ring(string f_hStrNumber)
    {
        return newCall(f_hStrNumber, false, LINECALLPRIVILEGE_OWNER, LINECALLSTATE_OFFERING);
    }

    /// <summary>The user dials the number on the softphone itself: the line's applications monitor the call.</summary>
    internal static bool dial(string f_hStrNumber)
    {
        return newCall(f_hStrNumber, true, LINECALLPRIVILEGE_MONITOR, LINECALLSTATE_DIALING) &&
               changeCall(f_hStrNumber, LINECALLSTATE_DIALING, LINECALLSTATE_RINGBACK, 0);
    }

    /// <summary>The called party answers an outgoing call (the newest, or the one to the number).</summary>
    internal static bool pickup(string f_hStrNumber)
    {
        return changeCall(f_hStrNumber, LINECALLSTATE_DIALING | LINECALLSTATE_PROCEEDING | LINECALLSTATE_RINGBACK, LINECALLSTATE_CONNECTED, 0);
    }

    /// <summary>The other party ends the call, or gives up ringing: disconnected, then the softphone clears it.</summary>
    internal static bool hangup(string f_hStrNumber)
    {
        return changeCall(f_hStrNumber, ~(LINECALLSTATE_IDLE | LINECALLSTATE_DISCONNECTED), LINECALLSTATE_DISCONNECTED, LINEDISCONNECTMODE_NORMAL) &&
               changeCall(f_hStrNumber, LINECALLSTATE_DISCONNECTED, LINECALLSTATE_IDLE, 0);
    }

    private static bool newCall(string f_hStrNumber, bool f_boOutbound, uint f_dwPrivilege, uint f_dwState)
    {
        if (string.IsNullOrEmpty(f_hStrNumber))
        {
            return false;
        }
        lock (ms_hLock)
        {
            if (!ms_boLoggedIn)
            {
                return false;
            }
            Call hCall = new Call { m_hCall = ms_nNextCall++, m_boOutbound = f_boOutbound, m_hStrNumber = f_hStrNumber, m_dwPrivilege = f_dwPrivilege };
            ms_hlstCalls.Add(hCall);
            foreach (Line hLine in ms_hlstLines)
            {
                post(hLine, hLine.m_hLine, LINE_APPNEWCALL, 0, hCall.m_hCall, f_dwPrivilege);
            }
            setState(hCall, f_dwState, 0);
        }
        return true;
    }

    /// <summary>Moves the newest call (to or from the number, if given) that is in one of the states.</summary>
    private static bool changeCall(string f_hStrNumber, uint f_dwFromStates, uint f_dwState, uint f_dwDetail)
    {
        lock (ms_hLock)
        {
            for (int nIndex = ms_hlstCalls.Count - 1; nIndex >= 0; --nIndex)
            {
                Call hCall = ms_hlstCalls[nIndex];
                if ((0 != (hCall.m_dwState & f_dwFromStates)) && (string.IsNullOrEmpty(f_hStrNumber) || (f_hStrNumber == hCall.m_hStrNumber)))
                {
                    setState(hCall, f_dwState, f_dwDetail);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>Runs the lines appended to the control file, from the given position on.</summary>
    private static void readControlFile(object f_hStartPosition)
    {
        ControlFile.follow(ms_hStrControlFile, (long)f_hStartPosition, runCommand);
    }

    private static void runCommand(string f_hStrLine)
    {
        string[] ahStrWords = f_hStrLine.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        bool boDone;
        if (0 == ahStrWords.Length || ahStrWords[0].StartsWith("#"))
        {
            return;
        }
        string hStrArgument = (ahStrWords.Length > 1) ? ahStrWords[1] : null;
        switch (ahStrWords[0].ToLowerInvariant())
        {
            case "login": boDone = login(); break;
            case "logout": boDone = logout(); break;
            case "ring": boDone = ring(hStrArgument); break;
            case "dial": boDone = dial(hStrArgument); break;
            case "pickup": boDone = pickup(hStrArgument); break;
            case "hangup": boDone = hangup(hStrArgument); break;
            default: boDone = false; break;
        }
        if (!boDone)
        {
            Console.Error.WriteLine("TapiStub: not done (unknown, logged out, or no such call): " + f_hStrLine.Trim());
        }
    }

    #endregion

    #region The line and its calls as the TAPI functions see them

    private static int lineInitializeEx(uint* f_phLineApp, uint* f_pdwNumDevs, uint* f_pdwAPIVersion, byte* f_pParams)
    {
        if (null == f_phLineApp || null == f_pdwNumDevs || null == f_pdwAPIVersion)
        {
            return LINEERR_INVALPOINTER;
        }
        // Messages are handed out by lineGetMessage only: no hidden window calls a callback here.
        if (null == f_pParams || 0 != (*(uint*)(f_pParams + 12) & LINEINITIALIZEEXOPTION_USEHIDDENWINDOW))
        {
            return LINEERR_OPERATIONUNAVAIL;
        }
        if (*(uint*)f_pParams < 24)
        {
            return LINEERR_STRUCTURETOOSMALL;
        }
        lock (ms_hLock)
        {
            uint hLineApp = ms_nNextLineApp++;
            if (0 == tapistub_open_queue(hLineApp))
            {
                return LINEERR_RESOURCEUNAVAIL;
            }
            ms_hlstLineApps.Add(hLineApp);
            *(uint*)(f_pParams + 4) = *(uint*)f_pParams;
            *(uint*)(f_pParams + 8) = *(uint*)f_pParams;
            *f_phLineApp = hLineApp;
            *f_pdwNumDevs = NUM_DEVICES;
            *f_pdwAPIVersion = API_VERSION_HIGH;
        }
        return 0;
    }

    private static int checkDevice(uint f_hLineApp, uint f_dwDeviceID)
    {
        if (!ms_hlstLineApps.Contains(f_hLineApp))
        {
            return LINEERR_INVALAPPHANDLE;
        }
        return (f_dwDeviceID < NUM_DEVICES) ? 0 : LINEERR_BADDEVICEID;
    }

    private static int lineNegotiateAPIVersion(uint f_hLineApp, uint f_dwDeviceID, uint f_dwLow, uint f_dwHigh, uint* f_pdwAPIVersion, byte* f_pExtensionID)
    {
        lock (ms_hLock)
        {
            int nResult = checkDevice(f_hLineApp, f_dwDeviceID);
            if (0 != nResult)
            {
                return nResult;
            }
        }
        if (null == f_pdwAPIVersion)
        {
            return LINEERR_INVALPOINTER;
        }
        if (f_dwHigh < API_VERSION_LOW || f_dwLow > API_VERSION_HIGH || f_dwLow > f_dwHigh)
        {
            return LINEERR_INCOMPATIBLEAPIVERSION;
        }
        *f_pdwAPIVersion = Math.Min(f_dwHigh, API_VERSION_HIGH);
        if (null != f_pExtensionID)
        {
            for (int nIndex = 0; nIndex < 16; ++nIndex)
            {
                f_pExtensionID[nIndex] = 0;
            }
        }
        return 0;
    }

    private static int lineGetDevCaps(uint f_hLineApp, uint f_dwDeviceID, byte* f_pDevCaps)
    {
        lock (ms_hLock)
        {
            int nResult = checkDevice(f_hLineApp, f_dwDeviceID);
            if (0 != nResult)
            {
                return nResult;
            }
        }
        // The API and extension versions passed to lineGetDevCaps are not read here, whereas TAPI
        // answers LINEERR_INCOMPATIBLEAPIVERSION for a version outside the supported range.
        if (null == f_pDevCaps)
        {
            return LINEERR_INVALPOINTER;
        }
        if (*(uint*)f_pDevCaps < LINEDEVCAPS_FIXED_SIZE)
        {
            return LINEERR_STRUCTURETOOSMALL;
        }
        clearFixedPart(f_pDevCaps, LINEDEVCAPS_FIXED_SIZE);
        int nNeeded = LINEDEVCAPS_FIXED_SIZE;
        putString(f_pDevCaps, 12, PROVIDER_INFO, ref nNeeded);
        putString(f_pDevCaps, 32, LINE_NAME, ref nNeeded);
        *(uint*)(f_pDevCaps + 28) = 0x2001;                             // dwPermanentLineID
        *(uint*)(f_pDevCaps + 40) = 1;                                  // dwStringFormat: ASCII
        *(uint*)(f_pDevCaps + 44) = 1;                                  // dwAddressModes: by address ID
        *(uint*)(f_pDevCaps + 48) = 1;                                  // dwNumAddresses
        *(uint*)(f_pDevCaps + 52) = 1;                                  // dwBearerModes: voice
        *(uint*)(f_pDevCaps + 60) = LINEMEDIAMODE_INTERACTIVEVOICE;     // dwMediaModes
        return 0;
    }

    private static int lineOpen(uint f_hLineApp, uint f_dwDeviceID, uint* f_phLine, uint f_dwAPIVersion, UIntPtr f_pCallbackInstance)
    {
        lock (ms_hLock)
        {
            int nResult = checkDevice(f_hLineApp, f_dwDeviceID);
            if (0 != nResult)
            {
                return nResult;
            }
            if (null == f_phLine)
            {
                return LINEERR_INVALPOINTER;
            }
            if (f_dwAPIVersion < API_VERSION_LOW || f_dwAPIVersion > API_VERSION_HIGH)
            {
                return LINEERR_INCOMPATIBLEAPIVERSION;
            }
            // The provider's line is there only while the softphone is logged in.
            if (!ms_boLoggedIn)
            {
                return LINEERR_RESOURCEUNAVAIL;
            }
            // The privileges and media modes asked for are not read, so every open line gets
            // LINE_APPNEWCALL and every call's states, even one that TAPI would give no call
            // privilege; TAPI offers calls only to lines opened with owner or monitor privilege.
            Line hLine = new Line { m_hLine = ms_nNextLine++, m_hLineApp = f_hLineApp, m_pCallbackInstance = f_pCallbackInstance };
            ms_hlstLines.Add(hLine);
            *f_phLine = hLine.m_hLine;
        }
        return 0;
    }

    private static int lineSetStatusMessages(uint f_hLine, uint f_dwLineStates)
    {
        lock (ms_hLock)
        {
            Line hLine = ms_hlstLines.Find(hEach => hEach.m_hLine == f_hLine);
            if (null == hLine)
            {
                return LINEERR_INVALLINEHANDLE;
            }
            hLine.m_dwStatusMessages = f_dwLineStates;
        }
        return 0;
    }

    private static int lineGetCallInfo(uint f_hCall, byte* f_pCallInfo)
    {
        lock (ms_hLock)
        {
            Call hCall = ms_hlstCalls.Find(hEach => hEach.m_hCall == f_hCall);
            if (null == hCall)
            {
                return LINEERR_INVALCALLHANDLE;
            }
            if (null == f_pCallInfo)
            {
                return LINEERR_INVALPOINTER;
            }
            if (*(uint*)f_pCallInfo < LINECALLINFO_FIXED_SIZE)
            {
                return LINEERR_STRUCTURETOOSMALL;
            }
            clearFixedPart(f_pCallInfo, LINECALLINFO_FIXED_SIZE);
            // The fixed part stays zero where nothing is set below, so hLine at offset 12 reads 0,
            // whereas TAPI reports there the handle of the calling application's line.
            int nNeeded = LINECALLINFO_FIXED_SIZE;
            *(uint*)(f_pCallInfo + 16) = 0;                                                                // dwLineDeviceID
            *(uint*)(f_pCallInfo + 24) = 1;                                                                // dwBearerMode: voice
            *(uint*)(f_pCallInfo + 32) = LINEMEDIAMODE_INTERACTIVEVOICE;                                   // dwMediaMode
            *(uint*)(f_pCallInfo + 40) = hCall.m_hCall;                                                    // dwCallID
            *(uint*)(f_pCallInfo + 80) = hCall.m_boOutbound ? LINECALLORIGIN_OUTBOUND : LINECALLORIGIN_EXTERNAL; // dwOrigin
            *(uint*)(f_pCallInfo + 108) = 8;                                                               // dwCallerIDFlags: address
            putString(f_pCallInfo, 112, hCall.m_boOutbound ? OWN_NUMBER : hCall.m_hStrNumber, ref nNeeded);
            *(uint*)(f_pCallInfo + 128) = 8;                                                               // dwCalledIDFlags: address
            putString(f_pCallInfo, 132, hCall.m_boOutbound ? hCall.m_hStrNumber : OWN_NUMBER, ref nNeeded);
        }
        return 0;
    }

    /// <summary>A call the program makes: to the address, or with no address for dial tone.</summary>
    private static int lineMakeCall(uint f_hLine, uint* f_phCall, string f_hStrAddress)
    {
        lock (ms_hLock)
        {
            Line hLine = ms_hlstLines.Find(hEach => hEach.m_hLine == f_hLine);
            if (null == hLine)
            {
                return LINEERR_INVALLINEHANDLE;
            }
            if (null == f_phCall)
            {
                return LINEERR_INVALPOINTER;
            }
            if (!ms_boLoggedIn)
            {
                return LINEERR_RESOURCEUNAVAIL;
            }
            int nRequestID = record(string.IsNullOrEmpty(f_hStrAddress) ? "makecall" : "makecall " + f_hStrAddress);
            Call hCall = new Call { m_hCall = ms_nNextCall++, m_boOutbound = true, m_hStrNumber = f_hStrAddress, m_dwPrivilege = LINECALLPRIVILEGE_OWNER };
            ms_hlstCalls.Add(hCall);
            *f_phCall = hCall.m_hCall;
            post(hLine, 0, LINE_REPLY, (uint)nRequestID, 0, 0);
            if (string.IsNullOrEmpty(f_hStrAddress))
            {
                setState(hCall, LINECALLSTATE_DIALTONE, 0);
            }
            else
            {
                setState(hCall, LINECALLSTATE_DIALING, 0);
                setState(hCall, LINECALLSTATE_RINGBACK, 0);
            }
            return nRequestID;
        }
    }

    private static int lineDeallocateCall(uint f_hCall)
    {
        lock (ms_hLock)
        {
            Call hCall = ms_hlstCalls.Find(hEach => hEach.m_hCall == f_hCall);
            if (null == hCall)
            {
                return LINEERR_INVALCALLHANDLE;
            }
            // The only owner of a call must drop it first.
            if (LINECALLSTATE_IDLE != hCall.m_dwState && LINECALLPRIVILEGE_OWNER == hCall.m_dwPrivilege)
            {
                return LINEERR_INVALCALLSTATE;
            }
            // One record and handle stand for the call in every application, so deallocating it
            // here removes it for all of them; in TAPI each application deallocates only its own
            // handle, and only the sole owner is refused while the call is not idle.
            ms_hlstCalls.Remove(hCall);
        }
        return 0;
    }

    private static int lineClose(uint f_hLine)
    {
        lock (ms_hLock)
        {
            // Only the line is forgotten and its calls stay as they are; TAPI also takes back the
            // application's ownership of calls on the line and drops those it alone owned.
            return (0 < ms_hlstLines.RemoveAll(hEach => hEach.m_hLine == f_hLine)) ? 0 : LINEERR_INVALLINEHANDLE;
        }
    }

    /// <summary>The application's lines close and its message queue goes.</summary>
    private static int lineShutdown(uint f_hLineApp)
    {
        lock (ms_hLock)
        {
            if (!ms_hlstLineApps.Remove(f_hLineApp))
            {
                return LINEERR_INVALAPPHANDLE;
            }
            // As with lineClose, the application's calls are left as they are, whereas TAPI drops
            // the calls it alone owns when its lines close.
            ms_hlstLines.RemoveAll(hEach => hEach.m_hLineApp == f_hLineApp);
            tapistub_close_queue(f_hLineApp);
        }
        return 0;
    }

    private static int lineSetCallPrivilege(uint f_hCall, uint f_dwPrivilege)
    {
        if (LINECALLPRIVILEGE_OWNER != f_dwPrivilege && LINECALLPRIVILEGE_MONITOR != f_dwPrivilege)
        {
            return LINEERR_INVALCALLPRIVILEGE;
        }
        lock (ms_hLock)
        {
            Call hCall = ms_hlstCalls.Find(hEach => hEach.m_hCall == f_hCall);
            if (null == hCall)
            {
                return LINEERR_INVALCALLHANDLE;
            }
            // The privilege is kept per call, not per application, so setting it here changes it
            // for every line that was given this handle; in TAPI it changes only the calling
            // application's handle.
            hCall.m_dwPrivilege = f_dwPrivilege;
        }
        return 0;
    }

    /// <summary>
    /// lineAnswer, lineDrop, lineHold, lineUnhold: the owner of a call in one of the states moves it to
    /// the new state. Recorded; the positive request ID is returned and LINE_REPLY precedes the new state.
    /// </summary>
    private static int callRequest(uint f_hCall, string f_hStrRequest, uint f_dwFromStates, uint f_dwState)
    {
        lock (ms_hLock)
        {
            Call hCall = ms_hlstCalls.Find(hEach => hEach.m_hCall == f_hCall);
            if (null == hCall)
            {
                return LINEERR_INVALCALLHANDLE;
            }
            if (LINECALLPRIVILEGE_OWNER != hCall.m_dwPrivilege)
            {
                return LINEERR_NOTOWNER;
            }
            if (0 == (hCall.m_dwState & f_dwFromStates))
            {
                return LINEERR_INVALCALLSTATE;
            }
            int nRequestID = record(f_hStrRequest + " " + hCall.m_hStrNumber);
            foreach (Line hLine in ms_hlstLines)
            {
                // Every open line of every application gets the reply, whereas TAPI sends
                // LINE_REPLY only to the application that made the request.
                post(hLine, 0, LINE_REPLY, (uint)nRequestID, 0, 0);
            }
            setState(hCall, f_dwState, 0);
            return nRequestID;
        }
    }

    #endregion

    #region Helpers (the lock is held)

    private static void setState(Call f_hCall, uint f_dwState, uint f_dwDetail)
    {
        f_hCall.m_dwState = f_dwState;
        foreach (Line hLine in ms_hlstLines)
        {
            post(hLine, f_hCall.m_hCall, LINE_CALLSTATE, f_dwState, f_dwDetail, 0);
        }
    }

    private static void postLineState(uint f_dwLineState)
    {
        foreach (Line hLine in ms_hlstLines)
        {
            if (0 != (hLine.m_dwStatusMessages & f_dwLineState))
            {
                post(hLine, hLine.m_hLine, LINE_LINEDEVSTATE, f_dwLineState, 0, 0);
            }
        }
    }

    private static void post(Line f_hLine, uint f_hDevice, uint f_dwMessageID, uint f_dwParam1, uint f_dwParam2, uint f_dwParam3)
    {
        tapistub_post(f_hLine.m_hLineApp, f_hDevice, f_dwMessageID, f_hLine.m_pCallbackInstance, (UIntPtr)f_dwParam1, (UIntPtr)f_dwParam2, (UIntPtr)f_dwParam3);
    }

    /// <summary>Keeps the request and appends it to the requests file; gives its request ID.</summary>
    private static int record(string f_hStrRequest)
    {
        ms_hlstRequests.Add(f_hStrRequest);
        try
        {
            File.AppendAllText(ms_hStrRequestsFile, f_hStrRequest + "\n");
        }
        catch (IOException)
        {
        }
        return ms_nNextRequest++;
    }

    /// <summary>Zeroes the fixed part of a TAPI structure after its dwTotalSize.</summary>
    private static void clearFixedPart(byte* f_pStruct, int f_nFixedSize)
    {
        for (int nIndex = 4; nIndex < f_nFixedSize; ++nIndex)
        {
            f_pStruct[nIndex] = 0;
        }
        *(uint*)(f_pStruct + 4) = (uint)f_nFixedSize;
        *(uint*)(f_pStruct + 8) = (uint)f_nFixedSize;
    }

    /// <summary>
    /// An ANSI string with its NUL at the end of the structure, described by its size field and the offset
    /// field after it; when the structure is too small only dwNeededSize grows.
    /// </summary>
    private static void putString(byte* f_pStruct, int f_nSizeField, string f_hStrValue, ref int f_nNeeded)
    {
        byte[] abValue = Encoding.ASCII.GetBytes((f_hStrValue ?? string.Empty) + "\0");
        if (f_nNeeded + abValue.Length <= *(uint*)f_pStruct)
        {
            Marshal.Copy(abValue, 0, (IntPtr)(f_pStruct + f_nNeeded), abValue.Length);
            *(uint*)(f_pStruct + f_nSizeField) = (uint)abValue.Length;
            *(uint*)(f_pStruct + f_nSizeField + 4) = (uint)f_nNeeded;
            *(uint*)(f_pStruct + 8) = (uint)(f_nNeeded + abValue.Length);
        }
        f_nNeeded += abValue.Length;
        *(uint*)(f_pStruct + 4) = (uint)f_nNeeded;
    }

    #endregion
}
