/*
 * Runs a Windows Forms settings window that sits in the system tray. It shows the connected
 * headset, the paired headsets and the softphones that a listener object reports, and it sends the
 * user's choices back to that listener. The constructor sets up the log path, the initial lists
 * and a one-shot warning timer. Load fills the default-softphone combo, draws the default
 * softphone and then tells the listener that initialization is complete. Public methods that other
 * threads call mostly post or send private window messages to the cached handle m_hSelfHandle, and
 * WndProc does the matching work on the form's own thread. Apply collects only the settings that
 * differ from the stored ones through checkUIChanges; closing hides the window unless
 * m_bFormExitEvent was set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenneNex;
using DorlaVel;
using ZaldaLin;
using RalteRia;


namespace BririRel
{
    public partial class frmCallControlAppUI : Form
    {
        // user constants
        private static string EXIT_HSU_MESSAGE = "exitHeadSetup";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set once in the constructor by casting the object argument. Most methods call into it
        /// with no null check, so it must be in place before initializeVariables, Load or any
        /// public update method runs.
        /// </summary>
        private ICallControlEventListener m_hCallControlEventListener = null;
        /// <summary>
        /// Holds bits from _CrossThreadOperation. The InvalidOperationException handlers in
        /// adjustUIAsPerVendorDefinedUsage and UpdateUISoftphonesList test a bit before sending
        /// their fallback message, and WndProc clears a bit after the deferred work has run.
        /// </summary>
        public int _iCrossThreadOperation;
        /// <summary>
        /// While false, FormClosing cancels the close and hides the window instead. It is set true
        /// by the exit menu item, endApplication, the two exit messages in WndProc, a Windows
        /// shutdown and threadExceptionHandler.
        /// </summary>
        bool m_bFormExitEvent;

        /// <summary>
        /// The headset last chosen in the combo or shown as connected. manageUIAccess and WndProc
        /// pass it to manageDeleteBtnState, checkUIChanges asks about vendor-defined usage for it,
        /// and cleanupResources disposes it.
        /// </summary>
        private CHeadsetInfo m_hSelectedHS = null;

        /// <summary>
        /// No step of the constructor assigns it, so it is still null while the constructor runs.
        /// The log lines written by the constructor and by initializeVariables are therefore
        /// dropped.
        /// </summary>
        public CLogManager m_hLogManager;
        /// <summary>
        /// Callback for m_hDelayedWarningMsgTimer. It points at showDelayedWarningMessage, which
        /// runs on a thread-pool thread and so only posts a message back to the window.
        /// </summary>
        public System.Threading.TimerCallback m_hDelayedWarningMsgTimerDelegate;
        /// <summary>
        /// One-shot timer. displayAsConnectedHeadset arms it for 2000 ms with no period when a real
        /// headset is listed. It is disarmed when no headset is shown, and by the callback itself
        /// after it fires.
        /// </summary>
        public System.Threading.Timer m_hDelayedWarningMsgTimer;
        /// <summary>
        /// Culture name of the language picked in the menu. It is also passed as the language to
        /// every string-table lookup and CultureInfo in this form. checkUIChanges compares it with
        /// the listener's stored language to decide whether a language change goes into the change
        /// map.
        /// </summary>
        private string m_hStrCurrentLanguage;

        /* Exception Handler for the application */
        ThreadExceptionEventHandler m_hExceptionEventHandler;
        /// <summary>
        /// Full path of error.log inside a Logs folder under the configurables folder, built in the
        /// constructor. The field is static, so every form instance rebuilds the same shared value.
        /// </summary>
        static private string m_hStrExceptionLogFile;
        /// <summary>
        /// Holds one CSoftphoneDisplay for each softphone row drawn in the scroll control.
        /// displayAvailableSoftphonesList clears and refills it on each redraw, and
        /// cleanupResources clears it.
        /// </summary>
        List<CSoftphoneDisplay> m_hlstSFDisplayList = null;
        /// <summary>
        /// Compared with the always-audio checkbox in its CheckedChanged handler. setAudioMode and
        /// the listener are called only when the box differs from this value.
        /// </summary>
        bool m_boAudioMode = false;
        /// <summary>
        /// Kept parallel to m_hcmbUseHeadset.Items: the headset at index i here is the one whose
        /// name is at combo index i. Methods that add or remove entries do so in both,
        /// updateCmbValueAslang only swaps the text of slot 0, and slot 0 is read as no real
        /// choice.
        /// </summary>
        private List<CHeadsetInfo> m_hlstDisplayedHS = null;
        /// <summary>
        /// Headset that was selected when a suspend notice arrived. On resume, WndProc reapplies it
        /// as the last headset and then clears it.
        /// </summary>
        private CHeadsetInfo m_hDefHSWhenSuspend = null;
        /// <summary>
        /// Set only by disableBluetoothSettings and never cleared here. While it is true,
        /// manageDeleteBtnState returns before computing anything.
        /// </summary>
        bool m_boBTNotSupported = false;
        IDictionary<string, object> m_hlstStatusWindowMessages = null;
        /// <summary>
        /// Inverse of the flag passed to setAppUIdisplay. While it is true, the Open menu item, the
        /// tray double-click and the updates menu item call bringHiddenWindowToFront instead of
        /// their usual action.
        /// </summary>
        bool m_boDontShowUI;
        /// <summary>
        /// Model string passed to the listener's updateHSImageFile when WM_UPD_HS_IMAGE_FILE
        /// arrives. initializeVariables sets it to an empty string and cleanupResources sets it to
        /// null.
        /// </summary>
        string m_hStrHSModel;
        /// <summary>
        /// Window handle used as the target of PostMessageW and SendMessage, so that threads other
        /// than the UI thread can reach WndProc. It is IntPtr.Zero until Load, Shown,
        /// UpdateUISoftphonesList or UpdateUIDueToInstallationStatus stores this.Handle.
        /// </summary>
        IntPtr m_hSelfHandle;
        /// <summary>
        /// Display name of the chosen default softphone as it appears in m_hcmbDefaultSF. An empty
        /// string means no default has been chosen yet, which the default-softphone combo handler
        /// treats specially. Load, Apply and setDefaultSFID set it.
        /// </summary>
        string m_hStrDefaultSF;
        /// <summary>
        /// Installed softphone names from the listener. Load fetches them and sorts them when the
        /// list is not empty.
        /// </summary>
        List<string> m_hlstInstalledSoftphonesList;
        /// <summary>
        /// Softphones outside the main details list, fetched from the listener.
        /// fillDefaultSFComboBox and displayAvailableSoftphonesList fetch it again each time they
        /// run.
        /// </summary>
        List<CSoftphoneInfo> m_hlstOtherSoftphoneList;
        /// <summary>
        /// Installed softphone info. The constructor and Load replace it with the listener's list,
        /// and updateInstalledSFListForUI replaces its contents entry by entry.
        /// </summary>
        private List<CSoftphoneInfo> m_hlstInstalledSoftphoneInfoList;
        /// <summary>
        /// Main softphone details, used for the default-softphone combo, the softphone rows and
        /// name-to-id lookups. fillDefaultSFComboBox and Load fetch it again from the listener, and
        /// displayAvailableSoftphonesList can remove the Other entry from it.
        /// </summary>
        private List<CSoftphoneDetails> m_hlstSoftphoneDetails;
        /// <summary>
        /// Number of logged-in softphones the listener reports during Load. A positive count
        /// together with a stored default of "None" lets Load pick a logged-in softphone as the
        /// default.
        /// </summary>
        private int m_nCntLoggedInSFs;
        /// <summary>
        /// Wrapper for the default-softphone label, assigned each time the default is drawn. Its
        /// name, read back through getSFName, decides which row displayAvailableSoftphonesList
        /// skips and which softphone the grey-out and enable methods act on.
        /// </summary>
        CSoftphoneDisplay m_hDefaultSF;
        /// <summary>
        /// Installed softphone ids from the listener. Load fetches them and sorts them when the
        /// names list is not empty.
        /// </summary>
        private List<string> m_hlstInstalledSoftphoneIdsList;
        /// <summary>
        /// Filled in the constructor by registerWindowsMessage for EXIT_HSU_MESSAGE. When WndProc
        /// receives it, the form disposes the designer container and exits the application.
        /// </summary>
        private int m_nHSUExitMsg;

        /// <summary>
        /// Flags kept in _iCrossThreadOperation that record a UI update already handed to the
        /// form's own message loop.
        /// </summary>
        private static class _CrossThreadOperation
        {
            public const int None = 0;
            /// <summary>
            /// The values 1 and 2 are distinct bits, so both can be set in _iCrossThreadOperation
            /// at once and each can be tested with a bitwise and.
            /// </summary>
            public const int adjustUIAsPerVendorDefinedUsage = 1;
            public const int UpdateUISoftphonesList = 2;
        }

        /// <summary>
        /// Ids of the window messages this form posts or sends to itself, plus the standard
        /// WM_POWERBROADCAST. WndProc has a case for each of them except WM_EXIT_APPLICATION, which
        /// it compares in its default branch.
        /// </summary>
        private static class PelteZaMessages
        {
            /// <summary>
            /// Standard Windows power notification, raised around suspend and resume.
            /// </summary>
            public const uint WM_POWERBROADCAST = 0x0218;
            public const uint WM_UPD_HS_IMAGE_FILE = 1035;
            public const uint WM_MANAGE_UI_COMPONENTS = 1036;
            public const uint WM_UPD_UI_AS_PER_LAYSFSTATUS = 1038;
            public const uint WM_HS_INSTALLATION_STATUS = 1039;
            public const uint WM_SHOW_DELAYED_WARING_MSG = 1040;
            public const uint WM_UPD_LYNC_STATUS_INFO = 1041;
            public const uint WM_UPD_LYNC_STATUS_FALSE = 1042;
            public const uint WM_INVALIDATE_SFUI_FOR_VENDORDEFINED_USAGE = 1043;
            public const uint WM_UPD_SFUI_AS_PER_VENDORDEFINED_USAGE = 1044;
            public const uint WM_UPD_SFNAMELABELS = 1045;
            public const uint WM_HS_RUN_CONFIG_SILENT_MODE = 1047;
            /// <summary>
            /// Compared in the default branch of WndProc. Receiving it marks the exit and closes
            /// the form.
            /// </summary>
            public const uint WM_EXIT_APPLICATION = 53131;

            /// <summary>
            /// Power event codes that arrive in the wParam of WM_POWERBROADCAST.
            /// </summary>
            public const uint PBT_APMQUERYSUSPEND = 0;
            public const uint PBT_APMSUSPEND = 4;
            public const uint PBT_APMRESUMESUSPEND = 7;
        }

        /// <summary>
        /// Win32 imports from user32 that let any thread reach the form's window through its cached
        /// handle.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Standard nCmdShow values for ShowWindow: 0 hides the window, and 1 shows it at its
            /// normal size and position.
            /// </summary>
            public const int SW_HIDE = 0;
            public const int SW_SHOWNORMAL = 1;

            /// <summary>
            /// Queues the message on the window's thread and returns without waiting. No caller in
            /// this form checks the boolean result.
            /// </summary>
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool PostMessageW(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// Waits until the window procedure has handled the message. When called from the
            /// window's own thread, it runs WndProc directly before returning.
            /// </summary>
            [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
            public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// Reports whether the window has the visible style. bringHiddenWindowToFront uses it
            /// to decide whether to do anything.
            /// </summary>
            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool IsWindowVisible(IntPtr hWnd);

            /// <summary>
            /// Changes the window's show state directly, bypassing the form's Visible property.
            /// Shown uses it to show and hide the window once.
            /// </summary>
            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        }

        /// <summary>
        /// Builds the form for the given listener, which must implement ICallControlEventListener
        /// or the cast throws. If startup failed, the tray icon stays hidden.
        /// </summary>
        public frmCallControlAppUI(object f_hCallControlEventListener, bool f_boErrorInAppStart, bool f_boDisplaySplashScreen)
        {
            string l_hStrLocalizedMsg = null;
            // Becomes true only after the last constructor step. If any earlier step throws, the
            // finally block disposes the half-built form and the exception still reaches the
            // caller.
            bool l_boCleanupform = false;

            try
            {
                writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI", "Start");
                // Clears the cross-thread bits before any control exists whose handlers could test
                // them.
                _iCrossThreadOperation = _CrossThreadOperation.None;
                // Creates every control. Each later step that touches a control or a resource
                // string depends on this having run first.
                InitializeComponent();

                this.m_hStrDefaultSF = string.Empty;

                // The designer title is kept when getUITitleString returns null or an empty
                // string.
                l_hStrLocalizedMsg = CCommonUtilities.getUITitleString(this.Text);
                if (!string.IsNullOrEmpty(l_hStrLocalizedMsg))
                {
                    this.Text = l_hStrLocalizedMsg;
                }

                // Stored before initializeVariables, which reads the current language through the
                // listener.
                m_hCallControlEventListener = (ICallControlEventListener)f_hCallControlEventListener;

                // The Logs folder sits under the configurables folder returned by the shared
                // utilities.
                m_hStrExceptionLogFile = CCommonUtilities.getConfigurablesFolder();
                m_hStrExceptionLogFile = m_hStrExceptionLogFile + @"\Logs\";
                // Creates the log folder on first run so that writes to error.log have a directory
                // to go into.
                if (false == Directory.Exists(m_hStrExceptionLogFile))
                    Directory.CreateDirectory(m_hStrExceptionLogFile);
                m_hStrExceptionLogFile = @m_hStrExceptionLogFile + "\\" + @"error.log";

                // Needs the controls, for the language menu check marks, and the listener, for the
                // stored language. It must therefore follow both InitializeComponent and the
                // listener assignment.
                initializeVariables();

                if (true == f_boErrorInAppStart)
                {
                    m_hnotifyIconSysTray.Visible = false;  // in case of startup error, don't show the tray icon.
                }
                else
                {
                    writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI", "No Error in Start up");
                    // Six half-second sleeps hold the constructing thread for 3000 ms in all, and
                    // only on a clean start. They run before the listener is asked for the
                    // installed softphone list.
                    Thread.Sleep(500);
                    Thread.Sleep(500);
                    Thread.Sleep(500);
                    Thread.Sleep(500);
                    Thread.Sleep(500);
                    Thread.Sleep(500);
                }

                // The new list is cleared and then replaced by the listener's list, so the field
                // ends up referring to whatever list the listener returns.
                m_hlstInstalledSoftphoneInfoList = new List<CSoftphoneInfo>();
                m_hlstInstalledSoftphoneInfoList.Clear();
                m_hlstInstalledSoftphoneInfoList = m_hCallControlEventListener.getInstalledSoftphoneInfoList();
                m_hlstOtherSoftphoneList = new List<CSoftphoneInfo>();

                // The id is written back through the ref argument. WndProc compares incoming
                // messages against it.
                CCommonUtilities.registerWindowsMessage(frmCallControlAppUI.EXIT_HSU_MESSAGE, ref m_nHSUExitMsg);

                m_hDelayedWarningMsgTimerDelegate = new TimerCallback(showDelayedWarningMessage);
                // Due time and period of -1 create the timer disabled. displayAsConnectedHeadset
                // arms it later.
                m_hDelayedWarningMsgTimer = new System.Threading.Timer(m_hDelayedWarningMsgTimerDelegate, null, -1, -1);

                writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI", "End");
                l_boCleanupform = true;
            }
            finally
            {
                if (!l_boCleanupform)
                {
                    // Calls Form's Dispose directly rather than this class's override.
                    // cleanupResources therefore does not run on a form whose fields may not all
                    // be set.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the headset combo box and m_hlstDisplayedHS in step, so a combo index always
        /// names the same headset in the list. Slot 0 always holds entry 0 of the paired list.
        /// </summary>
        public void displayPairedHeadsetsList(List<CHeadsetInfo> f_hlstPairedHeadsetsList)
        {
            {
                int l_nLoopCount;
                CHeadsetInfo l_hHSInfo = null;
                CHeadsetInfo l_hSelectedHS = null;

                l_hHSInfo = null;
                l_hSelectedHS = null;

                // A null list leaves the current display as it is. An empty list throws at the
                // index below.
                if (null == f_hlstPairedHeadsetsList) { return; }

                // Both collections are emptied together so their indexes still match after the
                // rebuild.
                m_hcmbUseHeadset.Items.Clear();
                m_hlstDisplayedHS.Clear();
                // Entry 0 goes into slot 0. The other slots code treats index 0 as "no headset
                // chosen", so index 0 is never a real choice.
                l_hSelectedHS = f_hlstPairedHeadsetsList[0];

                // The combo shows the name, and m_hlstDisplayedHS gets the matching object at the
                // same index.
                m_hcmbUseHeadset.Items.Add(l_hSelectedHS.m_hStrHSName);
                m_hlstDisplayedHS.Add(l_hSelectedHS);

                // Walks backwards and always inserts at slot 1, so the final order matches the
                // paired list. For [A,B,C,D] the result is [A,D], then [A,C,D], then [A,B,C,D].
                l_nLoopCount = f_hlstPairedHeadsetsList.Count - 1;
                // Caps the combo at 6 entries. With 8 headsets A..H only H,G,F,E,D get inserted,
                // giving [A,D,E,F,G,H], so the earliest entries after A are dropped.
                while (0 < l_nLoopCount && m_hcmbUseHeadset.Items.Count < 6)
                {
                    l_hHSInfo = f_hlstPairedHeadsetsList[l_nLoopCount];
                    m_hcmbUseHeadset.Items.Insert(1, l_hHSInfo.m_hStrHSName);
                    m_hlstDisplayedHS.Insert(1, l_hHSInfo);
                    // The loop stops before index 0, because entry 0 was added before the loop.
                    --l_nLoopCount;
                }
                // Afterwards the connected headset is selected. If it is attached but not listed,
                // it takes slot 1.
                organizeDefaultHSDisplay();
            }
        }

        /// <summary>
        /// Shows a tray balloon titled with the localized application name. A null or blank text
        /// shows nothing.
        /// </summary>
        public void showBalloonPopup(String f_hStrDisplayString, ZaldaLin.MessageBoxType f_eMsgBoxType)
        {
            ToolTipIcon l_hTipIcon;
            string l_hStrTitleText = null;

            writeToLogFile("BririRel::frmCallControlAppUI::showBalloonPopup", "Start");

            // Checked before Trim, which cannot be called on null.
            if (null == f_hStrDisplayString)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::showBalloonPopup", "End as Display string invalid");
                return;
            }

            f_hStrDisplayString = f_hStrDisplayString.Trim();
            // Text that is only whitespace counts as empty once trimmed.
            if (0 >= f_hStrDisplayString.Length)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::showBalloonPopup", "End as Display string Empty");
                return;
            }

            // Message types other than the three handled here get no icon.
            switch (f_eMsgBoxType)
            {
                case MessageBoxType.INFO_MESSAGE:
                    l_hTipIcon = ToolTipIcon.Info;
                    break;

                case MessageBoxType.WARN_MESSAGE:
                    l_hTipIcon = ToolTipIcon.Warning;
                    break;

                case MessageBoxType.ERROR_MESSAGE:
                    l_hTipIcon = ToolTipIcon.Error;
                    break;

                default:
                    l_hTipIcon = ToolTipIcon.None;
                    break;
            }

            l_hStrTitleText = "";
            // The title comes from the string table in the current language, not from the icon's
            // BalloonTipTitle.
            l_hStrTitleText = frmStringRes.getFormStringLiteral("ALDEZA_CALL_APPLICATION_NAME_STR", m_hStrCurrentLanguage);

            writeToLogFile("BririRel::frmCallControlAppUI::showBalloonPopup", "Show balloon tip");
            // The first argument is the timeout in milliseconds, given here as 1.
            m_hnotifyIconSysTray.ShowBalloonTip(1, l_hStrTitleText, f_hStrDisplayString, l_hTipIcon);
            writeToLogFile("BririRel::frmCallControlAppUI::showBalloonPopup", "End");
        }

        /// <summary>
        /// Returns -1 for a null or blank message, otherwise the code from handleMessageBox: 1 OK,
        /// 2 Yes, 3 No, 4 Cancel.
        /// </summary>
        public int showMessageBox(string f_hStrMessage, MessageBoxType f_eMsgBoxType, MessageBoxButton f_eMsgBoxButton)
        {
            int nRetValue;

            writeToLogFile("BririRel::frmCallControlAppUI::showMessageBox", "Start");

            if (null == f_hStrMessage)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::showMessageBox", "End as message pointer invalid");
                return -1;
            }

            // The box shows the trimmed text, so leading and trailing spaces are dropped.
            f_hStrMessage = f_hStrMessage.Trim();
            if (0 >= f_hStrMessage.Length)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::showMessageBox", "End as Message Empty");
                return -1;
            }

            nRetValue = 0;
            switch (f_eMsgBoxType)
            {
                case MessageBoxType.INFO_MESSAGE:
                    // An OK-only box returns 1 through handleMessageBox.
                    nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;

                case MessageBoxType.WARN_MESSAGE:
                    switch (f_eMsgBoxButton)
                    {
                        // OK_CANCEL is shown as Yes/No buttons, so callers get 2 or 3 back, never
                        // 4.
                        case MessageBoxButton.OK_CANCEL:
                            nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            break;

                        case MessageBoxButton.YES_NO_CANCEL:
                            // This is the only combination that can return 4 for Cancel.
                            nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                            break;

                        default:
                            nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                    }
                    break;

                case MessageBoxType.ERROR_MESSAGE:
                    // Errors always show only an OK button, whatever button set was requested.
                    nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;

                default:
                    // Types other than the three named ones use the same button mapping as
                    // warnings, but with no icon.
                    switch (f_eMsgBoxButton)
                    {
                        case MessageBoxButton.OK_CANCEL:
                            nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.YesNo, MessageBoxIcon.None);
                            break;

                        case MessageBoxButton.YES_NO_CANCEL:
                            nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.YesNoCancel, MessageBoxIcon.None);
                            break;

                        default:
                            nRetValue = handleMessageBox(f_hStrMessage, MessageBoxButtons.OK, MessageBoxIcon.None);
                            break;
                    }
                    break;
            }

            writeToLogFile("BririRel::frmCallControlAppUI::showMessageBox", "End");

            return nRetValue;
        }

        /// <summary>
        /// Keeps the delegate in a field so that threadExceptionHandler can remove the same
        /// instance. Application.ThreadException reports only exceptions that reach a Windows Forms
        /// message loop.
        /// </summary>
        public void attachExceptionEventHandlerFunction()
        {
            m_hExceptionEventHandler = new ThreadExceptionEventHandler(this.threadExceptionHandler);
            Application.ThreadException += m_hExceptionEventHandler;
        }

        /// <summary>
        /// Every message is written at LOG_ERROR level. Nothing is written until m_hLogManager is
        /// set, so calls made before that are silently lost.
        /// </summary>
        public void writeToLogFile(string f_hStrFuncnName, string f_hStrMessage)
        {
            string l_hStrMessage = null;

            /* Sanity check for pointers */
            if (null == m_hLogManager)
                return;

            // A null function name or a null message drops the line without writing anything.
            if ((null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                l_hStrMessage = "";
                l_hStrMessage = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.LOG_ERROR, l_hStrMessage);
            }
        }

        /// <summary>
        /// Sets the exit flag first, so FormClosing lets the close through instead of hiding the
        /// form to the tray.
        /// </summary>
        public void endApplication()
        {
            m_bFormExitEvent = true;
            // Application.Exit closes the open forms, which raises FormClosing with
            // CloseReason.ApplicationExitCall.
            Application.Exit();
        }

        /// <summary>
        /// Shows the given headset as in use. A null headset resets the page to the no-headset
        /// state and returns early.
        /// </summary>
        public void displayAsConnectedHeadset(CHeadsetInfo f_hConnectedHS)
        {
            bool l_boVendorDefinedUsageSupported;

            if (null == f_hConnectedHS)
            {
                // Selects the placeholder at index 0 and blanks the headset name, model and image.
                showNoHeadsetConnected();
                this.m_hWarnLabel1.Visible = false;
                this.m_hWarnLabel2.Visible = false;
                this.m_hWarnLabel3.Visible = false;
                this.m_hcmbDefaultSF.Enabled = false;

                //below condition for suspend and resume scenario..
                m_hDelayedWarningMsgTimer.Change(-1, -1);
                //below condition for suspend and resume scenario..
                adjustUIAsPerVendorDefinedUsage(false);
                this.m_hlblDefaultSP.Visible = false;
                this.m_hpnlBorderDefaultSP.Visible = false;
                this.m_hlblInstalledSPs.Visible = false;
                this.m_hpnlBorderInstSPs.Visible = false;

                // One entry or fewer means only the placeholder in slot 0, so only the plain
                // softphone list is redrawn.
                if ((1 >= m_hlstDisplayedHS.Count))
                {
                    // With only the placeholder listed, the plain list is redrawn at once instead
                    // of waiting for a later refresh.
                    displayAvailableSoftphonesList(this.m_hlstSoftphoneDetails, true);
                }
                // Lync counts as running if either the lync or the communicator process exists.
                byte isRunning = ((CCommonUtilities.isProcessRunning("lync") || CCommonUtilities.isProcessRunning("communicator")) == true ? (byte)1 : (byte)0);
                // updateLyncStatus sends its message synchronously, so the Lync entry is added or
                // removed before this method returns.
                updateLyncStatus((isRunning != 0));
                return;
            }

            if (Control.CheckForIllegalCrossThreadCalls)
            {
                // This switch is static and affects every control in the process.
                // InitializeComponent has already set it false, so this step only matters if
                // something turned it back on.
                Control.CheckForIllegalCrossThreadCalls = false;
            }

            l_boVendorDefinedUsageSupported = false;
            // Read once here and reused below. The adjustUIAsPerVendorDefinedUsage call near the
            // end asks the listener again.
            l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported();

            // More than one entry means at least one real headset is listed besides the
            // placeholder.
            if (1 < m_hlstDisplayedHS.Count)
            {
                /* If call is in progress, do not allow to change the default softphone */
                if (false == m_hCallControlEventListener.IfAnyCallPresent())
                {
                    // Enabled exactly when the device supports vendor-defined usage, and left
                    // unchanged while a call is in progress.
                    m_hcmbDefaultSF.Enabled = l_boVendorDefinedUsageSupported;
                }
                // One-shot after 2000 ms. The callback posts WM_SHOW_DELAYED_WARING_MSG back to
                // the UI thread.
                m_hDelayedWarningMsgTimer.Change(2000, -1);
            }
            // HSU-MSOC
            int curMSOCInstalled = CCommonUtilities.isMSOCInstalled();
            // isMSOCInstalled returns 1 or 2 when installed. Every other value is treated as not
            // installed.
            if (curMSOCInstalled == 1 || curMSOCInstalled == 2)
            {
                // In the installed case, with a real headset listed, the call-control value is
                // reset, and the checkbox is enabled only for devices without vendor-defined
                // usage.
                if (1 < m_hlstDisplayedHS.Count)
                {
                    m_hCallControlEventListener.ResetDisableCallControlCheckBoxVal();
                    // The byte is 1 when vendor-defined usage is not supported, so the checkbox is
                    // enabled only for such devices. A supported device gives 0 and disables it.
                    byte isSuported = ((l_boVendorDefinedUsageSupported == false) ? (byte)1 : (byte)0);
                    this.m_hchkBoxCallControlForMSOC.Enabled = (isSuported != 0);

                    /* If call is in progress, do not allow to change the default softphone */
                    if (false == m_hCallControlEventListener.IfAnyCallPresent())
                    {
                        m_hcmbDefaultSF.Enabled = l_boVendorDefinedUsageSupported;
                    }
                }
            }

            // IndexOf returns -1 when the name is not in the combo, and -1 clears the selection.
            m_hcmbUseHeadset.SelectedIndex = m_hcmbUseHeadset.Items.IndexOf(f_hConnectedHS.m_hStrHSName);

            // With vendor-defined usage the call-control checkbox is forced unchecked and
            // disabled. The default-softphone combo is enabled only while no call is in progress.
            if (l_boVendorDefinedUsageSupported)
            {
                // Support is true here, so both bytes come out as 0 and the checkbox ends
                // unchecked and disabled.
                byte isChecked = ((l_boVendorDefinedUsageSupported == false) ? (byte)1 : (byte)0);
                this.m_hchkBoxCallControlForMSOC.Checked = (isChecked != 0);

                byte isSuported = ((l_boVendorDefinedUsageSupported == false) ? (byte)1 : (byte)0);
                this.m_hchkBoxCallControlForMSOC.Enabled = (isSuported != 0);

                /* If call is in progress, do not allow to change the default softphone */
                if (false == m_hCallControlEventListener.IfAnyCallPresent())
                {
                    m_hcmbDefaultSF.Enabled = l_boVendorDefinedUsageSupported;
                }
            }
            else if (0 < m_hcmbUseHeadset.SelectedIndex)
            {
                this.m_hchkBoxCallControlForMSOC.Enabled = true;
                m_hCallControlEventListener.ResetDisableCallControlCheckBoxVal();
                m_hcmbDefaultSF.Enabled = false;
            }

            // The model text is spread over m_hlblModelName and m_hlblModelNameCntd inside their
            // shared parent.
            CUIDisplayUtilities.adjustTextOn2Labels(f_hConnectedHS.m_hStrModel, m_hlblModelName, m_hlblModelNameCntd, m_hlblModelName.Parent);

            CUIDisplayUtilities.adjustTextOn2Labels(f_hConnectedHS.m_hStrHSName, m_hlblConnectedName, m_hLblConnectedNameCntd, m_hlblConnectedName.Parent);   /// to remove vertical scroll bar
            // Filled from the string table rather than from the headset object.
            m_hlblManufacturerName.Text = frmStringRes.getFormStringLiteral("MANUFACTURE_NAME_HS_STR", m_hStrCurrentLanguage);
            // Read later by manageUIAccess and WndProc for the delete-button state, and disposed
            // in cleanupResources.
            m_hSelectedHS = f_hConnectedHS;
            // The model decides the image shown in m_hlblInUseHeadset.
            loadHeadsetImage(f_hConnectedHS.m_hStrModel, m_hlblInUseHeadset);
            // Recomputes the combo selection, the call-control state and the delete button from
            // the listener's connected headset, not from the argument.
            organizeDefaultHSDisplay();

            adjustUIAsPerVendorDefinedUsage(m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported());

            byte isLyncRunning = (((CCommonUtilities.isProcessRunning("lync") || CCommonUtilities.isProcessRunning("communicator")) == true) ? (byte)1 : (byte)0);
            updateLyncStatus((isLyncRunning != 0));

            // Posts a refresh of the softphone labels rather than drawing them inline.
            UpdateUISoftphonesList();

        }

        /// <summary>
        /// A new value raises CheckedChanged, and that handler enables Apply.
        /// </summary>
        public void displayAppLaunchOption(bool f_boAppLaunchOption)
        {
            this.m_hchkBoxLaunchApp.Checked = f_boAppLaunchOption;
        }

        /// <summary>
        /// Supported here means the option is locked: true disables the checkbox, and false leaves
        /// it as it was.
        /// </summary>
        public void showLaunchOptionAsPerConfig(bool f_boSupported)
        {
            if (true == f_boSupported)
            {
                byte isEnabled = ((f_boSupported == true) ? (byte)0 : (byte)1);
                // When f_boSupported is true the byte is 0, so Enabled becomes false.
                this.m_hchkBoxLaunchApp.Enabled = (isEnabled != 0);
            }
        }

        /// <summary>
        /// Applies the same locking rule as showLaunchOptionAsPerConfig, here to the call-control
        /// checkbox.
        /// </summary>
        public void showCallControlOptionAsPerConfig(bool f_boSupported)
        {
            if (true == f_boSupported)
            {
                byte isEnabled = ((f_boSupported == true) ? (byte)0 : (byte)1);
                this.m_hchkBoxCallControlForMSOC.Enabled = (isEnabled != 0);
            }
        }

        /// <summary>
        /// Applies the same locking rule to the Language menu item, and through it to every
        /// language choice under it.
        /// </summary>
        public void showLanguageOptionAsPerConfig(bool f_boSupported)
        {
            if (true == f_boSupported)
            {
                byte isEnabled = ((f_boSupported == true) ? (byte)0 : (byte)1);
                this.m_htlStrpMnuItmLanguage.Enabled = (isEnabled != 0);
            }
        }

        /// <summary>
        /// Handles the private messages before base.WndProc. base.WndProc still runs for every
        /// message, handled ones included.
        /// </summary>
        protected override void WndProc(ref Message f_mMsg)
        {
            CHeadsetInfo l_hConnectedHS = null;
            IDictionary<string, object> l_hlstChanges = null;
            string l_hStrSelectedSF = null;
            CSoftphoneInfo l_hSoftphoneInfo = null;
            bool l_boVendorDefinedUsageSupported;
            bool l_boOtherSFSelected;
            bool l_boNoSFSelected;
            bool l_boAllowAccess;
            int l_nIndex;
            uint l_nPowerEvent;

            // The message id is cast to uint so that the uint constants can serve as case labels.
            switch ((uint)f_mMsg.Msg)
            {
                case PelteZaMessages.WM_UPD_HS_IMAGE_FILE:
                    // Passes the model kept in m_hStrHSModel, not anything carried in the message.
                    m_hCallControlEventListener.updateHSImageFile(m_hStrHSModel);
                    break;

                case PelteZaMessages.WM_POWERBROADCAST:
                    // For WM_POWERBROADCAST the event code is in wParam.
                    l_nPowerEvent = (uint)f_mMsg.WParam.ToInt32();
                    // Both the query and the suspend notice run this branch. Each one records the
                    // slot that is selected at that moment.
                    if (PelteZaMessages.PBT_APMQUERYSUSPEND == l_nPowerEvent || PelteZaMessages.PBT_APMSUSPEND == l_nPowerEvent)
                    {
                        // Index 0 or no selection means no chosen headset. The message then
                        // returns without reaching base.WndProc.
                        if (0 >= m_hcmbUseHeadset.SelectedIndex)
                        {
                            return;
                        }
                        // Remembers the chosen headset across the suspend, so it can be reapplied
                        // on resume.
                        m_hDefHSWhenSuspend = m_hlstDisplayedHS[m_hcmbUseHeadset.SelectedIndex];
                        if (null != m_hDefHSWhenSuspend)
                        {
                            // The default headset is disconnected before the system suspends.
                            m_hCallControlEventListener.disconnectDefaultHS();
                            writeToLogFile("BririRel::frmCallControlAppUI::WndProc", String.Format("Event to Suspend Def HS = {0}", m_hDefHSWhenSuspend.m_hStrHSName));
                        }
                        else
                        {
                            writeToLogFile("BririRel::frmCallControlAppUI::WndProc", "Event to Suspend - No Headset set.");
                        }
                    }
                    else if (PelteZaMessages.PBT_APMRESUMESUSPEND == l_nPowerEvent)
                    {
                        // A headset that is no longer valid is not reapplied, and it stays
                        // recorded for the next resume.
                        if ((null == m_hDefHSWhenSuspend) || (false == CCommonUtilities.isValidHeadset(m_hDefHSWhenSuspend)))
                        {
                            writeToLogFile("BririRel::frmCallControlAppUI::WndProc", "Def HS not set");
                        }
                        else
                        {
                            writeToLogFile("BririRel::frmCallControlAppUI::WndProc", String.Format("Event to Resume Start Def HS = {0}", m_hDefHSWhenSuspend.m_hStrHSName));
                            l_hlstChanges = new Dictionary<string, object>();
                            // This is the same key checkUIChanges uses for a newly chosen default
                            // headset.
                            l_hlstChanges.Add(ZaldaLin.CAppPDSDataStrings.XMLTAG_LAST_HEADSET, m_hDefHSWhenSuspend);
                            l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported();
                            // Usage page 0 is used when the remembered default softphone is one of
                            // the two ids compared here, and 1 for anything else.
                            if (m_hStrDefaultSF == CHeadSetupStrings.SF_MS_LYNC_ID || m_hStrDefaultSF == CHeadSetupStrings.SF_MS_SFB_ID)
                            {
                                m_hCallControlEventListener.setPrimaryUsagePageforHeadset(0);
                            }
                            else
                            {
                                m_hCallControlEventListener.setPrimaryUsagePageforHeadset(1);
                            }
                            // Apply passes true as the second argument, but the resume path passes
                            // false.
                            m_hCallControlEventListener.applyUIChanges(l_hlstChanges, false);
                            // Cleared after use, so a later resume without a new suspend does
                            // nothing.
                            m_hDefHSWhenSuspend = null;
                        }
                    }
                    break;

                case PelteZaMessages.WM_MANAGE_UI_COMPONENTS:
                    l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported();
                    // Only an lParam of exactly 1 grants access. Any other value locks the
                    // controls.
                    l_boAllowAccess = (1 == f_mMsg.LParam.ToInt32());
                    // The headset combo follows the access flag on every device.
                    m_hcmbUseHeadset.Enabled = l_boAllowAccess;
                    // The default-softphone combo follows access only when the device supports
                    // vendor-defined usage.
                    if (l_boVendorDefinedUsageSupported)
                    {
                        m_hcmbDefaultSF.Enabled = l_boAllowAccess;
                    }
                    if (l_boAllowAccess)
                    {
                        // With access granted, the delete button is recomputed for the selected
                        // headset rather than simply enabled.
                        manageDeleteBtnState(m_hSelectedHS);
                    }
                    else
                    {
                        setDeleteBtnState(l_boAllowAccess);
                    }
                    break;

                // Rebuilds the default-softphone combo, then redraws the default-softphone label
                // for whatever is selected.
                case PelteZaMessages.WM_UPD_UI_AS_PER_LAYSFSTATUS:
                    fillDefaultSFComboBox();
                    // Nothing is selected in an empty combo, so SelectedItem below is null and
                    // none of the branches match.
                    if (0 < m_hcmbDefaultSF.Items.Count)
                    {
                        // Reselects the stored default, or the no-softphone entry when the default
                        // is missing.
                        selectDefaultSFInComboBox();
                    }

                    // A null SelectedItem casts to a null string, which matches none of the
                    // comparisons below.
                    l_hStrSelectedSF = (string)m_hcmbDefaultSF.SelectedItem;
                    l_boOtherSFSelected = false;
                    l_boNoSFSelected = false;
                    // This test and the next one use case-sensitive string equality, but the
                    // lookup further down ignores case.
                    if (l_hStrSelectedSF == CSoftPhoneStrings.OTHER_SF_DISPLAY_STR)
                    {
                        l_hSoftphoneInfo = new CSoftphoneInfo(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR);
                        // The Other entry is drawn with its display string as the name and an
                        // empty second value, and always as logged in.
                        l_hSoftphoneInfo.setSoftphoneDetails(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR, "");
                        // Dispose on the wrapper only drops its references. The shared static
                        // labels stay on the form, so m_hDefaultSF can still read the name through
                        // getSFName.
                        using (CSoftphoneDisplay l_hDefaultSFDisplay = new CSoftphoneDisplay(this, true))
                        {
                            m_hDefaultSF = l_hDefaultSFDisplay;
                            l_hDefaultSFDisplay.setLocationSizeOfDefaultSFLabel(0, m_hlblInstalledSPs.Top - m_hpnlBorderDefaultSP.Top + m_hlblDefaultSP.Height, m_hgrpBxSoftPhones.Left);
                            l_hDefaultSFDisplay.displayForThisDefaultSF(l_hSoftphoneInfo, true);
                            l_boOtherSFSelected = true;
                        }
                    }
                    if (l_hStrSelectedSF == CHeadSetupStrings.NO_SF_SELECTED_ID)
                    {
                        l_hSoftphoneInfo = new CSoftphoneInfo(CHeadSetupStrings.NO_SF_SELECTED_ID);
                        // The no-softphone entry is drawn with both values empty, as logged in.
                        l_hSoftphoneInfo.setSoftphoneDetails("", "");
                        using (CSoftphoneDisplay l_hDefaultSFDisplay = new CSoftphoneDisplay(this, true))
                        {
                            m_hDefaultSF = l_hDefaultSFDisplay;
                            l_hDefaultSFDisplay.setLocationSizeOfDefaultSFLabel(0, m_hlblInstalledSPs.Top - m_hpnlBorderDefaultSP.Top + m_hlblDefaultSP.Height, m_hgrpBxSoftPhones.Left);
                            l_hDefaultSFDisplay.displayForThisDefaultSF(l_hSoftphoneInfo, true);
                            l_boNoSFSelected = true;
                        }
                    }
                    // Neither special entry matched, so the row is looked up by name, ignoring
                    // case. Only the first match is drawn.
                    if (!l_boOtherSFSelected && !l_boNoSFSelected)
                    {
                        foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                        {
                            if (0 == string.Compare(l_hSF.m_hStrSoftphoneName, l_hStrSelectedSF, true))
                            {
                                using (CSoftphoneDisplay l_hDefaultSFDisplay = new CSoftphoneDisplay(this, true))
                                {
                                    m_hDefaultSF = l_hDefaultSFDisplay;
                                    l_hDefaultSFDisplay.setLocationSizeOfDefaultSFLabel(0, m_hlblInstalledSPs.Top - m_hpnlBorderDefaultSP.Top + m_hlblDefaultSP.Height, m_hgrpBxSoftPhones.Left);
                                    // The row's own logged-in flag decides how the default label
                                    // is drawn.
                                    l_hDefaultSFDisplay.displayForThisDefaultSF(l_hSF, l_hSF.m_hboIsLoggedIn);
                                }
                                break;
                            }
                        }
                    }
                    // Asks the listener to refresh the status tab after the default label has been
                    // redrawn.
                    m_hCallControlEventListener.updateUIStatusTab();
                    break;

                case PelteZaMessages.WM_HS_INSTALLATION_STATUS:
                    // The listener's list is refreshed first, so the combo is rebuilt from fresh
                    // data.
                    m_hCallControlEventListener.refreshInstalledSFList();
                    fillDefaultSFComboBox();
                    // fillDefaultSFComboBox always adds the no-softphone entry, so the combo has
                    // at least one item when this selection runs.
                    selectDefaultSFInComboBox();
                    break;

                case PelteZaMessages.WM_SHOW_DELAYED_WARING_MSG:
                    // Posted by the timer callback about 2000 ms after a headset was shown. The
                    // state is therefore read again here rather than taken from when the timer was
                    // armed.
                    l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported();
                    l_hConnectedHS = m_hCallControlEventListener.getConnectedHeadset();
                    m_hWarnLabel1.Visible = !l_boVendorDefinedUsageSupported;
                    m_hWarnLabel2.Visible = !l_boVendorDefinedUsageSupported;
                    m_hWarnLabel3.Visible = !l_boVendorDefinedUsageSupported;
                    // The balloon also needs a headset that is still connected when the message
                    // arrives.
                    if (!l_boVendorDefinedUsageSupported && (null != l_hConnectedHS))
                    {
                        m_hCallControlEventListener.showWarningMsgBalloonPopUp();
                    }
                    break;

                case PelteZaMessages.WM_UPD_LYNC_STATUS_INFO:
                    // Sent synchronously by updateLyncStatus. The list change happens now, but the
                    // redraw is posted and runs after this message returns.
                    m_hCallControlEventListener.addLyncToList();
                    UpdateUISoftphonesList();
                    break;

                case PelteZaMessages.WM_UPD_LYNC_STATUS_FALSE:
                    // Works like the Lync-info case, but removes the entry.
                    m_hCallControlEventListener.removeLyncFromList();
                    UpdateUISoftphonesList();
                    break;

                case PelteZaMessages.WM_INVALIDATE_SFUI_FOR_VENDORDEFINED_USAGE:
                    // Sent from the InvalidOperationException handler in
                    // adjustUIAsPerVendorDefinedUsage. It always lays out the supported variant.
                    adjustUIAsPerVendorDefinedUsage(true);
                    // Clears the flag once the deferred layout has run, so a later failure can
                    // queue it again.
                    _iCrossThreadOperation &= ~_CrossThreadOperation.adjustUIAsPerVendorDefinedUsage;
                    break;

                case PelteZaMessages.WM_UPD_SFUI_AS_PER_VENDORDEFINED_USAGE:
                    // wParam non-zero means vendor-defined usage is supported.
                    l_boVendorDefinedUsageSupported = (0 != f_mMsg.WParam.ToInt32());
                    writeToLogFile("BririRel::frmCallControlAppUI::WndProc", "Start");
                    writeToLogFile("BririRel::frmCallControlAppUI::WndProc", "Vendor Defined Usage Supported : " + l_boVendorDefinedUsageSupported.ToString());
                    // Each control is checked for null before use, as in
                    // adjustUIAsPerVendorDefinedUsage.
                    if (null != m_hlblDefaultSP)
                    {
                        this.m_hlblDefaultSP.Visible = l_boVendorDefinedUsageSupported;
                    }
                    if (null != m_hpnlBorderDefaultSP)
                    {
                        this.m_hpnlBorderDefaultSP.Visible = l_boVendorDefinedUsageSupported;
                    }
                    if (null != m_hlblInstalledSPs)
                    {
                        this.m_hlblInstalledSPs.Visible = l_boVendorDefinedUsageSupported;
                    }
                    if (null != m_hpnlBorderInstSPs)
                    {
                        this.m_hpnlBorderInstSPs.Visible = l_boVendorDefinedUsageSupported;
                    }
                    // The same positions as adjustUIAsPerVendorDefinedUsage. The supported layout
                    // moves the list down to 87 to leave room for the default-softphone block.
                    if (l_boVendorDefinedUsageSupported)
                    {
                        if (null != m_hScrlCtrlSFLabels)
                        {
                            // Both layouts share a bottom edge: 87 + 147 = 234 and 15 + 219 = 234.
                            // When the default block is hidden, the list only grows upward by 72
                            // px.
                            this.m_hScrlCtrlSFLabels.Location = new System.Drawing.Point(4, 87);
                            this.m_hScrlCtrlSFLabels.Size = new System.Drawing.Size(216, 147);
                        }
                        if (null != m_hlblSoftphoneIcon1)
                        {
                            // The designer labels sit 22 px higher in this layout, at 8 and 41
                            // instead of 30 and 63. Both layouts keep 33 px between rows.
                            this.m_hlblSoftphoneIcon1.Location = new System.Drawing.Point(13, 8);
                        }
                        if (null != m_hlblSoftphoneName1)
                        {
                            this.m_hlblSoftphoneName1.Location = new System.Drawing.Point(44, 8);
                        }
                        if (null != m_hlblSoftphoneIcon2)
                        {
                            this.m_hlblSoftphoneIcon2.Location = new System.Drawing.Point(13, 41);
                        }
                        if (null != m_hlblSoftphoneName2)
                        {
                            this.m_hlblSoftphoneName2.Location = new System.Drawing.Point(44, 41);
                        }
                    }
                    else
                    {
                        if (null != m_hScrlCtrlSFLabels)
                        {
                            this.m_hScrlCtrlSFLabels.Location = new System.Drawing.Point(4, 15);
                            this.m_hScrlCtrlSFLabels.Size = new System.Drawing.Size(216, 219);
                        }
                        if (null != m_hlblSoftphoneIcon1)
                        {
                            this.m_hlblSoftphoneIcon1.Location = new System.Drawing.Point(13, 30);
                        }
                        if (null != m_hlblSoftphoneName1)
                        {
                            this.m_hlblSoftphoneName1.Location = new System.Drawing.Point(44, 30);
                        }
                        if (null != m_hlblSoftphoneIcon2)
                        {
                            this.m_hlblSoftphoneIcon2.Location = new System.Drawing.Point(16, 63);
                        }
                        if (null != m_hlblSoftphoneName2)
                        {
                            this.m_hlblSoftphoneName2.Location = new System.Drawing.Point(44, 63);
                        }
                        // Only the unsupported layout redraws the list here.
                        displayAvailableSoftphonesList(m_hlstSoftphoneDetails, true);
                    }
                    writeToLogFile("BririRel::frmCallControlAppUI::WndProc", "End");
                    break;

                case PelteZaMessages.WM_UPD_SFNAMELABELS:
                    // Sent from the InvalidOperationException handler in UpdateUISoftphonesList.
                    // The same method then runs again on the window's own thread and posts the
                    // redraw.
                    UpdateUISoftphonesList();
                    _iCrossThreadOperation &= ~_CrossThreadOperation.adjustUIAsPerVendorDefinedUsage;
                    break;

                case PelteZaMessages.WM_HS_RUN_CONFIG_SILENT_MODE:
                    // Posted by notifyDefaultHSChanged, so the listener changes the default
                    // headset on the window's own thread.
                    m_hCallControlEventListener.changeDefaultHeadset();
                    break;

                default:
                    // The exit message id is registered at run time, so it cannot be a case label
                    // and is compared here instead.
                    if (m_nHSUExitMsg == f_mMsg.Msg)
                    {
                        if (components != null)
                        {
                            // Disposing the designer container also disposes the tray icon, the
                            // menu and the image lists created with it. The tray icon therefore
                            // goes away before the exit.
                            components.Dispose();
                        }
                        m_bFormExitEvent = true;
                        // Exit raises FormClosing, which now lets the close through because of the
                        // flag.
                        Application.Exit();
                    }
                    // Setting the exit flag before Close stops FormClosing from turning the close
                    // into a hide.
                    if (PelteZaMessages.WM_EXIT_APPLICATION == (uint)f_mMsg.Msg)
                    {
                        if (components != null)
                        {
                            components.Dispose();
                        }
                        m_bFormExitEvent = true;
                        Close();
                    }
                    break;
            }

            base.WndProc(ref f_mMsg);
        }

        /// <summary>
        /// Lists logged-in or installed softphones, then other softphones not already present by
        /// name. The no-softphone entry always comes last.
        /// </summary>
        private void fillDefaultSFComboBox()
        {
            // Cleared first because this method runs again on every status or installation update.
            m_hcmbDefaultSF.Items.Clear();
            // The field is refreshed too, so later name lookups use the same list the combo was
            // built from.
            m_hlstSoftphoneDetails = m_hCallControlEventListener.getSoftphoneDetailsList();
            foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
            {
                // Softphones that are neither logged in nor installed are left out.
                if (l_hSF.m_hboIsLoggedIn || l_hSF.m_hboIsInstalled)
                {
                    m_hcmbDefaultSF.Items.Add(l_hSF.m_hStrSoftphoneName);
                }
            }
            m_hlstOtherSoftphoneList = m_hCallControlEventListener.getOtherSoftphonesList();
            foreach (CSoftphoneInfo l_hOtherSF in m_hlstOtherSoftphoneList)
            {
                // Contains compares strings exactly and by case. With "A" already listed, another
                // softphone named "A" is skipped, but one named "a" is added.
                if (!m_hcmbDefaultSF.Items.Contains(l_hOtherSF.m_hStrSFName))
                {
                    m_hcmbDefaultSF.Items.Add(l_hOtherSF.m_hStrSFName);
                }
            }
            // The no-softphone entry is always added last, after all other names.
            m_hcmbDefaultSF.Items.Add(CHeadSetupStrings.NO_SF_SELECTED_ID);
        }

        /// <summary>
        /// Selects the stored default if it is listed, otherwise the no-softphone entry. If neither
        /// is found, it falls back to index 0.
        /// </summary>
        private void selectDefaultSFInComboBox()
        {
            int l_nIndex;

            // Contains and FindStringExact can disagree on case, because FindStringExact ignores
            // case. A -1 result is handled below.
            if (m_hcmbDefaultSF.Items.Contains(m_hStrDefaultSF))
            {
                l_nIndex = m_hcmbDefaultSF.FindStringExact(m_hStrDefaultSF);
            }
            else
            {
                l_nIndex = m_hcmbDefaultSF.FindStringExact(CHeadSetupStrings.NO_SF_SELECTED_ID);
            }
            // Setting SelectedIndex raises SelectedIndexChanged. That handler may enable Apply or
            // jump back to the stored default.
            m_hcmbDefaultSF.SelectedIndex = (0 <= l_nIndex) ? l_nIndex : 0;
        }

        private void initializeVariables()
        {
            writeToLogFile("BririRel::frmCallControlAppUI::initializeVariables", "Start");

            m_boBTNotSupported = false;
            // Fresh, empty lists. displayPairedHeadsetsList, organizeDefaultHSDisplay and WndProc
            // index into these without null checks.
            m_hlstDisplayedHS = new List<CHeadsetInfo>();
            m_hDefHSWhenSuspend = null;
            m_boAudioMode = false;
            m_hlstSFDisplayList = new List<CSoftphoneDisplay>();
            m_hlstInstalledSoftphonesList = null;
            m_hlstOtherSoftphoneList = null;

            // Menu check marks follow the stored language. Any value not matched below falls back
            // to English.
            m_hStrCurrentLanguage = getCurrentLanguage();
            // string.Compare is case-sensitive here, so the stored value must match the language
            // constant exactly.
            if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.SWEDISH_LANGUAGE))
            {
                m_htlStrpMnuItmSwedish.Checked = true;
                m_htlStrpMnuItmSwedish.CheckState = CheckState.Checked;
                // Remembered so that makeSettingsForChangedLanguage can uncheck this item when
                // another language is picked.
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmSwedish;
            }
            else if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.SPANISH_LANGUAGE))
            {
                m_htlStrpMnuItmSpanish.Checked = true;
                m_htlStrpMnuItmSpanish.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmSpanish;
            }
            else if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.GERMAN_LANGUAGE))
            {
                m_htlStrpMnuItmGerman.Checked = true;
                m_htlStrpMnuItmGerman.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmGerman;
            }
            else if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.DANISH_LANGUAGE))
            {
                m_htlStrpMnuItmDanish.Checked = true;
                m_htlStrpMnuItmDanish.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmDanish;
            }
            else if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.DUTCH_LANGUAGE))
            {
                m_htlStrpMnuItmDutch.Checked = true;
                m_htlStrpMnuItmDutch.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmDutch;
            }
            else if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.FRENCH_LANGUAGE))
            {
                m_htlStrpMnuItmFrench.Checked = true;
                m_htlStrpMnuItmFrench.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmFrench;
            }
            else if (0 == string.Compare(m_hStrCurrentLanguage, CAppLanguages.ITALIAN_LANGUAGE))
            {
                m_htlStrpMnuItmItalian.Checked = true;
                m_htlStrpMnuItmItalian.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmItalian;
            }
            else
            {
                m_htlStrpMnuItmEnglish.Checked = true;
                m_htlStrpMnuItmEnglish.CheckState = CheckState.Checked;
                m_htlStrpMnuItmLastSelection = m_htlStrpMnuItmEnglish;
            }

            // Starts false, so a plain close hides the window.
            m_bFormExitEvent = false;
            m_hSelectedHS = null;
            m_boDontShowUI = false;
            m_hStrHSModel = "";

            writeToLogFile("BririRel::frmCallControlAppUI::initializeVariables", "End");
        }

        /// <summary>
        /// Closing only hides the form to the tray. It always reopens on the status tab, and
        /// settings are refreshed from the listener.
        /// </summary>
        private void handleHide()
        {
            writeToLogFile("BririRel::frmCallControlAppUI::handleHide", "Start");
            m_htabCtrlPelteZa.SelectedTab = this.m_htabPgStatus;  //  now will always be reopened in status window.
            // The window is taken off the taskbar as well as hidden, so only the tray icon
            // remains.
            this.ShowInTaskbar = false;
            this.Hide();
            // The listener refreshes the settings shown on the form after the window is hidden.
            m_hCallControlEventListener.refreshSettingsOnUI();
            writeToLogFile("BririRel::frmCallControlAppUI::handleHide", "End");
        }

        private void handleShow()
        {
            writeToLogFile("BririRel::frmCallControlAppUI::handleShow", "Start");
            m_htabCtrlPelteZa.SelectedTab = this.m_htabPgStatus;  //  now will always be reopened in status window.
            // The designer starts the form minimized and off the taskbar, so both are reset before
            // showing.
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
            // Toggling TopMost around Show brings the window above others without leaving it
            // pinned on top.
            TopMost = true;
            this.Show();
            TopMost = false;
            writeToLogFile("BririRel::frmCallControlAppUI::handleShow", "End");
        }

        private int handleMessageBox(string f_hStrMessage, MessageBoxButtons f_eMsgBoxType, MessageBoxIcon f_eMsgBoxIcon)
        {
            int nRetValue;
            string l_hStrTitle = null;

            l_hStrTitle = frmStringRes.getFormStringLiteral("MESSAGEBOX_TITLE_STR", m_hStrCurrentLanguage);
            // The result of getUITitleString is used even when it is empty, which the constructor
            // does not do.
            l_hStrTitle = CCommonUtilities.getUITitleString(l_hStrTitle);

            // Modal: the calling thread waits here until the user closes the box.
            DialogResult l_hResult = MessageBox.Show(f_hStrMessage, l_hStrTitle, f_eMsgBoxType, f_eMsgBoxIcon);

            // Maps DialogResult to the codes callers compare: Yes 2, No 3, Cancel 4, anything else
            // 1.
            if (DialogResult.Yes == l_hResult) { nRetValue = 2; }
            else if (DialogResult.No == l_hResult) { nRetValue = 3; }
            else if (DialogResult.Cancel == l_hResult) { nRetValue = 4; }
            else { nRetValue = 1; }

            writeToLogFile("BririRel::frmCallControlAppUI::handleMessageBox", "End");

            return nRetValue;
        }

        /// <summary>
        /// Collects the settings that differ from the stored ones into a key-to-value map for
        /// applyUIChanges. It also writes the default headset to PDS and updates control states as
        /// it goes.
        /// </summary>
        private IDictionary<string, object> checkUIChanges()
        {
            IDictionary<string, object> l_hlstChanges = null;
            bool l_boVendorDefinedUsageSupported;
            bool l_boAppLaunchOption;
            int nIndex;
            CHeadsetInfo l_hHSInfo, l_hSelectedHS, l_hNewDefaultHS;
            string l_hStrLanguage = null;
            l_hSelectedHS = null;
            l_hHSInfo = null;
            l_hNewDefaultHS = null;

            l_hlstChanges = new Dictionary<string, object>();

            l_hStrLanguage = getCurrentLanguage();
            // m_hStrCurrentLanguage already holds the newly picked language, while
            // getCurrentLanguage still returns the stored one.
            if (0 != String.Compare(l_hStrLanguage, m_hStrCurrentLanguage))
            {
                writeToLogFile("BririRel::frmCallControlAppUI::checkUIChanges", "checkUIChanges - Change in language");
                l_hlstChanges.Add(ZaldaLin.CAppPDSDataStrings.XMLTAG_LANGUAGE_USED, m_hStrCurrentLanguage);
            }

            l_hSelectedHS = m_hCallControlEventListener.getConnectedHeadset();
            // isHeadsetInThisList returns the connected headset's slot, or a negative number when
            // it is not listed.
            nIndex = CCommonUtilities.isHeadsetInThisList(l_hSelectedHS, m_hlstDisplayedHS);
            l_hHSInfo = null;
            // A new default is recorded only when a real headset, slot above 0, is selected and it
            // differs from the connected one's slot.
            if (1 < m_hlstDisplayedHS.Count && 0 < m_hcmbUseHeadset.SelectedIndex && nIndex != m_hcmbUseHeadset.SelectedIndex)
            {
                // Last Headset Name
                nIndex = m_hcmbUseHeadset.SelectedIndex;
                l_hNewDefaultHS = m_hlstDisplayedHS[nIndex];
                l_hlstChanges.Add(ZaldaLin.CAppPDSDataStrings.XMLTAG_LAST_HEADSET, l_hNewDefaultHS);
                m_hSelectedHS = l_hNewDefaultHS;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, which
                // fires only for user choices. The selection handler therefore does not run again.
                m_hcmbUseHeadset.SelectedIndex = nIndex;
                if (null != m_hCallControlEventListener && null != m_hSelectedHS)
                {
                    // The default headset is written to PDS here, before Apply hands the change
                    // map to the listener.
                    m_hCallControlEventListener.setThisHeadsetAsDefaultInPDS(m_hSelectedHS.m_hStrUSBHSPath);
                }
            }
            else
            {
                // A connected headset that is not listed gives -1, which falls back to the
                // placeholder in slot 0.
                if (0 > nIndex)
                {
                    nIndex = 0;
                }
                // Drops a user pick of slot 0 and returns the combo to the connected headset's
                // slot.
                m_hcmbUseHeadset.SelectedIndex = nIndex;
                l_hHSInfo = m_hlstDisplayedHS[nIndex];
                if (null != m_hCallControlEventListener && null != l_hHSInfo)
                {
                    m_hCallControlEventListener.setThisHeadsetAsDefaultInPDS(l_hHSInfo.m_hStrUSBHSPath);
                }
            }

            l_boVendorDefinedUsageSupported = false;
            // Uses m_hSelectedHS, which the first branch has just set and the else branch leaves
            // unchanged.
            l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isThisDeviceVendorDefinedUsageSupported(m_hSelectedHS);
            if (true == l_boVendorDefinedUsageSupported)
            {
                byte isChecked = ((l_boVendorDefinedUsageSupported == false) ? (byte)1 : (byte)0);
                // Support is true here, so both bytes are 0 and the checkbox ends unchecked and
                // disabled.
                this.m_hchkBoxCallControlForMSOC.Checked = (isChecked != 0);

                byte isSuported = ((l_boVendorDefinedUsageSupported == false) ? (byte)1 : (byte)0);
                this.m_hchkBoxCallControlForMSOC.Enabled = (isSuported != 0);

                /* If call is in progress, do not allow to change the default softphone */
                if (false == m_hCallControlEventListener.IfAnyCallPresent())
                {
                    m_hcmbDefaultSF.Enabled = l_boVendorDefinedUsageSupported;
                }
            }
            else if (0 < m_hcmbUseHeadset.SelectedIndex)
            {
                this.m_hchkBoxCallControlForMSOC.Enabled = true;
                m_hcmbDefaultSF.Enabled = false;
            }
            // In the first branch l_hHSInfo is still null at this point.
            manageDeleteBtnState(l_hHSInfo);

            l_boAppLaunchOption = m_hCallControlEventListener.getAppLaunchOption();

            // Each stored option is compared with its control, and only a difference adds an
            // entry. The values are added boxed as objects.
            if (this.m_hchkBoxLaunchApp.Checked != l_boAppLaunchOption)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::checkUIChanges", "checkUIChanges - Auto launch");
                l_hlstChanges.Add(ZaldaLin.CAppPDSDataStrings.XMLTAG_START_UP_OPTION, this.m_hchkBoxLaunchApp.Checked);
            }

            if (m_hCallControlEventListener.getNotifyOfUpdateOption() != this.m_hchkBoxNotifyOnNewSoftware.Checked)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::checkUIChanges", "checkUIChanges - Notify option");
                l_hlstChanges.Add(ZaldaLin.CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE, this.m_hchkBoxNotifyOnNewSoftware.Checked);
            }

            // The MSOC call-control value is saved only while its group is shown and the device
            // lacks vendor-defined usage.
            if (this.m_hgrpBoxCallControlForMSOC.Visible && false == l_boVendorDefinedUsageSupported)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::checkUIChanges", "checkUIChanges - MSOC Call control");
                l_hlstChanges.Add(ZaldaLin.CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY, this.m_hchkBoxCallControlForMSOC.Checked);
            }
            // The map may be empty, in which case Apply only refreshes the display.
            return l_hlstChanges;
        }

        /// <summary>
        /// Reads a string from this form's resources in the current language. A missing or empty
        /// string gives an empty string.
        /// </summary>
        private string getFrmStringLiteral(string f_hStrLiteralId)
        {
            string l_hControlText;
            System.Globalization.CultureInfo l_hCurrentCulture;
            ComponentResourceManager l_hResources = null;
            l_hCurrentCulture = null;
            l_hControlText = null;


            // A new resource manager for this form's resources is created on every call.
            l_hResources = new ComponentResourceManager(typeof(frmCallControlAppUI));

            // The CultureInfo constructor throws for a name it does not know, so
            // m_hStrCurrentLanguage must hold a valid culture name.
            l_hCurrentCulture = new System.Globalization.CultureInfo(this.m_hStrCurrentLanguage);
            // Side effect: the calling thread's UI culture stays switched to the selected
            // language.
            Thread.CurrentThread.CurrentUICulture = l_hCurrentCulture;

            // Without a culture argument, GetString uses the UI culture set above. It falls back
            // to the neutral resources when that language has no entry.
            l_hControlText = l_hResources.GetString(f_hStrLiteralId);
            if ((null == l_hControlText) || (0 >= l_hControlText.Length))
            {
                l_hControlText = string.Empty;
            }

            return l_hControlText;
        }

        /// <summary>
        /// Reapplies every localized text after a language switch. The order matters at the end:
        /// the combo placeholder, the help file, then the layout of the notify checkbox.
        /// </summary>
        private void updateUIAsLanguage()
        {
            string l_hStrLocalizedMsg = null;

            // Each key is the control name plus the property name, the same keys the designer
            // resources use.
            this.m_htabPgStatus.Text = getFrmStringLiteral("m_htabPgStatus.Text");
            this.m_htabPgSettings.Text = getFrmStringLiteral("m_htabPgSettings.Text");
            this.m_htabPgUpdates.Text = getFrmStringLiteral("m_htabPgUpdates.Text");

            this.m_hgrpBxSoftPhones.Text = getFrmStringLiteral("m_hgrpBxSoftPhones.Text");
            this.m_hgrpBxInUseHeadset.Text = getFrmStringLiteral("m_hgrpBxInUseHeadset.Text");
            this.m_hgrpBxUseHeadset.Text = getFrmStringLiteral("m_hgrpBxUseHeadset.Text");
            this.m_hgrpBoxHSUUpdates.Text = getFrmStringLiteral("m_hgrpBoxHSUUpdates.Text");
            this.m_hgrpBoxManualUpdates.Text = getFrmStringLiteral("m_hgrpBoxManualUpdates.Text");
            this.m_hgrpBxInstalledSFs.Text = getFrmStringLiteral("m_hgrpBxInstalledSFs.Text");

            this.m_hbtnHelp.Text = getFrmStringLiteral("m_hbtnHelp.Text");
            this.m_hbtnApply.Text = getFrmStringLiteral("m_hbtnApply.Text");
            this.m_hbtnCancel.Text = getFrmStringLiteral("m_hbtnCancel.Text");
            this.m_hbtnOk.Text = getFrmStringLiteral("m_hbtnOk.Text");
            this.m_hbtnSoundSettings.Text = getFrmStringLiteral("m_hbtnSoundSettings.Text");
            this.m_hbtnCheckForUpdate.Text = getFrmStringLiteral("m_hbtnCheckForUpdate.Text");

            this.m_hlblManufacturer.Text = getFrmStringLiteral("m_hlblManufacturer.Text");
            this.m_hlblModel.Text = getFrmStringLiteral("m_hlblModel.Text");
            this.m_hlblConnected.Text = getFrmStringLiteral("m_hlblConnected.Text");

            l_hStrLocalizedMsg = "";
            // "$this.Text" is the designer resource key for the form's own title.
            l_hStrLocalizedMsg = getFrmStringLiteral("$this.Text");
            this.Text = l_hStrLocalizedMsg;
            // getUITitleString may rewrite the title. An empty result keeps the plain resource
            // title.
            l_hStrLocalizedMsg = CCommonUtilities.getUITitleString(this.Text);
            if (!string.IsNullOrEmpty(l_hStrLocalizedMsg))
            {
                this.Text = l_hStrLocalizedMsg;
            }

            this.m_hchkBoxLaunchApp.Text = getFrmStringLiteral("m_hchkBoxLaunchApp.Text");
            this.m_hchkBoxAlwaysAudio.Text = getFrmStringLiteral("m_hchkBoxAlwaysAudio.Text");
            this.m_hchkBoxCallControlForMSOC.Text = getFrmStringLiteral("m_hchkBoxCallControlForMSOC.Text");
            this.m_hchkBoxNotifyOnNewSoftware.Text = getFrmStringLiteral("m_hchkBoxNotifyOnNewSoftware.Text");

            this.m_htlStrpMenuItmAbout.Text = getFrmStringLiteral("m_htlStrpMenuItmAbout.Text");
            this.m_htlStrpMnuItmOpen.Text = getFrmStringLiteral("m_htlStrpMnuItmOpen.Text");
            this.m_htlStrpMnuItmHelp.Text = getFrmStringLiteral("m_htlStrpMnuItmHelp.Text");
            this.m_htlStrpMnuItmLanguage.Text = getFrmStringLiteral("m_htlStrpMnuItmLanguage.Text");
            this.m_htlStrpMenuItmAppUpdates.Text = getFrmStringLiteral("m_htlStrpMenuItmAppUpdates.Text");
            this.m_htlStrpMnuItmEnglish.Text = getFrmStringLiteral("m_htlStrpMnuItmEnglish.Text");
            this.m_htlStrpMnuItmSpanish.Text = getFrmStringLiteral("m_htlStrpMnuItmSpanish.Text");
            this.m_htlStrpMnuItmGerman.Text = getFrmStringLiteral("m_htlStrpMnuItmGerman.Text");
            this.m_htlStrpMnuItmDanish.Text = getFrmStringLiteral("m_htlStrpMnuItmDanish.Text");
            this.m_htlStrpMnuItmDutch.Text = getFrmStringLiteral("m_htlStrpMnuItmDutch.Text");
            this.m_htlStrpMnuItmItalian.Text = getFrmStringLiteral("m_htlStrpMnuItmItalian.Text");
            this.m_htlStrpMnuItmFrench.Text = getFrmStringLiteral("m_htlStrpMnuItmFrench.Text");
            this.m_htlStrpMnuItmSwedish.Text = getFrmStringLiteral("m_htlStrpMnuItmSwedish.Text");
            this.m_htlStrpMnuItmExit.Text = getFrmStringLiteral("m_htlStrpMnuItmExit.Text");
            this.m_htlStrpMnuItmAlwaysAudio.Text = getFrmStringLiteral("m_htlStrpMnuItmAlwaysAudio.Text");

            m_hnotifyIconSysTray.BalloonTipTitle = getFrmStringLiteral("m_hnotifyIconSysTray.BalloonTipTitle");
            // The tray tooltip text comes from the string table, not from this form's resources.
            m_hnotifyIconSysTray.Text = frmStringRes.getFormStringLiteral("ALDEZA_CALL_APPLICATION_NAME_STR", m_hStrCurrentLanguage);
            m_hnotifyIconSysTray.BalloonTipTitle = getFrmStringLiteral("m_hnotifyIconSysTray.BalloonTipTitle");

            this.m_hWarnLabel1.Text = getFrmStringLiteral("m_hWarnLabel1.Text");
            this.m_hWarnLabel2.Text = getFrmStringLiteral("m_hWarnLabel2.Text");
            this.m_hWarnLabel3.Text = getFrmStringLiteral("m_hWarnLabel3.Text");

            this.m_hlblDefaultSP.Text = getFrmStringLiteral("m_hlblDefaultSP.Text");
            this.m_hlblInstalledSPs.Text = getFrmStringLiteral("m_hlblInstalledSPs.Text");

            // Replaces the placeholder text in slot 0 of the headset combo. m_hlstDisplayedHS
            // needs no change.
            updateCmbValueAslang();

            // Copies the help file for the new language over the shortcut help file.
            updateHelpFileForThisLanguage(this.m_hStrCurrentLanguage);

            // Only a label that already shows text, which is the image-not-found message, is
            // replaced with the new language's version.
            if (!string.IsNullOrEmpty(this.m_hlblInUseHeadset.Text))
            {
                this.m_hlblInUseHeadset.Text = frmStringRes.getFormStringLiteral("HS_IMAGE_NOT_FOUND_STR", m_hStrCurrentLanguage);
            }

            /// Resize the GroupBox dynamically
            if (m_hgrpBoxHSUUpdates.Width <= m_hchkBoxNotifyOnNewSoftware.Left + m_hchkBoxNotifyOnNewSoftware.Width)
            {
                this.m_hchkBoxNotifyOnNewSoftware.AutoSize = false;
                // For a group 300 px wide with the checkbox at left 11 and 295 px wide, 306 is at
                // least 300. The box then stops auto-sizing and gets width 300 - 11 - 10 = 279 and
                // a two-line height of 45.
                m_hchkBoxNotifyOnNewSoftware.Width = m_hgrpBoxHSUUpdates.Width - m_hchkBoxNotifyOnNewSoftware.Left - 10;
                m_hchkBoxNotifyOnNewSoftware.Height = 45;   // 2 lines
                m_hchkBoxNotifyOnNewSoftware.Left = 11;
                m_hchkBoxNotifyOnNewSoftware.Top = 26;
            }
            else
            {
                // The text fits on one line, so the box is auto-sized again at top 36, 10 px lower
                // than in the two-line layout.
                this.m_hchkBoxNotifyOnNewSoftware.AutoSize = true;
                m_hchkBoxNotifyOnNewSoftware.Left = 11;
                m_hchkBoxNotifyOnNewSoftware.Top = 36;
                m_hchkBoxNotifyOnNewSoftware.Height = 20;   // 1 lines
            }
        }

        /// <summary>
        /// After logging the exception it unhooks itself before exiting, so an exception raised
        /// during shutdown does not re-enter this handler.
        /// </summary>
        private void threadExceptionHandler(object f_hoSender, ThreadExceptionEventArgs f_hThreadExceptionEventArg)
        {
            try
            {
                // If writing the exception data fails, the message of that second failure is shown
                // in a plain box.
                printExceptionData(f_hThreadExceptionEventArg.Exception);
            }
            catch (Exception l_hException)
            {
                MessageBox.Show(l_hException.Message);
            }
            Application.ThreadException -= m_hExceptionEventHandler;
            // The flag lets the close pass through FormClosing during the exit.
            m_bFormExitEvent = true;
            Application.Exit();
        }

        private string getCurrentLanguage()
        {
            string l_hStrLanguage = null;

            // English is the default if the listener leaves the value untouched.
            l_hStrLanguage = CAppLanguages.ENGLISH_LANGUAGE;
            // The listener overwrites the value through the ref argument.
            m_hCallControlEventListener.getCurrentLanguage(ref l_hStrLanguage);
            return l_hStrLanguage;
        }

        /// <summary>
        /// Inserts the placeholder in the new language at slot 0 and removes the old one, which
        /// moved to slot 1. On an empty combo it only adds the placeholder.
        /// </summary>
        private void updateCmbValueAslang()
        {
            int l_nItemCount = m_hcmbUseHeadset.Items.Count;
            if (0 <= l_nItemCount)
            {
                // For [Old, A, B], the insert gives [New, Old, A, B] and the removal at 1 leaves
                // [New, A, B], so every headset slot keeps its index.
                m_hcmbUseHeadset.Items.Insert(0, frmStringRes.getFormStringLiteral("DEFAULT_LIST_OPTION_STR", m_hStrCurrentLanguage));
                if (1 < m_hcmbUseHeadset.Items.Count)
                {
                    m_hcmbUseHeadset.Items.RemoveAt(1);
                }
            }
        }

        /// <summary>
        /// Selects the placeholder and blanks the headset details. Index 0 is then selected, so the
        /// first branch below always runs.
        /// </summary>
        private void showNoHeadsetConnected()
        {
            m_hcmbUseHeadset.SelectedIndex = 0;
            m_hlblConnectedName.Text = frmStringRes.getFormStringLiteral("NO_HEADSET_CONNECTED_NAME_STR", m_hStrCurrentLanguage);
            m_hLblConnectedNameCntd.Text = "";
            m_hlblManufacturerName.Text = "";
            m_hlblModelName.Text = "";
            m_hlblModelNameCntd.Text = "";
            // An empty model leaves no headset image.
            loadHeadsetImage("", m_hlblInUseHeadset);
            m_hSelectedHS = null;
            if (0 >= m_hcmbUseHeadset.SelectedIndex)
            {
                m_hchkBoxCallControlForMSOC.Enabled = false;
                m_hcmbDefaultSF.Enabled = false;
            }
            else
            {
                m_hchkBoxCallControlForMSOC.Enabled = true;
                m_hcmbDefaultSF.Enabled = true;
            }
            // Computes the delete-button state for no headset.
            manageDeleteBtnState(null);
        }

        /// <summary>
        /// Copies the help file for the chosen language over the shortcut help file, which is
        /// always the English file name. The copy happens only if both files exist.
        /// </summary>
        private void updateHelpFileForThisLanguage(string f_hStrLanguage)
        {
            string l_hStrShortcutHelpFile = null;
            string l_hStrHelpFile = null;
            Process[] l_hHelpProcesses = null;

            l_hStrShortcutHelpFile = "";
            // Any open help file is closed before the shortcut file is overwritten.
            closeHelpFile();

            l_hStrShortcutHelpFile = CCommonUtilities.getApplicationExecutablePath();
            // The shortcut file name always comes from the English string table, so it stays the
            // same whatever language is chosen.
            l_hStrShortcutHelpFile = l_hStrShortcutHelpFile + CHeadSetupStrings.HELP_FILE_REL_PATH_STRING + "\\" + frmStringRes.getFormStringLiteral("SHORTCUT_HELP_FILE_NAME_STR", CAppLanguages.ENGLISH_LANGUAGE);

            l_hHelpProcesses = Process.GetProcessesByName(l_hStrShortcutHelpFile);
            foreach (Process l_hProcess in l_hHelpProcesses)
            {
                try
                {
                    l_hProcess.Close();
                }
                catch (Exception l_hException)
                {
                    // A failure here is logged and the method returns before any copy.
                    writeToLogFile("BririRel::frmCallControlAppUI::updateHelpFileForThisLanguage", l_hException.Message);
                    return;
                }
            }

            l_hStrHelpFile = "";
            // The source file name comes from the string table in the current language.
            l_hStrHelpFile = CCommonUtilities.getApplicationExecutablePath() + CHeadSetupStrings.HELP_FILE_REL_PATH_STRING + "\\" + frmStringRes.getFormStringLiteral("HELP_FILE_NAME_STR", m_hStrCurrentLanguage);
            if (File.Exists(l_hStrHelpFile) && File.Exists(l_hStrShortcutHelpFile))
            {
                try
                {
                    // Overwrites the shortcut file. If the copy fails, the failure is logged and
                    // the old file stays.
                    File.Copy(l_hStrHelpFile, l_hStrShortcutHelpFile, true);
                }
                catch (Exception l_hException)
                {
                    writeToLogFile("BririRel::frmCallControlAppUI::updateHelpFileForThisLanguage", l_hException.Message);
                }
            }
        }

        /// <summary>
        /// Selects the connected headset in the combo. A headset that is attached but not listed
        /// replaces slot 1 in both the list and the combo.
        /// </summary>
        private void organizeDefaultHSDisplay()
        {
            int nIndex;
            int nPosition;
            bool l_boVendorDefinedUsageSupported;
            CHeadsetInfo l_hConnectedHS = null;
            CHeadsetInfo l_hAttachedHS = null;
            List<CHeadsetInfo> l_hlstAttachedHS = null;

            // Stays 0, the placeholder, when no valid headset is connected or when the connected
            // headset is found nowhere.
            nIndex = 0;
            l_hConnectedHS = m_hCallControlEventListener.getConnectedHeadset();
            if (CCommonUtilities.isValidHeadset(l_hConnectedHS))
            {
                nPosition = CCommonUtilities.isHeadsetInThisList(l_hConnectedHS, m_hlstDisplayedHS);
                // Position 0 is the placeholder slot, so only positions above 0 count as found.
                if (0 < nPosition)
                {
                    nIndex = nPosition;
                }
                else
                {
                    l_hlstAttachedHS = m_hCallControlEventListener.getListOfAttachedHeadsets();
                    nPosition = CCommonUtilities.isHeadsetInThisList(l_hConnectedHS, l_hlstAttachedHS);
                    if (0 < nPosition)
                    {
                        // With [P, A, B] displayed and an attached headset X that is not listed,
                        // the result is [P, X, B] with slot 1 selected.
                        nIndex = 1;
                        l_hAttachedHS = l_hlstAttachedHS[nPosition];
                        // Replacing rather than inserting keeps the combo size unchanged when slot
                        // 1 is already taken.
                        if (1 < m_hlstDisplayedHS.Count)
                        {
                            m_hlstDisplayedHS.RemoveAt(1);
                            m_hcmbUseHeadset.Items.RemoveAt(1);
                        }
                        m_hlstDisplayedHS.Insert(1, l_hAttachedHS);
                        m_hcmbUseHeadset.Items.Insert(1, l_hAttachedHS.m_hStrHSName);
                    }
                    else
                    {
                        // Not found anywhere: m_hSelectedHS is cleared and the placeholder stays
                        // selected.
                        m_hSelectedHS = null;
                    }
                }
            }

            // Index 0 selects the placeholder and leaves m_hSelectedHS unchanged.
            m_hcmbUseHeadset.SelectedIndex = nIndex;
            if (0 < nIndex)
            {
                m_hSelectedHS = m_hlstDisplayedHS[nIndex];
            }

            l_boVendorDefinedUsageSupported = false;
            // With the placeholder selected, this may ask about a null or earlier headset.
            l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isThisDeviceVendorDefinedUsageSupported(m_hSelectedHS);
            if (l_boVendorDefinedUsageSupported)
            {
                this.m_hchkBoxCallControlForMSOC.Checked = !l_boVendorDefinedUsageSupported;
                this.m_hchkBoxCallControlForMSOC.Enabled = !l_boVendorDefinedUsageSupported;

                /* If call is in progress, do not allow to change the default softphone */
                if (false == m_hCallControlEventListener.IfAnyCallPresent())
                {
                    m_hcmbDefaultSF.Enabled = l_boVendorDefinedUsageSupported;
                }
            }
            else if (0 < m_hcmbUseHeadset.SelectedIndex)
            {
                this.m_hchkBoxCallControlForMSOC.Enabled = true;
                m_hcmbDefaultSF.Enabled = false;
            }

            // nIndex is never negative here, so the delete button state is always recomputed.
            if (0 <= nIndex)
            {
                manageDeleteBtnState(m_hlstDisplayedHS[nIndex]);
            }
        }

        /// <summary>
        /// The delete button is allowed only for a valid, non-USB headset that is selected in a
        /// real slot and is not the connected one. When Bluetooth is unsupported, its state is left
        /// alone.
        /// </summary>
        private void manageDeleteBtnState(CHeadsetInfo f_hSelectedHS)
        {
            bool l_boDeleteBtnState;
            CHeadsetInfo l_hConnectedHS = null;

            if (m_boBTNotSupported) { return; }

            l_boDeleteBtnState = true;
            l_hConnectedHS = m_hCallControlEventListener.getConnectedHeadset();
            // Validity is tested first, so the later checks can safely read the headset's members.
            if (false == CCommonUtilities.isValidHeadset(f_hSelectedHS))
            {
                l_boDeleteBtnState = false;
            }
            else if (0 >= m_hcmbUseHeadset.SelectedIndex)
            {
                l_boDeleteBtnState = false;
            }
            else if (f_hSelectedHS.m_boIsUsb)
            {
                l_boDeleteBtnState = false;
            }
            else if (CCommonUtilities.isSameHeadset(f_hSelectedHS, l_hConnectedHS))
            {
                l_boDeleteBtnState = false;
            }
            setDeleteBtnState(l_boDeleteBtnState);
        }

        private void setDeleteBtnState(bool f_boDeleteBtnState)
        {
        }

        private void bringHiddenWindowToFront()
        {
            IntPtr l_hHandle = this.Handle;
            // Acts only when the window already has the visible style. A window hidden by
            // handleHide stays hidden.
            if (NativeMethods.IsWindowVisible(l_hHandle))
            {
                NativeMethods.ShowWindow(l_hHandle, NativeMethods.SW_SHOWNORMAL);
                this.BringToFront();
                TopMost = true;
                this.Show();
                TopMost = false;
            }
        }

        private void m_htlStrpMnuItmOpen_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMnuItmOpen_Click", "Start");
            // Shows the window normally unless the UI has been set not to show.
            if (false == m_boDontShowUI)
            {
                handleShow();
            }
            else
            {
                bringHiddenWindowToFront();
            }
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMnuItmOpen_Click", "End");
        }

        private void writeCloseReasonToLog(string f_hStrFuncnName, CloseReason f_eCloseReason)
        {
            // WindowsShutDown, and any reason not listed here, fall through to the default text.
            // The closing handlers log a shutdown themselves before calling this.
            switch (f_eCloseReason)
            {
                case CloseReason.None:
                    writeToLogFile(f_hStrFuncnName, "The cause of the closure was not defined or could not be determined.");
                    break;

                case CloseReason.MdiFormClosing:
                    writeToLogFile(f_hStrFuncnName, "The parent form of this multiple document interface (MDI) form is closing.");
                    break;

                case CloseReason.UserClosing:
                    writeToLogFile(f_hStrFuncnName, "The user is closing the form through the user interface (UI), for example by clicking the Close button on the form window, selecting Close from the window's control menu, or pressing ALT+F4. ");
                    break;

                case CloseReason.TaskManagerClosing:
                    writeToLogFile(f_hStrFuncnName, "The Microsoft Windows Task Manager is closing the application.");
                    break;

                case CloseReason.FormOwnerClosing:
                    writeToLogFile(f_hStrFuncnName, "The owner form is closing.");
                    break;

                case CloseReason.ApplicationExitCall:
                    writeToLogFile(f_hStrFuncnName, "The Exit method of the Application class was invoked.");
                    break;

                default:
                    writeToLogFile(f_hStrFuncnName, "Unknown Error. ");
                    break;
            }
        }

        private void frmCallControlAppUI_FormClosing(object f_hObjSender, FormClosingEventArgs f_eFormClosingEvtArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosing", "Start");
            // At Windows shutdown the close must go through. Otherwise the close is cancelled and
            // the form hidden, unless an exit was requested.
            if (CloseReason.WindowsShutDown == f_eFormClosingEvtArgs.CloseReason)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosing", "Windows Shutdown");
                m_bFormExitEvent = true;
            }
            else
            {
                writeCloseReasonToLog("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosing", f_eFormClosingEvtArgs.CloseReason);
            }

            if (false == m_bFormExitEvent)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosing", "Close Form");
                // Cancelling keeps the form alive, and handleHide then moves it to the tray.
                f_eFormClosingEvtArgs.Cancel = true;
                handleHide();
            }
            writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosing", "End");
        }

        private void frmCallControlAppUI_FormClosed(object f_hObjSender, FormClosedEventArgs f_eFormClosedEvtArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosed", "Start");
            if (CloseReason.WindowsShutDown == f_eFormClosedEvtArgs.CloseReason)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosed", "Windows Shutdown");
                m_bFormExitEvent = true;
            }
            else
            {
                writeCloseReasonToLog("BririRel::frmCallControlAppUI::frmCallControlAppUI_FormClosed", f_eFormClosedEvtArgs.CloseReason);
            }
        }

        private void m_htlStrpMnuItmExit_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMnuItmExit_Click", "Start");
            // The flag must be set before Exit so that FormClosing lets the close through.
            m_bFormExitEvent = true;
            Application.Exit();
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMnuItmExit_Click", "End");
        }

        private void m_hbtnDiscoverDevices_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnDiscoverDevices_Click", "Start");
            // Starts headset discovery in the listener.
            m_hCallControlEventListener.beginDiscoveryOfHS();
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnDiscoverDevices_Click", "End");
        }

        private void m_hbtnApply_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            IDictionary<string, object> l_hlstChanges = null;
            List<CSoftphoneInfo> l_hlstInstalledSFs = null;
            List<CSoftphoneInfo> l_hlstLoggedInSFs = null;
            CSoftphoneInfo l_hSoftphoneInfo = null;
            string l_hStrSelectedSF = null;
            string l_hStrDefaultSFId = null;
            bool l_boOtherSFSelected;

            // Apply does nothing while a call is in progress, apart from resetting the
            // call-control checkbox value.
            if (m_hCallControlEventListener.IfAnyCallPresent())
            {
                m_hCallControlEventListener.ResetDisableCallControlCheckBoxVal();
                return;
            }

            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnApply_Click", "Start");
            // The Ok handler calls this handler directly. With Apply disabled, an Ok press skips
            // everything below and only hides the window.
            if (false == m_hbtnApply.Enabled)
            {
                return;
            }

            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnApply_Click", "Check Changes");
            // checkUIChanges also writes the default headset to PDS and updates control states as
            // it goes.
            l_hlstChanges = checkUIChanges();
            // An empty change map still refreshes the display from stored settings.
            if (0 < l_hlstChanges.Count)
            {
                m_hCallControlEventListener.applyUIChanges(l_hlstChanges, true);
            }
            else
            {
                writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnApply_Click", "just refreshing display as no changes have been made");
                m_hCallControlEventListener.refreshSettingsOnUI();
            }
            // Apply stays disabled until a control reports a new change.
            m_hbtnApply.Enabled = false;

            l_hlstInstalledSFs = m_hCallControlEventListener.getInstalledSoftphoneInfoList();
            // Null when nothing is selected.
            l_hStrSelectedSF = (string)m_hcmbDefaultSF.SelectedItem;
            l_hlstLoggedInSFs = m_hCallControlEventListener.getLoggedInSoftphonesList();

            l_boOtherSFSelected = false;
            if (l_hStrSelectedSF == CSoftPhoneStrings.OTHER_SF_DISPLAY_STR)
            {
                l_hSoftphoneInfo = new CSoftphoneInfo(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR);
                l_hSoftphoneInfo.setSoftphoneDetails(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR, "");
                using (CSoftphoneDisplay l_hDefaultSFDisplay = new CSoftphoneDisplay(this, true))
                {
                    m_hDefaultSF = l_hDefaultSFDisplay;
                    l_hDefaultSFDisplay.setLocationSizeOfDefaultSFLabel(0, m_hlblInstalledSPs.Top - m_hpnlBorderDefaultSP.Top + m_hlblDefaultSP.Height, m_hgrpBxSoftPhones.Left);
                    l_hDefaultSFDisplay.displayForThisDefaultSF(l_hSoftphoneInfo, true);
                    l_boOtherSFSelected = true;
                }
            }

            if (false == l_boOtherSFSelected)
            {
                // Matches by name, ignoring case, and draws the first match.
                foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                {
                    if (0 == string.Compare(l_hSF.m_hStrSoftphoneName, l_hStrSelectedSF, true))
                    {
                        using (CSoftphoneDisplay l_hDefaultSFDisplay = new CSoftphoneDisplay(this, true))
                        {
                            m_hDefaultSF = l_hDefaultSFDisplay;
                            l_hDefaultSFDisplay.setLocationSizeOfDefaultSFLabel(0, m_hlblInstalledSPs.Top - m_hpnlBorderDefaultSP.Top + m_hlblDefaultSP.Height, m_hgrpBxSoftPhones.Left);
                            l_hDefaultSFDisplay.displayForThisDefaultSF(l_hSF, l_hSF.m_hboIsLoggedIn);
                        }
                        break;
                    }
                }
            }

            // The second argument is false when the device supports vendor-defined usage and true
            // otherwise.
            if (m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported())
            {
                displayAvailableSoftphonesList(m_hlstSoftphoneDetails, false);
            }
            else
            {
                displayAvailableSoftphonesList(m_hlstSoftphoneDetails, true);
            }

            updateLyncStatus(CCommonUtilities.isProcessRunning("lync") || CCommonUtilities.isProcessRunning("communicator"));

            // The stored default is updated only when something is selected. SelectedItem would be
            // null otherwise.
            if (0 <= m_hcmbDefaultSF.SelectedIndex)
            {
                // The stored default becomes the combo's text, not an id.
                m_hStrDefaultSF = m_hcmbDefaultSF.SelectedItem.ToString();
            }

            if (null != m_hCallControlEventListener)
            {
                // Usage page 0 for the four Lync and Skype for Business ids, 1 for any other
                // softphone. This is set only when the device supports vendor-defined usage.
                m_hCallControlEventListener.SetDefaultSoftphoneToPDS(getDefaultSoftPhoneId());
                l_hStrDefaultSFId = getDefaultSoftPhoneId();
                if (m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported())
                {
                    if (0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_MICROSOFTLYNC_ID) ||
                        0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID) ||
                        0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_MS_LYNC_ID) ||
                        0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_MS_SFB_ID))
                    {
                        m_hCallControlEventListener.setPrimaryUsagePageforHeadset(0);
                    }
                    else
                    {
                        m_hCallControlEventListener.setPrimaryUsagePageforHeadset(1);
                    }
                }
            }

            if (m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported())
            {
                if (m_hStrDefaultSF == CHeadSetupStrings.SF_MS_LYNC_ID || m_hStrDefaultSF == CHeadSetupStrings.SF_MS_SFB_ID)
                {
                    m_hCallControlEventListener.setPrimaryUsagePageforHeadset(0);
                }
                else
                {
                    m_hCallControlEventListener.setPrimaryUsagePageforHeadset(1);
                }
            }
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnApply_Click", "End");
        }

        private void m_hbtnOk_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnOk_Click", "Start");
            // Runs Apply and then hides the window, whatever Apply did.
            m_hbtnApply_Click(f_hObjSender, f_hEvntArgs);
            handleHide();
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnOk_Click", "End");
        }

        private void m_hbtnHelp_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnHelp_Click", "Start");
            openHelp();
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnHelp_Click", "End");
        }

        private void m_hbtnSoundSettings_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            string l_hStrProcess = null;
            string l_hStrArguments = null;

            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnSoundSettings_Click", "Start");
            l_hStrProcess = "control";
            l_hStrArguments = "mmsys.cpl @1,3";
            // Opens the Windows Control Panel sound applet through control.exe without waiting for
            // it to close.
            startProcess(l_hStrProcess, l_hStrArguments, ProcessControl.NO_WAIT_FOR_EXIT);
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnSoundSettings_Click", "End");
        }

        /// <summary>
        /// First load: fills the default-softphone combo, works out which softphone is the default,
        /// draws it, and then tells the listener that initialization has finished.
        /// </summary>
        private void frmCallControlAppUI_Load(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            string l_hStrDefaultSFId = null;
            string l_hStrDefaultSFInPDS = null;
            string l_hStrDefaultSFName = null;
            string l_hStrSFName = null;
            bool l_boDefaultSFNotFound;
            bool l_boOtherSFDefault;
            bool l_boDefaultSFLoggedIn;
            bool l_boSDKRunning;
            int l_nIndex;
            int l_nLoggedInCount;
            int l_nMSOCInstalled;
            List<CSoftphoneInfo> l_hlstInstalledSFInfo = null;
            List<CSoftphoneInfo> l_hlstLoggedInSFs = null;
            CSoftphoneInfo l_hDefaultSFInfo = null;

            writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_Load", "Start");
            l_boDefaultSFNotFound = false;
            m_hnotifyIconSysTray.Visible = true;
            // Keeps the window invisible while the handle is created and the controls are filled.
            Opacity = 0;

            // Reading Handle creates the window handle if it does not exist yet. The value is
            // cached for messages sent from other threads.
            m_hSelfHandle = this.Handle;
            // The listener fills the controls before the vendor-defined layout is applied.
            m_hCallControlEventListener.displayAllUIComponents();
            m_hCallControlEventListener.updateUIComponentsAsPerConfigFile();
            adjustUIAsPerVendorDefinedUsage(m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported());

            l_nMSOCInstalled = CCommonUtilities.isMSOCInstalled();
            // The MSOC group is shown only for the two installed results.
            if (l_nMSOCInstalled == 1 || l_nMSOCInstalled == 2)
            {
                m_hgrpBoxCallControlForMSOC.Visible = true;
            }
            else
            {
                m_hgrpBoxCallControlForMSOC.Visible = false;
            }

            // At this point the selection reflects whatever displayAllUIComponents set.
            if (0 >= m_hcmbUseHeadset.SelectedIndex)
            {
                m_hchkBoxCallControlForMSOC.Enabled = false;
                m_hcmbDefaultSF.Enabled = false;
            }
            else
            {
                m_hchkBoxCallControlForMSOC.Enabled = true;
                m_hcmbDefaultSF.Enabled = true;
            }

            m_hlstInstalledSoftphonesList = m_hCallControlEventListener.getInstallededSoftphonesList();
            m_hlstInstalledSoftphoneIdsList = m_hCallControlEventListener.getInstallededSoftphoneIdsList();
            m_hlstOtherSoftphoneList = m_hCallControlEventListener.getOtherSoftphonesList();
            m_hlstInstalledSoftphoneInfoList = m_hCallControlEventListener.getInstalledSoftphoneInfoList();
            l_hlstInstalledSFInfo = m_hCallControlEventListener.getInstalledSoftphoneInfoList();

            l_hStrDefaultSFId = string.Empty;
            l_hStrDefaultSFInPDS = m_hCallControlEventListener.getDefaultSoftphoneFromPDS();
            l_boSDKRunning = CCommonUtilities.isProcessRunning("PeltezaSDK");
            l_hStrDefaultSFName = string.Empty;
            l_boOtherSFDefault = false;

            // Fetched once here and used for the combo, the default lookup and the rows.
            m_hlstSoftphoneDetails = m_hCallControlEventListener.getSoftphoneDetailsList();
            m_nCntLoggedInSFs = 0;
            foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
            {
                if (l_hSF.m_hboIsLoggedIn || l_hSF.m_hboIsInstalled)
                {
                    // Load fills the combo directly, without the Other softphones that
                    // fillDefaultSFComboBox adds.
                    m_hcmbDefaultSF.Items.Add(l_hSF.m_hStrSoftphoneName);
                }
            }
            m_hcmbDefaultSF.Items.Add(CHeadSetupStrings.NO_SF_SELECTED_ID);
            // The count starts from 0, so the field ends equal to the listener's count.
            m_nCntLoggedInSFs = m_nCntLoggedInSFs + m_hCallControlEventListener.getSFLoginCount();

            // A stored value of "None" is matched ignoring case. When softphones are logged in,
            // the loop keeps the last logged-in one as the default.
            if (0 == string.Compare(l_hStrDefaultSFInPDS, "None", true) && string.IsNullOrEmpty(m_hStrDefaultSF) && 0 < m_nCntLoggedInSFs)
            {
                foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                {
                    // With logged-in flags [no, yes, no, yes], the second and the fourth entries
                    // each set the default in turn, so the fourth one stays.
                    if (l_hSF.m_hboIsLoggedIn)
                    {
                        m_hStrDefaultSF = l_hSF.m_hStrSoftphoneName;
                        l_hStrDefaultSFName = l_hSF.m_hStrSoftphoneName;
                        l_hStrDefaultSFId = l_hSF.m_hStrSoftphoneID;
                        m_hcmbDefaultSF.SelectedIndex = m_hcmbDefaultSF.FindStringExact(l_hStrDefaultSFName);
                    }
                }
            }
            else
            {
                if (0 < m_hlstInstalledSoftphonesList.Count)
                {
                    m_hlstInstalledSoftphonesList.Sort();
                    m_hlstInstalledSoftphoneIdsList.Sort();
                }

                l_hStrDefaultSFId = l_hStrDefaultSFInPDS;
                // The Other entry is stored by its display string, which is also used as its name.
                if (l_hStrDefaultSFId == CSoftPhoneStrings.OTHER_SF_DISPLAY_STR)
                {
                    l_hStrSFName = CSoftPhoneStrings.OTHER_SF_DISPLAY_STR;
                }
                else
                {
                    foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                    {
                        // Looks up the name for the stored id. The loop does not stop at a match,
                        // so with several equal ids the last one wins.
                        if (l_hStrDefaultSFId == l_hSF.m_hStrSoftphoneID)
                        {
                            l_hStrSFName = l_hSF.m_hStrSoftphoneName;
                        }
                    }
                }
                // FindStringExact returns -1 when the name is null or not listed, which leaves
                // nothing selected.
                l_nIndex = m_hcmbDefaultSF.FindStringExact(l_hStrSFName);
                // An index of -1 leaves nothing selected in the combo.
                m_hcmbDefaultSF.SelectedIndex = l_nIndex;
                if (0 > l_nIndex)
                {
                    l_boDefaultSFNotFound = true;
                }
                if (0 <= m_hcmbDefaultSF.SelectedIndex)
                {
                    // Stores the name that was found as the default.
                    setDefaultSFID(l_hStrSFName);
                }

                if (0 == string.Compare(l_hStrDefaultSFInPDS, "None", true))
                {
                    l_nLoggedInCount = 0;
                    foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                    {
                        if (l_hSF.m_hboIsLoggedIn)
                        {
                            ++l_nLoggedInCount;
                        }
                    }
                    // With "None" stored and no softphone logged in, any other softphone makes the
                    // Other entry the default.
                    if (0 < m_hlstOtherSoftphoneList.Count && 0 == l_nLoggedInCount)
                    {
                        l_hStrDefaultSFName = CSoftPhoneStrings.OTHER_SF_DISPLAY_STR;
                        l_boOtherSFDefault = true;
                    }
                    else if (1 == l_nLoggedInCount)
                    {
                        foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                        {
                            if (l_hSF.m_hboIsLoggedIn)
                            {
                                l_hStrDefaultSFName = l_hSF.m_hStrSoftphoneName;
                                break;
                            }
                        }
                    }
                }

                // Makes the same usage-page choice as Apply, based on the stored id.
                if (m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported())
                {
                    if (0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_MICROSOFTLYNC_ID) ||
                        0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID) ||
                        0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_MS_LYNC_ID) ||
                        0 == string.Compare(l_hStrDefaultSFId, CHeadSetupStrings.SF_MS_SFB_ID))
                    {
                        m_hCallControlEventListener.setPrimaryUsagePageforHeadset(0);
                    }
                    else
                    {
                        m_hCallControlEventListener.setPrimaryUsagePageforHeadset(1);
                    }
                }
            }

            l_hDefaultSFInfo = null;
            l_hlstInstalledSFInfo = m_hCallControlEventListener.getInstalledSoftphoneInfoList();
            foreach (CSoftphoneInfo l_hSFInfo in l_hlstInstalledSFInfo)
            {
                // The first installed softphone whose id or name matches is used.
                if (l_hSFInfo.m_hStrSFID == l_hStrDefaultSFId || l_hSFInfo.m_hStrSFName == l_hStrDefaultSFName)
                {
                    l_hDefaultSFInfo = l_hSFInfo;
                    break;
                }
            }

            l_boDefaultSFLoggedIn = false;
            if (m_hCallControlEventListener.getLoggedInStatusOfOtherSF())
            {
                foreach (CSoftphoneInfo l_hOtherSF in m_hlstOtherSoftphoneList)
                {
                    if (l_hOtherSF.m_hStrSFName == l_hStrDefaultSFId)
                    {
                        l_hDefaultSFInfo = l_hOtherSF;
                        l_boDefaultSFLoggedIn = true;
                        break;
                    }
                }
            }

            if (l_boOtherSFDefault)
            {
                // An Other default counts as logged in.
                l_boDefaultSFLoggedIn = true;
            }
            else
            {
                l_hlstLoggedInSFs = m_hCallControlEventListener.getLoggedInSoftphonesList();
                for (int l_nSFIndex = 1; l_nSFIndex < l_hlstLoggedInSFs.Count; ++l_nSFIndex)
                {
                    CSoftphoneInfo l_hLoggedInSF = l_hlstLoggedInSFs[l_nSFIndex];
                    if (l_hLoggedInSF.m_hStrSFID == l_hStrDefaultSFId || l_hLoggedInSF.m_hStrSFName == l_hStrDefaultSFName)
                    {
                        l_hDefaultSFInfo = l_hLoggedInSF;
                        l_boDefaultSFLoggedIn = true;
                        break;
                    }
                }
            }

            // For the Lync and Skype for Business ids, logged-in status comes from whether the
            // lync or communicator process is running.
            if (l_hStrDefaultSFId == CHeadSetupStrings.SF_MICROSOFTLYNC_ID ||
                l_hStrDefaultSFId == CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID ||
                l_hStrDefaultSFId == CHeadSetupStrings.SF_MS_SFB_ID ||
                l_hStrDefaultSFId == CHeadSetupStrings.SF_MS_LYNC_ID)
            {
                l_boDefaultSFLoggedIn = CCommonUtilities.isProcessRunning("lync") || CCommonUtilities.isProcessRunning("communicator");
            }

            using (CSoftphoneDisplay l_hDefaultSFDisplay = new CSoftphoneDisplay(this, true))
            {
                m_hDefaultSF = l_hDefaultSFDisplay;
                l_hDefaultSFDisplay.setLocationSizeOfDefaultSFLabel(0, m_hlblInstalledSPs.Top - m_hpnlBorderDefaultSP.Top + m_hlblDefaultSP.Height, m_hgrpBxSoftPhones.Left);
                l_hDefaultSFDisplay.displayForThisDefaultSF(l_hDefaultSFInfo, l_boDefaultSFLoggedIn);
            }

            // Called only after the default softphone has been drawn.
            m_hCallControlEventListener.completeInitialization();

            updateLyncStatus(CCommonUtilities.isProcessRunning("lync") || CCommonUtilities.isProcessRunning("communicator"));

            // The folder dialog's description is a fixed English string.
            m_hFolderBrowserDialog.Description = "Select the firmware directory";
            // Moving the page into the hidden dummy tab control takes it off the visible tab
            // strip.
            m_htabCtrlDummy.Controls.Add(m_htabPgAudioEngineSettings);
            m_htabCtrlPelteZa.Controls.Remove(m_htabPgAudioEngineSettings);
            // The audio engine buttons start disabled.
            m_hBtnInitializeDevices.Enabled = false;
            m_hBtnStopAudio.Enabled = false;

            m_hCallControlEventListener.setHSULaunchCompleted();
            writeToLogFile("BririRel::frmCallControlAppUI::frmCallControlAppUI_Load", "End");
        }

        private void m_hbtnCancel_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnCancel_Click", "Start");
            // Hides the window without applying anything.
            handleHide();
            writeToLogFile("BririRel::frmCallControlAppUI::m_hbtnCancel_Click", "End");
        }

        private void m_hnotifyIconSysTray_MouseDoubleClick(object f_hObjSender, MouseEventArgs f_hMouseEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_hnotifyIconSysTray_MouseDoubleClick", "Start");
            // Makes the same choice as the Open menu item.
            if (false == m_boDontShowUI)
            {
                handleShow();
            }
            else
            {
                bringHiddenWindowToFront();
            }
            writeToLogFile("BririRel::frmCallControlAppUI::m_hnotifyIconSysTray_MouseDoubleClick", "End");
        }

        private void m_htlStrpMenuItmAbout_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            frmAldeZaCallAbout l_hAboutForm = null;
            object l_hObjListener = null;

            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMenuItmAbout_Click", "Start");
            l_hObjListener = m_hCallControlEventListener;
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMenuItmAbout_Click", "Show About form");
            // The listener is passed as a plain object, and the dialog is modal to this form.
            l_hAboutForm = new frmAldeZaCallAbout(l_hObjListener);
            l_hAboutForm.ShowDialog(this);
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMenuItmAbout_Click", "End");
        }

        private void m_htlStrpMnuItmHelp_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMnuItmHelp_Click", "Start");
            openHelp();
            writeToLogFile("BririRel::frmCallControlAppUI::m_htlStrpMnuItmHelp_Click", "End");
        }

        private void m_htlStrpMnuItmEnglish_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // Each language item passes itself and its language constant, and the other language
            // handlers follow the same pattern.
            makeSettingsForChangedLanguage(m_htlStrpMnuItmEnglish, CAppLanguages.ENGLISH_LANGUAGE);
        }

        private void m_htlStrpMnuItmSpanish_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmSpanish, CAppLanguages.SPANISH_LANGUAGE);
        }

        private void m_htlStrpMnuItmGerman_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmGerman, CAppLanguages.GERMAN_LANGUAGE);
        }

        private void m_htlStrpMnuItmDanish_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmDanish, CAppLanguages.DANISH_LANGUAGE);
        }

        private void m_htlStrpMnuItmDutch_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmDutch, CAppLanguages.DUTCH_LANGUAGE);
        }

        private void m_htlStrpMnuItmFrench_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmFrench, CAppLanguages.FRENCH_LANGUAGE);
        }

        private void m_htlStrpMnuItmItalian_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmItalian, CAppLanguages.ITALIAN_LANGUAGE);
        }

        private void m_htlStrpMnuItmSwedish_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            makeSettingsForChangedLanguage(m_htlStrpMnuItmSwedish, CAppLanguages.SWEDISH_LANGUAGE);
        }

        private void m_hchkBoxLaunchApp_CheckedChanged(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // Any change to the launch option enables Apply, including changes made from code.
            m_hbtnApply.Enabled = true;
        }

        private void frmCallControlAppUI_VisibleChanged(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // Restores the taskbar button whenever visibility changes while the window is in the
            // normal state.
            if (FormWindowState.Normal == WindowState)
            {
                ShowInTaskbar = true;
            }
        }

        /// <summary>
        /// Raised only when the user picks an entry, not when code sets SelectedIndex.
        /// </summary>
        private void m_hcmbUseHeadset_SelectionChangeCommitted(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            bool l_boVendorDefinedUsageSupported;

            // Picking the placeholder hides the warnings and locks the dependent controls without
            // enabling Apply.
            if (0 >= m_hcmbUseHeadset.SelectedIndex)
            {
                m_hWarnLabel1.Visible = false;
                m_hWarnLabel2.Visible = false;
                m_hWarnLabel3.Visible = false;
                m_hchkBoxCallControlForMSOC.Enabled = false;
                m_hcmbDefaultSF.Enabled = false;
                return;
            }

            m_hbtnApply.Enabled = true;
            // The combo index maps directly into m_hlstDisplayedHS because the two are kept in
            // step.
            m_hSelectedHS = m_hlstDisplayedHS[m_hcmbUseHeadset.SelectedIndex];

            l_boVendorDefinedUsageSupported = false;
            l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isThisDeviceVendorDefinedUsageSupported(m_hSelectedHS);
            if (l_boVendorDefinedUsageSupported)
            {
                m_hchkBoxCallControlForMSOC.Checked = !l_boVendorDefinedUsageSupported;
                m_hchkBoxCallControlForMSOC.Enabled = !l_boVendorDefinedUsageSupported;

                /* If call is in progress, do not allow to change the default softphone */
                if (false == m_hCallControlEventListener.IfAnyCallPresent())
                {
                    m_hcmbDefaultSF.Enabled = l_boVendorDefinedUsageSupported;
                }
            }
            else if (0 < m_hcmbUseHeadset.SelectedIndex)
            {
                m_hchkBoxCallControlForMSOC.Enabled = true;
                m_hcmbDefaultSF.Enabled = false;
            }
            // Reset after every real pick, whatever the device supports.
            m_hCallControlEventListener.ResetDisableCallControlCheckBoxVal();

            // The warnings are shown for a headset without vendor-defined usage.
            m_hWarnLabel1.Visible = !l_boVendorDefinedUsageSupported;
            m_hWarnLabel2.Visible = !l_boVendorDefinedUsageSupported;
            m_hWarnLabel3.Visible = !l_boVendorDefinedUsageSupported;
            manageDeleteBtnState(m_hSelectedHS);
        }

        private void m_hchkBoxAlwaysAudio_CheckedChanged(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // The menu item toggles the checkbox, so this guard stops a repeated event from
            // calling the listener again with the same value.
            if (m_hchkBoxAlwaysAudio.Checked != m_boAudioMode)
            {
                setAudioMode(m_hchkBoxAlwaysAudio.Checked);
                m_hCallControlEventListener.changeAudioModeSetting(m_hchkBoxAlwaysAudio.Checked);
            }
        }

        private void m_htlStrpMnuItmAlwaysAudio_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // Flipping the box raises CheckedChanged, and that handler does the real work.
            m_hchkBoxAlwaysAudio.Checked = !m_hchkBoxAlwaysAudio.Checked;
        }

        private void frmCallControlAppUI_Activated(object f_hObjSender, EventArgs f_hEvntArgs)
        {
        }

        private void m_hbtnDeleteBTHS_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            CHeadsetInfo l_hSelectedHS = null;
            CHeadsetInfo l_hConnectedHS = null;

            // Rechecks the delete rules before acting. The placeholder, invalid or USB headsets,
            // and the connected headset are all refused.
            if (0 >= m_hcmbUseHeadset.SelectedIndex)
            {
                manageDeleteBtnState(null);
                return;
            }

            l_hSelectedHS = m_hlstDisplayedHS[m_hcmbUseHeadset.SelectedIndex];
            if ((null == l_hSelectedHS) || (false == CCommonUtilities.isValidHeadset(l_hSelectedHS)) || l_hSelectedHS.m_boIsUsb)
            {
                return;
            }

            l_hConnectedHS = m_hCallControlEventListener.getConnectedHeadset();
            if (CCommonUtilities.isSameHeadset(l_hConnectedHS, l_hSelectedHS))
            {
                return;
            }
            // The listener performs the deletion.
            m_hCallControlEventListener.deleteHeadset(l_hSelectedHS);
        }

        private void m_hchkBoxNotifyOnNewSoftware_CheckedChanged(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            m_hbtnApply.Enabled = true;
        }

        private void m_hbtnCheckForUpdate_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            m_hCallControlEventListener.manuallyCheckForApplicnUpdates();
        }

        private void m_htlStrpMenuItmAppUpdates_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // Checks for updates unless the UI has been set not to show.
            if (false == m_boDontShowUI)
            {
                m_hbtnCheckForUpdate_Click(f_hObjSender, f_hEvntArgs);
            }
            else
            {
                bringHiddenWindowToFront();
            }
        }

        private void m_htlStrpMnuItmCheckUpdate_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            m_hbtnCheckForUpdate_Click(f_hObjSender, f_hEvntArgs);
        }

        private void frmCallControlAppUI_Shown(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            // A brief show then hide at Opacity 0 creates the window state without a visible
            // flash. The form then stays hidden in the tray.
            Opacity = 0;
            NativeMethods.ShowWindow(this.Handle, NativeMethods.SW_SHOWNORMAL);
            Thread.Sleep(10);
            NativeMethods.ShowWindow(this.Handle, NativeMethods.SW_HIDE);
            Opacity = 1;
            // Stores the handle after the show-and-hide cycle.
            m_hSelfHandle = this.Handle;
        }

        private void m_hchkBoxCallControlForMSOC_CheckedChanged(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            if (null != m_hCallControlEventListener)
            {
                // Called on every change, including changes from code such as forcing the box
                // unchecked for vendor-defined usage.
                m_hCallControlEventListener.updateDisableCallControlOptWithAppMgr(m_hchkBoxCallControlForMSOC.Checked);
            }
            m_hbtnApply.Enabled = true;
        }

        private void m_hBtnInitializeDevices_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
        }

        private void m_hBtnStartAudio_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
        }

        private void m_hBtnStopAudio_Click(object f_hObjSender, EventArgs f_hEvntArgs)
        {
        }

        private void m_hcmbDefaultSF_SelectedIndexChanged(object f_hObjSender, EventArgs f_hEvntArgs)
        {
            string l_hStrSelectedSF = null;

            // Picking the no-softphone entry while a default is set jumps back to that default, so
            // the entry cannot replace an existing default from here.
            if (0 <= m_hcmbDefaultSF.SelectedIndex && m_hcmbDefaultSF.SelectedItem.ToString() == CHeadSetupStrings.NO_SF_SELECTED_ID)
            {
                // With no stored default, the no-softphone entry stays selected and Apply is not
                // enabled.
                if (m_hStrDefaultSF == string.Empty)
                {
                    return;
                }
                if (-1 != m_hcmbDefaultSF.FindStringExact(m_hStrDefaultSF))
                {
                    // Setting the index raises this handler again with the stored default. That
                    // default then matches, so Apply is left as it was.
                    m_hcmbDefaultSF.SelectedIndex = m_hcmbDefaultSF.FindStringExact(m_hStrDefaultSF);
                    return;
                }
            }

            l_hStrSelectedSF = "";
            // SelectedIndex is -1 when nothing is selected, which gives an empty string.
            if (0 <= m_hcmbDefaultSF.SelectedIndex)
            {
                l_hStrSelectedSF = m_hcmbDefaultSF.SelectedItem.ToString();
            }
            // Apply is enabled only when the selection differs from the stored default.
            if (m_hStrDefaultSF != l_hStrSelectedSF)
            {
                m_hbtnApply.Enabled = true;
            }
        }

        /// <summary>
        /// Redraws one row per listed softphone inside the scroll control. Rows are skipped for the
        /// default softphone, or for the Lync and SfB ids without vendor-defined usage, and for
        /// blank, not-installed or not-logged-in entries.
        /// </summary>
        public void displayAvailableSoftphonesList(List<CSoftphoneDetails> f_hlstSFDetails, bool f_boShowOnlyLoggedInSPs)
        {
            CSoftphoneDetails l_hSFDetails = null;
            CSoftphoneInfo l_hSoftphoneInfo = null;
            CSoftphoneDetails l_hOtherSFDetails = null;
            CSoftphoneDisplay l_hSFDisplay = null;
            // Row positions start at 0: the first drawn row uses position 0, the next one 1, and
            // so on.
            int startPos = 1;
            bool isOtherSFRemoved;
            int pos = -1;
            int l_nOtherSFIndex = -1;

            l_hSFDetails = null;
            l_hOtherSFDetails = null;
            l_hSoftphoneInfo = null;

            // Returns only when both the list is null and no other softphone is logged in.
            if ((null == f_hlstSFDetails) && (false == m_hCallControlEventListener.getLoggedInStatusOfOtherSF())) { return; }

            // Cleared before redrawing so that old wrappers do not pile up.
            this.m_hlstSFDisplayList.Clear();

            // This also removes the four designer labels from the scroll control. They stay
            // referenced by their fields and still serve as size and position templates for new
            // rows.
            this.m_hScrlCtrlSFLabels.Controls.Clear();

            isOtherSFRemoved = false;
            foreach (CSoftphoneDetails l_hSF in f_hlstSFDetails)
            {
                if (m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported())
                {
                    // With vendor-defined usage, the default softphone gets no row, because the
                    // default label already shows it.
                    if (null != m_hDefaultSF && l_hSF != null)
                    {
                        if (m_hDefaultSF.getSFName() == l_hSF.m_hStrSoftphoneName)
                        {
                            isOtherSFRemoved = true;
                            continue;
                        }
                    }
                }
                else
                {
                    //SkypeOne: don't show skype for business when skype is default
                    if (l_hSF.m_hStrSoftphoneID == CHeadSetupStrings.SF_MS_LYNC_ID ||
                        l_hSF.m_hStrSoftphoneID == CHeadSetupStrings.SF_MS_SFB_ID)
                    {
                        // Rows for these two ids are skipped whenever the device lacks
                        // vendor-defined usage.
                        isOtherSFRemoved = true;
                        continue;
                    }
                }

                if (l_hSF.m_hStrSoftphoneName == string.Empty)
                {
                    /// do not display anything for this row
                    continue;
                }
                // Rows that are neither logged in nor installed are not drawn and do not take a
                // position.
                if (!l_hSF.m_hboIsLoggedIn && !l_hSF.m_hboIsInstalled)
                    continue;
                // Each row gets its own wrapper with new labels, kept in m_hlstSFDisplayList.
                l_hSFDisplay = new CSoftphoneDisplay(this, false);
                m_hlstSFDisplayList.Add(l_hSFDisplay);

                {
                    int rowCount;
                    rowCount = 0;
                    rowCount = 1;
                    // Rows are placed from index 0: pos equals startPos minus 1, and startPos
                    // grows by one for each row drawn.
                    pos = startPos - rowCount;
                }
                {
                    l_hSFDisplay.setLocationSizeOfSFLabel(pos, this.m_hScrlCtrlSFLabels.Top, this.m_hScrlCtrlSFLabels.Left);
                }
                // The row's logged-in flag decides how it is drawn.
                l_hSFDisplay.displayForThisSF(l_hSF, l_hSF.m_hboIsLoggedIn);
                ++startPos;

                if (0 == string.Compare(l_hSF.m_hStrSoftphoneName, CSoftPhoneStrings.OTHER_SF_DISPLAY_STR))
                {
                    // Only the position of the Other entry is remembered. If there are several,
                    // the last one wins.
                    l_nOtherSFIndex = f_hlstSFDetails.IndexOf(l_hSF);
                }
            }
            // This changes the caller's list itself, so m_hlstSoftphoneDetails loses its Other
            // entry after the first redraw.
            if (l_nOtherSFIndex >= 0) { f_hlstSFDetails.RemoveAt(l_nOtherSFIndex); }

            // Other softphones share a single extra row. Each one redraws the same labels, so the
            // last one in the list is what shows.
            if (true == m_hCallControlEventListener.getLoggedInStatusOfOtherSF() && m_hStrDefaultSF != CSoftPhoneStrings.OTHER_SF_DISPLAY_STR)
            {
                l_hSFDisplay = new CSoftphoneDisplay(this, false);
                m_hlstSFDisplayList.Add(l_hSFDisplay);

                int rowCount;
                rowCount = 0;
                rowCount = 1;
                // The extra row goes one position below the last real row.
                pos = startPos - rowCount;

                m_hlstOtherSoftphoneList = m_hCallControlEventListener.getOtherSoftphonesList();
                foreach (CSoftphoneInfo l_hOtherSF in m_hlstOtherSoftphoneList)
                {
                    l_hOtherSFDetails = new CSoftphoneDetails();
                    l_hOtherSFDetails.m_hStrSoftphoneID = l_hOtherSF.m_hStrSFID;
                    l_hOtherSFDetails.m_hStrSoftphoneName = l_hOtherSF.m_hStrSFName;
                    l_hSFDisplay.setLocationSizeOfSFLabel(pos, this.m_hScrlCtrlSFLabels.Top, this.m_hScrlCtrlSFLabels.Left);
                    l_hSFDisplay.displayForThisSF(l_hOtherSFDetails, true);
                }
                ++startPos;
            }
        }

        public void greyOutThisSFName(CSoftphoneDetails f_hSFDetails)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::greyOutThisSFName", "Start");
            // Only the softphone currently shown in the default label is redrawn, as not logged
            // in. Names are compared exactly.
            if ((null != f_hSFDetails) && (null != m_hDefaultSF))
            {
                {
                    if (f_hSFDetails.m_hStrSoftphoneName == m_hDefaultSF.getSFName())
                    {
                        m_hDefaultSF.displayForThisDefaultSF(f_hSFDetails, false);
                    }
                }
            }
            writeToLogFile("BririRel::frmCallControlAppUI::greyOutThisSFName", "End");
        }

        /// <summary>
        /// Applies the same rule to a softphone given as CSoftphoneInfo.
        /// </summary>
        public void greyOutThisSFName(CSoftphoneInfo f_hSoftphone)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::greyOutThisSFName", "Start");
            if ((null != f_hSoftphone) && (null != m_hDefaultSF))
            {
                {
                    if (f_hSoftphone.m_hStrSFName == m_hDefaultSF.getSFName())
                    {
                        m_hDefaultSF.displayForThisDefaultSF(f_hSoftphone, false);
                    }
                }
            }
            writeToLogFile("BririRel::frmCallControlAppUI::greyOutThisSFName", "End");
        }

        /// <summary>
        /// Redraws the default label as logged in when the names match.
        /// </summary>
        public void enableThisSFName(CSoftphoneDetails f_hSFDetails)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::enableThisSFName", "Start");
            if ((null != f_hSFDetails) && (null != m_hDefaultSF))
            {
                {
                    if (f_hSFDetails.m_hStrSoftphoneName == m_hDefaultSF.getSFName())
                    {
                        m_hDefaultSF.displayForThisDefaultSF(f_hSFDetails, true);
                    }
                }
            }
            writeToLogFile("BririRel::frmCallControlAppUI::enableThisSFName", "End");
        }

        /// <summary>
        /// Applies the same rule to a softphone given as CSoftphoneInfo.
        /// </summary>
        public void enableThisSFName(CSoftphoneInfo f_hSoftphone)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::enableThisSFName", "Start");
            if ((null != f_hSoftphone) && (null != m_hDefaultSF))
            {
                if (f_hSoftphone.m_hStrSFName == m_hDefaultSF.getSFName())
                {
                    m_hDefaultSF.displayForThisDefaultSF(f_hSoftphone, true);
                }
            }
            writeToLogFile("BririRel::frmCallControlAppUI::enableThisSFName", "End");
        }

        public Boolean isThisSFDefault(CSoftphoneInfo f_hSoftphone)
        {
            bool boRetVal = false;
            // This form always builds m_hDefaultSF as a default wrapper, so a name match returns
            // true.
            if ((null != f_hSoftphone) && (null != m_hDefaultSF))
            {
                if (f_hSoftphone.m_hStrSFName == m_hDefaultSF.getSFName())
                {
                    boRetVal = m_hDefaultSF.isSFDefault();
                }
            }
            return boRetVal;
        }

        public void updateInstalledSFListForUI(List<CSoftphoneInfo> f_hInstalledSFList)
        {
            CSoftphoneInfo l_hSFInfo = null;

            writeToLogFile("BririRel::frmCallControlAppUI::updateInstalledSFListForUI", "Start");
            if (null == f_hInstalledSFList)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::updateInstalledSFListForUI", "Returning as Installed SF List from AppMgr is nullptr");
                return;
            }
            if (null == m_hlstInstalledSoftphoneInfoList)
            {
                writeToLogFile("BririRel::frmCallControlAppUI::updateInstalledSFListForUI", "Returning as Installed SF List at UI side is nullptr");
                return;
            }
            // The existing list object is emptied and refilled rather than replaced.
            m_hlstInstalledSoftphoneInfoList.Clear();
            foreach (CSoftphoneInfo p1 in f_hInstalledSFList)
            {
                l_hSFInfo = p1;
                m_hlstInstalledSoftphoneInfoList.Add(l_hSFInfo);
                writeToLogFile("BririRel::frmCallControlAppUI::updateInstalledSFListForUI", "Added " + l_hSFInfo.m_hStrSFName + " in the list at UI side");
            }

            // The listener refreshes the settings shown after the list changes.
            m_hCallControlEventListener.refreshSettingsOnUI();
            writeToLogFile("BririRel::frmCallControlAppUI::updateInstalledSFListForUI", "End");
        }

        /// <summary>
        /// Shows or hides the default-softphone block and moves the list labels to match. An
        /// InvalidOperationException is treated as a call from the wrong thread.
        /// </summary>
        public void adjustUIAsPerVendorDefinedUsage(bool f_boVendorDefinedUsageSupported)
        {
            writeToLogFile("BririRel::frmCallControlAppUI::adjustUIAsPerVendorDefinedUsage", "Start");
            writeToLogFile("BririRel::frmCallControlAppUI::adjustUIAsPerVendorDefinedUsage", "Vendor Defined Usage Supported : " + f_boVendorDefinedUsageSupported.ToString());
            try
            {
                {
                    if (null != m_hlblDefaultSP)
                    {
                        this.m_hlblDefaultSP.Visible = f_boVendorDefinedUsageSupported;
                    }
                    if (null != m_hpnlBorderDefaultSP)
                    {
                        this.m_hpnlBorderDefaultSP.Visible = f_boVendorDefinedUsageSupported;
                    }
                    if (null != m_hlblInstalledSPs)
                    {
                        this.m_hlblInstalledSPs.Visible = f_boVendorDefinedUsageSupported;
                    }
                    if (null != m_hpnlBorderInstSPs)
                    {
                        this.m_hpnlBorderInstSPs.Visible = f_boVendorDefinedUsageSupported;
                    }
                    if (f_boVendorDefinedUsageSupported)
                    {
                        if (null != m_hScrlCtrlSFLabels)
                        {
                            this.m_hScrlCtrlSFLabels.Location = new System.Drawing.Point(4, 87);
                            this.m_hScrlCtrlSFLabels.Size = new System.Drawing.Size(216, 147);
                        }
                        if (null != m_hlblSoftphoneIcon1)
                        {
                            this.m_hlblSoftphoneIcon1.Location = new System.Drawing.Point(13, 8);
                        }
                        if (null != m_hlblSoftphoneName1)
                        {
                            this.m_hlblSoftphoneName1.Location = new System.Drawing.Point(44, 8);
                        }
                        if (null != m_hlblSoftphoneIcon2)
                        {
                            this.m_hlblSoftphoneIcon2.Location = new System.Drawing.Point(13, 41);
                        }
                        if (null != m_hlblSoftphoneName2)
                        {
                            this.m_hlblSoftphoneName2.Location = new System.Drawing.Point(44, 41);
                        }
                    }
                    else
                    {
                        if (null != m_hScrlCtrlSFLabels)
                        {
                            this.m_hScrlCtrlSFLabels.Location = new System.Drawing.Point(4, 15);
                            this.m_hScrlCtrlSFLabels.Size = new System.Drawing.Size(216, 219);
                        }
                        if (null != m_hlblSoftphoneIcon1)
                        {
                            this.m_hlblSoftphoneIcon1.Location = new System.Drawing.Point(13, 30);
                        }
                        if (null != m_hlblSoftphoneName1)
                        {
                            this.m_hlblSoftphoneName1.Location = new System.Drawing.Point(44, 30);
                        }
                        if (null != m_hlblSoftphoneIcon2)
                        {
                            this.m_hlblSoftphoneIcon2.Location = new System.Drawing.Point(16, 63);
                        }
                        if (null != m_hlblSoftphoneName2)
                        {
                            this.m_hlblSoftphoneName2.Location = new System.Drawing.Point(44, 63);
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
                if (0 == (_iCrossThreadOperation & _CrossThreadOperation.adjustUIAsPerVendorDefinedUsage))
                {
                    _iCrossThreadOperation &= _CrossThreadOperation.adjustUIAsPerVendorDefinedUsage;
                    // SendMessage runs the layout through WndProc on the window's own thread and
                    // waits until it is done.
                    NativeMethods.SendMessage(m_hSelfHandle, PelteZaMessages.WM_INVALIDATE_SFUI_FOR_VENDORDEFINED_USAGE, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    // ignore this exception as this is normal behaviour by the framework.
                }
            }
            catch (Exception /*e*/) { }
            writeToLogFile("BririRel::frmCallControlAppUI::adjustUIAsPerVendorDefinedUsage", "End");
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it posts the work to the UI thread and disarms the
        /// timer to keep it one-shot.
        /// </summary>
        public void showDelayedWarningMessage(Object stateInfo)
        {
            // Uses the cached handle rather than reading the form's Handle property from the timer
            // thread.
            NativeMethods.PostMessageW(m_hSelfHandle, PelteZaMessages.WM_SHOW_DELAYED_WARING_MSG, IntPtr.Zero, IntPtr.Zero);
            m_hDelayedWarningMsgTimer.Change(-1, -1);
        }

        public void setDefaultSFID(string f_hStrDefaultSF)
        {
            // Load passes a display name here, which is what the default-softphone combo compares
            // against.
            this.m_hStrDefaultSF = f_hStrDefaultSF;
        }

        public void notifyDefaultHSChanged()
        {
            // Posting defers the listener's headset change to the window's own thread.
            NativeMethods.PostMessageW(m_hSelfHandle, PelteZaMessages.WM_HS_RUN_CONFIG_SILENT_MODE, IntPtr.Zero, IntPtr.Zero);
            writeToLogFile("BririRel::frmCallControlAppUI::notifyDefaultHSChanged", "Default HS changed !");
        }

        public void setUIAsUnchanged()
        {
            // Marks the settings as unchanged until a control reports a new change.
            this.m_hbtnApply.Enabled = false;
        }

        public void setHSUUpdateOptions(bool f_boNotifyOption)
        {
            // A new value raises CheckedChanged, and that handler enables Apply.
            this.m_hchkBoxNotifyOnNewSoftware.Checked = f_boNotifyOption;
        }

        public void disableBluetoothSettings()
        {
            // This form has no call that clears the flag again.
            m_boBTNotSupported = true;
        }

        public void makeSettingsForChangedLanguage(object f_hObjMenuItem, string f_hStrSelectedLang)
        {
            ToolStripMenuItem l_hMenuItem = null;
            string l_hStrCurrentLang = null;

            // Throws InvalidCastException for anything that is not a ToolStripMenuItem.
            l_hMenuItem = (ToolStripMenuItem)f_hObjMenuItem;

            // The previous item is unchecked first, because several items check themselves when
            // clicked.
            this.m_htlStrpMnuItmLastSelection.Checked = false;
            this.m_htlStrpMnuItmLastSelection.CheckState = CheckState.Unchecked;

            l_hStrCurrentLang = getCurrentLanguage();
            // Nothing is reloaded when the picked language matches the stored one.
            if (0 != string.Compare(l_hStrCurrentLang, f_hStrSelectedLang))
            {
                m_hStrCurrentLanguage = f_hStrSelectedLang;
                updateUIAsLanguage();
                // The listener is told right away, separately from Apply.
                m_hCallControlEventListener.informLanguageChanged(this.m_hStrCurrentLanguage);
            }

            l_hMenuItem.Checked = true;
            l_hMenuItem.CheckState = CheckState.Checked;

            m_htlStrpMnuItmLastSelection = l_hMenuItem;
        }

        public void manageUIAccess(bool f_boAllowAccess)
        {
            bool l_boVendorDefinedUsageSupported = false;
            int l_nAllowAccess = 0;

            l_boVendorDefinedUsageSupported = m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported();

            // lParam carries 1 for access and 0 otherwise, matching the test in WndProc.
            if (true == f_boAllowAccess) { l_nAllowAccess = 1; }

            // Posts the same change for the UI thread and also applies it directly.
            NativeMethods.PostMessageW(m_hSelfHandle, PelteZaMessages.WM_MANAGE_UI_COMPONENTS, IntPtr.Zero, new IntPtr(l_nAllowAccess));
            this.m_hcmbUseHeadset.Enabled = f_boAllowAccess;
            if (l_boVendorDefinedUsageSupported)
            {
                this.m_hcmbDefaultSF.Enabled = f_boAllowAccess;
            }
            if (f_boAllowAccess)
            {
                manageDeleteBtnState(m_hSelectedHS);   // required after headset correction/change in port
            }
            else
            {
                setDeleteBtnState(f_boAllowAccess);
            }
        }

        public void downloadingApplicnUpdate()
        {
            // The update button is disabled once a download starts.
            this.m_hbtnCheckForUpdate.Enabled = false;
            Color control = SystemColors.Control;
            this.m_hbtnCheckForUpdate.BackColor = control;  // for removing border effect when hiding
            this.m_hbtnCheckForUpdate.UseVisualStyleBackColor = true;
        }

        public void updateAsHSConnectFailed()
        {
            showNoHeadsetConnected();
        }

        public void setAppUIdisplay(bool f_boEnableAppUIdisplay)
        {
            // The flag is stored inverted, so true here means the UI is shown.
            m_boDontShowUI = !f_boEnableAppUIdisplay;
        }

        public void showMSOCCallControlValue(bool f_boCallCtrlForMSOCOnly)
        {
            // A new value raises CheckedChanged, which passes the value to the listener and
            // enables Apply.
            this.m_hchkBoxCallControlForMSOC.Checked = f_boCallCtrlForMSOCOnly;
        }

        public Boolean getCallCtrlChkBoxEnabledValue()
        {
            Boolean retVal = false;
            // Returns false when the checkbox does not exist.
            if (this.m_hchkBoxCallControlForMSOC != null)
            {
                retVal = this.m_hchkBoxCallControlForMSOC.Enabled;
            }
            return retVal;
        }

        public void disableAudioModeSetting(Boolean f_boShowAM)
        {
            // The controls are always disabled here. Only their visibility depends on the
            // argument.
            this.m_hchkBoxAlwaysAudio.Enabled = false;
            this.m_hchkBoxAlwaysAudio.Visible = f_boShowAM;
            this.m_htlStrpMnuItmAlwaysAudio.Enabled = false;
            this.m_htlStrpMnuItmAlwaysAudio.Visible = f_boShowAM;
            m_htlStrpMnuItmSep2.Visible = f_boShowAM;
        }

        public void enableAudioModeSetting(Boolean f_boAudioModeStatus)
        {
            // Setting Checked raises CheckedChanged. A disabled Apply button is restored
            // afterwards, so loading the stored value does not count as a user change.
            Boolean l_boApplyState = this.m_hbtnApply.Enabled;

            this.m_hchkBoxAlwaysAudio.Visible = true;
            this.m_htlStrpMnuItmAlwaysAudio.Visible = true;
            m_htlStrpMnuItmSep2.Visible = true;
            // CheckedChanged may also call setAudioMode and the listener if the value differs from
            // m_boAudioMode.
            this.m_hchkBoxAlwaysAudio.Checked = f_boAudioModeStatus;
            this.m_hchkBoxAlwaysAudio.Enabled = true;
            this.m_htlStrpMnuItmAlwaysAudio.Checked = f_boAudioModeStatus;
            this.m_htlStrpMnuItmAlwaysAudio.Enabled = true;

            if (false == l_boApplyState)
            {
                this.m_hbtnApply.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the selected combo name back to a softphone id. With nothing selected, or a name
        /// that is not found, it returns SF_NONE_SELECTED_ID.
        /// </summary>
        public string getDefaultSoftPhoneId()
        {
            string l_hDefaultSF = null;
            CSoftphoneDetails l_hSoftphone = null;
            bool boSFFound = false;
            l_hDefaultSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;

            if (0 <= m_hcmbDefaultSF.SelectedIndex)
            {
                if (m_hcmbDefaultSF.SelectedItem.ToString() == CSoftPhoneStrings.OTHER_SF_DISPLAY_STR)
                {
                    // The Other entry returns its display string as its id.
                    l_hDefaultSF = CSoftPhoneStrings.OTHER_SF_DISPLAY_STR;
                    boSFFound = true;
                }
                else
                {
                    foreach (CSoftphoneDetails l_hSF in m_hlstSoftphoneDetails)
                    {
                        // An exact, case-sensitive match, unlike the case-insensitive lookup Apply
                        // uses when drawing the default.
                        if (l_hSF.m_hStrSoftphoneName == m_hcmbDefaultSF.SelectedItem.ToString())
                        {
                            l_hDefaultSF = l_hSF.m_hStrSoftphoneID;
                            boSFFound = true;
                            break;
                        }
                    }
                }
            }

            return l_hDefaultSF;
        }

        public void UpdateUISoftphonesList()
        {
            try
            {
                // Reading Handle from another thread can throw InvalidOperationException, which
                // the catch below turns into a message to the form.
                IntPtr handle = this.Handle;
                m_hSelfHandle = handle;
                // Posted, so the redraw runs after the current message has been handled.
                NativeMethods.PostMessageW(m_hSelfHandle, PelteZaMessages.WM_UPD_UI_AS_PER_LAYSFSTATUS, IntPtr.Zero, IntPtr.Zero);
            }
            catch (InvalidOperationException)
            {
                if (0 == (_iCrossThreadOperation & _CrossThreadOperation.UpdateUISoftphonesList))
                {
                    _iCrossThreadOperation &= _CrossThreadOperation.UpdateUISoftphonesList;
                    NativeMethods.SendMessage(m_hSelfHandle, PelteZaMessages.WM_UPD_SFNAMELABELS, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    // ignore this exception as this is normal behaviour by the framework.     
                }
            }
            catch (Exception /*e*/) { }
        }

        /// <summary>
        /// SendMessage blocks until the form's window procedure has handled the message.
        /// </summary>
        public void updateLyncStatus(bool f_boLyncRunning)
        {
            if (true == f_boLyncRunning)
            {
                // Each value selects its own message, and WndProc then adds or removes the Lync
                // entry.
                NativeMethods.SendMessage(m_hSelfHandle, PelteZaMessages.WM_UPD_LYNC_STATUS_INFO, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                NativeMethods.SendMessage(m_hSelfHandle, PelteZaMessages.WM_UPD_LYNC_STATUS_FALSE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public void UpdateUIDueToInstallationStatus()
        {
            // Unlike UpdateUISoftphonesList, this method catches no exception from reading Handle.
            IntPtr handle = this.Handle;
            m_hSelfHandle = handle;
            NativeMethods.PostMessageW(m_hSelfHandle, PelteZaMessages.WM_HS_INSTALLATION_STATUS, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Releases what the form holds at dispose: it closes help, disposes the held headset
        /// objects and clears the lists.
        /// </summary>
        private void cleanupResources()
        {
            IDisposable l_hDisposable = null;

            writeToLogFile("BririRel::frmCallControlAppUI::~frmCallControlAppUI", "Start");

            // Help is closed first.
            closeHelpFile();

            if (null != this.m_hDefHSWhenSuspend)
            {
                ((IDisposable)m_hDefHSWhenSuspend).Dispose();
                m_hDefHSWhenSuspend = null;
            }
            if (null != this.m_hSelectedHS)
            {
                ((IDisposable)m_hSelectedHS).Dispose();
                m_hSelectedHS = null;
            }
            if (null != this.m_hlstDisplayedHS)
            {
                this.m_hlstDisplayedHS.Clear();
                l_hDisposable = m_hlstDisplayedHS as IDisposable;
                if (null != l_hDisposable) { l_hDisposable.Dispose(); }
                m_hlstDisplayedHS = null;
            }
            if (null != this.m_hlstSFDisplayList)
            {
                this.m_hlstSFDisplayList.Clear();
                l_hDisposable = m_hlstSFDisplayList as IDisposable;
                if (null != l_hDisposable) { l_hDisposable.Dispose(); }
                m_hlstSFDisplayList = null;
            }

            if (null != this.m_hStrHSModel)
            {
                this.m_hStrHSModel = null;
            }

            if (null != this.m_himgLstHeadSet)
            {
                // The images are cleared before the list is disposed and the field is set to null.
                this.m_himgLstHeadSet.Images.Clear();
                ((IDisposable)m_himgLstHeadSet).Dispose();
                m_himgLstHeadSet = null;
            }
            if (null != this.m_hlstInstalledSoftphonesList)
            {
                l_hDisposable = m_hlstInstalledSoftphonesList as IDisposable;
                if (null != l_hDisposable) { l_hDisposable.Dispose(); }
                m_hlstInstalledSoftphonesList = null;
            }

            if (null != this.m_hlstOtherSoftphoneList)
            {
                l_hDisposable = m_hlstOtherSoftphoneList as IDisposable;
                if (null != l_hDisposable) { l_hDisposable.Dispose(); }
                m_hlstOtherSoftphoneList = null;
            }
            if (null != this.m_hStrDefaultSF)
            {
                this.m_hStrDefaultSF = null;
            }
            // Mono's NotifyIcon does not join the container: the tray icon goes here, while the window system is there.
            m_hnotifyIconSysTray.Dispose();
            if (components != null)
            {
                components.Dispose();
            }

            writeToLogFile("BririRel::frmCallControlAppUI::~frmCallControlAppUI", "End");
        }

        /// <summary>
        /// Builds all controls, nests them, applies this form's resources for the current UI
        /// culture and wires the event handlers. It leaves the form minimized, fully transparent
        /// and off the taskbar, and turns off cross-thread call checks for every control in the
        /// process.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager l_hResources = new System.ComponentModel.ComponentResourceManager(typeof(frmCallControlAppUI));

            {
                this.m_htabCtrlPelteZa = new System.Windows.Forms.TabControl();
                this.m_htabPgStatus = new System.Windows.Forms.TabPage();
                this.m_hgrpBxInUseHeadset = new System.Windows.Forms.GroupBox();
                this.m_hlblModelNameCntd = new System.Windows.Forms.Label();
                this.m_hlblConnected = new System.Windows.Forms.Label();
                this.m_hlblInUseHeadset = new System.Windows.Forms.Label();
                this.m_hlblManufacturerName = new System.Windows.Forms.Label();
                this.m_hlblModelName = new System.Windows.Forms.Label();
                this.m_hlblConnectedName = new System.Windows.Forms.Label();
                this.m_hlblManufacturer = new System.Windows.Forms.Label();
                this.m_hlblModel = new System.Windows.Forms.Label();
                this.m_hLblConnectedNameCntd = new System.Windows.Forms.Label();
                this.m_hgrpBxSoftPhones = new System.Windows.Forms.GroupBox();
                this.m_hlblInstalledSPs = new System.Windows.Forms.Label();
                this.m_hpnlBorderInstSPs = new System.Windows.Forms.Panel();
                this.m_hpnlBorderDefaultSP = new System.Windows.Forms.Panel();
                this.m_hlblDefaultSP = new System.Windows.Forms.Label();
                this.m_hScrlCtrlSFLabels = new System.Windows.Forms.ScrollableControl();
                this.m_hlblSoftphoneName2 = new System.Windows.Forms.Label();
                this.m_hlblSoftphoneName1 = new System.Windows.Forms.Label();
                this.m_hlblSoftphoneIcon2 = new System.Windows.Forms.Label();
                this.m_hlblSoftphoneIcon1 = new System.Windows.Forms.Label();
                this.m_htabCtrlDummy = new System.Windows.Forms.TabControl();
                this.m_htabPgSettings = new System.Windows.Forms.TabPage();
                this.m_hgrpBxInstalledSFs = new System.Windows.Forms.GroupBox();
                this.m_hcmbDefaultSF = new System.Windows.Forms.ComboBox();
                this.m_hgrpBoxCallControlForMSOC = new System.Windows.Forms.GroupBox();
                this.m_hchkBoxCallControlForMSOC = new System.Windows.Forms.CheckBox();
                this.m_hbtnSoundSettings = new System.Windows.Forms.Button();
                this.m_hgrpBxUseHeadset = new System.Windows.Forms.GroupBox();
                this.m_hWarnLabel3 = new System.Windows.Forms.Label();
                this.m_hWarnLabel2 = new System.Windows.Forms.Label();
                this.m_hWarnLabel1 = new System.Windows.Forms.Label();
                this.m_hcmbUseHeadset = new System.Windows.Forms.ComboBox();
                this.m_hgrpBxAppLaunch = new System.Windows.Forms.GroupBox();
                this.m_hchkBoxLaunchApp = new System.Windows.Forms.CheckBox();
                this.m_hchkBoxAlwaysAudio = new System.Windows.Forms.CheckBox();
                this.m_htabPgUpdates = new System.Windows.Forms.TabPage();
                this.m_hgrpBoxManualUpdates = new System.Windows.Forms.GroupBox();
                this.m_hbtnCheckForUpdate = new System.Windows.Forms.Button();
                this.m_hgrpBoxHSUUpdates = new System.Windows.Forms.GroupBox();
                this.m_hchkBoxNotifyOnNewSoftware = new System.Windows.Forms.CheckBox();
                this.m_htabPgAudioEngineSettings = new System.Windows.Forms.TabPage();
                this.m_hBtnStopAudio = new System.Windows.Forms.Button();
                this.m_hBtnStartAudio = new System.Windows.Forms.Button();
                this.m_hBtnInitializeDevices = new System.Windows.Forms.Button();
                this.m_hgrpBoxAESettings = new System.Windows.Forms.GroupBox();
                this.m_hcmbBoxBitsPerSample = new System.Windows.Forms.ComboBox();
                this.m_hlblBitsPerSample = new System.Windows.Forms.Label();
                this.m_hcmbBoxSampleRate = new System.Windows.Forms.ComboBox();
                this.m_hlblSampleRate = new System.Windows.Forms.Label();
                this.m_hcmbBoxChannelCount = new System.Windows.Forms.ComboBox();
                this.m_hlblChannelCount = new System.Windows.Forms.Label();
                this.m_htxtBoxAudioFrameSize = new System.Windows.Forms.TextBox();
                this.m_hlblAudioFrameSize = new System.Windows.Forms.Label();
                this.m_hgrpBoxAEDevices = new System.Windows.Forms.GroupBox();
                this.m_hcmbBoxDevice2 = new System.Windows.Forms.ComboBox();
                this.m_hcmbBoxDevice1 = new System.Windows.Forms.ComboBox();
                this.m_hLblAEDevice2 = new System.Windows.Forms.Label();
                this.m_hLblAEDevice1 = new System.Windows.Forms.Label();
                this.m_himgLstCommon = new System.Windows.Forms.ImageList(this.components);
                this.m_himgLstHeadSet = new System.Windows.Forms.ImageList(this.components);
                this.m_hpnlButtons = new System.Windows.Forms.Panel();
                this.m_hbtnHelp = new System.Windows.Forms.Button();
                this.m_hbtnApply = new System.Windows.Forms.Button();
                this.m_hbtnCancel = new System.Windows.Forms.Button();
                this.m_hbtnOk = new System.Windows.Forms.Button();
                this.m_hnotifyIconSysTray = new System.Windows.Forms.NotifyIcon(this.components);
                this.m_hcntxtMnuStrpSysTray = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.m_htlStrpMenuItmAppUpdates = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSep5 = new System.Windows.Forms.ToolStripSeparator();
                this.m_htlStrpMenuItmAbout = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSep1 = new System.Windows.Forms.ToolStripSeparator();
                this.m_htlStrpMnuItmOpen = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmHelp = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSep4 = new System.Windows.Forms.ToolStripSeparator();
                this.m_htlStrpMnuItmAlwaysAudio = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSep2 = new System.Windows.Forms.ToolStripSeparator();
                this.m_htlStrpMnuItmLanguage = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmEnglish = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmGerman = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmDanish = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmDutch = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmFrench = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmItalian = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSpanish = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSwedish = new System.Windows.Forms.ToolStripMenuItem();
                this.m_htlStrpMnuItmSep3 = new System.Windows.Forms.ToolStripSeparator();
                this.m_htlStrpMnuItmExit = new System.Windows.Forms.ToolStripMenuItem();
                this.m_hFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

                this.m_hlblDefltSPSlctdIcon = new System.Windows.Forms.Label();
                this.m_hlblDefltSPSlctdSPName = new System.Windows.Forms.Label();
            }

            System.Windows.Forms.ToolStripItem[] contextMenuStrip1 = new System.Windows.Forms.ToolStripItem[] {
            this.m_htlStrpMenuItmAppUpdates,
            this.m_htlStrpMnuItmSep5,
            this.m_htlStrpMenuItmAbout,
            this.m_htlStrpMnuItmSep1,
            this.m_htlStrpMnuItmOpen,
            this.m_htlStrpMnuItmHelp,
            this.m_htlStrpMnuItmSep4,
            this.m_htlStrpMnuItmAlwaysAudio,
            this.m_htlStrpMnuItmSep2,
            this.m_htlStrpMnuItmLanguage,
            this.m_htlStrpMnuItmSep3,
            this.m_htlStrpMnuItmExit};
            this.m_htabCtrlPelteZa.SuspendLayout();
            this.m_htabPgStatus.SuspendLayout();
            this.m_hgrpBxInUseHeadset.SuspendLayout();
            this.m_hgrpBxSoftPhones.SuspendLayout();
            this.m_hScrlCtrlSFLabels.SuspendLayout();
            this.m_htabPgSettings.SuspendLayout();
            this.m_hgrpBxInstalledSFs.SuspendLayout();
            this.m_hgrpBoxCallControlForMSOC.SuspendLayout();
            this.m_hgrpBxUseHeadset.SuspendLayout();
            this.m_hgrpBxAppLaunch.SuspendLayout();
            this.m_htabPgUpdates.SuspendLayout();
            this.m_hgrpBoxManualUpdates.SuspendLayout();
            this.m_hgrpBoxHSUUpdates.SuspendLayout();
            this.m_htabPgAudioEngineSettings.SuspendLayout();
            this.m_hgrpBoxAESettings.SuspendLayout();
            this.m_hgrpBoxAEDevices.SuspendLayout();
            this.m_hpnlButtons.SuspendLayout();
            this.m_hcntxtMnuStrpSysTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_htabCtrlPelteZa
            // 
            l_hResources.ApplyResources(this.m_htabCtrlPelteZa, "m_htabCtrlPelteZa");
            this.m_htabCtrlPelteZa.Controls.Add(this.m_htabPgStatus);
            this.m_htabCtrlPelteZa.Controls.Add(this.m_htabPgSettings);
            this.m_htabCtrlPelteZa.Controls.Add(this.m_htabPgUpdates);
            this.m_htabCtrlPelteZa.Controls.Add(this.m_htabPgAudioEngineSettings);
            this.m_htabCtrlPelteZa.ImageList = this.m_himgLstCommon;
            this.m_htabCtrlPelteZa.Multiline = true;
            this.m_htabCtrlPelteZa.Name = "m_htabCtrlPelteZa";
            this.m_htabCtrlPelteZa.SelectedIndex = 0;
            // 
            // m_htabPgStatus
            // 
            this.m_htabPgStatus.BackColor = System.Drawing.SystemColors.Control;
            this.m_htabPgStatus.Controls.Add(this.m_hgrpBxInUseHeadset);
            this.m_htabPgStatus.Controls.Add(this.m_hgrpBxSoftPhones);
            this.m_htabPgStatus.Controls.Add(this.m_htabCtrlDummy);
            l_hResources.ApplyResources(this.m_htabPgStatus, "m_htabPgStatus");
            this.m_htabPgStatus.Name = "m_htabPgStatus";
            // 
            // m_hgrpBxInUseHeadset
            // 
            this.m_hgrpBxInUseHeadset.BackColor = System.Drawing.SystemColors.Control;
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblModelNameCntd);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblConnected);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblInUseHeadset);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblManufacturerName);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblModelName);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblConnectedName);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblManufacturer);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hlblModel);
            this.m_hgrpBxInUseHeadset.Controls.Add(this.m_hLblConnectedNameCntd);
            this.m_hgrpBxInUseHeadset.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBxInUseHeadset, "m_hgrpBxInUseHeadset");
            this.m_hgrpBxInUseHeadset.Name = "m_hgrpBxInUseHeadset";
            this.m_hgrpBxInUseHeadset.TabStop = false;
            // 
            // m_hlblModelNameCntd
            // 
            l_hResources.ApplyResources(this.m_hlblModelNameCntd, "m_hlblModelNameCntd");
            this.m_hlblModelNameCntd.Name = "m_hlblModelNameCntd";
            // 
            // m_hlblConnected
            // 
            l_hResources.ApplyResources(this.m_hlblConnected, "m_hlblConnected");
            this.m_hlblConnected.Name = "m_hlblConnected";
            // 
            // m_hlblInUseHeadset
            // 
            l_hResources.ApplyResources(this.m_hlblInUseHeadset, "m_hlblInUseHeadset");
            this.m_hlblInUseHeadset.Name = "m_hlblInUseHeadset";
            // 
            // m_hlblManufacturerName
            // 
            l_hResources.ApplyResources(this.m_hlblManufacturerName, "m_hlblManufacturerName");
            this.m_hlblManufacturerName.Name = "m_hlblManufacturerName";
            // 
            // m_hlblModelName
            // 
            l_hResources.ApplyResources(this.m_hlblModelName, "m_hlblModelName");
            this.m_hlblModelName.Name = "m_hlblModelName";
            // 
            // m_hlblConnectedName
            // 
            l_hResources.ApplyResources(this.m_hlblConnectedName, "m_hlblConnectedName");
            this.m_hlblConnectedName.Name = "m_hlblConnectedName";
            // 
            // m_hlblManufacturer
            // 
            l_hResources.ApplyResources(this.m_hlblManufacturer, "m_hlblManufacturer");
            this.m_hlblManufacturer.Name = "m_hlblManufacturer";
            // 
            // m_hlblModel
            // 
            l_hResources.ApplyResources(this.m_hlblModel, "m_hlblModel");
            this.m_hlblModel.Name = "m_hlblModel";
            // 
            // m_hLblConnectedNameCntd
            // 
            l_hResources.ApplyResources(this.m_hLblConnectedNameCntd, "m_hLblConnectedNameCntd");
            this.m_hLblConnectedNameCntd.Name = "m_hLblConnectedNameCntd";
            // 
            // m_hgrpBxSoftPhones
            // 
            this.m_hgrpBxSoftPhones.BackColor = System.Drawing.SystemColors.Control;
            this.m_hgrpBxSoftPhones.Controls.Add(this.m_hlblInstalledSPs);
            this.m_hgrpBxSoftPhones.Controls.Add(this.m_hpnlBorderInstSPs);
            this.m_hgrpBxSoftPhones.Controls.Add(this.m_hpnlBorderDefaultSP);
            this.m_hgrpBxSoftPhones.Controls.Add(this.m_hlblDefaultSP);
            this.m_hgrpBxSoftPhones.Controls.Add(this.m_hScrlCtrlSFLabels);
            this.m_hgrpBxSoftPhones.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBxSoftPhones, "m_hgrpBxSoftPhones");
            this.m_hgrpBxSoftPhones.Name = "m_hgrpBxSoftPhones";
            this.m_hgrpBxSoftPhones.TabStop = false;
            this.m_hgrpBxSoftPhones.Enter += new System.EventHandler(this.m_hgrpBxSoftPhones_Enter);
            // 
            // m_hlblInstalledSPs
            // 
            l_hResources.ApplyResources(this.m_hlblInstalledSPs, "m_hlblInstalledSPs");
            this.m_hlblInstalledSPs.Name = "m_hlblInstalledSPs";
            // 
            // m_hpnlBorderInstSPs
            // 
            this.m_hpnlBorderInstSPs.BackColor = System.Drawing.SystemColors.GrayText;
            l_hResources.ApplyResources(this.m_hpnlBorderInstSPs, "m_hpnlBorderInstSPs");
            this.m_hpnlBorderInstSPs.Name = "m_hpnlBorderInstSPs";
            // 
            // m_hpnlBorderDefaultSP
            // 
            this.m_hpnlBorderDefaultSP.BackColor = System.Drawing.SystemColors.GrayText;
            l_hResources.ApplyResources(this.m_hpnlBorderDefaultSP, "m_hpnlBorderDefaultSP");
            this.m_hpnlBorderDefaultSP.Name = "m_hpnlBorderDefaultSP";
            // 
            // m_hlblDefaultSP
            // 
            l_hResources.ApplyResources(this.m_hlblDefaultSP, "m_hlblDefaultSP");
            this.m_hlblDefaultSP.Name = "m_hlblDefaultSP";
            // 
            // m_hScrlCtrlSFLabels
            // 
            l_hResources.ApplyResources(this.m_hScrlCtrlSFLabels, "m_hScrlCtrlSFLabels");
            this.m_hScrlCtrlSFLabels.BackColor = System.Drawing.SystemColors.Control;
            this.m_hScrlCtrlSFLabels.Controls.Add(this.m_hlblSoftphoneName2);
            this.m_hScrlCtrlSFLabels.Controls.Add(this.m_hlblSoftphoneName1);
            this.m_hScrlCtrlSFLabels.Controls.Add(this.m_hlblSoftphoneIcon2);
            this.m_hScrlCtrlSFLabels.Controls.Add(this.m_hlblSoftphoneIcon1);
            this.m_hScrlCtrlSFLabels.Name = "m_hScrlCtrlSFLabels";
            // 
            // m_hlblSoftphoneName2
            // 
            l_hResources.ApplyResources(this.m_hlblSoftphoneName2, "m_hlblSoftphoneName2");
            this.m_hlblSoftphoneName2.Name = "m_hlblSoftphoneName2";
            // 
            // m_hlblSoftphoneName1
            // 
            l_hResources.ApplyResources(this.m_hlblSoftphoneName1, "m_hlblSoftphoneName1");
            this.m_hlblSoftphoneName1.Name = "m_hlblSoftphoneName1";
            // 
            // m_hlblSoftphoneIcon2
            // 
            l_hResources.ApplyResources(this.m_hlblSoftphoneIcon2, "m_hlblSoftphoneIcon2");
            this.m_hlblSoftphoneIcon2.Name = "m_hlblSoftphoneIcon2";
            // 
            // m_hlblSoftphoneIcon1
            // 
            l_hResources.ApplyResources(this.m_hlblSoftphoneIcon1, "m_hlblSoftphoneIcon1");
            this.m_hlblSoftphoneIcon1.Name = "m_hlblSoftphoneIcon1";
            // 
            // m_htabCtrlDummy
            // 
            l_hResources.ApplyResources(this.m_htabCtrlDummy, "m_htabCtrlDummy");
            this.m_htabCtrlDummy.Name = "m_htabCtrlDummy";
            this.m_htabCtrlDummy.SelectedIndex = 0;
            this.m_htabCtrlDummy.TabStop = false;
            // 
            // m_htabPgSettings
            // 
            this.m_htabPgSettings.BackColor = System.Drawing.SystemColors.Control;
            this.m_htabPgSettings.Controls.Add(this.m_hgrpBxInstalledSFs);
            this.m_htabPgSettings.Controls.Add(this.m_hgrpBoxCallControlForMSOC);
            this.m_htabPgSettings.Controls.Add(this.m_hbtnSoundSettings);
            this.m_htabPgSettings.Controls.Add(this.m_hgrpBxUseHeadset);
            this.m_htabPgSettings.Controls.Add(this.m_hgrpBxAppLaunch);
            this.m_htabPgSettings.Controls.Add(this.m_hchkBoxAlwaysAudio);
            l_hResources.ApplyResources(this.m_htabPgSettings, "m_htabPgSettings");
            this.m_htabPgSettings.Name = "m_htabPgSettings";
            // 
            // m_hgrpBxInstalledSFs
            // 
            this.m_hgrpBxInstalledSFs.Controls.Add(this.m_hcmbDefaultSF);
            this.m_hgrpBxInstalledSFs.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBxInstalledSFs, "m_hgrpBxInstalledSFs");
            this.m_hgrpBxInstalledSFs.Name = "m_hgrpBxInstalledSFs";
            this.m_hgrpBxInstalledSFs.TabStop = false;
            // 
            // m_hcmbDefaultSF
            // 
            this.m_hcmbDefaultSF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbDefaultSF.FormattingEnabled = true;
            l_hResources.ApplyResources(this.m_hcmbDefaultSF, "m_hcmbDefaultSF");
            this.m_hcmbDefaultSF.Name = "m_hcmbDefaultSF";
            this.m_hcmbDefaultSF.Sorted = false;
            this.m_hcmbDefaultSF.SelectedIndexChanged += new System.EventHandler(this.m_hcmbDefaultSF_SelectedIndexChanged);
            // 
            // m_hgrpBoxCallControlForMSOC
            // 
            this.m_hgrpBoxCallControlForMSOC.BackColor = System.Drawing.Color.Transparent;
            this.m_hgrpBoxCallControlForMSOC.Controls.Add(this.m_hchkBoxCallControlForMSOC);
            l_hResources.ApplyResources(this.m_hgrpBoxCallControlForMSOC, "m_hgrpBoxCallControlForMSOC");
            this.m_hgrpBoxCallControlForMSOC.Name = "m_hgrpBoxCallControlForMSOC";
            this.m_hgrpBoxCallControlForMSOC.TabStop = false;
            // 
            // m_hchkBoxCallControlForMSOC
            // 
            l_hResources.ApplyResources(this.m_hchkBoxCallControlForMSOC, "m_hchkBoxCallControlForMSOC");
            this.m_hchkBoxCallControlForMSOC.Name = "m_hchkBoxCallControlForMSOC";
            this.m_hchkBoxCallControlForMSOC.UseVisualStyleBackColor = true;
            this.m_hchkBoxCallControlForMSOC.CheckedChanged += new System.EventHandler(this.m_hchkBoxCallControlForMSOC_CheckedChanged);
            // 
            // m_hbtnSoundSettings
            // 
            l_hResources.ApplyResources(this.m_hbtnSoundSettings, "m_hbtnSoundSettings");
            this.m_hbtnSoundSettings.Name = "m_hbtnSoundSettings";
            this.m_hbtnSoundSettings.UseVisualStyleBackColor = true;
            this.m_hbtnSoundSettings.Click += new System.EventHandler(this.m_hbtnSoundSettings_Click);
            // 
            // m_hgrpBxUseHeadset
            // 
            this.m_hgrpBxUseHeadset.Controls.Add(this.m_hWarnLabel3);
            this.m_hgrpBxUseHeadset.Controls.Add(this.m_hWarnLabel2);
            this.m_hgrpBxUseHeadset.Controls.Add(this.m_hWarnLabel1);
            this.m_hgrpBxUseHeadset.Controls.Add(this.m_hcmbUseHeadset);
            this.m_hgrpBxUseHeadset.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBxUseHeadset, "m_hgrpBxUseHeadset");
            this.m_hgrpBxUseHeadset.Name = "m_hgrpBxUseHeadset";
            this.m_hgrpBxUseHeadset.TabStop = false;
            this.m_hgrpBxUseHeadset.Enter += new System.EventHandler(this.m_hgrpBxUseHeadset_Enter);
            // 
            // m_hWarnLabel3
            // 
            l_hResources.ApplyResources(this.m_hWarnLabel3, "m_hWarnLabel3");
            this.m_hWarnLabel3.ForeColor = System.Drawing.Color.Red;
            this.m_hWarnLabel3.Name = "m_hWarnLabel3";
            // 
            // m_hWarnLabel2
            // 
            l_hResources.ApplyResources(this.m_hWarnLabel2, "m_hWarnLabel2");
            this.m_hWarnLabel2.ForeColor = System.Drawing.Color.Red;
            this.m_hWarnLabel2.Name = "m_hWarnLabel2";
            // 
            // m_hWarnLabel1
            // 
            l_hResources.ApplyResources(this.m_hWarnLabel1, "m_hWarnLabel1");
            this.m_hWarnLabel1.ForeColor = System.Drawing.Color.Red;
            this.m_hWarnLabel1.Name = "m_hWarnLabel1";
            // 
            // m_hcmbUseHeadset
            // 
            this.m_hcmbUseHeadset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbUseHeadset.FormattingEnabled = true;
            l_hResources.ApplyResources(this.m_hcmbUseHeadset, "m_hcmbUseHeadset");
            this.m_hcmbUseHeadset.Name = "m_hcmbUseHeadset";
            this.m_hcmbUseHeadset.SelectionChangeCommitted += new System.EventHandler(this.m_hcmbUseHeadset_SelectionChangeCommitted);
            // 
            // m_hgrpBxAppLaunch
            // 
            this.m_hgrpBxAppLaunch.BackColor = System.Drawing.Color.Transparent;
            this.m_hgrpBxAppLaunch.Controls.Add(this.m_hchkBoxLaunchApp);
            l_hResources.ApplyResources(this.m_hgrpBxAppLaunch, "m_hgrpBxAppLaunch");
            this.m_hgrpBxAppLaunch.Name = "m_hgrpBxAppLaunch";
            this.m_hgrpBxAppLaunch.TabStop = false;
            // 
            // m_hchkBoxLaunchApp
            // 
            l_hResources.ApplyResources(this.m_hchkBoxLaunchApp, "m_hchkBoxLaunchApp");
            this.m_hchkBoxLaunchApp.Name = "m_hchkBoxLaunchApp";
            this.m_hchkBoxLaunchApp.UseVisualStyleBackColor = true;
            this.m_hchkBoxLaunchApp.CheckedChanged += new System.EventHandler(this.m_hchkBoxLaunchApp_CheckedChanged);
            // 
            // m_hchkBoxAlwaysAudio
            // 
            l_hResources.ApplyResources(this.m_hchkBoxAlwaysAudio, "m_hchkBoxAlwaysAudio");
            this.m_hchkBoxAlwaysAudio.Name = "m_hchkBoxAlwaysAudio";
            this.m_hchkBoxAlwaysAudio.UseVisualStyleBackColor = true;
            this.m_hchkBoxAlwaysAudio.CheckedChanged += new System.EventHandler(this.m_hchkBoxAlwaysAudio_CheckedChanged);
            // 
            // m_htabPgUpdates
            // 
            this.m_htabPgUpdates.BackColor = System.Drawing.SystemColors.Control;
            this.m_htabPgUpdates.Controls.Add(this.m_hgrpBoxManualUpdates);
            this.m_htabPgUpdates.Controls.Add(this.m_hgrpBoxHSUUpdates);
            l_hResources.ApplyResources(this.m_htabPgUpdates, "m_htabPgUpdates");
            this.m_htabPgUpdates.Name = "m_htabPgUpdates";
            // 
            // m_hgrpBoxManualUpdates
            // 
            this.m_hgrpBoxManualUpdates.Controls.Add(this.m_hbtnCheckForUpdate);
            this.m_hgrpBoxManualUpdates.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBoxManualUpdates, "m_hgrpBoxManualUpdates");
            this.m_hgrpBoxManualUpdates.Name = "m_hgrpBoxManualUpdates";
            this.m_hgrpBoxManualUpdates.TabStop = false;
            // 
            // m_hbtnCheckForUpdate
            // 
            l_hResources.ApplyResources(this.m_hbtnCheckForUpdate, "m_hbtnCheckForUpdate");
            this.m_hbtnCheckForUpdate.BackColor = System.Drawing.Color.Transparent;
            this.m_hbtnCheckForUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_hbtnCheckForUpdate.Name = "m_hbtnCheckForUpdate";
            this.m_hbtnCheckForUpdate.UseVisualStyleBackColor = false;
            this.m_hbtnCheckForUpdate.Click += new System.EventHandler(this.m_hbtnCheckForUpdate_Click);
            // 
            // m_hgrpBoxHSUUpdates
            // 
            this.m_hgrpBoxHSUUpdates.Controls.Add(this.m_hchkBoxNotifyOnNewSoftware);
            this.m_hgrpBoxHSUUpdates.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBoxHSUUpdates, "m_hgrpBoxHSUUpdates");
            this.m_hgrpBoxHSUUpdates.Name = "m_hgrpBoxHSUUpdates";
            this.m_hgrpBoxHSUUpdates.TabStop = false;
            // 
            // m_hchkBoxNotifyOnNewSoftware
            // 
            l_hResources.ApplyResources(this.m_hchkBoxNotifyOnNewSoftware, "m_hchkBoxNotifyOnNewSoftware");
            this.m_hchkBoxNotifyOnNewSoftware.BackColor = System.Drawing.SystemColors.Control;
            this.m_hchkBoxNotifyOnNewSoftware.Checked = true;
            this.m_hchkBoxNotifyOnNewSoftware.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_hchkBoxNotifyOnNewSoftware.Name = "m_hchkBoxNotifyOnNewSoftware";
            this.m_hchkBoxNotifyOnNewSoftware.UseVisualStyleBackColor = false;
            this.m_hchkBoxNotifyOnNewSoftware.CheckedChanged += new System.EventHandler(this.m_hchkBoxNotifyOnNewSoftware_CheckedChanged);
            // 
            // m_htabPgAudioEngineSettings
            // 
            this.m_htabPgAudioEngineSettings.BackColor = System.Drawing.SystemColors.Control;
            this.m_htabPgAudioEngineSettings.Controls.Add(this.m_hBtnStopAudio);
            this.m_htabPgAudioEngineSettings.Controls.Add(this.m_hBtnStartAudio);
            this.m_htabPgAudioEngineSettings.Controls.Add(this.m_hBtnInitializeDevices);
            this.m_htabPgAudioEngineSettings.Controls.Add(this.m_hgrpBoxAESettings);
            this.m_htabPgAudioEngineSettings.Controls.Add(this.m_hgrpBoxAEDevices);
            l_hResources.ApplyResources(this.m_htabPgAudioEngineSettings, "m_htabPgAudioEngineSettings");
            this.m_htabPgAudioEngineSettings.Name = "m_htabPgAudioEngineSettings";
            // 
            // m_hBtnStopAudio
            // 
            l_hResources.ApplyResources(this.m_hBtnStopAudio, "m_hBtnStopAudio");
            this.m_hBtnStopAudio.Name = "m_hBtnStopAudio";
            this.m_hBtnStopAudio.UseVisualStyleBackColor = true;
            this.m_hBtnStopAudio.Click += new System.EventHandler(this.m_hBtnStopAudio_Click);
            // 
            // m_hBtnStartAudio
            // 
            l_hResources.ApplyResources(this.m_hBtnStartAudio, "m_hBtnStartAudio");
            this.m_hBtnStartAudio.Name = "m_hBtnStartAudio";
            this.m_hBtnStartAudio.UseVisualStyleBackColor = true;
            this.m_hBtnStartAudio.Click += new System.EventHandler(this.m_hBtnStartAudio_Click);
            // 
            // m_hBtnInitializeDevices
            // 
            l_hResources.ApplyResources(this.m_hBtnInitializeDevices, "m_hBtnInitializeDevices");
            this.m_hBtnInitializeDevices.Name = "m_hBtnInitializeDevices";
            this.m_hBtnInitializeDevices.UseVisualStyleBackColor = true;
            this.m_hBtnInitializeDevices.Click += new System.EventHandler(this.m_hBtnInitializeDevices_Click);
            // 
            // m_hgrpBoxAESettings
            // 
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hcmbBoxBitsPerSample);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hlblBitsPerSample);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hcmbBoxSampleRate);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hlblSampleRate);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hcmbBoxChannelCount);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hlblChannelCount);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_htxtBoxAudioFrameSize);
            this.m_hgrpBoxAESettings.Controls.Add(this.m_hlblAudioFrameSize);
            this.m_hgrpBoxAESettings.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBoxAESettings, "m_hgrpBoxAESettings");
            this.m_hgrpBoxAESettings.Name = "m_hgrpBoxAESettings";
            this.m_hgrpBoxAESettings.TabStop = false;
            // 
            // m_hcmbBoxBitsPerSample
            // 
            this.m_hcmbBoxBitsPerSample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbBoxBitsPerSample.FormattingEnabled = true;
            this.m_hcmbBoxBitsPerSample.Items.AddRange(new object[] {
            l_hResources.GetString("m_hcmbBoxBitsPerSample.Items"),
            l_hResources.GetString("m_hcmbBoxBitsPerSample.Items1")});
            l_hResources.ApplyResources(this.m_hcmbBoxBitsPerSample, "m_hcmbBoxBitsPerSample");
            this.m_hcmbBoxBitsPerSample.Name = "m_hcmbBoxBitsPerSample";
            // 
            // m_hlblBitsPerSample
            // 
            l_hResources.ApplyResources(this.m_hlblBitsPerSample, "m_hlblBitsPerSample");
            this.m_hlblBitsPerSample.Name = "m_hlblBitsPerSample";
            // 
            // m_hcmbBoxSampleRate
            // 
            this.m_hcmbBoxSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbBoxSampleRate.FormattingEnabled = true;
            this.m_hcmbBoxSampleRate.Items.AddRange(new object[] {
            l_hResources.GetString("m_hcmbBoxSampleRate.Items"),
            l_hResources.GetString("m_hcmbBoxSampleRate.Items1"),
            l_hResources.GetString("m_hcmbBoxSampleRate.Items2"),
            l_hResources.GetString("m_hcmbBoxSampleRate.Items3")});
            l_hResources.ApplyResources(this.m_hcmbBoxSampleRate, "m_hcmbBoxSampleRate");
            this.m_hcmbBoxSampleRate.Name = "m_hcmbBoxSampleRate";
            // 
            // m_hlblSampleRate
            // 
            l_hResources.ApplyResources(this.m_hlblSampleRate, "m_hlblSampleRate");
            this.m_hlblSampleRate.Name = "m_hlblSampleRate";
            // 
            // m_hcmbBoxChannelCount
            // 
            this.m_hcmbBoxChannelCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbBoxChannelCount.FormattingEnabled = true;
            this.m_hcmbBoxChannelCount.Items.AddRange(new object[] {
            l_hResources.GetString("m_hcmbBoxChannelCount.Items"),
            l_hResources.GetString("m_hcmbBoxChannelCount.Items1")});
            l_hResources.ApplyResources(this.m_hcmbBoxChannelCount, "m_hcmbBoxChannelCount");
            this.m_hcmbBoxChannelCount.Name = "m_hcmbBoxChannelCount";
            // 
            // m_hlblChannelCount
            // 
            l_hResources.ApplyResources(this.m_hlblChannelCount, "m_hlblChannelCount");
            this.m_hlblChannelCount.Name = "m_hlblChannelCount";
            // 
            // m_htxtBoxAudioFrameSize
            // 
            l_hResources.ApplyResources(this.m_htxtBoxAudioFrameSize, "m_htxtBoxAudioFrameSize");
            this.m_htxtBoxAudioFrameSize.Name = "m_htxtBoxAudioFrameSize";
            // 
            // m_hlblAudioFrameSize
            // 
            l_hResources.ApplyResources(this.m_hlblAudioFrameSize, "m_hlblAudioFrameSize");
            this.m_hlblAudioFrameSize.Name = "m_hlblAudioFrameSize";
            // 
            // m_hgrpBoxAEDevices
            // 
            this.m_hgrpBoxAEDevices.Controls.Add(this.m_hcmbBoxDevice2);
            this.m_hgrpBoxAEDevices.Controls.Add(this.m_hcmbBoxDevice1);
            this.m_hgrpBoxAEDevices.Controls.Add(this.m_hLblAEDevice2);
            this.m_hgrpBoxAEDevices.Controls.Add(this.m_hLblAEDevice1);
            this.m_hgrpBoxAEDevices.ForeColor = System.Drawing.Color.Black;
            l_hResources.ApplyResources(this.m_hgrpBoxAEDevices, "m_hgrpBoxAEDevices");
            this.m_hgrpBoxAEDevices.Name = "m_hgrpBoxAEDevices";
            this.m_hgrpBoxAEDevices.TabStop = false;
            // 
            // m_hcmbBoxDevice2
            // 
            this.m_hcmbBoxDevice2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbBoxDevice2.FormattingEnabled = true;
            l_hResources.ApplyResources(this.m_hcmbBoxDevice2, "m_hcmbBoxDevice2");
            this.m_hcmbBoxDevice2.Name = "m_hcmbBoxDevice2";
            // 
            // m_hcmbBoxDevice1
            // 
            this.m_hcmbBoxDevice1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_hcmbBoxDevice1.FormattingEnabled = true;
            l_hResources.ApplyResources(this.m_hcmbBoxDevice1, "m_hcmbBoxDevice1");
            this.m_hcmbBoxDevice1.Name = "m_hcmbBoxDevice1";
            // 
            // m_hLblAEDevice2
            // 
            l_hResources.ApplyResources(this.m_hLblAEDevice2, "m_hLblAEDevice2");
            this.m_hLblAEDevice2.Name = "m_hLblAEDevice2";
            // 
            // m_hLblAEDevice1
            // 
            l_hResources.ApplyResources(this.m_hLblAEDevice1, "m_hLblAEDevice1");
            this.m_hLblAEDevice1.Name = "m_hLblAEDevice1";
            // 
            // m_himgLstCommon
            // 
            this.m_himgLstCommon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(l_hResources.GetObject("m_himgLstCommon.ImageStream")));
            this.m_himgLstCommon.TransparentColor = System.Drawing.SystemColors.Control;
            this.m_himgLstCommon.Images.SetKeyName(0, "Status.ico");
            this.m_himgLstCommon.Images.SetKeyName(1, "Settings.ico");
            this.m_himgLstCommon.Images.SetKeyName(2, "Updates.ico");
            this.m_himgLstCommon.Images.SetKeyName(3, "Product upgrade.ico");
            // 
            // m_himgLstHeadSet
            // 
            this.m_himgLstHeadSet.ImageStream = ((System.Windows.Forms.ImageListStreamer)(l_hResources.GetObject("m_himgLstHeadSet.ImageStream")));
            this.m_himgLstHeadSet.TransparentColor = System.Drawing.Color.White;
            this.m_himgLstHeadSet.Images.SetKeyName(0, "BW900.jpg");
            this.m_himgLstHeadSet.Images.SetKeyName(1, "VMX100T_normal.jpg");
            // 
            // m_hpnlButtons
            // 
            l_hResources.ApplyResources(this.m_hpnlButtons, "m_hpnlButtons");
            this.m_hpnlButtons.Controls.Add(this.m_hbtnHelp);
            this.m_hpnlButtons.Controls.Add(this.m_hbtnApply);
            this.m_hpnlButtons.Controls.Add(this.m_hbtnCancel);
            this.m_hpnlButtons.Controls.Add(this.m_hbtnOk);
            this.m_hpnlButtons.Name = "m_hpnlButtons";
            // 
            // m_hbtnHelp
            // 
            l_hResources.ApplyResources(this.m_hbtnHelp, "m_hbtnHelp");
            this.m_hbtnHelp.Name = "m_hbtnHelp";
            this.m_hbtnHelp.UseVisualStyleBackColor = true;
            this.m_hbtnHelp.Click += new System.EventHandler(this.m_hbtnHelp_Click);
            // 
            // m_hbtnApply
            // 
            l_hResources.ApplyResources(this.m_hbtnApply, "m_hbtnApply");
            this.m_hbtnApply.Name = "m_hbtnApply";
            this.m_hbtnApply.UseVisualStyleBackColor = true;
            this.m_hbtnApply.Click += new System.EventHandler(this.m_hbtnApply_Click);
            // 
            // m_hbtnCancel
            // 
            l_hResources.ApplyResources(this.m_hbtnCancel, "m_hbtnCancel");
            this.m_hbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_hbtnCancel.Name = "m_hbtnCancel";
            this.m_hbtnCancel.UseVisualStyleBackColor = true;
            this.m_hbtnCancel.Click += new System.EventHandler(this.m_hbtnCancel_Click);
            // 
            // m_hbtnOk
            // 
            l_hResources.ApplyResources(this.m_hbtnOk, "m_hbtnOk");
            this.m_hbtnOk.Name = "m_hbtnOk";
            this.m_hbtnOk.UseVisualStyleBackColor = true;
            this.m_hbtnOk.Click += new System.EventHandler(this.m_hbtnOk_Click);
            // 
            // m_hnotifyIconSysTray
            // 
            this.m_hnotifyIconSysTray.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.m_hnotifyIconSysTray.ContextMenuStrip = this.m_hcntxtMnuStrpSysTray;
            l_hResources.ApplyResources(this.m_hnotifyIconSysTray, "m_hnotifyIconSysTray");
            this.m_hnotifyIconSysTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_hnotifyIconSysTray_MouseDoubleClick);
            // 
            // m_hcntxtMnuStrpSysTray
            // 
            this.m_hcntxtMnuStrpSysTray.BackColor = System.Drawing.SystemColors.Control;
            this.m_hcntxtMnuStrpSysTray.Items.AddRange(contextMenuStrip1);
            this.m_hcntxtMnuStrpSysTray.Name = "contextMenuStrip1";
            l_hResources.ApplyResources(this.m_hcntxtMnuStrpSysTray, "m_hcntxtMnuStrpSysTray");
            // 
            // m_htlStrpMenuItmAppUpdates
            // 
            l_hResources.ApplyResources(this.m_htlStrpMenuItmAppUpdates, "m_htlStrpMenuItmAppUpdates");
            this.m_htlStrpMenuItmAppUpdates.Name = "m_htlStrpMenuItmAppUpdates";
            this.m_htlStrpMenuItmAppUpdates.Click += new System.EventHandler(this.m_htlStrpMenuItmAppUpdates_Click);
            // 
            // m_htlStrpMnuItmSep5
            // 
            this.m_htlStrpMnuItmSep5.Name = "m_htlStrpMnuItmSep5";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSep5, "m_htlStrpMnuItmSep5");
            // 
            // m_htlStrpMenuItmAbout
            // 
            this.m_htlStrpMenuItmAbout.Name = "m_htlStrpMenuItmAbout";
            l_hResources.ApplyResources(this.m_htlStrpMenuItmAbout, "m_htlStrpMenuItmAbout");
            this.m_htlStrpMenuItmAbout.Click += new System.EventHandler(this.m_htlStrpMenuItmAbout_Click);
            // 
            // m_htlStrpMnuItmSep1
            // 
            this.m_htlStrpMnuItmSep1.Name = "m_htlStrpMnuItmSep1";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSep1, "m_htlStrpMnuItmSep1");
            // 
            // m_htlStrpMnuItmOpen
            // 
            l_hResources.ApplyResources(this.m_htlStrpMnuItmOpen, "m_htlStrpMnuItmOpen");
            this.m_htlStrpMnuItmOpen.Name = "m_htlStrpMnuItmOpen";
            this.m_htlStrpMnuItmOpen.Click += new System.EventHandler(this.m_htlStrpMnuItmOpen_Click);
            // 
            // m_htlStrpMnuItmHelp
            // 
            l_hResources.ApplyResources(this.m_htlStrpMnuItmHelp, "m_htlStrpMnuItmHelp");
            this.m_htlStrpMnuItmHelp.Name = "m_htlStrpMnuItmHelp";
            this.m_htlStrpMnuItmHelp.Click += new System.EventHandler(this.m_htlStrpMnuItmHelp_Click);
            // 
            // m_htlStrpMnuItmSep4
            // 
            this.m_htlStrpMnuItmSep4.Name = "m_htlStrpMnuItmSep4";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSep4, "m_htlStrpMnuItmSep4");
            // 
            // m_htlStrpMnuItmAlwaysAudio
            // 
            this.m_htlStrpMnuItmAlwaysAudio.Name = "m_htlStrpMnuItmAlwaysAudio";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmAlwaysAudio, "m_htlStrpMnuItmAlwaysAudio");
            this.m_htlStrpMnuItmAlwaysAudio.Click += new System.EventHandler(this.m_htlStrpMnuItmAlwaysAudio_Click);
            // 
            // m_htlStrpMnuItmSep2
            // 
            this.m_htlStrpMnuItmSep2.Name = "m_htlStrpMnuItmSep2";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSep2, "m_htlStrpMnuItmSep2");
            // 
            // m_htlStrpMnuItmLanguage
            // 
            System.Windows.Forms.ToolStripItem[] l_hStrpMnuItmLanguageDropDownItems = new System.Windows.Forms.ToolStripItem[] {
            this.m_htlStrpMnuItmEnglish,
            this.m_htlStrpMnuItmGerman,
            this.m_htlStrpMnuItmDanish,
            this.m_htlStrpMnuItmDutch,
            this.m_htlStrpMnuItmFrench,
            this.m_htlStrpMnuItmItalian,
            this.m_htlStrpMnuItmSpanish,
            this.m_htlStrpMnuItmSwedish};
            this.m_htlStrpMnuItmLanguage.DropDownItems.AddRange(l_hStrpMnuItmLanguageDropDownItems);

            l_hResources.ApplyResources(this.m_htlStrpMnuItmLanguage, "m_htlStrpMnuItmLanguage");
            this.m_htlStrpMnuItmLanguage.Name = "m_htlStrpMnuItmLanguage";
            // 
            // m_htlStrpMnuItmEnglish
            // 
            this.m_htlStrpMnuItmEnglish.CheckOnClick = true;
            this.m_htlStrpMnuItmEnglish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            l_hResources.ApplyResources(this.m_htlStrpMnuItmEnglish, "m_htlStrpMnuItmEnglish");
            this.m_htlStrpMnuItmEnglish.Name = "m_htlStrpMnuItmEnglish";
            this.m_htlStrpMnuItmEnglish.Click += new System.EventHandler(this.m_htlStrpMnuItmEnglish_Click);
            // 
            // m_htlStrpMnuItmGerman
            // 
            this.m_htlStrpMnuItmGerman.CheckOnClick = true;
            this.m_htlStrpMnuItmGerman.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_htlStrpMnuItmGerman.Name = "m_htlStrpMnuItmGerman";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmGerman, "m_htlStrpMnuItmGerman");
            this.m_htlStrpMnuItmGerman.Click += new System.EventHandler(this.m_htlStrpMnuItmGerman_Click);
            // 
            // m_htlStrpMnuItmDanish
            // 
            this.m_htlStrpMnuItmDanish.Name = "m_htlStrpMnuItmDanish";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmDanish, "m_htlStrpMnuItmDanish");
            this.m_htlStrpMnuItmDanish.Click += new System.EventHandler(this.m_htlStrpMnuItmDanish_Click);
            // 
            // m_htlStrpMnuItmDutch
            // 
            this.m_htlStrpMnuItmDutch.Name = "m_htlStrpMnuItmDutch";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmDutch, "m_htlStrpMnuItmDutch");
            this.m_htlStrpMnuItmDutch.Click += new System.EventHandler(this.m_htlStrpMnuItmDutch_Click);
            // 
            // m_htlStrpMnuItmFrench
            // 
            this.m_htlStrpMnuItmFrench.Name = "m_htlStrpMnuItmFrench";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmFrench, "m_htlStrpMnuItmFrench");
            this.m_htlStrpMnuItmFrench.Click += new System.EventHandler(this.m_htlStrpMnuItmFrench_Click);
            // 
            // m_htlStrpMnuItmItalian
            // 
            this.m_htlStrpMnuItmItalian.Name = "m_htlStrpMnuItmItalian";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmItalian, "m_htlStrpMnuItmItalian");
            this.m_htlStrpMnuItmItalian.Click += new System.EventHandler(this.m_htlStrpMnuItmItalian_Click);
            // 
            // m_htlStrpMnuItmSpanish
            // 
            this.m_htlStrpMnuItmSpanish.CheckOnClick = true;
            this.m_htlStrpMnuItmSpanish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_htlStrpMnuItmSpanish.Name = "m_htlStrpMnuItmSpanish";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSpanish, "m_htlStrpMnuItmSpanish");
            this.m_htlStrpMnuItmSpanish.Click += new System.EventHandler(this.m_htlStrpMnuItmSpanish_Click);
            // 
            // m_htlStrpMnuItmSwedish
            // 
            this.m_htlStrpMnuItmSwedish.Name = "m_htlStrpMnuItmSwedish";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSwedish, "m_htlStrpMnuItmSwedish");
            this.m_htlStrpMnuItmSwedish.Click += new System.EventHandler(this.m_htlStrpMnuItmSwedish_Click);
            // 
            // m_htlStrpMnuItmSep3
            // 
            this.m_htlStrpMnuItmSep3.Name = "m_htlStrpMnuItmSep3";
            l_hResources.ApplyResources(this.m_htlStrpMnuItmSep3, "m_htlStrpMnuItmSep3");
            // 
            // m_htlStrpMnuItmExit
            // 
            l_hResources.ApplyResources(this.m_htlStrpMnuItmExit, "m_htlStrpMnuItmExit");
            this.m_htlStrpMnuItmExit.Name = "m_htlStrpMnuItmExit";
            this.m_htlStrpMnuItmExit.Click += new System.EventHandler(this.m_htlStrpMnuItmExit_Click);
            // 
            // m_hFolderBrowserDialog
            // 
            this.m_hFolderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.m_hFolderBrowserDialog.ShowNewFolderButton = false;

            l_hResources.ApplyResources(this.m_hlblDefltSPSlctdIcon, "m_hlblDefltSPSlctdIcon");
            this.m_hlblDefltSPSlctdIcon.Name = "m_hlblDefltSPSlctdIcon";

            l_hResources.ApplyResources(this.m_hlblDefltSPSlctdSPName, "m_hlblDefltSPSlctdSPName");
            this.m_hlblDefltSPSlctdSPName.Name = "m_hlblDefltSPSlctdSPName";
            // 
            // frmCallControlAppUI
            // 
            this.AcceptButton = this.m_hbtnOk;
            l_hResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.CancelButton = this.m_hbtnCancel;
            this.Controls.Add(this.m_htabCtrlPelteZa);
            this.Controls.Add(this.m_hpnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCallControlAppUI";
            Control.CheckForIllegalCrossThreadCalls = false;
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Activated += new System.EventHandler(this.frmCallControlAppUI_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCallControlAppUI_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCallControlAppUI_FormClosed);
            this.Load += new System.EventHandler(this.frmCallControlAppUI_Load);
            this.Shown += new System.EventHandler(this.frmCallControlAppUI_Shown);
            this.VisibleChanged += new System.EventHandler(this.frmCallControlAppUI_VisibleChanged);
            this.m_htabCtrlPelteZa.ResumeLayout(false);
            this.m_htabPgStatus.ResumeLayout(false);
            this.m_hgrpBxInUseHeadset.ResumeLayout(false);
            this.m_hgrpBxInUseHeadset.PerformLayout();
            this.m_hgrpBxSoftPhones.ResumeLayout(false);
            this.m_hgrpBxSoftPhones.PerformLayout();
            this.m_hScrlCtrlSFLabels.ResumeLayout(false);
            this.m_htabPgSettings.ResumeLayout(false);
            this.m_hgrpBxInstalledSFs.ResumeLayout(false);
            this.m_hgrpBoxCallControlForMSOC.ResumeLayout(false);
            this.m_hgrpBoxCallControlForMSOC.PerformLayout();
            this.m_hgrpBxUseHeadset.ResumeLayout(false);
            this.m_hgrpBxUseHeadset.PerformLayout();
            this.m_hgrpBxAppLaunch.ResumeLayout(false);
            this.m_hgrpBxAppLaunch.PerformLayout();
            this.m_htabPgUpdates.ResumeLayout(false);
            this.m_hgrpBoxManualUpdates.ResumeLayout(false);
            this.m_hgrpBoxHSUUpdates.ResumeLayout(false);
            this.m_hgrpBoxHSUUpdates.PerformLayout();
            this.m_htabPgAudioEngineSettings.ResumeLayout(false);
            this.m_hgrpBoxAESettings.ResumeLayout(false);
            this.m_hgrpBoxAESettings.PerformLayout();
            this.m_hgrpBoxAEDevices.ResumeLayout(false);
            this.m_hgrpBoxAEDevices.PerformLayout();
            this.m_hpnlButtons.ResumeLayout(false);
            this.m_hcntxtMnuStrpSysTray.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Label m_hWarnLabel3;
        private Label m_hWarnLabel2;
        private Label m_hWarnLabel1;
        private GroupBox m_hgrpBoxCallControlForMSOC;
        private CheckBox m_hchkBoxCallControlForMSOC;
        /// <summary>
        /// Hidden tab control that receives the audio engine page in Load, which takes that page
        /// off the visible tab strip.
        /// </summary>
        private TabControl m_htabCtrlDummy;
        private FolderBrowserDialog m_hFolderBrowserDialog;
        private TabControl m_htabCtrlPelteZa;
        private TabPage m_htabPgStatus;
        private TabPage m_htabPgSettings;
        private Panel m_hpnlButtons;
        private GroupBox m_hgrpBxSoftPhones;
        
        private GroupBox m_hgrpBxAppLaunch;
        private Button m_hbtnHelp;
        private Button m_hbtnApply;
        private Button m_hbtnCancel;
        private Button m_hbtnOk;
 
        private ImageList m_himgLstCommon;
        private GroupBox m_hgrpBxInUseHeadset;
        private Label m_hlblManufacturer;
        private Label m_hlblModel;
        private GroupBox m_hgrpBxUseHeadset;
        private Button m_hbtnSoundSettings;
        /// <summary>
        /// Its items stay index-aligned with m_hlstDisplayedHS, and slot 0 holds the placeholder
        /// text.
        /// </summary>
        private ComboBox m_hcmbUseHeadset;
        private Label m_hlblManufacturerName;
        private Label m_hlblModelName;
        private Label m_hlblModelNameCntd;

        private Label m_hlblConnectedName;
        private Label m_hLblConnectedNameCntd;
        private CheckBox m_hchkBoxLaunchApp;
        private Label m_hlblInUseHeadset;
        private Label m_hlblConnected;
        private ImageList m_himgLstHeadSet;

        /// <summary>
        /// Created with the components container, so disposing that container also removes the tray
        /// icon.
        /// </summary>
        private NotifyIcon m_hnotifyIconSysTray;
        private ContextMenuStrip m_hcntxtMnuStrpSysTray;
        private ToolStripMenuItem m_htlStrpMenuItmAbout;
        private ToolStripSeparator m_htlStrpMnuItmSep1;
        private ToolStripMenuItem m_htlStrpMnuItmOpen;
        private ToolStripMenuItem m_htlStrpMnuItmHelp;
        private ToolStripSeparator m_htlStrpMnuItmSep2;
        private ToolStripMenuItem m_htlStrpMnuItmExit;
        private ToolStripMenuItem m_htlStrpMnuItmLanguage;
        private ToolStripMenuItem m_htlStrpMnuItmEnglish;
        private ToolStripMenuItem m_htlStrpMnuItmSpanish;
        private ToolStripMenuItem m_htlStrpMnuItmGerman;
        private ToolStripMenuItem m_htlStrpMnuItmDanish;
        private ToolStripMenuItem m_htlStrpMnuItmDutch;
        private ToolStripMenuItem m_htlStrpMnuItmFrench;
        private ToolStripMenuItem m_htlStrpMnuItmItalian;
        private ToolStripMenuItem m_htlStrpMnuItmSwedish;
        /// <summary>
        /// The language item checked last. It is unchecked when another language is picked.
        /// </summary>
        private ToolStripMenuItem m_htlStrpMnuItmLastSelection;
        private ToolStripSeparator m_htlStrpMnuItmSep3;

        private CheckBox m_hchkBoxAlwaysAudio;
        private ToolStripSeparator m_htlStrpMnuItmSep4;
        private ToolStripMenuItem m_htlStrpMnuItmAlwaysAudio;
        private TabPage m_htabPgUpdates;
        private GroupBox m_hgrpBoxManualUpdates;
        private Button m_hbtnCheckForUpdate;
        private GroupBox m_hgrpBoxHSUUpdates;
        private CheckBox m_hchkBoxNotifyOnNewSoftware;
        private ToolStripMenuItem m_htlStrpMenuItmAppUpdates;
        private ToolStripSeparator m_htlStrpMnuItmSep5;
        /// <summary>
        /// Holds the softphone rows. The four designer labels inside it serve as templates for row
        /// size and position.
        /// </summary>
        private ScrollableControl m_hScrlCtrlSFLabels;

        private GroupBox m_hgrpBxInstalledSFs;
        private Label m_hlblSoftphoneName2;
        private Label m_hlblSoftphoneName1;
        private Label m_hlblSoftphoneIcon2;
        private Label m_hlblSoftphoneIcon1;
        private TabPage m_htabPgAudioEngineSettings;

        private GroupBox m_hgrpBoxAEDevices;
        private ComboBox m_hcmbBoxDevice2;
        private ComboBox m_hcmbBoxDevice1;
        private Label m_hLblAEDevice2;
        private Label m_hLblAEDevice1;
        private GroupBox m_hgrpBoxAESettings;

        private Label m_hlblAudioFrameSize;
        private ComboBox m_hcmbBoxBitsPerSample;
        private Label m_hlblBitsPerSample;
        private ComboBox m_hcmbBoxSampleRate;
        private Label m_hlblSampleRate;
        private ComboBox m_hcmbBoxChannelCount;
        private Label m_hlblChannelCount;
        private TextBox m_htxtBoxAudioFrameSize;
        private Button m_hBtnStopAudio;
        private Button m_hBtnStartAudio;
        private Button m_hBtnInitializeDevices;
        /// <summary>
        /// An unsorted drop-down list, so the order is the order in which fillDefaultSFComboBox or
        /// Load adds the names.
        /// </summary>
        private ComboBox m_hcmbDefaultSF;
        private Panel m_hpnlBorderDefaultSP;
        private Label m_hlblDefaultSP;
        private Label m_hlblInstalledSPs;
        private Panel m_hpnlBorderInstSPs;
        /// <summary>
        /// These two labels are never added to any container. Only their size, alignment and
        /// position are copied for the default-softphone label.
        /// </summary>
        private Label m_hlblDefltSPSlctdSPName;
        private Label m_hlblDefltSPSlctdIcon;

        #region ClassCSoftphoneDisplay
        partial class CSoftphoneDisplay : IDisposable
        {
            #region class member variables

            /// <summary>
            /// Row labels. They are null for a default wrapper and after Dispose.
            /// </summary>
            private System.Windows.Forms.Label m_hLblSFIcon = null;
            private System.Windows.Forms.Label m_hLblSFName = null;
            private System.Windows.Forms.Label m_hLblSFNameCntdOnLine2 = null;
            /// <summary>
            /// Must be the form itself, because the layout methods cast it to frmCallControlAppUI.
            /// </summary>
            private Object m_hObjOwner = null;
            /// <summary>
            /// Static labels are shared by every instance, so there is only one default-softphone
            /// display per process, whichever form created it.
            /// </summary>
            private static System.Windows.Forms.Label m_hLblDefaultSFIcon = null;
            private static System.Windows.Forms.Label m_hLblDefaultSFName = null;
            private bool m_boIsDefaultSF;
            #endregion
            /// <summary>
            /// A default wrapper creates the shared static labels once and reuses them afterwards.
            /// A row wrapper creates two new labels of its own.
            /// </summary>
            public CSoftphoneDisplay(Object f_hObjOwner, bool f_boSetDefaultSF)
            {
                m_hObjOwner = f_hObjOwner;
                if (true == f_boSetDefaultSF)
                {
                    if (null == m_hLblDefaultSFIcon)    /// Create only single Static Instances for HS Monitor
                    {
                        m_hLblDefaultSFIcon = new System.Windows.Forms.Label();
                    }
                    if (null == m_hLblDefaultSFName)
                    {
                        m_hLblDefaultSFName = new System.Windows.Forms.Label();
                    }
                }
                else
                {
                    m_hLblSFIcon = new System.Windows.Forms.Label();
                    m_hLblSFName = new System.Windows.Forms.Label();
                }
                // The instance only keeps a flag. getSFName and clearDisplayForDefaultSF use the
                // static labels when it is set.
                m_boIsDefaultSF = f_boSetDefaultSF;
                m_hLblSFNameCntdOnLine2 = null;
            }

            /// <summary>
            /// Drops references only. Label controls already added to the form stay there.
            /// </summary>
            private void libdispose()
            {
                m_hObjOwner = null;
                m_hLblSFIcon = null;
                m_hLblSFName = null;
                if (null != m_hLblSFNameCntdOnLine2)
                {
                    ((IDisposable)m_hLblSFNameCntdOnLine2).Dispose();
                    m_hLblSFNameCntdOnLine2 = null;
                }
            }

            #region Public Methods for CSoftphoneDisplay
            /// <summary>
            /// Replaces the row labels with labels supplied by the caller.
            /// </summary>
            public void setForSFDisplay(System.Windows.Forms.Label fhLblSFIcon, System.Windows.Forms.Label f_hLblSFName)
            {
                m_hLblSFIcon = fhLblSFIcon;
                m_hLblSFName = f_hLblSFName;
            }

            /// <summary>
            /// Only for row wrappers: a default wrapper has null row labels and would throw here.
            /// </summary>
            public void clearDisplay()
            {
                m_hLblSFIcon.Image = null;
                m_hLblSFName.Text = "";
                if (null != m_hLblSFNameCntdOnLine2)
                {
                    ((IDisposable)m_hLblSFNameCntdOnLine2).Dispose();
                    m_hLblSFNameCntdOnLine2 = null;
                }
            }

            public void setLocationSizeOfSFLabel(int f_nSFDisplayIndex, int f_nTopOffset, int f_nLeftOffset)
            {
                frmCallControlAppUI l_hFormInstance = null;
                // Returns at once for a default wrapper, which has no row labels.
                if ((null == m_hLblSFIcon) || (null == m_hLblSFName)) { return; }
                /* 12334: remember that contents of f_hObjOwner are being changed in a static member below.
                 * Not a good idea to store non-static data members in static members */
                l_hFormInstance = (frmCallControlAppUI)m_hObjOwner;
                l_hFormInstance.m_hScrlCtrlSFLabels.Controls.Add(m_hLblSFIcon);
                l_hFormInstance.m_hScrlCtrlSFLabels.Controls.Add(m_hLblSFName);

                //// Copy size, location and font from any label on main form ////
                m_hLblSFIcon.Size = l_hFormInstance.m_hlblSoftphoneIcon1.Size;
                m_hLblSFIcon.ImageAlign = l_hFormInstance.m_hlblSoftphoneIcon1.ImageAlign;

                m_hLblSFName.Size = l_hFormInstance.m_hlblSoftphoneName1.Size;
                ////////////////////////////////////////////////////////////////

                m_hLblSFIcon.AutoSize = false;
                m_hLblSFName.AutoSize = true;
                // Each row is two icon heights below the previous, plus 1. With an icon 20 px
                // high, row 2 sits at 2*40+1 = 81.
                int spacingOthRows = ((f_nSFDisplayIndex * (2 * l_hFormInstance.m_hlblSoftphoneIcon1.Height)) + 1);
                // With vendor-defined usage, rows are placed relative to the scroll control.
                // Otherwise the scroll control's own Top is added: with Top 15 and a 20 px icon,
                // row 1 sits at 15 + 41 = 56.
                if (l_hFormInstance.m_hCallControlEventListener.isDeviceVendorDefinedUsageSupported())
                {
                    m_hLblSFIcon.Top = spacingOthRows;
                }
                else
                {
                    m_hLblSFIcon.Top = l_hFormInstance.m_hScrlCtrlSFLabels.Top + spacingOthRows;
                }
                m_hLblSFName.Top = m_hLblSFIcon.Top;

                // The offset is subtracted from the template label's left position.
                m_hLblSFIcon.Left = l_hFormInstance.m_hlblSoftphoneIcon1.Left - f_nLeftOffset;
                m_hLblSFName.Left = l_hFormInstance.m_hlblSoftphoneName1.Left - f_nLeftOffset;
            }

            /// <summary>
            /// Places the shared default labels in the softphones group box, copying size and
            /// alignment from the hidden template labels.
            /// </summary>
            public void setLocationSizeOfDefaultSFLabel(int f_nSFDisplayIndex, int f_nTopOffset, int f_nLeftOffset)
            {
                frmCallControlAppUI l_hFormInstance = null;
                if ((null == m_hLblDefaultSFIcon) || (null == m_hLblDefaultSFName)) { return; }
                /* 12334: remember that contents of f_hObjOwner are being changed in a static member below.
                 * Not a good idea to store non-static data members in static members */
                l_hFormInstance = (frmCallControlAppUI)m_hObjOwner;
                l_hFormInstance.m_hgrpBxSoftPhones.Controls.Add(m_hLblDefaultSFIcon);
                l_hFormInstance.m_hgrpBxSoftPhones.Controls.Add(m_hLblDefaultSFName);

                //// Copy size, location and font from any label on main form ////
                m_hLblDefaultSFIcon.Size = l_hFormInstance.m_hlblDefltSPSlctdIcon.Size;
                m_hLblDefaultSFIcon.ImageAlign = l_hFormInstance.m_hlblDefltSPSlctdIcon.ImageAlign;

                m_hLblDefaultSFName.Size = l_hFormInstance.m_hlblDefltSPSlctdSPName.Size;
                ////////////////////////////////////////////////////////////////

                m_hLblDefaultSFIcon.AutoSize = false;
                m_hLblDefaultSFName.AutoSize = true;
                // The default label is raised 3 px above the offset the caller passes in.
                m_hLblDefaultSFIcon.Top = f_nTopOffset - 3;
                // If m_hlblInstalledSPs.Top is 60, m_hpnlBorderDefaultSP.Top is 30 and
                // m_hlblDefaultSP is 13 px high, callers pass 43 and both labels sit at 40.
                m_hLblDefaultSFName.Top = m_hLblDefaultSFIcon.Top;
                m_hLblDefaultSFIcon.Left = l_hFormInstance.m_hlblDefltSPSlctdIcon.Left - f_nLeftOffset;
                m_hLblDefaultSFName.Left = l_hFormInstance.m_hlblDefltSPSlctdSPName.Left - f_nLeftOffset;
            }

            /// <summary>
            /// For a default wrapper, the name comes from the shared static label, so it can still
            /// be read after the wrapper is disposed. A disposed row wrapper has a null label and
            /// throws here.
            /// </summary>
            public string getSFName()
            {
                string str;
                if (m_boIsDefaultSF)
                {
                    str = m_hLblDefaultSFName.Text;
                }
                else
                {
                    str = m_hLblSFName.Text;
                }
                return str;
            }

            public Boolean isSFDefault()
            {
                return m_boIsDefaultSF;
            }
            /// <summary>
            /// Works on the shared static labels, which exist only once some default wrapper has
            /// been created.
            /// </summary>
            public void clearDisplayForDefaultSF()
            {
                m_hLblDefaultSFIcon.Image = null;
                m_hLblDefaultSFName.Text = "";
            }
            #endregion

            #region IDisposable Members

            /// <summary>
            /// Only managed references are released, and there is no finalizer work.
            /// </summary>
            protected virtual void Dispose(bool f_boDisposing)
            {
                if (f_boDisposing)
                    libdispose();
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion


        }
        #endregion

        /// <summary>
        /// On .NET Framework, this attribute lets corrupted-state exceptions reach handlers in this
        /// method. The body uses only a try/finally.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally makes sure the base form is disposed even if cleanup throws.
                try { cleanupResources(); }
                finally { base.Dispose(true); }
            }
            else
            {
                // Finalizer path: cleanupResources, which touches managed objects, is skipped, and
                // only the base form's cleanup runs.
                base.Dispose(false);
            }
        }

        private void m_hgrpBxSoftPhones_Enter(object sender, EventArgs e)
        {

        }

        private void m_hgrpBxUseHeadset_Enter(object sender, EventArgs e)
        {

        }
    }
}
