/*
 * Shows a borderless about window with a localized version line and a link to a third-party
 * software file, and closes itself on a click on its surface or when it loses activation. The
 * constructor asks an optional listener for the current language, falls back to English, fills the
 * version label and hides the beta label and the disclaimer box. The link label opens a file under
 * the x86 Program Files folder and shows a balloon popup if that fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZaldaLin;

namespace BririRel
{
    public class frmAldeZaCallAbout : Form
    {
        private System.Windows.Forms.Label m_hlblAboutApplicationText;
        private System.Windows.Forms.PictureBox picBoxSplashImage;
        private System.Windows.Forms.Label m_hlblAppVersion;
        private System.Windows.Forms.Panel m_hpanelHideText;
        private System.Windows.Forms.RichTextBox m_hrichTxtBoxDisclaimer;
        private System.Windows.Forms.Label m_hLblDisplayBetaVersion;
        private System.Windows.Forms.LinkLabel m_hlinklblOpenSourceLicense;
        String m_hStrCurrentLanguage;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// If the argument does not implement ICallControlEventListener, the as-cast yields null
        /// and English stays in effect; if any step throws before boProcResult is set, the finally
        /// block disposes the form and the exception still propagates.
        /// </summary>
        public frmAldeZaCallAbout(Object f_hEventListener)
        {
            ICallControlEventListener hEventCallback = null;

            bool boProcResult = false;

            try
            {
                hEventCallback = (f_hEventListener as ICallControlEventListener);

                InitializeComponent();

                // English is assigned first because getCurrentLanguage receives the field by ref
                // and may overwrite it; with no listener the default remains.
                m_hStrCurrentLanguage = CAppLanguages.ENGLISH_LANGUAGE;
                if (null != hEventCallback)
                {
                    hEventCallback.getCurrentLanguage(ref m_hStrCurrentLanguage);
                }

                // Load the defaults.
                //
                this.loadDefaults();

                // These are hidden here whatever the designer resources say, so the disclaimer's
                // link handler cannot run unless the box is shown elsewhere.
                m_hLblDisplayBetaVersion.Visible = false;
                m_hrichTxtBoxDisclaimer.Visible = false;

                boProcResult = true;
            }
            finally
            {
                if (false == boProcResult)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Shows the application version.
        /// </summary>
        void loadDefaults()
        {
            // set current version
            //
            String hStrTempString = null;

            // Produces "<localized label> <registry version>"; Trim drops the separating space
            // when either part is empty, e.g. an empty label gives " 1.2" which becomes "1.2".
            hStrTempString = String.Format("{0} {1}",
                                            CStringResources.getLocalizedAboutString("APPLICATION_VERSION_STR", m_hStrCurrentLanguage), CCommonUtilities.getCurrentVersionFromRegistry());

            this.m_hlblAppVersion.Text = hStrTempString.Trim();
        }

        /// <summary>
        /// Wired to the form, picture box, panel and both text labels, so a click almost anywhere
        /// dismisses the window; the link label and disclaimer are not wired.
        /// </summary>
        private void frmAldeZaCallAbout_Click(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            this.Close();
        }

        /// <summary>
        /// Switching to another window deactivates this one, so the about box never lingers behind
        /// other windows.
        /// </summary>
        private void frmAldeZaCallAbout_Deactivate(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            this.Close();
        }

        private void m_hrichTxtBoxDisclaimer_LinkClicked
            (object f_hObjSender, LinkClickedEventArgs f_hEventArgs)
        {
            System.Diagnostics.Process proc = null;

            proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "iexplore";
            proc.StartInfo.Arguments = "http://www.vendor.example/headsetup";
            proc.Start();
        }

        private void m_hlinklblOpenSourceLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String hStrLanguage = null;
            CUIManager hUIManager = null;
            String hStrFilePath = null;
            System.Diagnostics.Process proc = null;

            // The language is read again here rather than taken from m_hStrCurrentLanguage, and it
            // is used only for the popup's manager.
            hStrLanguage = CCommonUtilities.getAppLanguageFromPDS();
            hUIManager = CUIManager.getInstance(this, hStrLanguage);

            try
            {
                // Build the path of the third party software file.
                //
                hStrFilePath = String.Format("{0}{1}{2}\\{3}",
                                             Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                                             CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                                             CHeadSetupStrings.PELTEZA_APP_TITLE,
                                             CHeadSetupStrings.THIRD_PARTY_SW_FILE);

                proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = hStrFilePath;
                proc.Start();
            }
            catch (Exception)
            {
                // Any failure building the path or starting the process ends here; the UI manager
                // is created outside the try so it exists for this popup.
                hUIManager.showBalloonPopup(AppMessages.THIRD_PARTY_SW_FILE_OPEN_FAILED, "");
            }
        }

        private void m_hlinklblOpenSourceLicense_MouseHover(object sender, EventArgs e)
        {
            // Hover turns the link blue and MouseLeave restores black, matching the LinkColor set
            // in InitializeComponent.
            m_hlinklblOpenSourceLicense.LinkColor = Color.Blue;
        }

        private void m_hlinklblOpenSourceLicense_MouseLeave(object sender, EventArgs e)
        {
            m_hlinklblOpenSourceLicense.LinkColor = Color.Black;
        }

        /// <summary>
        /// TransparencyKey makes anything painted in SystemColors.Control see-through, so only the
        /// white panel, labels, image and link remain visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAldeZaCallAbout));
            this.picBoxSplashImage = new System.Windows.Forms.PictureBox();
            this.m_hlblAboutApplicationText = new System.Windows.Forms.Label();
            this.m_hlblAppVersion = new System.Windows.Forms.Label();
            this.m_hpanelHideText = new System.Windows.Forms.Panel();
            this.m_hLblDisplayBetaVersion = new System.Windows.Forms.Label();
            this.m_hrichTxtBoxDisclaimer = new System.Windows.Forms.RichTextBox();
            this.m_hlinklblOpenSourceLicense = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSplashImage)).BeginInit();
            this.m_hpanelHideText.SuspendLayout();
            this.SuspendLayout();
            //
            // picBoxSplashImage
            //
            resources.ApplyResources(this.picBoxSplashImage, "picBoxSplashImage");
            this.picBoxSplashImage.Name = "picBoxSplashImage";
            this.picBoxSplashImage.TabStop = false;
            this.picBoxSplashImage.Click += new System.EventHandler(this.frmAldeZaCallAbout_Click);
            //
            // m_hlblAboutApplicationText
            //
            resources.ApplyResources(this.m_hlblAboutApplicationText, "m_hlblAboutApplicationText");
            this.m_hlblAboutApplicationText.BackColor = System.Drawing.Color.White;
            this.m_hlblAboutApplicationText.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_hlblAboutApplicationText.Name = "m_hlblAboutApplicationText";
            this.m_hlblAboutApplicationText.Click += new System.EventHandler(this.frmAldeZaCallAbout_Click);
            //
            // m_hlblAppVersion
            //
            resources.ApplyResources(this.m_hlblAppVersion, "m_hlblAppVersion");
            this.m_hlblAppVersion.BackColor = System.Drawing.Color.White;
            this.m_hlblAppVersion.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_hlblAppVersion.Name = "m_hlblAppVersion";
            this.m_hlblAppVersion.Click += new System.EventHandler(this.frmAldeZaCallAbout_Click);
            //
            // m_hpanelHideText
            //
            this.m_hpanelHideText.BackColor = System.Drawing.Color.White;
            this.m_hpanelHideText.Controls.Add(this.m_hLblDisplayBetaVersion);
            this.m_hpanelHideText.Controls.Add(this.m_hrichTxtBoxDisclaimer);
            this.m_hpanelHideText.Controls.Add(this.m_hlblAppVersion);
            this.m_hpanelHideText.Controls.Add(this.m_hlblAboutApplicationText);
            resources.ApplyResources(this.m_hpanelHideText, "m_hpanelHideText");
            this.m_hpanelHideText.Name = "m_hpanelHideText";
            this.m_hpanelHideText.Click += new System.EventHandler(this.frmAldeZaCallAbout_Click);
            //
            // m_hLblDisplayBetaVersion
            //
            resources.ApplyResources(this.m_hLblDisplayBetaVersion, "m_hLblDisplayBetaVersion");
            this.m_hLblDisplayBetaVersion.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_hLblDisplayBetaVersion.Name = "m_hLblDisplayBetaVersion";
            //
            // m_hrichTxtBoxDisclaimer
            //
            this.m_hrichTxtBoxDisclaimer.BackColor = System.Drawing.Color.White;
            this.m_hrichTxtBoxDisclaimer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_hrichTxtBoxDisclaimer.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_hrichTxtBoxDisclaimer.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.m_hrichTxtBoxDisclaimer, "m_hrichTxtBoxDisclaimer");
            this.m_hrichTxtBoxDisclaimer.Name = "m_hrichTxtBoxDisclaimer";
            this.m_hrichTxtBoxDisclaimer.ReadOnly = true;
            this.m_hrichTxtBoxDisclaimer.ShortcutsEnabled = false;
            this.m_hrichTxtBoxDisclaimer.TabStop = false;
            this.m_hrichTxtBoxDisclaimer.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.m_hrichTxtBoxDisclaimer_LinkClicked);
            //
            // m_hlinklblOpenSourceLicense
            //
            resources.ApplyResources(this.m_hlinklblOpenSourceLicense, "m_hlinklblOpenSourceLicense");
            this.m_hlinklblOpenSourceLicense.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.m_hlinklblOpenSourceLicense.LinkColor = System.Drawing.Color.Black;
            this.m_hlinklblOpenSourceLicense.Name = "m_hlinklblOpenSourceLicense";
            this.m_hlinklblOpenSourceLicense.TabStop = true;
            this.m_hlinklblOpenSourceLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_hlinklblOpenSourceLicense_LinkClicked);
            this.m_hlinklblOpenSourceLicense.MouseLeave += new System.EventHandler(this.m_hlinklblOpenSourceLicense_MouseLeave);
            this.m_hlinklblOpenSourceLicense.MouseHover += new System.EventHandler(this.m_hlinklblOpenSourceLicense_MouseHover);
            //
            // frmAldeZaCallAbout
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_hlinklblOpenSourceLicense);
            this.Controls.Add(this.m_hpanelHideText);
            this.Controls.Add(this.picBoxSplashImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAldeZaCallAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.Deactivate += new System.EventHandler(this.frmAldeZaCallAbout_Deactivate);
            this.Click += new System.EventHandler(this.frmAldeZaCallAbout_Click);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSplashImage)).EndInit();
            this.m_hpanelHideText.ResumeLayout(false);
            this.m_hpanelHideText.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
