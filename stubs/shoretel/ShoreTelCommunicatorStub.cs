// Stand-in for the ShoreTel Communicator behind the STML control, under Mono: one line (ID 1, extension
// 1001) and its calls, kept here for every STML control stand-in of the process (STMLControlStub.cs).
// While the Communicator runs, a process named ShoreTel (a copy of tail that ends with this program)
// stands for it, as the adapter looks for that process. Driven by a control file (HSU_SHORETEL_CONTROL,
// default $TMPDIR/hsu-shoretel/control), one command a line appended: start, quit, outofservice,
// inservice, ring <number> [name], dial <number>, accept, hangup, answer, hold, unhold, drop, wait <ms>
// (accept and hangup are the far party's, the others the user's in the Communicator; each acts on the
// newest call). Runs from the start when the file's first line is start. Every change rewrites the
// state file (HSU_SHORETEL_STATE, default $TMPDIR/hsu-shoretel/state): the line, then one line a call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using STMLCONTROLLib;

namespace STMLControlStub
{
    /// <summary>
    /// One call of the line as the Communicator keeps it.
    /// </summary>
    internal class CStubCall
    {
        public int m_nCallID;
        public bool m_boInbound;
        public string m_hStrCallerID;
        public string m_hStrCallerIDName;
        public string m_hStrCalledID;
        public string m_hStrCalledIDName;
        public TAPICallState m_eState;
        public bool m_boMuted;

        public CStubCall copy()
        {
            return (CStubCall)MemberwiseClone();
        }
    }

    internal static class CShoreTelCommunicatorStub
    {
        internal const int LINE_ID = 1;
        internal const string LINE_ADDRESS = "1001";
        internal const string LINE_NAME = "ShoreTel Communicator user";

        private static readonly object ms_hLock = new object();
        private static readonly List<CSTMLControlStub> ms_hlstControls = new List<CSTMLControlStub>();
        private static readonly List<CStubCall> ms_hlstCalls = new List<CStubCall>();
        private static bool ms_boStarted;
        private static bool ms_boRunning;
        private static bool ms_boInService;
        private static int ms_nNextCallID = 100;
        private static int ms_nNextRequestID = 0;
        private static Process ms_hProcess;
        private static string ms_hStrControlFile;
        private static string ms_hStrStateFile;

        /// <summary>
        /// Follows the control file from the first control on; its first line start runs the
        /// Communicator at once.
        /// </summary>
        internal static void ensureStarted()
        {
            lock (ms_hLock)
            {
                if (ms_boStarted)
                {
                    return;
                }
                ms_boStarted = true;
            }
            string hStrFolder = Path.Combine(Path.GetTempPath(), "hsu-shoretel");
            ms_hStrControlFile = Environment.GetEnvironmentVariable("HSU_SHORETEL_CONTROL") ?? Path.Combine(hStrFolder, "control");
            ms_hStrStateFile = Environment.GetEnvironmentVariable("HSU_SHORETEL_STATE") ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)), "state");
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ms_hStrControlFile)));
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ms_hStrStateFile)));
                using (FileStream hStream = new FileStream(ms_hStrControlFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                {
                    string hStrFirst = new StreamReader(hStream).ReadLine();
                    if ("start" == (hStrFirst ?? string.Empty).Trim())
                    {
                        start();
                    }
                    new Thread(readControlFile) { IsBackground = true, Name = "shoretel stub" }.Start(hStream.Length);
                }
            }
            catch (IOException hException)
            {
                Console.Error.WriteLine("ShoreTelCommunicatorStub: " + hException.Message);
            }
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stopProcess();
            writeStateFile();
        }

        #region What a test or the control file does with the Communicator

        internal static bool isRunning
        {
            get { lock (ms_hLock) { return ms_boRunning; } }
        }

        internal static bool isInService
        {
            get { lock (ms_hLock) { return ms_boInService; } }
        }

        /// <summary>A copy of the calls on the line, oldest first.</summary>
        internal static List<CStubCall> calls
        {
            get { lock (ms_hLock) { return ms_hlstCalls.Where(c => TAPICallState.tcsIdle != c.m_eState).Select(c => c.copy()).ToList(); } }
        }

        /// <summary>The Communicator starts and its user logs in: the line comes into service.</summary>
        internal static void start()
        {
            startProcess();
            lock (ms_hLock)
            {
                ms_boRunning = true;
            }
            setInService(true);
        }

        /// <summary>The Communicator ends: its calls are dropped and the line leaves service.</summary>
        internal static void quit()
        {
            setInService(false);
            lock (ms_hLock)
            {
                ms_boRunning = false;
            }
            stopProcess();
            writeStateFile();
        }

        /// <summary>The line enters or leaves service; leaving it drops its calls.</summary>
        internal static void setInService(bool f_boInService)
        {
            lock (ms_hLock)
            {
                if (!f_boInService)
                {
                    foreach (CStubCall hCall in ms_hlstCalls.Where(c => TAPICallState.tcsIdle != c.m_eState).ToList())
                    {
                        setState(hCall, TAPICallState.tcsDisconnected);
                    }
                }
                ms_boInService = f_boInService;
                raise(new object[] { (int)ControlEvent.cevLineState, LINE_ID, (int)(f_boInService ? ShoreTelLineState.slsInService : ShoreTelLineState.slsOutOfService) });
            }
            writeStateFile();
        }

        /// <summary>A call comes in; false when the line is out of service.</summary>
        internal static bool ring(string f_hStrNumber, string f_hStrName)
        {
            lock (ms_hLock)
            {
                if (!ms_boInService || string.IsNullOrEmpty(f_hStrNumber))
                {
                    return false;
                }
                CStubCall hCall = new CStubCall { m_nCallID = ++ms_nNextCallID, m_boInbound = true, m_hStrCallerID = f_hStrNumber, m_hStrCallerIDName = f_hStrName ?? string.Empty, m_hStrCalledID = LINE_ADDRESS, m_hStrCalledIDName = LINE_NAME };
                ms_hlstCalls.Add(hCall);
                setState(hCall, TAPICallState.tcsOffering);
            }
            writeStateFile();
            return true;
        }

        /// <summary>
        /// A call goes out on the line: dial tone with no number, else dialling, proceeding and
        /// ringback. Returns the call ID, or the control's error.
        /// </summary>
        internal static int dial(int f_nLineID, string f_hStrNumber)
        {
            int nCallID;
            lock (ms_hLock)
            {
                if (LINE_ID != f_nLineID)
                {
                    return (int)TAPIError.errBadDeviceID;
                }
                if (!ms_boInService)
                {
                    return (int)TAPIError.errInvalLineState;
                }
                CStubCall hCall = new CStubCall { m_nCallID = ++ms_nNextCallID, m_boInbound = false, m_hStrCallerID = LINE_ADDRESS, m_hStrCallerIDName = LINE_NAME, m_hStrCalledID = f_hStrNumber ?? string.Empty, m_hStrCalledIDName = string.Empty };
                ms_hlstCalls.Add(hCall);
                if (string.IsNullOrEmpty(f_hStrNumber))
                {
                    setState(hCall, TAPICallState.tcsDialtone);
                }
                else
                {
                    setState(hCall, TAPICallState.tcsDialing);
                    setState(hCall, TAPICallState.tcsProceeding);
                    setState(hCall, TAPICallState.tcsRingback);
                }
                nCallID = hCall.m_nCallID;
            }
            writeStateFile();
            return nCallID;
        }

        /// <summary>
        /// Moves the call (0: the newest) from one of the given states to the new one; the newest
        /// call that is in one of them when f_nCallID is 0. Returns a request ID, or the control's
        /// error.
        /// </summary>
        internal static int change(int f_nCallID, TAPICallState f_eNewState, params TAPICallState[] f_aeFromStates)
        {
            int nRequestID;
            lock (ms_hLock)
            {
                CStubCall hCall = ms_hlstCalls.LastOrDefault(c => (0 == f_nCallID || c.m_nCallID == f_nCallID) && f_aeFromStates.Contains(c.m_eState));
                if (null == hCall)
                {
                    return ms_hlstCalls.Any(c => c.m_nCallID == f_nCallID) ? (int)TAPIError.errInvalCallState : (int)TAPIError.errInvalCallHandle;
                }
                setState(hCall, f_eNewState);
                nRequestID = completeRequest(hCall.m_nCallID);
            }
            writeStateFile();
            return nRequestID;
        }

        internal static int answer(int f_nCallID)
        {
            return change(f_nCallID, TAPICallState.tcsConnected, TAPICallState.tcsOffering, TAPICallState.tcsAccepted);
        }

        /// <summary>The far party answers the call going out.</summary>
        internal static int accept(int f_nCallID)
        {
            return change(f_nCallID, TAPICallState.tcsConnected, TAPICallState.tcsRingback, TAPICallState.tcsProceeding, TAPICallState.tcsDialing);
        }

        internal static int hold(int f_nCallID)
        {
            return change(f_nCallID, TAPICallState.tcsOnhold, TAPICallState.tcsConnected);
        }

        internal static int unhold(int f_nCallID)
        {
            return change(f_nCallID, TAPICallState.tcsConnected, TAPICallState.tcsOnhold);
        }

        /// <summary>The call ends (dropped here or by the far party): disconnected, then idle and gone.</summary>
        internal static int drop(int f_nCallID)
        {
            return change(f_nCallID, TAPICallState.tcsDisconnected, Enum.GetValues(typeof(TAPICallState)).Cast<TAPICallState>().Where(e => TAPICallState.tcsDisconnected != e && TAPICallState.tcsIdle != e).ToArray());
        }

        internal static int mute(int f_nCallID, bool f_boMute)
        {
            int nRequestID;
            lock (ms_hLock)
            {
                CStubCall hCall = ms_hlstCalls.FirstOrDefault(c => c.m_nCallID == f_nCallID);
                if (null == hCall)
                {
                    return (int)TAPIError.errInvalCallHandle;
                }
                if (TAPICallState.tcsConnected != hCall.m_eState && TAPICallState.tcsOnhold != hCall.m_eState)
                {
                    return (int)TAPIError.errInvalCallState;
                }
                hCall.m_boMuted = f_boMute;
                nRequestID = completeRequest(f_nCallID);
            }
            writeStateFile();
            return nRequestID;
        }

        #endregion

        #region What the controls ask

        internal static void add(CSTMLControlStub f_hControl)
        {
            lock (ms_hLock)
            {
                if (!ms_hlstControls.Contains(f_hControl))
                {
                    ms_hlstControls.Add(f_hControl);
                }
            }
        }

        internal static void remove(CSTMLControlStub f_hControl)
        {
            lock (ms_hLock)
            {
                ms_hlstControls.Remove(f_hControl);
            }
        }

        internal static CStubCall find(int f_nCallID)
        {
            lock (ms_hLock)
            {
                return ms_hlstCalls.FirstOrDefault(c => c.m_nCallID == f_nCallID);
            }
        }

        #endregion

        /// <summary>
        /// A call state event to every control; a disconnected call goes idle. An idle call is gone
        /// from the line, but the controls can still read its numbers.
        /// </summary>
        private static void setState(CStubCall f_hCall, TAPICallState f_eState)
        {
            f_hCall.m_eState = f_eState;
            raise(new object[] { (int)ControlEvent.cevCallState, LINE_ID, f_hCall.m_nCallID, (int)f_eState, 0, 1, (int)f_eState });
            if (TAPICallState.tcsDisconnected == f_eState)
            {
                f_hCall.m_eState = TAPICallState.tcsIdle;
                raise(new object[] { (int)ControlEvent.cevCallState, LINE_ID, f_hCall.m_nCallID, (int)TAPICallState.tcsIdle, 0, 1, (int)TAPICallState.tcsIdle });
            }
        }

        /// <summary>A request done at once: its completion event, and its ID.</summary>
        private static int completeRequest(int f_nCallID)
        {
            int nRequestID = ++ms_nNextRequestID;
            raise(new object[] { (int)ControlEvent.cevRequestComplete, nRequestID, (int)TAPIError.errSuccess, f_nCallID, 0 });
            return nRequestID;
        }

        private static void raise(object[] f_aoEvent)
        {
            foreach (CSTMLControlStub hControl in ms_hlstControls)
            {
                hControl.queueEvent(f_aoEvent);
            }
        }

        /// <summary>
        /// A process named ShoreTel, in this session, that ends with this program at the latest.
        /// </summary>
        private static void startProcess()
        {
            lock (ms_hLock)
            {
                if (null != ms_hProcess && !ms_hProcess.HasExited)
                {
                    return;
                }
                string hStrExe = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ms_hStrStateFile ?? Path.Combine(Path.GetTempPath(), "state"))), "ShoreTel");
                if (!File.Exists(hStrExe))
                {
                    File.Copy("/usr/bin/tail", hStrExe);
                }
                ms_hProcess = Process.Start(new ProcessStartInfo(hStrExe, "-f /dev/null --pid=" + Process.GetCurrentProcess().Id) { UseShellExecute = false });
            }
            DateTime hEnd = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < hEnd && !Process.GetProcessesByName("ShoreTel").Any(p => p.Id == ms_hProcess.Id))
            {
                Thread.Sleep(20);
            }
        }

        private static void stopProcess()
        {
            lock (ms_hLock)
            {
                try
                {
                    if (null != ms_hProcess && !ms_hProcess.HasExited)
                    {
                        ms_hProcess.Kill();
                        ms_hProcess.WaitForExit(5000);
                    }
                }
                catch (InvalidOperationException)
                {
                }
                ms_hProcess = null;
            }
        }

        private static void writeStateFile()
        {
            if (null == ms_hStrStateFile)
            {
                return;
            }
            StringBuilder hStrState = new StringBuilder();
            lock (ms_hLock)
            {
                hStrState.AppendFormat("line {0} {1} {2}{3}\n", LINE_ID, LINE_ADDRESS, ms_boInService ? "inservice" : "outofservice", ms_boRunning ? " running" : string.Empty);
                foreach (CStubCall hCall in ms_hlstCalls.Where(c => TAPICallState.tcsIdle != c.m_eState))
                {
                    hStrState.AppendFormat("call {0} {1} {2} {3}{4}\n", hCall.m_nCallID, hCall.m_boInbound ? "in" : "out", hCall.m_boInbound ? hCall.m_hStrCallerID : hCall.m_hStrCalledID,
                        hCall.m_eState.ToString().Substring(3).ToLowerInvariant(), hCall.m_boMuted ? " muted" : string.Empty);
                }
            }
            try
            {
                File.WriteAllText(ms_hStrStateFile, hStrState.ToString());
            }
            catch (IOException)
            {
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
            bool boDone = true;
            if (0 == ahStrWords.Length || ahStrWords[0].StartsWith("#"))
            {
                return;
            }
            string hStrArgument = (ahStrWords.Length > 1) ? ahStrWords[1] : null;
            switch (ahStrWords[0].ToLowerInvariant())
            {
                case "start": start(); break;
                case "quit": quit(); break;
                case "inservice": setInService(true); break;
                case "outofservice": setInService(false); break;
                case "ring": boDone = ring(hStrArgument, (ahStrWords.Length > 2) ? ahStrWords[2] : null); break;
                case "dial": boDone = 0 < dial(LINE_ID, hStrArgument); break;
                case "accept": boDone = 0 < accept(0); break;
                case "answer": boDone = 0 < answer(0); break;
                case "hold": boDone = 0 < hold(0); break;
                case "unhold": boDone = 0 < unhold(0); break;
                case "hangup":
                case "drop": boDone = 0 < drop(0); break;
                default: boDone = false; break;
            }
            if (!boDone)
            {
                Console.Error.WriteLine("ShoreTelCommunicatorStub: not done: " + f_hStrLine.Trim());
            }
        }
    }
}
