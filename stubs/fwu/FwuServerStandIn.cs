// Stands in for the firmware-update COM server FwuApi.exe: CreateObject("FwuApi.Fwu") gives this class
// under Mono. It updates the simulated USB headset step by step (checking, writing, verifying, reboot).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace FwuApi
{
    [ProgId("FwuApi.Fwu")]
    public class FwuServerStandIn : IFwu, _IFwuEvents_Event, IDisposable
    {
        /// <summary>Milliseconds between two progress events.</summary>
        public static int ms_nStepDelay = 40;

        /// <summary>
        /// The simulated headset's firmware version; the file $TMPDIR/hsu-device/firmware keeps it
        /// between runs. An update sets it from the firmware file's name (prefix_version.fwu).
        /// </summary>
        public static string ms_hStrFirmwareVersion = "1.0";

        private string m_hStrPath;
        private string m_hStrFile;
        private Thread m_hThread;
        private volatile bool m_boStop;

        public event _IFwuEvents_StatusEventHandler Status;
        public event _IFwuEvents_ProgressEventHandler Progress;
        public event _IFwuEvents_TxReportEventHandler TxReport;
        public event _IFwuEvents_TxMessageEventHandler TxMessage;

        /// <summary>Folder of the simulated device's files (the USB headset stand-in's folder).</summary>
        public static string deviceFolder()
        {
            string hStrControl = Environment.GetEnvironmentVariable("HSU_DEVICE_CONTROL");
            if (!string.IsNullOrEmpty(hStrControl))
            {
                return Path.GetDirectoryName(hStrControl);
            }
            return Path.Combine(Path.GetTempPath(), "hsu-device");
        }

        /// <summary>The version the simulated headset runs now.</summary>
        public static string currentVersion()
        {
            string hStrFile = Path.Combine(deviceFolder(), "firmware");
            if (File.Exists(hStrFile))
            {
                string hStrVersion = File.ReadAllText(hStrFile).Trim();
                if (hStrVersion.Length > 0)
                {
                    return hStrVersion;
                }
            }
            return ms_hStrFirmwareVersion;
        }

        /// <summary>An update fails while the file hsu-device/fwu-fail exists (its text: the step to fail at).</summary>
        private static bool failAt(DeviceProgressType f_eStep)
        {
            string hStrFile = Path.Combine(deviceFolder(), "fwu-fail");
            if (!File.Exists(hStrFile))
            {
                return false;
            }
            string hStrStep = File.ReadAllText(hStrFile).Trim();
            return (0 == hStrStep.Length && DeviceProgressType.DPS_WRITING == f_eStep) || hStrStep == f_eStep.ToString();
        }

        public void SetMode(uint Enable)
        {
            if (0 == Enable)
            {
                m_boStop = true;
                return;
            }
            if (null != m_hThread && m_hThread.IsAlive)
            {
                return;
            }
            m_boStop = false;
            m_hThread = new Thread(run);
            m_hThread.IsBackground = true;
            m_hThread.Start();
        }

        public void SetPath(string Path)
        {
            m_hStrPath = Path;
        }

        public void SetReportInfo(uint ReportId, uint ReportSize)
        {
        }

        public void RxReport(object Report)
        {
        }

        public void RxAck()
        {
        }

        public void RxMessage(object Message)
        {
        }

        public void SetFile(string Path)
        {
            m_hStrFile = Path;
        }

        public void Dispose()
        {
            m_boStop = true;
        }

        private void run()
        {
            string hStrFile = m_hStrFile;
            if (string.IsNullOrEmpty(hStrFile) && !string.IsNullOrEmpty(m_hStrPath) && Directory.Exists(m_hStrPath))
            {
                string[] ahStrFiles = Directory.GetFiles(m_hStrPath, "*.fwu");
                hStrFile = (ahStrFiles.Length > 0) ? ahStrFiles[0] : null;
            }
            if (string.IsNullOrEmpty(hStrFile) || !File.Exists(hStrFile))
            {
                raiseStatus(DeviceStatusType.DCS_NO_FILES_FOUND);
                return;
            }
            if (0 == new FileInfo(hStrFile).Length)
            {
                raiseStatus(DeviceStatusType.DCS_NO_FILES_MATCHING);
                return;
            }
            raiseStatus(DeviceStatusType.DCS_UPDATE_IN_PROGRESS);
            foreach (DeviceProgressType eStep in new[] { DeviceProgressType.DPS_CHECKING, DeviceProgressType.DPS_WRITING, DeviceProgressType.DPS_VERIFYING })
            {
                for (uint unPercent = 0; unPercent <= 100; unPercent += 25)
                {
                    if (m_boStop)
                    {
                        return;
                    }
                    if (50 == unPercent && failAt(eStep))
                    {
                        raiseStatus(DeviceStatusType.DCS_NO_RESPONSE);
                        return;
                    }
                    _IFwuEvents_ProgressEventHandler hProgress = Progress;
                    if (null != hProgress)
                    {
                        hProgress(0, eStep, unPercent);
                    }
                    Thread.Sleep(ms_nStepDelay);
                }
            }
            // The headset restarts with the new firmware: it is gone for a moment, then up to date.
            raiseStatus(DeviceStatusType.DCS_NO_DEVICE);
            Thread.Sleep(ms_nStepDelay * 3);
            ms_hStrFirmwareVersion = versionOf(hStrFile);
            try
            {
                Directory.CreateDirectory(deviceFolder());
                File.WriteAllText(Path.Combine(deviceFolder(), "firmware"), ms_hStrFirmwareVersion);
            }
            catch (IOException)
            {
            }
            raiseStatus(DeviceStatusType.DCS_UP_TO_DATE);
        }

        /// <summary>prefix_2.1.fwu gives 2.1; a name without a version gives the whole name.</summary>
        public static string versionOf(string f_hStrFile)
        {
            string hStrName = Path.GetFileNameWithoutExtension(f_hStrFile);
            int nAt = hStrName.LastIndexOf('_');
            return (nAt >= 0) ? hStrName.Substring(nAt + 1) : hStrName;
        }

        private void raiseStatus(DeviceStatusType f_eStatus)
        {
            _IFwuEvents_StatusEventHandler hStatus = Status;
            if (null != hStatus)
            {
                hStatus(0, f_eStatus);
            }
        }
    }
}
