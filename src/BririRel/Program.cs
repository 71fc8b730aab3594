using System;
using System.Windows.Forms;
using RalteRia;
using ZaldaLin;

namespace BririRel
{
    /// <summary>
    /// Starts the application: the splash, the application core, the main window and its message
    /// loop. "-nofade" starts without the splash, "-enablelog" writes the log files.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] f_hStrArgs)
        {
            bool boShowSplash = (0 > Array.IndexOf(f_hStrArgs, CHeadSetupStrings.NO_SPLASH_SCREEN_FLAG));
            if (0 <= Array.IndexOf(f_hStrArgs, CHeadSetupStrings.ENABLE_LOGGING_FLAG))
            {
                CLogManagerOptions.getInstance().setLogEnableStatus(true);
            }
            Application.EnableVisualStyles();
            if (boShowSplash)
            {
                new frmSplashDialog(CCommonUtilities.getAppLanguageFromPDS());
            }
            CAppManager hAppManager = CAppManager.getInstance(true);
            CUIManager hUIManager = hAppManager.getUIManager();
            frmCallControlAppUI hMainWindow = new frmCallControlAppUI(hUIManager, false, boShowSplash);
            hUIManager.m_hfrmApplicationUI = hMainWindow;
            // Under Mono, Application.Exit called in a modal dialog's loop (the exit message reaching the main window
            // while the About box, the download window or a message box is open) quits only that loop, and the main
            // window's loop drops a quit sent to the window that has gone: it is quit without the window then.
            ApplicationContext hMainLoop = new ApplicationContext(hMainWindow);
            Application.Idle += (s, e) => { if (hMainWindow.IsDisposed) { hMainLoop.MainForm = null; Application.ExitThread(); } };
            Application.Run(hMainLoop);
            hMainWindow.Dispose();
            hAppManager.Dispose();
            // Components left to their finalizers (a tray balloon's window) end while the window system is still there.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
