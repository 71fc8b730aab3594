// Stand-in for one Bluetooth headset in range of the computer, shared by the stand-ins of the
// Toshiba and Widcomm stacks (ToshibaStackStub.cs, WidcommStackStub.cs). It has a name, an address,
// a passkey and a Hands-Free service, remembers whether the stack paired with it, and can go out
// of range. Its buttons are pressed from a control file; what the stacks send it (ring, caller id,
// audio, call state) is written to a record file. The files are in the folder HSU_BT_DIR, by
// default <temp>/hsu-bt:
//   headset  its settings, read at start and rewritten when they change (name=, address=,
//            passkey=, paired=0|1, inrange=0|1)
//   control  one command a line, appended by the tester; lines already there at start are skipped:
//            answer | end | reject | redial | volume N   (buttons; end and reject both send AT+CHUP)
//            out | in                                     (leaves or comes back into range)
//            paired | unpaired | passkey P | name N       (settings)
//   record   one line per thing the headset received or did, with the stack's name
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

internal static class BluetoothHeadsetStub
{
    /// <summary>
    /// The link of a stack to the headset, while its Hands-Free connection is up.
    /// </summary>
    internal interface ILink
    {
        /// <summary>An AT command the headset sends (a button press).</summary>
        void fromHeadset(string f_hStrCommand);

        /// <summary>The headset went out of range.</summary>
        void linkLost();
    }

    /// <summary>Class of device: audio, wearable headset.</summary>
    internal const uint CLASS_OF_DEVICE = 0x200404;

    /// <summary>RFCOMM channel of the headset's Hands-Free service.</summary>
    internal const byte HANDSFREE_SCN = 2;

    internal static readonly object ms_hLock = new object();

    private static string ms_hStrFolder;
    private static string ms_hStrName = "Fenlanix SD";
    private static byte[] ms_hbAddress = new byte[] { 0x00, 0x1B, 0x66, 0x10, 0x20, 0x30 };
    private static string ms_hStrPasskey = "0000";
    private static bool ms_boPaired;
    private static bool ms_boInRange = true;
    private static ILink ms_hLink;
    private static bool ms_boStarted;

    internal static string Name { get { lock (ms_hLock) { return ms_hStrName; } } }

    internal static byte[] Address { get { lock (ms_hLock) { return (byte[])ms_hbAddress.Clone(); } } }

    internal static string Passkey { get { lock (ms_hLock) { return ms_hStrPasskey; } } }

    internal static bool InRange { get { lock (ms_hLock) { return ms_boInRange; } } }

    internal static bool Paired
    {
        get { lock (ms_hLock) { return ms_boPaired; } }
        set { lock (ms_hLock) { ms_boPaired = value; } save(); }
    }

    /// <summary>
    /// Reads the settings and starts watching the control file; the first stack stand-in that
    /// loads does it.
    /// </summary>
    internal static void start()
    {
        lock (ms_hLock)
        {
            if (ms_boStarted)
            {
                return;
            }
            ms_boStarted = true;
            ms_hStrFolder = Environment.GetEnvironmentVariable("HSU_BT_DIR");
            if (string.IsNullOrEmpty(ms_hStrFolder))
            {
                ms_hStrFolder = Path.Combine(Path.GetTempPath(), "hsu-bt");
            }
            Directory.CreateDirectory(ms_hStrFolder);
            load();
        }
        save();
        new Thread(readControl) { IsBackground = true, Name = "Bluetooth headset stand-in" }.Start();
    }

    internal static bool isThisHeadset(byte[] f_hbAddress)
    {
        lock (ms_hLock)
        {
            if ((null == f_hbAddress) || (6 > f_hbAddress.Length))
            {
                return false;
            }
            for (int i = 0; i < 6; ++i)
            {
                if (f_hbAddress[i] != ms_hbAddress[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// A function of a stack stand-in's C side, handed to C#: eight machine words in, one out.
    /// </summary>
    internal delegate IntPtr StackHandler(IntPtr a0, IntPtr a1, IntPtr a2, IntPtr a3, IntPtr a4, IntPtr a5, IntPtr a6, IntPtr a7);

    /// <summary>
    /// The handler under the stack stand-in's lock; an exception, which C cannot take, is recorded
    /// and answered with 0.
    /// </summary>
    internal static StackHandler guard(string f_hStrStack, object f_hLock, StackHandler f_hHandler)
    {
        return (a, b, c, d, e, f, g, h) =>
        {
            try
            {
                lock (f_hLock)
                {
                    return f_hHandler(a, b, c, d, e, f, g, h);
                }
            }
            catch (Exception hException)
            {
                record(f_hStrStack, "error: " + hException.Message);
                return IntPtr.Zero;
            }
        };
    }

    /// <summary>
    /// The six bytes of a device address the C side points to (zeros for none).
    /// </summary>
    internal static byte[] address(IntPtr f_pbAddress)
    {
        byte[] hbAddress = new byte[6];
        if (IntPtr.Zero != f_pbAddress)
        {
            System.Runtime.InteropServices.Marshal.Copy(f_pbAddress, hbAddress, 0, 6);
        }
        return hbAddress;
    }

    /// <summary>
    /// Sets or clears the stack link that the buttons go to.
    /// </summary>
    internal static void setLink(ILink f_hLink)
    {
        lock (ms_hLock)
        {
            ms_hLink = f_hLink;
        }
    }

    internal static void clearLink(ILink f_hLink)
    {
        lock (ms_hLock)
        {
            if (ms_hLink == f_hLink)
            {
                ms_hLink = null;
            }
        }
    }

    /// <summary>
    /// Writes one line to the record file.
    /// </summary>
    internal static void record(string f_hStrStack, string f_hStrText)
    {
        string hStrLine = string.Format("{0} {1} {2}\n", DateTime.Now.ToString("HH:mm:ss.fff"), f_hStrStack, f_hStrText);
        lock (ms_hLock)
        {
            if (null == ms_hStrFolder)
            {
                return;
            }
            try
            {
                File.AppendAllText(Path.Combine(ms_hStrFolder, "record"), hStrLine);
            }
            catch (IOException)
            {
            }
        }
    }

    internal static string addressText(byte[] f_hbAddress)
    {
        return BitConverter.ToString(f_hbAddress, 0, 6).Replace('-', ':');
    }

    private static void load()
    {
        string hStrFile = Path.Combine(ms_hStrFolder, "headset");
        if (!File.Exists(hStrFile))
        {
            return;
        }
        foreach (string hStrLine in File.ReadAllLines(hStrFile))
        {
            int nEquals = hStrLine.IndexOf('=');
            if (0 >= nEquals)
            {
                continue;
            }
            apply(hStrLine.Substring(0, nEquals).Trim(), hStrLine.Substring(nEquals + 1).Trim());
        }
    }

    private static void apply(string f_hStrKey, string f_hStrValue)
    {
        switch (f_hStrKey)
        {
            case "name":
                ms_hStrName = f_hStrValue;
                break;
            case "address":
                string[] hParts = f_hStrValue.Split(':');
                if (6 == hParts.Length)
                {
                    for (int i = 0; i < 6; ++i)
                    {
                        ms_hbAddress[i] = Convert.ToByte(hParts[i], 16);
                    }
                }
                break;
            case "passkey":
                ms_hStrPasskey = f_hStrValue;
                break;
            case "paired":
                ms_boPaired = ("1" == f_hStrValue);
                break;
            case "inrange":
                ms_boInRange = ("0" != f_hStrValue);
                break;
        }
    }

    private static void save()
    {
        lock (ms_hLock)
        {
            if (null == ms_hStrFolder)
            {
                return;
            }
            StringBuilder hText = new StringBuilder();
            hText.AppendFormat("name={0}\n", ms_hStrName);
            hText.AppendFormat("address={0}\n", addressText(ms_hbAddress));
            hText.AppendFormat("passkey={0}\n", ms_hStrPasskey);
            hText.AppendFormat("paired={0}\n", ms_boPaired ? 1 : 0);
            hText.AppendFormat("inrange={0}\n", ms_boInRange ? 1 : 0);
            try
            {
                File.WriteAllText(Path.Combine(ms_hStrFolder, "headset"), hText.ToString());
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Follows the control file from its end at start and carries out each new line.
    /// </summary>
    private static void readControl()
    {
        string hStrFile = Path.Combine(ms_hStrFolder, "control");
        long lRead = File.Exists(hStrFile) ? new FileInfo(hStrFile).Length : 0;
        string hStrPending = "";
        while (true)
        {
            Thread.Sleep(200);
            try
            {
                if (!File.Exists(hStrFile))
                {
                    lRead = 0;
                    continue;
                }
                long lLength = new FileInfo(hStrFile).Length;
                if (lLength < lRead)
                {
                    lRead = 0;
                }
                if (lLength == lRead)
                {
                    continue;
                }
                using (FileStream hStream = new FileStream(hStrFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    hStream.Seek(lRead, SeekOrigin.Begin);
                    hStrPending += new StreamReader(hStream).ReadToEnd();
                    lRead = hStream.Length;
                }
                int nNewLine;
                while (0 <= (nNewLine = hStrPending.IndexOf('\n')))
                {
                    string hStrLine = hStrPending.Substring(0, nNewLine).Trim();
                    hStrPending = hStrPending.Substring(nNewLine + 1);
                    if (0 < hStrLine.Length)
                    {
                        command(hStrLine);
                    }
                }
            }
            catch (Exception hException)
            {
                record("headset", "control error: " + hException.Message);
            }
        }
    }

    /// <summary>
    /// Carries out one control command.
    /// </summary>
    internal static void command(string f_hStrLine)
    {
        string[] hWords = f_hStrLine.Split(new char[] { ' ' }, 2);
        string hStrArgument = (2 == hWords.Length) ? hWords[1].Trim() : "";
        ILink hLink;
        lock (ms_hLock)
        {
            hLink = ms_hLink;
        }
        record("headset", "control: " + f_hStrLine);
        switch (hWords[0])
        {
            case "answer":
                press(hLink, "ATA");
                break;
            case "end":
            case "reject":
                press(hLink, "AT+CHUP");
                break;
            case "redial":
                press(hLink, "AT+BLDN");
                break;
            case "volume":
                press(hLink, "AT+VGS=" + hStrArgument);
                break;
            case "out":
                lock (ms_hLock)
                {
                    ms_boInRange = false;
                    ms_hLink = null;
                }
                save();
                if (null != hLink)
                {
                    hLink.linkLost();
                }
                break;
            case "in":
                lock (ms_hLock)
                {
                    ms_boInRange = true;
                }
                save();
                break;
            case "paired":
                Paired = true;
                break;
            case "unpaired":
                Paired = false;
                break;
            case "passkey":
                lock (ms_hLock)
                {
                    ms_hStrPasskey = hStrArgument;
                }
                save();
                break;
            case "name":
                lock (ms_hLock)
                {
                    ms_hStrName = hStrArgument;
                }
                save();
                break;
            default:
                record("headset", "unknown command: " + f_hStrLine);
                break;
        }
    }

    private static void press(ILink f_hLink, string f_hStrCommand)
    {
        if (null == f_hLink)
        {
            record("headset", "not connected, " + f_hStrCommand + " not sent");
            return;
        }
        record("headset", "sends " + f_hStrCommand);
        f_hLink.fromHeadset(f_hStrCommand);
    }
}

/// <summary>
/// Runs the stack stand-ins' delayed work in order on one thread, as a stack's own thread would.
/// </summary>
internal static class BluetoothStackScheduler
{
    private static readonly List<KeyValuePair<DateTime, Action>> ms_hlstWork = new List<KeyValuePair<DateTime, Action>>();
    private static Thread ms_hThread;

    internal static void later(int f_nMilliseconds, Action f_hWork)
    {
        lock (ms_hlstWork)
        {
            DateTime hDue = DateTime.Now.AddMilliseconds(f_nMilliseconds);
            int nIndex = ms_hlstWork.Count;
            while ((0 < nIndex) && (ms_hlstWork[nIndex - 1].Key > hDue))
            {
                --nIndex;
            }
            ms_hlstWork.Insert(nIndex, new KeyValuePair<DateTime, Action>(hDue, f_hWork));
            if (null == ms_hThread)
            {
                ms_hThread = new Thread(run) { IsBackground = true, Name = "Bluetooth stack stand-in" };
                ms_hThread.Start();
            }
            Monitor.PulseAll(ms_hlstWork);
        }
    }

    private static void run()
    {
        while (true)
        {
            Action hWork = null;
            lock (ms_hlstWork)
            {
                if (0 == ms_hlstWork.Count)
                {
                    Monitor.Wait(ms_hlstWork);
                    continue;
                }
                TimeSpan hWait = ms_hlstWork[0].Key - DateTime.Now;
                if (hWait > TimeSpan.Zero)
                {
                    Monitor.Wait(ms_hlstWork, hWait);
                    continue;
                }
                hWork = ms_hlstWork[0].Value;
                ms_hlstWork.RemoveAt(0);
            }
            try
            {
                hWork();
            }
            catch (Exception hException)
            {
                BluetoothHeadsetStub.record("stack", "error: " + hException.Message);
            }
        }
    }
}
