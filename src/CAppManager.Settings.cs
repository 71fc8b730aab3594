using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using ZaldaLin;
using RenneNex;

/// <summary>
/// The settings the main window applies, and the change of the default headset.
/// </summary>
internal partial class CAppManager
{
    /// <summary>
    /// Applies the settings changed on the main window: language, default headset, launch at
    /// startup (the Run key), notification of new software and call control for MSOC only. Each
    /// is kept in the PDS file; the window then shows the settings held.
    /// </summary>
    public void applyUIChanges(IDictionary<string, object> f_hidUIChanges, bool f_boNotResumingFromStandby)
    {
        object l_hValue = null;
        writeToLog("CAppManager::applyUIChanges", "Start");
        if (null == f_hidUIChanges)
        {
            return;
        }
        if (f_hidUIChanges.TryGetValue(CAppPDSDataStrings.XMLTAG_LANGUAGE_USED, out l_hValue))
        {
            informLanguageChanged((string)l_hValue);
        }
        if (f_hidUIChanges.TryGetValue(CAppPDSDataStrings.XMLTAG_START_UP_OPTION, out l_hValue))
        {
            m_hPDSData.m_boAppLaunchAtStartup = (bool)l_hValue;
            CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_START_UP_OPTION, m_hPDSData.m_boAppLaunchAtStartup);
            setLaunchAtStartup(m_hPDSData.m_boAppLaunchAtStartup);
        }
        if (f_hidUIChanges.TryGetValue(CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE, out l_hValue))
        {
            m_hPDSData.m_boNotifyUserOfUpdate = (bool)l_hValue;
            CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE, m_hPDSData.m_boNotifyUserOfUpdate);
        }
        if (f_hidUIChanges.TryGetValue(CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY, out l_hValue))
        {
            m_hPDSData.m_boCallCtrlForMSOCOnly = (bool)l_hValue;
            CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY, m_hPDSData.m_boCallCtrlForMSOCOnly);
            m_boCallCtrlStateChanged = true;
        }
        if (f_hidUIChanges.TryGetValue(CAppPDSDataStrings.XMLTAG_LAST_HEADSET, out l_hValue) && (null != l_hValue))
        {
            makeThisHeadsetDefault((CHeadsetInfo)l_hValue);
        }
        if (f_boNotResumingFromStandby)
        {
            refreshSettingsOnUI();
        }
        writeToLog("CAppManager::applyUIChanges", "End");
    }

    /// <summary>
    /// Makes the headset the PDS names as default the headset in use.
    /// </summary>
    public void changeDefaultHeadset()
    {
        writeToLog("CAppManager::changeDefaultHeadset", "Start");
        if ((null != m_hRetrievedHSFromPDS) && CCommonUtilities.isValidHeadset(m_hRetrievedHSFromPDS))
        {
            CHeadsetInfo l_hHeadset = CCommonUtilities.getHeadsetOfThisDevicePath(m_hlstHSList, m_hRetrievedHSFromPDS.m_hStrUSBHSPath);
            makeThisHeadsetDefault((null != l_hHeadset) ? l_hHeadset : m_hRetrievedHSFromPDS);
            refreshSettingsOnUI();
        }
        writeToLog("CAppManager::changeDefaultHeadset", "End");
    }

    /// <summary>
    /// Connects the headset as the default one and keeps it in the PDS file.
    /// </summary>
    private void makeThisHeadsetDefault(CHeadsetInfo f_hHeadset)
    {
        writeToLog("CAppManager::makeThisHeadsetDefault", f_hHeadset.m_hStrHSName);
        m_hHSManager.connectHeadset(f_hHeadset, true);
        m_hDefaultHeadset = f_hHeadset;
        if (f_hHeadset.m_boIsUsb || f_hHeadset.m_boIsConnected)
        {
            m_boHSConnected = true;
            m_hHSManager.setHeadsetStatus(1);
        }
        m_hPDSData.m_hDefaultHS = f_hHeadset;
        m_hPDSData.m_hStrDefaultHSType = f_hHeadset.m_boIsUsb ? CAppPDSDataStrings.VALUESTRING_DEFAULT_HEADSET_USB : CAppPDSDataStrings.VALUESTRING_DEFAULT_HEADSET_BLUETOOTH;
        CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_DEFAULT_HEADSET_TYPE, m_hPDSData.m_hStrDefaultHSType);
        CDataManager.getInstance().write(CAppPDSDataStrings.XMLTAG_LAST_HEADSET, f_hHeadset);
    }

    /// <summary>
    /// Adds the application to the current user's Run key, or removes it.
    /// </summary>
    private void setLaunchAtStartup(bool f_boLaunchAtStartup)
    {
        try
        {
            using (RegistryKey l_hRunKey = Registry.CurrentUser.CreateSubKey(m_hStrRegPath))
            {
                if (f_boLaunchAtStartup)
                {
                    l_hRunKey.SetValue(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY, Application.ExecutablePath);
                }
                else
                {
                    l_hRunKey.DeleteValue(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY, false);
                }
            }
        }
        catch (Exception l_hException)
        {
            writeToLog("CAppManager::setLaunchAtStartup", l_hException.Message);
        }
    }
}
