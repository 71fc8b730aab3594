/*
 * Shows the progress and result of a firmware update in a fixed dialog. The dialog runs in one of
 * two modes, chosen by the constructor that built it and kept in the static m_boFWUPart1. In the
 * mode built from a message dictionary, labels take their text and styling from that dictionary. A
 * one-shot timer, started once the window is first shown, then asks the listener to start the
 * upgrade. In the other mode, the form loads localized strings and asks the listener for the
 * firmware size, then polls the downloaded files once a second until their sizes reach the
 * expected total and asks the listener to start the upgrade. Progress and the final outcome arrive
 * as window messages in WndProc, and status changes call updateProcessState, which picks the label
 * text from the shared static process state and step.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text;


#endregion

namespace BririRel
{
    /// <summary>
    /// Form to display the Firmware upgrade status.
    /// Only one instance of window is allowed.
    /// </summary>
    public partial class frmFWUpdateStatusWindow : Form
    {
        #region accessor methods

        #endregion

        #region Class member variables

        /// <summary>
        /// Public 32-bit copy of this form's native window handle, taken from Handle at the end of
        /// initializeVariables; it stays zero until that method has run.
        /// </summary>
        public unsafe Int32 m_hThisWnd;
        
        /// <summary>
        /// headset name connected
        /// </summary>
        private String m_hStrHeadsetName;

        /// <summary>
        /// denotes if function of update exists in firmware upgrade adapter (fWUpgradeAdapter)
        /// or the status processing function exist in firmware upgrade adapter (fWUpgradeAdapter) 
        /// </summary>
        private static Boolean m_boFWUPart1;

        /// <summary>
        /// App language
        /// </summary>
        private String m_hStrAppLanguage;

        /// <summary>
        /// Label text
        /// </summary>
        private String m_hStrStatusText;

        /// <summary>
        /// interface object reference for event
        /// </summary>
        private IFWUStatusEventListener m_hEventListener;

        /// <summary>
        /// variable to hold Designer component states
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Start or continue upgrade
        /// </summary>
        private Boolean m_boStartStatus;

        /// <summary>
        /// For Log Manager operations
        /// </summary>
        private RalteRia.CLogManager m_hLogManager;

        /// <summary>
        /// holds the total size of file to be downloaded
        /// </summary>
        private long m_LFileSize;

        /// <summary>
        /// holds the size of file currently downloaded
        /// </summary>
        private long m_LDownloadedSize;

        /// <summary>
        /// firmware list of files to be downloaded
        /// </summary>
        private List<string> m_hlstFWBinaries;

        /// <summary>
        /// Current FW upgrade Percentage
        /// </summary>
        private UInt32 m_nFWPercentComplete;

        /// <summary>
        /// current state of the update process
        /// </summary>
        private static NorreTro.FWUProcessState m_eProcessState;

        /// <summary>
        /// steps displayed to user
        /// </summary>
        private static NorreTro.FWU_Step m_eFWUpdateCurrentStep;

        /// <summary>
        /// steps displayed to user
        /// </summary>
        private static int m_nCurrentStep;

        #endregion

        #region FWUpgradeAdapter Window controls

        private Button m_hbtnOk;
        /// <summary>
        /// One-shot delay for message-dictionary mode: InitializeComponent gives it a 2500 ms
        /// interval, the Shown handler enables it, and its first tick disables it before starting
        /// the upgrade.
        /// </summary>
        private Timer m_hStartUpdateTimer;
        private Label m_hlblUpdateStatus;
        private Label m_hlblUpdateStatusText;
        private Label m_hlblFWU1FailedMsgLine1;
        private Panel m_hpnlFWU1Components;
        private Panel m_hpnlFWU1UpgradeDone;
        private Label m_hlblFWU1DoneMsgLine1;
        private Panel m_hpnlFWU1UpgradeFailed;
        /// <summary>
        /// Main progress bar. Its Maximum is the byte total while files download (set in
        /// setFWBinaryFileSize) and 100 after fwBinariesDownloaded, so Value means bytes or percent
        /// depending on the phase.
        /// </summary>
        private ProgressBar m_hprogBarFWUStatus;
        private Label m_hlblFWU1FailedMsgLine2;
        private Label m_hlblFWU1DoneMsgLine2;
        private Panel m_hpnlWarningLblParent;
        private Label m_hlblWarningContd;
        private Label m_hlblWarning;
        /// <summary>
        /// Polling timer with a 1000 ms interval. setFWBinaryFileSize enables it and
        /// fwBinariesDownloaded or downloadFailed_FW disables it; each tick re-measures the
        /// downloaded files.
        /// </summary>
        private Timer m_hTimerCheckFileSize;
        private Label m_hlblUpdateStatusDone;
        /// <summary>
        /// Marquee bar that exists only while the device-rebooting state is shown.
        /// showRebootingState creates it over the main bar, and hideRebootingState disposes it and
        /// sets it back to null; that null test keeps a second one from being created.
        /// </summary>
        private ProgressBar m_hprogBarRebootStep;
        #endregion

        #region frmFWUpdateStatusWindow Event handling routines

        /// <summary>
        /// Constructor of frmFWUpdateStatusWindow form
        /// </summary>
        public frmFWUpdateStatusWindow(IFWUStatusEventListener f_hEventListener,
                                String f_hStrHSName, String f_hStrAppLanguage,
                                RalteRia.CLogManager f_hLogManager
                                )
        {
            string l_hStrUI_Titile = null;

            // Set to true only as the last step of the try, so the finally can tell whether any
            // step threw. On an exception the form is disposed, and the exception still reaches
            // the caller because there is no catch.
            Boolean l_boControlsInitiationStatus = false;
            try
            {
                InitializeComponent();
                // The designer title is replaced only when the helper returns a non-empty string;
                // otherwise the resource title stays.
                l_hStrUI_Titile = CCommonUtilities.getUITitleString(Text);
                if (!string.IsNullOrEmpty(l_hStrUI_Titile))
                {
                    Text = l_hStrUI_Titile;
                }
                // Selects the localized, download-first mode. The field is static, so this
                // assignment sets the mode seen by every instance of the form, not only this one.
                m_boFWUPart1 = false;
                m_hEventListener = f_hEventListener;
                m_hLogManager = f_hLogManager;
                m_hStrHeadsetName = f_hStrHSName;
                // Any language the helper rejects is replaced by English. The chosen value is
                // later used as a CultureInfo name by getFrmStringLiteral.
                if (CCommonUtilities.checkIfLanguageIsValid(f_hStrAppLanguage) == true)
                {
                    m_hStrAppLanguage = f_hStrAppLanguage;
                }
                else
                {
                    m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
                }
                // Runs after the mode flag and language are set, because initializeVariables
                // branches on m_boFWUPart1; it also forces creation of the native handle.
                initializeVariables();
                l_boControlsInitiationStatus = true;
            }
            finally
            {
                if (l_boControlsInitiationStatus == false)
                {
                    // calls dispose to avoid memory leak
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Builds the form in message-dictionary mode: display text and styles come from
        /// f_hlstMessages. In the Load handler, f_boStartStatus decides whether the upgrade starts
        /// from the beginning (true) or the form opens straight into the device-rebooting state
        /// (false).
        /// </summary>
        public frmFWUpdateStatusWindow(IFWUStatusEventListener f_hEventListener,
                                        IDictionary<String, Object> f_hlstMessages, Boolean f_boStartStatus,
                                        RalteRia.CLogManager f_hLogManager
                                      )
        {
            string l_hStrUI_Titile = null;

            Boolean l_boControlsInitiationStatus = false;
            try
            {
                InitializeComponent();
                l_hStrUI_Titile = CCommonUtilities.getUITitleString(Text);
                if (!string.IsNullOrEmpty(l_hStrUI_Titile))
                {
                    Text = l_hStrUI_Titile;
                }
                // Must be set before makeSettingsForMessages runs, because both it and
                // setDisplayLabels do nothing unless this static flag is true.
                m_boFWUPart1 = true;
                m_hEventListener = f_hEventListener;
                m_hLogManager = f_hLogManager;
                // Stored for the Load handler; initializeVariables overwrites it only in localized
                // mode, where it is forced to true.
                m_boStartStatus = f_boStartStatus;
                // Label styling is applied before initializeVariables, which hides the result
                // panels but leaves label text and fonts alone.
                makeSettingsForMessages(f_hlstMessages);
                initializeVariables();
                l_boControlsInitiationStatus = true;
            }
            finally
            {
                if (l_boControlsInitiationStatus == false)
                {
                    // calls dispose to avoid memory leak
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Function called to set the current language and update the UI
        /// </summary>
        /// <param name="f_hStrLanguage"></param>
        public void setAsCurrentLanguageAndUpdateUI(String f_hStrLanguage)
        {
            // In message-dictionary mode the form stays in English and keeps its dictionary texts,
            // so language changes are ignored.
            if (m_boFWUPart1 == true)
            {
                return;
            }

            if (null != m_hStrAppLanguage)
            {
                m_hStrAppLanguage = null;
            }

            // Null or empty input selects English. Any other string is taken as is, without the
            // validity check used in the constructor, and becomes the culture name that
            // getFrmStringLiteral passes to CultureInfo, which throws for a name it doesn't know.
            if (String.IsNullOrEmpty(f_hStrLanguage) == true)
            {
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
            }
            else
            {
                m_hStrAppLanguage = f_hStrLanguage;
            }

            // Reloads the warning, caption and button texts and refreshes the status line in the
            // new language.
            loadDefaults();
        }

        /// <summary>
        /// Receives the firmware file paths and their expected total size in bytes, then starts the
        /// download phase; it is ignored in message-dictionary mode. A size of zero or less is
        /// treated as a failed update. Otherwise the list is copied, the bar range becomes 0 to the
        /// byte total, polling starts, and the listener is told to begin downloading.
        /// </summary>
        public void setFWBinaryFileSize(List<string> f_hlstFiles, Int64 f_LFileSize)
        {
            string l_temp = null;

            if (true == m_boFWUPart1)
            {
            }
            else
            {
                if (0 >= f_LFileSize)
                {
                    manageUpdateStatus(false);
                }
                else
                {
                    // The paths are copied into a new list, so the polling timer reads this copy
                    // and later changes to the caller's list don't reach it.
                    m_hlstFWBinaries = new List<string>();
                    for (List<string>.Enumerator l_itr = f_hlstFiles.GetEnumerator();
                            l_itr.MoveNext(); )
                    {
                        l_temp = l_itr.Current;

                        m_hlstFWBinaries.Add(l_temp);
                    }
                    // m_LFileSize must be positive before the timer runs, since each tick divides
                    // by it; the size check above guarantees that on this path.
                    m_LFileSize = f_LFileSize;
                    m_LDownloadedSize = 0;
                    m_hprogBarFWUStatus.Minimum = 0;
                    // The byte total becomes the bar's Maximum: with 3,000,000 bytes the bar runs
                    // from 0 to 3,000,000, and each tick sets Value to the bytes found.
                    m_hprogBarFWUStatus.Maximum = Convert.ToInt32(f_LFileSize);
                    // Polling starts before the listener is asked to download, so the first tick,
                    // one second later, can already count partial files.
                    m_hTimerCheckFileSize.Enabled = true;
                    m_hEventListener.startDownladingFWBinaries();
                }
            }
        }

        /// <summary>
        /// To explicitly handle any update from server that might be required
        /// after downloading.
        /// Else call m_hEventListener.startFirmwareUpgrade() directly
        /// </summary>
        public void fwBinariesDownloaded()
        {
            // Polling stops first, so no later tick writes a byte count into the bar after it has
            // been switched to percent. The bar is then rescaled to 0–100 and filled.
            m_hTimerCheckFileSize.Enabled = false;
            m_hprogBarFWUStatus.Maximum = 100;
            m_hprogBarFWUStatus.Value = 100;
            m_hlblUpdateStatusDone.Text = "100%";

            // Hands control to the listener to begin the firmware upgrade once the downloaded
            // sizes match the expected total.
            m_hEventListener.startFirmwareUpgrade();
        }

        public void downloadFailed_FW()
        {
            writeToLog("frmFWUpdateStatusWindow::downloadFailed_FW()", "");
            // Stops polling and enables OK so the user can close the dialog after a download
            // failure.
            m_hTimerCheckFileSize.Enabled = false;
            m_hbtnOk.Enabled = true;
            // updateProcessState below replaces this text with the localized
            // DOWNLOADING_FROM_SERVER_FAILED_STR string for the new state.
            m_hlblUpdateStatusText.Text = "Download from server failed - Please try again later.";
            m_eProcessState = NorreTro.FWUProcessState.EN_FWSERVERDOWNFAILED;
            updateProcessState();
        }

        /// <summary>
        /// frees the designer components
        /// </summary>
        private void releaseComponents()
        {
            // components holds both timers created in InitializeComponent, so disposing it also
            // frees them; it is null only if InitializeComponent didn't get that far.
            if (components != null)
            {
                components.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Window processing routine. Overridden to process 
        /// windows messages.
        /// Inter process messages handled
        /// <param name="f_mMsg"></param>
        /// </summary>
        override protected void WndProc(ref Message f_mMsg)
        {
            Int32 l_nMsg;
            Exception l_mExcept = null;

            l_nMsg = f_mMsg.Msg;
            switch (l_nMsg)
            {
                // Message 1049 redraws progress from m_nFWPercentComplete and refreshes the status
                // text. A percentage fits the bar only once its range is 0–100; a value outside
                // the range throws, and the catch below logs it instead of letting it reach the
                // message loop.
                case 1049:
                    {
                        try
                        {
                            m_hlblUpdateStatusDone.Text = string.Format("{0}%", m_nFWPercentComplete);
                            m_hprogBarFWUStatus.Value = (int)m_nFWPercentComplete;
                            updateProcessState();
                        }
                        catch (Exception l_mExp)
                        {
                            l_mExcept = l_mExp;
                            writeToLog("frmFWUpdateStatusWindow::showFirmwareUpdateStatus()", "Error: "
                                        + l_mExcept.Message);
                        }

                        break;
                    }
                // Message 1079 ends the update as failed and 1089 ends it as succeeded. Messages
                // handled here are not passed on to base.WndProc.
                case 1079:
                    {
                        manageUpdateStatus(false);
                        break;
                    }
                case 1089:
                    {
                        manageUpdateStatus(true);
                        break;
                    }
                default:
                    {
                        // Dont handle. Pass on to base class
                        base.WndProc(ref f_mMsg);
                        break;
                    }
            }
        }

        /// <summary>
        /// initializes the control variables
        /// </summary>
        unsafe private void initializeVariables()
        {
            // OK stays disabled until a final outcome or a download failure enables it, and the
            // shared step counter restarts at step 1.
            m_hbtnOk.Enabled = false;
            m_eFWUpdateCurrentStep = NorreTro.FWU_Step.EN_STEP1;

            // The result panels start hidden behind the warning panel; in message-dictionary mode
            // manageUpdateStatus swaps them in.
            m_hpnlFWU1Components.Visible = false;

            m_hpnlWarningLblParent.Visible = true;
            m_hpnlWarningLblParent.BringToFront();

            if (true == m_boFWUPart1)
            {
                m_hpnlFWU1UpgradeDone.Visible = false;
                m_hpnlFWU1UpgradeFailed.Visible = false;
                // not localized
                m_hStrAppLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
                setAsCurrentLanguageAndUpdateUI(m_hStrAppLanguage);
                m_hStrHeadsetName = string.Empty;
            }
            else
            {
                // Localized mode always starts from the beginning; the start flag varies only in
                // message-dictionary mode.
                m_boStartStatus = true;
            }
            m_hStrStatusText = string.Empty;
            m_LFileSize = 0;

            // Reading Handle creates the native window if it doesn't exist yet, so the form can
            // take messages and m_hThisWnd is set before the form is shown.
            IntPtr l_hWindowHandle = Handle;
            m_hThisWnd = (int)(l_hWindowHandle.ToInt64());
        }

        /// <summary>
        /// loads strings like disclimer from resource file
        /// </summary>
        private string getFrmStringLiteral(String f_hStrLiteralId)
        {
            String l_hStrFrmString;
            System.Globalization.CultureInfo l_hCulture;
            System.ComponentModel.ComponentResourceManager l_hComponentResourceMgr
                 = null;

            l_hCulture = null;
            l_hStrFrmString = null;

            // Looks up an id such as "m_hbtnOk.Text" in this form's resources under the current
            // app language; each call builds a new resource manager.
            l_hComponentResourceMgr = new System.ComponentModel.ComponentResourceManager(
                                                typeof(frmFWUpdateStatusWindow));
            l_hCulture = new System.Globalization.CultureInfo(m_hStrAppLanguage);
            // Side effect: the calling thread's UI culture is switched to the app language, and
            // resource lookups on this thread that name no culture will use it afterwards.
            System.Threading.Thread.CurrentThread.CurrentUICulture = l_hCulture;

            l_hStrFrmString = l_hComponentResourceMgr.GetString(
                                                f_hStrLiteralId
                                                );
            // A missing or empty resource returns the id itself, so a label shows its key rather
            // than blank text.
            if ((null == l_hStrFrmString) ||
                (0 >= l_hStrFrmString.Length))
            {
                l_hStrFrmString = f_hStrLiteralId;
            }

            return l_hStrFrmString;
        }

        /// <summary>
        /// Loads the defaults values of all controls on this form
        /// </summary>
        private void loadDefaults()
        {
            string l_temp;
            if (true == m_boFWUPart1)
            {
                // leave
            }
            else
            {
                // load the warning string into 2 lines
                l_temp = getFrmStringLiteral("m_hlblWarning.Text");
                // The warning text is split across two labels at the width of the second one, so a
                // long translation continues on the second label.
                CUIDisplayUtilities.adjustTextOn2Labels(l_temp, m_hlblWarning,
                                                        m_hlblWarningContd, m_hlblWarningContd.Width);

                m_hlblUpdateStatus.Text = getFrmStringLiteral("m_hlblUpdateStatus.Text");
                m_hbtnOk.Text = getFrmStringLiteral("m_hbtnOk.Text");

                // Refreshes the status line so it also appears in the current language.
                updateProcessState();
            }
        }

        /// <summary>
        /// Applies the given message settings to the labels of this form
        /// </summary>
        private void makeSettingsForMessages(IDictionary<String, Object> f_hlstMessages)
        {
            String l_hStrMessageName;
            IDictionary<String, Object> l_hlstDetails;
            Color l_hColor;
            int l_nIndex;

            IEnumerator<String> l_hItr = null;

            l_hStrMessageName = null;
            l_hlstDetails = null;

            writeToLog("frmFWUpdateStatusWindow::makeSettingsForMessages()",
                        "Start");

            if (false == m_boFWUPart1)
            {
                // this function is used only in part1
            }
            else
            {
                // Walks the keys by count, calling MoveNext once per pass. Each key names a
                // message, and its value carries that message's display settings. Names other than
                // warning, upgrade-done and upgrade-failed are ignored.
                l_hItr = f_hlstMessages.Keys.GetEnumerator();
                for (l_nIndex = 0; l_nIndex < f_hlstMessages.Count; ++l_nIndex)
                {
                    l_hItr.MoveNext();
                    l_hStrMessageName = l_hItr.Current;

                    // If the value isn't a string-to-object dictionary, as yields null, and
                    // setDisplayLabels then leaves the label unchanged.
                    l_hlstDetails = f_hlstMessages[l_hStrMessageName] as IDictionary<string, object>;
                    if (0 == string.Compare(l_hStrMessageName, NorreTro.CFWUpdateStrings.FWU_MESSAGENAME_WARNING))
                    {
                        setDisplayLabels(m_hlblWarning, l_hlstDetails, true);
                        CUIDisplayUtilities.adjustTextOn2Labels(m_hlblWarning.Text,
                                                                m_hlblWarning, m_hlblWarningContd, m_hlblWarningContd.Width);

                        // setting the second line
                        if (0 < m_hlblWarningContd.Text.Length)
                        {
                            // The continuation line copies the first line's font, alignment, color
                            // and height only when the split left text on it. It is then placed
                            // directly below the first line.
                            m_hlblWarningContd.Font = new Font(m_hlblWarning.Font, m_hlblWarning.Font.Style);
                            m_hlblWarningContd.TextAlign = m_hlblWarning.TextAlign;
                            Color l_hFirstLineColor;
                            l_hFirstLineColor = m_hlblWarning.ForeColor;
                            m_hlblWarningContd.ForeColor = l_hFirstLineColor;
                            m_hlblWarningContd.Height = m_hlblWarning.Height;
                            m_hlblWarningContd.Top = (m_hlblWarning.Top + m_hlblWarning.Height);
                        }
                    }
                    else if (0 == string.Compare(l_hStrMessageName,
                                                 NorreTro.CFWUpdateStrings.FWU_MESSAGENAME_UPGRADEDONE))
                    {
                        setDisplayLabels(m_hlblFWU1DoneMsgLine1, l_hlstDetails, true);

                        // no second line is provided
                        if (0 >= m_hlblFWU1DoneMsgLine2.Text.Length)
                        {
                            // make things adjust accordingly as needed without second line
                            m_hpnlFWU1UpgradeDone.Controls.Remove(m_hlblFWU1DoneMsgLine2);
                            // Without a second line, that label is removed and the panel shrinks
                            // to the first line's bottom plus 5 pixels; for example, Top 10 and
                            // Height 20 give a panel height of 35.
                            m_hpnlFWU1UpgradeDone.Height = (m_hlblFWU1DoneMsgLine1.Height + m_hlblFWU1DoneMsgLine1.Top + 5);
                        }
                        else
                        {
                            // the second line is not configurable,
                            // so make the same settings as for the first line
                            m_hlblFWU1DoneMsgLine2.Font = new Font(m_hlblFWU1DoneMsgLine1.Font, m_hlblFWU1DoneMsgLine1.Font.Style);
                            m_hlblFWU1DoneMsgLine2.TextAlign = m_hlblFWU1DoneMsgLine1.TextAlign;
                            Color l_hFirstLineColor;
                            l_hFirstLineColor = m_hlblFWU1DoneMsgLine1.ForeColor;
                            m_hlblFWU1DoneMsgLine2.ForeColor = l_hFirstLineColor;
                            m_hlblFWU1DoneMsgLine2.Height = m_hlblFWU1DoneMsgLine1.Height;
                            m_hlblFWU1DoneMsgLine2.Top = (m_hlblFWU1DoneMsgLine1.Top + m_hlblFWU1DoneMsgLine1.Height);

                            CUIDisplayUtilities.adjustTextOn2Labels(m_hlblFWU1DoneMsgLine1.Text,
                                                                    m_hlblFWU1DoneMsgLine1, m_hlblFWU1DoneMsgLine2, m_hpnlFWU1UpgradeDone);
                        }
                    }
                    else if (0 == string.Compare(l_hStrMessageName,
                                                 NorreTro.CFWUpdateStrings.FWU_MESSAGENAME_UPGRADEFAILED))
                    {
                        setDisplayLabels(m_hlblFWU1FailedMsgLine1, l_hlstDetails, true);

                        // no second line is provided
                        if (0 >= m_hlblFWU1FailedMsgLine2.Text.Length)
                        {
                            // make things adjust accordingly as needed without second line
                            m_hpnlFWU1UpgradeFailed.Controls.Remove(m_hlblFWU1FailedMsgLine2);
                            // Same layout rule as the upgrade-done panel: with no second line, the
                            // panel ends 5 pixels below the first label.
                            m_hpnlFWU1UpgradeFailed.Height = (m_hlblFWU1FailedMsgLine1.Height + m_hlblFWU1FailedMsgLine1.Top + 5);
                        }
                        else
                        {
                            // the second line is not configurable,
                            // so make the same settings as for the first line
                            m_hlblFWU1FailedMsgLine2.Font = new Font(m_hlblFWU1FailedMsgLine1.Font, m_hlblFWU1FailedMsgLine1.Font.Style);
                            m_hlblFWU1FailedMsgLine2.TextAlign = m_hlblFWU1FailedMsgLine1.TextAlign;
                            l_hColor = m_hlblFWU1FailedMsgLine1.ForeColor;
                            m_hlblFWU1FailedMsgLine2.ForeColor = l_hColor;
                            m_hlblFWU1FailedMsgLine2.Height = m_hlblFWU1FailedMsgLine1.Height;
                            m_hlblFWU1FailedMsgLine2.Top = (m_hlblFWU1FailedMsgLine1.Top + m_hlblFWU1FailedMsgLine1.Height);

                            // Splits the configured first-line text across both labels, with the
                            // failed panel's width as the limit.
                            CUIDisplayUtilities.adjustTextOn2Labels(m_hlblFWU1FailedMsgLine1.Text,
                                                                    m_hlblFWU1FailedMsgLine1, m_hlblFWU1FailedMsgLine2, m_hpnlFWU1UpgradeFailed.Width);
                        }
                    }
                }

                writeToLog("frmFWUpdateStatusWindow::makeSettingsForMessages()",
                        "End");
            }
        }

        /// <summary>
        /// Routine to process any settings in dictionary such as color, bold, font size details for any label part of this form
        /// </summary>
        /// <param name="l_hlstDetails"></param>
        private void setDisplayLabels(Control f_hControl, IDictionary<String, Object> l_hlstDetails,
                                    Boolean f_boControlIsLabel)
        {
            String l_hStrElement;

            IEnumerator<String> l_hItr = null;

            l_hStrElement = null;

            writeToLog("frmFWUpdateStatusWindow::setDisplayLabels()",
                        "Start");

            if (false == m_boFWUPart1)
            {
            }
            else
            {
                // A null settings dictionary leaves the control unchanged.
                if (null == l_hlstDetails)
                {
                }
                else
                {
                    // Each recognized key applies one setting, and unknown keys are skipped.
                    // Values are unboxed with casts: color must be a boxed Color, bold and
                    // center-align boxed Booleans, and font size a boxed float. Any other type
                    // throws InvalidCastException.
                    l_hItr = l_hlstDetails.Keys.GetEnumerator();
                    for (int l_nIndex = 0; l_nIndex < l_hlstDetails.Count; ++l_nIndex)
                    {
                        l_hItr.MoveNext();
                        l_hStrElement = l_hItr.Current;

                        if (0 == string.Compare(l_hStrElement, NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_COLOR))
                        {
                            f_hControl.ForeColor = (Color)(l_hlstDetails[l_hStrElement]);
                        }
                        else if (0 == string.Compare(l_hStrElement, NorreTro.CFWUpdateStrings.FWU_MESSAGETEXT))
                        {
                            // The value goes through as String, so a non-string value sets null
                            // text.
                            f_hControl.Text = l_hlstDetails[l_hStrElement] as String;
                        }
                        else if (0 == string.Compare(l_hStrElement, NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_BOLDSTYLE))
                        {
                            Boolean l_boSettingBoldStyle = (Boolean)(l_hlstDetails[l_hStrElement]);
                            if (true == l_boSettingBoldStyle)
                            {
                                // Bold replaces the font's other styles but keeps its name, size
                                // and unit, and false leaves the font alone. Because the size
                                // setting keeps the current style, bold and size are both applied
                                // whichever key comes first.
                                f_hControl.Font = new Font(f_hControl.Font.Name, f_hControl.Font.Size, FontStyle.Bold, f_hControl.Font.Unit);
                            }
                        }
                        else if (0 == string.Compare(l_hStrElement, NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_FONTSIZE))
                        {
                            // A new Font is built only when the size differs; for example, 9 on a
                            // 9-point font makes no change.
                            float l_nSettingFontSize = (float)(l_hlstDetails[l_hStrElement]);
                            if (l_nSettingFontSize != f_hControl.Font.Size)
                            {
                                f_hControl.Font = new Font(f_hControl.Font.Name, l_nSettingFontSize, f_hControl.Font.Style, f_hControl.Font.Unit);
                            }
                        }
                        else if (0 == string.Compare(l_hStrElement, NorreTro.CFWUpdateStrings.FWU_MESSAGE_CENTERALIGN))
                        {
                            // f_boControlIsLabel picks the cast. True treats the control as a
                            // Label (MiddleCenter or MiddleLeft), and false as a TextBox (Center
                            // or Left).
                            Boolean l_boSetting = (Boolean)(l_hlstDetails[l_hStrElement]);
                            if (true == f_boControlIsLabel)
                            {
                                Label l_hLabel = f_hControl as Label;
                                if (true == l_boSetting)
                                {
                                    l_hLabel.TextAlign = ContentAlignment.MiddleCenter;
                                }
                                else
                                {
                                    l_hLabel.TextAlign = ContentAlignment.MiddleLeft;
                                }
                            }
                            else
                            {
                                TextBox l_hTextBox = f_hControl as TextBox;
                                if (true == l_boSetting)
                                {
                                    l_hTextBox.TextAlign = HorizontalAlignment.Center;
                                }
                                else
                                {
                                    l_hTextBox.TextAlign = HorizontalAlignment.Left;
                                }
                            }
                        }
                    }

                    writeToLog("frmFWUpdateStatusWindow::setDisplayLabels()",
                                "End");
                }
            }
        }

        /// <summary>
        /// Manages the update status change
        /// </summary>
        private void manageUpdateStatus(Boolean f_boUpdateStatus)
        {
            writeToLog("frmFWUpdateStatusWindow::manageUpdateStatus()",
                        "Start");
            if (true == f_boUpdateStatus)
            {
                // True records success and false records failure in the shared static state.
                // updateProcessState at the end turns that state into the final text and removes
                // any rebooting marquee.
                m_eProcessState = NorreTro.FWUProcessState.EN_FWUPGRADE_UPDATEDONE;

                // Only message-dictionary mode swaps the warning panel for the result panel that
                // carries the configured done or failed message.
                if (true == m_boFWUPart1)
                {
                    m_hpnlWarningLblParent.Visible = false;
                    m_hpnlFWU1Components.Visible = true;
                    m_hpnlFWU1Components.BringToFront();

                    m_hpnlFWU1UpgradeDone.Visible = true;
                    m_hpnlFWU1UpgradeFailed.Visible = false;
                }
            }
            else
            {
                m_eProcessState = NorreTro.FWUProcessState.EN_FWUPGRADE_UPDATEFAILED;

                if (true == m_boFWUPart1)
                {
                    m_hpnlWarningLblParent.Visible = false;
                    m_hpnlFWU1Components.Visible = true;
                    m_hpnlFWU1Components.BringToFront();

                    m_hpnlFWU1UpgradeDone.Visible = false;
                    m_hpnlFWU1UpgradeFailed.Visible = true;
                }
            }
            // Both outcomes fill the bar, store 100 percent and show "100%", then enable OK so the
            // user can close the dialog.
            m_hprogBarFWUStatus.Value = 100;
            m_nFWPercentComplete = 100;
            m_hlblUpdateStatusDone.Text = String.Format("{0}%", m_nFWPercentComplete);
            m_hbtnOk.Enabled = true;
            updateProcessState();

            writeToLog("frmFWUpdateStatusWindow::manageUpdateStatus()",
                        "End");
        }

        /// <summary>
        /// Update process state
        /// - Download / verify / firmware upgrade / install
        /// </summary>
        private void updateProcessState()
        {
            string l_strText = null;
            StringBuilder l_sb = null;

            // l_strText stays empty for states no case assigns, such as EN_UNKNOWN_STATE in
            // localized mode, so the status label is cleared then.
            l_strText = string.Empty;
            // Only the download, verify and device-rebooting states set this, and only they get
            // the step prefix below.
            bool l_boSetSteps = false;
            switch (m_eProcessState)
            {
                case NorreTro.FWUProcessState.EN_FWUPGRADE_DOWNLOADFROMSERVER:
                    {
                        l_strText = Module1.getLanguageString("DOWNLOADING_UPDATE_FROM_SERVER_STR", m_hStrAppLanguage);
                        break;
                    }
                case NorreTro.FWUProcessState.EN_FWSERVERDOWNFAILED:
                    {
                        l_strText = Module1.getLanguageString("DOWNLOADING_FROM_SERVER_FAILED_STR", m_hStrAppLanguage);
                        break;
                    }
                case NorreTro.FWUProcessState.EN_FWUPGRADE_FWUPGRADESTATUS:
                    {
                        l_boSetSteps = true;
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Firmware downloading");
                        }
                        else
                        {
                            l_strText = Module1.getLanguageString("UPDATE_DOWNLOADING_STR", m_hStrAppLanguage);
                        }
                        // The phase is logged only when the percentage is exactly 1, not on each
                        // refresh at other values.
                        if (1 == m_nFWPercentComplete)
                        {
                            writeToLog("frmFWUpdateStatusWindow::updateProcessState()",
                                        "Firmware downloading");

                            // At 1 percent with the current step at 4, any rebooting marquee is
                            // removed and the normal bar comes back.
                            if (m_eFWUpdateCurrentStep == NorreTro.FWU_Step.EN_STEP4)
                            {
                                hideRebootingState();
                            }
                        }
                        break;
                    }
                case NorreTro.FWUProcessState.EN_FWU_VERIFYINGUPDATE:
                    {
                        l_boSetSteps = true;
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Firmware update verifying");
                        }
                        else
                        {
                            l_strText = Module1.getLanguageString("FWUPDATE_UPDATE_VERIFYING_STR", m_hStrAppLanguage);
                        }
                        if (1 == m_nFWPercentComplete)
                        {
                            writeToLog("frmFWUpdateStatusWindow::updateProcessState()",
                                        "Firmware update verifying");
                        }
                        break;
                    }
                case NorreTro.FWUProcessState.EN_FEATUREUPGRADE_FEATUREUPGRADESTATUS:
                    {
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Feature update in progress");
                        }
                        else
                        {
                            l_strText = Module1.getLanguageString("FEATURE_UPDATE_STR", m_hStrAppLanguage);
                        }

                        if (1 == m_nFWPercentComplete)
                        {
                            writeToLog("frmFWUpdateStatusWindow::updateProcessState()",
                                        "Feature update in progress");
                        }
                        break;
                    }
                case NorreTro.FWUProcessState.EN_FWUPGRADE_UPDATEDONE:
                    {
                        // Done and failed both remove the rebooting marquee first, so the final
                        // outcome shows on the normal bar.
                        hideRebootingState();
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Update successfully completed");
                        }
                        else
                        {
                            l_strText = Module1.getLanguageString("UPDATE_SUCCEEDED_STR", m_hStrAppLanguage);
                        }

                        if (1 == m_nFWPercentComplete)
                        {
                            writeToLog("frmFWUpdateStatusWindow::updateProcessState()",
                                        "Update Done");
                        }

                        break;
                    }
                case NorreTro.FWUProcessState.EN_FWUPGRADE_UPDATEFAILED:
                    {
                        hideRebootingState();
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Update failed");
                        }
                        else
                        {
                            l_strText = Module1.getLanguageString("UPDATE_FAILED_STR", m_hStrAppLanguage);
                        }

                        if (1 == m_nFWPercentComplete)
                        {
                            writeToLog("frmFWUpdateStatusWindow::updateProcessState()",
                                        "Update failed");
                        }

                        break;
                    }
                case NorreTro.FWUProcessState.EN_FWUPGRADE_DEVICEREBOOTING:
                    {
                        l_boSetSteps = true;
                        // Swaps in the marquee bar; showRebootingState does nothing if one already
                        // exists. Unlike the other states, this one is logged on every call.
                        showRebootingState();
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Device Rebooting");
                        }
                        else
                        {
                            l_strText = Module1.getLanguageString("FWUPDATE_DEVICE_REBOOTING_STR", m_hStrAppLanguage);
                        }
                        writeToLog("frmFWUpdateStatusWindow::updateProcessState()",
                                    "Device Rebooting");
                        break;
                    }
                case NorreTro.FWUProcessState.EN_UNKNOWN_STATE:
                    {
                        if (true == m_boFWUPart1)
                        {
                            l_strText = ("Unknown Event");
                        }
                        break;
                    }
            }

            // Skipped while the label is null; otherwise the label always gets l_strText, even
            // when it is empty.
            if (null != m_hlblUpdateStatusText)
            {
                if (true == l_boSetSteps)
                {
                    l_sb = new StringBuilder();
                    // Prefixes the phase text with the localized text for m_eFWUpdateCurrentStep.
                    // For example, step 2 while verifying gives "<step 2 text> - <verifying
                    // text>", and a step outside 1–6 adds nothing before the " - " separator.
                    switch (m_eFWUpdateCurrentStep)
                    {
                        case NorreTro.FWU_Step.EN_STEP1:
                            l_sb = l_sb.Append(Module1.getLanguageString("FIRMWARE_UPDATE_STEP_1OF6_STR", m_hStrAppLanguage));
                            break;
                        case NorreTro.FWU_Step.EN_STEP2:
                            l_sb = l_sb.Append(Module1.getLanguageString("FIRMWARE_UPDATE_STEP_2OF6_STR", m_hStrAppLanguage));
                            break;
                        case NorreTro.FWU_Step.EN_STEP3:
                            l_sb = l_sb.Append(Module1.getLanguageString("FIRMWARE_UPDATE_STEP_3OF6_STR", m_hStrAppLanguage));
                            break;
                        case NorreTro.FWU_Step.EN_STEP4:
                            l_sb = l_sb.Append(Module1.getLanguageString("FIRMWARE_UPDATE_STEP_4OF6_STR", m_hStrAppLanguage));
                            break;
                        case NorreTro.FWU_Step.EN_STEP5:
                            l_sb = l_sb.Append(Module1.getLanguageString("FIRMWARE_UPDATE_STEP_5OF6_STR", m_hStrAppLanguage));
                            break;
                        case NorreTro.FWU_Step.EN_STEP6:
                            l_sb = l_sb.Append(Module1.getLanguageString("FIRMWARE_UPDATE_STEP_6OF6_STR", m_hStrAppLanguage));
                            break;
                    }
                    l_sb = l_sb.Append(" - ");
                    l_sb = l_sb.Append(l_strText);
                    l_strText = l_sb.ToString();
                }
                m_hlblUpdateStatusText.Text = l_strText;
            }
        }

        /// <summary>
        /// for showing the rebooting state in 2nd step
        /// when firmware upgrade is in progress
        /// </summary>
        private void showRebootingState()
        {
            writeToLog("frmFWUpdateStatusWindow::showRebootingState()",
                        "Start");
            // A non-null marquee means one is already showing, so repeated calls don't stack bars.
            if (null != m_hprogBarRebootStep)
            {
                // do not take action if it has already been called
            }
            else
            {
                // The marquee bar is created at run time rather than in InitializeComponent. It
                // copies the main bar's location and size, so it sits exactly over it.
                m_hprogBarRebootStep = new ProgressBar();

                // hide the current progress bar
                m_hprogBarFWUStatus.Visible = false;
                m_hprogBarFWUStatus.SendToBack();

                // change the configuration of new progress bar
                this.Controls.Add(m_hprogBarRebootStep);
                this.m_hprogBarRebootStep.Location = new System.Drawing.Point(m_hprogBarFWUStatus.Left,
                                                                                m_hprogBarFWUStatus.Top);
                this.m_hprogBarRebootStep.Size = new System.Drawing.Size(m_hprogBarFWUStatus.Width,
                                                                            m_hprogBarFWUStatus.Height);
                m_hprogBarRebootStep.BringToFront();
                m_hprogBarRebootStep.MarqueeAnimationSpeed = 75;
                m_hprogBarRebootStep.Style = ProgressBarStyle.Marquee;
                // The percentage label is hidden while the marquee runs, since a marquee shows no
                // amount of progress.
                m_hlblUpdateStatusDone.Visible = false;
                writeToLog("frmFWUpdateStatusWindow::showRebootingState()",
                            "End");
            }
        }

        /// <summary>
        /// for hiding the rebooting state
        /// and showing the normal progress bar again
        /// </summary>
        private void hideRebootingState()
        {
            writeToLog("frmFWUpdateStatusWindow::hideRebootingState()",
                        "Start");
            // Removing, disposing and nulling the marquee lets showRebootingState build a new one
            // later.
            if (null != m_hprogBarRebootStep)
            {
                this.Controls.Remove(m_hprogBarRebootStep);
                m_hprogBarRebootStep.Dispose();
                m_hprogBarRebootStep = null;
            }

            // The normal bar and the percentage label are restored even when no marquee existed.
            m_hprogBarFWUStatus.Visible = true;
            m_hprogBarFWUStatus.BringToFront();
            m_hlblUpdateStatusDone.Visible = true;

            writeToLog("frmFWUpdateStatusWindow::hideRebootingState()",
                        "End");
        }

        #region UI Controls Event handling rouitnes

        /// <summary>
        /// Close the form
        /// </summary>
        /// <param name="hObj_Sender"></param>
        /// <param name="hEvtArgs"></param>
        private void m_hbtnOk_Click(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            // InitializeComponent turns the control box off, so this button is the form's own
            // close control; it stays disabled until the process ends or the download fails.
            Close();
        }

        /// <summary>
        /// Dialog window load method
        /// </summary>
        /// <param name="hObj_Sender"></param>
        /// <param name="hEvtArgs"></param>
        private void frmFWUpdateStatusWindow_Load(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // In message-dictionary mode, a false start flag opens directly in the
            // device-rebooting state at 100 percent. Otherwise the status shows the upgrade phase,
            // and the start timer enabled in the Shown handler begins the work.
            if (m_boFWUPart1 == true)
            {
                if (m_boStartStatus == false)
                {
                    showFirmwareUpdateStatus(NorreTro.FWUEvents.EN_FWUPGRADE_DEVICEREBOOTING,
                                             NorreTro.FWU_DeviceType.EN_HOSTUSB_DEVICE, 100);
                }
                else
                {
                    m_eProcessState = NorreTro.FWUProcessState.EN_FWUPGRADE_FWUPGRADESTATUS;
                    updateProcessState();
                }
            }
            else
            {
                // Localized mode loads its strings, shows the downloading text and asks the
                // listener for the firmware size. setFWBinaryFileSize is the method that takes the
                // size and file list and starts the download.
                loadDefaults();

                // present state
                m_eProcessState = NorreTro.FWUProcessState.EN_FWUPGRADE_DOWNLOADFROMSERVER;
                updateProcessState();

                m_hEventListener.getFirmwareFileSize();
                // Sets the same localized downloading text directly after the listener call.
                m_hlblUpdateStatusText.Text = Module1.getLanguageString("DOWNLOADING_UPDATE_FROM_SERVER_STR", m_hStrAppLanguage);
            }
        }

        /// <summary>
        /// Show method of teh dialog window
        /// </summary>
        /// <param name="hObj_Sender"></param>
        /// <param name="hEvtArgs"></param>
        private void frmFWUpdateStatusWindow_Shown(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            if (m_boFWUPart1 == true)
            {
                // Shown fires after the window is first displayed, so the 2500 ms wait starts with
                // the dialog already visible.
                m_hStartUpdateTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Starts the firmware upgrade once the timer elapses
        /// </summary>
        /// <param name="hObj_Sender"></param>
        /// <param name="hEvtArgs"></param>
        private void m_hStartUpdateTimer_Tick(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            if (m_boFWUPart1 == true)
            {
                // The timer is disabled before the listener call, so the upgrade is started only
                // once.
                m_hStartUpdateTimer.Enabled = false;
                m_hEventListener.startFirmwareUpgrade();
            }
        }

        /// <summary>
        /// To update the downloading progress
        /// </summary>
        private void m_hTimerCheckFileSize_Tick(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            long lSizeDownloadedNow;
            string l_hStrFileName = null;
            long l_LFileSizeDownloaded;
            System.IO.FileInfo l_hFileInfo = null;

            l_LFileSizeDownloaded = 0;
            lSizeDownloadedNow = 0;

            // Sums the current length of each listed file that exists; files not yet created count
            // as zero.
            for (List<string>.Enumerator l_itr = m_hlstFWBinaries.GetEnumerator();
                    l_itr.MoveNext(); )
            {
                l_hStrFileName = l_itr.Current;

                if (File.Exists(l_hStrFileName))
                {
                    l_hFileInfo = new FileInfo(l_hStrFileName);
                    lSizeDownloadedNow += l_hFileInfo.Length;
                }
                else
                {
                    continue;
                }
            }

            // The percentage uses integer division, which truncates: 1,500,000 of 3,000,000 bytes
            // gives 50, and 2,999,999 gives 99 until the last byte arrives.
            l_LFileSizeDownloaded = ((lSizeDownloadedNow * 100) / m_LFileSize);
            m_hlblUpdateStatusDone.Text = String.Format("{0}%", l_LFileSizeDownloaded);

            // The bar's Maximum is the byte total at this point, so Value takes the raw byte
            // count.
            m_hprogBarFWUStatus.Value = Convert.ToInt32(lSizeDownloadedNow);

            // Completion needs an exact match with the expected total; fwBinariesDownloaded then
            // stops this timer and hands over to the upgrade.
            if (lSizeDownloadedNow == m_LFileSize)
            {
                fwBinariesDownloaded();
            }
        }

        #endregion UI Controls Event handling rouitnes

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            this.components = new System.ComponentModel.Container();

            resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFWUpdateStatusWindow));
            this.m_hbtnOk = new System.Windows.Forms.Button();
            this.m_hprogBarFWUStatus = new System.Windows.Forms.ProgressBar();
            this.m_hlblUpdateStatus = new System.Windows.Forms.Label();
            this.m_hStartUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_hpnlFWU1Components = new System.Windows.Forms.Panel();
            this.m_hpnlFWU1UpgradeDone = new System.Windows.Forms.Panel();
            this.m_hlblFWU1DoneMsgLine2 = new System.Windows.Forms.Label();
            this.m_hlblFWU1DoneMsgLine1 = new System.Windows.Forms.Label();
            this.m_hpnlFWU1UpgradeFailed = new System.Windows.Forms.Panel();
            this.m_hlblFWU1FailedMsgLine2 = new System.Windows.Forms.Label();
            this.m_hlblFWU1FailedMsgLine1 = new System.Windows.Forms.Label();
            this.m_hlblUpdateStatusDone = new System.Windows.Forms.Label();
            this.m_hTimerCheckFileSize = new System.Windows.Forms.Timer(this.components);
            this.m_hlblUpdateStatusText = new System.Windows.Forms.Label();
            this.m_hpnlWarningLblParent = new System.Windows.Forms.Panel();
            this.m_hlblWarningContd = new System.Windows.Forms.Label();
            this.m_hlblWarning = new System.Windows.Forms.Label();
            this.m_hpnlFWU1Components.SuspendLayout();
            this.m_hpnlFWU1UpgradeDone.SuspendLayout();
            this.m_hpnlFWU1UpgradeFailed.SuspendLayout();
            this.m_hpnlWarningLblParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hbtnOk
            // 
            resources.ApplyResources(this.m_hbtnOk, "m_hbtnOk");
            this.m_hbtnOk.Name = "m_hbtnOk";
            this.m_hbtnOk.UseVisualStyleBackColor = true;
            this.m_hbtnOk.Click += new System.EventHandler(this.m_hbtnOk_Click);
            // 
            // m_hprogBarFWUStatus
            // 
            resources.ApplyResources(this.m_hprogBarFWUStatus, "m_hprogBarFWUStatus");
            this.m_hprogBarFWUStatus.MarqueeAnimationSpeed = 75;
            this.m_hprogBarFWUStatus.Name = "m_hprogBarFWUStatus";
            // 
            // m_hlblUpdateStatus
            // 
            resources.ApplyResources(this.m_hlblUpdateStatus, "m_hlblUpdateStatus");
            this.m_hlblUpdateStatus.Name = "m_hlblUpdateStatus";
            // 
            // m_hStartUpdateTimer
            // 
            this.m_hStartUpdateTimer.Interval = 2500;
            this.m_hStartUpdateTimer.Tick += new System.EventHandler(this.m_hStartUpdateTimer_Tick);
            // 
            // m_hpnlFWU1Components
            // 
            this.m_hpnlFWU1Components.BackColor = System.Drawing.SystemColors.Control;
            this.m_hpnlFWU1Components.Controls.Add(this.m_hpnlFWU1UpgradeDone);
            this.m_hpnlFWU1Components.Controls.Add(this.m_hpnlFWU1UpgradeFailed);
            resources.ApplyResources(this.m_hpnlFWU1Components, "m_hpnlFWU1Components");
            this.m_hpnlFWU1Components.Name = "m_hpnlFWU1Components";
            // 
            // m_hpnlFWU1UpgradeDone
            // 
            resources.ApplyResources(this.m_hpnlFWU1UpgradeDone, "m_hpnlFWU1UpgradeDone");
            this.m_hpnlFWU1UpgradeDone.BackColor = System.Drawing.SystemColors.Control;
            this.m_hpnlFWU1UpgradeDone.Controls.Add(this.m_hlblFWU1DoneMsgLine2);
            this.m_hpnlFWU1UpgradeDone.Controls.Add(this.m_hlblFWU1DoneMsgLine1);
            this.m_hpnlFWU1UpgradeDone.Name = "m_hpnlFWU1UpgradeDone";
            // 
            // m_hlblFWU1DoneMsgLine2
            // 
            this.m_hlblFWU1DoneMsgLine2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_hlblFWU1DoneMsgLine2, "m_hlblFWU1DoneMsgLine2");
            this.m_hlblFWU1DoneMsgLine2.Name = "m_hlblFWU1DoneMsgLine2";
            // 
            // m_hlblFWU1DoneMsgLine1
            // 
            resources.ApplyResources(this.m_hlblFWU1DoneMsgLine1, "m_hlblFWU1DoneMsgLine1");
            this.m_hlblFWU1DoneMsgLine1.BackColor = System.Drawing.SystemColors.Control;
            this.m_hlblFWU1DoneMsgLine1.Name = "m_hlblFWU1DoneMsgLine1";
            // 
            // m_hpnlFWU1UpgradeFailed
            // 
            resources.ApplyResources(this.m_hpnlFWU1UpgradeFailed, "m_hpnlFWU1UpgradeFailed");
            this.m_hpnlFWU1UpgradeFailed.BackColor = System.Drawing.SystemColors.Control;
            this.m_hpnlFWU1UpgradeFailed.Controls.Add(this.m_hlblFWU1FailedMsgLine2);
            this.m_hpnlFWU1UpgradeFailed.Controls.Add(this.m_hlblFWU1FailedMsgLine1);
            this.m_hpnlFWU1UpgradeFailed.Name = "m_hpnlFWU1UpgradeFailed";
            // 
            // m_hlblFWU1FailedMsgLine2
            // 
            this.m_hlblFWU1FailedMsgLine2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_hlblFWU1FailedMsgLine2, "m_hlblFWU1FailedMsgLine2");
            this.m_hlblFWU1FailedMsgLine2.Name = "m_hlblFWU1FailedMsgLine2";
            // 
            // m_hlblFWU1FailedMsgLine1
            // 
            resources.ApplyResources(this.m_hlblFWU1FailedMsgLine1, "m_hlblFWU1FailedMsgLine1");
            this.m_hlblFWU1FailedMsgLine1.BackColor = System.Drawing.SystemColors.Control;
            this.m_hlblFWU1FailedMsgLine1.Name = "m_hlblFWU1FailedMsgLine1";
            // 
            // m_hlblUpdateStatusDone
            // 
            resources.ApplyResources(this.m_hlblUpdateStatusDone, "m_hlblUpdateStatusDone");
            this.m_hlblUpdateStatusDone.Name = "m_hlblUpdateStatusDone";
            // 
            // m_hTimerCheckFileSize
            // 
            this.m_hTimerCheckFileSize.Interval = 1000;
            this.m_hTimerCheckFileSize.Tick += new System.EventHandler(this.m_hTimerCheckFileSize_Tick);
            // 
            // m_hlblUpdateStatusText
            // 
            resources.ApplyResources(this.m_hlblUpdateStatusText, "m_hlblUpdateStatusText");
            this.m_hlblUpdateStatusText.Name = "m_hlblUpdateStatusText";
            // 
            // m_hpnlWarningLblParent
            // 
            resources.ApplyResources(this.m_hpnlWarningLblParent, "m_hpnlWarningLblParent");
            this.m_hpnlWarningLblParent.BackColor = System.Drawing.SystemColors.Control;
            this.m_hpnlWarningLblParent.Controls.Add(this.m_hlblWarningContd);
            this.m_hpnlWarningLblParent.Controls.Add(this.m_hlblWarning);
            this.m_hpnlWarningLblParent.Name = "m_hpnlWarningLblParent";
            // 
            // m_hlblWarningContd
            // 
            this.m_hlblWarningContd.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_hlblWarningContd, "m_hlblWarningContd");
            this.m_hlblWarningContd.ForeColor = System.Drawing.Color.Red;
            this.m_hlblWarningContd.Name = "m_hlblWarningContd";
            // 
            // m_hlblWarning
            // 
            resources.ApplyResources(this.m_hlblWarning, "m_hlblWarning");
            this.m_hlblWarning.BackColor = System.Drawing.SystemColors.Control;
            this.m_hlblWarning.ForeColor = System.Drawing.Color.Red;
            this.m_hlblWarning.Name = "m_hlblWarning";
            // 
            // frmFWUpdateStatusWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_hlblUpdateStatusText);
            this.Controls.Add(this.m_hlblUpdateStatus);
            this.Controls.Add(this.m_hbtnOk);
            this.Controls.Add(this.m_hprogBarFWUStatus);
            this.Controls.Add(this.m_hlblUpdateStatusDone);
            this.Controls.Add(this.m_hpnlFWU1Components);
            this.Controls.Add(this.m_hpnlWarningLblParent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFWUpdateStatusWindow";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.frmFWUpdateStatusWindow_Load);
            this.Shown += new System.EventHandler(this.frmFWUpdateStatusWindow_Shown);
            this.m_hpnlFWU1Components.ResumeLayout(false);
            this.m_hpnlFWU1Components.PerformLayout();
            this.m_hpnlFWU1UpgradeDone.ResumeLayout(false);
            this.m_hpnlFWU1UpgradeDone.PerformLayout();
            this.m_hpnlFWU1UpgradeFailed.ResumeLayout(false);
            this.m_hpnlFWU1UpgradeFailed.PerformLayout();
            this.m_hpnlWarningLblParent.ResumeLayout(false);
            this.m_hpnlWarningLblParent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// For clean up of form
        /// </summary>
        /// <param name="disposing"></param>
        override protected void Dispose(Boolean disposing)
        {
            // When disposing, releaseComponents frees the timers, and the finally makes sure
            // base.Dispose still runs if that throws. The non-disposing path only calls
            // base.Dispose.
            if (disposing == true)
            {
                try
                {
                    // free the designer components
                    releaseComponents();
                }
                finally
                {
                    // Call base class Dispose() method
                    base.Dispose(disposing);
                }
            }
            else
            {
                // Call base class Dispose() method
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
