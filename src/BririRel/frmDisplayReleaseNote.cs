/*
 * Shows text in a read-only rich text box with a close button, and reports each close to an update
 * listener. The constructor builds the controls from resources, replaces the title when
 * CCommonUtilities returns a non-empty one, and stores the listener and a validated language.
 * Clicking the button calls Close, which raises FormClosed, whose handler calls
 * releaseNoteWndClosed on the stored listener.
 */
using System;
using System.Windows.Forms;

namespace BririRel
{
    /// <summary>
    /// Window that shows the release notes read-only and tells the listener when it closes.
    /// </summary>
    public partial class frmDisplayReleaseNote : Form
    {
        /// <summary>
        /// Must be non-null by the time the window closes, because the close handler calls it
        /// without a check.
        /// </summary>
        private ISoftwareUpdateEventListener m_hEvtListener;
        private string m_hStrAppLanguage;
        private System.Windows.Forms.Panel m_hpnlButtons;
        private System.Windows.Forms.Button m_hbtnClose;
        private System.Windows.Forms.RichTextBox m_hrichTextBoxFileContents;
        /// <summary>
        /// InitializeComponent here never assigns this, so it stays null and releaseResources skips
        /// it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="f_hEvtListener">ISoftwareUpdateEventListener</param>
        /// <param name="f_hStrAppLanguage">Language selected by end user</param>
        public frmDisplayReleaseNote(ISoftwareUpdateEventListener f_hEvtListener,
                                    string f_hStrAppLanguage)
        {
            string strTitle = null;            
            // If construction throws before boConstructed is set, the finally block disposes the partly
            // built form.
            bool boConstructed = false;
            try
            {
                
                InitializeComponent();
                // When getUITitleString returns null or empty, the title loaded from resources is
                // kept.
                strTitle = CCommonUtilities.getUITitleString(this.Text);
                if (false == string.IsNullOrEmpty(strTitle))
                {
                    this.Text = strTitle;
                }

                m_hEvtListener = f_hEvtListener;

                // A valid language is kept; anything else falls back to English.
                if (true == CCommonUtilities.checkIfLanguageIsValid(f_hStrAppLanguage))
                {
                    m_hStrAppLanguage = f_hStrAppLanguage;
                    boConstructed = true;
                    // The return is inside the try, so the finally block still runs, but
                    // boConstructed is already true and nothing is disposed.
                    return;
                }
        	    
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
                boConstructed = true;
                
            }
            finally
            {
                if (false == boConstructed)
                {
                    // This calls the base implementation directly, so the override's
                    // releaseResources does not run on a failed construction.
                    base.Dispose(true);
                }
            }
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
                    releaseResources();
                }
                finally
                {
                    // Base disposal sits in finally so the form's controls and handle are still
                    // released when releaseResources throws.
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
            if (components != null)
            {
                components.Dispose();
            }
        }
        private void loadDefaults()
        {
        }

        /// <summary>
        /// This fires on every close, whatever the cause, so the listener is told exactly once per
        /// window.
        /// </summary>
        private void frmDisplayReleaseNote_FormClosed(object f_hObjSender, FormClosedEventArgs f_hFormClosedEvtArgs)
        {
            m_hEvtListener.releaseNoteWndClosed();
        }

        private void m_hbtnClose_Click(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            this.Close();
        }

        /// <summary>
        /// Text and layout come from the form's resources through ApplyResources, and the Click and
        /// FormClosed handlers are attached here, so neither fires before this runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayReleaseNote));
            this.m_hpnlButtons = new System.Windows.Forms.Panel();
            this.m_hbtnClose = new System.Windows.Forms.Button();
            this.m_hrichTextBoxFileContents = new System.Windows.Forms.RichTextBox();
            this.m_hpnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hpnlButtons
            // 
            resources.ApplyResources(this.m_hpnlButtons, "m_hpnlButtons");
            this.m_hpnlButtons.Controls.Add(this.m_hbtnClose);
            this.m_hpnlButtons.Name = "m_hpnlButtons";
            // 
            // m_hbtnClose
            // 
            resources.ApplyResources(this.m_hbtnClose, "m_hbtnClose");
            this.m_hbtnClose.Name = "m_hbtnClose";
            this.m_hbtnClose.UseVisualStyleBackColor = true;
            this.m_hbtnClose.Click += new System.EventHandler(this.m_hbtnClose_Click);
            // 
            // m_hrichTextBoxFileContents
            // 
            resources.ApplyResources(this.m_hrichTextBoxFileContents, "m_hrichTextBoxFileContents");
            this.m_hrichTextBoxFileContents.BackColor = System.Drawing.Color.White;
            this.m_hrichTextBoxFileContents.Name = "m_hrichTextBoxFileContents";
            this.m_hrichTextBoxFileContents.ReadOnly = true;
            // 
            // frmDisplayReleaseNote
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_hrichTextBoxFileContents);
            this.Controls.Add(this.m_hpnlButtons);
            this.Name = "frmDisplayReleaseNote";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDisplayReleaseNote_FormClosed);
            this.m_hpnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
