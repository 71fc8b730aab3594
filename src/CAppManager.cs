/*
 * Coordinates one application manager, created lazily by getInstance, that joins the headset
 * factory, softphone factory, UI manager and data manager and holds the state they share: headset
 * list, softphone lists, call lists, application state and PDS settings. The private constructor
 * fixes the startup order, from logging and an English UI through PDS data, lists, updater and
 * factories to timers and threads. Call events pass through manageAppState, setApplicationState
 * and the accept and reject handlers, which turn call-list contents into headset commands, tray
 * icon state and UI access. Index 0 of the headset list and the logged-in softphone list holds a
 * placeholder, so a count of 1 means empty.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;


using TalsaRix;

using Microsoft.Win32;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Table;
using Newtonsoft.Json.Linq;
using ZaldaLin;
using ZaldaLinNative = ZaldaLin;
using PelteZaProjectAppSharedDataExportLib;
using PelteZaImplementationLayer;
using TortaDex;
using VelteNia;
using RalteRia;
using RenneNex;
using SeldeTo;
using BririRel;
using GalsaZo;
using PelteZaHSDefines;
using VelveMex;

using DorlaVel;
using CookComputing.XmlRpc;
using System.Collections;

using ixbeNex;

/// <summary>
/// Application Manager object
/// This object is a singleton object
/// Creates the UI and Comms objects
/// manages command send-n-response between UI and Comms
/// manages event notifications between Comms and UI
/// maintains Application state
/// </summary>
internal partial class CAppManager: IHSEventListener, ISFEventListener, IUIEventListener, IAUEventListener, ISDKEventListener, CAudioRouter.CAudioRouter.IAudioListener, IDisposable
{
    #region PUBLIC_VARIABLES
    //this is the pointer to pass to native component DLLs. 
    public unsafe CAppManagerWrapper* m_AppManagerWrapper;
    /// <summary>
    /// installedSPDetailsWithVersion clears this before the two version readers run.
    /// getInstalledSPNameWithVersion returns this same instance rather than a copy, so a later
    /// refresh changes what earlier callers hold.
    /// </summary>
    public Dictionary<string, string> m_hDictInstalledSPNameWithVersion;
    public CCloudDataQueue m_hCloudLoggingQueue;
    /// <summary>
    /// Entry point and thread for logMessageToAzureCloud. The constructor creates and starts them
    /// only when m_boLogSPReportInCloud is set, so both stay null otherwise.
    /// </summary>
    public ThreadStart m_hTSCloudLoggingQueue;
    public Thread m_hThreadForCloudLoggingQueue;
    /// <summary>
    /// Created by setAzureTablePropertiesForSPReports. setAzureTablePropertiesForExceptionReport
    /// builds a second, separate client from the same connection string into the field below.
    /// </summary>
    public CloudTableClient m_hTableClient;
    public CloudTableClient m_hTableClientForExceptionReport;
    public bool m_boAlive;
    /// <summary>
    /// initializeVariables sets both to empty strings. The constructor then fills them from
    /// getLocalMachineGUID and getOSVersion, so that call order keeps the real values.
    /// </summary>
    public string m_hStrMacID;
    public string m_hStrOSVersion;
    public string m_hstrHSConnected;
    public string m_hstrSPInstalled;
    /// <summary>
    /// Created by cloudLogTimer. Each firing calls insertAzureTableData(true) on a thread-pool
    /// thread.
    /// </summary>
    public TimerCallback m_hCloudLogTimerCallBack;
    public System.Threading.Timer m_hCloudLogTimer;
    /// <summary>
    /// Filled by updateInstalledSPDetailsWithRegKeyName, which appends every matching entry on each
    /// call without checking whether it is already listed.
    /// </summary>
    public List<CSoftphoneDetails> m_hlstSPForCloudLogging;
    /// <summary>
    /// These fields are static, so the flag and the two counters belong to the type rather than the
    /// instance. delSoftphoneFromList clears this flag when m_nCountOfOtherloggedInSF drops to
    /// zero.
    /// </summary>
    public static bool m_boOtherSFLoggedIn;
    public static int m_nCountOfOtherloggedInSF;
    /// <summary>
    /// Kept as an int flag. setDNDStatus writes 1 or 0, and getDNDStatus treats any non-zero value
    /// as true.
    /// </summary>
    public static int m_bIsDNDCall;
    public byte m_bBTStackConflict;
    /// <summary>
    /// startHSFactory sets this when the factory's conflict value equals HSStack.DEFAULT. While it
    /// is true, writeBTHeadsetsToPDS and the UI refresh paths treat Bluetooth as unavailable.
    /// </summary>
    public bool m_boBTDeviceMissing;
    /// <summary>
    /// Obtained from the headset factory in startHSFactory. Several methods call it without a null
    /// test, so startHSFactory must have run before them.
    /// </summary>
    public HSManager.CHSManager m_hHSManager;
    /// <summary>
    /// This UI choice is used instead of the PDS value only when the call-control checkbox is not
    /// enabled and the headset supports vendor defined usage.
    /// </summary>
    public bool m_boCallCtrlValueOnUI;

    /// <summary>
    /// Holds the current call-handling state. After initialization only setApplicationState writes
    /// it, which keeps the tray icon, media pause and UI access in step with it.
    /// </summary>
    private AppState m_eCurrentState;
    private bool m_boAppMuteState;
    /// <summary>
    /// Holds the paired and connected headsets. Index 0 holds the placeholder added by
    /// getAppDataFromPDS, so loops over real headsets start at 1.
    /// </summary>
    private List<CHeadsetInfo> m_hlstHSList;
    private CAppPDSData m_hPDSData;
    /// <summary>
    /// Singleton instance, set by the first getInstance call.
    /// </summary>
    private static CAppManager m_hActiveInstance;
    /// <summary>
    /// Holds the headset chosen for pairing. rememberHeadsetToPair stores a discovered-list entry
    /// here, and pairHeadsetToApp replaces it with its own copy before asking the headset manager
    /// to pair.
    /// </summary>
    private CHeadsetInfo m_hstToPairHS;
    /// <summary>
    /// Managed list, paired with the native list below. Most call-state checks query both lists and
    /// count a call found in either.
    /// </summary>
    private CCallCollection m_hlstCallList;
    private unsafe CCallCollectionNative* m_hlstCallListNative;
    /// <summary>
    /// Number of held calls. When it is above zero, manageAppState ends the active call through
    /// endActiveWhenCallOnHold and manageUIOnAppState keeps the UI locked. unHoldCall also passes
    /// it to the headset manager.
    /// </summary>
    private uint m_unHoldCallCount;
    private CLogManager m_hLogManager;
    private UIDisplayState m_eSysTrayIconState;
    private List<CHeadsetInfo> m_hlstDiscoveredHSList;
    private bool m_boHSConnected;
    private bool m_boShowHSConnectFailMsg;
    private string m_hStrBTStackAudioIn;
    private string m_hStrBTStackAudioOut;
    private string m_hStrRegPath;
    private bool m_boConnectToBTHS;
    private CHSFactory m_hHSFactory;
    private bool m_boRedial;
    /// <summary>
    /// Holds the logged-in softphones, with the placeholder from initializeSFList at index 0. The
    /// list itself is the Monitor lock object for reads and changes made from timer and event
    /// threads.
    /// </summary>
    private List<CSoftphoneInfo> m_hlstSoftphoneList;
    private List<string> m_hlstSupportedSoftphoneList;
    /// <summary>
    /// Reference to the placeholder at index 0 of m_hlstHSList, kept so updateDefaultOptionStrings
    /// can rename it.
    /// </summary>
    private CHeadsetInfo m_hDummyHeadset;
    private string m_hStrLastCallOnThisSF;
    private string m_hStrLastCallOnThisOtherSF;
    /// <summary>
    /// getMostRecentlyUsedSFId probes these IDs in order, and the first one found logged in wins.
    /// </summary>
    private List<string> m_hlstMRUSoftphones;
    private List<string> m_hlstMRUOtherSoftphones;
    /// <summary>
    /// Callback for the periodic install and login refresh. Its timer is re-armed for one firing at
    /// the end of each callback.
    /// </summary>
    private TimerCallback m_hRefresh_SPInstallAndLoginStatusTimerDelegate;
    private TimerCallback m_hIncomingTimerDelegate;
    private System.Threading.Timer m_hRefresh_SPInstallAndLoginStatusTimer;
    /// <summary>
    /// Both this timer and the unhold timer below start disabled. Their callbacks disarm them
    /// before acting, so each arming yields a single firing.
    /// </summary>
    private System.Threading.Timer m_hIncomingTimer;
    private TimerCallback m_hUnholdTimerDelegate;
    private System.Threading.Timer m_hUnholdTimer;
    private CHeadsetInfo m_hDefaultHeadset;
    private int m_nToConnectBTHSIndex;
    private string m_eOffHookSF;
    /// <summary>
    /// Read and then cleared by displayUpdateData, which shows the version screen instead of the
    /// notification prompt while it is set.
    /// </summary>
    private bool m_boManuallyCheckForUpdate;
    private int m_nHSStatus;
    private bool m_boIsCJConnectedToHSU;
    private CHSUUpdate m_hApplicationUpdater;
    private bool m_boMsgShown;
    private bool m_boMediaPaused;
    /// <summary>
    /// When set, manageAppState reapplies call control on the next idle transition.
    /// makeCallControlSettings clears it.
    /// </summary>
    private bool m_boCallCtrlStateChanged;
    /// <summary>
    /// Set by manageAudioModeSetting. While true, idle transitions and accept paths do not recreate
    /// the always-audio link.
    /// </summary>
    private bool m_boAlwaysAudioDisabled;
    private bool m_boConnectedToSDK;
    private CSDKWMsgListener m_hSDKWMsgListener;
    /// <summary>
    /// Set while displayUpdateData's modal prompt is open, so a nested call returns at once.
    /// </summary>
    private bool ms_boUpdateMsgDisplayed;
    private bool m_boIsOutgoingCallInitiated;
    private bool m_boOffhookInProgress;
    private CRegistryManager m_hRegistryManager;
    private Thread m_hMessageBoxThread;
    /// <summary>
    /// Matched against CVSFCallImpl call IDs by GetLatestHeldCallFromList.
    /// </summary>
    private int m_lLastHeldCallId;
    private List<CSoftphoneInfo> m_hlstInstalledSoftphonesInfoList;
    private List<string> m_hlstInstalledSoftphonesList;
    private List<CSoftphoneInfo> m_hlstOtherSoftphoneList;
    private List<string> m_hlstInstalledSoftphoneIdsList;
    private List<CSoftphoneDetails> m_hlstSoftphoneDetails;
    /// <summary>
    /// Number of logged-in softphones. delSoftphoneFromList decrements it once for each logout it
    /// processes.
    /// </summary>
    private int m_nCntLoggedInSFs;
    private DateTime m_hTimeWhenHSULaunched;
    private bool m_boHSULaunchCompleted;
    private string m_hStrDefaultSoftphoneOnUI;
    private static bool m_boIsLyncRunning;
    private static bool m_boIsCommunicatorRunning;
    /// <summary>
    /// Set when a headset connects while a call is in progress. setApplicationState applies the
    /// pending default change at the next idle transition with no calls, and
    /// setThisHeadsetAsDefaultInPDS cancels it.
    /// </summary>
    private bool m_boChangeDefaultHSOnUIWhenAppIdle;
    /// <summary>
    /// Target that receives a copy of the matching headset before notifyDefaultHSChanged is called.
    /// </summary>
    private CHeadsetInfo m_hRetrievedHSFromPDS;
    private CIxbeNex m_pIxbeNex;
    private ThreadStart m_pTSForIxbeNex;
    /// <summary>
    /// Thread created and started only when the PDS flag m_bEnableSENTAF is set.
    /// </summary>
    private Thread m_pThreadForIxbeNex;

    /// <summary>
    /// Creates the instance on the first call only. f_boManualStart therefore affects only that
    /// first construction, and later calls ignore it.
    /// </summary>
    public static CAppManager getInstance(bool f_boManualStart)
    {
        if (null == m_hActiveInstance)
        {
            m_hActiveInstance = new CAppManager(f_boManualStart);
        }

        return m_hActiveInstance;
    }

    /// <summary>
    /// initializeVariables uses this overload with English because m_hPDSData has not been loaded
    /// when it runs.
    /// </summary>
    public CUIManager getUIManager(string f_hStrLanguage)
    {
        CUIManager l_hUIManager = CUIManager.getInstance(this, f_hStrLanguage);

        return l_hUIManager;
    }

    /// <summary>
    /// Reads the language from m_hPDSData, so it works only after the constructor has assigned
    /// m_hPDSData from the data manager.
    /// </summary>
    public CUIManager getUIManager()
    {
        CUIManager l_hUIManager = CUIManager.getInstance(this,m_hPDSData.m_hStrLanguage);

        return l_hUIManager;
    }

    /// <summary>
    /// Function to handle session ending event.
    /// </summary>
    /// <param name="m_hObjSender"></param>
    /// <param name="m_hSessionEndEventData"></param>
    public void OnSessionEnding(object m_hObjSender, Microsoft.Win32.SessionEndingEventArgs m_hSessionEndEventData)
    {
        writeToLog("CAppManager::OnSessionEnding", "Start");
        // System shutdown and logoff both end the application through the UI manager. Any other
        // reason only shows a message box.
        switch(m_hSessionEndEventData.Reason)
        {
            case Microsoft.Win32.SessionEndReasons.SystemShutdown:
                this.endApplication();
                break;

            case Microsoft.Win32.SessionEndReasons.Logoff:
                this.endApplication();
                break;

            default :
                System.Windows.Forms.MessageBox.Show("default case");            
                break;
        }
        writeToLog("CAppManager::OnSessionEnding", "End");
    }

    public void endApplication()
    {
        CUIManager l_hUIManager = null;

        writeToLog("CAppManager::endApplication", "Start");
        // Shutdown is handed to the UI manager with IDS_ACTION_NOT_COMPLETED as the message
        // identifier.
        l_hUIManager = getUIManager();
        l_hUIManager.endApplication(AppMessages.IDS_ACTION_NOT_COMPLETED);
        
        writeToLog("CAppManager::endApplication", "End");
    }

    public void setAzureTablePropertiesForSPReports()
    {
        CloudStorageAccount l_cloudStorageAccount = null;
        string l_storageConnectionString = null;
        l_cloudStorageAccount = null;
        // The storage account comes from the appSettings entry CloudStorageConnectionString.
        l_storageConnectionString = System.Configuration.ConfigurationManager.AppSettings["CloudStorageConnectionString"];
        // CloudStorageAccount.Parse throws when the setting is missing or malformed, and
        // m_hTableClient is then left as it was.
        l_cloudStorageAccount = CloudStorageAccount.Parse(l_storageConnectionString);
        m_hTableClient = l_cloudStorageAccount.CreateCloudTableClient();
    }

    public void setAzureTablePropertiesForExceptionReport()
    {
        CloudStorageAccount l_cloudStorageAccount = null;
        string l_storageConnectionString = null;
        l_cloudStorageAccount = null;
        // The storage account comes from the appSettings entry CloudStorageConnectionString.
        l_storageConnectionString = System.Configuration.ConfigurationManager.AppSettings["CloudStorageConnectionString"];
        // Uses the same account source as the SP-report client, but keeps the resulting client
        // separately.
        l_cloudStorageAccount = CloudStorageAccount.Parse(l_storageConnectionString);
        m_hTableClientForExceptionReport = l_cloudStorageAccount.CreateCloudTableClient();
    }

    /// <summary>
    /// function to get current date and time. 
    /// </summary>
    /// <returns></returns>
    public string getCurrentDateTime()
    {
        string l_hStrDateTime = null;
        // Uses local time in the current culture's default format, so the text differs between
        // machines with different regional settings.
        l_hStrDateTime = DateTime.Now.ToString();
        return l_hStrDateTime;
    }

    /// <summary>
    /// function to get current time in milli seconds and 
    /// ticks counts and does a xor operation
    /// 
    /// </summary>
    /// <returns></returns>
    public UInt32 getPseudoRandomNumber()
    {
        UInt64 key1;
        UInt32 key1High;
        UInt64 key1in2;
        DateTime l_hCurrDateTime = DateTime.Now;
        DateTime l_hStartDateTime = new DateTime(1970, 1, 1);//get the current time and initilize a date time object with 01-01-1970  time in milliseconds
        TimeSpan l_hTimeSpan = l_hCurrDateTime - l_hStartDateTime;
        // Whole milliseconds elapsed since the Unix epoch, measured from local time.
        key1in2 = (UInt64)l_hTimeSpan.TotalMilliseconds;

        // TickCount is a signed int. Once it wraps negative, the unchecked cast to UInt64
        // sign-extends it and sets all of the top 32 bits before the XOR.
        key1 = (UInt64)Environment.TickCount;//get the tick counts.
        key1 = key1 ^ key1in2;//shuffle the tick counts with time in milli seconds
        // Folds 64 bits to 32 by XOR of the high and low halves. Example: time 0x0000019000001000
        // XOR ticks 0x2000 gives 0x0000019000003000, and high 0x190 XOR low 0x3000 returns 0x3190.
        key1High = (UInt32)((key1 >> 32) ^ (key1 & 0xFFFFFFFF));
        return key1High;
    }

    public void cloudLogTimer()
    {
        // The first callback runs one second after this call and later ones follow the fixed
        // period. The callback ignores its state argument.
        m_hCloudLogTimerCallBack = new TimerCallback(startCloudLoggingSPEvery15Minutes);
        //the SP's logging is repeated every 24 hrs
        m_hCloudLogTimer = new System.Threading.Timer(m_hCloudLogTimerCallBack, null, 1000, 86400000);
    }

    public void startCloudLoggingSPEvery15Minutes(Object f_Obj)
    {
        insertAzureTableData(true);
    }

    public string getHSConnectedAndLogToCloud()
    {
        List<CHeadsetInfo> l_hlsHSInfo = null;
        string l_hStrHSListJson;
        JObject l_hHSObject;
        JArray l_hJArray = null;
        string l_hsHSName, l_hHSVersion;
        string l_hStrTimeStamp = null;
        l_hHSObject = null;
        l_hStrTimeStamp = null;
        l_hHSVersion = null;
        l_hlsHSInfo = null;
        


        // A missing list, or one holding only the placeholder at index 0, yields the literal empty
        // array "[]".
        if (m_hlstHSList == null)
        {
            l_hStrHSListJson = "[]";
        }
        else
        {
            if (m_hlstHSList.Count > 1)
            {
                l_hlsHSInfo = m_hlstHSList;
            }
            else
            {
                l_hStrHSListJson = "[]";
                return l_hStrHSListJson;
            }

            l_hJArray = new JArray();
            l_hStrTimeStamp = string.Empty;

            // Starts at 1 to skip the placeholder. Each real headset becomes an object with its
            // name and a version that is always an empty string.
            for (int nCntr = 1; nCntr < l_hlsHSInfo.Count; nCntr++)
            {
                l_hHSObject = new JObject();
                l_hsHSName = l_hlsHSInfo[nCntr].m_hStrHSName;
                l_hHSVersion = string.Empty;
                //add configuration item values
                l_hHSObject.Add(new JProperty("HeadSetName", l_hsHSName));
                l_hHSObject.Add(new JProperty("HeadSetVersion", l_hHSVersion));
                l_hJArray.Add(l_hHSObject);

            }
            // ToString produces indented JSON. Removing every newline and adding one after each
            // "}," puts each object on its own line. Two headsets A and B give "[  {...A...}," and
            // then "  {...B...}]".
            l_hStrHSListJson = l_hJArray.ToString().Replace(Environment.NewLine, "").Replace("},", "}," + Environment.NewLine);
        }
        return l_hStrHSListJson;

    }

    public void installedSPDetailsWithVersion(List<CSoftphoneDetails> f_hlstSoftphoneDetails)
    {
        bool l_hboIsSupportedSP = true;
       
        CSoftphoneDetails l_hSPId = null;
   
        
        m_hDictInstalledSPNameWithVersion.Clear();//clearing the dictioanry before updating the dictionary

        foreach (CSoftphoneDetails l_hSP in f_hlstSoftphoneDetails)
        {
            // Only entries flagged as supported get their version blanked, so unsupported entries
            // keep their previous version when the readers run.
            if (l_hSP.m_hboIsSupportedSP == l_hboIsSupportedSP)
            {
                l_hSP.m_hStrSoftphoneVersion = ""; //SFVersion = ""
            }
        }

        // The 32-bit reader runs first and the 64-bit reader second, both over the same list.
        readSPVersionFrom32BitWindows(f_hlstSoftphoneDetails);
        readSPVersionFrom64BitWindows(f_hlstSoftphoneDetails);
    }

    public void updateInstalledSPDetailsWithRegKeyName(List<CSoftphoneDetails> f_hlstSoftphoneDetails)
    {
        CSoftphoneDetails l_hSPIds = null;
        string l_hSPId = null;
        string l_hSPRegKeyName = null;
        string l_hStrSPName = null;
        l_hStrSPName = null;
        l_hSPRegKeyName = null;

        bool l_boIsInstalled, l_hboIsSupportedSP;
        // Each recognised ID gets its registry key name and the supported flag, and is appended to
        // m_hlstSPForCloudLogging. IDs matching no branch are neither changed nor appended.
        foreach (CSoftphoneDetails l_hSP in f_hlstSoftphoneDetails)
        {

            l_hSPId = l_hSP.m_hStrSoftphoneID;
            l_boIsInstalled = l_hSP.m_hboIsInstalled;
            l_hStrSPName = l_hSP.m_hStrSoftphoneName;

            l_hSPRegKeyName = l_hSP.m_hStrSoftphoneRegKeyName;
            l_hboIsSupportedSP = l_hSP.m_hboIsSupportedSP;

            // Most branches test exact equality with a display string. Some then reuse that
            // display string as the key name, while others use a separate registry constant.
            if (l_hSPId.Equals(CSoftPhoneStrings.SF_3CX_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_3CX_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_CJ_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_CJ_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_AVAYAC_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_AVAYAC_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_AVAYAONEXAGENT_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_AVAYAONEXAGENT_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_AVAYAONEX_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_AVAYAONEX_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_SAMETIME_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_SAMETIME_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_CIPC_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_CIPC_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_SWYX_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_SWYX_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_NETPHONE_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_NETPHONE_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_SHORETEL_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_SHORETEL_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (CSoftPhoneStrings.SF_BROADSOFT_DISPLAY_STR.Contains(l_hSPId))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_BROADSOFT_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_SKYPE_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_SKYPE_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_SDKDEMO_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_SDKDEMO_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (l_hSPId.Equals(CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }
            else if (CSoftPhoneStrings.SF_TELEPO_DISPLAY_STR.Contains(l_hSPId))
            {
                l_hSP.m_hStrSoftphoneRegKeyName = CSoftPhoneStrings.SF_TELEPO_REG_STR;
                l_hSP.m_hboIsSupportedSP = true;
                m_hlstSPForCloudLogging.Add(l_hSP);
            }

        }
    }


    public Dictionary<string, string> getInstalledSPNameWithVersion()
    {
         // Refreshes versions for the cloud-reporting entries, then returns the shared dictionary.
         installedSPDetailsWithVersion(m_hlstSPForCloudLogging);
        return m_hDictInstalledSPNameWithVersion;
    }

    public string getApplicationStateInString(AppState f_hAppState)
    {
        string l_hStrTemp = null;
        // Any state without a case below comes back as "NO_APPSTATE_SET".
        l_hStrTemp = "NO_APPSTATE_SET";
        switch(f_hAppState)
        {
            case AppState.APPSTATE_IDLE:
                {
                    l_hStrTemp = "APPSTATE_IDLE";
                    break;
                }
            case AppState.APPSTATE_RINGING:
                {
                    l_hStrTemp = "APPSTATE_RINGING";
                    break;
                }
            case AppState.APPSTATE_ACTIVE:
                {
                    l_hStrTemp = "APPSTATE_ACTIVE";
                    break;
                }
            case AppState.APPSTATE_ACTIVE_CONF:
                {
                    l_hStrTemp = "APPSTATE_ACTIVE_CONF";
                    break;
                }
            case AppState.APPSTATE_IDLE_CONF:
                {
                    l_hStrTemp = "APPSTATE_IDLE_CONF";
                    break;
                }
        }

        return l_hStrTemp;
    }

    public virtual bool isConnectedToSDK()
    {
        return m_boConnectedToSDK;
    }

    public virtual void setHSStatusOnActiveDeviceChanged(int f_nHSStatus)
    {
        m_nHSStatus = f_nHSStatus;
    }

    public void DeleteActiveDeviceTxt()
    {
        string l_hStrFilePath;
        string l_hStrVSFInfoDir = null;
        l_hStrFilePath = null;
        // A count of at most 1 means only the placeholder is listed, so no softphone is logged in.
        // Only then is the active-device file written by writeActiveDevicePIDForSDK deleted.
        if (1 >= m_hlstSoftphoneList.Count)
        {
            l_hStrVSFInfoDir = CCommonUtilities.getVSFInfoFileDir();
            l_hStrFilePath = string.Format("{0}\\{1}", l_hStrVSFInfoDir, CHeadSetupStrings.ACTIVE_DEVICE_INFO_FILENAME);

            if (File.Exists(l_hStrFilePath))
            {
                 File.Delete(l_hStrFilePath);
            }
        }
        
    }

    public virtual void SaveLastHeldCallID(int f_lLastHeldCallId)
    {
        m_lLastHeldCallId = f_lLastHeldCallId;
    }

    public virtual void setDeviceAsActiveForDNDCall()
    {
        // Passes five flags with only the fourth set. It needs m_hHSManager to exist.
        m_hHSManager.setDeviceState(false, false, false, true, false);
    }

    public virtual int getCallCount()
    {
        int l_nCallCount;
        // Only the managed list is counted, and a missing list counts as 0. IfAnyCallPresent also
        // checks the native list.
        if(m_hlstCallList != null)
        {
            l_nCallCount = m_hlstCallList.Count;
        }
        else        
        {
            l_nCallCount = 0;
        }
        return l_nCallCount;        
    }

    public virtual void discoverHeadsets()
    {
        writeToLog("CAppManager::discoverHeadsets", "Start");
        // A discoverHeadset result of 0 is reported to the UI as HANDSET_NOT_DISCOVERED. Without a
        // headset manager nothing is attempted or reported.
        if ((null != m_hHSManager) && (0 == m_hHSManager.discoverHeadset()))
        {
            getUIManager().reportHSErrorState(HSEvents.HANDSET_NOT_DISCOVERED);
        }

        writeToLog("CAppManager::discoverHeadsets", "End");
    }

    public virtual void updateDisableCallControlOptWithAppMgr(bool f_boDisableCallControl)
    {
        m_boCallCtrlValueOnUI = f_boDisableCallControl;
    }

    public virtual void setThisHeadsetAsDefaultInPDS(string f_hStrHeadset)
    {
        int nIndex = 0;
        string l_hStrDeviceID = null;
        string l_hStrDefaultHeadset = null;
        l_hStrDefaultHeadset = null;
        l_hStrDeviceID = null;
        string l_hStrHeadsetPath = null;
        if (string.IsNullOrEmpty(f_hStrHeadset))
        {
            return;
        }

        // Cuts the lower-cased path into vendor and product parts. Example:
        // "...hid#vid_1234&pid_5678&mi_00#..." gives device ID "vid_1234" and then "pid_5678". A
        // path lacking "vid" or the following '&' separators makes Substring throw.
        l_hStrHeadsetPath = f_hStrHeadset.ToLower();
        nIndex = l_hStrHeadsetPath.IndexOf("vid");
        l_hStrHeadsetPath = l_hStrHeadsetPath.Substring(nIndex);
        nIndex = l_hStrHeadsetPath.IndexOf("&");
        l_hStrDeviceID = l_hStrHeadsetPath.Substring(0, nIndex);
        l_hStrHeadsetPath = l_hStrHeadsetPath.Substring(nIndex);
        nIndex = l_hStrHeadsetPath.IndexOf("&");
        l_hStrHeadsetPath = l_hStrHeadsetPath.Substring(nIndex + 1);
        nIndex = l_hStrHeadsetPath.IndexOf("&");
        l_hStrDefaultHeadset = l_hStrHeadsetPath.Substring(0, nIndex);

        // The data manager stores the '~' form, while m_hPDSData keeps the '&' form, so the
        // comparison converts before comparing.
        l_hStrDefaultHeadset = l_hStrDeviceID + "~" + l_hStrDefaultHeadset;

        if (l_hStrDefaultHeadset.Replace("~", "&") != m_hPDSData.m_hStrDefaultHeadset)
        {
            m_hPDSData.m_hStrDefaultHeadset = l_hStrDefaultHeadset.Replace("~", "&");
            CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_DEFAULT_HS_USB_PATH, l_hStrDefaultHeadset);
            // An explicit default choice cancels any change that setApplicationState would
            // otherwise apply at the next idle.
            m_boChangeDefaultHSOnUIWhenAppIdle = false;
        }
    }

    public virtual string getDefaultHeadsetFromPDS()
    {
        string l_hStrDefaultHeadset = null;
        // Falls back to DEFAULT_HS_USB_PATH_NONE when PDS data is absent or the path is empty.
        // Callers can therefore call ToLower on the result without a null check.
        l_hStrDefaultHeadset = CHeadSetupStrings.DEFAULT_HS_USB_PATH_NONE;
        if (null != m_hPDSData)
        {
            l_hStrDefaultHeadset = m_hPDSData.m_hStrDefaultHeadset;
            if (string.IsNullOrEmpty(l_hStrDefaultHeadset))
            {
                l_hStrDefaultHeadset = CHeadSetupStrings.DEFAULT_HS_USB_PATH_NONE;
            }
        }

        return l_hStrDefaultHeadset;
    }

    public virtual unsafe bool IfAnyCallPresent()
    {
        bool l_boIsCallPresent = false;
        // A call in either the managed or the native list counts. The managed list must already
        // exist.
        if (((m_hlstCallList.Count > 0) || (Module1.getCallCountNative(m_hlstCallListNative) > 0)))
        {
            l_boIsCallPresent = true;
        }
        return l_boIsCallPresent;
    }

    public virtual CHeadsetInfo getConnectedHeadset()
    {
        return m_hDefaultHeadset;            
    }

    public virtual string getCurrentLanguage()
    {
        return m_hPDSData.m_hStrLanguage;
    }

    public virtual bool getAppLaunchOption()
    {
        return m_hPDSData.m_boAppLaunchAtStartup;
    }

    public virtual bool getNotifyOfUpdateOption()
    {
        return m_hPDSData.m_boNotifyUserOfUpdate;
    }

    public virtual string getRedialSoftphone()
    {
        return m_hStrLastCallOnThisSF;
    }

    public virtual List<CSoftphoneInfo> getLoggedInSoftphonesList()
    {
        return m_hlstSoftphoneList;
    }

    public virtual List<CSoftphoneInfo> getInstalledSoftphoneInfoList()
    {
        return m_hlstInstalledSoftphonesInfoList;
    }

    public virtual string getDefaultSoftphoneFromPDS()
    {
        string l_hStrDefaultSPId = default(string);
        if (null != m_hPDSData)
        {
            l_hStrDefaultSPId = m_hPDSData.m_hStrDefaultSPID;
        }
        return l_hStrDefaultSPId;
    }

    public virtual void SetDefaultSoftphoneToPDS(string f_hStrSFID)
    {
        writeToLog("CAppManager::SetDefaultSoftphoneToPDS", "START_UP_OPTION");
        // The other-softphone ID is never stored as the default, and null or empty becomes
        // SF_NONE_SELECTED_ID. The UI copy and the persisted value are updated together.
        if (f_hStrSFID == CHeadSetupStrings.OTHER_SF_ID)
            return;
        if (null == f_hStrSFID || string.IsNullOrEmpty(f_hStrSFID))
        {
            f_hStrSFID = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        }
        m_hPDSData.m_hStrDefaultSPID = f_hStrSFID;
        m_hStrDefaultSoftphoneOnUI = m_hPDSData.m_hStrDefaultSPID;          //to set the startup option at the same time
        
       CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_DEFAULT_SP_ID, m_hPDSData.m_hStrDefaultSPID);  
    }

    public virtual List<string> getInstallededSoftphonesList()
    {
        return m_hlstInstalledSoftphonesList;
    }

    public virtual List<string> getInstallededSoftphoneIdsList()
    {
        return m_hlstInstalledSoftphoneIdsList;
    }

    public virtual List<CSoftphoneInfo> getOtherSoftphonesList()
    {
        return m_hlstOtherSoftphoneList;
    }

    public virtual List<CSoftphoneDetails> getSoftphoneDetailsList()
    {
        return m_hlstSoftphoneDetails;
    }

    public virtual int getSFLoginCount()
    {
        return m_nCntLoggedInSFs;
    }

    public virtual bool getLoggedInStatusOfOtherSF()
    {
        return m_boOtherSFLoggedIn;
    }

    public virtual void setLoggedInStatusOfOtherSF(bool f_hboLoggedInStatus)
    {
        m_boOtherSFLoggedIn = f_hboLoggedInStatus;
    }

    public virtual int getCountOfOtherLoggedInSF()
    {
        return m_nCountOfOtherloggedInSF;
    }

    public virtual void setCountOfOtherLoggedInSF()
    {
        // Only ever increments. delSoftphoneFromList makes the matching decrement when an
        // "UnsupportedSF" entry is removed.
        m_nCountOfOtherloggedInSF = m_nCountOfOtherloggedInSF +1;
    }

    public virtual void setDNDStatus(bool f_bIsDNDCall)
    {
        // Any true value becomes 1, any false value 0.
        m_bIsDNDCall = (f_bIsDNDCall == true) ? 1 : 0;
    }

    public virtual bool getDNDStatus()
    {
        return m_bIsDNDCall != 0 ? true : false;
    }

    public virtual void pairHeadsetToApp(string f_hStrHSName, byte[] f_pbBDAdress)
    {
        CHeadsetInfo l_hHS = null;
        CHeadsetInfo l_hpDummyDiscHS = null;
        CHeadsetInfo l_hpNewHS = null;
        int i;
        int nIndex;
        CUIManager l_hUIManager = null;
        l_hHS = null;
        l_hpNewHS = null;
        l_hpDummyDiscHS = null;

        l_hUIManager = getUIManager();

        writeToLog("CAppManager::pairHeadsetToApp", "Start");

        nIndex = -1;
        // When m_hstToPairHS is null, nIndex stays -1 and the not-yet-paired branch runs.
        if (null != m_hstToPairHS)
        {
            nIndex = CCommonUtilities.isHeadsetInThisList(m_hstToPairHS, m_hlstHSList);
        }
        if (0 <= nIndex)
        {
            writeToLog("CAppManager::pairHeadsetToApp", "Headset already paired");
            l_hHS = m_hlstHSList[nIndex];

            //get the paired headset key as at times the API are lost.
            m_hstToPairHS = l_hHS;

            if (0 != string.Compare(l_hHS.m_hStrHSName, f_hStrHSName))
            {
                l_hHS.m_hStrHSName = f_hStrHSName;
            }
            // The existing entry, already renamed to the passed name, is moved to the end of the
            // list.
            m_hlstHSList.RemoveAt(nIndex);
            m_hlstHSList.Add(l_hHS);
            l_hUIManager.reportHSSuccessEvents(HSEvents.PAIRING_UNCHANGED_WITH_HEADSET);
            
            //write to PDS
            l_hpNewHS = new CHeadsetInfo();
            // This copy is marked paired and matches the listed entry, so addHeadsetToList
            // overwrites that entry and rewrites the Bluetooth PDS list instead of appending.
            l_hpNewHS.op_Assign(m_hstToPairHS);
            l_hpNewHS.m_boHSPaired = true;
            manageHeadsetInList(l_hpNewHS);
        }
        else
        {
            writeToLog("CAppManager::pairHeadsetToApp", "Headset not paired");
            l_hpDummyDiscHS = new CHeadsetInfo();

            // The six address bytes locate the entry in m_hlstDiscoveredHSList, so the caller must
            // pass at least six bytes. An address not found there gives index -1, and the indexer
            // below throws.
            for (i = 0; i < 6; i++)
            {
                l_hpDummyDiscHS.m_hpBDAddress[i] = f_pbBDAdress[i];
            }

            int nIndex1 = CCommonUtilities.isHeadsetInThisList(l_hpDummyDiscHS, m_hlstDiscoveredHSList);
            l_hpDummyDiscHS.Dispose();
            l_hpNewHS = new CHeadsetInfo();
            l_hpNewHS.op_Assign(m_hlstDiscoveredHSList[nIndex1]);

            l_hpNewHS.m_hStrHSName = f_hStrHSName;
            l_hpNewHS.m_bSCN = 0;    //reset the SCN for fresh pairing
            l_hpNewHS.m_boHSPaired = false;//make the paired headset flag as false

            //store the new value in case the current object gets overwritten by a second Pair command. 
            m_hstToPairHS = l_hpNewHS;
            if (null != m_hHSManager)
            {
                // A pairHeadset result of 0 is reported as PAIRING_FAILED. A successful result is
                // not reported here.
                if (0 == m_hHSManager.pairHeadset(m_hstToPairHS))
                {
                    l_hUIManager.reportHSErrorState(HSEvents.PAIRING_FAILED);
                }
            }
        }
        writeToLog("CAppManager::pairHeadsetToApp", "End");
    }

    public virtual void rememberHeadsetToPair(int f_nToPairHSIndexInList)
    {
        writeToLog("CAppManager::rememberHeadsetToPair", "Start");
        // An out-of-range index clears any earlier choice. A valid index stores the discovered
        // list's own entry object.
        if ((0 > f_nToPairHSIndexInList) || (m_hlstDiscoveredHSList.Count <= f_nToPairHSIndexInList))
        {
            writeToLog("CAppManager::rememberHeadsetToPair", "Invalid Headset Index");
            m_hstToPairHS = null;
        }
        else
        {
            writeToLog("CAppManager::rememberHeadsetToPair", "Valid Headset");
            m_hstToPairHS = m_hlstDiscoveredHSList[f_nToPairHSIndexInList];
        }
        writeToLog("CAppManager::rememberHeadsetToPair", "End");
    }

    public virtual List<CHeadsetInfo> getListOfPairedHeadsets()
    {
        return m_hlstHSList;
    }

    public virtual void displayAllUI()
    {
        CUIManager l_hUIManager = null;
        CDataManager l_hDataManager = null;

        writeToLog("CAppManager::displayAllUI", "Start");
        l_hUIManager = getUIManager();
        // Pushes each settings view from memory: headsets, Bluetooth availability, the connected
        // headset, the launch option, the status tab and the tray icon. It marks the UI unchanged
        // before setting audio mode and update options.
        l_hUIManager.showListOfPairedHeadsets(m_hlstHSList);

        l_hDataManager = CDataManager.getInstance();

        //if BT is int turn off the bluetooth settings
        if (!m_hPDSData.m_boBluetoothEnabled || m_boBTDeviceMissing)
        {
            l_hUIManager.disableBluetoothSettings();//disabling UI and settings data. we ought to keep it consistent.
        }

        // The connected view shows m_hDefaultHeadset only while m_boHSConnected is true. Otherwise
        // null clears it.
        if (m_boHSConnected)
        {
            l_hUIManager.showAsConnectedHeadset(m_hDefaultHeadset);
            
        }
        else
        {
            l_hUIManager.showAsConnectedHeadset(null);
        }

        l_hUIManager.showAppLaunchOption(m_hPDSData.m_boAppLaunchAtStartup);
        updateUIStatusTab();
        l_hUIManager.changeIconState(m_eSysTrayIconState);
        l_hUIManager.setUIAsUnchanged();
        l_hUIManager.setAudioMode(m_hPDSData.m_boAudioModeStatus);     //for always audio setting on UI
        l_hUIManager.setHSUUpdateOptions(m_hPDSData.m_boNotifyUserOfUpdate);
        writeToLog("CAppManager::displayAllUI","End");
    }


    /// <summary>
    /// function to update the strings regarding the default SF options.
    /// </summary>
    /// <param name="f_hStrDefaultOptionString"></param>
    public virtual void updateDefaultOptionStrings(string f_hStrDefaultOptionString)
    {
        CSoftphoneInfo l_hUIInfo;
        if (null == f_hStrDefaultOptionString)
            return;

        // Renames both placeholders, index 0 of the headset list and index 0 of the logged-in
        // list. The lock covers only the read of the softphone entry, not the rename.
        m_hDummyHeadset.m_hStrHSName = f_hStrDefaultOptionString;

        Monitor.Enter(m_hlstSoftphoneList);
        l_hUIInfo = m_hlstSoftphoneList[0];//finding the index of UI in m_hlstSoftphoneList.
        Monitor.Exit(m_hlstSoftphoneList);
        l_hUIInfo.m_hStrSFName = f_hStrDefaultOptionString;
    }

    public virtual List<CSoftphoneInfo> getListOfLoggedInSoftphones()
    {
        return m_hlstSoftphoneList;
    }

    /// <summary>
    /// update the UI of the current settings.
    /// </summary>
    public virtual void refreshSettingsOnUI()
    {
        CUIManager l_hUIManager = null;
        bool l_bCallCtrl = false;
        CDataManager l_hDataManager = null;

        l_hUIManager = getUIManager();
        l_hDataManager = CDataManager.getInstance();

        //if BT is int turn off the bluetooth settings
        if (!m_hPDSData.m_boBluetoothEnabled || m_boBTDeviceMissing)
        {
            l_hUIManager.disableBluetoothSettings();//disabling UI and settings data. we ought to keep it consistent.
        }
        l_hUIManager.showListOfPairedHeadsets(m_hlstHSList);//update headset list

        if (m_boHSConnected)
        {
            l_hUIManager.showAsConnectedHeadset(m_hDefaultHeadset);
        }
        else
        {
            l_hUIManager.showAsConnectedHeadset(null);
        }

        l_hUIManager.showAppLaunchOption(m_hPDSData.m_boAppLaunchAtStartup);
        updateUIStatusTab();
        l_hUIManager.setHSUUpdateOptions(m_hPDSData.m_boNotifyUserOfUpdate);
        l_hUIManager.setUIAsUnchanged();

        // Unlike displayAllUI, this also applies call control to the headset, which reapplies the
        // always-audio rule.
        makeCallControlSettings();

        // Enabled checkbox shows the PDS value. Otherwise vendor defined usage support shows
        // m_boCallCtrlValueOnUI, and no support shows the PDS value again.
        l_bCallCtrl = l_hUIManager.getCallCtrlChkBoxEnabledValue();
        
        if (l_bCallCtrl == true)
        {
            l_hUIManager.showMSOCCallControlValueOnUI(m_hPDSData.m_boCallCtrlForMSOCOnly);
        }
        else
        {
            if (isDeviceVendorDefinedUsageSupported())
            {
                l_hUIManager.showMSOCCallControlValueOnUI(m_boCallCtrlValueOnUI);
            }
            else
            {
                l_hUIManager.showMSOCCallControlValueOnUI(m_hPDSData.m_boCallCtrlForMSOCOnly);
            }
        }
    }

    public virtual void updateUIStatusTab()
    {
        bool l_boShowAll = false;
            
        // Vendor defined usage support adapts the UI and passes false to
        // displayAvailableSoftphonesList, while no support passes true. Without a headset manager
        // the UI is not adapted and false is passed.
        if (null != m_hHSManager)
        {
            if (m_hHSManager.isDeviceVendorDefinedUsageSupported())//do this only if headset is vendor usage supported
            {
                 adjustUIAsPerVendorDefinedUsage(true);
                 l_boShowAll = false;  
            }    
            else
            {
                adjustUIAsPerVendorDefinedUsage(false);
                l_boShowAll = true;
            }
        }
    	displayAvailableSoftphonesList(m_hlstSoftphoneDetails, l_boShowAll);
    }

    public virtual void refreshInstalledSFList()
    {
        updateUIStatusTab();                        //vendor defined support UI changes made here
    }

    public virtual void ResetDisableCallControlCheckBoxVal()
    {
        CUIManager l_hUIManager = null;
            l_hUIManager = getUIManager();
            bool l_bCallCtrl = l_hUIManager.getCallCtrlChkBoxEnabledValue();

            // Same three-way choice as in refreshSettingsOnUI, but shown on the UI only, without
            // touching the headset.
            if (l_bCallCtrl == true)
            {
                l_hUIManager.showMSOCCallControlValueOnUI(m_hPDSData.m_boCallCtrlForMSOCOnly);
            }
            else
            {
                if (isDeviceVendorDefinedUsageSupported())
                {
                    l_hUIManager.showMSOCCallControlValueOnUI(m_boCallCtrlValueOnUI);
                }
                else
                {
                    l_hUIManager.showMSOCCallControlValueOnUI(m_hPDSData.m_boCallCtrlForMSOCOnly);
                }
            }
    }

    public virtual bool changeAudioModeSetting(bool f_boSetting)
    {
        bool l_retVal;
        CUIManager l_hUIManager = null;

        // Returns true on every path. The link is changed at once only while idle. During calls
        // only the stored setting changes, and manageAppState applies it when the state returns to
        // idle.
        if (m_hPDSData.m_boAudioModeStatus == f_boSetting)
        {
            l_retVal = true;
        }
        else
        {

            l_hUIManager = getUIManager();

            if (AppState.APPSTATE_IDLE == getApplicationState())
            {
                if (f_boSetting)
                {
                    m_hHSManager.createAudioLink();
                }
                else
                {
                    m_hHSManager.removeAudioLink();
                }
            }

            m_hPDSData.m_boAudioModeStatus = f_boSetting;
            CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING, m_hPDSData.m_boAudioModeStatus);
            l_retVal = true;
        }

        return l_retVal;
    }

    /// <summary>
    /// this function is to continue and complete the pending activities after the app has been started.
    /// </summary>
    public virtual void completeInitialization()
    {
        // Second stage of startup, to be called once the constructor has returned.
        initializeVariablesAfterStart();
        return;
    }

    /// <summary>
    /// Function to make the required changes to the strings incase message catalog language is changed.
    /// new language is stored in f_hStrNewLanguage.
    /// </summary>
    /// <param name="f_hStrNewLanguage"></param>
    public virtual void informLanguageChanged(string f_hStrNewLanguage)
    {
        CUIManager l_hUIManager = null;

        writeToLog("CAppManager::informLanguageChanged", "Start");

        // Empty or unknown languages are rejected with a log line, and the current language stays
        // in place.
        if (string.IsNullOrEmpty(f_hStrNewLanguage))
        {
            writeToLog("CAppManager::informLanguageChanged", "Invalid data");
            return;
        }
        //check if the language is valid.
        if (!CCommonUtilities.checkIfLanguageIsValid(f_hStrNewLanguage))
        {
            writeToLog("CAppManager::informLanguageChanged", "Language data is not valid.");
            return;
        }

        // update the PDS
        m_hPDSData.m_hStrLanguage = f_hStrNewLanguage;

        l_hUIManager = getUIManager();
        l_hUIManager.makeChangesForThisLanguage(m_hPDSData.m_hStrLanguage);

       //update the PDS data.
        CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_LANGUAGE_USED, m_hPDSData.m_hStrLanguage);

        writeToLog("CAppManager::informLanguageChanged", "End");
    }


    public virtual void disconnectDefaultHS()
    {
        writeToLog("CAppManager::disconnectDefaultHS", "Start");
        // When always-audio mode is on, the audio link is dropped before the disconnect. With no
        // default headset the method stops after logging.
        if ((null != m_hDefaultHeadset) && (m_hPDSData.m_boAudioModeStatus == true))
        {
            m_hHSManager.removeAudioLink();
        }
        if (null == m_hDefaultHeadset)
        {
            writeToLog("CAppManager::disconnectDefaultHS", "Ending as there is no default Headset.");
            return;
        }

        m_hHSManager.disconnectHeadset();

        writeToLog("CAppManager::disconnectDefaultHS", "End");
    }

    public virtual bool deleteHeadset(CHeadsetInfo f_hHSToDelete)
    {
        bool l_boAcceptResult;
        // Null, USB and current-default headsets are refused without asking, so only other listed
        // Bluetooth headsets reach the confirmation.
        if (null == f_hHSToDelete)
        {
            l_boAcceptResult = false;
        }
        else if (f_hHSToDelete.m_boIsUsb)
        {
            l_boAcceptResult = false;
        }
        else if (CCommonUtilities.isSameHeadset(f_hHSToDelete, m_hDefaultHeadset))
        {
            l_boAcceptResult = false;
        }
        else
        {

            CUIManager l_hUIManager;
            l_hUIManager = getUIManager();
            int dialogresult = l_hUIManager.showMessageBox(AppMessages.IDS_CONFIRM_DELETE_HEADSET, MessageBoxType.YESNO, MessageBoxButton.SECOND);
            // Only a dialog result of 2 goes on to unpair. Every other result returns false.
            if (2 != dialogresult)
            {
                l_boAcceptResult = false;
            }
            else if (null != m_hHSManager)
            {
                int index;
                int l_nDelHSResult;
                l_nDelHSResult = m_hHSManager.unpairHeadset(f_hHSToDelete);
                // An unpair result of 1 counts as success. The headset must then be in both
                // m_hlstHSList and the PDS paired list, because a missing entry gives index -1 and
                // RemoveAt throws.
                if (1 == l_nDelHSResult)
                {//remove the headset from all lists.             
                    index = CCommonUtilities.isHeadsetInThisList(f_hHSToDelete, m_hlstHSList);
                    m_hlstHSList.RemoveAt(index);

                    index = CCommonUtilities.isHeadsetInThisList(f_hHSToDelete, m_hPDSData.m_hlstPairedBTHeadsets);
                    m_hPDSData.m_hlstPairedBTHeadsets.RemoveAt(index);

                    if (CCommonUtilities.isSameHeadset(f_hHSToDelete, m_hPDSData.m_hDefaultHS))
                    {
                        // If the headset was the stored default, an empty headset object replaces
                        // it before the PDS list is rewritten.
                        m_hPDSData.m_hDefaultHS = new CHeadsetInfo();
                    }

                    CDataManager l_hDataManager = CDataManager.getInstance();
                    l_hDataManager.updateBTHeadsetsInPDS();

                    l_hUIManager.showListOfPairedHeadsets(m_hlstHSList);

                    l_boAcceptResult = true;
                }
                else
                {
                    l_boAcceptResult = false;
                }
            }
            else
            {
                l_boAcceptResult = false;
            }
        }

        return l_boAcceptResult;
    }

    public virtual bool getErrorMsgStatus()
    {
        return m_boMsgShown;
    }

    public virtual void setErrorMsgStatus(bool f_boMsgStatus)
    {
        m_boMsgShown = f_boMsgStatus;
    }

    public virtual void manuallyCheckForApplicnUpdates()
    {
        // displayUpdateData reads this flag, shows the version screen instead of the prompt and
        // clears it. m_boMsgShown is reset for the new check.
        m_boManuallyCheckForUpdate = true;
        m_boMsgShown = false;
        if (null != m_hApplicationUpdater)
        {
            m_hApplicationUpdater.checkForUpdates(false);       //this is manual check and if HS Update notification option is checked then the download will not trigger automatically.
        }
    }

    public virtual void getDownloadFileSize()
    {
        if (null != m_hApplicationUpdater)
        {
            m_hApplicationUpdater.getDownloadFileSize();
        }
    }

    public virtual void startDownload()
    {
        if (null != m_hApplicationUpdater)
        {
            m_hApplicationUpdater.startDownload();
        }
    }

    public virtual bool isUpdateDownloaded()
    {
        bool l_boisUpdateDownloaded;
        // Without an updater this reports false.
        if (null != m_hApplicationUpdater)
        {
            l_boisUpdateDownloaded = m_hApplicationUpdater.hasUpdateBeenDownloaded();
        }
        else
        {
            l_boisUpdateDownloaded = false;
        }
        return l_boisUpdateDownloaded;
    }
    public virtual unsafe void vendorSoftPhoneConnected(int f_nVSFID, long f_nVSFHandle, bool f_IsSDKRelaunched)
    {
        CSFFactory l_SFFactory = null;
        l_SFFactory = null;		
        // The native wrapper pointer is passed as the native listener. The ID, handle and relaunch
        // flag reach createAdapterForVSF unchanged.
        l_SFFactory = CSFFactory.getInstance(this, (ISFEventListenerNative*)m_AppManagerWrapper);
        l_SFFactory.createAdapterForVSF(f_nVSFID, f_nVSFHandle, f_IsSDKRelaunched);
    }

    public virtual bool updateHSImageFile(string f_hStrModel)
    {
        List<string> l_hTempsSupportedFormat = null;
        bool l_boResult = false;
        if (null != m_hApplicationUpdater)
        {
            // Offers four image formats to the updater. Without an updater nothing is fetched and
            // false is returned.
            l_hTempsSupportedFormat = new List<string>();
            l_hTempsSupportedFormat.Add(CHeadSetupStrings.PNG_FORMAT_STRING);
            l_hTempsSupportedFormat.Add(CHeadSetupStrings.BMP_FORMAT_STRING);
            l_hTempsSupportedFormat.Add(CHeadSetupStrings.JPG_FORMAT_STRING);
            l_hTempsSupportedFormat.Add(CHeadSetupStrings.JPEG_FORMAT_STRING);

            l_boResult = m_hApplicationUpdater.updateHSImageFile(f_hStrModel, CCommonUtilities.getImagesDownloadDir(), l_hTempsSupportedFormat);
        }

        return l_boResult;
    }

    public virtual void updateUIComponentsAsPerConfig()
    {
        CDataManager l_hDatManager = null;
        CUIManager l_hUIManager = null;

        l_hDatManager = CDataManager.getInstance();
        l_hUIManager = getUIManager();

        if(null == l_hUIManager)
        {
            writeToLog("CAppManager::updateUIComponentsAsPerConfig", "UI manager not found");
            return;
        }

        // Each config option is passed to the UI only when its config value is true.
        if(l_hDatManager.m_hAppConfigData.m_boCallCtrlForMSOCOnly)
        {
            l_hUIManager.showCallControlOptionAsPerConfig(l_hDatManager.m_hAppConfigData.m_boCallCtrlForMSOCOnly);
        }

        if(l_hDatManager.m_hAppConfigData.m_boLaunchAppAtStartup)
        {
            l_hUIManager.showLaunchOptionAsPerConfig(l_hDatManager.m_hAppConfigData.m_boLaunchAppAtStartup);
        }

        // The install language is applied only when it is non-empty and passes the language check.
        if (!string.IsNullOrEmpty(l_hDatManager.m_hAppConfigData.m_hStrInstallnLang) && 
                                     CCommonUtilities.checkIfLanguageIsValid(l_hDatManager.m_hAppConfigData.m_hStrInstallnLang))
        {
            l_hUIManager.makeChangesForThisLanguage(l_hDatManager.m_hAppConfigData.m_hStrInstallnLang);
            l_hUIManager.showLanguageOptionAsPerConfig(true);
        }
    }
    public void informServiceToDeleteFolders()
    {
        if (null != m_hApplicationUpdater)
        {
            m_hApplicationUpdater.informServiceToDeleteFolders();
        }
    }
    public virtual bool isDeviceVendorDefinedUsageSupported()
    {
        bool l_boIsDeviceVendorDefinedUsageSupported = false;

        // A missing headset manager counts as no support.
        if( null != m_hHSManager)
        {
            l_boIsDeviceVendorDefinedUsageSupported = m_hHSManager.isDeviceVendorDefinedUsageSupported();
        }
           
        return l_boIsDeviceVendorDefinedUsageSupported;
    }

    public virtual string getMostRecentlyUsedSFId()
    {
        var l_hStrMRUSFId = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        int i, l_SFIndex = -1;
        string l_hStrWindowsDefaultSFID = null;

        l_hStrMRUSFId = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        l_hStrWindowsDefaultSFID = getUIManager().getDefaultSoftPhoneId();

        l_SFIndex = -1;
        i = 0;

        // Probes MRU IDs in order until one is found at an index above 0. Index 0 is the
        // placeholder, so 0 counts as not found. Each probe takes the list lock separately.
        if (m_hlstMRUSoftphones.Count > 0)
        {
            // Selects a softphone even if it is not logged in, for when the windows default softphone was not logged in to.
            while (l_SFIndex <= 0 && (i < m_hlstMRUSoftphones.Count))
            {
                Monitor.Enter(m_hlstSoftphoneList);
                l_SFIndex = CCommonUtilities.checkIfSFPresentInList(m_hlstSoftphoneList, m_hlstMRUSoftphones[i]);
                Monitor.Exit(m_hlstSoftphoneList);

                i++;
            }
        }

        // If no probe succeeded, SF_NONE_SELECTED_ID is returned.
        Monitor.Enter(m_hlstSoftphoneList);
        if (l_SFIndex > 0)
        {
            l_hStrMRUSFId = m_hlstSoftphoneList[l_SFIndex].m_hStrSFID;
        }
        Monitor.Exit(m_hlstSoftphoneList);
        return l_hStrMRUSFId;
    }


    public virtual string getMostRecentlyUsedOtherSFId()
    {
        var l_hStrMROSFId = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        int i, l_SFIndex = -1;

        i = 0;
       
        if (m_hlstMRUOtherSoftphones.Count > 0)
        {
            
            // Here -1 marks not found, unlike the logged-in list where 0 does.
            while (l_SFIndex == -1 && (i < m_hlstMRUOtherSoftphones.Count))
            {
                l_SFIndex = CCommonUtilities.checkIfSFPresentInList(m_hlstOtherSoftphoneList, m_hlstMRUOtherSoftphones[i]);
                i++;
            }
        }

        // The ID found is returned with the "UnsupportedSF" prefix, the same form
        // delSoftphoneFromList matches. Example: stored ID "X" gives "UnsupportedSFX".
        if((l_SFIndex >= 0) && (l_SFIndex < m_hlstOtherSoftphoneList.Count))
        {
            l_hStrMROSFId = m_hlstOtherSoftphoneList[l_SFIndex].m_hStrSFID;
            l_hStrMROSFId = "UnsupportedSF" + l_hStrMROSFId;
        }


        return l_hStrMROSFId;
    }
    
    
    /// <summary>
    /// function to check if this special headset is vendor defined usage supported.
    /// </summary>
    /// <returns></returns>
    public virtual bool isThisDeviceVendorDefinedUsageSupported(CHeadsetInfo f_hHeadset)
    {
        bool l_boIsDeviceVendorDefinedUsageSupported = default(bool);
        l_boIsDeviceVendorDefinedUsageSupported = m_hHSManager.isThisDeviceVendorDefinedUsageSupported(f_hHeadset);
        return l_boIsDeviceVendorDefinedUsageSupported;
    }

    public unsafe bool IsNativeSFAdapter(int f_nsoftphoneID)
    {
        CSFFactory l_hSFFactory = null;
        SFAdapterInterface.ISFInterface l_hSFInterface = null;
        SFAdapterInterfaceNative.ISFInterfaceNative* l_hSFInterfaceNtv = null;
        bool l_boIsNative = false;

        l_hSFFactory = null;
        l_hSFFactory = CSFFactory.getInstance(this, (ISFEventListenerNative*)m_AppManagerWrapper);
        l_hSFInterface = null;
        // Returns true only when no managed adapter exists for the ID and the factory returns a
        // native one. If a managed adapter exists, the native lookup is skipped.
        l_hSFInterface = l_hSFFactory.getSFInstance(f_nsoftphoneID);
        if (l_hSFInterface == null)
        {
            l_hSFInterfaceNtv = null;
            l_hSFInterfaceNtv = l_hSFFactory.getSFInstanceNative(f_nsoftphoneID);
            
            if (l_hSFInterfaceNtv != null)
            {
                l_boIsNative = true;
            }
        }

        return l_boIsNative;
    }

    public virtual void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport)
    {
        // Starts at index 0, so the placeholder headset is passed along with the real ones.
        for (int nIndex = 0; nIndex < (m_hlstHSList.Count); ++nIndex)
        {
            m_hHSManager.setPrimaryUsagePageforConnectedHeadset(m_hlstHSList[nIndex], f_nVendorDefinedSupport);
        }
    }
    #endregion

    #region PRIVATE_FUNCTIONS
    

    /// <summary>
    /// creates the UI and communication components
    /// </summary>
    private unsafe CAppManager(bool f_boManualStart)
    {
        CDataManager l_hDataManager = null;
        CAppManagerWrapper* l_AppManagerWrapper = null;
        VelveMex.CMediaPlayerManager l_hMediaPlayerMngr = null;
        Boolean Active = true;
        // Allocates native memory through Module1 and constructs the wrapper in it. A null
        // allocation leaves m_AppManagerWrapper null, and that null is later cast and handed to
        // the softphone factory.
        l_AppManagerWrapper = (CAppManagerWrapper*)Module1.operatorNew(8u);
        if (null != l_AppManagerWrapper)
        {
            m_AppManagerWrapper = Module1.constructAppManagerWrapper(l_AppManagerWrapper);
        }
        else
        {
            m_AppManagerWrapper = null;
        }
        SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(this.OnSessionEnding);//event handler for handling special system events.
        // Must come first: it creates the log manager writeToLog depends on, the lists and the
        // English UI manager, before any PDS data exists.
        initializeVariables();
        m_boHSULaunchCompleted = false;
        m_nCntLoggedInSFs = 0;
        m_boChangeDefaultHSOnUIWhenAppIdle = false;
        m_hRetrievedHSFromPDS = new CHeadsetInfo();
        m_boOffhookInProgress = false;
        m_lLastHeldCallId = 0;
        writeToLog("CAppManager::CAppManager", "Initialize PDS variables");
        //initilizing the PDS here sets all the application configurations read from the PDS        
        l_hDataManager = CDataManager.getInstance();
        // m_hPDSData refers to the data manager's own PDS object, so edits made here and the data
        // manager share one instance.
        l_hDataManager.m_hLogManager = m_hLogManager;
        m_hPDSData = l_hDataManager.m_hPDSData;
        m_hStrDefaultSoftphoneOnUI = m_hPDSData.m_hStrDefaultSPID;
        // Overwrites the empty values that initializeVariables set.
        m_hStrMacID = getLocalMachineGUID();
        m_hStrOSVersion = getOSVersion();



        // The cloud logging thread starts before the headset and softphone setup, and only when
        // the PDS report flag is set.
        if (m_hPDSData.m_boLogSPReportInCloud == Active)
        {
            m_hTSCloudLoggingQueue = new ThreadStart(logMessageToAzureCloud);
            m_hThreadForCloudLoggingQueue = new Thread(m_hTSCloudLoggingQueue);
            m_hThreadForCloudLoggingQueue.Start();
        }

        // getAppDataFromPDS runs before startHSFactory, so m_boBTDeviceMissing is still false
        // here. Paired Bluetooth headsets are listed whenever PDS has Bluetooth enabled.
        writeToLog("CAppManager::CAppManager", "Read PDS");
        //read the paired list from the PDS and load the UI with the same values.
        getAppDataFromPDS();

        l_hDataManager.m_hAppConfigData.readConfigFile();
        l_hMediaPlayerMngr = VelveMex.CMediaPlayerManager.getInstance();
        if (null != l_hDataManager.m_hAppConfigData.m_hlstSupportedMediaPlayers)
        {
            l_hMediaPlayerMngr.updateMediaPlayerList(l_hDataManager.m_hAppConfigData.m_hlstSupportedMediaPlayers);
        }
        // Adds the placeholder softphone, which the later index and count checks rely on.
        initializeSFList();

        m_hlstInstalledSoftphonesInfoList = new List<CSoftphoneInfo>();
        m_hlstOtherSoftphoneList = new List<CSoftphoneInfo>();
        CCommonUtilities.getListOfInstalledSoftphones(ref m_hlstInstalledSoftphonesList, ref m_hlstInstalledSoftphoneIdsList, ref m_hlstSupportedSoftphoneList);
        m_hDictInstalledSPNameWithVersion = new Dictionary<string, string>();
        m_hlstSoftphoneDetails = new List<CSoftphoneDetails>();
        CCommonUtilities.getSoftphoneDetailsFromPDS(ref m_hlstSoftphoneDetails);
        updateInstalledSFList(m_hlstInstalledSoftphonesList); 
        if (m_hPDSData.m_boLogSPReportInCloud == Active)
        {
            // Registry key names are assigned only when cloud reporting is on, which also fills
            // m_hlstSPForCloudLogging.
            updateInstalledSPDetailsWithRegKeyName(m_hlstSoftphoneDetails);
        }

        // Applied after PDS is read and before the factories start, so the headset factory
        // receives the background-mode overrides.
        makeSettingsAsHSURunInBackground();

        m_hRegistryManager = CRegistryManager.getInstance();
        m_hApplicationUpdater = CHSUUpdate.getInstance(this, m_hPDSData.m_nUpdateDuration, m_hPDSData.m_nUpdateDownloadTimeout);
        // The automatic check at startup runs only when update notifications are on.
        if (false != m_hPDSData.m_boNotifyUserOfUpdate)
        {
            m_hApplicationUpdater.checkForUpdates(true);       //manual check set a false and if HS Check for update is set then update will not be downloaded.
        }

        initializeOtherObjects();
        // The headset factory starts before the softphone factory, and both before the timers
        // whose callbacks use m_hHSManager.
        startHSFactory(f_boManualStart);
        startSFFactory();
        informSwyxOfHSEvent(PelteZaHSDefines.HSEvents.AVAYAONEX_LOGIN);

        //refresh the Lync and Skype for Business install and login status periodically
        m_hRefresh_SPInstallAndLoginStatusTimerDelegate = new TimerCallback(LyncSFBGetRunningStatus);
        m_hRefresh_SPInstallAndLoginStatusTimer = new System.Threading.Timer(m_hRefresh_SPInstallAndLoginStatusTimerDelegate, null, Timeout.Infinite, m_hPDSData.m_nMSOCStatusRefreshDuration);    //Start one time with duration and later adjust the duration at every timeout
        // Created disabled, then started with a first callback after 60 s. Each callback re-arms
        // it for one firing with no period, so callbacks never overlap.
        m_hRefresh_SPInstallAndLoginStatusTimer.Change(60000, m_hPDSData.m_nMSOCStatusRefreshDuration);

        m_hIncomingTimerDelegate = new TimerCallback(incomingCall);
        // Both timers keep a 3000 ms period, but their callbacks disarm them first, so each Change
        // arming gives one firing.
        m_hIncomingTimer = new System.Threading.Timer(m_hIncomingTimerDelegate, null, Timeout.Infinite, 3000);

        m_hUnholdTimerDelegate = new TimerCallback(unHoldCall);
        m_hUnholdTimer = new System.Threading.Timer(m_hUnholdTimerDelegate, null, Timeout.Infinite, 3000);

        //cloud call to logging service  
        cloudLogTimer();     

        m_nHSStatus = 0;
        m_boIsCJConnectedToHSU = false;
        m_boMsgShown = false;
        m_boIsLyncRunning = false;
        m_boIsCommunicatorRunning = false;

        if (l_hDataManager.m_hPDSData.m_bEnableSENTAF)
        {
            m_pIxbeNex = new CIxbeNex();
            // The static m_pApi delegate is bound to getDefaultHSCurState on the headset manager
            // created by startHSFactory. It is set before the thread starts.
            ixbeNex.CIxbeNex.m_pApi = new delApi(m_hHSManager.getDefaultHSCurState);
            m_pTSForIxbeNex = new ThreadStart(m_pIxbeNex.runIxbeNex);
            m_pThreadForIxbeNex = new Thread(m_pTSForIxbeNex);
            // The server sleeps forever: it must not keep the program alive once it ends.
            m_pThreadForIxbeNex.IsBackground = true;
            m_pThreadForIxbeNex.Start();
        }

        writeToLog("CAppManager::CAppManager", "End");
    }

    private void setAsCurrentCall(ICall f_hCurrentCall)
    {
    }

    /// <summary>
    /// function to get file path of and UI details from the PDS
    /// </summary>
    private void getAppDataFromPDS()
    {
        CHeadsetInfo l_hpTempHeadset;
        int i;
        CHeadsetInfo l_hpHeadsetInfoFromDevice, l_hpHeadsetInfoFromPDS;
        bool l_boDone;
        CDataManager l_hDataManager = null;

        l_hpHeadsetInfoFromDevice = null;
        l_hpHeadsetInfoFromPDS = null;
        l_hpTempHeadset = null;
        writeToLog("CAppManager::getAppDataFromPDS", "Start");

        //getting value from the actual PDS.
        l_hDataManager = CDataManager.getInstance();
        // Loads persisted data into the data manager before any PDS value below is read.
        l_hDataManager.read();


        m_hlstHSList.Clear();
        m_hlstHSList.Clear();
        l_hpTempHeadset = new CHeadsetInfo();
        l_hpTempHeadset.m_hStrHSName = getUIManager().getDefaultListOptionString();
        l_hpTempHeadset.m_boIsUsb = false;
        // The placeholder goes first and carries the UI's default option text. m_hDummyHeadset
        // keeps it for later renaming.
        m_hlstHSList.Add(l_hpTempHeadset);
        m_hDummyHeadset = l_hpTempHeadset;
        if (null != m_hPDSData && m_hPDSData.m_boBluetoothEnabled && (!m_boBTDeviceMissing))
        {
            // Paired entries are copied in PDS order. The first invalid entry sets l_boDone, which
            // ends the loop at its next test even if valid entries follow.
            l_boDone = false;
            //Add all the paired bluetooth headsets and add them into m_hlstHSList
            for (i = 1; ((i <= m_hPDSData.m_hlstPairedBTHeadsets.Count) && (false == l_boDone)); ++i)
            {
                l_hpHeadsetInfoFromPDS = m_hPDSData.m_hlstPairedBTHeadsets[i-1];
                if (!CCommonUtilities.isValidHeadset(l_hpHeadsetInfoFromPDS))
                {
                    l_boDone = true;
                    continue;
                }

                l_hpTempHeadset = new CHeadsetInfo();
                // Each listed headset is a copy marked paired and not connected.
                // manageAppAsHSConnected later marks it connected.
                l_hpTempHeadset.op_Assign(l_hpHeadsetInfoFromPDS);

                l_hpTempHeadset.m_boHSPaired = true;
                l_hpTempHeadset.m_boIsConnected = false;

                // Names longer than 32 characters keep only their first 32.
                if (l_hpTempHeadset.m_hStrHSName.Length > 32)//restricting the text length 
                {
                    l_hpTempHeadset.m_hStrHSName = l_hpTempHeadset.m_hStrHSName.Substring(0, 32);
                }

                //add this to the list of paired headset list
                m_hlstHSList.Add(l_hpTempHeadset);

            }
        }
        
        writeToLog("CAppManager::getAppDataFromPDS", "End");
    }


    private void showInfoMessageForRedial()
    {
        //fire a messagebox. 

        CUIManager l_hUIManager = null;
        l_hUIManager = getUIManager();
        l_hUIManager.showMessageBox(AppMessages.MSGBOX_ACCEPT_LAST_CALL_REDIAL_KEY_STROKE, MessageBoxType.OK, MessageBoxButton.FIRST);
    }

    private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
    {
        string l_hlogMessage = null;

        // Null parts are dropped silently. Otherwise "function: message" is logged under
        // HOST_APPLICATION_LOGGING.
        if (null == f_hStrFuncnName || null == f_hStrMessage)
        {
            return;
        }

        l_hlogMessage = "";
        l_hlogMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
        m_hLogManager.writeLog(LogTypes.HOST_APPLICATION_LOGGING, l_hlogMessage);
    }
    
    /// <summary>
    /// function to configure all the audio devices at the time of new call, hung up or program start
    /// </summary>
    private void makeAudioDeviceSettings(bool f_boSelectedSoftphone, string f_hStrSoftphone)
    {
    }

    /// <summary>
    /// sets the application state.
    /// Also updates the UI with the new state.
    /// state determines the current status of the calls and is independent of the stacks.
    /// </summary>
    /// <param name="f_eAppState"></param>
    private void setApplicationState(AppState f_eAppState)
    {
        bool l_boMuteAfterStateChange = false;
        CHeadsetInfo l_hpDefaultHs;
        string l_hStrDefaultHeadset;
        CHeadsetInfo l_hpCurrentHS = null;
        l_hStrDefaultHeadset = null;
        l_hpDefaultHs = null;
        l_boMuteAfterStateChange = false;
        // Tray icon and media pause are decided only while a headset is connected. With none, only
        // the stored state and UI access change.
        switch (f_eAppState)
        {
            
            case AppState.APPSTATE_RINGING:
                {
                    if (m_boHSConnected == true)
                    {
                        m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IDLE;
                        if (m_hPDSData.m_boPauseMedia)
                        {
                            l_boMuteAfterStateChange = true;
                        }
                    }
                    break;
                }
            case AppState.APPSTATE_ACTIVE:
                {
                    if (m_boHSConnected)
                    {
                        // An icon already showing connected or in use is left as it is.
                        if ((UIDisplayState.UI_DISPLAY_HS_CONNECTED != m_eSysTrayIconState) && (UIDisplayState.UI_DISPLAY_HS_IN_USE != m_eSysTrayIconState))
                        {
                            m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IN_USE;
                        }
                        if (m_hPDSData.m_boPauseMedia)
                        {
                            l_boMuteAfterStateChange = true;
                        }
                    }
                    break;
                }
            case AppState.APPSTATE_IDLE:
                {
                    if (m_boHSConnected)
                    {
                        m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IDLE;

                        if (0 <= m_unHoldCallCount)
                        {
                            playMedia();
                        }

                        // Applies a deferred default-headset change once idle with no calls. If
                        // the connected path lacks the PDS default, the first listed headset whose
                        // path contains it is copied and the UI notified. The flag stays set when
                        // none matches.
                        if ((true == m_boChangeDefaultHSOnUIWhenAppIdle) &&(0 == getCallCount()))   //if the engine has changed and in PDS there is a mismatch
                        {
                            l_hpCurrentHS = getConnectedHeadset();
                            if(null != l_hpCurrentHS )
                            {
                                l_hStrDefaultHeadset = getDefaultHeadsetFromPDS();
                                if (!(l_hpCurrentHS.m_hStrUSBHSPath.ToLower()).Contains(l_hStrDefaultHeadset.ToLower()))
                                {
                                    foreach (CHeadsetInfo l_hpHs in m_hlstHSList)
                                    {
                                        if ((l_hpHs.m_hStrUSBHSPath.ToLower()).Contains(l_hStrDefaultHeadset.ToLower()))
                                        {
                                            m_hRetrievedHSFromPDS.op_Assign(l_hpHs); 

                                            notifyDefaultHSChanged();

                                            m_boChangeDefaultHSOnUIWhenAppIdle = false;//Reset the flag
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    } 
                    break;
                }
        }

        // The state is stored first, UI access updated next, and media paused last.
        m_eCurrentState = f_eAppState;

        manageUIOnAppState(m_eCurrentState);

        if (true == l_boMuteAfterStateChange)
        {
            pauseMedia();
        }
    }

    private AppState getApplicationState()
    {
        return m_eCurrentState;
    }

    /// <summary>
    /// this function is to read the list of supported models from the file (supported_headphones.txt)
    /// </summary>
    /// <param name="f_hlstModelsList"></param>
    /// <returns></returns>
    private bool readSupportedHSModels(List<string> f_hlstModelsList)
    {
        string l_hStrLine;
        string l_hstrFullPath = null;
        bool l_hboResult;
        TextReader l_hFileHndlr = null;
        Exception l_hExcptn = null;
        l_hStrLine = null;
        writeToLog("CAppManager::readSupportedHSModels", "Start");
        // A null list, a missing file or a file that cannot be opened returns false. The list is
        // cleared only after the file opens, so on failure it keeps its earlier contents.
        if (null == f_hlstModelsList)
        {
            l_hboResult = false;
        }
        else
        {
            //get the file name from a string list.
            l_hstrFullPath = "";
            //get the path of this exe file and then get the file name.
            l_hstrFullPath = CCommonUtilities.getApplicationExecutablePath();
            // The file name is appended directly to the executable path, with no separator added
            // here.
            l_hstrFullPath = l_hstrFullPath + CHeadSetupStrings.SUPPORTED_MODELS_FILE_NAME;

            //check if the file exists.
            if (!File.Exists(l_hstrFullPath))
            {
                l_hboResult = false;
            }
            else
            {
                try
                {
                    l_hFileHndlr = new StreamReader(l_hstrFullPath);
                }
                catch (Exception ex)
                {
                    l_hExcptn = ex;
                    writeToLog("CAppManager::readSupportedHSModels", l_hExcptn.Message);
                    // Open failures are also sent to cloud reporting.
                    insertAzureTableData(true, "CAppManager::readSupportedHSModels", l_hExcptn.Message);
                    l_hFileHndlr = null;
                }

                if (null == l_hFileHndlr)
                {
                    l_hboResult = false;
                }
                else
                {
                    //read the data from the file and store it in the container.
                    f_hlstModelsList.Clear();
                    l_hStrLine = "";
                    // Every line, blank ones included, becomes one model entry in file order.
                    while (null != (l_hStrLine = l_hFileHndlr.ReadLine()))
                    {
                        string model;
                        model = l_hStrLine;
                        f_hlstModelsList.Add(model);
                    }

                    //close the file.
                    l_hFileHndlr.Close();
                    l_hStrLine = "Supported Model Count: ";
                    l_hStrLine = l_hStrLine + f_hlstModelsList.Count;
                    writeToLog("CAppManager::readSupportedHSModels", l_hStrLine);
                    writeToLog("CAppManager::readSupportedHSModels", "End");
                    l_hboResult = true;
                }
            }
        }
        return l_hboResult;
    }
    
    /// <summary>
    /// this function handles the change of application state caused by end of a call or end of a conference.
    /// it is also called on start of incoming call.
    /// </summary>
    private unsafe void manageAppState()
    {
        // In active or conference state, a ringing call or a connecting outgoing call in either
        // list makes it return at once with no state change. Otherwise the active call is closed,
        // and the state then becomes ringing or idle depending on the calls that remain.
        writeToLog("CAppManager::manageAppState", "Start");

        //end existing calls, if any
        if ((AppState.APPSTATE_ACTIVE == getApplicationState())||(AppState.APPSTATE_ACTIVE_CONF == getApplicationState()))
        {
            //if we find another active call then do nothing
            if ((((null != m_hlstCallList) && (0 < m_hlstCallList.Count)) && (0 < m_hlstCallList.isThereACallOfThisState(CallState.CALL_RINGING)))
                || ((null != m_hlstCallListNative) && (0 < Module1.getCallCountNative(m_hlstCallListNative)) && (0 < Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_RINGING))))
            {
                //and not wait for any response
                return;
            }
            else if ((((null != m_hlstCallList) && (0 < m_hlstCallList.Count)) && (0 < m_hlstCallList.isThereAnActiveOutgoingCall()))
                || ((null != m_hlstCallListNative) && (0 < Module1.getCallCountNative(m_hlstCallListNative)) && (0 < Module1.isThereAnActiveOutgoingCallNative(m_hlstCallListNative))))
            {
                //Outgoing Connecting state - DO NOT terminate the call
                return;
            }
            else
            {
                // With a reachable headset there are three endings. An initiated call waiting ends
                // the active one with pauses of 1 s and 1.35 s. A held call uses
                // endActiveWhenCallOnHold. Otherwise a plain endCall is sent.
                if (informHeadsetOfEvent())
                {
                
                    if ((((null != m_hlstCallList) && (0 < m_hlstCallList.Count)) && (0 < m_hlstCallList.isThereACallOfThisState(CallState.CALL_INITIATED)))
                        || ((null != m_hlstCallListNative) && (0 < Module1.getCallCountNative(m_hlstCallListNative)) && (0 < Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_INITIATED))))
                    {
                        if (informHeadsetOfEvent())
                        {
                            Thread.Sleep(1000);
                            m_hHSManager.endCallWhenAnotherRinging();
                            //transfering  audio to HangUp_tone file will be handled in HS Manager on the same thread. 
                            Thread.Sleep(1350); //In case of ending a call this will cause a delay after which only a new call will get connected.
                        }
                    }
                    else if (0 < m_unHoldCallCount)
                    {
                        if (informHeadsetOfEvent())
                        {
                            m_hHSManager.endActiveWhenCallOnHold();
                        }
                    }
                    else
                    {
                        if (null != m_hHSManager)
                        {
                            m_hHSManager.endCall();
                        }
                    }
                    // A further 475 ms pause follows each ending, then the app mute flag is
                    // cleared.
                    Thread.Sleep(475);

                    //after hangup reset the muted state.
                    m_boAppMuteState = false;         //might be a source of error in cases when other sf are used.
                }
            }
        }

        // A ringing state is rejected on the headset, with a 500 ms pause, before the remaining
        // calls are examined.
        if (AppState.APPSTATE_RINGING == getApplicationState())
        {
            if (informHeadsetOfEvent())
            {
                m_hHSManager.rejectCall();
                Thread.Sleep(500);
            }
        }

        // Any initiated call left in either list re-signals the headset and sets ringing.
        // Otherwise the state goes idle and the audio link follows the rule below.
        if ((((null != m_hlstCallList) && (0 < m_hlstCallList.Count)) && (0 < m_hlstCallList.isThereACallOfThisState(CallState.CALL_INITIATED)))
            || ((null != m_hlstCallListNative) && (0 < Module1.getCallCountNative(m_hlstCallListNative)) && (0 < Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_INITIATED))))
        {
            writeToLog("CAppManager::manageAppState", "Set Application state to RINGING");
            if (informHeadsetOfEvent())
            {
                m_hHSManager.inComingCall();
            }
            setApplicationState(AppState.APPSTATE_RINGING);
        }
        else//no call in list at all
        {
            writeToLog("CAppManager::manageAppState", "Set Application state to IDLE");
            setApplicationState(AppState.APPSTATE_IDLE);
            writeToLog("CAppManager::manageAppState", "Check Audio Mode");
            // Always-audio on keeps the link unless it is disabled or m_boCallCtrlForMSOCOnly is
            // set. Otherwise a held call keeps it when isAudioSupportedDevice accepts the default
            // headset's name. Failing both, the link is removed.
            if (m_hPDSData.m_boAudioModeStatus)
            {
                if ((!m_boAlwaysAudioDisabled) && (!m_hPDSData.m_boCallCtrlForMSOCOnly) && (null != m_hHSManager))
                {
                    writeToLog("CAppManager::manageAppState", "Retain link.");
                    m_hHSManager.createAudioLink();
                }
            }
            else if(((null != m_hlstCallList) && (0 < m_hlstCallList.Count) && (0 < m_hlstCallList.isThereACallOfThisState(CallState.CALL_ONHOLD)))
                    ||((null != m_hlstCallListNative) && (0 < Module1.getCallCountNative(m_hlstCallListNative)) && (0 < Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_ONHOLD)))
                )
            {
                if((m_hPDSData.isAudioSupportedDevice(m_hDefaultHeadset.m_hStrHSName)) && (null != m_hHSManager))//to avoid unwanted interference from hold call for device doesn't support audio but is in the paired device list
                {
                    m_hHSManager.createAudioLink();
                }
            }
            else
            {
                if (null != m_hHSManager)
                {
                    writeToLog("CAppManager::manageAppState", "Terminate link.");
                    m_hHSManager.removeAudioLink();
                }
            }

            // A pending call-control change flagged in m_boCallCtrlStateChanged is applied now
            // that the state is idle.
            if (m_boCallCtrlStateChanged) //Call control is changed, hence making it effective, by the below function.
            {
                makeCallControlSettings(); 
            }
        }

        writeToLog("CAppManager::manageAppState", "End");
    }

    /// <summary>
    /// this function determines the system tray icon based on headset and application state
    /// it is currently intended to invoke by any of the application state change functions.
    /// </summary>
    private unsafe void setSysTrayIconState()
    {
        string l_hResultString = null;
        CUIManager l_hUIManager = null;
        writeToLog("CAppManager::setSysTrayIconState", "Start");
        //update the service
        l_hResultString = "Icon state is ";
        // Counts include the placeholder. At most one entry and no other softphones means nothing
        // is logged in.
        if (m_boHSConnected == true)
        {
            l_hUIManager = getUIManager();

            
            Monitor.Enter(m_hlstSoftphoneList);
            if ((1 >= m_hlstSoftphoneList.Count) && (0 >= m_hlstOtherSoftphoneList.Count))
            {
                m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_NO_LOGGED_SOFTPHONE;
                l_hResultString = l_hResultString + "UI_DISPLAY_NO_LOGGED_SOFTPHONE";
            }
            else if (2 == m_hlstSoftphoneList.Count)
            {
                // With exactly one real softphone, either literal ID shown here gives
                // no-logged-softphone, the second only when no other softphones exist. Otherwise,
                // if both lists exist and neither has a ringing call, the icon goes idle. A
                // ringing call keeps the current icon.
                if ((0 != CCommonUtilities.checkIfSFPresentInList(m_hlstSoftphoneList, "MicrosoftLync")) ||
                    ((0 != CCommonUtilities.checkIfSFPresentInList(m_hlstSoftphoneList, "SkypeForBusiness")) && (0 >= m_hlstOtherSoftphoneList.Count)))
                {
                    m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_NO_LOGGED_SOFTPHONE;
                    l_hResultString = l_hResultString + "UI_DISPLAY_NO_LOGGED_SOFTPHONE";
                }
                else if ((null != m_hlstCallListNative) && (null != m_hlstCallList) && (0 >= (m_hlstCallList.isThereACallOfThisState(CallState.CALL_RINGING)))
                    && (0 >= (Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_RINGING))))
                {
                    m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IDLE;
                    l_hResultString = l_hResultString + "ZaldaLin::UIDisplayState::UI_DISPLAY_HS_IDLE";
                }
            }
            //only if there are more than 2 SF or other SF available then do the following.
            else if ((m_hlstSoftphoneList.Count > 2) || (m_hlstOtherSoftphoneList.Count > 0))
            {
                // More than one real softphone, or any other softphone, gives in-use when either
                // list has a ringing call and idle otherwise. Nothing changes if a list is
                // missing.
                if ((null != m_hlstCallListNative) && (null != m_hlstCallList))
                {
                    if ((0 < (m_hlstCallList.isThereACallOfThisState(CallState.CALL_RINGING)))
                        || (0 < (Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_RINGING))))
                    {
                        m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IN_USE;
                        l_hResultString = l_hResultString + "UI_DISPLAY_HS_IN_USE";
                    }
                    else
                    {
                        m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IDLE;
                        l_hResultString = l_hResultString + "UI_DISPLAY_HS_IDLE";
                    }
                }
            }
            Monitor.Exit(m_hlstSoftphoneList);
        }
        else
        {
            m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_NOT_CONNECTED;
            l_hResultString = l_hResultString + "UI_DISPLAY_HS_NOT_CONNECTED";
        }

        // Only m_eSysTrayIconState is computed here. Callers push it to the UI with
        // changeIconState.
        writeToLog("CAppManager::setSysTrayIconState",l_hResultString);
        writeToLog("CAppManager::setSysTrayIconState","End");
    }

    /// <summary>
    /// find and return the headset with matching paramters from the paired list
    /// </summary>
    /// <param name="f_hpHeadset"></param>
    /// <returns></returns>
    private CHeadsetInfo getHeadsetFromPairedList(CHeadsetInfo f_hpHeadset)
    {
        CHeadsetInfo l_hpTempHeadset = null;
        l_hpTempHeadset = null;
        foreach (CHeadsetInfo l_hHeadset in m_hlstHSList)
        {
            l_hpTempHeadset = l_hHeadset;
            // The argument's type picks the rule: Bluetooth compares all six address bytes, USB
            // compares the path exactly. The first matching list entry itself is returned, or null
            // when nothing matches.
            if (false == f_hpHeadset.m_boIsUsb)
            {
                if ((l_hpTempHeadset.m_hpBDAddress[0] == f_hpHeadset.m_hpBDAddress[0])
                    && (l_hpTempHeadset.m_hpBDAddress[1] == f_hpHeadset.m_hpBDAddress[1])
                    && (l_hpTempHeadset.m_hpBDAddress[2] == f_hpHeadset.m_hpBDAddress[2])
                    && (l_hpTempHeadset.m_hpBDAddress[3] == f_hpHeadset.m_hpBDAddress[3])
                    && (l_hpTempHeadset.m_hpBDAddress[4] == f_hpHeadset.m_hpBDAddress[4])
                    && (l_hpTempHeadset.m_hpBDAddress[5] == f_hpHeadset.m_hpBDAddress[5]))
                {

                    return l_hpTempHeadset;
                }
            }
            else
            {
                if (l_hpTempHeadset.m_hStrUSBHSPath == f_hpHeadset.m_hStrUSBHSPath)
                {
                    return l_hpTempHeadset;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// returns the call in the call list whose ID matches the last held call ID.
    /// </summary>
    private ICall GetLatestHeldCallFromList()
    {
        int i;
        CVSFCallImpl l_hVSFCall = null;
        ICall l_hCall = null;
        ICall l_hHeldCall = null;

        for (i = 0; i < m_hlstCallList.getCallCount(); ++i)
        {
            l_hCall = m_hlstCallList.getCall(i);
            l_hVSFCall = l_hCall as CVSFCallImpl;
            // Only CVSFCallImpl calls can match m_lLastHeldCallId. Other call types are skipped,
            // and null means no match.
            if ((null != l_hVSFCall) && (l_hVSFCall.getCallID() == m_lLastHeldCallId))
            {
                l_hHeldCall = l_hCall;
                break;
            }
        }
        return l_hHeldCall;
    }

    /// <summary>
    /// checks whether any call in the call list belongs to Cisco Jabber.
    /// </summary>
    private bool CheckifCiscoJabberCall()
    {
        int i;
        CVSFCallImpl l_hVSFCall = null;
        bool l_boIsCJCall = false;
        ICall l_hCall = null;
        CSoftphoneInfo l_hSFInfo = null;
        string l_hStrSFID = null;
        bool l_boIsCJLoggedIn;

        Monitor.Enter(m_hlstSoftphoneList);
        l_boIsCJLoggedIn = CCommonUtilities.checkIfSoftPhonePresentInList(m_hlstSoftphoneList, "Cisco Jabber");
        Monitor.Exit(m_hlstSoftphoneList);

        // Calls are scanned only when that literal softphone name is logged in. A call counts when
        // its softphone ID maps, through getInfoOfThisSoftphone, to an entry with the same name.
        if (l_boIsCJLoggedIn)
        {
            for (i = 0; i < m_hlstCallList.getCallCount(); ++i)
            {
                l_hCall = m_hlstCallList.getCall(i);
                l_hVSFCall = l_hCall as CVSFCallImpl;
                if (null != l_hVSFCall)
                {
                    l_hStrSFID = l_hVSFCall.getSoftphoneID();
                    l_hSFInfo = getInfoOfThisSoftphone(l_hStrSFID);
                    if (l_hSFInfo.m_hStrSFName == "Cisco Jabber")
                    {
                        l_boIsCJCall = true;
                        break;
                    }
                }
            }
        }
        return l_boIsCJCall;
    }

    private unsafe void addSoftphoneToInstalledSFList(string f_hstrSFID)
    {
        CSoftphoneDetails l_hSFDetails = null;
        string l_hStrSFName = null;
        CSoftphoneInfo l_hNewSoftphone = null;
        string l_hStrSFIconPath = null;
        CSFFactory l_hSFFactory = null;
        bool l_boIsSupportedSF = false;
        bool l_boIsSFInList = false;
        bool l_boIsSFLoggedIn = false;

        writeToLog("CAppManager::addSoftphoneToInstalledSFList", "Start");

        // These two IDs are skipped while already logged in, so they are not also offered as
        // installed.
        if ((f_hstrSFID == CHeadSetupStrings.SF_SWYX_ID) || (f_hstrSFID == CHeadSetupStrings.SF_NETPHONE_ID))
        {
            Monitor.Enter(m_hlstSoftphoneList);
            l_boIsSFLoggedIn = (0 != CCommonUtilities.checkIfSFPresentInList(m_hlstSoftphoneList, f_hstrSFID));
            Monitor.Exit(m_hlstSoftphoneList);
            if (l_boIsSFLoggedIn)
            {
                return;
            }
        }

        // An ID already found by either of the two lookups is not added again.
        if (0 < CCommonUtilities.checkIfSFPresentInList(m_hlstInstalledSoftphonesInfoList, f_hstrSFID))
        {
            return;
        }

        if (CCommonUtilities.getSoftphoneIndex(m_hlstInstalledSoftphonesInfoList, f_hstrSFID) >= 0)
        {
            l_boIsSFInList = true;
        }

        if (!l_boIsSFInList)
        {
            l_hStrSFName = string.Empty;
            l_hStrSFIconPath = string.Empty;
            l_hSFFactory = CSFFactory.getInstance(this, (ISFEventListenerNative*)m_AppManagerWrapper);
            if (null != l_hSFFactory)
            {
                // Supported IDs take their name and icon from the supported tables in the current
                // language. Others use the adapter's vendor ID to look up vendor softphone
                // details.
                l_boIsSupportedSF = (0 != CallSFAdapterAPI(f_hstrSFID, HSEvents.NO_ACTION, "isSupportedSoftphone"));
                if (l_boIsSupportedSF)
                {
                    l_hStrSFName = CCommonUtilities.getSupportedSFName(f_hstrSFID, m_hPDSData.m_hStrLanguage);
                    l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hstrSFID, m_hPDSData.m_hStrLanguage);
                }
                else
                {
                    int l_nVendorID = CallSFAdapterGetVendorID(f_hstrSFID);
                    CCommonUtilities.getVSFDetails(l_nVendorID.ToString(), ref l_hStrSFName, ref l_hStrSFIconPath);
                }
            }

            l_hNewSoftphone = new CSoftphoneInfo(f_hstrSFID);
            // A few IDs then override the name and icon with fixed values.
            if ((f_hstrSFID == "CiscoJabber") || (f_hstrSFID == "Cisco Jabber"))
            {
                l_hStrSFName = "Cisco Jabber";
                l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath("CiscoJabber", m_hPDSData.m_hStrLanguage);
            }
            else if (f_hstrSFID == CHeadSetupStrings.SF_SDKDEMO_ID)
            {
                l_hStrSFName = "Fenlanix Softphone DemoApp";
                l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hstrSFID, m_hPDSData.m_hStrLanguage);
            }
            else if ((f_hstrSFID == CHeadSetupStrings.SF_MICROSOFTLYNC_ID) || (f_hstrSFID == CHeadSetupStrings.SF_MS_LYNC_ID))
            {
                l_hStrSFName = CHeadSetupStrings.SF_MS_LYNC_ID;
                l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hstrSFID, m_hPDSData.m_hStrLanguage);
            }
            else if ((f_hstrSFID == CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID) || (f_hstrSFID == CHeadSetupStrings.SF_MS_SFB_ID))
            {
                l_hStrSFName = CHeadSetupStrings.SF_MS_SFB_ID;
                l_hStrSFIconPath = CCommonUtilities.getSupportedSoftphoneImagePath(f_hstrSFID, m_hPDSData.m_hStrLanguage);
            }

            l_hNewSoftphone.setSoftphoneDetails(l_hStrSFName, l_hStrSFIconPath);
            writeToLog("CAppManager::addSoftphoneToInstalledSFList", string.Format("Logging in to {0}", l_hStrSFName));

            Monitor.Enter(m_hlstInstalledSoftphonesInfoList);
            m_hlstInstalledSoftphonesInfoList.Add(l_hNewSoftphone);
            // Fills the first detail entry that has no name yet and whose ID is contained in the
            // new ID or name, marking it installed. The installed-list lock covers this loop.
            foreach (CSoftphoneDetails l_hSFDetailsTemp in m_hlstSoftphoneDetails)
            {
                l_hSFDetails = l_hSFDetailsTemp;
                if (!string.IsNullOrEmpty(l_hSFDetails.m_hStrSoftphoneID) && string.IsNullOrEmpty(l_hSFDetails.m_hStrSoftphoneName))
                {
                    if (l_hNewSoftphone.m_hStrSFID.Contains(l_hSFDetails.m_hStrSoftphoneID) || l_hNewSoftphone.m_hStrSFName.Contains(l_hSFDetails.m_hStrSoftphoneID))
                    {
                        l_hSFDetails.m_hboIsInstalled = true;
                        l_hSFDetails.m_hStrSoftphoneName = l_hNewSoftphone.m_hStrSFName;
                        l_hSFDetails.m_hStrSFIconPath = l_hNewSoftphone.m_hStrSFIconPath;
                        break;
                    }
                }
            }
            Monitor.Exit(m_hlstInstalledSoftphonesInfoList);
        }
        writeToLog("CAppManager::addSoftphoneToInstalledSFList", "End");
    }

    /// <summary>
    /// refreshes the list of installed softphones and reports whether anything was installed or uninstalled.
    /// </summary>
    private bool updateSoftphonesInstallationStatus()
    {
        bool l_boIsNewSF;
        bool l_boStatusChanged = false;
        List<CSoftphoneInfo> l_hlstUninstalledSFs = null;
        List<string> l_hlstNewlyInstalledSFIds = null;
        int l_nSFIndex;

        CCommonUtilities.getListOfInstalledSoftphones(ref m_hlstInstalledSoftphonesList, ref m_hlstInstalledSoftphoneIdsList, ref m_hlstSupportedSoftphoneList);

        l_hlstUninstalledSFs = new List<CSoftphoneInfo>();
        // Removals are collected first and applied afterwards, because removing from the list
        // inside the foreach over it would throw.
        foreach (CSoftphoneInfo l_hSFInfo in m_hlstInstalledSoftphonesInfoList)
        {
            if (!m_hlstInstalledSoftphoneIdsList.Contains(l_hSFInfo.m_hStrSFID))
            {
                l_hlstUninstalledSFs.Add(l_hSFInfo);
                l_boStatusChanged = true;
            }
        }

        if (l_hlstUninstalledSFs.Count > 0)
        {
            foreach (CSoftphoneInfo l_hUninstalledSF in l_hlstUninstalledSFs)
            {
                Monitor.Enter(m_hlstInstalledSoftphonesInfoList);
                m_hlstInstalledSoftphonesInfoList.Remove(l_hUninstalledSF);
                Monitor.Exit(m_hlstInstalledSoftphonesInfoList);

                foreach (CSoftphoneDetails l_hSFDetails in m_hlstSoftphoneDetails)
                {
                    // Details of removed IDs are marked uninstalled and lose their name.
                    // addSoftphoneToInstalledSFList can then fill them again on reinstall.
                    if (l_hSFDetails.m_hStrSoftphoneID == l_hUninstalledSF.m_hStrSFID)
                    {
                        l_hSFDetails.m_hboIsInstalled = false;
                        l_hSFDetails.m_hStrSoftphoneName = string.Empty;
                    }
                }
            }
        }

        l_hlstNewlyInstalledSFIds = new List<string>();
        // An ID is new when it matches no installed or logged-in entry by exact ID. For two name
        // families, a substring match on both name and ID also counts as present.
        foreach (string l_hStrSFId in m_hlstInstalledSoftphoneIdsList)
        {
            l_boIsNewSF = true;
            foreach (CSoftphoneInfo l_hInstalledSF in m_hlstInstalledSoftphonesInfoList)
            {
                if (0 == string.Compare(l_hInstalledSF.m_hStrSFID, l_hStrSFId))
                {
                    l_boIsNewSF = false;
                    break;
                }
                if (l_hInstalledSF.m_hStrSFName.Contains("Sametime") && l_hStrSFId.Contains("Sametime"))
                {
                    l_boIsNewSF = false;
                    break;
                }
                if (l_hInstalledSF.m_hStrSFName.Contains("Jabber") && l_hStrSFId.Contains("Jabber"))
                {
                    l_boIsNewSF = false;
                    break;
                }
            }

            Monitor.Enter(m_hlstSoftphoneList);
            foreach (CSoftphoneInfo l_hLoggedInSF in m_hlstSoftphoneList)
            {
                if (0 == string.Compare(l_hLoggedInSF.m_hStrSFID, l_hStrSFId))
                {
                    l_boIsNewSF = false;
                    break;
                }
                if (l_hLoggedInSF.m_hStrSFName.Contains("Sametime") && l_hStrSFId.Contains("Sametime"))
                {
                    l_boIsNewSF = false;
                    break;
                }
                if (l_hLoggedInSF.m_hStrSFName.Contains("Jabber") && l_hStrSFId.Contains("Jabber"))
                {
                    l_boIsNewSF = false;
                    break;
                }
            }
            Monitor.Exit(m_hlstSoftphoneList);

            if (l_boIsNewSF)
            {
                l_boStatusChanged = true;
                l_hlstNewlyInstalledSFIds.Add(l_hStrSFId);
            }
        }

        if (l_hlstNewlyInstalledSFIds.Count > 0)
        {
            foreach (string l_hStrNewSFId in l_hlstNewlyInstalledSFIds)
            {
                Monitor.Enter(m_hlstSoftphoneList);
                l_nSFIndex = CCommonUtilities.checkIfSFPresentInList(m_hlstSoftphoneList, l_hStrNewSFId);
                Monitor.Exit(m_hlstSoftphoneList);
                // New IDs already logged in at an index above 0 are skipped. The rest are added,
                // and the list is sorted once at the end.
                if (l_nSFIndex <= 0)
                {
                    addSoftphoneToInstalledSFList(l_hStrNewSFId);
                }
            }
            m_hlstInstalledSoftphonesInfoList.Sort();
        }

        // True when anything was removed or found new, even if every new ID was skipped above.
        return l_boStatusChanged;
    }

    private void updateSoftphoneDetailsForInstallStatus()
    {
        CSoftphoneDetails l_hNewSFDetails = null;
        bool l_boIsSFPresent;

        // Adds a detail entry marked installed for each installed softphone that lacks one with an
        // exactly equal ID. Existing entries are left unchanged.
        foreach (CSoftphoneInfo l_hSFInfo in m_hlstInstalledSoftphonesInfoList)
        {
            l_boIsSFPresent = false;
            foreach (CSoftphoneDetails l_hSFDetails in m_hlstSoftphoneDetails)
            {
                if (0 == l_hSFDetails.m_hStrSoftphoneID.CompareTo(l_hSFInfo.m_hStrSFID))
                {
                    l_boIsSFPresent = true;
                    break;
                }
            }
            if (!l_boIsSFPresent)
            {
                l_hNewSFDetails = new CSoftphoneDetails();
                l_hNewSFDetails.m_hStrSoftphoneID = l_hSFInfo.m_hStrSFID;
                l_hNewSFDetails.m_hStrSoftphoneName = l_hSFInfo.m_hStrSFName;
                l_hNewSFDetails.m_hboIsInstalled = true;
                m_hlstSoftphoneDetails.Add(l_hNewSFDetails);
            }
        }
    }

    private int delSoftphoneFromList(string f_hStrSoftphone)
    {
        CSoftphoneInfo l_hSFInfo = null;
        CSoftphoneDetails l_hSFDetails = null;
        int i, j;
        int l_nSFIndex = 0;
        string l_hStrLogMessage = null;
        CSoftphoneInfo l_hOtherSFInfo = null;
        string l_hStrOtherSFId = null;
        List<CSoftphoneInfo> l_hlstVSFNames = null;
        bool l_boIsSFInstalled, l_boIsSFDefault;
        int l_nCountOfOtherLoggedInSF;
        CUIManager l_hUIManager = null;
        string l_hStrDefaultSFId = null;

        writeToLog("CAppManager::delSoftphoneFromList", "Start");
        Monitor.Enter(m_hlstSoftphoneList);
        l_nSFIndex = CCommonUtilities.checkIfSFPresentInList(m_hlstSoftphoneList, f_hStrSoftphone);
        Monitor.Exit(m_hlstSoftphoneList);
        l_nCountOfOtherLoggedInSF = m_nCountOfOtherloggedInSF;
        CCommonUtilities.getSFNameFromVSFInfo(ref l_hlstVSFNames);

        // An "UnsupportedSF" ID removes the matching other-softphone entry, or all of them when no
        // vendor names are found. It then drops the other-softphone row from both installed lists
        // and decrements the static count, clearing the flag at zero.
        if ((m_hlstOtherSoftphoneList.Count > 0) && f_hStrSoftphone.Contains("UnsupportedSF") && (null != l_hlstVSFNames))
        {
            if (l_hlstVSFNames.Count > 0)
            {
                for (j = 0; j < m_hlstOtherSoftphoneList.Count; ++j)
                {
                    l_hOtherSFInfo = m_hlstOtherSoftphoneList[j];
                    l_hStrOtherSFId = string.Format("{0}{1}", "UnsupportedSF", l_hOtherSFInfo.m_hStrSFID);
                    if (f_hStrSoftphone == l_hStrOtherSFId)
                    {
                        Monitor.Enter(m_hlstOtherSoftphoneList);
                        m_hlstOtherSoftphoneList.RemoveAt(j);
                        Monitor.Exit(m_hlstOtherSoftphoneList);
                        break;
                    }
                }
            }
            else
            {
                m_hlstOtherSoftphoneList.Clear();
            }
            l_hStrDefaultSFId = getUIManager().getDefaultSoftPhoneId();
            m_hlstInstalledSoftphonesList.Remove(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR);
            m_hlstInstalledSoftphoneIdsList.Remove(CSoftPhoneStrings.OTHER_SF_DISPLAY_STR);
            m_nCountOfOtherloggedInSF = m_nCountOfOtherloggedInSF - 1;
            if (0 == getCountOfOtherLoggedInSF())
            {
                setLoggedInStatusOfOtherSF(false);
            }
        }

        // Index 0, the placeholder value, means the softphone is not logged in. The method returns
        // 0 after any other-softphone cleanup above.
        if (0 == l_nSFIndex)
        {
            return l_nSFIndex;
        }

        l_hStrLogMessage = "";
        for (i = 0; i < m_hlstSoftphoneList.Count; ++i)
        {
            l_hSFInfo = m_hlstSoftphoneList[i];
            // Removes the first logged-in entry whose ID is contained in the argument, so a
            // shorter ID can match a longer argument.
            if (f_hStrSoftphone.Contains(l_hSFInfo.m_hStrSFID))
            {
                l_hUIManager = getUIManager();
                Monitor.Enter(m_hlstSoftphoneList);
                m_hlstSoftphoneList.RemoveAt(i);
                foreach (CSoftphoneDetails l_hSFDetailsTemp in m_hlstSoftphoneDetails)
                {
                    l_hSFDetails = l_hSFDetailsTemp;
                    if (l_hSFInfo.m_hStrSFID.Contains(l_hSFDetails.m_hStrSoftphoneID) || l_hSFInfo.m_hStrSFName.Contains(l_hSFDetails.m_hStrSoftphoneID))
                    {
                        // Details whose ID contains "Softphone::" are removed and disposed only on
                        // an exact ID match. Others are just marked logged out. Either way the
                        // logged-in count drops by one and the scan stops.
                        if (l_hSFDetails.m_hStrSoftphoneID.Contains("Softphone::"))
                        {
                            if (l_hSFDetails.m_hStrSoftphoneID == f_hStrSoftphone)
                            {
                                m_hlstSoftphoneDetails.Remove(l_hSFDetails);
                                l_hSFDetails.Dispose();
                                m_nCntLoggedInSFs = m_nCntLoggedInSFs - 1;
                                break;
                            }
                        }
                        else
                        {
                            l_hSFDetails.m_hboIsLoggedIn = false;
                            m_nCntLoggedInSFs = m_nCntLoggedInSFs - 1;
                            break;
                        }
                    }
                }
                Monitor.Exit(m_hlstSoftphoneList);

                // With a vendor defined usage headset, a logged-out softphone not already listed
                // returns to the installed list under a normalised ID when supported. It is greyed
                // out if it is the default, and unsupported names are dropped from both installed
                // name lists.
                if ((null != m_hHSManager) && m_hHSManager.isDeviceVendorDefinedUsageSupported())
                {
                    if (l_hSFInfo.m_hStrSFName.Contains("Sametime"))
                    {
                        l_hSFInfo.m_hStrSFID = "IBMSametime";
                    }
                    else if (l_hSFInfo.m_hStrSFName.Contains("Cisco Jabber"))
                    {
                        l_hSFInfo.m_hStrSFID = "CiscoJabber";
                    }
                    else if (l_hSFInfo.m_hStrSFName.Contains("Fenlanix Softphone DemoApp"))
                    {
                        l_hSFInfo.m_hStrSFID = "SDKDemoApp";
                    }

                    l_boIsSFInstalled = CCommonUtilities.checkIfSoftPhonePresentInList(m_hlstInstalledSoftphonesInfoList, l_hSFInfo.m_hStrSFName);
                    if (!l_boIsSFInstalled)
                    {
                        Monitor.Enter(m_hlstInstalledSoftphonesInfoList);
                        if (m_hlstSupportedSoftphoneList.Contains(l_hSFInfo.m_hStrSFName) || m_hlstSupportedSoftphoneList.Contains(l_hSFInfo.m_hStrSFID))
                        {
                            m_hlstInstalledSoftphonesInfoList.Add(l_hSFInfo);
                        }
                        Monitor.Exit(m_hlstInstalledSoftphonesInfoList);
                        m_hlstInstalledSoftphonesInfoList.Sort();

                        l_boIsSFDefault = isThisSFDefault(l_hSFInfo);
                        if (l_boIsSFDefault && (l_hSFInfo.m_hStrSFName != CSoftPhoneStrings.OTHER_SF_DISPLAY_STR))
                        {
                            greyOutThisSFName(l_hSFInfo);
                        }

                        if (!m_hlstSupportedSoftphoneList.Contains(l_hSFInfo.m_hStrSFName) && !m_hlstSupportedSoftphoneList.Contains(l_hSFInfo.m_hStrSFID))
                        {
                            m_hlstInstalledSoftphonesList.Remove(l_hSFInfo.m_hStrSFName);
                            m_hlstInstalledSoftphoneIdsList.Remove(l_hSFInfo.m_hStrSFName);
                            if ((null != m_hHSManager) && m_hHSManager.isDeviceVendorDefinedUsageSupported())
                            {
                                adjustUIAsPerVendorDefinedUsage(true);
                            }
                        }
                    }
                }

                // Returns the position the entry had in the logged-in list.
                l_nSFIndex = i;
                l_hStrLogMessage = "Logged out of Softphone: ";
                l_hStrLogMessage = l_hStrLogMessage + l_hSFInfo.m_hStrSFName;
                writeToLog("CAppManager::delSoftphoneFromList", l_hStrLogMessage);
                break;
            }
        }

        m_nCntLoggedInSFs = getSFLoginCount();
        // The UI default resets to no selection when other softphones were logged in before this
        // call, none remain, and the UI default is the other-softphone row.
        if ((l_nCountOfOtherLoggedInSF > 0) && (0 == m_hlstOtherSoftphoneList.Count) && (getUIManager().getDefaultSoftPhoneId() == CSoftPhoneStrings.OTHER_SF_DISPLAY_STR))
        {
            getUIManager().setDefaultSFID(CHeadSetupStrings.NO_SF_SELECTED_ID);
            getUIManager().UpdateUISoftphonesList();
        }
        writeToLog("CAppManager::delSoftphoneFromList", "End");
        return l_nSFIndex;
    }

    private void manageAppAsHSConnected(CHeadsetInfo f_hpHeadset)
    {
        CHeadsetInfo l_hpHeadset = null;
        CUIManager l_hUIManager = null;
        string l_hStrDefaultHeadset = null;
        string l_hStrImagePath = null;

        writeToLog("CAppManager::manageAppAsHSConnected", "HS CONNECTED - Start");
        if (null == f_hpHeadset)
        {
            return;
        }

        // USB headsets are copied in through manageHeadsetInList. Bluetooth ones must already be
        // in the paired list, otherwise the method returns with no further action.
        if (f_hpHeadset.m_boIsUsb)
        {
            writeToLog("CAppManager::manageAppAsHSConnected", "USB headset Connected.");
            l_hpHeadset = new CHeadsetInfo();
            l_hpHeadset.op_Assign(f_hpHeadset);
            manageHeadsetInList(l_hpHeadset);
        }
        else
        {
            writeToLog("CAppManager::manageAppAsHSConnected", "BT headset Connected");
            l_hpHeadset = getHeadsetFromPairedList(f_hpHeadset);
            if (null == l_hpHeadset)
            {
                return;
            }
            // A changed non-zero SCN is saved to the paired entry and persisted. A zero SCN from
            // the device never overwrites the stored one.
            if ((l_hpHeadset.m_bSCN != f_hpHeadset.m_bSCN) && (0 != f_hpHeadset.m_bSCN))
            {
                writeToLog("CAppManager::manageAppAsHSConnected", "Update PDS as BT HS SCN changed to " + f_hpHeadset.m_bSCN.ToString());
                l_hpHeadset.m_bSCN = f_hpHeadset.m_bSCN;
                writeBTHeadsetsToPDS();
            }
            // The paired entry takes the live device handle and is marked connected.
            l_hpHeadset.m_hHeadset = f_hpHeadset.m_hHeadset;
            l_hpHeadset.m_boIsConnected = true;
        }

        // During a call, a headset whose path contains the PDS default only sets the deferred
        // flag, which setApplicationState handles at the next idle.
        if (AppState.APPSTATE_IDLE != getApplicationState())
        {
            l_hStrDefaultHeadset = getDefaultHeadsetFromPDS();
            if (l_hpHeadset.m_hStrUSBHSPath.ToLower().Contains(l_hStrDefaultHeadset.ToLower()))
            {
                m_boChangeDefaultHSOnUIWhenAppIdle = true;
            }
        }

        writeToLog("CAppManager::manageAppAsHSConnected", "makeAudioDeviceSettings");
        makeAudioDeviceSettings(false, CHeadSetupStrings.SF_NONE_SELECTED_ID);
        l_hUIManager = getUIManager();
        if (!f_hpHeadset.m_boDisconnectForVendorDefinedUsage)
        {
            l_hUIManager.showBalloonPopup(AppMessages.IDS_HEADSET_CONNECTED, "");
        }
        writeToLog("CAppManager::manageAppAsHSConnected", "updateStatus");
        l_hUIManager.showListOfPairedHeadsets(m_hlstHSList);
        m_boShowHSConnectFailMsg = true;

        // A Bluetooth headset that is the stored default, with the default type set to Bluetooth,
        // is connected as default right away.
        if ((0 == string.Compare(CAppPDSDataStrings.VALUESTRING_DEFAULT_HEADSET_BLUETOOTH, m_hPDSData.m_hStrDefaultHSType)) && (!f_hpHeadset.m_boIsUsb)
            && CCommonUtilities.isSameHeadset(m_hPDSData.m_hDefaultHS, l_hpHeadset))
        {
            writeToLog("CAppManager::manageAppAsHSConnected", "As BT Headset was the default HS try to make it default.");
            m_hHSManager.connectHeadset(l_hpHeadset, true);
        }

        // When idle with calls on hold, the change is deferred as well. Otherwise a headset whose
        // path contains the PDS default is copied to m_hRetrievedHSFromPDS and the UI notified.
        if (AppState.APPSTATE_IDLE == getApplicationState())
        {
            if ((getCallCount() > 0) && (m_unHoldCallCount > 0))
            {
                m_boChangeDefaultHSOnUIWhenAppIdle = true;
            }
            else
            {
                l_hStrDefaultHeadset = getDefaultHeadsetFromPDS();
                if (l_hpHeadset.m_hStrUSBHSPath.ToLower().Contains(l_hStrDefaultHeadset.ToLower()))
                {
                    m_hRetrievedHSFromPDS.op_Assign(l_hpHeadset);
                    notifyDefaultHSChanged();
                }
            }
        }

        l_hStrImagePath = string.Empty;
        // The model image is fetched through the updater only when no local image path is found.
        if (!CCommonUtilities.getPathOfHSModelImage(f_hpHeadset.m_hStrModel, ref l_hStrImagePath))
        {
            updateHSImageFile(f_hpHeadset.m_hStrModel);
        }
        writeToLog("CAppManager::manageAppAsHSConnected", "HS CONNECTED - End");
    }

    private void displayAvailableSoftphonesList(List<CSoftphoneDetails> f_hlstSFDetails, bool f_boShowOnlyLoggedInSPs)
    {
        writeToLog("CAppManager::displayAvailableSoftphonesList", "Start");

        // Passes the flag through unchanged. Its effect lies in the UI manager.
        getUIManager().displayAvailableSoftphonesList(f_hlstSFDetails, f_boShowOnlyLoggedInSPs);
    }

    private void greyOutThisSFName(CSoftphoneDetails f_hSFDetails)
    {
        // This wrapper and the three below only log start and end around the matching UI manager
        // call.
        writeToLog("CAppManager::greyOutThisSFName", "Start");
        getUIManager().greyOutThisSFName(f_hSFDetails);
        writeToLog("CAppManager::greyOutThisSFName", "End");
    }

    private void greyOutThisSFName(CSoftphoneInfo f_hSoftphone)
    {
        writeToLog("CAppManager::greyOutThisSFName", "Start");
        getUIManager().greyOutThisSFName(f_hSoftphone);
        writeToLog("CAppManager::greyOutThisSFName", "End");
    }

    private void enableThisSFName(CSoftphoneDetails f_hSFDetails)
    {
        writeToLog("CAppManager::enableThisSFName", "Start");
        getUIManager().enableThisSFName(f_hSFDetails);
        writeToLog("CAppManager::enableThisSFName", "End");
    }

    private void enableThisSFName(CSoftphoneInfo f_hSoftphone)
    {
        writeToLog("CAppManager::enableThisSFName", "Start");
        getUIManager().enableThisSFName(f_hSoftphone);
        writeToLog("CAppManager::enableThisSFName", "End");
    }

    private bool isThisSFDefault(CSoftphoneInfo f_hSoftphone)
    {
        bool l_boIsSFDefault = false;
        // Null returns false without asking the UI.
        if (null != f_hSoftphone)
        {
            l_boIsSFDefault = getUIManager().isThisSFDefault(f_hSoftphone);
        }
        return l_boIsSFDefault;
    }

    private void adjustUIAsPerVendorDefinedUsage(bool f_boVendorDefinedUsageSupported)
    {
        writeToLog("CAppManager::adjustUIAsPerVendorDefinedUsage", "Start");
        getUIManager().adjustUIAsPerVendorDefinedUsage(f_boVendorDefinedUsageSupported);
        writeToLog("CAppManager::adjustUIAsPerVendorDefinedUsage", "End");
    }


    private void LyncSFBGetRunningStatus(object stateInfo)
    {
        bool UIChanged = false;

        int l_nMSOCInstalled;
        bool l_boIsLyncRunning;
        bool l_boIsCommunicatorRunning;


        // The process checks and the installed probe run first, and both branches below use their
        // results.
        l_boIsLyncRunning = CCommonUtilities.isProcessRunning("lync");
        l_boIsCommunicatorRunning = CCommonUtilities.isProcessRunning("communicator");
        l_nMSOCInstalled = CCommonUtilities.isMSOCInstalled();

        UIChanged = false;
        // When neither communicator entry is listed by name or ID, the probe value decides which
        // one to add. Whenever the installed name list is then non-empty, both lists are sorted,
        // passed to updateInstalledSFList and a UI refresh is requested.
        if (!(m_hlstInstalledSoftphonesList.Contains(CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR)) && !(m_hlstInstalledSoftphoneIdsList.Contains(CHeadSetupStrings.SF_MS_LYNC_ID)) && !(m_hlstInstalledSoftphonesList.Contains(CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR)) && !(m_hlstInstalledSoftphoneIdsList.Contains(CHeadSetupStrings.SF_MS_SFB_ID)))
        {
            if (l_nMSOCInstalled == CHeadSetupStrings.NUM_SF_MS_LYNC_ID)
            {
                m_hlstInstalledSoftphonesList.Add(CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR);
                m_hlstInstalledSoftphoneIdsList.Add(CHeadSetupStrings.SF_MS_LYNC_ID);
            }
            if (l_nMSOCInstalled == CHeadSetupStrings.NUM_SF_MS_SFB_ID)
            {
                m_hlstInstalledSoftphonesList.Add(CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR);
                m_hlstInstalledSoftphoneIdsList.Add(CHeadSetupStrings.SF_MS_SFB_ID);
            }
            if (m_hlstInstalledSoftphonesList.Count > 0)
            {
                m_hlstInstalledSoftphonesList.Sort();
                m_hlstInstalledSoftphoneIdsList.Sort();
                updateInstalledSFList(m_hlstInstalledSoftphonesList);
                UIChanged = true;
            }
        }
        else
        {
            if (l_nMSOCInstalled == 0)      //handles uninstallation even if the uninstalled softphone has processes running
            {
                if (m_hlstInstalledSoftphonesList.Contains(CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR))
                {
                    m_hlstInstalledSoftphonesList.Remove(CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR);
                    m_hlstInstalledSoftphoneIdsList.Remove(CHeadSetupStrings.SF_MS_LYNC_ID);
                    UIChanged = true;
                }
                if (m_hlstInstalledSoftphonesList.Contains(CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR))
                {
                    m_hlstInstalledSoftphonesList.Remove(CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR);
                    m_hlstInstalledSoftphoneIdsList.Remove(CHeadSetupStrings.SF_MS_SFB_ID);
                    UIChanged = true;
                }
            }
            // Running-state changes since the last firing are stored in the static flags and
            // request a UI refresh.
            if (l_boIsLyncRunning != m_boIsLyncRunning)
            {
                m_boIsLyncRunning = l_boIsLyncRunning;
                UIChanged = true;
            }
            if (l_boIsCommunicatorRunning != m_boIsCommunicatorRunning)
            {
                m_boIsCommunicatorRunning = l_boIsCommunicatorRunning;
                UIChanged = true;
            }
        }

        byte isLyncOrSFBInstalledAndRunning;

        // The full installed-list refresh runs on every firing, and its result triggers its own UI
        // update independent of UIChanged.
        bool isSPUninstalled = updateSoftphonesInstallationStatus(); //if isSPUninstalled is true, then the Softphone is uninstalled
        if (isSPUninstalled)
        {
            getUIManager().UpdateUIDueToInstallationStatus();
        }

        if (UIChanged)  //Used to refresh the UI on every timer elapsed event, and UI refresh happens if there is any change in IsLyncRunning, IsCommunicatorRunning, or the softphones list.
        {
            if ((!l_boIsLyncRunning) && (!l_boIsCommunicatorRunning))
            {
                isLyncOrSFBInstalledAndRunning = 0;
            }
            else
            {
                isLyncOrSFBInstalledAndRunning = 1;
            }
            getUIManager().updateLyncStatus((isLyncOrSFBInstalledAndRunning == 1) ? true : false);
            getUIManager().UpdateUISoftphonesList();
        }

        // Schedules exactly one more firing after the configured duration. The period is infinite,
        // so the next call is set up only here, at the end of this one.
        m_hRefresh_SPInstallAndLoginStatusTimer.Change(m_hPDSData.m_nMSOCStatusRefreshDuration, Timeout.Infinite);
    }

    private void incomingCall(object stateInfo)
    {
        // Disarms its own timer first, so Change(2000, 3000) elsewhere yields one signal after 2 s
        // rather than one every 3 s.
        m_hIncomingTimer.Change(Timeout.Infinite, 3000);
        m_hHSManager.inComingCall();
    }

    private void unHoldCall(object stateInfo)
    {
        // Same single-firing pattern. The held-call count is passed as an int.
        m_hUnholdTimer.Change(Timeout.Infinite, 3000);
        m_hHSManager.unHoldCall((int)m_unHoldCallCount);
    }

    private unsafe int getCountOfUSBHSInList(int * f_nFirstUSBHSIndex)
    {
        int l_nCntr;
        int l_nUSBHSCount;
        CHeadsetInfo l_hpHs = null;
        // Skips index 0, so an output index of 0 means no USB headset. Example: [placeholder, BT,
        // USB, USB] returns 2 with first index 2.
        l_nUSBHSCount = 0;
        *f_nFirstUSBHSIndex = 0;

        //assuming only one usb hs can be connected to a device at a time.

        for (l_nCntr = 1; (l_nCntr < m_hlstHSList.Count); ++l_nCntr)
        {
            l_hpHs = m_hlstHSList[l_nCntr];
            if (l_hpHs.m_boIsUsb)
            {
                if (0 >= *f_nFirstUSBHSIndex)
                {
                    *f_nFirstUSBHSIndex = l_nCntr;
                }
                l_nUSBHSCount++;
            }
        }
        return l_nUSBHSCount;
    }

    private unsafe int getBTHSCount(int * f_n1stBTNonDefHSIndex, int* f_nDefaultBTHSIndex)
    {
        int l_nCntr;
        int l_nBTHSCount;
        CHeadsetInfo l_hBtHsInfo = null;
        // Both outputs use 0 for not found. Example: [placeholder, BT-A, BT-default, USB] returns
        // 2, with non-default index 1 and default index 2.
        l_nBTHSCount = 0;
        *f_n1stBTNonDefHSIndex = 0;
        *f_nDefaultBTHSIndex = 0;

        for (l_nCntr = 1; (l_nCntr < m_hlstHSList.Count); ++l_nCntr)
        {
            l_hBtHsInfo = m_hlstHSList[l_nCntr];
            if (!l_hBtHsInfo.m_boIsUsb)
            {
                if ((0 >= *f_nDefaultBTHSIndex) && CCommonUtilities.isSameHeadset(m_hDefaultHeadset, l_hBtHsInfo))
                {
                    *f_nDefaultBTHSIndex = l_nCntr;
                }
                else if (0 >= *f_n1stBTNonDefHSIndex)
                {
                    *f_n1stBTNonDefHSIndex = l_nCntr;
                }
                l_nBTHSCount++;
            }
        }
        return l_nBTHSCount;
    }

    private void manageHeadsetInList(CHeadsetInfo f_hHeadset)
    {
        // Thin pass-through. All list and PDS handling is in addHeadsetToList.
        addHeadsetToList(f_hHeadset);
    }

    private void addHeadsetToList(CHeadsetInfo f_hHeadset)
    {
       string l_hStrSFID = null;
       int i = 0;
        CHeadsetInfo l_hpListedHs = null;
        CHeadsetInfo l_hpHsToAddToPDS = null;
        l_hStrSFID = null;
        l_hpHsToAddToPDS = null;
        // A headset already listed, by isSameHeadset, is overwritten in place and the Bluetooth
        // PDS list rewritten. Nothing is appended.
        for (i = 0; (i < m_hlstHSList.Count); ++i)
        {
            l_hpListedHs = m_hlstHSList[i];
            if (CCommonUtilities.isSameHeadset(f_hHeadset, l_hpListedHs))
            {
                l_hpListedHs.op_Assign(f_hHeadset);
                //update the PDS as the Serial code number for BT device might have to be updated. we need to do this only for paired headsets.
                writeBTHeadsetsToPDS();
                return;
            }
        }
        
        bool l_boVendorDefinedSupport = false;

        m_hlstHSList.Add(f_hHeadset);
        // For a new vendor defined usage headset, the primary usage page is 0 when the PDS default
        // softphone is one of the four IDs below and 1 for any other default.
        if (m_hHSManager.isThisDeviceVendorDefinedUsageSupported(f_hHeadset))
        {
            l_hStrSFID = m_hPDSData.m_hStrDefaultSPID;

            if ((0 == string.Compare(l_hStrSFID, CHeadSetupStrings.SF_MICROSOFTLYNC_ID)) || (0 == string.Compare(l_hStrSFID, CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID)) ||
                 (0 == string.Compare(l_hStrSFID, CHeadSetupStrings.SF_MS_LYNC_ID)) || (0 == string.Compare(l_hStrSFID, CHeadSetupStrings.SF_MS_SFB_ID)))
            {
                m_hHSManager.setPrimaryUsagePageforConnectedHeadset(f_hHeadset, 0);
            }
            else
            {
                m_hHSManager.setPrimaryUsagePageforConnectedHeadset(f_hHeadset, 1);
            }
        }

        // A new Bluetooth headset gets a copy added to the PDS paired list when absent, with the
        // stored count updated before persisting.
        if (!f_hHeadset.m_boIsUsb)
        {
            if (0 > CCommonUtilities.isHeadsetInThisList(f_hHeadset, m_hPDSData.m_hlstPairedBTHeadsets))
            {
                l_hpHsToAddToPDS = new CHeadsetInfo();
                l_hpHsToAddToPDS.op_Assign(f_hHeadset);

                //add this headset to the paired list.
                m_hPDSData.m_hlstPairedBTHeadsets.Add(l_hpHsToAddToPDS);
                m_hPDSData.m_nPairedHSCount = m_hPDSData.m_hlstPairedBTHeadsets.Count;
            }

            //update the PDS as the Serial code number for BT device might have to be updated.
            writeBTHeadsetsToPDS();

        }
    }

    /// <summary>
    /// this needs to be done every time a new headset is paired
    /// NOTE: Uses an non reentrant COM object CDataManager and hence MUST be used from MAIN Thread ONLY.
    /// </summary>
    private void writeBTHeadsetsToPDS()
    {
        int i;
        int l_nKeyIndex;
        string l_hStrKey = null;
        CHeadsetInfo l_hpHsInfo = null;
        CDataManager l_dataManager = null;
        l_dataManager = null;
        l_hpHsInfo = null;
        writeToLog("CAppManager::writeBTHeadsetsToPDS", "Start");
        l_nKeyIndex = 1; //make this count begin from 1 and end to 7. 0 is for legacy issues.
        l_hStrKey = "";
        l_dataManager = CDataManager.getInstance();
        if (!l_dataManager.m_hPDSData.m_boBluetoothEnabled || m_boBTDeviceMissing)
        {
            return;
        }

        for (i = 1; (i < m_hlstHSList.Count); ++i)
        {
            l_hpHsInfo = m_hlstHSList[i];
            if (l_hpHsInfo.m_boIsUsb)
            {
                continue;//dont update USB headsets
            }

            // {1:D2} pads the counter to two digits, so the first Bluetooth headset writes under
            // the tag plus "01" and the second under "02". USB entries take no number. The
            // in-memory paired list is written at the same position, so it needs at least that
            // many entries.
            l_hStrKey = string.Format("{0}{1:D2}", CAppPDSDataStrings.XMLTAG_PAIRED_HS_STRING, l_nKeyIndex);

            //update the local PDS data
            m_hPDSData.m_hlstPairedBTHeadsets[l_nKeyIndex - 1].op_Assign(l_hpHsInfo);

            //write to PDS
            l_dataManager.write(l_hStrKey, l_hpHsInfo);
            l_nKeyIndex++;
        }

        writeToLog("CAppManager::writeBTHeadsetsToPDS", "End");
    }

    private void manageUIOnAppState(AppState f_eAppState)
    {
        CUIManager l_hUIManager = null;
        l_hUIManager = getUIManager();
        if (null == l_hUIManager)
        {
            return;
        }

        bool l_boIsUIInAccessableState = true;
        // The UI is accessible only when idle with no held calls.
        if ((AppState.APPSTATE_IDLE != f_eAppState) || (m_unHoldCallCount > 0))
        {
            l_boIsUIInAccessableState = false;
        }

        l_hUIManager.manageUIAccess(l_boIsUIInAccessableState);
        return;
    }

    private bool checkSFMuteState(string f_hStrSoftphone)
    {
        bool l_boCheckMuteState = false;
       
        int l_nMuteState;
        // Only a result of exactly 1 counts as muted.
        l_nMuteState = CallSFAdapterAPI(f_hStrSoftphone, HSEvents.NO_ACTION, "getMuteStatus");
        if (1 == l_nMuteState)
        {
            l_boCheckMuteState = true;
        }
       
        return l_boCheckMuteState;
    }

    /// <summary>
    /// Function to check if the HSInterface is setup and ready to take APIs from APPMgr.
    /// </summary>
    /// <returns></returns>
    private bool informHeadsetOfEvent()
    {
        bool l_boIsInformHS;
        // Gate used before most headset commands in the call paths: it needs both a headset
        // manager and a connected headset.
        if ((null != m_hHSManager) && (m_boHSConnected == true))
        {
            l_boIsInformHS = true;
        }
        else
        {
            l_boIsInformHS = false;
        }
        return l_boIsInformHS;
    }

    private void makeSettingsAsHSURunInBackground()
    {
        // Background mode turns off audio mode, Bluetooth, update notices and MSOC-only call
        // control, and forces USB as the default type. These changes stay in memory, and nothing
        // is written here.
        if (m_hPDSData.m_boRunAppInBackground)
        {
            m_hPDSData.m_boAudioModeStatus = false;
            m_hPDSData.m_boBluetoothEnabled = false;    //Just to make this switch over, ignoring the stored value
            m_hPDSData.m_hStrDefaultHSType = CAppPDSDataStrings.VALUESTRING_DEFAULT_HEADSET_USB;
            m_hPDSData.m_boNotifyUserOfUpdate = false;
            m_hPDSData.m_boCallCtrlForMSOCOnly = false;
        }
    }

    private void initializeVariables()
    {
        m_hDefaultHeadset = null;
        ms_boUpdateMsgDisplayed = false;
        m_boIsOutgoingCallInitiated = false;            
        m_boRedial = false;
        m_hStrRegPath = CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY_PATH;
        m_hStrLastCallOnThisSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        m_hlstMRUSoftphones = new List<string>();
        m_hlstMRUOtherSoftphones = new List<string>();
        VelveMex.CMediaPlayerManager l_hMediaPlayerMngr = null;

        // The log manager is created before the first writeToLog call, which depends on it.
        m_hLogManager = new CLogManager("AMLog");
        writeToLog("CAppManager::initializeVariables", "Start");
        m_bBTStackConflict = 0;
        writeToLog("CAppManager::initializeVariables", "Initialize variables");
        m_eOffHookSF = CHeadSetupStrings.SF_NONE_SELECTED_ID;
        writeToLog("CAppManager::initializeVariables", "Initialize UI manager");
        // Fetched in English because the PDS language is not loaded yet. The UI manager gets this
        // same log manager.
        CUIManager l_hUIManager = getUIManager(CAppLanguages.ENGLISH_LANGUAGE);
        l_hUIManager.m_hUIMgrLogInstance = m_hLogManager; //give an instance of log manager to write logs from UI manager.

        //application state variables.
        m_eCurrentState = AppState.APPSTATE_IDLE;
        m_boAppMuteState = false;
        m_boHSConnected = false;
        m_boConnectToBTHS = false;
        m_boBTDeviceMissing = false;
        m_boManuallyCheckForUpdate = false;

        // The lists start empty. getAppDataFromPDS and initializeSFList add the placeholders
        // later.
        m_hlstHSList = new List<CHeadsetInfo>();
        m_hlstDiscoveredHSList = new List<CHeadsetInfo>();
        m_hstToPairHS = null;
        m_nToConnectBTHSIndex = 0;
        m_boShowHSConnectFailMsg = false;
        m_boMediaPaused = false;
        l_hMediaPlayerMngr = VelveMex.CMediaPlayerManager.getInstance();
        l_hMediaPlayerMngr.setAsLogManager(m_hLogManager);
        m_boAlwaysAudioDisabled = false;
        m_boCallCtrlStateChanged = false;
        m_boConnectedToSDK = false;
        m_hlstSupportedSoftphoneList = new List<string>();
        m_boOtherSFLoggedIn = false;
        m_bIsDNDCall = 0;
        m_boAlive = true;
        m_hlstSPForCloudLogging = new List<CSoftphoneDetails>();
        m_hCloudLoggingQueue = new CCloudDataQueue();
        m_hStrMacID = string.Empty;
        m_hStrOSVersion = string.Empty;
    }

    private void initializeSFList()
    {
        CSoftphoneInfo l_hNewSoftphone = null;
        CUIManager l_hUIManager = null;

        l_hUIManager = getUIManager();

        m_hlstSoftphoneList = new List<CSoftphoneInfo>();
        l_hNewSoftphone = new CSoftphoneInfo(CHeadSetupStrings.SF_NONE_SELECTED_ID);
        // The placeholder takes the UI's default option text, which makes a count of 1 mean no
        // softphone logged in.
        l_hNewSoftphone.m_hStrSFName = l_hUIManager.getDefaultListOptionString();

        Monitor.Enter(m_hlstSoftphoneList);
        m_hlstSoftphoneList.Add(l_hNewSoftphone);
        m_hlstSoftphoneList.Sort();
        Monitor.Exit(m_hlstSoftphoneList);
        
    }

    private void startHSFactory(bool f_boManualStart)
    {

        List<CHeadsetInfo> l_hlstUSBHandsets;
        CHeadsetInfo l_hUSBHSInfo;
        ZaldaLin.HSStack l_eBTHost = ZaldaLin.HSStack.DEFAULT;
        int i;
        List<string> l_hSupportedHSVID;
        string l_hStrBTHost = null;
        List<string> l_hSupportedModelList = null;
        l_hSupportedHSVID = null;
        l_hStrBTHost = null;
        l_hSupportedModelList = null;
        l_hlstUSBHandsets = null;
        CHeadsetInfo l_hpConnectedHS = null;

        //also fire the factory to start its component.
        writeToLog("CAppManager::startHSFactory", "Start the Factories");
        l_eBTHost = ZaldaLin.HSStack.DEFAULT;
        m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_NOT_CONNECTED;

        int l_nBTStackInitTime = m_hPDSData.m_lBTStackInitTime;

        if (f_boManualStart == true)
            l_nBTStackInitTime = 0;                                 //BTstackInitTime value will be used only in case of Automatic startup

        writeToLog("CAppManager::startHSFactory", "Start HSFactories");
        // The factory receives the Bluetooth flag, the init wait (zero for a manual start) and the
        // reconnect duration. The headset manager comes from it.
        m_hHSFactory = CHSFactory.getInstance(this, m_hPDSData.m_boBluetoothEnabled, l_nBTStackInitTime, m_hPDSData.m_lHSReconnectDurn);
        m_hHSManager = m_hHSFactory.getHSManagerInstance();

        if( null != m_hHSManager)
        {
            //To check for USB usage pages before handing off to the offline passthrough code.
            m_hHSManager.enableCheckForUSBUsagePages();
            m_hHSManager.setAudioModeSupportedDevices(m_hPDSData.m_hlstAMSupportedHS);
        }

        // A conflict value equal to DEFAULT means no stack was initialised, so Bluetooth is marked
        // missing and no stack is chosen. Otherwise resolveBTStackConflict picks one.
        if (((int)HSStack.DEFAULT) == m_hHSFactory.m_bHSStackConflict)
        {
            writeToLog("CAppManager::startHSFactory", "No BT stack initialized.");
            m_boBTDeviceMissing = true;
        }
        else
        {
            writeToLog("CAppManager::startHSFactory", "HSFactory in conflict");
            l_eBTHost = resolveBTStackConflict();
            m_hHSManager.useThisStack(l_eBTHost);
        }

        // The chosen stack, or DEFAULT when none, is persisted as its integer value, and only when
        // it differs from the stored one.
        if (l_eBTHost != m_hPDSData.m_eBTStackUsed)
        {
            l_hStrBTHost = "";
            int l_nEBTHost = (int)l_eBTHost;
            m_hPDSData.m_eBTStackUsed = l_eBTHost;

            l_hStrBTHost = System.Convert.ToString(l_nEBTHost);
            CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_BT_HOST, l_hStrBTHost);
        }

        m_hHSManager.setBluetoothPasskey(m_hPDSData.m_hStrBTPassKey);                       //Sending BT Passkey to HSInterface.Dll

        l_hSupportedHSVID = m_hPDSData.m_hlstStrVIDSupportedHS;                                //Sending Supported HS list

        if ((null != m_hHSManager) && (null != l_hSupportedHSVID))
        {
            m_hHSManager.setSupportedHSVID(l_hSupportedHSVID);
        }

        l_hSupportedModelList = new List<string>();
        // Models are passed on only when the file was read successfully.
        if (readSupportedHSModels(l_hSupportedModelList))
        {
            if (null != m_hHSManager)
            {
                m_hHSManager.setSupportedModels(l_hSupportedModelList);
            }
        }

        l_hSupportedModelList = null;

        writeToLog("CAppManager::startHSFactory", "Get the list of connected USB headsets.");
        l_hlstUSBHandsets = new List<CHeadsetInfo>();
        int l_nUSBHsCount;
        // A non-zero result means the list was filled. Each headset is copied and added through
        // addHeadsetToList, which also sets usage pages and persists Bluetooth entries.
        if (0 != m_hHSManager.getPairedHeadsetList(l_hlstUSBHandsets))
        {
            bool l_boRetVal = false;
            writeToLog("CAppManager::startHSFactory", "Update the paired headset list");
            for (i = 0; (i < l_hlstUSBHandsets.Count); ++i)
            {
                l_hpConnectedHS = l_hlstUSBHandsets[i];
                l_hUSBHSInfo = new CHeadsetInfo();
                l_hUSBHSInfo.op_Assign(l_hpConnectedHS);
                addHeadsetToList(l_hUSBHSInfo);
            }
        }

        l_nUSBHsCount = l_hlstUSBHandsets.Count;
        writeToLog("CAppManager::startHSFactory", "Count of USB HS found: " + l_nUSBHsCount);
    }

    private HSStack resolveBTStackConflict()
    {
        var l_eBTHost = HSStack.DEFAULT;
        frmConflictResolution l_hConflictDialog = null;
        bool l_boIsConflictResolved = false;
        l_eBTHost = ZaldaLin.HSStack.DEFAULT;
  
        // Try load the same host as last time
        if( (m_hPDSData.m_eBTStackUsed == HSStack.KANDY) &&
            ( 0 != ( m_hHSFactory.m_bHSStackConflict & (int)HSStack.KANDY )) )
        {
            // Reuse requires the stored stack to match and its bit to be set in the conflict mask.
            l_eBTHost = ZaldaLin.HSStack.KANDY;
            l_boIsConflictResolved = true;
        }
        else if( (m_hPDSData.m_eBTStackUsed == HSStack.WIDCOMM) &&
                ( 0 != ( m_hHSFactory.m_bHSStackConflict & (int)HSStack.WIDCOMM ) ))
        {
            l_eBTHost = ZaldaLin.HSStack.WIDCOMM;
            l_boIsConflictResolved = true;
        }

        // If not same as last time, request selection from user
        if( !l_boIsConflictResolved )
        {
            // With both bits set and no reuse, the user picks in a modal dialog. With one bit set
            // that stack is used, and if both tests below pass the second assignment wins. With
            // neither, DEFAULT is returned.
            if(( (int)HSStack.KANDY | (int)HSStack.WIDCOMM ) == ( m_hHSFactory.m_bHSStackConflict ))
            {
                l_hConflictDialog = new frmConflictResolution(m_hPDSData.m_hStrLanguage);
                l_hConflictDialog.ShowDialog();
                l_eBTHost = l_hConflictDialog.m_eBTHostToUse;

                l_hConflictDialog.Dispose();
            }
            else
            {
                if( 0 != ( m_hHSFactory.m_bHSStackConflict & (int)HSStack.KANDY ) )
                {
                    l_eBTHost = HSStack.KANDY;
                }

                if( 0 != ( m_hHSFactory.m_bHSStackConflict & (int)HSStack.WIDCOMM ) )
                {
                    l_eBTHost = HSStack.WIDCOMM;
                }            
            }
        }

        return l_eBTHost;
    }

    /// <summary>
    /// function to startup the SF Factory
    /// </summary>
    private unsafe void startSFFactory()
    {
        CSFFactory l_SFFactory = null;
        writeToLog("CAppManager::startSFFactory","Start SFFactory");
        l_SFFactory = null;
        // Fetches the factory with the native wrapper as listener. The returned reference is not
        // kept.
        l_SFFactory = CSFFactory.getInstance(this, (ISFEventListenerNative*)m_AppManagerWrapper);
    }

    private void playMedia()
    {
        VelveMex.CMediaPlayerManager l_hMediaPlayerMngr = null;
        writeToLog("CAppManager::playMedia", "Start");
        // Both this method and pauseMedia act only when the PDS pause-media option is on, and
        // record the result in m_boMediaPaused.
        if (m_hPDSData.m_boPauseMedia)
        {
            l_hMediaPlayerMngr = VelveMex.CMediaPlayerManager.getInstance();
            l_hMediaPlayerMngr.playMedia();
            m_boMediaPaused = false;
            writeToLog("CAppManager::playMedia", "Player Pause Resumed");
        }
        writeToLog("CAppManager::playMedia", "End");
    }

    private void pauseMedia()
    {
        VelveMex.CMediaPlayerManager l_hMediaPlayerMngr = null;
        writeToLog("CAppManager::pauseMedia", "Start");
        if (m_hPDSData.m_boPauseMedia)
        {
            l_hMediaPlayerMngr = VelveMex.CMediaPlayerManager.getInstance();
            l_hMediaPlayerMngr.pauseMedia();
            m_boMediaPaused = true;
            writeToLog("CAppManager::pauseMedia", "Player Paused");
        }
        writeToLog("CAppManager::pauseMedia", "End");
    }

    private void displayUpdateData()
    {
        bool l_boStartDownload, m_boDisplayMsg;
        CUIManager l_hUIManager = null;
        int l_nCheckUpdateRetVal;
        CHSUVersionInfo l_hNewVersionInfo = null;
        l_hUIManager = null;

        if (true == ms_boUpdateMsgDisplayed)//if in middle of an update skip this part
        {
            return;
        }

        l_boStartDownload = false; 
        l_hNewVersionInfo = null;


        l_hUIManager = getUIManager();
        if (null != m_hApplicationUpdater)
        {
            m_boDisplayMsg = false;

            // A manual check shows the versions of the program and of the connected headsets, each
            // with its Update button; the prompt appears when update notifications are enabled.
            if ((true == m_boManuallyCheckForUpdate))
            {
                l_hNewVersionInfo = m_hApplicationUpdater.m_hUpdateVersionInfo;
                l_hUIManager.showSoftwareUpdates(l_hNewVersionInfo, m_hlstHSList, (false == IfAnyCallPresent()));
            }
             else if ((m_hPDSData.m_boNotifyUserOfUpdate == true))
            {
                m_boDisplayMsg = true;
                
            }

            // The flag stays true while the modal prompt is open, so re-entry returns early. A
            // result of 2 starts the download after the flag is cleared.
            if ((m_boDisplayMsg == true) && (false == ms_boUpdateMsgDisplayed))
            {
                writeToLog("CAppManager::displayUpdateData", "Displaying message");
                ms_boUpdateMsgDisplayed = true;
                int l_nDlgResult = l_hUIManager.showMessageBox(AppMessages.MSG_BOX_NEW_UPDATE_AVAILABLE, MessageBoxType.YESNO, MessageBoxButton.SECOND);
                if (2 == l_nDlgResult)
                {
                    l_boStartDownload = true;
                }
                ms_boUpdateMsgDisplayed = false;
                writeToLog("CAppManager::displayUpdateData", "Done displaying message");
            }
             else
            {
                if (ms_boUpdateMsgDisplayed)
                {
                    writeToLog("CAppManager::displayUpdateData", "Gotcha!!!");
                }
            }
            
            // Cleared whatever was shown, so only the first display after a manual check shows the
            // version screen.
            m_boManuallyCheckForUpdate = false;
            if (l_boStartDownload)
            {
                m_hApplicationUpdater.downloadApplicationUpdate();
            }
        }
    }

    private void makeCallControlSettings() 
    {
        // Enabled checkbox uses the PDS value. Otherwise vendor defined usage uses the UI value
        // and no support uses the PDS value. The changed flag is then cleared and the always-audio
        // rule reapplied, since it reads the call-control setting.
        var l_CallCtrlchkBoxVal = getUIManager().getCallCtrlChkBoxEnabledValue();
        if (l_CallCtrlchkBoxVal)
        {
            m_hHSManager.setCallControlState(m_hPDSData.m_boCallCtrlForMSOCOnly);
        }
        else
        {
            if (isDeviceVendorDefinedUsageSupported())
            {
                m_hHSManager.setCallControlState(m_boCallCtrlValueOnUI);
            }
            else
            {
                m_hHSManager.setCallControlState(m_hPDSData.m_boCallCtrlForMSOCOnly);
            }
        }
        m_boCallCtrlStateChanged = false;
        manageAudioModeSetting();
    }

    private void manageAudioModeSetting() //For Always Audio Mode - enable and disable 
    {
        bool l_boIsDefaultHSSupported = false;
        if (null != m_hDefaultHeadset)
        {
             if(0 <= CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, m_hDefaultHeadset.m_hStrModel))
            {
                l_boIsDefaultHSSupported = true;
            }
             else
            {
                l_boIsDefaultHSSupported = false;
            }
        }

        // Always-audio stays enabled only when the default headset's model is in the supported
        // list and MSOC-only call control is off. Example: a supported model with the flag off
        // gives 0, so it is enabled. An unsupported model or no default headset gives 1, so it is
        // disabled.
        int l_nBTDefHsAndCallControlStmt;
        if (l_boIsDefaultHSSupported)
        {
            if (m_hPDSData.m_boCallCtrlForMSOCOnly)
            {
                l_nBTDefHsAndCallControlStmt = 1;
            }
            else
            {
                l_nBTDefHsAndCallControlStmt = 0;                
            }
        }
        else
        {
        l_nBTDefHsAndCallControlStmt = 1;
        }
 
        bool l_boDisableAudioModeForNKSupportDefHs = (0 != l_nBTDefHsAndCallControlStmt);
        bool l_boNrwDefBTChecked = l_boIsDefaultHSSupported;
        // When disabled, an active always-audio link is removed. When enabled, a link is created
        // if the setting is on and a default headset exists.
        if (l_boDisableAudioModeForNKSupportDefHs)
        {
            getUIManager().disableAudioModeSetting(l_boNrwDefBTChecked);
            m_boAlwaysAudioDisabled = true;

            //if always audio was on, then switch it off as call control was set
            if (m_hPDSData.m_boAudioModeStatus && (null != m_hDefaultHeadset)) //OK not to manage here
            {
                m_hHSManager.removeAudioLink();
            }
        }
        else
        {
            getUIManager().enableAudioModeSetting(m_hPDSData.m_boAudioModeStatus);
            m_boAlwaysAudioDisabled = false;

            if (m_hPDSData.m_boAudioModeStatus && (null != m_hDefaultHeadset))
            {
                m_hHSManager.createAudioLink();
            }
        }
    }

    private CSoftphoneInfo getInfoOfThisSoftphone(string f_hStrSFID)
    {
        CSoftphoneInfo l_hSFInfo = null;
        CSoftphoneInfo l_hRetSFInfo;
        l_hSFInfo = null;
        l_hRetSFInfo = null;
        // Matches the exact ID under the list lock. Null means the ID is not logged in.
        Monitor.Enter(m_hlstSoftphoneList);
        foreach (CSoftphoneInfo l_hSFInfoTemp in m_hlstSoftphoneList)
        {
            l_hSFInfo = l_hSFInfoTemp;
            if (0 == string.Compare(l_hSFInfo.m_hStrSFID, f_hStrSFID))
            {
                l_hRetSFInfo = l_hSFInfo;
                break;
            }
        }
        Monitor.Exit(m_hlstSoftphoneList);
        return l_hRetSFInfo;
    }
    private void writeActiveDevicePIDForSDK(string f_hStrDevicePID)
    {
        CSoftphoneInfo l_hSFInfo = null;
        string l_hStrFilePath;
        bool l_boLoggedInSF = false;
        string l_hStrVSFInfoDir = null;
        l_hStrFilePath = null;
        l_hSFInfo = null;
        StreamWriter l_hFileHndlr = null;

        l_hStrVSFInfoDir = CCommonUtilities.getVSFInfoFileDir();
        l_hStrFilePath = string.Format("{0}\\{1}", l_hStrVSFInfoDir, CHeadSetupStrings.ACTIVE_DEVICE_INFO_FILENAME);
        
        // With more than one headset, the file is written only when the scan finds logged-in
        // softphones with non-zero vendor IDs that are not the named one, or when the named one is
        // logged in. The scan stops at the first failing entry.
        if ((null != m_hHSManager) && (1 < m_hHSManager.getHeadsetCount()))
        {
            l_boLoggedInSF = false;
            
            Monitor.Enter(m_hlstSoftphoneList);
            foreach (CSoftphoneInfo l_hSFInfoTemp in m_hlstSoftphoneList)
            {
                l_hSFInfo = l_hSFInfoTemp;
                if (l_hSFInfo.m_hStrSFID != "None")
                {
                    if ((0 != string.Compare(l_hSFInfo.m_hStrSFName, "Cisco Jabber")) && (0 != CallSFAdapterGetVendorID(l_hSFInfo.m_hStrSFID)))
                    {
                        l_boLoggedInSF = true;
                    }
                    else
                    {
                        l_boLoggedInSF = false;
                        break;
                    }
                }
            }
            Monitor.Exit(m_hlstSoftphoneList);

            if (false == l_boLoggedInSF)
            {
                Monitor.Enter(m_hlstSoftphoneList);
                bool l_boIsCiscoJabberListed = false;

                l_boIsCiscoJabberListed = CCommonUtilities.checkIfSoftPhonePresentInList(m_hlstSoftphoneList, "Cisco Jabber");

                Monitor.Exit(m_hlstSoftphoneList);

                //Work-around for "Tel" calls from Cisco Jabber simulator for 2-Headsets
                if (false == l_boIsCiscoJabberListed)
                {
                    return;
                }
            }
        }

        // StreamWriter overwrites the file with a single line holding the PID. With one headset or
        // none, it is always written.
        l_hFileHndlr = new StreamWriter(l_hStrFilePath);
        l_hFileHndlr.WriteLine(f_hStrDevicePID);
        //close the file.
        l_hFileHndlr.Close();
    }

    private string getPIDFromDevicePath(string f_hStrDevicePath)
    {
        string l_hStrPID = null;
        l_hStrPID = null;
        int nIndex;
        // Lower-case "pid" is tried first, then upper-case, and mixed case returns null. Example:
        // "vid_1234&pid_5678&mi_00" yields "pid_5678". A match with no '&' after it makes
        // Remove(-1) throw.
        if (f_hStrDevicePath.Contains("pid"))
        {
            nIndex = f_hStrDevicePath.IndexOf("pid");
        }
        else
        {
            nIndex = f_hStrDevicePath.IndexOf("PID");
        }

        if (nIndex >= 0)
        {
            l_hStrPID = f_hStrDevicePath.Substring(nIndex);
            nIndex = l_hStrPID.IndexOf("&");

            l_hStrPID = l_hStrPID.Remove(nIndex);
        }

        return l_hStrPID;
    }

    private int getPriorityIndexOfThisSoftphone(string f_hStrSFId)
    {
        int l_nRetPriorityIndex;
        CSoftphoneDetails l_hSFDetails;
        // Returns -1 for no selection or no match. Otherwise it returns the priority of the first
        // detail entry whose ID is contained in the argument, so detail order decides between
        // overlapping IDs.
        l_nRetPriorityIndex = -1;
        l_hSFDetails = null;

        if (f_hStrSFId == CHeadSetupStrings.SF_NONE_SELECTED_ID)
        {
            return l_nRetPriorityIndex;
        }

        if (null != m_hlstSoftphoneDetails)
        {
            string l_hStrSFName = null;
            l_hStrSFName = CCommonUtilities.getSupportedSFName(f_hStrSFId, m_hPDSData.m_hStrLanguage);
            foreach (CSoftphoneDetails l_hSFDetailsTemp in m_hlstSoftphoneDetails)
            {
                l_hSFDetails = l_hSFDetailsTemp;
                if (f_hStrSFId.Contains(l_hSFDetails.m_hStrSoftphoneID))
                {
                    l_nRetPriorityIndex = l_hSFDetails.m_hnPriority;
                    break;
                }
            }
        }
        return l_nRetPriorityIndex;
    }

    /// <summary>
    /// Function to retreive the SF instance handler
    /// </summary>
    /// <returns></returns>
    private unsafe CSFFactory __GetSFInstance()
    {
        CSFFactory l_hSFFactory = null;
        l_hSFFactory = null;
        // Same factory lookup used elsewhere, returned to the caller.
        l_hSFFactory = CSFFactory.getInstance(this, (ISFEventListenerNative*)m_AppManagerWrapper);
        return l_hSFFactory;
    }
    
    #endregion

    #region FOR_CSYNC_UIEVENTS

    public virtual void addLyncToList()
    {
        // Acts only with a vendor defined usage headset. The probe value selects which literal
        // name goes to addSoftphoneToList, and the tray icon is then recomputed and pushed.
        if ((m_hHSManager != null) && (m_hHSManager.isDeviceVendorDefinedUsageSupported()))
        {
            int l_nMSOCInstalled = CCommonUtilities.isMSOCInstalled();
            if (l_nMSOCInstalled == CHeadSetupStrings.NUM_SF_MS_LYNC_ID)
            {
                addSoftphoneToList("Microsoft Lync");
            }
            if (l_nMSOCInstalled == CHeadSetupStrings.NUM_SF_MS_SFB_ID)
            {
                addSoftphoneToList("Skype for Business");
            }

            setSysTrayIconState();
            getUIManager().changeIconState(m_eSysTrayIconState);
        }
    }

    public virtual void removeLyncFromList()
    {
        // Mirror of the add path through delSoftphoneFromList, with the same gate.
        if ((m_hHSManager != null) && (m_hHSManager.isDeviceVendorDefinedUsageSupported()))
        {
            int l_nMSOCInstalled = CCommonUtilities.isMSOCInstalled();
            if (l_nMSOCInstalled == CHeadSetupStrings.NUM_SF_MS_LYNC_ID)
            {
                delSoftphoneFromList("Microsoft Lync");
            }
            if (l_nMSOCInstalled == CHeadSetupStrings.NUM_SF_MS_SFB_ID)
            {
                delSoftphoneFromList("Skype for Business");
            }

            setSysTrayIconState();
            getUIManager().changeIconState(m_eSysTrayIconState);
        }
    }

    public virtual bool IsOtherSoftphone(string str)
    {
        int i;
        bool boIsOtherSF;
        string hStrSupportedSF = null;

        // True unless the exact string is in the supported list. An empty supported list makes
        // every name count as other.
        boIsOtherSF = true;
        i = 0;
        for (; (i < m_hlstSupportedSoftphoneList.Count); ++i)
        {
            hStrSupportedSF = (m_hlstSupportedSoftphoneList[i]);
            if (hStrSupportedSF == str)
            {
                boIsOtherSF = false;
            }
            else
            {
                continue;
            }

            break; 
        }
        return boIsOtherSF;
    }


    public bool isVSFSupportedSFID(string f_hstrSFName)
    {
        bool l_boSupportedSFFlag = false;
            
        // Exact, case-sensitive match against four literal names. Anything else is false.
        if((f_hstrSFName == "Cisco Jabber") ||
           (f_hstrSFName == "Sametime") ||
           (f_hstrSFName == "Fenlanix Softphone DemoApp")||
           (f_hstrSFName == "3CX"))
        {
            l_boSupportedSFFlag = true;
        }
        return l_boSupportedSFFlag;
    }
    #endregion

    public virtual void setHSULaunchCompleted()
    {
               // Records completion together with the local time of this call.
               m_boHSULaunchCompleted = true;      

               m_hTimeWhenHSULaunched = DateTime.Now;
    }

    public string getApplicationVersion()
    {
        string l_hStrApplicationVersion = null;
        writeToLog("CAppManager::getApplicationVersion", "Start");
        l_hStrApplicationVersion = string.Empty;
        // The version comes from the registry, and the value read is logged.
        l_hStrApplicationVersion = CCommonUtilities.getCurrentVersionFromRegistry();
        
        writeToLog("CAppManager::getApplicationVersion", "Current Version read from Registry: " + l_hStrApplicationVersion);
        writeToLog("CAppManager::getApplicationVersion", "End");

        return l_hStrApplicationVersion;
    }

    public virtual void notifyDefaultHSChanged()
    {
        getUIManager().notifyDefaultHSChanged();
    }

    private unsafe bool handleAcceptCallForManagedSF(ICall f_hCurrentCall)
    {

        string l_hStrPID = null;
        bool l_boIsResultSucess = true;
        l_hStrPID = null;
        writeToLog("CAppManager::handleAcceptCallForManagedSF", "start");

        // Acts only in ringing or active state. Every other state returns true and does nothing.
        switch (getApplicationState())
        {
            case AppState.APPSTATE_RINGING:
            case AppState.APPSTATE_ACTIVE:
                {
                    // Writes the default headset's PID for the SDK first, so m_hDefaultHeadset
                    // must be set here.
                    l_hStrPID = getPIDFromDevicePath(m_hDefaultHeadset.m_hStrUSBHSPath);
                    if (!string.IsNullOrEmpty(l_hStrPID))
                    {
                        writeActiveDevicePIDForSDK(l_hStrPID);
                    }

                    // No call object means the state returns to idle, the headset ends the call,
                    // and the audio link is kept or dropped according to always-audio mode.
                    if (null == f_hCurrentCall)
                    {
                        writeToLog("CAppManager::handleAcceptCallForManagedSF", "Error: Call object not found in List.");
                        setApplicationState(AppState.APPSTATE_IDLE);
                        if (informHeadsetOfEvent())
                        {
                            m_hHSManager.endCall();

                            // Make Handset Phone mode depending on preference
                            if (true == m_hPDSData.m_boAudioModeStatus)
                            {
                                if (false == m_boAlwaysAudioDisabled)
                                {
                                    writeToLog("CAppManager::handleAcceptCallForManagedSF", "Retaining Audio link.");
                                    m_hHSManager.createAudioLink();
                                }
                            }
                            else
                            {
                                m_hHSManager.removeAudioLink();
                            }
                        }
                    }
                    else if (!f_hCurrentCall.acceptCall())
                    {
                        // On a failed accept the call is dropped, and the state goes idle unless
                        // another call is still initiated. If not idle, the incoming timer signals
                        // the headset again after 2 s. This path also returns true.
                        writeToLog("CAppManager::handleAcceptCallForManagedSF", "CALL ACCEPT Failed in HS Stack");
                        m_hlstCallList.removeCall(f_hCurrentCall);
                        f_hCurrentCall = null;
                        if ((0 >= (m_hlstCallList.isThereACallOfThisState(CallState.CALL_INITIATED)))
                            && (0 >= (Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_INITIATED))))
                        {
                            setApplicationState(AppState.APPSTATE_IDLE);
                        }
                        if (informHeadsetOfEvent())
                        {
                            m_hHSManager.endCall();
                            if (AppState.APPSTATE_IDLE != getApplicationState())
                            {
                                m_hIncomingTimer.Change(2000, 3000);
                            }
                            else
                            {
                                // Make Handset Phone mode depending on preference
                                if (true == m_hPDSData.m_boAudioModeStatus)
                                {
                                    if (false == m_boAlwaysAudioDisabled)
                                    {
                                        m_hHSManager.createAudioLink();
                                    }
                                }
                                else
                                {
                                    m_hHSManager.removeAudioLink();
                                }
                            }
                        }
                        writeToLog("CAppManager::handleAcceptCallForManagedSF", "Error: Call accept failed.");
                        l_boIsResultSucess = true;
                    }
                    else
                    {
                        // On success the state becomes active, with a 1 s delay before
                        // re-signalling if another call is waiting. The headset is unmuted and the
                        // icon set to in use directly.
                        setApplicationState(AppState.APPSTATE_ACTIVE);
                        //if there is another call in ringing state when one call becomes active, indicate the headset that there is a new incoming call 
                        if ((0 < (m_hlstCallList.isThereACallOfThisState(CallState.CALL_INITIATED)))
                                || (0 < (Module1.isThereACallOfThisStateNative(m_hlstCallListNative, ZaldaLinNative.CallState.CALL_INITIATED))))
                        {
                            if (informHeadsetOfEvent())
                            {
                                Thread.Sleep(1000);
                                writeToLog("CAppManager::handleAcceptCallForManagedSF", "Inform headset of incoming call request");
                                this.m_hHSManager.inComingCall();
                            }
                            if (AppState.APPSTATE_IDLE == getApplicationState())
                            {
                                setApplicationState(AppState.APPSTATE_RINGING);
                            }
                        }
                        m_hHSManager.mute(false);                   //to set state incase of CORDLESS headsets - SKYPE.

                        m_eSysTrayIconState = UIDisplayState.UI_DISPLAY_HS_IN_USE;
                    }                    
                    break;
                }
        }
        return l_boIsResultSucess;
    }
    private bool handleRejectCallForManagedSF(ICall f_hCurrentCall)
    {
        // A successful reject removes the call and reruns manageAppState. A failed one re-signals
        // the incoming call after 1500 ms when isCapricornDevice is true, or after 100 ms
        // otherwise. Both paths return true.
        if (f_hCurrentCall.rejectCall())
        {
            m_hlstCallList.removeCall(f_hCurrentCall);
            manageAppState();
        }
        else
        {
            if (m_hDefaultHeadset.m_hHeadset.isCapricornDevice()) Thread.Sleep(1500);
            else Thread.Sleep(100);

            this.m_hHSManager.inComingCall();
        }
        return true;
    }

    protected virtual void Dispose(bool f_boDisposing)
    {
        // releaseAppManager runs only for an explicit Dispose. The false path does nothing.
        if (f_boDisposing)
        {
            releaseAppManager();
        }
    }

    public void Dispose()
    {
        // Standard dispose pattern: releases through Dispose(true), then tells the garbage
        // collector to skip finalization.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
