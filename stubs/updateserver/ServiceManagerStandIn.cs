// Stand-in for the Windows service control manager under Mono, client side. Mono's own
// System.ServiceProcess.ServiceController throws NotImplementedException on Linux, so the update
// client (GalsaZo.CHSUUpdate) and the watchdog (HSUUpdateWatchDog) get a ServiceController of their
// own namespace: on Windows it hands every call to the real ServiceController; under Mono it starts
// the installed service with Debian's mono-service, reads its state and passes the custom commands
// to it through a folder that ServiceHostStandIn.cs (compiled into the service) reads.
//   installed service: HKLM\SYSTEM\CurrentControlSet\Services\<name>, value ImagePath (the .exe)
//   running service:   <temp>/ServiceManagerStandIn/<name>/ lock (mono-service's pid file),
//                      status (Running, Paused, Stopped), commands/ (one file per custom command)
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace ServiceManagerStandIn
{
    /// <summary>
    /// The part of System.ServiceProcess.ServiceController that the update client and the watchdog use.
    /// </summary>
    internal class CServiceController : IDisposable
    {
        private const int SIGTERM = 15;
        private const int SIGUSR1 = 10;
        private const int SIGUSR2 = 12;

        private readonly string m_hStrServiceName;
        private System.ServiceProcess.ServiceController m_hWindowsController;

        [DllImport("libc", EntryPoint = "kill", SetLastError = true)]
        private static extern int sys_kill(int f_nPid, int f_nSignal);

        public CServiceController(string f_hStrServiceName)
        {
            m_hStrServiceName = f_hStrServiceName;
            if (!isUnix())
            {
                m_hWindowsController = new System.ServiceProcess.ServiceController(f_hStrServiceName);
            }
        }

        public string ServiceName
        {
            get { return m_hStrServiceName; }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (null != m_hWindowsController)
                {
                    return m_hWindowsController.Status;
                }
                getImagePath();
                return readStatus(m_hStrServiceName);
            }
        }

        public bool CanStop
        {
            get
            {
                if (null != m_hWindowsController)
                {
                    return m_hWindowsController.CanStop;
                }
                return ServiceControllerStatus.Stopped != Status;
            }
        }

        /// <summary>
        /// Starts the installed service with mono-service and waits until it runs (at most 30 s).
        /// </summary>
        public void Start()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Start();
                return;
            }
            string hStrImagePath = getImagePath();
            if (ServiceControllerStatus.Stopped != readStatus(m_hStrServiceName))
            {
                throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", m_hStrServiceName));
            }
            string hStrFolder = getStateFolder(m_hStrServiceName);
            Directory.CreateDirectory(Path.Combine(hStrFolder, "commands"));
            File.WriteAllText(Path.Combine(hStrFolder, "status"), ServiceControllerStatus.StartPending.ToString());
            deleteFile(Path.Combine(hStrFolder, "lock"));

            ProcessStartInfo hStartInfo = new ProcessStartInfo("mono-service");
            hStartInfo.Arguments = string.Format("\"-l:{0}\" \"-d:{1}\" \"-n:{2}\" \"{3}\"", Path.Combine(hStrFolder, "lock"),
                                                 Path.GetDirectoryName(hStrImagePath), m_hStrServiceName, hStrImagePath);
            hStartInfo.UseShellExecute = false;
            Process.Start(hStartInfo).WaitForExit();

            DateTime hUntil = DateTime.Now.AddSeconds(30);
            while (ServiceControllerStatus.Running != readStatus(m_hStrServiceName))
            {
                if (DateTime.Now >= hUntil)
                {
                    File.WriteAllText(Path.Combine(hStrFolder, "status"), ServiceControllerStatus.Stopped.ToString());
                    throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", m_hStrServiceName));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Asks the service to stop (SIGTERM: mono-service calls OnStop); WaitForStatus waits for it.
        /// </summary>
        public void Stop()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Stop();
                return;
            }
            sendSignal(SIGTERM, ServiceControllerStatus.StopPending);
        }

        public void Pause()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Pause();
                return;
            }
            sendSignal(SIGUSR1, ServiceControllerStatus.Paused);
        }

        public void Continue()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Continue();
                return;
            }
            sendSignal(SIGUSR2, ServiceControllerStatus.Running);
        }

        /// <summary>
        /// Hands a custom command (128-255) to the running service's OnCustomCommand and waits until it is handled.
        /// </summary>
        public void ExecuteCommand(int f_nCommand)
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.ExecuteCommand(f_nCommand);
                return;
            }
            getImagePath();
            if (ServiceControllerStatus.Running != readStatus(m_hStrServiceName))
            {
                throw new InvalidOperationException(string.Format("Cannot control {0} service on computer '.'.", m_hStrServiceName));
            }
            string hStrCommands = Path.Combine(getStateFolder(m_hStrServiceName), "commands");
            string hStrName = string.Format("{0:D20}-{1}", DateTime.UtcNow.Ticks, Guid.NewGuid().ToString("N"));
            File.WriteAllText(Path.Combine(hStrCommands, hStrName + ".tmp"), f_nCommand.ToString());
            string hStrCommandFile = Path.Combine(hStrCommands, hStrName + ".cmd");
            File.Move(Path.Combine(hStrCommands, hStrName + ".tmp"), hStrCommandFile);
            // The service writes the registry, and Mono keeps each key in a file that it rewrites whole: a read of the
            // key by the caller while the service writes finds it empty. So the caller goes on once the command is handled.
            while (File.Exists(hStrCommandFile) && ServiceControllerStatus.Running == readStatus(m_hStrServiceName))
            {
                Thread.Sleep(20);
            }
        }

        public void WaitForStatus(ServiceControllerStatus f_eDesiredStatus, TimeSpan f_hTimeout)
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.WaitForStatus(f_eDesiredStatus, f_hTimeout);
                return;
            }
            DateTime hUntil = DateTime.Now.Add(f_hTimeout);
            while (f_eDesiredStatus != Status)
            {
                if (DateTime.Now >= hUntil)
                {
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        public void WaitForStatus(ServiceControllerStatus f_eDesiredStatus)
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.WaitForStatus(f_eDesiredStatus);
                return;
            }
            while (f_eDesiredStatus != Status)
            {
                Thread.Sleep(250);
            }
        }

        public void Refresh()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Refresh();
            }
        }

        public void Close()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Close();
            }
        }

        public void Dispose()
        {
            if (null != m_hWindowsController)
            {
                m_hWindowsController.Dispose();
                m_hWindowsController = null;
            }
        }

        /// <summary>
        /// Where the state of a running service is kept; shared with the service host.
        /// </summary>
        internal static string getStateFolder(string f_hStrServiceName)
        {
            return Path.Combine(Path.Combine(Path.GetTempPath(), "ServiceManagerStandIn"), f_hStrServiceName);
        }

        /// <summary>
        /// Stopped unless the service's process is alive; then what the status file says.
        /// </summary>
        internal static ServiceControllerStatus readStatus(string f_hStrServiceName)
        {
            string hStrFolder = getStateFolder(f_hStrServiceName);
            string hStrStatus = readFile(Path.Combine(hStrFolder, "status"));
            ServiceControllerStatus eStatus;
            if (null == hStrStatus || !Enum.TryParse(hStrStatus.Trim(), out eStatus))
            {
                return ServiceControllerStatus.Stopped;
            }
            if (ServiceControllerStatus.StartPending == eStatus)
            {
                return eStatus;
            }
            int nPid = getPid(f_hStrServiceName);
            return (0 < nPid && isAlive(nPid)) ? eStatus : ServiceControllerStatus.Stopped;
        }

        private static int getPid(string f_hStrServiceName)
        {
            int nPid;
            string hStrPid = readFile(Path.Combine(getStateFolder(f_hStrServiceName), "lock"));
            return (null != hStrPid && int.TryParse(hStrPid.Trim(), out nPid)) ? nPid : 0;
        }

        private static bool isAlive(int f_nPid)
        {
            try
            {
                return !Process.GetProcessById(f_nPid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private void sendSignal(int f_nSignal, ServiceControllerStatus f_eNewStatus)
        {
            getImagePath();
            int nPid = getPid(m_hStrServiceName);
            if (ServiceControllerStatus.Stopped == readStatus(m_hStrServiceName) || 0 != sys_kill(nPid, f_nSignal))
            {
                throw new InvalidOperationException(string.Format("Cannot control {0} service on computer '.'.", m_hStrServiceName));
            }
            File.WriteAllText(Path.Combine(getStateFolder(m_hStrServiceName), "status"), f_eNewStatus.ToString());
        }

        /// <summary>
        /// The service's program as its installation registered it; no entry means no such service.
        /// </summary>
        private string getImagePath()
        {
            string hStrImagePath = null;
            using (RegistryKey hKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + m_hStrServiceName))
            {
                if (null != hKey)
                {
                    hStrImagePath = hKey.GetValue("ImagePath") as string;
                }
            }
            if (string.IsNullOrEmpty(hStrImagePath))
            {
                throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", m_hStrServiceName));
            }
            return hStrImagePath.Trim().Trim('"');
        }

        private static string readFile(string f_hStrPath)
        {
            try
            {
                return File.Exists(f_hStrPath) ? File.ReadAllText(f_hStrPath) : null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        private static void deleteFile(string f_hStrPath)
        {
            if (File.Exists(f_hStrPath))
            {
                File.Delete(f_hStrPath);
            }
        }

        private static bool isUnix()
        {
            return PlatformID.Unix == Environment.OSVersion.Platform || PlatformID.MacOSX == Environment.OSVersion.Platform;
        }
    }
}

namespace GalsaZo
{
    /// <summary>
    /// CHSUUpdate's ServiceController (this name, in its own namespace, comes before the one of
    /// System.ServiceProcess that the file imports).
    /// </summary>
    internal class ServiceController : ServiceManagerStandIn.CServiceController
    {
        public ServiceController(string f_hStrServiceName) : base(f_hStrServiceName)
        {
        }
    }
}

namespace HSUUpdateWatchDog
{
    /// <summary>
    /// The watchdog's ServiceController.
    /// </summary>
    internal class ServiceController : ServiceManagerStandIn.CServiceController
    {
        public ServiceController(string f_hStrServiceName) : base(f_hStrServiceName)
        {
        }
    }
}
