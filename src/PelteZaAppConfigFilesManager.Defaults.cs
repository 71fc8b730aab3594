/*
 * Sets the PDS defaults from constant strings and reads the installer's XML options file into the
 * application configuration. readConfigFile loads the file, walks the children of the root element
 * and matches each by name to a known option, so unknown names are ignored and a repeated name
 * keeps its last value. List options are built by readItems from the element children of their
 * node. A missing file leaves every field as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ZaldaLin;
using ZalveLin;

public partial class CAppPDSData
{
    /// <summary>
    /// The settings of a new PDS file.
    /// </summary>
    private void assignDefaultValues()
    {
        m_hStrLanguage = CAppPDSDataStrings.DEFAULTSTRING_LANGUAGE;
        // Convert.ToBoolean accepts only "True" or "False" in any case, so any other default
        // string throws here.
        m_boAppLaunchAtStartup = Convert.ToBoolean(CAppPDSDataStrings.DEFAULTSTRING_STARTUP_OPTION);
        // The remaining flags come from comparing the default string with its enabled value; the
        // comparison is ordinal and case-sensitive.
        m_boBluetoothEnabled = (CAppPDSDataStrings.DEFAULTSTRING_BLUETOOTH_SUPPORT == CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_ENABLED);
        m_boAudioModeStatus = (CAppPDSDataStrings.DEFAULTSTRING_AUDIOMODE_SETTING == CAppPDSDataStrings.VALUESTRING_AUDIOMODE_ON_STRING);
        m_hStrDefaultHSType = CAppPDSDataStrings.DEFAULTSTRING_HEADSET_TYPE_STRING;
        m_hStrBTPassKey = CAppPDSDataStrings.VALUESTRING_BLUETOOTH_PASSKEY_STRING;
        // The default strings are seconds, as in the file; the headset manager takes milliseconds.
        m_lHSReconnectDurn = Convert.ToInt32(CAppPDSDataStrings.DEFAULTSTRING_HS_RECONNECT_TIME_STRING) * 1000;
        // Same scaling as the line above: a default of "10" would become 10000 ms.
        m_lBTStackInitTime = Convert.ToInt32(CAppPDSDataStrings.DEFAULTSTRING_BT_STACK_INIT_TIME_STRING) * 1000;
        m_boRunAppInBackground = (CAppPDSDataStrings.DEFAULTSTRING_HSU_RUNMODE_STRING == CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND);
        m_boNotifyUserOfUpdate = (CAppPDSDataStrings.DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING == CAppPDSDataStrings.VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING);
        // Taken as written, without the seconds-to-milliseconds scaling the two times above get.
        m_nUpdateDownloadTimeout = Convert.ToInt32(CAppPDSDataStrings.DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT);
        m_boPauseMedia = (CAppPDSDataStrings.DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE == CAppPDSDataStrings.VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE);
        m_boCallCtrlForMSOCOnly = (CAppPDSDataStrings.DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED == CAppPDSDataStrings.VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED);
        m_hStrShowMSOCCallCtrlMsg = CAppPDSDataStrings.DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE;
        m_hStrDefaultSPID = CHeadSetupStrings.Default_SP;
        m_hStrDefaultHeadset = CHeadSetupStrings.DEFAULT_HS_USB_PATH_NONE;
        // Not taken from a default string.
        m_boLogSPReportInCloud = true;
    }
}

public partial class CAppConfigData
{
    /// <summary>
    /// Reads the options the enterprise installer left (HeadSetupOptions.xml): update URL,
    /// language, start options, supported softphones and media players. Without the file the
    /// defaults stay.
    /// </summary>
    public void readConfigFile()
    {
        // Joined without a separator, so the configuration path has to end with one.
        string hStrFile = CCommonUtilities.getAppConfigurationFilePath() + CAppUpdateStrings.HSU_CONFIGURATION_FILE_NAME;
        if (false == File.Exists(hStrFile))
        {
            return;
        }
        try
        {
            XmlDocument hDocument = new XmlDocument();
            hDocument.Load(hStrFile);
            foreach (XmlNode hNode in hDocument.DocumentElement.ChildNodes)
            {
                string hStrText = hNode.InnerText.Trim();
                // Computed for every node but used only by the flag options: "YES" or "1" gives
                // true, while "on" or "0" gives false.
                bool boOn = (0 == string.Compare(hStrText, "true", true)) || ("1" == hStrText) || (0 == string.Compare(hStrText, "yes", true));
                if (hNode.Name == CFeatureStrings.FEATURE_STRING_UPDATE_URL)
                {
                    m_hStrUpdateURL = hStrText;
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_LANGUAGE)
                {
                    m_hStrInstallnLang = hStrText;
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_LAUNCH_AT_WINDOWS_START)
                {
                    m_boLaunchAppAtStartup = boOn;
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_DISABLE_CALL_CONTROL_AS_MSOC_INSTALLED)
                {
                    m_boCallCtrlForMSOCOnly = boOn;
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_ENABLE_AUTOMATIC_UPDATES)
                {
                    m_boEnableAutoUpdates = boOn;
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_RUN_AS_BACKGROUND_PROCESS)
                {
                    m_boRunAppInBackground = boOn;
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_SUPPORTED_SOFTPHONES)
                {
                    // Replaces any earlier list rather than adding to it.
                    m_hlstSupportedSoftphones = readItems(hNode);
                }
                else if (hNode.Name == CFeatureStrings.FEATURE_STRING_SUPPORTED_MEDIA_PLAYERS)
                {
                    m_hlstSupportedMediaPlayers = readItems(hNode);
                }
            }
            // Both flags are set only after every node has been read without an exception.
            m_boConfigSet = true;
            m_boValuesRead = true;
        }
        catch (Exception)
        {
            // m_boConfigSet is not cleared here, and fields assigned before the failure keep their
            // new values.
            m_boValuesRead = false;
        }
    }

    private static List<string> readItems(XmlNode f_hNode)
    {
        List<string> hlstItems = new List<string>();
        foreach (XmlNode hChild in f_hNode.ChildNodes)
        {
            // Comments and bare text between items are skipped; an empty item element still adds
            // an empty string.
            if (hChild is XmlElement)
            {
                hlstItems.Add(hChild.InnerText.Trim());
            }
        }
        return hlstItems;
    }
}
