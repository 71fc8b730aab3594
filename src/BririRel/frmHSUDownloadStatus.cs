/*
 * Shows the progress of a single file download. On load, the form asks the event listener for the
 * file size. `setDownloadFileSize`, given a positive size, resets the progress state, starts a
 * WinForms timer and asks the listener to start the download; a size of zero or less goes straight
 * to `downloadCompleted`. Each timer tick reads the file's length on disk and updates the
 * percentage label and the bar, then calls `downloadCompleted` once that length equals the
 * expected size. `downloadFailed_HSU` stops polling, enables the OK button and shows a failure
 * message, and all UI text is looked up by `m_hStrAppLanguage`.
 */
using System;
using System.Windows.Forms;
using RalteRia;
using System.IO;

namespace BririRel
{
    public partial class frmHSUDownloadStatus : Form
    {
        private System.Windows.Forms.Panel m_hpnlWarningLblParent;
        private System.Windows.Forms.Label m_hlblWarningContd;
        private System.Windows.Forms.Label m_hlblWarning;
        /// <summary>
        /// Culture name used for every UI string lookup. It stays English unless the constructor
        /// got a valid language or `setAsCurrentLanguageAndUpdateUI` replaced it.
        /// </summary>
        private string m_hStrAppLanguage;
        /// <summary>
        /// Path that is deleted at construction and then polled for its length while the download
        /// runs.
        /// </summary>
        private string m_hStrFileName;
        private IHSUDownloadEventListener m_hEventListener;
        /// <summary>
        /// Bytes found on disk at the last successful poll; reset to 0 whenever a new size is set.
        /// </summary>
        private long m_LDownloadedLength;
        /// <summary>
        /// Expected size in bytes, only ever assigned a positive value. This keeps the divisor in
        /// `displayFileSize` above zero while the timer runs.
        /// </summary>
        private long m_LFileSize;
        private System.ComponentModel.IContainer components;
        private CLogManager m_hLogManager;
        private System.Windows.Forms.Button m_hbtnOk;
        /// <summary>
        /// Created on the components container, so disposing components in `releaseResources` also
        /// disposes this timer.
        /// </summary>
        private System.Windows.Forms.Timer m_htimerCheckDownloadSize;
        private System.Windows.Forms.ProgressBar m_hprogBarDownloadStatus;
        private System.Windows.Forms.Label m_hlblUpdateStatus;

        public IntPtr m_hThisWnd = (IntPtr)0;

        /// <summary>
        /// frmHSUDownload Constructor
        /// </summary>
        /// <param name="f_hEventListener">Event Listener</param>
        /// <param name="f_hStrFileName">Name of the file to be downloaded</param>
        /// <param name="f_hStrAppLanguage">Language being selected by the user in Settings window</param>
        /// <param name="f_hLogManager">Log manager</param>
        public frmHSUDownloadStatus(IHSUDownloadEventListener f_hEventListener,
                                    string f_hStrFileName,
                                    string f_hStrAppLanguage, 
                                    CLogManager f_hLogManager)
        {
            // The form disposes itself in the finally block only when construction throws before
            // boConstructed is set, so a half-built form does not keep its handles.
            string strTitle = null;            
            bool boConstructed = false;
            try
            {
                InitializeComponent();
                // The designer title is kept when the utility returns null or empty.
                strTitle = CCommonUtilities.getUITitleString(this.Text);
                if (false == string.IsNullOrEmpty(strTitle))
                {
                    this.Text = strTitle;
                }

                m_hEventListener = f_hEventListener;
                m_hLogManager = f_hLogManager;

                writeToLog("frmHSUDownloadStatus::frmHSUDownloadStatus()", "Start");
                m_hStrFileName = f_hStrFileName;

                // A leftover file would be measured by the timer, showing progress or completion
                // before anything has been downloaded.
                if (true == System.IO.File.Exists(m_hStrFileName))
                {
                    CCommonUtilities.deleteThisFile(m_hStrFileName);
                }

                // English is set first so that an invalid language leaves it in place. The early
                // return still marks the form constructed, so the finally block does not dispose
                // it.
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
                if (false == CCommonUtilities.checkIfLanguageIsValid(f_hStrAppLanguage))
                {
                    boConstructed = true;
                    return;
                }

                m_hStrAppLanguage = f_hStrAppLanguage;
                boConstructed = true;
                
            }
            finally
            {
                if (false == boConstructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// This function is to be called after creating an instance of this class.
        /// </summary>
        /// <param name="f_hStrLanguage">Language to be displayed in UI</param>
        public void setAsCurrentLanguageAndUpdateUI(string f_hStrLanguage)
        {
            writeToLog("frmHSUDownloadStatus::setAsCurrentLanguageAndUpdateUI()", "");
            if (null != m_hStrAppLanguage)
            {
                m_hStrAppLanguage = null;
            }

            // Any non-empty value is taken as is, without the validity check the constructor
            // applies. It later reaches `CultureInfo` in `getFrmStringLiteral`, so it has to be a
            // culture name that class accepts.
            if (true == string.IsNullOrEmpty(f_hStrLanguage))
            {
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }            

            // Reapplies the waiting message and the button text in the new language.
            loadDefaults();
        }

        /// <summary>
        /// This function displays total file size
        /// </summary>
        /// <param name="f_LFileSize">File Size in bytes</param>
        public void setDownloadFileSize(long f_LFileSize)
        {
            writeToLog("frmHSUDownloadStatus::setDownloadFileSize()", "");
            // A zero or negative size skips polling entirely and the timer is not enabled.
            if (0 >= f_LFileSize)
            {
                downloadCompleted();
            }
            else
            {
                m_LFileSize = f_LFileSize;
                m_htimerCheckDownloadSize.Enabled = true;
                m_LDownloadedLength = 0;
                // `Convert.ToInt32` throws `OverflowException` for sizes above `Int32.MaxValue`,
                // about 2 GB, so larger sizes stop here before the download starts.
                m_hprogBarDownloadStatus.Maximum = Convert.ToInt32(f_LFileSize);
                m_hprogBarDownloadStatus.Value = 0;
                // All progress state is reset before the listener is asked to start, so the first
                // tick measures against the new size.
                m_hEventListener.startDownload();
            }
        }

        /// <summary>
        /// This function is invoked when download fails
        /// </summary>
        public void downloadFailed_HSU()
        {
            string strLiteralValue = null;
            writeToLog("frmHSUDownloadStatus::downloadFailed_HSU()", "");
            // Stopping the timer first means no later tick compares the partial file with the
            // expected size.
            m_htimerCheckDownloadSize.Enabled = false;
            // The control box is hidden, so this button is how the user closes the form.
            m_hbtnOk.Enabled = true;

            strLiteralValue = Module1.getLanguageString("HSU_UPDATE_DOWNLOAD_FAILED_STR", m_hStrAppLanguage);
            // The message is split across the two warning labels, with the second label's width
            // passed as the limit.
            CUIDisplayUtilities.adjustTextOn2Labels(strLiteralValue,
                m_hlblWarning, m_hlblWarningContd, m_hlblWarningContd.Width);
        }

        /// <summary>
        /// d'tor
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // `base.Dispose` runs in finally, so the form is torn down even if disposing
                    // the container throws.
                    releaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void releaseResources()
        {
            writeToLog("frmHSUDownloadStatus::~frmHSUDownloadStatus()", "");
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// This function returns the literal corresponding to ID which 
        /// is being passed.
        /// This function always return language formatted string based on language
        /// selected by the user.
        /// Assumptions : If equivalent language string is not found, then it returns the 
        /// ID being passed as input parameter.
        /// </summary>
        /// <param name="f_hStrLiteralId">Literal Id defined in resource file</param>
        /// <returns></returns>
        private string getFrmStringLiteral(string f_hStrLiteralId)
        {
            string returnString;
            System.Globalization.CultureInfo culture;
            System.ComponentModel.ComponentResourceManager resources = null;
            culture = null;
            returnString = null;

            // `GetString` without a culture argument uses `CurrentUICulture`, so the thread's UI
            // culture is switched first. That switch remains on the calling thread after this
            // method returns.
            resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHSUDownloadStatus));
            culture = new System.Globalization.CultureInfo(m_hStrAppLanguage);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            returnString = resources.GetString(f_hStrLiteralId);
            // Example: if the resources hold no "m_hbtnOk.Text" entry, the button shows the id
            // "m_hbtnOk.Text" itself.
            if(null == returnString || 0 >= returnString.Length)
            {
                returnString = f_hStrLiteralId;
            }
            return returnString;
        }

        /// <summary>
        /// This function loads default values in the UI.
        /// </summary>
        private void loadDefaults()
        {
            string strLiteralValue = null;
            writeToLog("frmHSUDownloadStatus::loadDefaults()", "");
            strLiteralValue = Module1.getLanguageString("WAIT_WHILE_DOWNLOADING_HSU_UPDATE_STR", m_hStrAppLanguage);
            CUIDisplayUtilities.adjustTextOn2Labels(strLiteralValue, 
                m_hlblWarning, m_hlblWarningContd, m_hlblWarningContd.Width);            
            m_hbtnOk.Text = getFrmStringLiteral("m_hbtnOk.Text");
        }

        /// <summary>
        /// This function is a wrapper around CLogManager's writeLog function
        /// </summary>
        /// <param name="f_hStrFuncnName">Function Name</param>
        /// <param name="f_hStrMessage"> Message to be written in log file</param>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            string strLog = null;
            // Logging is skipped silently when there is no log manager or either argument is null.
            // An empty message, as most callers pass, still logs as "name: ".
            if (null == m_hLogManager)
            {
                return;
            }
            if( (null == f_hStrFuncnName) || (null == f_hStrMessage) )
            {
                return;
            }

            strLog = "";
            strLog = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
            
            m_hLogManager.writeLog(LogTypes.LOG_INFORM, strLog);
        }
        /// <summary>
        /// This function displays the downloaded size and percentage
        /// </summary>
        private void displayFileSize()
        {
            long lPercent;
            FileInfo hInfo = null;
            
            lPercent = 0;
            // If the file does not exist yet, the label shows 0% but the bar keeps the length from
            // the last successful read.
            if (true == File.Exists(m_hStrFileName))
            {
                hInfo = new FileInfo(m_hStrFileName);
                m_LDownloadedLength = hInfo.Length;
                // Integer division truncates: 1,500 of 4,000 bytes gives 150000 / 4000 = 37%.
                lPercent = ((m_LDownloadedLength * 100) / m_LFileSize);
            }
            m_hlblUpdateStatus.Text = string.Format("{0}%", lPercent);
            m_hprogBarDownloadStatus.Value = Convert.ToInt32(m_LDownloadedLength);
        }

        private void m_hbtnOk_Click(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            Close();
        }

        private void frmHSUDownloadStatus_Load(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLog("frmHSUDownloadStatus::frmHSUDownloadStatus_Load()", "");
            loadDefaults();
            // The timer stays off until `setDownloadFileSize` receives a positive size; the
            // listener is asked for that size next.
            m_htimerCheckDownloadSize.Enabled = false;
            m_hEventListener.getDownloadFileSize();
        }

        private void frmHSUDownloadStatus_Shown(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLog("frmHSUDownloadStatus::frmHSUDownloadStatus_Shown()", "");
            long lPercent = 0;
            // Shows 0% and an empty bar on first display.
            m_hlblUpdateStatus.Text = string.Format("{0}%", lPercent);
            m_hprogBarDownloadStatus.Value = 0;
        }

        private void m_htimerCheckDownloadSize_Tick(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            displayFileSize();
            // Completion needs an exact match between bytes on disk and the expected size, so a
            // file that stays shorter keeps the timer polling.
            if (m_LDownloadedLength == m_LFileSize)
            {
                downloadCompleted();
            }
        }

        /// <summary>
        /// Designer setup that creates the controls and applies layout and text from the form's
        /// resources. It makes the form a fixed dialog with no control box or taskbar entry, and
        /// wires the button, timer, Load and Shown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHSUDownloadStatus));
            this.m_hbtnOk = new System.Windows.Forms.Button();
            this.m_hprogBarDownloadStatus = new System.Windows.Forms.ProgressBar();
            this.m_hlblUpdateStatus = new System.Windows.Forms.Label();
            this.m_htimerCheckDownloadSize = new System.Windows.Forms.Timer(this.components);
            this.m_hpnlWarningLblParent = new System.Windows.Forms.Panel();
            this.m_hlblWarningContd = new System.Windows.Forms.Label();
            this.m_hlblWarning = new System.Windows.Forms.Label();
            this.m_hpnlWarningLblParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hbtnOk
            // 
            this.m_hbtnOk.AccessibleDescription = null;
            this.m_hbtnOk.AccessibleName = null;
            resources.ApplyResources(this.m_hbtnOk, "m_hbtnOk");
            this.m_hbtnOk.BackgroundImage = null;
            this.m_hbtnOk.Font = null;
            this.m_hbtnOk.Name = "m_hbtnOk";
            this.m_hbtnOk.UseVisualStyleBackColor = true;
            this.m_hbtnOk.Click += new System.EventHandler(this.m_hbtnOk_Click);
            // 
            // m_hprogBarDownloadStatus
            // 
            this.m_hprogBarDownloadStatus.AccessibleDescription = null;
            this.m_hprogBarDownloadStatus.AccessibleName = null;
            resources.ApplyResources(this.m_hprogBarDownloadStatus, "m_hprogBarDownloadStatus");
            this.m_hprogBarDownloadStatus.BackgroundImage = null;
            this.m_hprogBarDownloadStatus.Font = null;
            this.m_hprogBarDownloadStatus.MarqueeAnimationSpeed = 75;
            this.m_hprogBarDownloadStatus.Name = "m_hprogBarDownloadStatus";
            // 
            // m_hlblUpdateStatus
            // 
            this.m_hlblUpdateStatus.AccessibleDescription = null;
            this.m_hlblUpdateStatus.AccessibleName = null;
            resources.ApplyResources(this.m_hlblUpdateStatus, "m_hlblUpdateStatus");
            this.m_hlblUpdateStatus.Font = null;
            this.m_hlblUpdateStatus.Name = "m_hlblUpdateStatus";
            // 
            // m_htimerCheckDownloadSize
            // 
            this.m_htimerCheckDownloadSize.Tick += new System.EventHandler(this.m_htimerCheckDownloadSize_Tick);
            // 
            // m_hpnlWarningLblParent
            // 
            this.m_hpnlWarningLblParent.AccessibleDescription = null;
            this.m_hpnlWarningLblParent.AccessibleName = null;
            resources.ApplyResources(this.m_hpnlWarningLblParent, "m_hpnlWarningLblParent");
            this.m_hpnlWarningLblParent.BackColor = System.Drawing.SystemColors.Control;
            this.m_hpnlWarningLblParent.BackgroundImage = null;
            this.m_hpnlWarningLblParent.Controls.Add(this.m_hlblWarningContd);
            this.m_hpnlWarningLblParent.Controls.Add(this.m_hlblWarning);
            this.m_hpnlWarningLblParent.Font = null;
            this.m_hpnlWarningLblParent.Name = "m_hpnlWarningLblParent";
            // 
            // m_hlblWarningContd
            // 
            this.m_hlblWarningContd.AccessibleDescription = null;
            this.m_hlblWarningContd.AccessibleName = null;
            resources.ApplyResources(this.m_hlblWarningContd, "m_hlblWarningContd");
            this.m_hlblWarningContd.BackColor = System.Drawing.SystemColors.Control;
            this.m_hlblWarningContd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_hlblWarningContd.Name = "m_hlblWarningContd";
            // 
            // m_hlblWarning
            // 
            this.m_hlblWarning.AccessibleDescription = null;
            this.m_hlblWarning.AccessibleName = null;
            resources.ApplyResources(this.m_hlblWarning, "m_hlblWarning");
            this.m_hlblWarning.BackColor = System.Drawing.SystemColors.Control;
            this.m_hlblWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_hlblWarning.Name = "m_hlblWarning";
            // 
            // frmHSUDownloadStatus
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.m_hpnlWarningLblParent);
            this.Controls.Add(this.m_hbtnOk);
            this.Controls.Add(this.m_hprogBarDownloadStatus);
            this.Controls.Add(this.m_hlblUpdateStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHSUDownloadStatus";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.frmHSUDownloadStatus_Load);
            this.Shown += new System.EventHandler(this.frmHSUDownloadStatus_Shown);
            this.m_hpnlWarningLblParent.ResumeLayout(false);
            this.m_hpnlWarningLblParent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
