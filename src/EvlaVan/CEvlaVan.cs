/*
 * Runs as a Windows service that finishes a pending application update or revert and records
 * update progress that arrives as custom service commands. OnStart stores the common program files
 * folder in a static field and starts one background thread, performUpdateThread. That thread
 * reads the reboot-required value under the update configuration key in HKLM, runs the matching
 * setup silently and resets the startup entries. It then polls the watchdog monitor value until
 * OnCustomCommand writes the do-nothing value into the same key. The thread and the command
 * helpers both build setup paths from the folder that OnStart stores.
 */
using System;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Resources;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Configuration.Install;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ZaldaLin;



namespace EvlaVan
{
    /// <summary>
    /// Summary description for EvlaVan.
    /// </summary>
    public class CEvlaVan : ServiceBase
    {
        /// <summary>
        /// The single update thread for the process. It is assigned only in OnStart and never
        /// cleared, so a second OnStart in the same process starts no new thread and the update
        /// pass runs at most once per process.
        /// </summary>
        private static System.Threading.Thread ms_hUpdateThread;
        /// <summary>
        /// The common program files folder, set in OnStart before the thread starts. Every setup
        /// and watchdog path is built by prefixing it to the update info folder.
        /// </summary>
        private static string ms_hStrCommonProgramFiles;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CEvlaVan()
        {
            // If InitializeComponent throws, the flag stays false and the finally block disposes
            // the base service before the exception propagates.
            bool boConstrRv = false;
            try
            {
                InitializeComponent();
                boConstrRv = true;
            }
            finally
            {
                if (!boConstrRv)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        private void disposeComponents()
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Runs on each service start. The folder is stored before the null check, so it is
        /// refreshed even when no new thread is started.
        /// </summary>
        protected override void OnStart(string[] f_hArgs)
        {
            // Start thread to perform update

            ms_hStrCommonProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            if (null == ms_hUpdateThread)
            {
                ms_hUpdateThread = new Thread(new ThreadStart(performUpdateThread));
                ms_hUpdateThread.Start();
            }
        }

        /// <summary>
        /// Nothing here signals or joins the update thread, which may still be in its polling loop
        /// when the service stops.
        /// </summary>
        protected override void OnStop()
        {
        }

        // Process custom commands
        /// <param name="f_nCommand"></param>
        protected override void OnCustomCommand(int f_nCommand)
        {
            // Every command opens or creates the update configuration key under HKLM. An unknown
            // command code writes nothing but still opens and closes the key.
            RegistryKey hGalsaZoRegKey = null;
            RegistryKey hHKLM = null;

            try
            {
	            hHKLM = Registry.LocalMachine;

                hGalsaZoRegKey = hHKLM.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                // Command 129 marks a download as started. Commands 131 and 140 both mark the last
                // download complete, and 131 also schedules the update setup.
                if (129 == f_nCommand)
                {
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_UPDATE_DOWNLOAD_STATUS, CAppUpdateStrings.HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED);
                }
                else if (130 == f_nCommand)
                {
                    // Command 130 first runs the current version's uninstaller and blocks until it
                    // exits. It then sets reboot-required to the revert value, registers the
                    // watchdog at startup and sets the monitor value to show the reboot message.
                    // If the uninstaller cannot start, the exception skips all three later steps.
                    uninstallCurrentVersion();
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED, CAppUpdateStrings.HSU_REGVALUE_RUN_REVERT_SETUP);
                    watchDogRunAtStartEntry(true);
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR, CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG);
                }
                else if (131 == f_nCommand)
                {
                    String hStrRunMode;
                    
                    // Command 131 sets reboot-required to the update value, so the next service
                    // start runs the update setup. The run mode read here decides whether the
                    // application's startup value is emptied; a missing value gives null, and
                    // modifyRunAtStartUp absorbs the resulting exception.
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_UPDATE_DOWNLOAD_STATUS, CAppUpdateStrings.HSU_REGVALUE_LAST_DOWNLOAD_COMPLETE);
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED, CAppUpdateStrings.HSU_REGVALUE_RUN_UPDATE_SETUP);
                    Object hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY);
                    hStrRunMode = (string) hRv;
                    modifyRunAtStartUp(hStrRunMode, "", true);
                    watchDogRunAtStartEntry(true);
                }
                else if (133 == f_nCommand)
                {
                    DateTime hCheckDate = DateTime.Now;

                    // The time is stored as local-time text from DateTime.ToString, so its format
                    // follows the culture of the service account.
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_UPDATE_CHECKED_ON, hCheckDate.ToString());
                }
                else if (136 == f_nCommand)
                {
                    // Command 136 writes the do-nothing value. This is what ends the polling loop
                    // in performUpdateThread, within about ten seconds.
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR, CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_DO_NOTHING);
                }
                else if (140 == f_nCommand)
                {
                    hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_UPDATE_DOWNLOAD_STATUS, CAppUpdateStrings.HSU_REGVALUE_LAST_DOWNLOAD_COMPLETE);
                }

                // These handles are closed again in finally. A second Close on a RegistryKey has
                // no further effect.
                hGalsaZoRegKey.Close();
                hHKLM.Close();
            }
            catch (System.Exception)
            {
                // something went wrong, eat the exception, and exit
            }
            finally
            {
                if (null != hGalsaZoRegKey)
                {
                    hGalsaZoRegKey.Close();
                }
                if (null != hHKLM)
                {
                    hHKLM.Close();
                }
            }
        }

        /// <summary>
        /// Runs once on the update thread. The reboot-required value picks the work: the no-reboot
        /// value returns at once, the update value runs the setup in the update info folder, and
        /// the revert value runs the setup in that folder's previous-version subfolder.
        /// </summary>
        protected static void performUpdateThread()
        {
            RegistryKey hGalsaZoRegKey = null;
            RegistryKey hHKLM = null;
            try
            {
	            hHKLM = Registry.LocalMachine;

                hGalsaZoRegKey = hHKLM.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                Object hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED);
                String hStrRebootRequired = (string) hRv;
                // The == operator on strings compares contents, not references. A missing value
                // reads as null.
                if (CAppUpdateStrings.HSU_REGVALUE_NO_REBOOT_REQUIRED == hStrRebootRequired)
                {
                    hGalsaZoRegKey.Close();
                    hHKLM.Close();
                    return;
                }
                hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY);
                String hStrRunMode = (string) hRv;
                hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_REGNAME_CURRENT_VERSION);
                String hStrCurrentVersion = (string) hRv;
                hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_REGNAME_PREVIOUS_VERSION);
                String hStrPreviousVersion = (string) hRv;

                // The parts are joined with nothing between them, so the folder constants must
                // carry their own separators. The same string is built in watchDogRunAtStartEntry
                // and uninstallCurrentVersion, so any change must be made in all three places.
                String hStrUpdateInfoFolder = String.Format("{0}{1}",
                    ms_hStrCommonProgramFiles,
                    CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER);
                String hStrPathToSetup = null;
                Object[] hCCLObjectArray;
                String hStrCCL = null;
                if (CAppUpdateStrings.HSU_REGVALUE_RUN_UPDATE_SETUP == hStrRebootRequired)
                {
                    hStrPathToSetup = String.Format("{0}{1}",
                        hStrUpdateInfoFolder,
                        CAppUpdateStrings.HSU_SETUP_FILENAME);
                    hCCLObjectArray = new Object[4] { 
                        CAppUpdateStrings.HSU_SILENT_SETUP_ARGUMENTS, 
                        hStrUpdateInfoFolder,
                        CAppUpdateStrings.HSU_SILENT_UPDATE_RESPONSE_FILENAME,
                        CAppUpdateStrings.HSU_INSTALLER_UPDATE_ARGUMENT};
                    // The command line is the silent arguments, then the folder and response file
                    // name inside double quotes, then the installer argument. For example, S, F, R
                    // and U give S"FR" U. No space follows the first part, so the silent-arguments
                    // constant must supply its own.
                    hStrCCL = String.Format("{0}\"{1}{2}\" {3}", hCCLObjectArray);
                }
                else if (CAppUpdateStrings.HSU_REGVALUE_RUN_REVERT_SETUP == hStrRebootRequired)
                {
                    hStrPathToSetup = String.Format("{0}{1}{2}",
                        hStrUpdateInfoFolder,
                        CAppUpdateStrings.HSU_UPDATE_INFO_PREVIOUS_VERSION_FOLDER,
                        CAppUpdateStrings.HSU_SETUP_FILENAME);
                    // The revert runs the previous-version setup, but its response file is taken
                    // from the update info folder itself and uses the install response name, not
                    // the update one.
                    hCCLObjectArray = new Object[4] { 
                        CAppUpdateStrings.HSU_SILENT_SETUP_ARGUMENTS, 
                        hStrUpdateInfoFolder,
                        CAppUpdateStrings.HSU_SILENT_INSTALL_RESPONSE_FILENAME,
                        CAppUpdateStrings.HSU_INSTALLER_UPDATE_ARGUMENT};
                    hStrCCL = String.Format("{0}\"{1}{2}\" {3}", hCCLObjectArray);
                }
                // The setup runs without a window, and the thread blocks until it exits. The exit
                // code is not read, so the registry state below is reset whatever the setup
                // returned.
                Process hProcess = new Process();
                // Mono starts no program whose path begins with '\' (its CommonProgramFiles is empty)
                hProcess.StartInfo.FileName = hStrPathToSetup.Replace('\\', Path.DirectorySeparatorChar);
                hProcess.StartInfo.Arguments = hStrCCL;
                hProcess.StartInfo.CreateNoWindow = true;
                hProcess.StartInfo.RedirectStandardOutput = false;
                hProcess.StartInfo.UseShellExecute = false;

                hProcess.Start();
                hProcess.WaitForExit();
                hProcess.Close();

                hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_REGNAME_DESTINATION_DIRECTORY);
                String hStrDestinationFolder = (string) hRv;
                // The app path joins the destination folder and the exe name with a backslash,
                // then adds the no-splash flag. For example, folder D, exe E and flag N give D\E
                // N. This is written as the startup value if the run mode allows it.
                String hStrAppCmdLine = String.Format(
                    "{0}\\{1} {2}",
                    hStrDestinationFolder,
                    CHeadSetupStrings.PELTEZA_APP_EXE_NAME,
                    CHeadSetupStrings.NO_SPLASH_SCREEN_FLAG);
                modifyRunAtStartUp(hStrRunMode, hStrAppCmdLine, false);
                // Reboot-required is cleared before polling starts. A service restarted after this
                // point therefore returns early instead of running the setup a second time.
                hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED, CAppUpdateStrings.HSU_REGVALUE_NO_REBOOT_REQUIRED);
                hGalsaZoRegKey.SetValue(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR, CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_LAUNCH_HSU);

                Boolean boDone = false;
                do
                {
                    // A fresh handle each time: Mono's registry empties an open handle when another
                    // one to the key is closed (OnCustomCommand), and keeps what it read until then
                    hGalsaZoRegKey.Close();
                    hGalsaZoRegKey = hHKLM.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                    hRv = hGalsaZoRegKey.GetValue(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR);
                    String hStrWatchDogMonitor = (string) hRv;
                    // String.Compare returns 0 only when the strings are equal. There is no
                    // timeout: the thread sleeps ten seconds between reads until command 136
                    // arrives.
                    if (0 == String.Compare(hStrWatchDogMonitor, CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_DO_NOTHING))
                    {
                        boDone = true;
                    }
                    else
                    {
                        Thread.Sleep(10000);
                    }
                } while (!boDone);

                // The watchdog startup entry is emptied and the handles closed only after the loop
                // ends. Only the update case deletes its setup file; a revert keeps the
                // previous-version setup.
                watchDogRunAtStartEntry(false);
                hGalsaZoRegKey.Close();
                hHKLM.Close();
                if (CAppUpdateStrings.HSU_REGVALUE_RUN_UPDATE_SETUP == hStrRebootRequired)
                {
                    // delete executable after it has been run
                    File.Delete(hStrPathToSetup);
                }
            }
            catch (System.Exception)
            {
                // something went wrong, close any outstanding registry handles
                // and exit
                if (null != hGalsaZoRegKey)
                {
                    // Any exception ends the pass silently, leaving the registry as it was at that
                    // point. The handles are closed here and again in finally.
                    hGalsaZoRegKey.Close();
                }
                if (null != hHKLM)
                {
                    hHKLM.Close();
                }
            }
            finally
            {
                if (null != hGalsaZoRegKey)
                {
                    hGalsaZoRegKey.Close();
                }
                if (null != hHKLM)
                {
                    hHKLM.Close();
                }
            }
        }

        /// <param name="f_hStrRunMode"></param>
        /// <param name="f_hStrExePath"></param>
        /// <param name="f_boRemoveEntry"></param>
        protected static void modifyRunAtStartUp(
            String f_hStrRunMode,
            String f_hStrExePath,
            [MarshalAs(UnmanagedType.U1)] Boolean f_boRemoveEntry)
        {
            // Writes or empties the application's startup value only when the run mode is exactly
            // six characters long; any other length does nothing. The first two characters pick
            // the case: the don't-run prefix returns without changes, and the run prefix opens
            // HKLM. A null run mode throws on Length, and the catch absorbs it.
            RegistryKey hHKLM = null;
            RegistryKey hAppRegKey = null;
            String hSubStr = null;

            try
            {
                // Look at the first two characters of f_hStrRunMode
                // to be sure we don't change run_at_start_up
                // settings of "DONT_RUN_IN_BACKGROUND"
                if (6 == f_hStrRunMode.Length)
                {
                    hSubStr = f_hStrRunMode.Substring(0, 2);
                    // String.Compare here is culture-sensitive and case-sensitive, so the prefix
                    // must match the constant exactly.
                    if (0 == String.Compare(hSubStr, CAppPDSDataStrings.VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND))
                    {
                        return; // We don't need to do anything
                    }
                    else if (0 == (String.Compare(hSubStr, CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND)))
                    {
                        hHKLM = Registry.LocalMachine;
                    }

                    hAppRegKey = hHKLM.CreateSubKey(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY_PATH);

                    // If we are removing the entry, just empty is out
                    if (f_boRemoveEntry)
                    {
                        // Removal writes an empty string rather than deleting the value, so the
                        // value name stays under the key.
                        hAppRegKey.SetValue(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY, "");
                    }
                    else
                    {
                        hAppRegKey.SetValue(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY, f_hStrExePath);
                    }
                    hAppRegKey.Close();
                    hHKLM.Close();
                }
            }
            catch (System.Exception)
            {
                // something went wrong, eat the exception, and exit
            }
            finally
            {
                if (null != hAppRegKey)
                {
                    hAppRegKey.Close();
                }
                if (null != hHKLM)
                {
                    hHKLM.Close();
                }
            }
        }

        /// <param name="f_boCreateEntry"></param>
        protected static void watchDogRunAtStartEntry(
            [MarshalAs(UnmanagedType.U1)] Boolean f_boCreateEntry)
        {
            // Sets the watchdog's startup value under the application key to the full watchdog exe
            // path, or to an empty string to disable it. Like modifyRunAtStartUp, it never deletes
            // the value. All failures are swallowed, so callers get no sign that the entry was not
            // written.
            RegistryKey hHKLM = null;
            RegistryKey hAppRegKey = null;
            String hStrWatcherCommand = null;

            try
            {
                hStrWatcherCommand = String.Format("{0}{1}{2}",
                    ms_hStrCommonProgramFiles,
                    CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                    CAppUpdateStrings.HSU_WATCHDOG_EXE_FILENAME);

                hHKLM = Registry.LocalMachine;

                hAppRegKey = hHKLM.CreateSubKey(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY_PATH);

                if (f_boCreateEntry)
                {
                    hAppRegKey.SetValue(CHeadSetupStrings.PELTEZA_HSU_WATCHDOG_REGISTRY_KEY, hStrWatcherCommand);
                }
                else
                {
                    hAppRegKey.SetValue(CHeadSetupStrings.PELTEZA_HSU_WATCHDOG_REGISTRY_KEY, "");
                }

                hHKLM.Close();
                hAppRegKey.Close();
            }
            catch (System.Exception)
            {
                // something went wrong, eat the exception
            }
            finally
            {
                if (null != hAppRegKey)
                {
                    hAppRegKey.Close();
                }
                if (null != hHKLM)
                {
                    hHKLM.Close();
                }
            }
        }

        /// <summary>
        /// Runs the current version's setup with the uninstall response file and blocks until it
        /// exits. It has no try block of its own, so a failure to start the process propagates to
        /// OnCustomCommand, whose catch then skips the remaining command-130 steps.
        /// </summary>
        private void uninstallCurrentVersion()
        {
            String hStrUpdateInfoFolder = String.Format("{0}{1}",
                ms_hStrCommonProgramFiles,
                CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER);
            String hStrPathToSetup = String.Format("{0}{1}{2}",
                hStrUpdateInfoFolder,
                CAppUpdateStrings.HSU_UPDATE_INFO_CURRENT_VERSION_FOLDER,
                CAppUpdateStrings.HSU_SETUP_FILENAME);
            Object[] hCCLObjectArray = new Object[4] { 
                CAppUpdateStrings.HSU_SILENT_SETUP_ARGUMENTS, 
                hStrUpdateInfoFolder,
                CAppUpdateStrings.HSU_SILENT_UNINSTALL_RESPONSE_FILENAME,
                CAppUpdateStrings.HSU_INSTALLER_UPDATE_ARGUMENT};
            String hStrCCL = String.Format("{0}\"{1}{2}\" {3}", hCCLObjectArray);
            Process hProcess = new Process();
            // Backslashes become the platform separator, as in performUpdateThread, so the same
            // path constants work on either platform.
            hProcess.StartInfo.FileName = hStrPathToSetup.Replace('\\', Path.DirectorySeparatorChar);
            hProcess.StartInfo.Arguments = hStrCCL;
            hProcess.StartInfo.CreateNoWindow = true;
            hProcess.StartInfo.RedirectStandardOutput = false;
            hProcess.StartInfo.UseShellExecute = false;

            hProcess.Start();
            hProcess.WaitForExit();
            hProcess.Close();   
        }

        /// <summary> 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            CanStop = true;
            CanPauseAndContinue = true;
            AutoLog = true;
            ServiceName = "EvlaVan";

        }

        /// <param name="f_boDisposing"></param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean f_boDisposing)
        {
            // When called for disposal, the container is released first. The base service is still
            // disposed in finally if that release throws. The finalizer path skips the managed
            // components.
            if (f_boDisposing)
            {
                try
                {
                    disposeComponents();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
    }
}
