// Stand-in for one USB HID headset and for the parts of Windows' hid.dll and setupapi.dll that reach
// it, under Mono. The C library stubs/native/devices.c exports the functions the program imports from
// hid.dll, setupapi.dll and kernel32.dll; it keeps the kernel objects and hands the device questions to
// the handlers here. The headset ("Fenlanix USB-DHSG", VID 1395, PID 0027) has one telephony
// collection: input report 1 holds the hook switch, flash, redial, drop and mute buttons, output
// report 2 the off-hook, ring, hold, mute and on-line LEDs. Plugged with "plug vendor", it also has feature report 3
// with the vendor-defined usage page 0xFF95 (usage 3, the global collection terminator) that marks a headset whose
// call control the program leaves to Microsoft's softphones.
// Driven by a control file (HSU_DEVICE_CONTROL, default $TMPDIR/hsu-device/control), one command a line
// appended: plug [vendor], unplug, press <button>, release <button>, click <button>, wait <ms>; buttons are
// hook, flash, redial, drop, mute. Starts plugged when HSU_DEVICE_PLUGGED=1 or the file's first line is
// plug (or plug vendor). Every output report rewrites the LED file (HSU_DEVICE_LEDS, default $TMPDIR/hsu-device/leds)
// with the LEDs on ("offhook ring" or an empty line) and is appended to writes.log beside it, as is each feature report.
// A test in the same assembly can call plug(), unplug(), press(), release(), click() and read ledsOn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal static unsafe class UsbHeadsetStub
{
    private delegate IntPtr Handler(IntPtr a, IntPtr b, IntPtr c, IntPtr d, IntPtr e, IntPtr f, IntPtr g, IntPtr h);

    internal const ushort VENDOR_ID = 0x1395;
    internal const ushort PRODUCT_ID = 0x0027;
    internal const ushort VERSION_NUMBER = 0x0100;
    internal const string PRODUCT = "Fenlanix USB-DHSG";
    internal const string MANUFACTURER = "Fenlanix";
    internal static readonly Guid HID_GUID = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");
    internal const string DEVICE_PATH = "\\\\?\\hid#vid_1395&pid_0027#7&2f3c1a9&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";

    private const int HIDP_STATUS_SUCCESS = 0x00110000;
    private const int HIDP_STATUS_INVALID_PREPARSED_DATA = unchecked((int)0xC0110001);
    private const int HIDP_STATUS_INVALID_REPORT_TYPE = unchecked((int)0xC0110002);
    private const int HIDP_STATUS_INVALID_REPORT_LENGTH = unchecked((int)0xC0110003);
    private const int HIDP_STATUS_USAGE_NOT_FOUND = unchecked((int)0xC0110004);
    private const int HIDP_STATUS_BUFFER_TOO_SMALL = unchecked((int)0xC0110007);
    private const int HIDP_STATUS_REPORT_DOES_NOT_EXIST = unchecked((int)0xC0110008);
    private const int HIDP_STATUS_INCOMPATIBLE_REPORT_ID = unchecked((int)0xC0110010);
    private const int ERROR_FILE_NOT_FOUND = 2;
    private const int ERROR_INVALID_HANDLE = 6;
    private const int ERROR_INVALID_PARAMETER = 87;
    private const int ERROR_INSUFFICIENT_BUFFER = 122;
    private const int ERROR_NO_MORE_ITEMS = 259;
    private const int ERROR_INVALID_USER_BUFFER = 1784;
    private const uint DIGCF_DEVICEINTERFACE = 0x10;
    private const int DBT_DEVICEARRIVAL = 0x8000;
    private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

    /// <summary>Input (0), output (1) and, with vendor usage, feature (2) fields: one bit each in byte 1 of their report.</summary>
    private const int REPORT_LENGTH = 2;
    private static readonly byte[] ms_abReportID = { 1, 2, 3 };
    private static readonly ushort[] ms_awUsagePage = { 0x0B, 0x08, 0xFF95 };
    private static readonly string[][] ms_ahStrNames = { new[] { "hook", "flash", "redial", "drop", "mute" }, new[] { "offhook", "ring", "hold", "mute", "online" }, new[] { "terminator" } };
    private static readonly ushort[][] ms_ahwUsages = { new ushort[] { 0x20, 0x21, 0x24, 0x26, 0x2F }, new ushort[] { 0x17, 0x18, 0x20, 0x21, 0x2A }, new ushort[] { 0x03 } };
    /// <summary>The hook switch reports its level; the other input buttons are relative (momentary).</summary>
    private static readonly bool[] ms_aboButtonAbsolute = { true, false, false, false, false };

    private static readonly object ms_hLock = new object();
    private static readonly List<Handler> ms_hKeep = new List<Handler>();
    private static readonly Dictionary<long, string[]> ms_hDeviceSets = new Dictionary<long, string[]>();
    private static long ms_lNextDeviceSet = 0x5000;
    private static bool ms_boPlugged;
    private static bool ms_boVendorUsage;
    private static int ms_nButtons;
    private static int ms_nLeds;
    private static int ms_nWrites;
    private static IntPtr ms_pBroadcast;
    private static string ms_hStrControlFile;
    private static string ms_hStrLedsFile;
    private static string ms_hStrWritesFile;

    [DllImport("libdevicestub.so")]
    private static extern int devicestub_is_ppd(IntPtr f_pData);
    [DllImport("libdevicestub.so")]
    private static extern void devicestub_set(int f_nWhich, Handler f_hHandler);
    [DllImport("libdevicestub.so")]
    private static extern void devicestub_seterror(int f_nError);
    [DllImport("libdevicestub.so")]
    private static extern void devicestub_input(byte* f_pbReport, uint f_nLength);
    [DllImport("libdevicestub.so")]
    private static extern void devicestub_unplugged();
    [DllImport("libdevicestub.so")]
    private static extern IntPtr devicestub_low_alloc(UIntPtr f_nSize);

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
                (a, b, c, d, e, f, g, h) => (IntPtr)open(Marshal.PtrToStringUni(a)),
                (a, b, c, d, e, f, g, h) => (IntPtr)write(1, (byte*)a, (int)b),
                (a, b, c, d, e, f, g, h) => (IntPtr)(0 == write(2, (byte*)a, (int)b) ? 1 : 0),
                (a, b, c, d, e, f, g, h) => { *(Guid*)a = HID_GUID; return IntPtr.Zero; },
                (a, b, c, d, e, f, g, h) => (IntPtr)getAttributes((byte*)a),
                null,
                null,
                (a, b, c, d, e, f, g, h) => (IntPtr)getString(PRODUCT, (char*)a, (int)b),
                (a, b, c, d, e, f, g, h) => (IntPtr)getString(MANUFACTURER, (char*)a, (int)b),
                (a, b, c, d, e, f, g, h) => (IntPtr)getCaps(a, (ushort*)b),
                (a, b, c, d, e, f, g, h) => (IntPtr)getButtonCaps((int)a, (byte*)b, (ushort*)c, d),
                (a, b, c, d, e, f, g, h) => (IntPtr)(isPreparsedData(d) ? setLength((ushort*)c, 0) : HIDP_STATUS_INVALID_PREPARSED_DATA),
                (a, b, c, d, e, f, g, h) => (IntPtr)(isPreparsedData(c) && isField((int)a) && (0 == (int)b || ms_awUsagePage[(int)a] == (int)b) ? ms_ahwUsages[(int)a].Length : 0),
                (a, b, c, d, e, f, g, h) => (IntPtr)getUsages((int)a, (int)b, (int)c, (ushort*)d, (uint*)e, f, (byte*)g, (int)h),
                (a, b, c, d, e, f, g, h) => (IntPtr)setUsages((int)a, (int)b, (int)c, (ushort*)d, (uint*)e, f, (byte*)g, (int)h),
                (a, b, c, d, e, f, g, h) => (IntPtr)(isPreparsedData(f) ? HIDP_STATUS_USAGE_NOT_FOUND : HIDP_STATUS_INVALID_PREPARSED_DATA),
                (a, b, c, d, e, f, g, h) => (IntPtr)initializeReport((int)a, (int)b, c, (byte*)d, (int)e),
                (a, b, c, d, e, f, g, h) => (IntPtr)getClassDevices((Guid*)a, (uint)(long)d),
                (a, b, c, d, e, f, g, h) => (IntPtr)enumInterfaces((long)a, (Guid*)c, (int)d, (byte*)e),
                (a, b, c, d, e, f, g, h) => (IntPtr)getInterfaceDetail((long)a, (byte*)b, (byte*)c, (int)d, (uint*)e),
                (a, b, c, d, e, f, g, h) => (IntPtr)destroyDeviceSet((long)a),
            };
            for (int nIndex = 0; nIndex < ahHandlers.Length; ++nIndex)
            {
                ms_hKeep.Add(ahHandlers[nIndex]);
                devicestub_set(nIndex, ahHandlers[nIndex]);
            }
            // Finalizers may call the stand-in while the domain unloads or the process exits, when C can no
            // longer call back into managed code: the handlers are taken back then, and the C side answers 0.
            EventHandler hRelease = (s, e) => { devicestub_unplugged(); for (int nWhich = 0; nWhich < ahHandlers.Length; ++nWhich) devicestub_set(nWhich, null); };
            AppDomain.CurrentDomain.DomainUnload += hRelease;
            AppDomain.CurrentDomain.ProcessExit += hRelease;
            ms_pBroadcast = devicestub_low_alloc((UIntPtr)4096);

            string hStrFolder = Path.Combine(Path.GetTempPath(), "hsu-device");
            ms_hStrControlFile = Environment.GetEnvironmentVariable("HSU_DEVICE_CONTROL") ?? Path.Combine(hStrFolder, "control");
            ms_hStrLedsFile = Environment.GetEnvironmentVariable("HSU_DEVICE_LEDS") ?? Path.Combine(hStrFolder, "leds");
            ms_hStrWritesFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrLedsFile)), "writes.log");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ms_hStrLedsFile)));
            using (FileStream hStream = new FileStream(ms_hStrControlFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                string hStrFirst = new StreamReader(hStream).ReadLine();
                hStrFirst = (hStrFirst ?? string.Empty).Trim();
                ms_boPlugged = ("1" == Environment.GetEnvironmentVariable("HSU_DEVICE_PLUGGED")) || ("plug" == hStrFirst) || ("plug vendor" == hStrFirst);
                ms_boVendorUsage = ("plug vendor" == hStrFirst);
                new Thread(readControlFile) { IsBackground = true, Name = "usb headset stub" }.Start(hStream.Length);
            }
            writeLedsFile();
        }
        catch (DllNotFoundException)
        {
        }
        catch (Exception hException)
        {
            Console.Error.WriteLine("UsbHeadsetStub: " + hException.Message);
        }
    }

    #region What a test or the control file does with the headset

    internal static bool isPlugged
    {
        get { lock (ms_hLock) { return ms_boPlugged; } }
    }

    /// <summary>The LEDs the program switched on with its last output report.</summary>
    internal static HashSet<string> ledsOn
    {
        get { lock (ms_hLock) { return namesOf(1, ms_nLeds); } }
    }

    /// <summary>How many output reports the program wrote.</summary>
    internal static int writeCount
    {
        get { lock (ms_hLock) { return ms_nWrites; } }
    }

    /// <summary>Plugs the headset; with vendor usage it has the vendor-defined feature report too.</summary>
    internal static void plug(bool f_boVendorUsage = false)
    {
        lock (ms_hLock)
        {
            if (ms_boPlugged)
            {
                return;
            }
            ms_boPlugged = true;
            ms_boVendorUsage = f_boVendorUsage;
            ms_nButtons = 0;
        }
        postDeviceChange(DBT_DEVICEARRIVAL);
    }

    /// <summary>The open handles die, the pending reads fail, the LEDs go dark.</summary>
    internal static void unplug()
    {
        lock (ms_hLock)
        {
            if (!ms_boPlugged)
            {
                return;
            }
            ms_boPlugged = false;
            ms_nButtons = 0;
            ms_nLeds = 0;
            devicestub_unplugged();
            writeLedsFile();
        }
        postDeviceChange(DBT_DEVICEREMOVECOMPLETE);
    }

    /// <summary>Holds a button down (hook, flash, redial, drop, mute); false when unplugged or unknown.</summary>
    internal static bool press(string f_hStrButton)
    {
        return setButton(f_hStrButton, true);
    }

    internal static bool release(string f_hStrButton)
    {
        return setButton(f_hStrButton, false);
    }

    /// <summary>Presses and releases the button a tenth of a second later, as a finger does.</summary>
    internal static bool click(string f_hStrButton)
    {
        if (!press(f_hStrButton))
        {
            return false;
        }
        Thread.Sleep(100);
        return release(f_hStrButton);
    }

    /// <summary>Sends an input report when the button changes.</summary>
    private static bool setButton(string f_hStrButton, bool f_boDown)
    {
        int nIndex = Array.IndexOf(ms_ahStrNames[0], (f_hStrButton ?? string.Empty).Trim().ToLowerInvariant());
        byte* pbReport = stackalloc byte[REPORT_LENGTH];
        lock (ms_hLock)
        {
            if (nIndex < 0 || !ms_boPlugged)
            {
                return false;
            }
            int nButtons = f_boDown ? (ms_nButtons | (1 << nIndex)) : (ms_nButtons & ~(1 << nIndex));
            if (nButtons != ms_nButtons)
            {
                ms_nButtons = nButtons;
                pbReport[0] = ms_abReportID[0];
                pbReport[1] = (byte)nButtons;
                devicestub_input(pbReport, REPORT_LENGTH);
            }
        }
        return true;
    }

    /// <summary>
    /// Tells the windows that registered for device notifications; lParam is a
    /// DEV_BROADCAST_DEVICEINTERFACE_W (name at offset 28), spelled in capitals as Windows does.
    /// </summary>
    private static void postDeviceChange(int f_nEvent)
    {
        int nSlash = DEVICE_PATH.LastIndexOf('#');
        string hStrName = DEVICE_PATH.Substring(0, nSlash).ToUpperInvariant() + DEVICE_PATH.Substring(nSlash);
        byte* pbBroadcast = (byte*)ms_pBroadcast;
        if (null == pbBroadcast)
        {
            return;
        }
        lock (ms_hLock)
        {
            *(uint*)pbBroadcast = (uint)(28 + 2 * (hStrName.Length + 1));
            *(uint*)(pbBroadcast + 4) = 5;
            *(uint*)(pbBroadcast + 8) = 0;
            *(Guid*)(pbBroadcast + 12) = HID_GUID;
            putString(hStrName, (char*)(pbBroadcast + 28));
        }
        User32Stub.postDeviceChange((IntPtr)f_nEvent, ms_pBroadcast);
    }

    /// <summary>Runs the lines appended to the control file, from the given position on.</summary>
    private static void readControlFile(object f_hStartPosition)
    {
        ControlFile.follow(ms_hStrControlFile, (long)f_hStartPosition, runCommand);
    }

    private static void runCommand(string f_hStrLine)
    {
        string[] ahStrWords = f_hStrLine.Trim().ToLowerInvariant().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        bool boDone;
        if (0 == ahStrWords.Length || ahStrWords[0].StartsWith("#"))
        {
            return;
        }
        string hStrArgument = (ahStrWords.Length > 1) ? ahStrWords[1] : null;
        switch (ahStrWords[0])
        {
            case "plug": plug("vendor" == hStrArgument); boDone = true; break;
            case "unplug": unplug(); boDone = true; break;
            case "press": boDone = press(hStrArgument); break;
            case "release": boDone = release(hStrArgument); break;
            case "click": boDone = click(hStrArgument); break;
            default: boDone = false; break;
        }
        if (!boDone)
        {
            Console.Error.WriteLine("UsbHeadsetStub: not done (unknown, or headset unplugged): " + f_hStrLine.Trim());
        }
    }

    #endregion

    #region The device as the HID and SetupDi functions see it

    private static int open(string f_hStrPath)
    {
        lock (ms_hLock)
        {
            return (ms_boPlugged && string.Equals(f_hStrPath, DEVICE_PATH, StringComparison.OrdinalIgnoreCase)) ? 0 : ERROR_FILE_NOT_FOUND;
        }
    }

    /// <summary>An output report (1) records the LEDs it switches on; a feature report (2) is only logged.</summary>
    private static int write(int f_nType, byte* f_pbReport, int f_nLength)
    {
        if (REPORT_LENGTH != f_nLength || !isField(f_nType) || ms_abReportID[f_nType] != f_pbReport[0])
        {
            return ERROR_INVALID_PARAMETER;
        }
        lock (ms_hLock)
        {
            if (1 == f_nType)
            {
                ms_nLeds = f_pbReport[1] & 0x1F;
                ms_nWrites++;
                writeLedsFile();
            }
            try
            {
                File.AppendAllText(ms_hStrWritesFile, string.Format("{0:HH:mm:ss.fff} {1:X2} {2:X2} : {3}\n", DateTime.Now, f_pbReport[0], f_pbReport[1], string.Join(" ", namesOf(f_nType, f_pbReport[1]))));
            }
            catch (IOException)
            {
            }
        }
        return 0;
    }

    /// <summary>Rewrites the LED file whole, through a new file, so a reader never sees half of it.</summary>
    private static void writeLedsFile()
    {
        string hStrTemp = ms_hStrLedsFile + ".new";
        try
        {
            File.WriteAllText(hStrTemp, string.Join(" ", namesOf(1, ms_nLeds)) + "\n");
            if (File.Exists(ms_hStrLedsFile))
            {
                File.Replace(hStrTemp, ms_hStrLedsFile, null);
            }
            else
            {
                File.Move(hStrTemp, ms_hStrLedsFile);
            }
        }
        catch (IOException)
        {
        }
    }

    private static HashSet<string> namesOf(int f_nType, int f_nBits)
    {
        HashSet<string> hsetNames = new HashSet<string>();
        for (int nIndex = 0; nIndex < ms_ahStrNames[f_nType].Length; ++nIndex)
        {
            if (0 != (f_nBits & (1 << nIndex)))
            {
                hsetNames.Add(ms_ahStrNames[f_nType][nIndex]);
            }
        }
        return hsetNames;
    }

    private static int getAttributes(byte* f_pbAttributes)
    {
        *(uint*)f_pbAttributes = 12;
        *(ushort*)(f_pbAttributes + 4) = VENDOR_ID;
        *(ushort*)(f_pbAttributes + 6) = PRODUCT_ID;
        *(ushort*)(f_pbAttributes + 8) = VERSION_NUMBER;
        return 1;
    }

    private static bool isPreparsedData(IntPtr f_pData)
    {
        return 0 != devicestub_is_ppd(f_pData);
    }

    private static bool isField(int f_nType)
    {
        return (0 == f_nType) || (1 == f_nType) || ((2 == f_nType) && ms_boVendorUsage);
    }

    private static int setLength(ushort* f_pwLength, ushort f_wLength)
    {
        *f_pwLength = f_wLength;
        return HIDP_STATUS_SUCCESS;
    }

    /// <summary>A UTF-16 string with its terminator; false when it does not fit in the bytes given.</summary>
    private static int getString(string f_hStrValue, char* f_pcBuffer, int f_nBytes)
    {
        if (2 * (f_hStrValue.Length + 1) > f_nBytes)
        {
            return 0;
        }
        putString(f_hStrValue, f_pcBuffer);
        return 1;
    }

    private static void putString(string f_hStrValue, char* f_pcBuffer)
    {
        for (int nIndex = 0; nIndex < f_hStrValue.Length; ++nIndex)
        {
            f_pcBuffer[nIndex] = f_hStrValue[nIndex];
        }
        f_pcBuffer[f_hStrValue.Length] = '\0';
    }

    /// <summary>HIDP_CAPS, 64 bytes: usage, page, report lengths, 17 reserved, then the counts.</summary>
    private static int getCaps(IntPtr f_pData, ushort* f_pwCaps)
    {
        if (!isPreparsedData(f_pData))
        {
            return HIDP_STATUS_INVALID_PREPARSED_DATA;
        }
        ushort[] awCaps = new ushort[32];
        awCaps[0] = 0x05;
        awCaps[1] = ms_awUsagePage[0];
        awCaps[2] = REPORT_LENGTH;
        awCaps[3] = REPORT_LENGTH;
        awCaps[22] = 1;
        awCaps[23] = awCaps[25] = 5;
        awCaps[26] = awCaps[28] = 5;
        if (ms_boVendorUsage)
        {
            awCaps[4] = REPORT_LENGTH;
            awCaps[29] = awCaps[31] = 1;
        }
        for (int nIndex = 0; nIndex < awCaps.Length; ++nIndex)
        {
            f_pwCaps[nIndex] = awCaps[nIndex];
        }
        return HIDP_STATUS_SUCCESS;
    }

    /// <summary>HIDP_BUTTON_CAPS, 72 bytes each: one per usage, not a range, in the headset collection.</summary>
    private static int getButtonCaps(int f_nType, byte* f_pbCaps, ushort* f_pwLength, IntPtr f_pData)
    {
        if (!isPreparsedData(f_pData))
        {
            return HIDP_STATUS_INVALID_PREPARSED_DATA;
        }
        if (!isField(f_nType))
        {
            return (2 == f_nType) ? setLength(f_pwLength, 0) : HIDP_STATUS_INVALID_REPORT_TYPE;
        }
        int nCount = Math.Min(*f_pwLength, ms_ahwUsages[f_nType].Length);
        for (int nIndex = 0; nIndex < nCount; ++nIndex)
        {
            byte* pbCap = f_pbCaps + 72 * nIndex;
            bool boAbsolute = (0 != f_nType) || ms_aboButtonAbsolute[nIndex];
            for (int nByte = 0; nByte < 72; ++nByte)
            {
                pbCap[nByte] = 0;
            }
            *(ushort*)pbCap = ms_awUsagePage[f_nType];
            pbCap[2] = ms_abReportID[f_nType];
            *(ushort*)(pbCap + 4) = (ushort)(boAbsolute ? 0x02 : 0x06);
            *(ushort*)(pbCap + 8) = 0x05;
            *(ushort*)(pbCap + 10) = ms_awUsagePage[0];
            pbCap[15] = (byte)(boAbsolute ? 1 : 0);
            *(ushort*)(pbCap + 16) = 1;
            *(ushort*)(pbCap + 56) = ms_ahwUsages[f_nType][nIndex];
            *(ushort*)(pbCap + 68) = (ushort)(5 * f_nType + nIndex);
        }
        *f_pwLength = (ushort)nCount;
        return (nCount < ms_ahwUsages[f_nType].Length) ? HIDP_STATUS_BUFFER_TOO_SMALL : HIDP_STATUS_SUCCESS;
    }

    /// <summary>The checks HidP_GetUsages, HidP_SetUsages and HidP_InitializeReportForID share.</summary>
    private static int checkReport(int f_nType, IntPtr f_pData, byte* f_pbReport, int f_nLength)
    {
        if (!isPreparsedData(f_pData))
        {
            return HIDP_STATUS_INVALID_PREPARSED_DATA;
        }
        if (!isField(f_nType))
        {
            return (2 == f_nType) ? HIDP_STATUS_REPORT_DOES_NOT_EXIST : HIDP_STATUS_INVALID_REPORT_TYPE;
        }
        return (REPORT_LENGTH != f_nLength) ? HIDP_STATUS_INVALID_REPORT_LENGTH : HIDP_STATUS_SUCCESS;
    }

    /// <summary>Lists the usages set in the report: the buttons that were down.</summary>
    private static int getUsages(int f_nType, int f_nPage, int f_nLink, ushort* f_pwUsages, uint* f_pnLength, IntPtr f_pData, byte* f_pbReport, int f_nLength)
    {
        int nStatus = checkReport(f_nType, f_pData, f_pbReport, f_nLength);
        List<ushort> lstUsages = new List<ushort>();
        if (HIDP_STATUS_SUCCESS != nStatus)
        {
            return (HIDP_STATUS_REPORT_DOES_NOT_EXIST == nStatus) ? HIDP_STATUS_USAGE_NOT_FOUND : nStatus;
        }
        if (ms_awUsagePage[f_nType] != f_nPage || 0 != f_nLink)
        {
            return HIDP_STATUS_USAGE_NOT_FOUND;
        }
        if (ms_abReportID[f_nType] != f_pbReport[0])
        {
            return HIDP_STATUS_INCOMPATIBLE_REPORT_ID;
        }
        for (int nIndex = 0; nIndex < ms_ahwUsages[f_nType].Length; ++nIndex)
        {
            if (0 != (f_pbReport[1] & (1 << nIndex)))
            {
                lstUsages.Add(ms_ahwUsages[f_nType][nIndex]);
            }
        }
        if (lstUsages.Count > *f_pnLength)
        {
            *f_pnLength = (uint)lstUsages.Count;
            return HIDP_STATUS_BUFFER_TOO_SMALL;
        }
        for (int nIndex = 0; nIndex < lstUsages.Count; ++nIndex)
        {
            f_pwUsages[nIndex] = lstUsages[nIndex];
        }
        *f_pnLength = (uint)lstUsages.Count;
        return HIDP_STATUS_SUCCESS;
    }

    /// <summary>Sets the bits of the listed usages in the report; stops at the first it does not have.</summary>
    private static int setUsages(int f_nType, int f_nPage, int f_nLink, ushort* f_pwUsages, uint* f_pnLength, IntPtr f_pData, byte* f_pbReport, int f_nLength)
    {
        int nStatus = checkReport(f_nType, f_pData, f_pbReport, f_nLength);
        if (HIDP_STATUS_SUCCESS != nStatus)
        {
            return (HIDP_STATUS_REPORT_DOES_NOT_EXIST == nStatus) ? HIDP_STATUS_USAGE_NOT_FOUND : nStatus;
        }
        for (uint nUsage = 0; nUsage < *f_pnLength; ++nUsage)
        {
            int nIndex = Array.IndexOf(ms_ahwUsages[f_nType], f_pwUsages[nUsage]);
            if (nIndex < 0 || ms_awUsagePage[f_nType] != f_nPage || 0 != f_nLink)
            {
                *f_pnLength = nUsage;
                return HIDP_STATUS_USAGE_NOT_FOUND;
            }
            if (ms_abReportID[f_nType] != f_pbReport[0])
            {
                *f_pnLength = nUsage;
                return HIDP_STATUS_INCOMPATIBLE_REPORT_ID;
            }
            f_pbReport[1] |= (byte)(1 << nIndex);
        }
        return HIDP_STATUS_SUCCESS;
    }

    private static int initializeReport(int f_nType, int f_nReportID, IntPtr f_pData, byte* f_pbReport, int f_nLength)
    {
        int nStatus = checkReport(f_nType, f_pData, f_pbReport, f_nLength);
        if (HIDP_STATUS_SUCCESS != nStatus)
        {
            return nStatus;
        }
        if (ms_abReportID[f_nType] != f_nReportID)
        {
            return HIDP_STATUS_REPORT_DOES_NOT_EXIST;
        }
        f_pbReport[0] = (byte)f_nReportID;
        f_pbReport[1] = 0;
        return HIDP_STATUS_SUCCESS;
    }

    /// <summary>A device set: the headset's interface when it is plugged and HID interfaces are asked for.</summary>
    private static IntPtr getClassDevices(Guid* f_pGuid, uint f_nFlags)
    {
        lock (ms_hLock)
        {
            bool boListed = ms_boPlugged && (null != f_pGuid) && (HID_GUID == *f_pGuid) && (0 != (f_nFlags & DIGCF_DEVICEINTERFACE));
            long lSet = ms_lNextDeviceSet;
            ms_lNextDeviceSet += 4;
            ms_hDeviceSets[lSet] = boListed ? new[] { DEVICE_PATH } : new string[0];
            return (IntPtr)lSet;
        }
    }

    private static string[] deviceSetOf(long f_lSet)
    {
        string[] ahStrPaths;
        lock (ms_hLock)
        {
            ms_hDeviceSets.TryGetValue(f_lSet, out ahStrPaths);
        }
        if (null == ahStrPaths)
        {
            devicestub_seterror(ERROR_INVALID_HANDLE);
        }
        return ahStrPaths;
    }

    /// <summary>SP_DEVICE_INTERFACE_DATA: cbSize, class GUID at 4, flags at 20, Reserved (our index + 1) at 24.</summary>
    private static int enumInterfaces(long f_lSet, Guid* f_pGuid, int f_nIndex, byte* f_pbData)
    {
        string[] ahStrPaths = deviceSetOf(f_lSet);
        if (null == ahStrPaths)
        {
            return 0;
        }
        if (*(uint*)f_pbData != ((8 == IntPtr.Size) ? 32 : 28))
        {
            devicestub_seterror(ERROR_INVALID_USER_BUFFER);
            return 0;
        }
        if (null == f_pGuid)
        {
            devicestub_seterror(ERROR_INVALID_PARAMETER);
            return 0;
        }
        if (f_nIndex >= ahStrPaths.Length || HID_GUID != *f_pGuid)
        {
            devicestub_seterror(ERROR_NO_MORE_ITEMS);
            return 0;
        }
        *(Guid*)(f_pbData + 4) = HID_GUID;
        *(uint*)(f_pbData + 20) = 1;
        *(IntPtr*)(f_pbData + 24) = (IntPtr)(f_nIndex + 1);
        return 1;
    }

    /// <summary>SP_DEVICE_INTERFACE_DETAIL_DATA_W: cbSize (8 in a 64-bit process, 6 in a 32-bit one), the path at 4.</summary>
    private static int getInterfaceDetail(long f_lSet, byte* f_pbData, byte* f_pbDetail, int f_nSize, uint* f_pnRequired)
    {
        string[] ahStrPaths = deviceSetOf(f_lSet);
        if (null == ahStrPaths)
        {
            return 0;
        }
        long lIndex = (long)*(IntPtr*)(f_pbData + 24) - 1;
        if (lIndex < 0 || lIndex >= ahStrPaths.Length)
        {
            devicestub_seterror(ERROR_INVALID_PARAMETER);
            return 0;
        }
        string hStrPath = ahStrPaths[lIndex];
        int nRequired = 4 + 2 * (hStrPath.Length + 1);
        if (null != f_pnRequired)
        {
            *f_pnRequired = (uint)nRequired;
        }
        if (null == f_pbDetail || f_nSize < nRequired)
        {
            devicestub_seterror((null == f_pbDetail && 0 != f_nSize) ? ERROR_INVALID_USER_BUFFER : ERROR_INSUFFICIENT_BUFFER);
            return 0;
        }
        if (*(uint*)f_pbDetail != ((8 == IntPtr.Size) ? 8 : 6))
        {
            devicestub_seterror(ERROR_INVALID_USER_BUFFER);
            return 0;
        }
        putString(hStrPath, (char*)(f_pbDetail + 4));
        return 1;
    }

    private static int destroyDeviceSet(long f_lSet)
    {
        lock (ms_hLock)
        {
            if (ms_hDeviceSets.Remove(f_lSet))
            {
                return 1;
            }
        }
        devicestub_seterror(ERROR_INVALID_HANDLE);
        return 0;
    }

    #endregion
}
