using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BririRel
{
    public partial class frmUpdateHSUComponents
    {
        /// <summary>
        /// Shows the component's name, versions and image when the row is loaded.
        /// </summary>
        private void frmUpdateHSUComponents_Load(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            m_hlblCompName.Text = m_hStrComponentName;
            m_hlblCurrentVersion.Text = m_hStrCurrentVersion;
            m_hlblNewVersion.Text = m_hStrNewVersion;
            if (!string.IsNullOrEmpty(m_hStrImagePath) && File.Exists(m_hStrImagePath))
            {
                PictureBox hPicture = m_boComponentIsHeadset ? m_hpicBoxHeadset : m_hpicBoxHSU;
                hPicture.Image = Image.FromFile(m_hStrImagePath);
            }
            m_hbtnUpdate.Enabled = m_boUpdateAvailable;
            writeToLog("frmUpdateHSUComponents::frmUpdateHSUComponents_Load()", "");
        }

        /// <summary>
        /// The release-note link asks the listener to show the note.
        /// </summary>
        private void m_hlinkLblReleaseNote_LinkClicked(object f_hObjSender, LinkLabelLinkClickedEventArgs f_hEvntArgs)
        {
            IUpdatableComponentEventListener hEventListener = m_hListener as IUpdatableComponentEventListener;
            if ((null != hEventListener) && (null != m_hStrReleaseNoteURL))
            {
                hEventListener.displayReleaseNote(m_hStrReleaseNoteURL);
            }
        }
    }

    public partial class frmHSUDownloadStatus
    {
        /// <summary>
        /// The download is complete: the bar is full, polling stops and OK closes the window.
        /// </summary>
        public void downloadCompleted()
        {
            writeToLog("frmHSUDownloadStatus::downloadCompleted()", "");
            m_htimerCheckDownloadSize.Enabled = false;
            m_hprogBarDownloadStatus.Value = m_hprogBarDownloadStatus.Maximum;
            m_hlblUpdateStatus.Text = "100%";
            m_hbtnOk.Enabled = true;
        }
    }

    public partial class frmDisplayReleaseNote
    {
        /// <summary>
        /// Shows the release note file; rich text as such, any other file as plain text.
        /// </summary>
        public void showThisFileContents(string f_hStrFileName)
        {
            m_hrichTextBoxFileContents.Clear();
            if (!File.Exists(f_hStrFileName))
            {
                return;
            }
            string hStrContents = File.ReadAllText(f_hStrFileName);
            if (hStrContents.StartsWith(@"{\rtf"))
            {
                m_hrichTextBoxFileContents.Rtf = hStrContents;
            }
            else
            {
                m_hrichTextBoxFileContents.Text = hStrContents;
            }
        }
    }

    public partial class frmFWUpdateStatusWindow
    {
        /// <summary>
        /// Takes a firmware-update event of the device and has the window show it: 1049 redraws
        /// the progress, 1089 ends it as succeeded and 1079 as failed.
        /// </summary>
        public void showFirmwareUpdateStatus(NorreTro.FWUEvents f_eFWUEvent, NorreTro.FWU_DeviceType f_eDeviceType, UInt32 f_unPercentComplete)
        {
            uint unMessage = 1049;
            writeToLog("frmFWUpdateStatusWindow::showFirmwareUpdateStatus()", f_eFWUEvent + " " + f_unPercentComplete);
            m_nFWPercentComplete = Math.Min(f_unPercentComplete, 100u);
            switch (f_eFWUEvent)
            {
                case NorreTro.FWUEvents.eFWUEventComplete:
                    unMessage = 1089;
                    break;
                case NorreTro.FWUEvents.eFWUEventTimeOut:
                case NorreTro.FWUEvents.eFWUEventFirmareConfigMismatch:
                    unMessage = 1079;
                    break;
                case NorreTro.FWUEvents.EN_FWUPGRADE_DEVICEREBOOTING:
                    m_eProcessState = NorreTro.FWUProcessState.EN_FWUPGRADE_DEVICEREBOOTING;
                    break;
                default:
                    m_eProcessState = NorreTro.FWUProcessState.EN_FWUPGRADE_FWUPGRADESTATUS;
                    break;
            }
            Module1.PostMessageW(Handle, unMessage, 0, 0);
        }
    }
}

namespace BririRel
{
    public partial class frmProductConfigrn
    {
        /// <summary>
        /// Sends the PIN typed in to the headset. Only digits make a PIN.
        /// </summary>
        private void m_hbtnChangePIN_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            string l_hStrPIN = m_htxtBoxPIN.Text.Trim();
            writeToLog("frmProductConfigrn::m_hbtnChangePIN_Click()", "Start");
            foreach (char l_cDigit in l_hStrPIN)
            {
                if (false == char.IsDigit(l_cDigit))
                {
                    l_hStrPIN = string.Empty;
                    break;
                }
            }
            if (0 == l_hStrPIN.Length)
            {
                MessageBox.Show(this, CStringResources.getLanguageString("APPMSG_ONLY_NUMBERS_ALLOWED_IN_PIN_STR", m_hStrAppLanguage));
                return;
            }
            m_hbtnChangePIN.Enabled = false;
            m_hbtnRestoreDefaultPIN.Enabled = false;
            m_boModifyingGAPCode = true;
            m_hListener.modifyGAPCode(l_hStrPIN);
            writeToLog("frmProductConfigrn::m_hbtnChangePIN_Click()", "End");
        }
    }
}
