using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DorlaVel;
using ZaldaLin;

namespace BririRel
{
    /// <summary>
    /// Help, processes, the headset image, the tray icon, the audio mode and the exception log of
    /// the main window.
    /// </summary>
    public partial class frmCallControlAppUI
    {
        /// <summary>
        /// Whether startProcess waits for the started process to end.
        /// </summary>
        private enum ProcessControl
        {
            NO_WAIT_FOR_EXIT,
            WAIT_FOR_EXIT
        }

        /// <summary>
        /// The help viewer this window started, closed before the help file is replaced.
        /// </summary>
        private Process m_hHelpProcess;

        private Process startProcess(string f_hStrProcess, string f_hStrArguments, ProcessControl f_eProcessControl)
        {
            Process l_hProcess = null;
            try
            {
                l_hProcess = Process.Start(new ProcessStartInfo(f_hStrProcess, f_hStrArguments) { UseShellExecute = true });
                if ((null != l_hProcess) && (ProcessControl.WAIT_FOR_EXIT == f_eProcessControl))
                {
                    l_hProcess.WaitForExit();
                }
            }
            catch (Exception l_hException)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::startProcess", f_hStrProcess + ": " + l_hException.Message);
            }
            return l_hProcess;
        }

        /// <summary>
        /// Opens the help file, or says in a balloon that it is missing.
        /// </summary>
        private void openHelp()
        {
            string l_hStrHelpFile = CCommonUtilities.getApplicationExecutablePath() + CHeadSetupStrings.HELP_FILE_REL_PATH_STRING + "\\"
                                  + frmStringRes.getFormStringLiteral("SHORTCUT_HELP_FILE_NAME_STR", CAppLanguages.ENGLISH_LANGUAGE);
            writeToLogFile("BririRel::frmCallControlAppUI::openHelp", l_hStrHelpFile);
            if (File.Exists(l_hStrHelpFile))
            {
                closeHelpFile();
                m_hHelpProcess = startProcess(l_hStrHelpFile, "", ProcessControl.NO_WAIT_FOR_EXIT);
            }
            else
            {
                showBalloonPopup(frmStringRes.getFormStringLiteral("APPMSG_NO_FILE_MSG_STR", m_hStrCurrentLanguage), MessageBoxType.ERROR_MESSAGE);
            }
        }

        private void closeHelpFile()
        {
            try
            {
                if ((null != m_hHelpProcess) && (false == m_hHelpProcess.HasExited))
                {
                    m_hHelpProcess.Kill();
                }
            }
            catch (Exception l_hException)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::closeHelpFile", l_hException.Message);
            }
            m_hHelpProcess = null;
        }

        /// <summary>
        /// Shows the downloaded image of the headset model; without one the label says so.
        /// </summary>
        private void loadHeadsetImage(string f_hStrModel, Label f_hLabel)
        {
            string l_hStrImagePath = string.Empty;
            f_hLabel.Image = null;
            f_hLabel.Text = string.Empty;
            if (CCommonUtilities.getPathOfHSModelImage(f_hStrModel, ref l_hStrImagePath))
            {
                f_hLabel.Image = Image.FromFile(l_hStrImagePath);
            }
            else if (false == string.IsNullOrEmpty(f_hStrModel))
            {
                f_hLabel.Text = frmStringRes.getFormStringLiteral("HS_IMAGE_NOT_FOUND_STR", m_hStrCurrentLanguage);
            }
        }

        /// <summary>
        /// Appends the exception with its time and stack to the error log.
        /// </summary>
        private void printExceptionData(Exception f_hException)
        {
            File.AppendAllText(m_hStrExceptionLogFile,
                               string.Format("{0} {1}{2}{3}{2}", DateTime.Now, f_hException.Message, Environment.NewLine, f_hException.StackTrace));
        }

        public void setAudioMode(bool f_boAudioMode)
        {
            m_boAudioMode = f_boAudioMode;
            m_hchkBoxAlwaysAudio.Checked = f_boAudioMode;
            m_htlStrpMnuItmAlwaysAudio.Checked = f_boAudioMode;
        }

        /// <summary>
        /// Shows the tray icon of the headset state and its description.
        /// </summary>
        public void changeIconState(string f_hStrIconPath, string f_hStrIconDescription)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, string>(changeIconState), f_hStrIconPath, f_hStrIconDescription);
                return;
            }
            if (File.Exists(f_hStrIconPath))
            {
                m_hnotifyIconSysTray.Icon = new Icon(f_hStrIconPath);
            }
            if (null != f_hStrIconDescription)
            {
                m_hnotifyIconSysTray.Text = (63 < f_hStrIconDescription.Length) ? f_hStrIconDescription.Substring(0, 63) : f_hStrIconDescription;
            }
        }

        /// <summary>
        /// Mono makes a window that has its handle anew, with all its controls, when ShowInTaskbar changes (as
        /// the tray opens and hides this one): it runs Load again and leaves the old controls' windows on the
        /// screen, stacked over the new ones. Under Mono the value set before the handle is made stays.
        /// </summary>
        public new bool ShowInTaskbar
        {
            get { return base.ShowInTaskbar; }
            set
            {
                if (!IsHandleCreated || (null == Type.GetType("Mono.Runtime")))
                {
                    base.ShowInTaskbar = value;
                }
            }
        }

        partial class CSoftphoneDisplay
        {
            /// <summary>
            /// Without a softphone the display is left empty.
            /// </summary>
            public void displayForThisDefaultSF(CSoftphoneInfo f_hSoftphone, bool f_boLoggedIn)
            {
                showSoftphone(m_hLblDefaultSFIcon, m_hLblDefaultSFName, (null == f_hSoftphone) ? "" : f_hSoftphone.m_hStrSFName, (null == f_hSoftphone) ? null : f_hSoftphone.m_hStrSFIconPath, f_boLoggedIn);
            }

            public void displayForThisDefaultSF(CSoftphoneDetails f_hSoftphone, bool f_boLoggedIn)
            {
                showSoftphone(m_hLblDefaultSFIcon, m_hLblDefaultSFName, (null == f_hSoftphone) ? "" : f_hSoftphone.m_hStrSoftphoneName, (null == f_hSoftphone) ? null : f_hSoftphone.m_hStrSFIconPath, f_boLoggedIn);
            }

            public void displayForThisSF(CSoftphoneDetails f_hSoftphone, bool f_boLoggedIn)
            {
                showSoftphone(m_hLblSFIcon, m_hLblSFName, (null == f_hSoftphone) ? "" : f_hSoftphone.m_hStrSoftphoneName, (null == f_hSoftphone) ? null : f_hSoftphone.m_hStrSFIconPath, f_boLoggedIn);
            }

            /// <summary>
            /// Name and icon of a softphone; one that is not logged in is shown greyed.
            /// </summary>
            private static void showSoftphone(Label f_hLblIcon, Label f_hLblName, string f_hStrName, string f_hStrIconPath, bool f_boLoggedIn)
            {
                if ((null == f_hLblIcon) || (null == f_hLblName))
                {
                    return;
                }
                f_hLblName.Text = f_hStrName;
                f_hLblName.ForeColor = f_boLoggedIn ? SystemColors.ControlText : SystemColors.GrayText;
                f_hLblIcon.Image = (false == string.IsNullOrEmpty(f_hStrIconPath) && File.Exists(f_hStrIconPath)) ? Image.FromFile(f_hStrIconPath) : null;
            }
        }
    }
}
