using System; //Convert.
using System.Collections.Generic; //List().
using System.IO; //File.Exists().
using System.Windows.Forms; //MessageBox.
using RenneNex;
using RalteRia;
using DorlaVel;

/// <summary>
/// All UI related activity involving data or notification from the Logic component shall be handled here.
/// </summary>
partial class CUIManager : ICallControlEventListener, IDiscoveryUIEventListener,
                   ISoftwareUpdateEventListener, IHSUDownloadEventListener, IDisposable
{
    #region variables and functions

    //feel free to set as public and directly update.
    public BririRel.frmCallControlAppUI m_hfrmApplicationUI;
    /// <summary>
    /// A null form field means that window is not open. Every method that uses one of these fields
    /// checks for null first.
    /// </summary>
    public BririRel.frmDiscoverAndPairHS m_hfrmDiscoverAndPairHS;
    public BririRel.frmHSUDownloadStatus m_hHSUDownloadStatus;
    public BririRel.frmDisplayReleaseNote m_hfrmDisplayReleaseNote;
    public CLogManager m_hUIMgrLogInstance;

    /// <summary>
    /// This holds the only instance and is created lazily by getInstance. The constructor is
    /// private, so no other instance can exist.
    /// </summary>
    private static CUIManager m_hActiveInstance;

    private IUIEventListener m_hUIEventListener;
    private string m_hStrCurrentLanguage;  //for forms other than frmHeadSetupMainform.

    #endregion

    #region Specialized Member Functions

    ///<summary>Destructor.</summary>
    private void releaseResources()
    {
        writeToLog("CUIManager::~CUIManager", "Start");
        writeToLog("CUIManager::~CUIManager", "End");
    }
    #endregion

    #region Public Member Functions

    /// <summary>
    /// Get the single instance of CUImanager.
    /// </summary>
    /// <param name="f_hUIEventListener">Object of listener.</param>
    /// <param name="f_hStrCurLanguage">Current language.</param>
    /// <returns>Returns the instance pointer.</returns>
    public static CUIManager getInstance(object f_hUIEventListener, string f_hStrCurLanguage)
    {
        // Only the first call creates the instance. Later calls return it unchanged and ignore
        // both arguments, so a new listener or language passed here has no effect.
        if (null == m_hActiveInstance)
        {
            m_hActiveInstance = new CUIManager(f_hUIEventListener, f_hStrCurLanguage);
        }

        return m_hActiveInstance;
    }

    /// <summary>
    /// Show the headsets that have been discovered
    /// </summary>
    /// <param name="f_hlstDiscvdHSList">Headsets Discovered</param>
    /// <param name="f_hlstPairedHSList">Paired headsets</param>
    public void showHSDiscovered(List<CHeadsetInfo> f_hlstDiscvdHSList, List<CHeadsetInfo> f_hlstPairedHSList)
    {
        writeToLog("CUIManager::showHSDiscovered", "Start");

        // The discovery form exists only while beginDiscoveryOfHS has it open as a dialog. Results
        // that arrive at any other time are dropped. This check comes before the count log, so a
        // null list is not touched when the form is closed.
        if (null == m_hfrmDiscoverAndPairHS)
        {
            return;
        }

        List<CHeadsetInfo> hlstDiscvdHss = new List<CHeadsetInfo>();
        int nPairedIndex = 0;
        CHeadsetInfo hHSInfo = null;

        writeToLog("CUIManager::showHSDiscovered", "Discovered headsets count: "
                                           + Convert.ToString(f_hlstDiscvdHSList.Count));

        for (int nCnt = 0; nCnt < f_hlstDiscvdHSList.Count; nCnt++)
        {
            // Each entry is copied into a new CHeadsetInfo. The paired flag and name set below
            // therefore land on the copy and are never written to the caller's entries.
            hHSInfo = new CHeadsetInfo();
            hHSInfo.op_Assign(f_hlstDiscvdHSList[nCnt]);

            // A non-negative result is the index of the match in the paired list. Any negative
            // value means the headset is not paired, and the discovered entry is kept as it is.
            nPairedIndex = CCommonUtilities.isHeadsetInThisList(hHSInfo, f_hlstPairedHSList);
            if (0 <= nPairedIndex)
            {
                CHeadsetInfo hPairedHSInfo = f_hlstPairedHSList[nPairedIndex];
                hHSInfo.m_boHSPaired = true;
                // For a paired headset, the name stored in the paired list replaces the name
                // reported by discovery.
                hHSInfo.m_hStrHSName = hPairedHSInfo.m_hStrHSName;
            }

            // Entries are added in the same order as the discovered list. The list-box index later
            // passed to rememberAsToPairHeadset therefore matches a position in that discovered
            // list.
            hlstDiscvdHss.Add(hHSInfo);
        }

        m_hfrmDiscoverAndPairHS.showHSDiscovered(hlstDiscvdHss);

        writeToLog("CUIManager::showHSDiscovered", "End");
    }

    /// <summary>
    /// Get the string corresponding to message ID.
    /// </summary>
    /// <param name="f_eAppMessageID">Message ID as in enum</param>
    /// <param name="f_hStrMessage">Out: To return the message string</param>
    /// <returns>Returns true if ID identified.</returns>
    public bool getMessageStringFromID(AppMessages f_eAppMessageID,
                                       ref string f_hStrMessage)
    {
        bool boDone = true;

        // Callers must pass a non-null string. On null the method returns false and leaves the
        // argument as null. showBalloonPopup and showMessageBox pass "" for this reason.
        if (null == f_hStrMessage)
        {
            return false;
        }

        switch (f_eAppMessageID)
        {
        case AppMessages.AMSG_HEADSET_CONNECTED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_HEADSET_CONNECTED_MSG_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_REDIALING:
            f_hStrMessage = Module1.getLanguageString("APPMSG_REDIALING_MSG_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_HS_DISCONNECTED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_HEADSET_DISCONNECTED_MSG_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_HSCONNECT_FAILED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_HEADSET_CONNECT_FAILED_MSG_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_END_APPLICATION_BTDEVICE_MISSING:
            f_hStrMessage = Module1.getLanguageString("APPMSG_END_APPLICN_BT_DEVICE_MISSING_MSG_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_REDIAL_NOT_SUPPORTED:
            // The two looked-up strings are joined with no separator, so any spacing must come
            // from the localized text itself.
            f_hStrMessage = Module1.getLanguageString("REDIAL_NOT_SUPPORTED_STR", m_hStrCurrentLanguage)
                            + Module1.getLanguageString("AIM_SF_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_REDIAL_FAILED_NOHISTORY:
            f_hStrMessage = Module1.getLanguageString("APPMSG_REDIAL_FAILED_NO_HISTORY_FOUND_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_DEFAULT_HS_CHANGED_TO:
            f_hStrMessage = Module1.getLanguageString("APPMSG_DEFAULT_HS_CHANGED_TO_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_SURE_TO_DELETE_HEADSET:
            f_hStrMessage = Module1.getLanguageString("APPMSG_SURE_TO_DELETE_HEADSET_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_WAITING_FOR_REBOOT:
            f_hStrMessage = Module1.getLanguageString("APPMSG_WAITING_FOR_REBOOT_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_ASK_USER_IF_DOWNLOAD:
            f_hStrMessage = Module1.getLanguageString("APPMSG_ASK_USER_IF_DOWNLOAD_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_NO_UPDATE_AVAILABLE:
            f_hStrMessage = Module1.getLanguageString("APPMSG_NO_UPDATE_AVAILABLE_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_DOWNLOAD_IN_PROGRESS:
            f_hStrMessage = Module1.getLanguageString("APPMSG_DOWNLOAD_IN_PROGRESS_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_UNABLE_TO_CHECK_UPDATES:
            f_hStrMessage = Module1.getLanguageString("APPMSG_UNABLE_TO_CHECK_FOR_UPDATE_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_FILE_CORRUPTED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_ERROR_IN_DOWNLOAD_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_SURE_TO_REVERT_PREVIOUS_VERSION:
            // The two localized strings are shown on separate lines. The same "{0}\n{1}" pattern
            // is used in the other two-part messages.
            f_hStrMessage = string.Format("{0}\n{1}", Module1.getLanguageString("APPMSG_SURE_TO_REVERT_PREVIOUS_VERSION_STR", m_hStrCurrentLanguage),
                                          Module1.getLanguageString("APPMSG_APP_CLOSED_AND_UNINSTALLED_STR", m_hStrCurrentLanguage));
            break;
        case AppMessages.AMSG_ONLY_NUMBERS_ALLOWED_IN_PIN:
            f_hStrMessage = Module1.getLanguageString("APPMSG_ONLY_NUMBERS_ALLOWED_IN_PIN_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_CONNECT_ONLY_ONE_HEADSET:
            f_hStrMessage = string.Format("{0}\n{1}", Module1.getLanguageString("APPMSG_CONNECT_ONLY_ONE_HEADSET_STR", m_hStrCurrentLanguage),
                                          Module1.getLanguageString("APPMSG_DISCONNECT_OTHER_HEADSETS_STR", m_hStrCurrentLanguage));
            break;
        case AppMessages.AMSG_PIN_CHANGED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_PIN_CHANGED_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_PIN_CHANGE_FAILED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_PIN_CHANGE_FAILED_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_HSU_INSTALLED_WITHOUT_ADMIN_RIGHTS:
            f_hStrMessage = string.Format("{0}\n{1}", Module1.getLanguageString("APPMSG_HSU_INSTALLED_WITHOUT_ADMIN_RIGHTS_STR", m_hStrCurrentLanguage),
                                          Module1.getLanguageString("APPMSG_REINSTALL_HSU_WITH_ADMIN_RIGHTS_STR", m_hStrCurrentLanguage));
            break;
        case AppMessages.AMSG_SHOW_UI_ONLY_FOR_MSOC:
            f_hStrMessage = Module1.getLanguageString("APPMSG_CALL_CONTROL_FOR_MSOC_ONLY_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_WAIT_WHILE_HSU_BEING_UPDATED:
            f_hStrMessage = Module1.getLanguageString("APPMSG_WAIT_WHILE_HSU_BEING_UPDATED_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_DUAL_SP_NOT_SUPPORTED_WARNING_MSG:
            f_hStrMessage = Module1.getLanguageString("APPMSG_DUAL_SP_NOT_SUPPORTED_WARNG_MSG_STR", m_hStrCurrentLanguage);
            break;
        case AppMessages.AMSG_NO_FILE:
            f_hStrMessage = Module1.getLanguageString("APPMSG_NO_FILE_MSG_STR", m_hStrCurrentLanguage);
            break;
        // Any ID not listed, such as AMSG_HEADSET_NOT_PRESENT or AMSG_NO_INDICATION, yields an
        // empty string and false.
        default:
            f_hStrMessage = "";
            boDone = false;
            break;
        }

        return boDone;
    }

    /// <summary>
    /// Make changes for the current language both in UI component and given forms.
    /// </summary>
    public void makeChangesForThisLanguage(string f_hStrLanguage)
    {
        if (null == f_hStrLanguage)
        {
            return;
        }
        // A blank or whitespace-only name falls back to the default language. A null name returns
        // early and leaves the current language unchanged.
        if (f_hStrLanguage.Trim().Length <= 0)
        {
            f_hStrLanguage = ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_LANGUAGE;
        }

        if (null != m_hStrCurrentLanguage)
        {
            m_hStrCurrentLanguage = null;
        }
        // The new language must be stored before the calls below. getDefaultListOptionString and
        // the form updates all read m_hStrCurrentLanguage.
        m_hStrCurrentLanguage = f_hStrLanguage;

        // There is no null check on the listener here, so this relies on getInstance having
        // received a non-null listener.
        m_hUIEventListener.updateDefaultOptionStrings(getDefaultListOptionString());

        //refresh only the ones that need to display the opted language for the languages.
        displayAllUIComponents();

        if (null != m_hfrmDiscoverAndPairHS)
        {
            m_hfrmDiscoverAndPairHS.setAsCurrentLanguageAndUpdateUI(m_hStrCurrentLanguage);
        }

        if (null != m_hHSUDownloadStatus)
        {
            m_hHSUDownloadStatus.setAsCurrentLanguageAndUpdateUI(m_hStrCurrentLanguage);
        }
    }

    /// <summary>
    /// Set the CLogManager object as used by the UI component.
    /// </summary>
    public void setLogManagerInstance()
    {
        // Call this after both m_hfrmApplicationUI and m_hUIMgrLogInstance are set. Otherwise the
        // form keeps no log instance or the old one.
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.m_hLogManager = m_hUIMgrLogInstance;
        }
    }

    /// <summary>
    /// End the application with or without showing proper message.
    /// </summary>
    /// <param name="f_eAppMessageID">Message ID</param>
    public void endApplication(AppMessages f_eAppMessageID)
    {
        string hStrMessage = null;
        hStrMessage = "";

        // AMSG_NO_INDICATION ends the application silently. Any other ID first shows its message
        // while the main form still exists.
        if (AppMessages.AMSG_NO_INDICATION != f_eAppMessageID)
        {
            showMessageBox(f_eAppMessageID, ZaldaLin.MessageBoxType.E_MESSAGEBOX_DEFAULT,
                           ZaldaLin.MessageBoxButton.E_MESSAGEBOX_BTN_DEFAULT);
        }

        // Without the main form, nothing is shown and nothing is ended, because showMessageBox
        // also needs that form.
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.endApplication();
        }
    }

    public void showLaunchOptionAsPerConfig(bool f_boSupported)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.showLaunchOptionAsPerConfig(f_boSupported);
        }
    }

    public void showCallControlOptionAsPerConfig(bool f_boSupported)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.showCallControlOptionAsPerConfig(f_boSupported);
        }
    }

    public void showLanguageOptionAsPerConfig(bool f_boSupported)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.showLanguageOptionAsPerConfig(f_boSupported);
        }
    }

    /// <summary>
    /// Returns the default option for selection list. Used to show the English or respective
    /// language depending on current language selection.
    /// </summary>
    /// <returns>String for default list option</returns>
    public string getDefaultListOptionString()
    {
        string hStrList = null; //1. Is changed for every change in language.
        hStrList = "";
        // The lookup runs on every call, so the result always follows the current language.
        hStrList = Module1.getLanguageString("DEFAULT_LIST_OPTION_STR", m_hStrCurrentLanguage);
        return hStrList;
    }

    /// <returns>Returns a list of paired headsets.</returns>
    public virtual List<CHeadsetInfo> getListOfAttachedHeadsets()
    {
        return m_hUIEventListener.getListOfPairedHeadsets();
    }

    /// <summary>
    /// Disconnect the default HS.
    /// </summary>
    public virtual void disconnectDefaultHS()
    {
        writeToLog("CUIManager::disconnectDefaultHS", "");
        m_hUIEventListener.disconnectDefaultHS();
    }

    /// <summary>
    /// Delete the given headset.
    /// </summary>
    /// <param name="f_hHSToDelete">Headset to delete</param>
    /// <returns>Returns true if delete done. False if not</returns>
    public virtual bool deleteHeadset(CHeadsetInfo f_hHSToDelete)
    {
        return m_hUIEventListener.deleteHeadset(f_hHSToDelete);
    }

    public virtual bool updateHSImageFile(string f_hStrModel)
    {
        bool boUpdated = false;

        // The main form must exist before the listener is asked to update the image. Without it
        // the result is false and the listener is not called.
        if (null != m_hfrmApplicationUI)
        {
            boUpdated = m_hUIEventListener.updateHSImageFile(f_hStrModel);
        }

        return boUpdated;
    }

    public virtual void updateUIStatusTab()
    {
        if (null != m_hUIEventListener)
        {
            m_hUIEventListener.updateUIStatusTab();
        }
    }

    /// <summary>
    /// Called when new SF is added to HSU "Softphones" folder
    /// </summary>
    public virtual void refreshInstalledSFList()
    {
        if(null!= m_hUIEventListener)
        {
            m_hUIEventListener.refreshInstalledSFList();
        }
    }

    /// <summary>
    /// Called when there are more than one softphones of same category installed on the PC
    /// Display info balloon to notify the same to the user.
    /// </summary>
    public virtual void showWarningMsgBalloonPopUp()
    {
        // An empty additional text is passed here, so the balloon text ends with a space after the
        // localized warning.
        showBalloonPopup(AppMessages.AMSG_DUAL_SP_NOT_SUPPORTED_WARNING_MSG, "");
    }

    /// <summary>
    /// Display the headsets that are paired//not double-tested.
    /// </summary>
    /// <param name="f_hlstPairedHeadsetsList">List of paired headsets</param>
    public void showListOfPairedHeadsets(List<CHeadsetInfo> f_hlstPairedHeadsetsList)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.displayPairedHeadsetsList(f_hlstPairedHeadsetsList);
        }
    }

    public void showAppLaunchOption(bool f_boAppLaunchOption)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.displayAppLaunchOption(f_boAppLaunchOption);
        }
    }

    /// <summary>
    /// Show the balloon pop-up with the message and message-type.
    /// </summary>
    /// <param name="f_eMessageID">Message ID as in enum.</param>
    /// <param name="f_hStrAdditionalInfo">Any additional message string.</param>
    public void showBalloonPopup(AppMessages f_eMessageID, string f_hStrAdditionalInfo)
    {
        string hStrMessage = null;
        writeToLog("CUIManager::showBalloonPopup", "Start");
        hStrMessage = "";
        // The return value is ignored, so an unknown ID produces a balloon containing only the
        // additional text.
        getMessageStringFromID(f_eMessageID, ref hStrMessage);

        // Only null skips the append. An empty string, as passed by showWarningMsgBalloonPopUp,
        // still adds a trailing space.
        if (null != f_hStrAdditionalInfo)
        {
            hStrMessage += " ";
            hStrMessage += f_hStrAdditionalInfo;
        }

        // The icon type comes from getMessageBoxType, while the text comes from
        // getMessageStringFromID. The two switches are separate, so a new ID has to be added to
        // both.
        ZaldaLin.MessageBoxType eMsgBoxType = getMessageBoxType(f_eMessageID);

        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.showBalloonPopup(hStrMessage, eMsgBoxType);
        }
        writeToLog("CUIManager::showBalloonPopup", "End");
    }

    /// <summary>
    /// Show the message box with proper buttons and message as per ID.
    /// </summary>
    /// <param name="f_eMessageID">Message ID as in enum</param>
    /// <param name="f_eMsgBoxType">Type of message box as used in windows</param>
    /// <param name="f_eMsgBoxButton">Types of buttons required</param>
    /// <returns>Returns as per MessageBof.Show()</returns>
    public int showMessageBox(AppMessages f_eMessageID, ZaldaLin.MessageBoxType f_eMsgBoxType,
                              ZaldaLin.MessageBoxButton f_eMsgBoxButton)
    {
        string hStrMessage = null;
        writeToLog("CUIManager::showMessageBox", "Start");
        hStrMessage = "";
        getMessageStringFromID(f_eMessageID, ref hStrMessage);

        // DialogResult.None is 0 and is returned unchanged when there is no main form. Callers
        // therefore cannot tell a missing form from a dialog closed without a choice.
        int nResult = (int) DialogResult.None;  //0

        if (null != m_hfrmApplicationUI)
        {
            nResult = m_hfrmApplicationUI.showMessageBox(hStrMessage, f_eMsgBoxType,
                                                         f_eMsgBoxButton);
        }
        writeToLog("CUIManager::showMessageBox", "End");
        return nResult;
    }

    /// <summary>
    /// Similar to the showDefaultHeadsetAsStatusMsg() by creation. Same should be done for this.
    /// </summary>
    public void showAsConnectedHeadset(CHeadsetInfo f_hConnectedHS)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.displayAsConnectedHeadset(f_hConnectedHS);
        }
    }

    /// <summary>
    /// Change the system tray icon with the given state.
    /// </summary>
    /// <param name="f_eSysTrayIcon">State of the icon as in enum</param>
    public void changeIconState(ZaldaLin.UIDisplayState f_eSysTrayIcon)
    {
        string hStrIconPath = null;
        string hStrIconDescripn = null;
        writeToLog("CUIManager::changeIconState", "Start");
        hStrIconDescripn = "";
        hStrIconPath = changeUIIconState(f_eSysTrayIcon, ref hStrIconDescripn);

        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.changeIconState(hStrIconPath, hStrIconDescripn);
        }
        writeToLog("CUIManager::changeIconState", "End");
    }

    /// <summary>
    /// Display the list of Softphones available or active as given from outside
    /// </summary>
    /// <param name="f_hlstSFDetails">List of SF details</param>
    /// <param name="f_boShowOnlyLoggedInSPs">Display the logged in softphones or otherwise.
    /// If true -> logged in softphones else all supported software phones</param>
    public void displayAvailableSoftphonesList(List<CSoftphoneDetails> f_hlstSFDetails, bool f_boShowOnlyLoggedInSPs)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.displayAvailableSoftphonesList(f_hlstSFDetails, f_boShowOnlyLoggedInSPs);
        }
    }

    public void greyOutThisSFName(CSoftphoneDetails f_hSFDetails)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.greyOutThisSFName(f_hSFDetails);
        }
    }

    public void greyOutThisSFName(CSoftphoneInfo f_hSoftphone)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.greyOutThisSFName(f_hSoftphone);
        }
    }

    public void enableThisSFName(CSoftphoneDetails f_hSFDetails)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.enableThisSFName(f_hSFDetails);
        }
    }

    public void enableThisSFName(CSoftphoneInfo f_hSoftphone)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.enableThisSFName(f_hSoftphone);
        }
    }

    public bool isThisSFDefault(CSoftphoneInfo f_hSoftphone)
    {
        // Without the main form, every softphone reports as not default.
        bool boIsDefault = false;

        if (null != m_hfrmApplicationUI)
        {
            boIsDefault = m_hfrmApplicationUI.isThisSFDefault(f_hSoftphone);
        }
        return boIsDefault;
    }

    /// <summary>
    /// GUI[13].      List of all softphones available on this PC (even though it may not be logged in at this point in time.)
    /// </summary>
    /// <param name="f_hInstalledSFList">List of all Softphone available on this PC (even though it may not be logged in right now.).</param>
    public void updateInstalledSFListForUI(List<CSoftphoneInfo> f_hInstalledSFList)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.updateInstalledSFListForUI(f_hInstalledSFList);
        }
    }

    /// <summary>
    /// Adjust the UI as the vendor defined usage support has changed.
    /// </summary>
    /// <param name="f_boVendorDefinedUsageSupported">True if vendor defined usage page supported</param>
    public void adjustUIAsPerVendorDefinedUsage(bool f_boVendorDefinedUsageSupported)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.adjustUIAsPerVendorDefinedUsage(f_boVendorDefinedUsageSupported);
        }
    }

    public void setUIAsUnchanged()
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.setUIAsUnchanged();
        }
    }

    /// <summary>
    /// Setting audio mode.
    /// </summary>
    /// <param name="f_boAudioMode">True if want to set Audio Mode. False if not.</param>
    public void setAudioMode(bool f_boAudioMode)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.setAudioMode(f_boAudioMode);
        }
    }

    public void setHSUUpdateOptions(bool f_boNotifyOption)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.setHSUUpdateOptions(f_boNotifyOption);
        }
    }

    public void disableBluetoothSettings()
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.disableBluetoothSettings();
        }
    }

    /// <summary>
    /// Need to allow or disallow UI access as the HS not paired with app.
    /// </summary>
    /// <param name="f_boAllowAccess">Allow or disallow</param>
    public void manageUIAccess(bool f_boAllowAccess)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.manageUIAccess(f_boAllowAccess);
        }
    }

    public void informHSConnectFailed()
    {
        writeToLog("CUIManager::informHSConnectFailed", "");

        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.updateAsHSConnectFailed();
        }
    }

    public void informDownloadingUpdate()
    {
        writeToLog("CUIManager::informDownloadingUpdate()", "");

        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.downloadingApplicnUpdate();
        }
    }

    public void informDownloadFileSize(long f_LFileSize)
    {
        // This is a no-op when the download dialog is not open, for example if it was closed
        // before the size became known.
        if (null == m_hHSUDownloadStatus)
        {
            //as this may be called to set download file size when the user might be 
            // downloading. The user might have closed that UI and done something else.
            return;
        }

        m_hHSUDownloadStatus.setDownloadFileSize(f_LFileSize);
    }

    public void showSoftwareUpdates(CHSUVersionInfo f_hVersionInfo, List<CHeadsetInfo> f_hlstHeadsets,
                                    bool f_boHeadsetUpdateState)
    {
        BririRel.FrmHSUVersionInfo hVersionInfoForm = new BririRel.FrmHSUVersionInfo(this, f_hVersionInfo, f_hlstHeadsets, m_hStrCurrentLanguage, f_boHeadsetUpdateState, m_hUIMgrLogInstance);
        hVersionInfoForm.refreshDisplay(f_hlstHeadsets);
        hVersionInfoForm.showUI();
    }

    public void downloadFailed()
    {
        writeToLog("CUIManager::downloadFailed()", "");
        // As with the file size, a failure that arrives after the dialog has closed is dropped.
        if (null != m_hHSUDownloadStatus)
        {
            m_hHSUDownloadStatus.downloadFailed_HSU();
        }
    }

    public void downloadCompleted()
    {
        writeToLog("CUIManager::downloadCompleted()", "");

        // A completion that arrives after the dialog has closed is dropped.
        if (null == m_hHSUDownloadStatus)
        {
            return;
        }

        m_hHSUDownloadStatus.downloadCompleted();
    }

    public void informMultipleHeadsetsConnected()
    {
        writeToLog("CUIManager::informMultipleHeadsetsConnected()", "");
    }

    public void setAppUIdisplay(bool f_boEnableAppUIdisplay)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.setAppUIdisplay(f_boEnableAppUIdisplay);
        }
    }

    public void showMSOCCallControlValueOnUI(bool f_boCallCtrlForMSOCOnly)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.showMSOCCallControlValue(f_boCallCtrlForMSOCOnly);
        }
    }

    public bool getCallCtrlChkBoxEnabledValue()
    {
        bool boCheckBoxEnabledVal = false;
        // Without the main form, the result is false, which cannot be told apart from a disabled
        // checkbox.
        if (null != m_hfrmApplicationUI)
        {
            boCheckBoxEnabledVal = m_hfrmApplicationUI.getCallCtrlChkBoxEnabledValue();
        }
        return boCheckBoxEnabledVal;
    }

    public void disableAudioModeSetting(bool f_boShowAM)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.disableAudioModeSetting(f_boShowAM);
        }
    }

    public void enableAudioModeSetting(bool f_boAudioModeStatus)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.enableAudioModeSetting(f_boAudioModeStatus);
        }
    }

    public string getDefaultSoftPhoneId()
    {
        // Without the main form, the result is string.Empty rather than null.
        string hStrDefaultSPId = string.Empty;
        if (null != m_hfrmApplicationUI)
        {
            hStrDefaultSPId = m_hfrmApplicationUI.getDefaultSoftPhoneId();
        }
        return hStrDefaultSPId;
    }

    public void UpdateUISoftphonesList()
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.UpdateUISoftphonesList();
        }
    }

    public void updateLyncStatus(bool f_boLyncRunning)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.updateLyncStatus(f_boLyncRunning);
        }
    }

    public void UpdateUIDueToInstallationStatus()
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.UpdateUIDueToInstallationStatus();
        }
    }

    public virtual void refreshSettingsOnUI()
    {
        m_hUIEventListener.refreshSettingsOnUI();
    }

    public virtual void ResetDisableCallControlCheckBoxVal()
    {
        m_hUIEventListener.ResetDisableCallControlCheckBoxVal();
    }

    public virtual bool changeAudioModeSetting(bool f_boSetting)
    {
        return m_hUIEventListener.changeAudioModeSetting(f_boSetting);
    }

    /// <summary>
    /// Instantiate the UI object and start the hssearchlib.dll to find the headsets.
    /// </summary>
    public virtual void discoverBTHeadsets()
    {
        writeToLog("CUIManager::discoverBTHeadsets", "Start");
        m_hUIEventListener.discoverHeadsets();
        writeToLog("CUIManager::discoverBTHeadsets", "End");
    }

    /// <summary>
    /// Remember the index of the headset to pair.
    /// </summary>
    /// <param name="f_nToPairHSIndexInList">As per position in listbox</param>
    public virtual void rememberAsToPairHeadset(int f_nToPairHSIndexInList)
    {
        writeToLog("CUIManager::rememberAsToPairHeadset", "Start");
        // The index is the headset's position in the discovery list box. The order of that list is
        // kept by showHSDiscovered.
        m_hUIEventListener.rememberHeadsetToPair(f_nToPairHSIndexInList);
        writeToLog("CUIManager::rememberAsToPairHeadset", "End");
    }

    /// <summary>
    /// Pair with HS of a selected model (since HSSearchLib specific discovery selected)
    /// </summary>
    public virtual void pairHeadsetToApp(string f_hStrHSName, byte[] f_hbBDAdress)
    {
        writeToLog("CUIManager::pairHeadsetToApp", "Start");
        m_hUIEventListener.pairHeadsetToApp(f_hStrHSName, f_hbBDAdress);
        writeToLog("CUIManager::pairHeadsetToApp", "End");
    }

    /// <summary>
    /// Get the currently selected language.
    /// </summary>
    /// <param name="f_hStrLanguage">out: current language</param>
    public virtual void getCurrentLanguage(ref string f_hStrLanguage)
    {
        // The result can be null if the instance was created with a null language and
        // makeChangesForThisLanguage has not run since.
        f_hStrLanguage = m_hStrCurrentLanguage;
    }

    #region IDiscoveryUIEventListener Implementation
    /// <summary>
    /// Begin discovering the headsets in vicinity.
    /// </summary>
    public virtual void beginDiscoveryOfHS()
    {
        writeToLog("CUIManager::beginDiscoveryOfHS", "Start");

        object hThis = this;
        // This guards against re-entry: while a discovery dialog is already open, a second request
        // returns at once and writes no "End" log entry.
        if (null != m_hfrmDiscoverAndPairHS)
        {
            return;
        }

        m_hfrmDiscoverAndPairHS = new BririRel.frmDiscoverAndPairHS(hThis);

        m_hfrmDiscoverAndPairHS.m_hLogManager = m_hUIMgrLogInstance;
        // ShowDialog blocks until the user closes the form. Discovery results reach it through
        // showHSDiscovered in the meantime.
        m_hfrmDiscoverAndPairHS.ShowDialog();

        // The paired list is re-read after the dialog closes, so the main window shows any pairing
        // or deletion done inside it.
        List<CHeadsetInfo> hlstPairedHeadsets = m_hUIEventListener.getListOfPairedHeadsets();
        showListOfPairedHeadsets(hlstPairedHeadsets);

        m_hfrmDiscoverAndPairHS.Dispose();
        // Clearing the field lets the next beginDiscoveryOfHS open a fresh dialog, and makes
        // showHSDiscovered ignore late results.
        m_hfrmDiscoverAndPairHS = null;

        writeToLog("CUIManager::beginDiscoveryOfHS", "End");
    }
    #endregion
    #endregion

    #region ICallControlEventListener implementation methods

    /// <summary>
    /// Device needs to be refreshed as UI specific changes have happened.
    /// </summary>
    /// <param name="f_hidUIChanges">List having changes done</param>
    /// <param name="f_boNotResumingFromStandby">Whether the call is to be made from system resume or not.
    /// This is needed to inform about interaction with Application Manager w.r.t. Communicator's monitoring
    /// status.</param>
    public virtual void applyUIChanges(IDictionary<string, object> f_hidUIChanges,
                                       bool f_boNotResumingFromStandby)
    {
        m_hUIEventListener.applyUIChanges(f_hidUIChanges, f_boNotResumingFromStandby);
    }

    /// <summary>
    /// Using this instead of one time refresh because if the UI was not instantiated then the uncommited checkbox
    /// value didn't get uploaded with application manager. So to ensure that updation happens then using this.
    /// </summary>
    /// <param name="f_boDisableCallControl">Checkbox value</param>
    public virtual void updateDisableCallControlOptWithAppMgr(bool f_boDisableCallControl)
    {
        if (m_hUIEventListener != null)
        {
            m_hUIEventListener.updateDisableCallControlOptWithAppMgr(f_boDisableCallControl);
        }
    }

    /// <summary>
    /// If some other headset was default then to change it to the last connected or set
    /// as default in UI. Do the same.
    /// </summary>
    /// <param name="f_hStrHeadset">Headset to set as default if required.</param>
    public virtual void setThisHeadsetAsDefaultInPDS(string f_hStrHeadset)
    {
        if (m_hUIEventListener != null)
        {
            m_hUIEventListener.setThisHeadsetAsDefaultInPDS(f_hStrHeadset);
        }
    }

    public virtual string getDefaultHeadsetFromPDS()
    {
        // When there is no listener, the caller gets DEFAULT_HS_USB_PATH_NONE rather than null.
        string hStrDefHSName = ZaldaLin.CHeadSetupStrings.DEFAULT_HS_USB_PATH_NONE;
        if (m_hUIEventListener != null)
        {
            hStrDefHSName = m_hUIEventListener.getDefaultHeadsetFromPDS();
        }
        return hStrDefHSName;
    }

    public virtual void notifyDefaultHSChanged()
    {
        if (m_hfrmApplicationUI != null)
        {
            m_hfrmApplicationUI.notifyDefaultHSChanged();
        }
    }

    public virtual void changeDefaultHeadset()
    {
        if (m_hUIEventListener != null)
        {
            m_hUIEventListener.changeDefaultHeadset();
        }
    }

    public virtual bool IfAnyCallPresent()
    {
        return m_hUIEventListener.IfAnyCallPresent();
    }

    public virtual void displayAllUIComponents()
    {
        m_hUIEventListener.displayAllUI();
    }

    public virtual void updateUIComponentsAsPerConfigFile()
    {
        m_hUIEventListener.updateUIComponentsAsPerConfig();
    }

    public virtual CHeadsetInfo getConnectedHeadset()
    {
        return m_hUIEventListener.getConnectedHeadset();
    }

    public virtual bool getAppLaunchOption()
    {
        return m_hUIEventListener.getAppLaunchOption();
    }

    public virtual void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport)
    {
        m_hUIEventListener.setPrimaryUsagePageforHeadset(f_nVendorDefinedSupport);
    }

    public virtual bool getNotifyOfUpdateOption()
    {
        return m_hUIEventListener.getNotifyOfUpdateOption();
    }

    public virtual string getRedialSoftphone()
    {
        return m_hUIEventListener.getRedialSoftphone();
    }

    public virtual List<CSoftphoneInfo> getLoggedInSoftphonesList()
    {
        return m_hUIEventListener.getLoggedInSoftphonesList();
    }

    public virtual List<CSoftphoneInfo> getInstalledSoftphoneInfoList()
    {
        // When there is no listener, the result is null rather than an empty list, so callers must
        // check for it.
        List<CSoftphoneInfo> hlstInstalledSFList = null;
        if (null != m_hUIEventListener)
        {
            hlstInstalledSFList = m_hUIEventListener.getInstalledSoftphoneInfoList();
        }
        return hlstInstalledSFList;
    }

    public virtual string getDefaultSoftphoneFromPDS()
    {
        // When there is no listener, the result is null.
        string hStrDefSoftphone = null;
        if (null != m_hUIEventListener)
        {
            hStrDefSoftphone = m_hUIEventListener.getDefaultSoftphoneFromPDS();
        }
        return hStrDefSoftphone;
    }

    public virtual void SetDefaultSoftphoneToPDS(string f_hStrSFID)
    {
        if (null != m_hUIEventListener)
        {
            m_hUIEventListener.SetDefaultSoftphoneToPDS(f_hStrSFID);
        }
    }

    public virtual void addLyncToList()
    {
        m_hUIEventListener.addLyncToList();
    }

    public virtual void removeLyncFromList()
    {
        m_hUIEventListener.removeLyncFromList();
    }

    public virtual List<string> getInstallededSoftphonesList()
    {
        return m_hUIEventListener.getInstallededSoftphonesList();
    }

    public virtual List<string> getInstallededSoftphoneIdsList()
    {
        return m_hUIEventListener.getInstallededSoftphoneIdsList();
    }

    public virtual List<CSoftphoneInfo> getOtherSoftphonesList()
    {
        return m_hUIEventListener.getOtherSoftphonesList();
    }
    public virtual List<CSoftphoneDetails> getSoftphoneDetailsList()
    {
        return m_hUIEventListener.getSoftphoneDetailsList();
    }

    public virtual int getSFLoginCount()
    {
        return m_hUIEventListener.getSFLoginCount();
    }

    public virtual bool getLoggedInStatusOfOtherSF()
    {
        return m_hUIEventListener.getLoggedInStatusOfOtherSF();
    }
    public virtual void setLoggedInStatusOfOtherSF(bool f_hboLoggedInStatus)
    {
        m_hUIEventListener.setLoggedInStatusOfOtherSF(f_hboLoggedInStatus);
    }

    public virtual int getCountOfOtherLoggedInSF()
    {
        return m_hUIEventListener.getCountOfOtherLoggedInSF();
    }

    public virtual void setCountOfOtherLoggedInSF()
    {
        m_hUIEventListener.setCountOfOtherLoggedInSF();
    }

    public virtual int addSoftphoneToList(string f_hStrSoftphone)
    {
        return m_hUIEventListener.addSoftphoneToList(f_hStrSoftphone);
    }

    public virtual void setDefaultSFID(string f_hStrDefaultSF)
    {
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.setDefaultSFID(f_hStrDefaultSF);
        }
    }

    public virtual void setHSULaunchCompleted()
    {
        m_hUIEventListener.setHSULaunchCompleted();
    }

    public virtual void completeInitialization()
    {
        m_hUIEventListener.completeInitialization();
    }

    public virtual void informLanguageChanged(string f_hStrNewLanguage)
    {
        m_hUIEventListener.informLanguageChanged(f_hStrNewLanguage);
    }

    public virtual void manuallyCheckForApplicnUpdates()
    {
        m_hUIEventListener.manuallyCheckForApplicnUpdates();
    }

    #region HSU User Interface Interaction
    ///<summary>Called after user has pressed today in NotifyFrm.</summary>
    public virtual void updateHeadSetup(string f_hStrFileDownloadLocn)
    {
        writeToLog("CUIManager::updateHeadSetup()", "");

        // A non-null download form means a download dialog is already open, so a second request
        // returns without doing anything.
        if (null != m_hHSUDownloadStatus)
        {
            //don't proceed with current call. During download only continue.
            return;
        }

        //also ensures whether the update is downloaded or 
        //gets downloaded while updation is going on.
        bool boIsUpdateDownloaded = m_hUIEventListener.isUpdateDownloaded();

        //either already downloaded or some other instance downloaded it.
        if (false == boIsUpdateDownloaded)
        {
            //start the update process by calling upgrade() after doing download. Display UI.
            m_hHSUDownloadStatus = new BririRel.frmHSUDownloadStatus(this, f_hStrFileDownloadLocn,
                                                                             m_hStrCurrentLanguage,
                                                                             m_hUIMgrLogInstance);
            // This blocks until the download ends or is aborted. The field is set before this call
            // so that informDownloadFileSize, downloadFailed and downloadCompleted can reach the
            // form while it is shown.
            m_hHSUDownloadStatus.ShowDialog(); //till download completes & no ForceAbort given.
            m_hHSUDownloadStatus.Dispose();
            // Once cleared, the download callbacks become no-ops and a new update request can open
            // the dialog again.
            m_hHSUDownloadStatus = null;
        }
        else
        {
            // Reached when the listener reports the update as already downloaded.
            MessageBox.Show("Please wait while HeadSetup is being updated.", "HeadSetup");
        }
    }

    /// <summary>
    /// Called before downloading return the file size of the download file location.
    /// </summary>
    public virtual void getDownloadFileSize()
    {
        m_hUIEventListener.getDownloadFileSize();
    }

    /// <summary>
    /// Asks HSControl Manager to start downloading the upgrades.
    /// </summary>
    public virtual void startDownload()
    {
        writeToLog("CUIManager::startDownload()", "");

        m_hUIEventListener.startDownload();
    }

    /// <summary>
    /// The release-note form is given this instance so it can report back, for example through
    /// releaseNoteWndClosed.
    /// </summary>
    public virtual void displayReleaseNote(string f_hStrReleaseNoteFile)
    {
        // One release-note window is reused. Later calls only load the new file into it and show
        // it again, without blocking.
        if (null == m_hfrmDisplayReleaseNote)
        {
            m_hfrmDisplayReleaseNote = new BririRel.frmDisplayReleaseNote(this, m_hStrCurrentLanguage);
        }

        m_hfrmDisplayReleaseNote.showThisFileContents(f_hStrReleaseNoteFile);
        m_hfrmDisplayReleaseNote.Show();
    }

    public virtual void releaseNoteWndClosed()
    {
        if (null == m_hfrmDisplayReleaseNote)
        {
            return;
        }

        // After the window is disposed and cleared, the next displayReleaseNote creates a new
        // window instead of using the disposed one.
        m_hfrmDisplayReleaseNote.Dispose();
        m_hfrmDisplayReleaseNote = null;
    }

    public virtual void SWUpdateWndClosed()
    {
        // This undoes the setAppUIdisplay(false) state that the main form may be in while the
        // update window is open.
        if (null != m_hfrmApplicationUI)
        {
            m_hfrmApplicationUI.setAppUIdisplay(true);
        }
    }
    #endregion

    #endregion

    public virtual bool isDeviceVendorDefinedUsageSupported()
    {
        return m_hUIEventListener.isDeviceVendorDefinedUsageSupported();
    }

    public virtual bool isThisDeviceVendorDefinedUsageSupported(CHeadsetInfo f_hHeadset)
    {
        return m_hUIEventListener.isThisDeviceVendorDefinedUsageSupported(f_hHeadset);
    }

    #region Private Member Functions

    /// <summary>Constructor.</summary>
    /// <param name="f_hUIEventListener">Should be frmHeadSetupMainForm object</param>
    /// <param name="f_hStrCurLanguage">Current language "English", "French! etc.</param>
    private CUIManager(object f_hUIEventListener, string f_hStrCurLanguage)
    {
        // Nothing in this class sets m_hUIMgrLogInstance before this runs, and it is only assigned
        // from outside after getInstance returns. So these two constructor entries are never
        // written.
        writeToLog("CUIManager::CUIManager", "Start");
        // This is an explicit cast, so an object that does not implement IUIEventListener throws
        // InvalidCastException here. A null argument passes and stores null, and the listener
        // calls below that skip a null check would then throw.
        m_hUIEventListener = (IUIEventListener) f_hUIEventListener;
        m_hStrCurrentLanguage = f_hStrCurLanguage;
        m_hfrmDiscoverAndPairHS = null;
        m_hHSUDownloadStatus = null;

        writeToLog("CUIManager::CUIManager", "End");
    }

    /// <summary>
    /// Call function to write log.
    /// </summary>
    /// <param name="f_hStrFuncName">Function from where called.</param>
    /// <param name="f_hStrMessage">Message to write.</param>
    private void writeToLog(string f_hStrFuncName, string f_hStrMessage)
    {
        string hStrLogMessage = null;
        // Logging is skipped until the public log field is assigned from outside, and a null
        // function name or message is also skipped.
        if (null == m_hUIMgrLogInstance)
        {
            return;
        }
        // A null name or message drops the entry instead of logging a partial line.
        if ((null == f_hStrFuncName) || (null == f_hStrMessage))
        {
            return;
        }
        hStrLogMessage = "";
        hStrLogMessage = f_hStrFuncName + ": " + f_hStrMessage;
        m_hUIMgrLogInstance.writeLog(LogTypes.LOG_DBG, hStrLogMessage);
    }

    /// <summary>
    /// Get the message box type as per the given message ID.
    /// </summary>
    /// <param name="f_eMessageID">Message ID</param>
    /// <returns>Message box type</returns>
    private ZaldaLin.MessageBoxType getMessageBoxType(AppMessages f_eMessageID)
    {
        // Information is the fallback. Every ID that only breaks below, and every ID not listed,
        // including AMSG_HSCONNECT_FAILED, ends up with this type.
        ZaldaLin.MessageBoxType eMessageBoxType = ZaldaLin.MessageBoxType.E_MESSAGEBOX_INFORMATION;

        switch (f_eMessageID)
        {
        case AppMessages.AMSG_HEADSET_CONNECTED:
        case AppMessages.AMSG_REDIALING:
        case AppMessages.AMSG_HS_DISCONNECTED:
        case AppMessages.AMSG_DEFAULT_HS_CHANGED_TO:
        case AppMessages.AMSG_HEADSET_NOT_PRESENT:
        case AppMessages.AMSG_SURE_TO_DELETE_HEADSET:
        case AppMessages.AMSG_WAITING_FOR_REBOOT:
        case AppMessages.AMSG_ASK_USER_IF_DOWNLOAD:
        case AppMessages.AMSG_NO_UPDATE_AVAILABLE:
        case AppMessages.AMSG_DOWNLOAD_IN_PROGRESS:
        case AppMessages.AMSG_NO_FILE:
            eMessageBoxType = ZaldaLin.MessageBoxType.E_MESSAGEBOX_DEFAULT;
            break;
        case AppMessages.AMSG_HSCONNECT_FAILED:
            break;
        case AppMessages.AMSG_END_APPLICATION_BTDEVICE_MISSING: //forcefully exit.
        case AppMessages.AMSG_UNABLE_TO_CHECK_UPDATES:
        case AppMessages.AMSG_FILE_CORRUPTED:
            eMessageBoxType = ZaldaLin.MessageBoxType.E_MESSAGEBOX_ERROR;
            break;
        case AppMessages.AMSG_REDIAL_FAILED_NOHISTORY:
        case AppMessages.AMSG_REDIAL_NOT_SUPPORTED:
            eMessageBoxType = ZaldaLin.MessageBoxType.E_MESSAGEBOX_WARNING;
            break;
        case AppMessages.AMSG_SURE_TO_REVERT_PREVIOUS_VERSION:
            break;
        case AppMessages.AMSG_ONLY_NUMBERS_ALLOWED_IN_PIN:
            break;
        case AppMessages.AMSG_CONNECT_ONLY_ONE_HEADSET:
            break;
        case AppMessages.AMSG_PIN_CHANGED:
            break;
        case AppMessages.AMSG_PIN_CHANGE_FAILED:
            break;
        case AppMessages.AMSG_HSU_INSTALLED_WITHOUT_ADMIN_RIGHTS:
            break;
        case AppMessages.AMSG_SHOW_UI_ONLY_FOR_MSOC:
            break;
        case AppMessages.AMSG_WAIT_WHILE_HSU_BEING_UPDATED:
            break;
        case AppMessages.AMSG_DUAL_SP_NOT_SUPPORTED_WARNING_MSG:
            break;
        }

        return eMessageBoxType;
    }

    /// <summary>
    /// Change the system tray icon with the given state.
    /// </summary>
    /// <param name="f_eSysTrayIcon">State as in enum</param>
    /// <param name="f_hStrIconDescripn">out: icon state as string with language support</param>
    /// <returns>Icon path</returns>
    private string changeUIIconState(ZaldaLin.UIDisplayState f_eSysTrayIcon, ref string f_hStrIconDescripn)
    {
        string hStrIconPath = null;
        hStrIconPath = "";
        hStrIconPath = CCommonUtilities.getConfigurablesFolder();
        // The icon path is built as the configurables folder, then IMAGES_PATH_STRING, then a
        // backslash, then the icon file name chosen below.
        hStrIconPath = hStrIconPath + ZaldaLin.CHeadSetupStrings.IMAGES_PATH_STRING + "\\";

        switch (f_eSysTrayIcon)
        {
        case ZaldaLin.UIDisplayState.UISTATE_HS_NOT_CONNECTED:
            hStrIconPath = hStrIconPath + ZaldaLin.CHeadSetupStrings.SYSTRAY_HS_NOT_CONNECTED_ICON_STRING;
            f_hStrIconDescripn = Module1.getLanguageString("UISTATE_HS_NOT_CONNECTED_STR", m_hStrCurrentLanguage);
            break;
        case ZaldaLin.UIDisplayState.UISTATE_HS_IDLE:
            hStrIconPath = hStrIconPath + ZaldaLin.CHeadSetupStrings.SYSTRAY_HS_IDLE_ICON_STRING;
            f_hStrIconDescripn = Module1.getLanguageString("UISTATE_HS_IDLE_STR", m_hStrCurrentLanguage);
            break;
        case ZaldaLin.UIDisplayState.UISTATE_HS_INUSE:
            hStrIconPath = hStrIconPath + ZaldaLin.CHeadSetupStrings.SYSTRAY_HS_IN_USE_ICON_STRING;
            f_hStrIconDescripn = Module1.getLanguageString("UISTATE_HS_IN_USE_STR", m_hStrCurrentLanguage);
            break;
        case ZaldaLin.UIDisplayState.UISTATE_HS_MUTED:
            hStrIconPath = hStrIconPath + ZaldaLin.CHeadSetupStrings.SYSTRAY_HS_MUTED_ICON_STRING;
            f_hStrIconDescripn = Module1.getLanguageString("UISTATE_HS_MUTED_STR", m_hStrCurrentLanguage);
            break;
        case ZaldaLin.UIDisplayState.UISTATE_NO_LOGGED_SOFTPHONE:
            hStrIconPath = hStrIconPath + ZaldaLin.CHeadSetupStrings.SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING;
            f_hStrIconDescripn = Module1.getLanguageString("UISTATE_NO_LOGGED_SOFTPHONE_STR", m_hStrCurrentLanguage);
            break;
        // An unknown state leaves the path at the images folder, and the tray text falls back to
        // the application name.
        default:
            f_hStrIconDescripn = Module1.getLanguageString("ALDEZA_CALL_APPLICATION_NAME_STR", m_hStrCurrentLanguage);
            break;
        }

        // File.Exists is false for a directory as well as for a missing file. So for an unknown
        // state, where the path still ends at the images folder, the form gets an empty path and
        // only the app-name description.
        if (File.Exists(hStrIconPath) == false)
        {
            hStrIconPath = "";
        }

        return hStrIconPath;
    }
    #endregion

    #region Boilerplate code for Dispose pattern.
    /// <summary>
    /// Dispose() always passes true, and that is the only way this path runs releaseResources().
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool f_boDisposing)
    {
        // Only the true path does anything. Dispose(false) does no work, and the forms held in
        // fields are left as they are.
        if (f_boDisposing)
        {
            releaseResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // SuppressFinalize comes after Dispose(true), so a finalizer cannot run this work again.
        System.GC.SuppressFinalize(this);
    }
    #endregion
}
