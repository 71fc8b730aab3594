/*
 * Shows a topmost borderless splash window that fades in, stays fully opaque for two seconds,
 * fades out and closes, displaying a localized version line. The constructor builds the form, then
 * starts a background STA thread that starts the timer and runs Application.Run on this same
 * instance, so the window's message loop lives on that thread. Each 50 ms tick moves Opacity by
 * 0.05; reaching 1.0 holds and reverses the direction, and reaching 0 on the way down sets a flag
 * that makes the next tick close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BririRel
{
    public class frmSplashDialog : Form
    {
        #region ....Class Variables

        private Thread m_hSlashThread;
        /// <summary>
        /// Next opacity to apply, stepping from 0 up to about 1.0 and back down.
        /// </summary>
        private double m_dlOpacityIncrement;
        /// <summary>
        /// Signed step per tick: +0.05 while fading in, -0.05 after the hold.
        /// </summary>
        private double m_dlChangeAmount;
        /// <summary>
        /// Set once the fade-out reaches 0; the following tick closes the form instead of changing
        /// opacity.
        /// </summary>
        private bool m_boCloseForm;
        private string m_hStrCurrentLanguage;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer m_hSplashTimer;
        private System.Windows.Forms.Label m_hlblAppVersion;
        private System.Windows.Forms.PictureBox m_hpicBoxSplashImage;
        private System.Windows.Forms.Panel m_hpnlHideText;
        private System.Windows.Forms.Label m_hlblDisplayBetaVersion;

        #endregion
        public frmSplashDialog(string f_hStrLanguage)
        {
            bool boProcResult = false;

            try
            {
                // Initialize the components.
                //
                InitializeComponent();

                // The language is stored as given, with no English fallback, and passed straight
                // to the localized splash string lookup.
                m_hStrCurrentLanguage = f_hStrLanguage;

                // Load the defaults.
                //
                this.loadDefaults();
                m_hlblDisplayBetaVersion.Visible = false;

                // initial value.
                //
                m_boCloseForm = false;

                m_dlOpacityIncrement = 0;

                // At 0.05 per 50 ms tick, a full fade in or out takes about 20 ticks, roughly one
                // second each way.
                m_dlChangeAmount = 0.05;

                if (null != this.m_hSplashTimer)
                {
                    // Set time interval.
                    //
                    this.m_hSplashTimer.Interval = 50;
                }

                // Start fully transparent and fade in.
                //
                this.Opacity = 0;

                // Create a new background Thread.
                //
                m_hSlashThread = new Thread(showSplashForm);
                // A background thread does not keep the process alive if the rest of the
                // application exits while the splash is still shown.
                m_hSlashThread.IsBackground = true;
                // Windows Forms message loops require a single-threaded apartment, and the
                // apartment must be set before Start.
                m_hSlashThread.ApartmentState = ApartmentState.STA;
                m_hSlashThread.Start();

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
        public void loadDefaults()
        {
            String hStrTempString = null;

            // Text is "<localized label> <registry version>"; unlike the about window it is not
            // trimmed.
            hStrTempString = String.Format("{0} {1}",
                                           CStringResources.getLocalizedSplashString("APPLICATION_VERSION_STR", m_hStrCurrentLanguage), CCommonUtilities.getCurrentVersionFromRegistry());

            this.m_hlblAppVersion.Text = hStrTempString;
        }

        /// <summary>
        /// This method is to disploy the Splash form.
        /// </summary>
        private void showSplashForm()
        {
            // Run the Splash form.
            //
            Application.Run(getSplashScreenInstance());
        }

        /// <summary>
        /// This method is to return the instance of SplashForm.
        /// </summary>
        /// <returns>Instance of splash form model</returns>
        private frmSplashDialog getSplashScreenInstance()
        {
            // The timer is started on the background thread just before Application.Run, so its
            // ticks are dispatched by that thread's message loop.
            m_hSplashTimer.Start();
            return this;
        }

        /// <summary>
        /// Fades the form in, holds it fully visible, fades it out and then closes it.
        /// </summary>
        /// <param name="f_hObjSender">Object which calls this event</param>
        /// <param name="f_hEvtArgs">Event Arguments</param>
        private void splashTimer_Tick(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            if (m_boCloseForm)
            {
                // Close ends Application.Run on the splash thread, letting that thread finish.
                this.m_hSplashTimer = null;
                // fade out the splash
                this.Close();

            }
            else
            {
                // Fully faded in: hold and then reverse.
                //
                if (1.0 <= m_dlOpacityIncrement)
                {
                    // set full opaque.
                    // 
                    this.Opacity = 100;

                    // Wait for two seconds. 
                    //
                    Thread.Sleep(1000);

                    // Both sleeps block the thread running the message loop, so the window neither
                    // repaints nor responds during the two-second hold.
                    Thread.Sleep(1000);

                    // invert the direction of the fadein.
                    //
                    m_dlChangeAmount *= -1;
                }

                // Set the opacity.
                //
                this.Opacity = m_dlOpacityIncrement;

                // Advance the opacity.
                //
                m_dlOpacityIncrement += m_dlChangeAmount;

                // Check for close event.
                //
                if (0 >= m_dlOpacityIncrement && 0 > m_dlChangeAmount)
                {
                    // Close form.
                    //
                    m_boCloseForm = true;
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplashDialog));
            this.m_hpicBoxSplashImage = new System.Windows.Forms.PictureBox();
            this.m_hSplashTimer = new System.Windows.Forms.Timer(this.components);
            this.m_hpnlHideText = new System.Windows.Forms.Panel();
            this.m_hlblDisplayBetaVersion = new System.Windows.Forms.Label();
            this.m_hlblAppVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxSplashImage)).BeginInit();
            this.m_hpnlHideText.SuspendLayout();
            this.SuspendLayout();
            //
            // m_hpicBoxSplashImage
            //
            resources.ApplyResources(this.m_hpicBoxSplashImage, "m_hpicBoxSplashImage");
            this.m_hpicBoxSplashImage.Name = "m_hpicBoxSplashImage";
            this.m_hpicBoxSplashImage.TabStop = false;
            //
            // m_hSplashTimer
            //
            this.m_hSplashTimer.Interval = 500;
            this.m_hSplashTimer.Tick += new System.EventHandler(this.splashTimer_Tick);
            //
            // m_hpnlHideText
            //
            this.m_hpnlHideText.BackColor = System.Drawing.Color.White;
            this.m_hpnlHideText.Controls.Add(this.m_hlblDisplayBetaVersion);
            this.m_hpnlHideText.Controls.Add(this.m_hlblAppVersion);
            resources.ApplyResources(this.m_hpnlHideText, "m_hpnlHideText");
            this.m_hpnlHideText.Name = "m_hpnlHideText";
            //
            // m_hlblDisplayBetaVersion
            //
            resources.ApplyResources(this.m_hlblDisplayBetaVersion, "m_hlblDisplayBetaVersion");
            this.m_hlblDisplayBetaVersion.BackColor = System.Drawing.Color.White;
            this.m_hlblDisplayBetaVersion.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_hlblDisplayBetaVersion.Name = "m_hlblDisplayBetaVersion";
            //
            // m_hlblAppVersion
            //
            resources.ApplyResources(this.m_hlblAppVersion, "m_hlblAppVersion");
            this.m_hlblAppVersion.BackColor = System.Drawing.Color.White;
            this.m_hlblAppVersion.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_hlblAppVersion.Name = "m_hlblAppVersion";
            //
            // frmSplashDialog
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.m_hpnlHideText);
            this.Controls.Add(this.m_hpicBoxSplashImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplashDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxSplashImage)).EndInit();
            this.m_hpnlHideText.ResumeLayout(false);
            this.m_hpnlHideText.PerformLayout();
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
