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
        private const string WMP_HELPER_WINDOW_TITLE = "RemotingWithWMP";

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
                bool boStarted = false;
                if ((null == hHelper) && File.Exists(hStrPath))
                {
                    hHelper = Process.Start(hStrPath);
                    hHelper.WaitForInputIdle(5000);
                    boStarted = true;
                }
                m_hRemotingWMPWnd = (null == hHelper) ? IntPtr.Zero : hHelper.MainWindowHandle;
                // A hidden helper window is no main window: it is found by its title, and a helper
                // just started gets up to 5 s to create it.
                int nTries = boStarted ? 50 : 1;
                for (int nTry = 0; (null != hHelper) && (IntPtr.Zero == m_hRemotingWMPWnd) && (nTry < nTries); nTry++)
                {
                    System.Threading.Thread.Sleep((0 == nTry) ? 0 : 100);
                    m_hRemotingWMPWnd = Module1.FindWindowW(null, WMP_HELPER_WINDOW_TITLE);
                }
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
