using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using ZaldaLin;
using DorlaVel;
using PelteZaHSDefines;
using PelteZaImplementationLayer;
using RalteRia;

/// <summary>
/// Start and end of the application: the objects it creates after the PDS, the work left for
/// after the main window is up, the installed softphones and their versions, and the release.
/// </summary>
internal partial class CAppManager
{
    /// <summary>
    /// Creates the call list and the window that talks to the softphone SDK; applies the language read from the PDS.
    /// </summary>
    private void initializeOtherObjects()
    {
        writeToLog("CAppManager::initializeOtherObjects", "Start");
        m_hlstCallList = new CCallCollection();
        // The UI manager was made with English before the PDS was read: the windows and dialogs take the kept language.
        getUIManager().makeChangesForThisLanguage(m_hPDSData.m_hStrLanguage);
        m_hSDKWMsgListener = CSDKWMsgListener.getInstance(this, m_hLogManager);
        writeToLog("CAppManager::initializeOtherObjects", "End");
    }

    /// <summary>
    /// Runs when the main window has loaded: the launch is timed from here and the SDK is told
    /// that the application has started.
    /// </summary>
    private void initializeVariablesAfterStart()
    {
        writeToLog("CAppManager::initializeVariablesAfterStart", "Start");
        m_hTimeWhenHSULaunched = DateTime.Now;
        if (null != m_hSDKWMsgListener)
        {
            m_hSDKWMsgListener.informHSUStarted();
        }
        useHeadsetFoundAtStart();
        writeToLog("CAppManager::initializeVariablesAfterStart", "End");
    }

    /// <summary>
    /// Calls a softphone adapter's function by name: "isSupportedSoftphone", "getMuteStatus",
    /// "offHook", "onHook", "connect", "disconnect". 1 for true, 0 for false or no adapter.
    /// </summary>
    private int CallSFAdapterAPI(string f_hStrSFID, HSEvents f_eHSEvent, string f_hStrAPIName)
    {
        SFAdapterInterface.ISFInterface l_hSFInterface = __GetSFInstance().getSFInstance(f_hStrSFID);
        bool l_boResult = false;
        writeToLog("CAppManager::CallSFAdapterAPI", f_hStrSFID + " " + f_hStrAPIName + " " + f_eHSEvent);
        if (null == l_hSFInterface)
        {
            return 0;
        }
        switch (f_hStrAPIName)
        {
            case "isSupportedSoftphone": l_boResult = l_hSFInterface.isSupportedSoftphone(); break;
            case "getMuteStatus": l_boResult = l_hSFInterface.getMuteStatus(); break;
            case "offHook": l_boResult = l_hSFInterface.offHook(); break;
            case "onHook": l_boResult = l_hSFInterface.onHook(); break;
            case "connect": l_boResult = l_hSFInterface.connect(); break;
            case "disconnect": l_boResult = l_hSFInterface.disconnect(); break;
        }
        return l_boResult ? 1 : 0;
    }

    private int CallSFAdapterGetVendorID(string f_hStrSFID)
    {
        SFAdapterInterface.ISFInterface l_hSFInterface = __GetSFInstance().getSFInstance(f_hStrSFID);
        return (null == l_hSFInterface) ? 0 : l_hSFInterface.getVendorSoftphoneID();
    }

    /// <summary>
    /// Headset events for the Swyx softphone go to its native adapter, which the native side of
    /// the application loads with SwyxAdapter.dll; without it there is none to tell.
    /// </summary>
    private void informSwyxOfHSEvent(HSEvents f_eHSEvent)
    {
        writeToLog("CAppManager::informSwyxOfHSEvent", f_eHSEvent.ToString());
    }

    private string getLocalMachineGUID()
    {
        string l_hStrGUID = string.Empty;
        if (!CCommonUtilities.getValueFromRegistry(CSoftPhoneStrings.GUID_REGISTRY_KEY, CSoftPhoneStrings.GUID_REGISTRY_KEY_NAME, ref l_hStrGUID))
        {
            l_hStrGUID = string.Empty;
        }
        return l_hStrGUID ?? string.Empty;
    }

    private string getOSVersion()
    {
        string l_hStrOSName = string.Empty;
        if (!CCommonUtilities.getValueFromRegistry(CSoftPhoneStrings.OS_VERSION_REGISTRY_KEY, "ProductName", ref l_hStrOSName) || string.IsNullOrEmpty(l_hStrOSName))
        {
            l_hStrOSName = Environment.OSVersion.ToString();
        }
        return l_hStrOSName;
    }

    /// <summary>
    /// Brings the installed softphones into the lists the window shows: one entry per installed
    /// softphone, and the installed flag and name of each softphone of the priority list. The names
    /// come from the ids: the caller's name list is sorted apart from its id list.
    /// </summary>
    private void updateInstalledSFList(List<string> f_hlstInstalledSFNames)
    {
        string l_hStrLanguage = m_hPDSData.m_hStrLanguage;
        List<CSoftphoneInfo> l_hlstInfo = new List<CSoftphoneInfo>();
        for (int nIndex = 0; nIndex < m_hlstInstalledSoftphoneIdsList.Count; nIndex++)
        {
            string l_hStrSFID = m_hlstInstalledSoftphoneIdsList[nIndex];
            string l_hStrName = CCommonUtilities.getSupportedSFName(l_hStrSFID, l_hStrLanguage);
            // The names are sorted apart from the ids (LyncSFBGetRunningStatus), so an id's name is not at its index.
            if (string.IsNullOrEmpty(l_hStrName))
            {
                l_hStrName = CCommonUtilities.getInstalledSFDisplayName(l_hStrSFID);
            }
            CSoftphoneInfo l_hSFInfo = new CSoftphoneInfo(l_hStrSFID);
            l_hSFInfo.setSoftphoneDetails(l_hStrName, CCommonUtilities.getSupportedSoftphoneImagePath(l_hStrSFID, l_hStrLanguage));
            l_hlstInfo.Add(l_hSFInfo);
        }
        Monitor.Enter(m_hlstInstalledSoftphonesInfoList);
        m_hlstInstalledSoftphonesInfoList.Clear();
        m_hlstInstalledSoftphonesInfoList.AddRange(l_hlstInfo);
        Monitor.Exit(m_hlstInstalledSoftphonesInfoList);

        foreach (CSoftphoneDetails l_hSFDetails in m_hlstSoftphoneDetails)
        {
            CSoftphoneInfo l_hInstalled = l_hlstInfo.Find(hInfo => hInfo.m_hStrSFID == l_hSFDetails.m_hStrSoftphoneID);
            l_hSFDetails.m_hboIsInstalled = (null != l_hInstalled);
            l_hSFDetails.m_hboIsSupportedSP = true;
            l_hSFDetails.m_hStrSoftphoneName = (null != l_hInstalled) ? l_hInstalled.m_hStrSFName : string.Empty;
            l_hSFDetails.m_hStrSFIconPath = (null != l_hInstalled) ? l_hInstalled.m_hStrSFIconPath : string.Empty;
        }
    }

    private void readSPVersionFrom32BitWindows(List<CSoftphoneDetails> f_hlstSoftphoneDetails)
    {
        readSPVersionFromUninstallKey(CSoftPhoneStrings.SP_VERSION_REGISTRY_KEY, f_hlstSoftphoneDetails);
    }

    private void readSPVersionFrom64BitWindows(List<CSoftphoneDetails> f_hlstSoftphoneDetails)
    {
        readSPVersionFromUninstallKey(CSoftPhoneStrings.SP_VERSION_REGISTRY_KEY.Replace("SOFTWARE\\", "SOFTWARE\\WOW6432Node\\"), f_hlstSoftphoneDetails);
    }

    /// <summary>
    /// The version of each installed softphone, from the uninstall entry whose display name is
    /// the softphone's registry name.
    /// </summary>
    private void readSPVersionFromUninstallKey(string f_hStrUninstallKey, List<CSoftphoneDetails> f_hlstSoftphoneDetails)
    {
        using (RegistryKey l_hUninstall = Registry.LocalMachine.OpenSubKey(f_hStrUninstallKey))
        {
            if (null == l_hUninstall)
            {
                return;
            }
            foreach (string l_hStrSubKey in l_hUninstall.GetSubKeyNames())
            {
                using (RegistryKey l_hEntry = l_hUninstall.OpenSubKey(l_hStrSubKey))
                {
                    string l_hStrName = (null == l_hEntry) ? null : l_hEntry.GetValue("DisplayName") as string;
                    if (string.IsNullOrEmpty(l_hStrName))
                    {
                        continue;
                    }
                    foreach (CSoftphoneDetails l_hSP in f_hlstSoftphoneDetails)
                    {
                        if (!string.IsNullOrEmpty(l_hSP.m_hStrSoftphoneRegKeyName) && l_hStrName.StartsWith(l_hSP.m_hStrSoftphoneRegKeyName))
                        {
                            l_hSP.m_hStrSoftphoneVersion = Convert.ToString(l_hEntry.GetValue("DisplayVersion"));
                            m_hDictInstalledSPNameWithVersion[l_hSP.m_hStrSoftphoneName ?? l_hStrName] = l_hSP.m_hStrSoftphoneVersion;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stops the timers and the cloud thread, tells the SDK the application is exiting and
    /// releases the softphone adapters and the SDK window.
    /// </summary>
    private void releaseAppManager()
    {
        writeToLog("CAppManager::releaseAppManager", "Start");
        m_boAlive = false;
        foreach (System.Threading.Timer l_hTimer in new System.Threading.Timer[] { m_hRefresh_SPInstallAndLoginStatusTimer, m_hIncomingTimer, m_hUnholdTimer, m_hCloudLogTimer })
        {
            if (null != l_hTimer)
            {
                l_hTimer.Dispose();
            }
        }
        if (null != m_hSDKWMsgListener)
        {
            m_hSDKWMsgListener.informSDKExitingHSU();
            m_hSDKWMsgListener.freeResources();
            m_hSDKWMsgListener = null;
        }
        __GetSFInstance().Dispose();
        if (null != m_hHSManager)
        {
            m_hHSManager.Dispose();
        }
        m_hActiveInstance = null;
        writeToLog("CAppManager::releaseAppManager", "End");
    }
}
