/*
 * Shows one updatable component as a row: one of two pictures, name and version labels, a
 * release-note link and an Update button. The constructor stores the component's details. It keeps
 * the release-note link only when the given path names an existing file, and it chooses which of
 * the two pictures to show. Texts stay as the designer resources set them until
 * setAsCurrentLanguageAndUpdateUI picks a language and loadDefaults reloads the button and link
 * texts for it. A click on Update is passed to the listener, and steps are written to the shared
 * log manager, tagged with the component name.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using RalteRia;
using ZaldaLin;

namespace BririRel
{
    /// <summary>
    /// User control for Headset/Headset-Utility/Application compoment (detail) display.
    /// </summary>
    public partial class frmUpdateHSUComponents : System.Windows.Forms.UserControl
    {
        //Main Members
        #region MemberVariable

        /// <summary>
        /// Default Language
        /// </summary>
        private string m_hStrAppLanguage;

        /// <summary>
        /// Parent control that hosts this user control
        /// </summary>
        private Control m_hParentControl;		

        /// <summary>
        /// Holds the component name
        /// </summary>
        private string m_hStrComponentName;

        /// <summary>
        /// Holds the image that's supposed to be displayed
        /// </summary>
        private string m_hStrImagePath;

        /// <summary>
        /// Current version of the component
        /// </summary>
        private string m_hStrCurrentVersion;

        /// <summary>
        /// New version of the component
        /// </summary>
        private string m_hStrNewVersion;

        /// <summary>
        /// URL of where the release note of this compoent can be found
        /// </summary>
        private string m_hStrReleaseNoteURL;

        /// <summary>
        /// Whether update is availalbe
        /// </summary>
        private bool m_boUpdateSupported;

        /// <summary>
        /// whether update to the component is available
        /// </summary>
        private bool m_boUpdateAvailable;

        /// <summary>
        /// whether the compoent is a headset compoent
        /// </summary>
        private bool m_boComponentIsHeadset;

        /// <summary>
        /// headset model, if the component is headset component
        /// </summary>
        private string m_hStrHSModel;
        
        /// <summary>
        /// object that listens to the events raised by this component.
        /// </summary>
        private Object m_hListener;

        /// <summary>
        /// Class to facilitate log-file writing
        /// </summary>
        private CLogManager m_hLogManager = null;

        #endregion
        


        //Constructor
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public frmUpdateHSUComponents(Object f_hListener, Control f_hParentControl, string f_hStrComponentName, string f_hStrImagePath, 
                                    string f_hStrCurrentVersion, string f_hStrNewVersion,
                                    string f_hStrReleaseNoteURL, [MarshalAs(UnmanagedType.U1)] bool f_boUpdateAvailable, 
                                    [MarshalAs(UnmanagedType.U1)] bool f_boComponentIsHeadset, string f_hStrHSModel, CLogManager f_hLogManager)
        {
            // Set to true only as the last step of the try block, so the finally block can tell
            // that an exception escaped part-way and release the control before the exception
            // reaches the caller.
            bool boInitializeDone = false;
            try
            {
                // Must run first, because the code below uses the link label and picture boxes it
                // creates. The link range added below is also measured on the resource text it
                // applies to the link label.
                InitializeComponent();
                m_hListener = f_hListener;
                m_hParentControl = f_hParentControl;
                m_hStrComponentName = f_hStrComponentName;
                m_hStrImagePath = f_hStrImagePath;
                m_hStrCurrentVersion = f_hStrCurrentVersion;
                m_hStrNewVersion = f_hStrNewVersion;
                this.m_hLogManager = f_hLogManager;

                bool boHideReleaseNoteLink = true;
                // The release note is accepted only as a path to an existing file. Null, an empty
                // string, or any value File.Exists rejects (a web address, for instance) leaves
                // the link hidden and m_hStrReleaseNoteURL null.
                if (!string.IsNullOrEmpty(f_hStrReleaseNoteURL) && System.IO.File.Exists(f_hStrReleaseNoteURL))
                {
                    boHideReleaseNoteLink = false;
                    m_hStrReleaseNoteURL = f_hStrReleaseNoteURL;
                    // One link spans the whole label text and carries the file path as its
                    // LinkData, so the entire text is clickable and the path travels with the
                    // link.
                    m_hlinkLblReleaseNote.Links.Add(0, m_hlinkLblReleaseNote.Text.Length, m_hStrReleaseNoteURL);
                }

                if (boHideReleaseNoteLink)
                {
                    // Hides the link label and puts a plain dash label in its place.
                    displayNoReleaseNoteLink();
                }



                // Fixed here; setUpdateState consults it on every later call to decide whether the
                // Update button may be toggled at all.
                m_boUpdateAvailable = f_boUpdateAvailable;
                m_boComponentIsHeadset = f_boComponentIsHeadset;
                // Exactly one of the two picture boxes is shown, and a model is kept only for
                // headsets, which getHeadsetModel relies on.
                if (m_boComponentIsHeadset)
                {
                    this.m_hpicBoxHSU.Visible = false;
                    this.m_hpicBoxHeadset.Visible = true;
                    m_hStrHSModel = f_hStrHSModel;
                }
                else
                {
                    this.m_hpicBoxHSU.Visible = true;
                    this.m_hpicBoxHeadset.Visible = false;
                    m_hStrHSModel = string.Empty;
                }

                writeToLog("frmUpdateHSUComponents::frmUpdateHSUComponents()", "Settings done");

                boInitializeDone = true;
            }
            finally
            {
                // Runs only when an exception left the flag false. This calls the base
                // implementation directly, so the override below is not reached from here, and
                // neither is dse.
                if (false == boInitializeDone)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion


        #region IPublicAccessMethods
        /// <summary>
        /// Sets the language to be used for display
        /// </summary>
        public void setAsCurrentLanguageAndUpdateUI(string f_hStrLanguage)
        {
            if (null != m_hStrAppLanguage)
            {
                m_hStrAppLanguage = null;
            }
            // Null or empty falls back to the English constant, so getFrmStringLiteral always has
            // a culture name to build from. A name the CultureInfo constructor does not recognise
            // still makes it throw there.
            if (string.IsNullOrEmpty(f_hStrLanguage))
            {
                m_hStrAppLanguage = CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }

            // Re-reads the localised button and link texts. This is the only caller of
            // loadDefaults, so until it runs m_hStrAppLanguage is null and the texts stay as the
            // designer resources left them.
            loadDefaults();
        }

        /// <summary>
        /// Returns the compoent name
        /// </summary>
        public string getComponentName() 
        {

            return m_hStrComponentName;
        }

        /// <summary>
        /// Returns the headset model, if indeed the copmonent is headset
        /// </summary>
        public string getHeadsetModel()
        {
            // Yields an empty string for components that are not headsets. For a headset it yields
            // the model given to the constructor, which may itself be null or empty.
            string hStrReturn = null;

            hStrReturn = string.Empty;
            if (m_boComponentIsHeadset)
            {
                hStrReturn = m_hStrHSModel;
            }

            return hStrReturn;
        }

        /// <summary>
        /// For checking whether the compoent is headset compoent or not
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isComponentOfHeadset()
        {

            return m_boComponentIsHeadset;
        }

        /// <summary>
        /// Allows settingn the update button 
        /// </summary>
        public void setUpdateState([MarshalAs(UnmanagedType.U1)] bool f_boUpdateState)
        {
            // Only a component constructed with an update available can have its button toggled.
            // Otherwise the button's Enabled state is left untouched and only a log line is
            // written.
            if (m_boUpdateAvailable)
            {
                m_hbtnUpdate.Enabled = f_boUpdateState;
                writeToLog("frmUpdateHSUComponents::setUpdateState()", "Update possible");
            }
            else
            {
                writeToLog("frmUpdateHSUComponents::setUpdateState()", "Cant be updated");
            }
        }
        #endregion

        #region IPrivateAndProtectedMethods

        /// <summary>
        /// Destructor not-syntactically
        /// </summary>
        private void dse()
        {
            // Disposes the designer component container when one exists; Dispose calls this before
            // the base disposal.
            if (components != null)
            {
                System.IDisposable hDisposableObject = components;
                int unused;
                if (hDisposableObject != null)
                {
                    hDisposableObject.Dispose();
                    unused = 0;
                }
                else
                {
                    unused = 0;
                }
            }
        }

        private string getFrmStringLiteral(string f_hStrLiteralId)
        {
            string hStrReturn;
            System.Globalization.CultureInfo currentCultureInfo;
            System.ComponentModel.ComponentResourceManager resources = null;

            currentCultureInfo = null;
            hStrReturn = null;

            // A new resource manager is built on every call, reading the resources embedded for
            // this control type.
            resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateHSUComponents));
            currentCultureInfo = new System.Globalization.CultureInfo(m_hStrAppLanguage);

            // GetString below takes no culture argument, so it reads the thread's
            // CurrentUICulture. Setting it here selects the language, but it also leaves the whole
            // UI thread on that culture afterwards.
            System.Threading.Thread.CurrentThread.CurrentUICulture = currentCultureInfo;

            hStrReturn = resources.GetString(f_hStrLiteralId);
            // A missing or empty resource falls back to the key itself. For example, if neither
            // the chosen culture nor its fallbacks hold "m_hbtnUpdate.Text", the button shows that
            // key as its text.
            if ((null == hStrReturn) || (0 >= hStrReturn.Length))
            {
                hStrReturn = f_hStrLiteralId;
            }

            return (hStrReturn);
        }

        /// <summary>
        ///UI Elements are inserted into control
        /// </summary>
        private void loadDefaults()
        {
            // AutoSize lets the link label grow or shrink to fit the newly loaded text.
            m_hlinkLblReleaseNote.AutoSize = true;
            m_hbtnUpdate.Text = getFrmStringLiteral("m_hbtnUpdate.Text");
            m_hlinkLblReleaseNote.Text = getFrmStringLiteral("m_hlinkLblReleaseNote.Text");
 
            // The old links were measured on the previous text, so all of them are removed before
            // a single link is added over the new text's full length. For example, a 12-character
            // text gets the range 0 to 12.
            while (m_hlinkLblReleaseNote.Links.Count > 0)
            {
                m_hlinkLblReleaseNote.Links.RemoveAt(0);
            }
            // When no release note was accepted, m_hStrReleaseNoteURL is null and so is this
            // link's data. Visibility is not changed here, so a hidden link stays hidden.
            m_hlinkLblReleaseNote.Links.Add(0, m_hlinkLblReleaseNote.Text.Length, m_hStrReleaseNoteURL);

        }

        private void displayNoReleaseNoteLink()
        {
            // The link label is made invisible rather than removed, so its Left and Top can still
            // place the replacement label.
            m_hlinkLblReleaseNote.Text = "-";
            m_hlinkLblReleaseNote.Visible = false;
            m_hlinkLblReleaseNote.LinkBehavior = LinkBehavior.NeverUnderline;

            if (m_hlinkLblReleaseNote.Links.Count > 0)
            {
                m_hlinkLblReleaseNote.Links.Clear();
            }

            // m_hlblNoReleaseNote is created only here and stays null for rows whose release note
            // was accepted. Adding it to Controls ties its layout and disposal to this control.
            m_hlblNoReleaseNote = new Label();
            this.Controls.Add(m_hlblNoReleaseNote);
            m_hlblNoReleaseNote.Text = "-";
            m_hlblNoReleaseNote.AutoSize = true;
            m_hlblNoReleaseNote.Left = m_hlinkLblReleaseNote.Left;
            m_hlblNoReleaseNote.Top = m_hlinkLblReleaseNote.Top;
            m_hlblNoReleaseNote.Visible = true;
        }

        /// <param name="f_hStrFuncnName"></param>
        /// <param name="f_hStrMessage"></param>
        private void writeToLog (string f_hStrFuncnName, string f_hStrMessage)
        {
            string hStrMsg = null;

            // Logging is optional: with no log manager, or with a null function name or message,
            // nothing is written and no error is raised.
            if (null == this.m_hLogManager)
            {
                return;
            }
            if ((null == f_hStrFuncnName) || (null == f_hStrMessage))
            {
                return;
            }

            hStrMsg = string.Empty;
            // The component name is inserted so rows can be told apart. For example, function
            // "X::f()", component "Base" and message "Done" give "X::f(): Base - Done"; a null
            // component name formats as empty.
            hStrMsg = string.Format("{0}: {1} - {2}", f_hStrFuncnName, m_hStrComponentName, f_hStrMessage);  
            this.m_hLogManager.writeLog(LogTypes.LOG_TYPE_APPLI, hStrMsg);
        }
        #endregion
        
        #region LocalEventHandling
        //Event Handling     
        private void m_hbtnUpdate_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            IUpdatableComponentEventListener hEventListener = null;

            // The listener is held as a plain object; if it does not implement
            // IUpdatableComponentEventListener, the click is ignored.
            hEventListener = m_hListener as IUpdatableComponentEventListener;
            if (null == hEventListener)
            {
                return;
            }
            // The headset flag and the component name together tell the listener which row asked
            // for the update.
            hEventListener.updateThisComponent(m_boComponentIsHeadset, m_hStrComponentName);
            
        }
        #endregion

		#region UIComponent
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = null;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateHSUComponents));
            this.m_hpicBoxHSU = new System.Windows.Forms.PictureBox();
            this.m_hlblCompName = new System.Windows.Forms.Label();
            this.m_hlblCurrentVersion = new System.Windows.Forms.Label();
            this.m_hlblNewVersion = new System.Windows.Forms.Label();
            this.m_hbtnUpdate = new System.Windows.Forms.Button();
            this.m_hlinkLblReleaseNote = new System.Windows.Forms.LinkLabel();
            this.m_hpnlBorder = new System.Windows.Forms.Panel();
            this.m_hpicBoxHeadset = new System.Windows.Forms.PictureBox();
            this.m_hlblCompNameContd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxHSU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxHeadset)).BeginInit();
            this.SuspendLayout();
            // 
            // m_hpicBoxHSU
            // 
            this.m_hpicBoxHSU.AccessibleDescription = null;
            this.m_hpicBoxHSU.AccessibleName = null;
            resources.ApplyResources(this.m_hpicBoxHSU, "m_hpicBoxHSU");
            this.m_hpicBoxHSU.BackgroundImage = null;
            this.m_hpicBoxHSU.Font = null;
            this.m_hpicBoxHSU.ImageLocation = null;
            this.m_hpicBoxHSU.Name = "m_hpicBoxHSU";
            this.m_hpicBoxHSU.TabStop = false;
            // 
            // m_hlblCompName
            // 
            this.m_hlblCompName.AccessibleDescription = null;
            this.m_hlblCompName.AccessibleName = null;
            resources.ApplyResources(this.m_hlblCompName, "m_hlblCompName");
            this.m_hlblCompName.Font = null;
            this.m_hlblCompName.Name = "m_hlblCompName";
            // 
            // m_hlblCurrentVersion
            // 
            this.m_hlblCurrentVersion.AccessibleDescription = null;
            this.m_hlblCurrentVersion.AccessibleName = null;
            resources.ApplyResources(this.m_hlblCurrentVersion, "m_hlblCurrentVersion");
            this.m_hlblCurrentVersion.Font = null;
            this.m_hlblCurrentVersion.Name = "m_hlblCurrentVersion";
            // 
            // m_hlblNewVersion
            // 
            this.m_hlblNewVersion.AccessibleDescription = null;
            this.m_hlblNewVersion.AccessibleName = null;
            resources.ApplyResources(this.m_hlblNewVersion, "m_hlblNewVersion");
            this.m_hlblNewVersion.Font = null;
            this.m_hlblNewVersion.Name = "m_hlblNewVersion";
            // 
            // m_hbtnUpdate
            // 
            this.m_hbtnUpdate.AccessibleDescription = null;
            this.m_hbtnUpdate.AccessibleName = null;
            resources.ApplyResources(this.m_hbtnUpdate, "m_hbtnUpdate");
            this.m_hbtnUpdate.BackgroundImage = null;
            this.m_hbtnUpdate.Font = null;
            this.m_hbtnUpdate.Name = "m_hbtnUpdate";
            this.m_hbtnUpdate.UseVisualStyleBackColor = true;
            this.m_hbtnUpdate.Click += new System.EventHandler(this.m_hbtnUpdate_Click);
            // 
            // m_hlinkLblReleaseNote
            // 
            this.m_hlinkLblReleaseNote.AccessibleDescription = null;
            this.m_hlinkLblReleaseNote.AccessibleName = null;
            resources.ApplyResources(this.m_hlinkLblReleaseNote, "m_hlinkLblReleaseNote");
            this.m_hlinkLblReleaseNote.Font = null;
            this.m_hlinkLblReleaseNote.Name = "m_hlinkLblReleaseNote";
            this.m_hlinkLblReleaseNote.TabStop = true;
            this.m_hlinkLblReleaseNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_hlinkLblReleaseNote_LinkClicked);
            // 
            // m_hpnlBorder
            // 
            this.m_hpnlBorder.AccessibleDescription = null;
            this.m_hpnlBorder.AccessibleName = null;
            resources.ApplyResources(this.m_hpnlBorder, "m_hpnlBorder");
            this.m_hpnlBorder.BackColor = System.Drawing.SystemColors.GrayText;
            this.m_hpnlBorder.BackgroundImage = null;
            this.m_hpnlBorder.Font = null;
            this.m_hpnlBorder.Name = "m_hpnlBorder";
            // 
            // m_hpicBoxHeadset
            // 
            this.m_hpicBoxHeadset.AccessibleDescription = null;
            this.m_hpicBoxHeadset.AccessibleName = null;
            resources.ApplyResources(this.m_hpicBoxHeadset, "m_hpicBoxHeadset");
            this.m_hpicBoxHeadset.BackgroundImage = null;
            this.m_hpicBoxHeadset.Font = null;
            this.m_hpicBoxHeadset.ImageLocation = null;
            this.m_hpicBoxHeadset.Name = "m_hpicBoxHeadset";
            this.m_hpicBoxHeadset.TabStop = false;
            // 
            // m_hlblCompNameContd
            // 
            this.m_hlblCompNameContd.AccessibleDescription = null;
            this.m_hlblCompNameContd.AccessibleName = null;
            resources.ApplyResources(this.m_hlblCompNameContd, "m_hlblCompNameContd");
            this.m_hlblCompNameContd.Font = null;
            this.m_hlblCompNameContd.Name = "m_hlblCompNameContd";
            // 
            // frmUpdateHSUComponents
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_hlblCompNameContd);
            this.Controls.Add(this.m_hpnlBorder);
            this.Controls.Add(this.m_hbtnUpdate);
            this.Controls.Add(this.m_hlblNewVersion);
            this.Controls.Add(this.m_hlblCurrentVersion);
            this.Controls.Add(this.m_hlblCompName);
            this.Controls.Add(this.m_hpicBoxHSU);
            this.Controls.Add(this.m_hpicBoxHeadset);
            this.Controls.Add(this.m_hlinkLblReleaseNote);
            this.Name = "frmUpdateHSUComponents";
            this.Load += new System.EventHandler(this.frmUpdateHSUComponents_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxHSU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxHeadset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On explicit disposal, dse frees the component container first, and the finally block
			// makes the base disposal run even if dse throws. From a finalizer, only the base
			// disposal runs.
			if (disposing)
			{
                try
                {
                    dse();
                }
                finally
                {
                    base.Dispose(true);
                }
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion	   

		#region Components
		/// <summary>
		/// Not created by InitializeComponent; only displayNoReleaseNoteLink assigns it.
		/// </summary>
		private System.Windows.Forms.Label m_hlblNoReleaseNote;
		private System.Windows.Forms.LinkLabel m_hlinkLblReleaseNote;
		private System.Windows.Forms.PictureBox m_hpicBoxHSU;
		private System.Windows.Forms.Panel m_hpnlBorder;
		private System.Windows.Forms.PictureBox m_hpicBoxHeadset;
		private System.Windows.Forms.Label m_hlblCompNameContd;
		private System.Windows.Forms.Label m_hlblCompName;
		private System.Windows.Forms.Label m_hlblCurrentVersion;
		private System.Windows.Forms.Label m_hlblNewVersion;
		private System.Windows.Forms.Button m_hbtnUpdate;
		private System.ComponentModel.Container components = null;
		#endregion
    }
}
