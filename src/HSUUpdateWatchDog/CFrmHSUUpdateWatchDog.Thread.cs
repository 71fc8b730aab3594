using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

using ZaldaLin;

namespace HSUUpdateWatchDog
{
    public partial class CFrmHSUUpdateWatchDog
    {
        /// <summary>
        /// Milliseconds between two looks at the values the update service sets.
        /// </summary>
        private const int WATCHDOG_POLL_INTERVAL = 2000;

        /// <summary>
        /// Follows the update service through the HeadSetup configs key. WatchDogMon "10": the
        /// restart message is shown (once). "20": the setup has run, HeadSetup is started from the
        /// destination folder and the service is told (command 136) that the watchdog is done. With
        /// neither and no setup pending (RebootRequired "00" or missing) there is nothing to watch.
        /// The program ends with the thread.
        /// </summary>
        private void updateWatchDogThreadStart()
        {
            bool boMessageShown = false;
            bool boDone = false;

            while (!boDone)
            {
                string hStrMonitor = readConfigValue(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR);
                string hStrRebootRequired = readConfigValue(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED);

                if (CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_LAUNCH_HSU == hStrMonitor)
                {
                    launchHeadSetup();
                    informServiceWatchDogDone();
                    boDone = true;
                }
                else if (CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG == hStrMonitor)
                {
                    if (!boMessageShown)
                    {
                        boMessageShown = true;
                        Invoke(new MethodInvoker(showRebootMessage));
                    }
                }
                else if (null == hStrRebootRequired || CAppUpdateStrings.HSU_REGVALUE_NO_REBOOT_REQUIRED == hStrRebootRequired)
                {
                    boDone = true;
                }

                if (!boDone)
                {
                    Thread.Sleep(WATCHDOG_POLL_INTERVAL);
                }
            }

            BeginInvoke(new MethodInvoker(Close));
        }

        private void showRebootMessage()
        {
            MessageBox.Show(getMessageString(ms_hStrLanguage), CHeadSetupStrings.PELTEZA_APP_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Starts the updated HeadSetup from the folder it is installed in.
        /// </summary>
        private void launchHeadSetup()
        {
            string hStrDestinationDir = readConfigValue(CAppUpdateStrings.HSU_REGNAME_DESTINATION_DIRECTORY);

            try
            {
                if (!string.IsNullOrEmpty(hStrDestinationDir))
                {
                    Process.Start(Path.Combine(hStrDestinationDir, CHeadSetupStrings.PELTEZA_APP_EXE_NAME),
                                  CHeadSetupStrings.WATCHDOG_STARTED_HSU_AFTER_UPDATE);
                }
            }
            catch (Exception)
            {
                // HeadSetup could not be started; the service is released all the same
            }
        }

        /// <summary>
        /// Command 136 has the service set WatchDogMon to "00" and remove the watchdog from the Run
        /// key. When the service cannot be reached the value is set here.
        /// </summary>
        private void informServiceWatchDogDone()
        {
            try
            {
                m_hServiceController = new ServiceController(CAppUpdateStrings.HSU_UPDATE_SERVICE_NAME);
                m_hServiceController.ExecuteCommand(136);
            }
            catch (Exception)
            {
                RegistryKey hConfigsKey = null;
                try
                {
                    hConfigsKey = Registry.LocalMachine.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                    hConfigsKey.SetValue(CAppUpdateStrings.HSU_REGNAME_WATCHDOG_MONITOR, CAppUpdateStrings.HSU_REGVALUE_WATCHDOG_DO_NOTHING);
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (null != hConfigsKey)
                    {
                        hConfigsKey.Close();
                    }
                }
            }
            finally
            {
                if (null != m_hServiceController)
                {
                    m_hServiceController.Close();
                }
            }
        }

        /// <summary>
        /// A value under the HeadSetup configs key, or null.
        /// </summary>
        private static string readConfigValue(string f_hStrValueName)
        {
            RegistryKey hConfigsKey = null;

            try
            {
                hConfigsKey = Registry.LocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                return (null != hConfigsKey) ? hConfigsKey.GetValue(f_hStrValueName) as string : null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (null != hConfigsKey)
                {
                    hConfigsKey.Close();
                }
            }
        }
    }
}
