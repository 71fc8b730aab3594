/*
 * Dialog for viewing and changing a PIN; it talks to the host only through an
 * IProductConfigEventListener. On Load it localises the captions, calls getGAPCode, and enables
 * the PIN box and both buttons only if that call returns true. The public show methods write a
 * code into the box. A restore click sets m_boModifyingGAPCode and disables the buttons until
 * completedGAPCodeChange is called, and while the flag is set showProdConfigSupport does nothing.
 * Captions follow m_hStrAppLanguage, which falls back to English when the given language fails
 * validation.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace BririRel
{
    /// <summary>
    /// Dialog that shows the base station PIN and lets the user change or restore it.
    /// </summary>
    public partial class frmProductConfigrn : Form
    {
        private string m_hStrAppLanguage;
        private IProductConfigEventListener m_hListener;
        /// <summary>
        /// True from a restore click until completedGAPCodeChange; while it is set, status updates
        /// from showProdConfigSupport cannot overwrite the box or re-enable the buttons in the
        /// middle of a change.
        /// </summary>
        private bool m_boModifyingGAPCode;
        private RalteRia.CLogManager m_hLogManager;
        private GroupBox m_hgrpBoxFeatureUpdate;
        private Button m_hbtnChangePIN;
        /// <summary>
        /// TextMaskFormat is ExcludePromptAndLiterals, so reading Text returns only the typed
        /// characters, without prompt or literal characters of the mask.
        /// </summary>
        private MaskedTextBox m_htxtBoxPIN;
        private Button m_hbtnClose;
        private Label m_hlblPIN;
        private Button m_hbtnRestoreDefaultPIN;
        private Container components;

        public frmProductConfigrn(IProductConfigEventListener f_hListener, string f_hStrLanguage, RalteRia.CLogManager f_hLogManager)
        {
            InitializeComponent();

            // The designer title is replaced only when getUITitleString returns a non-empty
            // string.
            string l_hStrTitle = CCommonUtilities.getUITitleString(this.Text);
            if (!string.IsNullOrEmpty(l_hStrTitle))
            {
                this.Text = l_hStrTitle;
            }

            m_hListener = f_hListener;
            m_hLogManager = f_hLogManager;
            writeToLog("frmProductConfigrn::frmProductConfigrn()", "Start");

            // A rejected language falls back to English, so getFrmStringLiteral later builds its
            // CultureInfo from a validated name.
            if (!CCommonUtilities.checkIfLanguageIsValid(f_hStrLanguage))
            {
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }

            m_boModifyingGAPCode = false;
            writeToLog("frmProductConfigrn::frmProductConfigrn()", "End");
        }

        public void setAsCurrentLanguageAndUpdateUI(string f_hStrLanguage)
        {
            writeToLog("frmProductConfigrn::setAsCurrentLanguageAndUpdateUI()", "");

            if (!CCommonUtilities.checkIfLanguageIsValid(f_hStrLanguage))
            {
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }
            // Captions are reloaded at once, so the language can be switched while the form is
            // open.
            loadDefaults();
        }

        /// <summary>
        /// Ends the change started by the restore click: it clears the flag and re-enables both
        /// buttons, and leaves the PIN box's enabled state as it was.
        /// </summary>
        public void completedGAPCodeChange()
        {
            writeToLog("frmProductConfigrn::completedGAPCodeChange()", "");
            m_boModifyingGAPCode = false;
            m_hbtnChangePIN.Enabled = true;
            m_hbtnRestoreDefaultPIN.Enabled = true;
        }

        /// <summary>
        /// Returns without any effect while a change is pending. Otherwise it shows the code, with
        /// null shown as empty, and enables the box and both buttons only when
        /// f_boProductConfigSupport is true.
        /// </summary>
        public void showProdConfigSupport(bool f_boProductConfigSupport, string l_hStrGAPCode)
        {
            writeToLog("frmProductConfigrn::showProdConfigSupport()", "Start");
            if (m_boModifyingGAPCode)
            {
                return;
            }

            if (string.IsNullOrEmpty(l_hStrGAPCode))
            {
                m_htxtBoxPIN.Text = string.Empty;
            }
            else
            {
                m_htxtBoxPIN.Text = l_hStrGAPCode;
            }
            m_hbtnChangePIN.Enabled = f_boProductConfigSupport;
            m_hbtnRestoreDefaultPIN.Enabled = f_boProductConfigSupport;
            m_htxtBoxPIN.Enabled = f_boProductConfigSupport;
            writeToLog("frmProductConfigrn::showProdConfigSupport()", "End");
        }

        /// <summary>
        /// Unlike showProdConfigSupport, this updates the box even while a change is pending, and
        /// it never touches enabled states.
        /// </summary>
        public void showGAPCodeString(string f_hStrGAPCodeString)
        {
            writeToLog("frmProductConfigrn::showGAPCodeString()", "Start");
            if (string.IsNullOrEmpty(f_hStrGAPCodeString))
            {
                m_htxtBoxPIN.Text = string.Empty;
            }
            else
            {
                m_htxtBoxPIN.Text = f_hStrGAPCodeString;
            }
            writeToLog("frmProductConfigrn::showGAPCodeString()", "End");
        }

        /// <summary>
        /// Builds a culture from m_hStrAppLanguage and sets it as the calling thread's
        /// CurrentUICulture, a side effect that later resource lookups on that thread also see.
        /// When the resource is missing or empty, the key itself is returned, so "m_hlblPIN.Text"
        /// would appear literally as the caption.
        /// </summary>
        private string getFrmStringLiteral(string f_hStrLiteralId)
        {
            ComponentResourceManager l_hResources = new ComponentResourceManager(typeof(frmProductConfigrn));
            CultureInfo l_hCulture = new CultureInfo(m_hStrAppLanguage);
            Thread.CurrentThread.CurrentUICulture = l_hCulture;

            // GetString without a culture argument reads CurrentUICulture, which is why the
            // culture is set on the line above.
            string l_hStrLiteral = l_hResources.GetString(f_hStrLiteralId);
            if (string.IsNullOrEmpty(l_hStrLiteral))
            {
                l_hStrLiteral = f_hStrLiteralId;
            }
            return l_hStrLiteral;
        }

        /// <summary>
        /// Only captions come from resources; the PIN text and the enabled states stay as they are.
        /// </summary>
        private void loadDefaults()
        {
            writeToLog("frmProductConfigrn::loadDefaults()", "");
            m_hbtnClose.Text = getFrmStringLiteral("m_hbtnClose.Text");
            m_hbtnChangePIN.Text = getFrmStringLiteral("m_hbtnChangePIN.Text");
            m_hbtnRestoreDefaultPIN.Text = getFrmStringLiteral("m_hbtnRestoreDefaultPIN.Text");
            m_hgrpBoxFeatureUpdate.Text = getFrmStringLiteral("m_hgrpBoxFeatureUpdate.Text");
            m_hlblPIN.Text = getFrmStringLiteral("m_hlblPIN.Text");
        }

        private void m_btnClose_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            Close();
        }

        /// <summary>
        /// The buttons are disabled and the flag is set before the listener is called, so any
        /// showProdConfigSupport call that arrives before completedGAPCodeChange cannot re-enable
        /// them. The box then shows the default code locally, whatever the listener does.
        /// </summary>
        private void m_hbtnRestoreDefaultPIN_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLog("frmProductConfigrn::m_hbtnRestoreDefaultPIN_Click()", "Start");
            m_hbtnChangePIN.Enabled = false;
            m_hbtnRestoreDefaultPIN.Enabled = false;
            m_boModifyingGAPCode = true;
            m_hListener.restoreDefaultGAPCode();
            m_htxtBoxPIN.Text = NorreTro.CFWUpdateStrings.FWU_DEFAULT_GAP_CODE;
            writeToLog("frmProductConfigrn::m_hbtnRestoreDefaultPIN_Click()", "End");
        }

        private void frmProductConfigrn_Load(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLog("frmProductConfigrn::frmProductConfigrn_Load()", "");
            loadDefaults();
            // The returned flag gates the box and both buttons together: false leaves all three
            // disabled.
            bool l_boGAPCodeAvailable = m_hListener.getGAPCode();
            m_hbtnChangePIN.Enabled = l_boGAPCodeAvailable;
            m_hbtnRestoreDefaultPIN.Enabled = l_boGAPCodeAvailable;
            m_htxtBoxPIN.Enabled = l_boGAPCodeAvailable;
        }

        /// <summary>
        /// ApplyResources reads sizes, positions and captions from the form's resources; the Click
        /// and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProductConfigrn));
            this.m_hgrpBoxFeatureUpdate = new GroupBox();
            this.m_hbtnRestoreDefaultPIN = new Button();
            this.m_hlblPIN = new Label();
            this.m_hbtnChangePIN = new Button();
            this.m_htxtBoxPIN = new MaskedTextBox();
            this.m_hbtnClose = new Button();
            this.m_hgrpBoxFeatureUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hgrpBoxFeatureUpdate
            // 
            this.m_hgrpBoxFeatureUpdate.AccessibleDescription = null;
            this.m_hgrpBoxFeatureUpdate.AccessibleName = null;
            resources.ApplyResources(this.m_hgrpBoxFeatureUpdate, "m_hgrpBoxFeatureUpdate");
            this.m_hgrpBoxFeatureUpdate.BackgroundImage = null;
            this.m_hgrpBoxFeatureUpdate.Controls.Add(this.m_hbtnRestoreDefaultPIN);
            this.m_hgrpBoxFeatureUpdate.Controls.Add(this.m_hlblPIN);
            this.m_hgrpBoxFeatureUpdate.Controls.Add(this.m_hbtnChangePIN);
            this.m_hgrpBoxFeatureUpdate.Controls.Add(this.m_htxtBoxPIN);
            this.m_hgrpBoxFeatureUpdate.Font = null;
            this.m_hgrpBoxFeatureUpdate.ForeColor = System.Drawing.Color.Black;
            this.m_hgrpBoxFeatureUpdate.Name = "m_hgrpBoxFeatureUpdate";
            this.m_hgrpBoxFeatureUpdate.TabStop = false;
            // 
            // m_hbtnRestoreDefaultPIN
            // 
            this.m_hbtnRestoreDefaultPIN.AccessibleDescription = null;
            this.m_hbtnRestoreDefaultPIN.AccessibleName = null;
            resources.ApplyResources(this.m_hbtnRestoreDefaultPIN, "m_hbtnRestoreDefaultPIN");
            this.m_hbtnRestoreDefaultPIN.BackgroundImage = null;
            this.m_hbtnRestoreDefaultPIN.Font = null;
            this.m_hbtnRestoreDefaultPIN.Name = "m_hbtnRestoreDefaultPIN";
            this.m_hbtnRestoreDefaultPIN.UseVisualStyleBackColor = true;
            this.m_hbtnRestoreDefaultPIN.Click += new EventHandler(this.m_hbtnRestoreDefaultPIN_Click);
            // 
            // m_hlblPIN
            // 
            this.m_hlblPIN.AccessibleDescription = null;
            this.m_hlblPIN.AccessibleName = null;
            resources.ApplyResources(this.m_hlblPIN, "m_hlblPIN");
            this.m_hlblPIN.Font = null;
            this.m_hlblPIN.Name = "m_hlblPIN";
            // 
            // m_hbtnChangePIN
            // 
            this.m_hbtnChangePIN.AccessibleDescription = null;
            this.m_hbtnChangePIN.AccessibleName = null;
            resources.ApplyResources(this.m_hbtnChangePIN, "m_hbtnChangePIN");
            this.m_hbtnChangePIN.BackgroundImage = null;
            this.m_hbtnChangePIN.Font = null;
            this.m_hbtnChangePIN.Name = "m_hbtnChangePIN";
            this.m_hbtnChangePIN.UseVisualStyleBackColor = true;
            this.m_hbtnChangePIN.Click += new EventHandler(this.m_hbtnChangePIN_Click);
            // 
            // m_htxtBoxPIN
            // 
            this.m_htxtBoxPIN.AccessibleDescription = null;
            this.m_htxtBoxPIN.AccessibleName = null;
            resources.ApplyResources(this.m_htxtBoxPIN, "m_htxtBoxPIN");
            this.m_htxtBoxPIN.BackgroundImage = null;
            this.m_htxtBoxPIN.Font = null;
            this.m_htxtBoxPIN.HidePromptOnLeave = true;
            this.m_htxtBoxPIN.Name = "m_htxtBoxPIN";
            this.m_htxtBoxPIN.ResetOnSpace = false;
            this.m_htxtBoxPIN.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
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
            this.m_hbtnClose.Click += new EventHandler(this.m_btnClose_Click);
            // 
            // frmProductConfigrn
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_hbtnClose);
            this.Controls.Add(this.m_hgrpBoxFeatureUpdate);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProductConfigrn";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.frmProductConfigrn_Load);
            this.m_hgrpBoxFeatureUpdate.ResumeLayout(false);
            this.m_hgrpBoxFeatureUpdate.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// When disposing is true, the designer container is released first, and then the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                writeToLog("frmProductConfigrn::~frmProductConfigrn()", "");
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
