// Stand-in for the Windows service control manager under Mono, service side, for the service
// program (EvlaVan.exe). Debian's mono-service runs a ServiceBase's OnStart/OnStop/OnPause/OnContinue
// on signals but has no custom commands. When the program runs under mono-service, this wraps
// mono-service's run loop: while the service runs it writes its state and hands every command that
// ServiceManagerStandIn.cs put in <temp>/ServiceManagerStandIn/<name>/commands/ to OnCustomCommand,
// oldest first, and deletes its file once it is handled. On Windows, or in a program not run by
// mono-service, it does nothing. (The program that compiles it declares
// System.Runtime.CompilerServices.ModuleInitializerAttribute.)
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace ServiceManagerStandIn
{
    internal static class CServiceHost
    {
        private static Delegate ms_hMonoServiceLoop;
        private static volatile bool ms_boRunning;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void initialize()
        {
            if (PlatformID.Unix != Environment.OSVersion.Platform && PlatformID.MacOSX != Environment.OSVersion.Platform)
            {
                return;
            }
            FieldInfo hRunService = typeof(ServiceBase).GetField("RunService", BindingFlags.Static | BindingFlags.NonPublic);
            if (null == hRunService || null == hRunService.GetValue(null))
            {
                return;
            }
            ms_hMonoServiceLoop = (Delegate)hRunService.GetValue(null);
            MethodInfo hRun = typeof(CServiceHost).GetMethod("runServices", BindingFlags.Static | BindingFlags.NonPublic);
            hRunService.SetValue(null, Delegate.CreateDelegate(hRunService.FieldType, hRun));
        }

        /// <summary>
        /// In place of mono-service's loop: the first service is the one mono-service runs.
        /// </summary>
        private static void runServices(ServiceBase[] f_hServices)
        {
            string hStrFolder = CServiceController.getStateFolder(f_hServices[0].ServiceName);
            string hStrStatus = Path.Combine(hStrFolder, "status");
            Directory.CreateDirectory(Path.Combine(hStrFolder, "commands"));

            ms_boRunning = true;
            Thread hCommandThread = new Thread(() => readCommands(f_hServices[0], Path.Combine(hStrFolder, "commands")));
            hCommandThread.IsBackground = true;
            hCommandThread.Name = "service commands";
            hCommandThread.Start();
            File.WriteAllText(hStrStatus, ServiceControllerStatus.Running.ToString());
            try
            {
                ms_hMonoServiceLoop.DynamicInvoke(new object[] { f_hServices });
            }
            finally
            {
                ms_boRunning = false;
                File.WriteAllText(hStrStatus, ServiceControllerStatus.Stopped.ToString());
            }
        }

        private static void readCommands(ServiceBase f_hService, string f_hStrFolder)
        {
            MethodInfo hOnCustomCommand = typeof(ServiceBase).GetMethod("OnCustomCommand", BindingFlags.Instance | BindingFlags.NonPublic);
            while (ms_boRunning)
            {
                string[] hStrFiles = Directory.GetFiles(f_hStrFolder, "*.cmd");
                Array.Sort(hStrFiles, StringComparer.Ordinal);
                foreach (string hStrFile in hStrFiles)
                {
                    int nCommand;
                    string hStrCommand = File.ReadAllText(hStrFile);
                    if (int.TryParse(hStrCommand.Trim(), out nCommand))
                    {
                        try
                        {
                            hOnCustomCommand.Invoke(f_hService, new object[] { nCommand });
                        }
                        catch (TargetInvocationException hException)
                        {
                            Console.Error.WriteLine("{0}: command {1}: {2}", f_hService.ServiceName, nCommand, hException.InnerException);
                        }
                    }
                    File.Delete(hStrFile);
                }
                Thread.Sleep(100);
            }
        }
    }
}
