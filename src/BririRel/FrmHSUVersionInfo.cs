/*
 * Shows the HSU application itself and the firmware of each connected headset as rows that can be
 * updated, stacked in a scrolling panel below a fixed header list view. The constructor only
 * stores the listener, version data, headset list and language; the Load event, and later
 * refreshDisplay or refreshHeadsetVersions, call displayHSUComponents, which relocalizes the texts
 * and rebuilds every row from scratch. Headset rows are first built per firmware entry and model
 * by createListForHeadsets, then matched in connected-headset order by arrangeHeadsetsForDisplay,
 * which also stacks them on screen. Row callbacks and the close event go to the owner object only
 * if it implements ISoftwareUpdateEventListener. m_hlstUpdatableComponents owns the row forms and
 * is emptied and disposed when the form is disposed.
 */
using System;
using System.Windows.Forms;
using RenneNex;
using ZaldaLin;
using System.Collections.Generic;
using System.ComponentModel;
using RalteRia;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;

namespace BririRel
{
    public partial class FrmHSUVersionInfo : System.Windows.Forms.Form, IUpdatableComponentEventListener
    {
        #region Member Variables


        /// <summary>
        /// UI language.
        /// </summary>
        private String m_hStrAppLanguage;

        /// <summary>
        /// Version Information of HSU components
        /// </summary>
        private CHSUVersionInfo m_hHSUVersionInfo;

        /// <summary>
        /// Event Listener
        /// </summary>
        private Object m_hEventListener;

        /// <summary>
        /// List of connected headsets
        /// </summary>
        private List<CHeadsetInfo> m_hlstConnectedHS;

        /// <summary>
        /// Used to Log Error and other info
        /// </summary>
        private CLogManager m_hLogManager;

        /// <summary>
        /// Disposed in releaseResources only when it is set; nothing in this class assigns it.
        /// </summary>
        private System.ComponentModel.Container components;


        /// <summary>
        /// Update components list for HSU and the headsets connected
        /// </summary>
        private List<frmUpdateHSUComponents> m_hlstUpdatableComponents;

        /// <summary>
        /// Last value passed to the constructor or changeHeadsetUpdateAccess; it is applied again
        /// to the headset rows at the end of each rebuild, so new rows get the current update
        /// access.
        /// </summary>
        private bool m_boHeadsetUpdateState;

        private System.Windows.Forms.ScrollableControl m_hscrollCtrlHSUComponents;
        private System.Windows.Forms.ListView m_hlstViewHeaders;
        private System.Windows.Forms.ColumnHeader m_hcolHdrName;
        private System.Windows.Forms.ColumnHeader m_hcolHdrCurrentVersion;
        private System.Windows.Forms.ColumnHeader m_hcolHdrNewVersion;
        private System.Windows.Forms.ColumnHeader m_hcolHdrReleaseNote;
        private System.Windows.Forms.Panel m_hpnlSeperator;
        private System.Windows.Forms.Panel m_hpnlButtons;
        private System.Windows.Forms.Button m_hbtnClose;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmHSUVersionInfo(Object f_hlistener, CHSUVersionInfo f_hVersionInfo,

            List<CHeadsetInfo> f_hlstConnectedHS, String f_hStrLanguage,

            [MarshalAs(UnmanagedType.U1)] Boolean f_boHeadsetUpdateState,

            CLogManager f_hLogManager)
        {
            // Set true only as the last step of the try block, so the finally block disposes the
            // form only when an earlier step threw; the exception still reaches the caller.
            Boolean boResumeLayoutFlag = false;
            String hTitleInSpecifiedLang = null;
            try
            {
                InitializeComponent();
                // base.Text already holds the title from the resources applied in
                // InitializeComponent; it is replaced only when the lookup returns a non-empty
                // string.
                hTitleInSpecifiedLang = CCommonUtilities.getUITitleString(base.Text);
                if (false == String.IsNullOrEmpty(hTitleInSpecifiedLang))
                {
                    base.Text = hTitleInSpecifiedLang;
                }

                // The listener is kept as a plain object and cast to ISoftwareUpdateEventListener
                // on each use, so an owner without that interface gets no callbacks but causes no
                // error.
                m_hEventListener = f_hlistener;
                m_hHSUVersionInfo = f_hVersionInfo;
                m_hlstConnectedHS = f_hlstConnectedHS;
                m_hLogManager = f_hLogManager;

                writeToLog("FrmHSUVersionInfo::FrmHSUVersionInfo()", "");

                m_hlstUpdatableComponents = new List<frmUpdateHSUComponents>();

                // A null or empty language falls back to English, so getFrmStringLiteral never
                // builds a CultureInfo from an empty name.
                if (String.IsNullOrEmpty(f_hStrLanguage))
                {
                    m_hStrAppLanguage = CAppLanguages.ENGLISH_LANGUAGE;
                }
                else
                {
                    m_hStrAppLanguage = f_hStrLanguage;
                }

                m_boHeadsetUpdateState = f_boHeadsetUpdateState;
                boResumeLayoutFlag = true;
            }
            finally
            {

                if (false == boResumeLayoutFlag)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// To update the ui strings as per language
        /// </summary>
        public void setAsCurrentLanguageAndUpdateUI(String f_hStrLanguage)
        {
            frmUpdateHSUComponents frmUpdateComponent = null;
            writeToLog("FrmHSUVersionInfo::setAsCurrentLanguageAndUpdateUI()", "Start");

            // Null or empty input again falls back to English, the same rule as the constructor.
            if (null != m_hStrAppLanguage)
            {
                m_hStrAppLanguage = null;
            }

            if (String.IsNullOrEmpty(f_hStrLanguage))
            {
                m_hStrAppLanguage = CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }

            // Relabels this form's own controls before the rows are relabelled with the same
            // language.
            loadDefaults();

            // At this point the list may still hold the rows of the previous display when called
            // from displayHSUComponents, since that method clears them only afterwards.
            foreach (frmUpdateHSUComponents frmUpdateComponent_loopVariable in m_hlstUpdatableComponents)
            {
                frmUpdateComponent = frmUpdateComponent_loopVariable;
                frmUpdateComponent.setAsCurrentLanguageAndUpdateUI(m_hStrAppLanguage);
            }

            writeToLog("FrmHSUVersionInfo::setAsCurrentLanguageAndUpdateUI()", "End");
        }

        /// <summary>
        /// Invokes display of HSU component
        /// </summary>
        public void refreshDisplay(List<CHeadsetInfo> f_hlstConnectedHS)
        {
            writeToLog("FrmHSUVersionInfo::refreshDisplay()", "");
            // Replaces the stored headset list and rebuilds all rows; the version data stays as it
            // was.
            m_hlstConnectedHS = f_hlstConnectedHS;
            displayHSUComponents();
        }

        /// <summary>
        /// If a new headset is connected or when updated in a headset
        /// version of the HSU component has to be refreshed
        /// </summary>
        public void refreshHeadsetVersions(CHSUVersionInfo f_hVersionInfo)
        {
            writeToLog("FrmHSUVersionInfo::refreshHeadsetVersions()", "");
            // Replaces the stored version data and rebuilds all rows against the current headset
            // list.
            m_hHSUVersionInfo = f_hVersionInfo;
            displayHSUComponents();
        }

        /// <summary>
        /// When there are no headsets connected no Firmware upgrade can take place
        ///
        /// When there are headsets connected hide regular check for SWU and disable check 
        /// for individual headsets while HS update is in progress
        /// </summary>
        public void changeHeadsetUpdateAccess(
            [MarshalAs(UnmanagedType.U1)] Boolean f_boSetting)
        {
            frmUpdateHSUComponents frmHSUComponent = null;
            writeToLog("FrmHSUVersionInfo::changeHeadsetUpdateAccess()", "");

            // The value is stored so later rebuilds reapply it.
            m_boHeadsetUpdateState = f_boSetting;
            foreach (frmUpdateHSUComponents frmHSUComponent_loopVariable in m_hlstUpdatableComponents)
            {
                frmHSUComponent = frmHSUComponent_loopVariable;
                // Only headset rows are changed; the HSU application row keeps its own update
                // state.
                if (frmHSUComponent.isComponentOfHeadset())
                {
                    frmHSUComponent.setUpdateState(m_boHeadsetUpdateState);
                }
            }
        }

        #endregion

        #region Public Methods
        public void showUI()
        {
            // TopMost is set true around Show and reset afterwards, so the window comes in front
            // of other windows without staying on top.
            this.BringToFront();
            this.TopMost = true;
            this.Show();
            this.TopMost = false;
        }

        #endregion

        #region IUpdatableComponentEventListener Members

        /// <summary>
        /// Update the component for which Update button is clicked
        /// </summary>
        public virtual void updateThisComponent(
            [MarshalAs(UnmanagedType.U1)] Boolean f_boIsHeadset,
            String f_hStrComponentName)
        {

            ISoftwareUpdateEventListener eventListener = null;

            writeToLog("FrmHSUVersionInfo::updateThisComponent()", "Start");
            // Owners that do not implement the listener interface make this a silent no-op.
            eventListener = m_hEventListener as ISoftwareUpdateEventListener;

            if (null == eventListener)
            {
                return;
            }

            // False means the HSU application row, whose update uses the update file path from the
            // version data; the component name is not used on that path.
            if (false == f_boIsHeadset)
            {
                eventListener.updateHeadSetup(m_hHSUVersionInfo.getUpdateFileDestnPath());
            }
            else
            {
                // Headset firmware updates are requested only when the listener allows them;
                // otherwise the click is ignored. The End entry is logged only on this headset
                // path.
                if (eventListener.canUpdateFirmware())
                {
                    eventListener.updateFirmwareOfThisHeadset(f_hStrComponentName);
                }
                writeToLog("FrmHSUVersionInfo::updateThisComponent()", "End");
            }
        }

        /// <summary>
        /// Display the release note for the component
        /// </summary>
        public virtual void displayReleaseNote(String f_hStrReleaseNoteFile)
        {
            ISoftwareUpdateEventListener eventListener = null;

            // Same rule as updateThisComponent: the file name is passed on only if the owner
            // implements the listener interface.
            eventListener = m_hEventListener as ISoftwareUpdateEventListener;

            if (null == eventListener)
            {
                return;
            }

            eventListener.displayReleaseNote(f_hStrReleaseNoteFile);

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean f_boIsDisposing)
        {
            // On an explicit dispose the row forms are released first, and the finally block still
            // disposes the form when releaseResources throws.
            if (f_boIsDisposing)
            {
                try
                {
                    releaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path no managed rows are touched.
                base.Dispose(false);
            }
        }


        private void releaseResources()
        {
            frmUpdateHSUComponents frmHSUComponent = null;
            writeToLog("FrmHSUVersionInfo::~FrmHSUVersionInfo()", "");

            if (null != m_hlstUpdatableComponents)
            {
                // Each row is removed from the front before it is disposed, so the list never
                // holds a disposed row; when the loop ends the list is empty.
                while (m_hlstUpdatableComponents.Count > 0)
                {
                    frmHSUComponent = m_hlstUpdatableComponents[0];
                    m_hlstUpdatableComponents.RemoveAt(0);
                    if (null != frmHSUComponent)
                    {
                        frmHSUComponent.Dispose();
                    }
                }
                if (null != m_hlstUpdatableComponents)
                {
                    m_hlstUpdatableComponents.Clear();
                }
                // Setting the field to null makes a second call skip this block.
                m_hlstUpdatableComponents = null;
            }

            if (components != null)
            {
                components.Dispose();
            }
        }

        #region Private Methods


        /// <summary>
        /// Displays the list of HSU components and headsets available to update
        /// </summary>
        private void displayHSUComponents()
        {
            frmUpdateHSUComponents frmHSComponent = null;
            List<frmUpdateHSUComponents> lstHSComponents = null;

            writeToLog("FrmHSUVersionInfo::displayHSUComponents()", "Start");
            // Relabels the form and the existing rows before they are cleared, so the new rows
            // below are built with m_hStrAppLanguage already set.
            setAsCurrentLanguageAndUpdateUI(m_hStrAppLanguage);

            // Both the panel's controls and the owned list are cleared; the cleared rows are not
            // disposed here.
            m_hscrollCtrlHSUComponents.Controls.Clear();
            m_hlstUpdatableComponents.Clear();
            // The HSU application row always comes first in m_hlstUpdatableComponents and is
            // marked as not a headset, with an empty model string.
            frmHSComponent = new frmUpdateHSUComponents(this, m_hscrollCtrlHSUComponents,
                                    CHeadSetupStrings.PELTEZA_APP_TITLE,
                                    CCommonUtilities.getHeadSetupIconPath(m_hStrAppLanguage),
                                    m_hHSUVersionInfo.getCurrentHSUVersion(),
                                    m_hHSUVersionInfo.getNewHSUVersion(),
                                    m_hHSUVersionInfo.getReleaseNoteDestnFileName(),
                                    m_hHSUVersionInfo.isHSUUpdateAvailable(),
                                    false/* HSU component not headset*/,
                                    String.Empty, m_hLogManager);
            m_hlstUpdatableComponents.Add(frmHSComponent);

            writeToLog("FrmHSUVersionInfo::displayHSUComponents()", "HSU Component added. Now add headsets");

            //In order to drop HSU entries in grid.
            m_hscrollCtrlHSUComponents.Controls.Add(frmHSComponent);

            // When no headsets are connected, arrangeHeadsetsForDisplay returns before its
            // stacking loop, so this row is the only one shown and its Top is not set there.
            frmHSComponent.Show();

            // Builds one row per connected headset that has a firmware entry, then lets
            // arrangeHeadsetsForDisplay order them and add placeholder rows.
            lstHSComponents = createListForHeadsets();

            arrangeHeadsetsForDisplay(lstHSComponents);

            // Reapplies the stored update access to the headset rows just created.
            changeHeadsetUpdateAccess(m_boHeadsetUpdateState);

            writeToLog("FrmHSUVersionInfo::displayHSUComponents()", "End");


        }


        /// <summary>
        /// Provides language specific strings
        /// </summary>
        private String getFrmStringLiteral(String f_hStrLiteralId)
        {
            String sLiteralString = null;
            CultureInfo culture = null;
            ComponentResourceManager lResManager = null;
            try
            {
                culture = null;
                sLiteralString = null;

                // The form's own resource set is read, so keys have the form "controlName.Text" as
                // used by loadDefaults.
                lResManager = new ComponentResourceManager(typeof(FrmHSUVersionInfo));
                // Throws if m_hStrAppLanguage is not a culture name .NET recognizes; nothing here
                // catches it.
                culture = new CultureInfo(m_hStrAppLanguage);

                // Changes the UI culture of the calling thread, and the change lasts after this
                // method returns; GetString uses this culture.
                Thread.CurrentThread.CurrentUICulture = culture;

                sLiteralString = lResManager.GetString(f_hStrLiteralId);

                // A missing or empty resource falls back to the key itself, e.g. a missing
                // "m_hbtnClose.Text" makes the button show "m_hbtnClose.Text".
                if (null == sLiteralString || 0 >= sLiteralString.Length)
                {
                    //Provide in English
                    sLiteralString = f_hStrLiteralId;
                }
            }
            finally
            {
                lResManager = null;
            }

            return sLiteralString;
        }

        /// <summary>
        /// Loads the language specific texts of the controls
        /// </summary>
        private void loadDefaults()
        {
            writeToLog("FrmHSUVersionInfo::loadDefaults()", "");

            // Each control text is read again through getFrmStringLiteral, so every call resets
            // the thread's UI culture to the current language.
            m_hbtnClose.Text = getFrmStringLiteral("m_hbtnClose.Text");
            m_hcolHdrName.Text = getFrmStringLiteral("m_hcolHdrName.Text");
            m_hcolHdrCurrentVersion.Text = getFrmStringLiteral("m_hcolHdrCurrentVersion.Text");
            m_hcolHdrNewVersion.Text = getFrmStringLiteral("m_hcolHdrNewVersion.Text");
            m_hcolHdrReleaseNote.Text = getFrmStringLiteral("m_hcolHdrReleaseNote.Text");
            m_hscrollCtrlHSUComponents.Text = getFrmStringLiteral("m_hscrollCtrlHSUComponents.Text");
        }

        /// <summary>
        /// Creates a list of components available from headsets
        /// </summary>
        private List<frmUpdateHSUComponents> createListForHeadsets()
        {

            GalsaZo.IFWUVersionInfo fwuVersionInfo = null;
            String sHsModel = null;
            String sCurrentVersion = null;
            String sImagePath = null;
            CHeadsetInfo hsHeadset = null;
            frmUpdateHSUComponents frmHSComponent = null;

            List<frmUpdateHSUComponents> lstFrmHSComponents = null;
            try
            {
                fwuVersionInfo = null;
                sHsModel = null;
                sCurrentVersion = null;
                sImagePath = null;

                hsHeadset = null;
                frmHSComponent = null;

                writeToLog("FrmHSUVersionInfo::createListForHeadsets()", "Start");

                lstFrmHSComponents = new List<frmUpdateHSUComponents>();

                // With no connected headsets an empty list is returned, so
                // arrangeHeadsetsForDisplay gets a list it will not use.
                if (null == m_hlstConnectedHS || m_hlstConnectedHS.Count <= 0)
                {
                    return lstFrmHSComponents;
                }


                if (null != m_hlstConnectedHS)
                {
                    List<GalsaZo.IFWUVersionInfo> lstFWUVersionInfo = null;
                    lstFWUVersionInfo
                                = m_hHSUVersionInfo.getListOfFWUVersions();

                    // Rows are created per firmware entry in the order getListOfFWUVersions
                    // returns them, not in connected-headset order.
                    foreach (GalsaZo.IFWUVersionInfo fwuVersionInfo_loopVariable in lstFWUVersionInfo)
                    {
                        fwuVersionInfo = fwuVersionInfo_loopVariable;

                        sHsModel = fwuVersionInfo.getHSModel();
                        sCurrentVersion = fwuVersionInfo.getCurrentVersion();
                        sImagePath = String.Empty;

                        // sImagePath is reset to empty for each entry and filled through the ref
                        // parameter.
                        CCommonUtilities.getPathOfHSModelImage(sHsModel, ref sImagePath);

                        // Passing null starts the search; each later call passes the previous
                        // headset to get the next connected headset of the same model until null
                        // ends the loop.
                        hsHeadset = CCommonUtilities.getHeadsetOfThisModel(m_hlstConnectedHS,
                                                                            sHsModel,
                                                                            null);

                        while (null != hsHeadset)
                        {

                            // The row shows the headset's own name but carries the model, which
                            // arrangeHeadsetsForDisplay uses to match rows to headsets.
                            frmHSComponent = new frmUpdateHSUComponents(this,
                                                    m_hscrollCtrlHSUComponents,
                                                    hsHeadset.m_hStrHSName,
                                                    sImagePath,
                                                    sCurrentVersion,
                                                    fwuVersionInfo.getNewVersion(),
                                                    fwuVersionInfo.getReleaseNoteDestnPath(),
                                                    fwuVersionInfo.canFWBeUpdated(),
                                                    true/* Headset */,
                                                    sHsModel, m_hLogManager);

                            lstFrmHSComponents.Add(frmHSComponent);

                            // Only the first headset of a model shows the version from the
                            // firmware entry; e.g. for two connected headsets of one model, the
                            // first row shows getCurrentVersion() and the second shows
                            // FWU_NEXT_HEADSET_CURRENT_VERSION.
                            sCurrentVersion = CAppUpdateStrings.FWU_NEXT_HEADSET_CURRENT_VERSION;
                            hsHeadset = CCommonUtilities.getHeadsetOfThisModel(m_hlstConnectedHS,
                                                                                sHsModel,
                                                                                hsHeadset);
                        }
                    }
                }

                writeToLog("FrmHSUVersionInfo::createListForHeadsets()", "End");

            }
            finally
            {
                fwuVersionInfo = null;
                sHsModel = null;
                sCurrentVersion = null;
                sImagePath = null;

                hsHeadset = null;
                frmHSComponent = null;

            }


            return lstFrmHSComponents;
        }

        /// <summary>
        /// Re-arrange based on headset model if there is any order
        /// Put to Updatable Component
        /// </summary>
        private void arrangeHeadsetsForDisplay(List<frmUpdateHSUComponents> f_hlstHSComponents)
        {
            CHeadsetInfo hsHeadset = null;
            frmUpdateHSUComponents frmHSComponent = null;
            frmUpdateHSUComponents frmTempHSComponent = null;
            int iLoopCnt = 0;
            Boolean boFound = false;
            int iFormTop = 0;

            writeToLog("FrmHSUVersionInfo::arrangeHeadsetsForDisplay()", "Start");

            // Null or empty headset lists return before the stacking loop, leaving only the HSU
            // row in the panel.
            if (null == m_hlstConnectedHS)
            {
                return;
            }

            if (m_hlstConnectedHS.Count <= 0)
            {
                return;
            }

            foreach (CHeadsetInfo hsHeadset_loopVariable in m_hlstConnectedHS)
            {
                hsHeadset = hsHeadset_loopVariable;

                // Dummy headsets get neither a matched row nor a placeholder.
                if (CCommonUtilities.isDummyHeadset(hsHeadset))
                {
                    continue;
                }

                boFound = false;

                // Matching is by model only: the first remaining row of that model is taken and
                // removed, so two headsets of one model take two separate rows in turn. Rows left
                // in the list afterwards are not displayed.
                for (iLoopCnt = 0; iLoopCnt < f_hlstHSComponents.Count; iLoopCnt++)
                {
                    frmTempHSComponent = f_hlstHSComponents[iLoopCnt];

                    if (0 == String.Compare(hsHeadset.m_hStrModel,
                                                frmTempHSComponent.getHeadsetModel()))
                    {
                        boFound = true;
                        m_hlstUpdatableComponents.Add(frmTempHSComponent);
                        f_hlstHSComponents.Remove(frmTempHSComponent);
                        break;
                    }
                }

                // A connected headset with no row of its model gets a placeholder row that cannot
                // be updated.
                if (false == boFound)
                {
                    addUpdateNotSupportedComponent(hsHeadset);
                }
            }

            iFormTop = 0;

            // Every owned row, the HSU row first, is placed in the panel and stacked by height;
            // e.g. rows 40 pixels high get tops 0, 40 and 80.
            foreach (frmUpdateHSUComponents frmHSComponent_loopVariable in m_hlstUpdatableComponents)
            {
                frmHSComponent = frmHSComponent_loopVariable;

                m_hscrollCtrlHSUComponents.Controls.Add(frmHSComponent);

                frmHSComponent.Top = iFormTop;
                frmHSComponent.Show();
                iFormTop = iFormTop + frmHSComponent.Height;
            }

            writeToLog("FrmHSUVersionInfo::arrangeHeadsetsForDisplay()", "End");

        }

        /// <summary>
        /// Headset without firmware update support - add it as a component
        /// that cannot be updated
        /// </summary>
        private void addUpdateNotSupportedComponent(CHeadsetInfo f_hHeadset)
        {
            frmUpdateHSUComponents frmHSootComponent = null;
            String sImagePath = null;

            writeToLog("FrmHSUVersionInfo::addUpdateNotSupportedComponent()", "Start");

            sImagePath = String.Empty;
            // The image path starts empty and is filled through the ref parameter.
            CCommonUtilities.getPathOfHSModelImage(f_hHeadset.m_hStrModel, ref sImagePath);

            // Placeholder row using the not-supported version text and an empty release-note path;
            // passing false leaves it without an update action, and it is marked as a headset so
            // changeHeadsetUpdateAccess still reaches it.
            frmHSootComponent = new frmUpdateHSUComponents(this, m_hscrollCtrlHSUComponents,
                f_hHeadset.m_hStrHSName,
                sImagePath,
                CAppUpdateStrings.FWU_NOT_SUPPORTED_CURRENT_VERSION,
                CAppUpdateStrings.FWU_NO_NEW_VERSION_AVAILABLE,
                String.Empty,
                false,//Check for Update not relevant
                true/* Headset*/,
                f_hHeadset.m_hStrModel, m_hLogManager);
            m_hlstUpdatableComponents.Add(frmHSootComponent);

            writeToLog("FrmHSUVersionInfo::addUpdateNotSupportedComponent()", "End");
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Button Click Event Handler for Close button
        /// </summary>
        private void btnClose_Click(System.Object f_hObjSender, System.EventArgs f_hEvtArgs)
        {
            // Close
            this.Close();
        }

        /// <summary>
        /// Runs the first build of the rows when the form loads, so no rows exist before the form
        /// is shown.
        /// </summary>
        private void FrmHSUVersionInfo_Load(System.Object f_hObjSender, System.EventArgs f_hEvtArgs)
        {
            writeToLog("FrmHSUVersionInfo::FrmHSUVersionInfo_Load()", "");

            displayHSUComponents();

        }

        /// <summary>
        /// Triggers EventListeners FrmSoftwareUpdate Windows closed event
        /// </summary>
        private void FrmHSUVersionInfo_FormClosed(object f_hObjSender, FormClosedEventArgs f_eFormClosedEvtArgs)
        {
            ISoftwareUpdateEventListener eventListener = null;

            eventListener = m_hEventListener as ISoftwareUpdateEventListener;
            // When the owner does not implement the listener interface, the close notice is
            // not sent.
            if (null == eventListener)
            {
                return;
            }
            eventListener.SWUpdateWndClosed();
        }
        #endregion
    }
}
