#define DEBUG

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using System.Security.AccessControl;

using System.Security.Cryptography;
using ZaldaLin;
using RenneNex;

public partial class CAppPDSData : IDisposable
{
    /// <summary>
    /// The constructor sets this to "", and freeManagedMemory sets it back to null.
    /// </summary>
    public String m_hStrLanguage;
    public bool m_boAppLaunchAtStartup = false;
    /// <summary>
    /// Auto update enable flag.
    /// </summary>
    public bool m_boEnableAutoUpdates = false;
    /// <summary>
    /// The default headset.
    /// </summary>
    public CHeadsetInfo m_hDefaultHS;
    /// <summary>
    /// The Bluetooth stack in use.
    /// </summary>
    public HSStack m_eBTStackUsed;
    /// <summary>
    /// Count of paired headset devices.
    /// </summary>
    public int m_nPairedHSCount = 0;
    /// <summary>
    /// The list of paired headset devices (as CHeadsetInfo objects).
    /// </summary>
    public List<CHeadsetInfo> m_hlstPairedBTHeadsets;

    /// <summary>
    /// The Reset softphone audio mode flag.
    /// </summary>
    public bool m_boAudioModeStatus = false;
    /// <summary>
    /// User's default headset type.
    /// </summary>
    public String m_hStrDefaultHSType;
    /// <summary>
    /// Bluetooth support enable flag.
    /// </summary>
    public bool m_boBluetoothEnabled = false;
    /// <summary>
    /// Default Bluetooth passkey.
    /// </summary>
    public String m_hStrBTPassKey;
    /// <summary>
    /// Duration after which Bluetooth stack should be initialized (turned ON).
    /// In milliseconds.
    /// </summary>
    public int m_lBTStackInitTime = 0;
    /// <summary>
    /// Headset reconnection interval in milliseconds.
    /// </summary>
    public int m_lHSReconnectDurn = 0;
    /// <summary>
    /// Flag to indicate if app should run in background by default.
    /// </summary>
    public bool m_boRunAppInBackground = false;
    /// <summary>
    /// The notify user of update flag.
    /// </summary>
    public bool m_boNotifyUserOfUpdate;
    /// <summary>
    /// MSOC query duration in milliseconds.
    /// </summary>
    public int m_nMSOCStatusRefreshDuration = 0;
    /// <summary>
    /// Currently selected softphone id.
    /// </summary>
    public String m_hStrDefaultSPID = String.Empty;
    /// <summary>
    /// Frequency of update checking.
    /// </summary>
    public int m_nUpdateDuration = 0;
    /// <summary>
    /// Downloading update file timeout (in milliseconds)
    /// </summary>
    public int m_nUpdateDownloadTimeout = 0;
    /// <summary>
    /// Flag to indicate support of media interactions during call
    /// </summary>
    public bool m_boPauseMedia;
    /// <summary>
    /// Flag to indicate whether to support headset call control only with MSOC
    /// </summary>
    public bool m_boCallCtrlForMSOCOnly;
    /// <summary>
    /// Flag to indicate whether to display message box notification with MSOC
    /// </summary>
    public String m_hStrShowMSOCCallCtrlMsg;
    /// <summary>
    /// List of HeadSets supporting HSVX.
    /// </summary>
    public List<String> m_hlstStrVIDSupportedHS = new List<string>();
    /// <summary>
    /// List of HeadSets supporting audio modification.
    /// </summary>
    public List<String> m_hlstAMSupportedHS = new List<string>();

    public bool m_bEnableSENTAF = false;

    public String m_hStrDefaultHeadset;

    public bool m_boLogSPReportInCloud;

    public CAppPDSData()
    {
        m_hStrLanguage = "";
        m_hDefaultHS = new CHeadsetInfo();
        m_hlstPairedBTHeadsets = new List<CHeadsetInfo>();
        m_hlstStrVIDSupportedHS = new List<string>();
        m_hlstAMSupportedHS = new List<string>();
        m_hStrDefaultSPID = String.Empty;
        m_hStrDefaultHeadset = String.Empty;

        // This runs last in the constructor, so any value it assigns replaces the values set
        // above.
        assignDefaultValues();
    }

    /// <summary>
    /// After this runs, m_hDefaultHS and m_hlstPairedBTHeadsets are null. Any member that uses them
    /// after Dispose must check for null first.
    /// </summary>
    private void freeManagedMemory()
    {
        if (null != m_hStrLanguage)
        {
            m_hStrLanguage = null;
        }      
        if (null != m_hDefaultHS)
        {
            m_hDefaultHS.Dispose();
            m_hDefaultHS = null;
        }
        // Only the list reference is dropped here. The CHeadsetInfo items inside the list are not
        // disposed.
        if (null != m_hlstPairedBTHeadsets)
        {
            if (m_hlstPairedBTHeadsets is IDisposable)
            {
                (m_hlstPairedBTHeadsets as IDisposable).Dispose();
            }
            m_hlstPairedBTHeadsets = null;
        }
    } // End of freeManagedMemory method.

    /// <summary>
    /// The list is read by position: entry 0 is the background flag and entry 1 is the Bluetooth
    /// flag. Each entry is compared with a culture-sensitive, case-sensitive String.Compare. A null
    /// or empty list changes nothing.
    /// </summary>
    public void assignValuesAccordingToConfig(List<String> f_hlstHSUConfigs)
    {
        if (null == f_hlstHSUConfigs || 0 >= f_hlstHSUConfigs.Count)
        {
            return;
        }       

        if (0 == String.Compare(CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND, f_hlstHSUConfigs[0]))
        {   // Ok, HSUpdate is to run in background.
            m_boRunAppInBackground = true;
            // A background value forces launch at startup on. Any other value leaves
            // m_boAppLaunchAtStartup as it was.
            m_boAppLaunchAtStartup = true;// If HSUpdate is to run in background, it should also be registered so as to
            // run at system boot.
        }
        else
        {
            m_boRunAppInBackground = false;
        }

        // The list must have at least two entries. With only one, this index throws
        // ArgumentOutOfRangeException after the background flag has already been applied.
        if (0 == String.Compare(CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_ENABLED, f_hlstHSUConfigs[1]))
        {// Ok, Bluetooth support is to be enabled in HSUpdate.
            m_boBluetoothEnabled = true;
        }
        else
        {
            m_boBluetoothEnabled = false;
        }
    }
    /// <summary>
    /// Checks whether the given profile/headset is among the supported ones.
    /// </summary>
    /// <param name="f_hStrHSName"> Headset/Profile name.</param>
    /// <returns> True if given profile/headset is among supported ones.</returns>
    public bool isAudioSupportedDevice(string f_hStrHSName)
    {
        // The name matching ignores case, so "ABC" matches "abc". The loop always scans the whole
        // list, and duplicate entries give the same result as a single entry.
        bool boRetVal = false;

        foreach (string hStrHSName in m_hlstAMSupportedHS)
        {
            if (0 == String.Compare(hStrHSName, f_hStrHSName,true))
            {
                boRetVal = true;

            }
        }
        return boRetVal;
    } // End of isAudioSupportedDevice method.

    #region IDisposable Members

    protected virtual void Dispose(bool freeManagedResIfTrue)
    {
        if (freeManagedResIfTrue)
        {
           freeManagedMemory();
        }
    }

    /// <summary>
    /// Calling this method should close and release all resources pertaining
    /// to this object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);// Prevents the object from being enlisted in Finalization
    }

    #endregion
}


/// <summary>
/// getInstance returns one shared object for each process. The constructor is public, so code can
/// still create separate instances that the shared one does not see.
/// </summary>
public partial class CAppConfigData : IDisposable
{
    // To make all instances of this class this class as a singleton in the /HSUpdate.exe process. Not in the other processes.
    private static CAppConfigData m_shActiveInstance = null;

    #region Members

    public string m_hStrUpdateURL;
    public string m_hStrInstallnLang; 

    public bool m_boLaunchAppAtStartup;

    public bool m_boCallCtrlForMSOCOnly;
    public bool m_boEnableAutoUpdates;
    public bool m_boRunAppInBackground;

    /// <summary>
    /// The constructor does not create these lists, so they stay null until something assigns them.
    /// </summary>
    public List<String> m_hlstSupportedSoftphones;
    public List<String> m_hlstSupportedMediaPlayers;

    public bool m_boConfigSet;
    public bool m_boValuesRead;

    #endregion // Members
    #region constructor


    /// <summary>
    /// Constructor for CAppConfigData.
    /// </summary>
    public CAppConfigData()
    {
        m_hStrUpdateURL = string.Empty;
        m_hStrInstallnLang = string.Empty;
        m_boLaunchAppAtStartup = false;
        m_boCallCtrlForMSOCOnly = false;
        m_boEnableAutoUpdates = false;
        m_boRunAppInBackground = false;
        m_boConfigSet = false;
        m_boValuesRead = false;
    }

    /// <summary>
    /// Method to free the managed static instance to free resources when passing static class between form classes.
    /// </summary>
    private void freeManagedMemory()
    {
        if (null != m_hStrUpdateURL)
        {
            m_hStrUpdateURL = null;
        }
        if (null != m_hStrInstallnLang)
        {
            m_hStrInstallnLang = null;
        }
        if (null != m_hlstSupportedSoftphones)
        {
            if (m_hlstSupportedSoftphones is IDisposable)
            {
                (m_hlstSupportedSoftphones as IDisposable).Dispose();
            }
            m_hlstSupportedSoftphones = null;
        }
        if (null != m_hlstSupportedMediaPlayers)
        {
            if (m_hlstSupportedMediaPlayers is IDisposable)
            {
                (m_hlstSupportedMediaPlayers as IDisposable).Dispose();
            }
            m_hlstSupportedMediaPlayers = null;
        }
    } // end of freeManagedMemory method.
    /// <summary>
    /// This method is for accessing the static public instance, as the CAppConfigData class is singleton.
    /// </summary>
    public static CAppConfigData getInstance()
    {
        // The object is created lazily on the first call. Dispose does not clear
        // m_shActiveInstance, so later calls return the same object with its strings and lists set
        // to null.
        if (null == m_shActiveInstance)
        {
            m_shActiveInstance = new CAppConfigData();
        }
        return m_shActiveInstance;
    }

    #endregion // constructor

    #region IDisposable member

    /// <summary>
    /// Disposing the resources if boolean parameter is true, else not.
    /// </summary>
    /// <param name="freeManagedResIfTrue"> boolean type.</param>
    protected virtual void Dispose(bool freeManagedResIfTrue)
    {
        if (freeManagedResIfTrue)
        {
            freeManagedMemory();
        }
    }

    /// <summary>
    /// Calling this method should close and release all resources in this DLL.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);// Prevents the object from being enlisted in Finalization
    }

    #endregion
}
