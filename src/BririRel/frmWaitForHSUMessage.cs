/*
 * Small always-on-top window with no control box that shows a localised checking message and then
 * starts a manual update check through an ISoftwareUpdateEventListener. Load lays the message out
 * on one or two labels. Shown enables a one-second timer, and its first tick disables the timer
 * and calls manuallyCheckForApplicnUpdates, so the check starts once, after the window has
 * appeared. The listener arrives as an object and is cast with as, so an object of another type
 * leaves it null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BririRel
{
    /// <summary>
    /// Message window shown while the application checks for software updates.
    /// </summary>
    public partial class frmWaitForHSUMessage : Form
    {
        private string m_hStrAppLanguage;
        private ISoftwareUpdateEventListener m_hListener;
        private RalteRia.CLogManager m_hLogManager;
        /// <summary>
        /// Interval is 1000 ms; it is enabled only from Shown and disabled on its first tick.
        /// </summary>
        private Timer m_hTimerStartChecking;
        private Label m_hlblMsgLine1;
        private Label m_hlblMsgLine2;
        private IContainer components;

        public frmWaitForHSUMessage(object f_hListener, string f_hStrLanguage, RalteRia.CLogManager f_hLogManager)
        {
            InitializeComponent();

            string l_hStrTitle = CCommonUtilities.getUITitleString(this.Text);
            if (!string.IsNullOrEmpty(l_hStrTitle))
            {
                this.Text = l_hStrTitle;
            }

            // The as cast yields null rather than throwing when the object does not implement the
            // interface.
            m_hListener = f_hListener as ISoftwareUpdateEventListener;
            m_hLogManager = f_hLogManager;
            writeToLog("frmWaitForHSUMessage::frmWaitForHSUMessage()", "");

            // An invalid language falls back to English for Module1.getLanguageString.
            if (CCommonUtilities.checkIfLanguageIsValid(f_hStrLanguage))
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }
            else
            {
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
        }

        public void setAsCurrentLanguageAndUpdateUI(string f_hStrLanguage)
        {
            writeToLog("frmWaitForHSUMessage::setAsCurrentLanguageAndUpdateUI()", "");

            // Here only null or empty falls back to English; any other string is kept as given,
            // without checkIfLanguageIsValid.
            if (string.IsNullOrEmpty(f_hStrLanguage))
            {
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }
            loadDefaults();
        }

        private void loadDefaults()
        {
            showMessageString();
        }

        private void showMessageString()
        {
            writeToLog("frmWaitForHSUMessage::showMessageString()", "Start");
            string l_hStrMessage = Module1.getLanguageString("WAIT_HSU_CHECKING_UPDATE_STR", m_hStrAppLanguage);
            m_hlblMsgLine2.Text = string.Empty;
            CUIDisplayUtilities.adjustTextOn2Labels(l_hStrMessage, m_hlblMsgLine1, m_hlblMsgLine2, m_hlblMsgLine2.Width);

            if (string.IsNullOrEmpty(m_hlblMsgLine2.Text))
            {
                m_hlblMsgLine2.Visible = false;
                m_hlblMsgLine1.Top = 27;
            }
            else
            {
                m_hlblMsgLine2.Visible = true;
                m_hlblMsgLine1.Top = 19;
                m_hlblMsgLine2.Top = 36;
            }
            writeToLog("frmWaitForHSUMessage::showMessageString()", "End");
        }

        private void frmWaitForHSUMessage_Load(object sender, EventArgs e)
        {
            writeToLog("frmWaitForHSUMessage::frmWaitForHSUMessage_Load()", "");
            showMessageString();
        }

        private void frmWaitForHSUMessage_Shown(object sender, EventArgs e)
        {
            writeToLog("frmWaitForHSUMessage::frmWaitForHSUMessage_Shown()", "");
            // Starting the timer here rather than in Load delays the check until the window is on
            // screen, plus a further 1000 ms.
            m_hTimerStartChecking.Enabled = true;
        }

        private void m_hTimerStartChecking_Tick(object sender, EventArgs e)
        {
            writeToLog("frmWaitForHSUMessage::m_hTimerStartChecking_Tick()", "");
            // The timer is stopped before the call so that the check starts only once.
            m_hTimerStartChecking.Enabled = false;
            m_hListener.manuallyCheckForApplicnUpdates();
        }

        /// <summary>
        /// The timer is created with components, so Dispose(true) disposes it as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmWaitForHSUMessage));
            this.m_hTimerStartChecking = new Timer(this.components);
            this.m_hlblMsgLine1 = new Label();
            this.m_hlblMsgLine2 = new Label();
            this.SuspendLayout();
            // 
            // m_hTimerStartChecking
            // 
            this.m_hTimerStartChecking.Interval = 1000;
            this.m_hTimerStartChecking.Tick += new EventHandler(this.m_hTimerStartChecking_Tick);
            // 
            // m_hlblMsgLine1
            // 
            resources.ApplyResources(this.m_hlblMsgLine1, "m_hlblMsgLine1");
            this.m_hlblMsgLine1.Name = "m_hlblMsgLine1";
            // 
            // m_hlblMsgLine2
            // 
            resources.ApplyResources(this.m_hlblMsgLine2, "m_hlblMsgLine2");
            this.m_hlblMsgLine2.Name = "m_hlblMsgLine2";
            // 
            // frmWaitForHSUMessage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_hlblMsgLine2);
            this.Controls.Add(this.m_hlblMsgLine1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaitForHSUMessage";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.TopMost = true;
            this.Load += new EventHandler(this.frmWaitForHSUMessage_Load);
            this.Shown += new EventHandler(this.frmWaitForHSUMessage_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                writeToLog("frmWaitForHSUMessage::~frmWaitForHSUMessage()", "");
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
