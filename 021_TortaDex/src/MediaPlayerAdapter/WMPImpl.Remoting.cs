using System;
using System.Diagnostics;
using System.IO;

namespace MediaPlayerAdapter
{
    /// <summary>
    /// Finding Windows Media Player and the helper process that plays and pauses it.
    /// </summary>
    public partial class WMPImpl
    {
        private const string WMP_PROCESS_NAME = "wmplayer";

        private static bool checkIfWMPRunning()
        {
            return 0 < Process.GetProcessesByName(WMP_PROCESS_NAME).Length;
        }

        /// <summary>
        /// Starts the helper when it is not running and takes its window, which receives the
        /// play, pause and log-manager messages.
        /// </summary>
        private bool connectToWMPRemotingProcess()
        {
            string hStrPath = getRemotingProcessPath();
            Process[] hProcesses = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(hStrPath));
            Process hHelper = (0 < hProcesses.Length) ? hProcesses[0] : null;
            try
            {
                if ((null == hHelper) && File.Exists(hStrPath))
                {
                    hHelper = Process.Start(hStrPath);
                    hHelper.WaitForInputIdle(5000);
                }
                m_hRemotingWMPWnd = (null == hHelper) ? IntPtr.Zero : hHelper.MainWindowHandle;
            }
            catch (Exception hException)
            {
                writeToLog("MediaPlayerAdapter::WMPImpl::connectToWMPRemotingProcess", hException.Message);
                m_hRemotingWMPWnd = IntPtr.Zero;
            }
            return IntPtr.Zero != m_hRemotingWMPWnd;
        }
    }
}
