/*
 * Lets the user pick which host stack to use with two radio buttons and exposes the choice through
 * the public field m_eBTHostToUse, which the caller reads after the dialog closes. Texts come from
 * the form's own resources looked up in the chosen language, with English used when no language is
 * given. setAsCurrentLanguage re-runs the same localization on an existing form. Only the close
 * button writes the choice back; the field otherwise keeps its HSStack.WIDCOMM default.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZaldaLin;
using System.Threading;
using System.Globalization;

namespace BririRel
{
    public class frmConflictResolution : Form
    {
        /// <summary>
        /// Set to HSStack.WIDCOMM in the constructor and changed only by m_hbtnClose_Click.
        /// </summary>
        public HSStack m_eBTHostToUse;
        String m_hStrAppLanguage;

        private System.Windows.Forms.GroupBox m_hgrpBoxOptions;
        private System.Windows.Forms.RadioButton m_hrdBtnToshiba;
        private System.Windows.Forms.RadioButton m_hrdBtnWidcomm;
        private System.Windows.Forms.Panel m_hpanelButtons;
        private System.Windows.Forms.Button m_hbtnClose;
        private System.Windows.Forms.TextBox m_htxtBoxConflictStatement;
        private System.ComponentModel.Container components = null;

        public frmConflictResolution(String f_hStrLanguage)
        {
            bool boProcResult = false;

            try
            {
                string hStrTitleLabel = null;

                // Initialize the components.
                //
                InitializeComponent();

                // Adjust the title.
                //
                hStrTitleLabel = CCommonUtilities.getUITitleString(this.Text);

                // The adjusted designer title is kept only if non-empty; loadDefaults then assigns
                // Text again from the shared string resources.
                if (false == String.IsNullOrEmpty(hStrTitleLabel))
                {
                    this.Text = hStrTitleLabel;
                }

                // Setting default BT host as WIDCOMM
                //
                m_eBTHostToUse = HSStack.WIDCOMM;

                // Set language
                //
                if (string.IsNullOrEmpty(f_hStrLanguage))
                {
                    // A null or empty language falls back to English so the CultureInfo built in
                    // getFrmStringLiteral always receives a name.
                    m_hStrAppLanguage = CAppLanguages.ENGLISH_LANGUAGE;
                }
                else
                {
                    m_hStrAppLanguage = f_hStrLanguage;
                }

                // Load the defaults.
                this.loadDefaults();

                // Default : widcomm
                //
                m_hrdBtnWidcomm.Checked = true;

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
        ///  set form for specified language
        /// </summary>
        /// <param name="f_hStrLanguage"></param>
        public void setAsCurrentLanguage(String f_hStrLanguage)
        {
            // Set language
            //
            if (string.IsNullOrEmpty(f_hStrLanguage))
            {
                // Applies the same English fallback as the constructor, then reloads every text so
                // an open dialog can switch language.
                this.m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                this.m_hStrAppLanguage = f_hStrLanguage;
            }

            // Load the defaults.
            this.loadDefaults();
        }

        /// <summary>
        /// Get the string
        /// </summary>
        /// <param name="f_hStrLiteralId"></param>
        private String getFrmStringLiteral(String f_hStrLiteralId)
        {

            String hStrResStrValue = null;
            CultureInfo hCulture = null;
            System.Resources.ResourceManager objResourceManager = null;

            hCulture = null;
            hStrResStrValue = null;

            // ComponentResourceManager reads this form's own resources, so keys such as
            // "m_hbtnClose.Text" are the designer property keys.
            objResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmConflictResolution));

            hCulture = new System.Globalization.CultureInfo(this.m_hStrAppLanguage);

            // Setting CurrentUICulture makes GetString pick the resources for that language; the
            // change persists for the calling thread after this method returns.
            Thread.CurrentThread.CurrentUICulture = hCulture;

            // get the resource string from the resource folder.
            //
            hStrResStrValue = objResourceManager.GetString(f_hStrLiteralId);

            // A missing or empty entry returns the key itself, e.g. the button would read
            // "m_hbtnClose.Text".
            if (null == hStrResStrValue || hStrResStrValue.Length <= 0)
            {
                // Return the literal id itself.
                //
                hStrResStrValue = f_hStrLiteralId;
            }

            return hStrResStrValue;
        }

        void loadDefaults()
        {

            // set dialog title
            this.Text = CStringResources.getLocalizedTitleString("ALDEZA_CALL_APPLICATION_NAME_STR", this.m_hStrAppLanguage);

            // Each getFrmStringLiteral call builds a new resource manager and sets the thread
            // culture again, so these four lookups repeat that work.
            this.m_hbtnClose.Text = getFrmStringLiteral("m_hbtnClose.Text");
            this.m_htxtBoxConflictStatement.Text = getFrmStringLiteral("m_htxtBoxConflictStatement.Text");
            this.m_hrdBtnToshiba.Text = getFrmStringLiteral("m_hrdBtnToshiba.Text");
            this.m_hrdBtnWidcomm.Text = getFrmStringLiteral("m_hrdBtnWidcomm.Text");
        }

        /// <summary>
        ///  close event
        /// </summary>
        /// <param name="f_hObjSender"></param>
        /// <param name="f_hEventArgs"></param>
        private void m_hbtnClose_Click(object f_hObjSender, EventArgs f_hEventArgs)
        {
            // Only this radio button changes the field; closing through the window's own close box
            // skips this handler and leaves HSStack.WIDCOMM.
            if (true == m_hrdBtnToshiba.Checked)
            {
                m_eBTHostToUse = HSStack.TOSHIBA;
            }

            this.Close();
        }

        /// <summary>
        /// Layout, sizes and default texts come from resources; the fixed single border with no
        /// maximize or minimize box keeps the dialog at its designed size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConflictResolution));
            this.m_hpanelButtons = new System.Windows.Forms.Panel();
            this.m_hbtnClose = new System.Windows.Forms.Button();
            this.m_htxtBoxConflictStatement = new System.Windows.Forms.TextBox();
            this.m_hgrpBoxOptions = new System.Windows.Forms.GroupBox();
            this.m_hrdBtnToshiba = new System.Windows.Forms.RadioButton();
            this.m_hrdBtnWidcomm = new System.Windows.Forms.RadioButton();
            this.m_hpanelButtons.SuspendLayout();
            this.m_hgrpBoxOptions.SuspendLayout();
            this.SuspendLayout();
            //
            // m_hpanelButtons
            //
            this.m_hpanelButtons.AccessibleDescription = null;
            this.m_hpanelButtons.AccessibleName = null;
            resources.ApplyResources(this.m_hpanelButtons, "m_hpanelButtons");
            this.m_hpanelButtons.BackgroundImage = null;
            this.m_hpanelButtons.Controls.Add(this.m_hbtnClose);
            this.m_hpanelButtons.Font = null;
            this.m_hpanelButtons.Name = "m_hpanelButtons";
            //
            // m_hbtnClose
            //
            this.m_hbtnClose.AccessibleDescription = null;
            this.m_hbtnClose.AccessibleName = null;
            resources.ApplyResources(this.m_hbtnClose, "m_hbtnClose");
            this.m_hbtnClose.BackgroundImage = null;
            this.m_hbtnClose.Font = null;
            this.m_hbtnClose.Name = "m_hbtnClose";
            this.m_hbtnClose.UseVisualStyleBackColor = true;
            this.m_hbtnClose.Click += new System.EventHandler(this.m_hbtnClose_Click);
            //
            // m_htxtBoxConflictStatement
            //
            this.m_htxtBoxConflictStatement.AccessibleDescription = null;
            this.m_htxtBoxConflictStatement.AccessibleName = null;
            resources.ApplyResources(this.m_htxtBoxConflictStatement, "m_htxtBoxConflictStatement");
            this.m_htxtBoxConflictStatement.BackgroundImage = null;
            this.m_htxtBoxConflictStatement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_htxtBoxConflictStatement.Name = "m_htxtBoxConflictStatement";
            this.m_htxtBoxConflictStatement.ReadOnly = true;
            //
            // m_hgrpBoxOptions
            //
            this.m_hgrpBoxOptions.AccessibleDescription = null;
            this.m_hgrpBoxOptions.AccessibleName = null;
            resources.ApplyResources(this.m_hgrpBoxOptions, "m_hgrpBoxOptions");
            this.m_hgrpBoxOptions.BackgroundImage = null;
            this.m_hgrpBoxOptions.Controls.Add(this.m_hrdBtnToshiba);
            this.m_hgrpBoxOptions.Controls.Add(this.m_hrdBtnWidcomm);
            this.m_hgrpBoxOptions.Font = null;
            this.m_hgrpBoxOptions.Name = "m_hgrpBoxOptions";
            this.m_hgrpBoxOptions.TabStop = false;
            //
            // m_hrdBtnToshiba
            //
            this.m_hrdBtnToshiba.AccessibleDescription = null;
            this.m_hrdBtnToshiba.AccessibleName = null;
            resources.ApplyResources(this.m_hrdBtnToshiba, "m_hrdBtnToshiba");
            this.m_hrdBtnToshiba.BackgroundImage = null;
            this.m_hrdBtnToshiba.Font = null;
            this.m_hrdBtnToshiba.Name = "m_hrdBtnToshiba";
            this.m_hrdBtnToshiba.TabStop = true;
            this.m_hrdBtnToshiba.UseVisualStyleBackColor = true;
            //
            // m_hrdBtnWidcomm
            //
            this.m_hrdBtnWidcomm.AccessibleDescription = null;
            this.m_hrdBtnWidcomm.AccessibleName = null;
            resources.ApplyResources(this.m_hrdBtnWidcomm, "m_hrdBtnWidcomm");
            this.m_hrdBtnWidcomm.BackgroundImage = null;
            this.m_hrdBtnWidcomm.Font = null;
            this.m_hrdBtnWidcomm.Name = "m_hrdBtnWidcomm";
            this.m_hrdBtnWidcomm.TabStop = true;
            this.m_hrdBtnWidcomm.UseVisualStyleBackColor = true;
            //
            // frmConflictResolution
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_htxtBoxConflictStatement);
            this.Controls.Add(this.m_hgrpBoxOptions);
            this.Controls.Add(this.m_hpanelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConflictResolution";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.m_hpanelButtons.ResumeLayout(false);
            this.m_hgrpBoxOptions.ResumeLayout(false);
            this.m_hgrpBoxOptions.PerformLayout();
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
