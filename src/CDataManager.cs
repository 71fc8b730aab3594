/*
 * Rebuilds the XML configuration file from the shared in-memory data object, and supplies a lazily
 * created single instance, message logging and disposal. The public rewrite entry calls
 * createDefaultXmlFile, which first reads a packed run-mode string from the registry through
 * getHSUConfiguration. It applies that string to the data object only when both flags in it are
 * recognised. It then writes every element in a fixed order, adding any missing headset model
 * names to the shared list before writing that list. checkIfAllValuesRead separately tests a list
 * of upper-cased tag names against a required set. m_hPDSData and m_hStrFilePath must be set
 * before a rewrite, because createDefaultXmlFile uses both without checking them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ZaldaLin;
using RenneNex;
using RalteRia;

/* 
 * Class to handle the configuration.xml file
 * Handles reading from and writing to the configuration.xml file
 */
internal partial class CDataManager:IDisposable
{
    /* constant information */
    public CLogManager m_hLogManager;

    /* information from configuration file */
    public CAppPDSData m_hPDSData;
    /// <summary>
    /// Released together with m_hPDSData by releaseResources; nothing else in this class reads it.
    /// </summary>
    public CAppConfigData m_hAppConfigData;

    /* instance variable */
    private static CDataManager  m_hActiveInstance;
    /// <summary>
    /// Target path for XmlTextWriter; a rewrite creates the file there or replaces its whole
    /// content.
    /// </summary>
    private string m_hStrFilePath;
    private bool m_boValuesRead;

    /* private helper methods */
    private void releaseResources()
    {
        // Each data object is disposed and then set to null, so a second call skips anything
        // already released.
        if (null != m_hPDSData)
        {
            m_hPDSData.Dispose();
            m_hPDSData = null;
        }

        if (null != m_hAppConfigData)
        {
            m_hAppConfigData.Dispose();
            m_hAppConfigData = null;
        }
    }

    /// <summary>
    /// The first call creates the instance, and later calls return that same object, so every
    /// caller shares its data and file path.
    /// </summary>
    public static CDataManager getInstance()
    {
        if (null == m_hActiveInstance)
        {
            m_hActiveInstance = new CDataManager();
        }

        return m_hActiveInstance;
    }

    /// <summary>
    /// The whole file is regenerated here, not just the headset section, so every other element is
    /// rewritten from current data or defaults too.
    /// </summary>
    public void updateBTHeadsetsInPDS()
    {
        createDefaultXmlFile();
    }

    public void logMessage(string f_hStrSourceDetails, string f_hMessage)
    {
        string hLogMessage = null;

        // Without a log manager, messages are dropped silently instead of raising an error.
        if (null == m_hLogManager)
        {
            return;
        }

        // The source and message are joined by one space, for example
        // "CDataManager::getHSUConfiguration Registry read failed.".
        hLogMessage = string.Format("{0} {1}", f_hStrSourceDetails, f_hMessage);
        m_hLogManager.writeLog(LogTypes.eLogInfo, hLogMessage);

    }

    private void createDefaultXmlFile()
    {
        XmlTextWriter hWriter = null;

        // Local alias of m_hPDSData; below, the code uses both names for the same object, so a
        // change made through either one is what gets written.
        CAppPDSData hPDSData = m_hPDSData;
        string hStrPeltezaVersion = null;
        string hStrXMLTag = null;
        CHeadsetInfo hHsInfo = null;

        // Opening the writer creates the file at once, before any data is written.
        hWriter = new XmlTextWriter(m_hStrFilePath, System.Text.Encoding.UTF8);
        {
            // Registry values are applied only when exactly two entries come back, meaning both
            // the background flag and the Bluetooth flag were recognised. A null result from a
            // failed read, or a partial list, leaves the data object as it was.
            List<string> hHSUConfigurations = getHSUConfiguration();
            if (null != hHSUConfigurations)
            {
                if (2 == hHSUConfigurations.Count)
                {
                    hPDSData.assignValuesAccordingToConfig(hHSUConfigurations);
                }
            }
            using (hHSUConfigurations as IDisposable) { };

            hWriter.WriteStartDocument();
            hWriter.Formatting = Formatting.Indented;
            hWriter.Indentation = 4;

            // Root element; every element written after this is its child until the
            // WriteEndElement just before the writer is closed.
            hWriter.WriteStartElement(ZaldaLin.CAppPDSDataStrings.XMLTAG_PELTEZA_ROOT_NODE);

            // This flag is written as one of two constant strings, while the startup option below
            // goes through Convert.ToString(bool) and becomes "True" or "False".
            if (hPDSData.m_boRunAppInBackground)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_HSU_RUN_MODE, ZaldaLin.CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND);
            }
            else
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_HSU_RUN_MODE, ZaldaLin.CAppPDSDataStrings.VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND);
            }

            if (hPDSData.m_boEnableAutoUpdates)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_ENABLE_AUTO_UPDATES, ZaldaLin.CAppPDSDataStrings.VALUESTRING_ENABLE_AUTO_UPDATES);
            }
            else
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_ENABLE_AUTO_UPDATES, ZaldaLin.CAppPDSDataStrings.VALUESTRING_DONT_ENABLE_AUTO_UPDATES);
            }

            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_START_UP_OPTION, Convert.ToString(hPDSData.m_boAppLaunchAtStartup));
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_LANGUAGE_USED, hPDSData.m_hStrLanguage);

            // The Bluetooth flag is tested again for the default headset type further down.
            if (m_hPDSData.m_boBluetoothEnabled)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_BLUETOOTH_SUPPORTED, ZaldaLin.CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_ENABLED);
            }
            else
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_BLUETOOTH_SUPPORTED, ZaldaLin.CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_DISABLED);
            }

            // Reconnect time, stack init time and passkey come from constants, not from the data
            // object, so each rewrite resets them to these defaults.
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_HS_RECONNECT_TIME, ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_HS_RECONNECT_TIME_STRING);
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_BT_STACK_INIT_TIME, ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_BT_STACK_INIT_TIME_STRING);
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_BLUETOOTH_PASSKEY, Convert.ToString (ZaldaLin.CAppPDSDataStrings.VALUESTRING_BLUETOOTH_PASSKEY_STRING));
            // The enum is written as its numeric value, so reading it back requires parsing an
            // integer.
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_BT_HOST, Convert.ToString((int)m_hPDSData.m_eBTStackUsed));

            if (hPDSData.m_boAudioModeStatus)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING, ZaldaLin.CAppPDSDataStrings.VALUESTRING_AUDIOMODE_ON_STRING);
            }
            else
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING, ZaldaLin.CAppPDSDataStrings.VALUESTRING_AUDIOMODE_OFF_STRING);
            }

            if (m_hPDSData.m_boBluetoothEnabled)
            {
                // The stored headset type is written only when Bluetooth is enabled; otherwise the
                // USB constant replaces it whatever the stored value is.
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_DEFAULT_HEADSET_TYPE, hPDSData.m_hStrDefaultHSType);
            }
            else
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_DEFAULT_HEADSET_TYPE, Convert.ToString(ZaldaLin.CAppPDSDataStrings.VALUESTRING_DEFAULT_HEADSET_USB));
            }

            if (hPDSData.m_boNotifyUserOfUpdate)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE, ZaldaLin.CAppPDSDataStrings.VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING);
            }
            else
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE, ZaldaLin.CAppPDSDataStrings.VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING);
            }

            // Update duration and, two lines below, the status refresh timer are fixed numbers, 30
            // and 300000. The other entries in this group are constant defaults, so none of these
            // reflect the data object.
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_UPDATE_DURATION, Convert.ToString(30));
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_UPDATE_DOWNLOAD_TIMEOUT, Convert.ToString(ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT));
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE, ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE);
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_MSOCSTATUSREFRESH_TIMER_CONFIG, Convert.ToString(300000));
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY, ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED);
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE, ZaldaLin.CAppPDSDataStrings.DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE);

            hWriter.WriteStartElement(ZaldaLin.CAppPDSDataStrings.XMLTAG_SUPPORTED_HS_VID);
            // The count attribute is taken from the same list the loop walks, so it always equals
            // the number of sub nodes written.
            hWriter.WriteAttributeString(ZaldaLin.CAppPDSDataStrings.XML_ATTRIBUTE_HS_VID_COUNT, Convert.ToString(m_hPDSData.m_hlstStrVIDSupportedHS.Count));
            foreach (string hSupportedVID in m_hPDSData.m_hlstStrVIDSupportedHS)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_HS_VID_SUB_NODE, hSupportedVID);
            }
            hWriter.WriteEndElement();

            // A negative result from isHeadsetModelInList means the model is absent. Each missing
            // model is appended to the shared list itself, so the addition outlives this call and
            // a later rewrite finds it and does not add it twice.
            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_USB9))
            {
                // DWO-USB9 headset has to be written
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_USB9);
            }

            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_DWO_DECT))
            {
                // DWO-DECT headset has to be written
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_DWO_DECT);
            }

            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_DWO_DECT_LYNC))
            {
                // DWO-DECT LYNC headset has to be written
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_DWO_DECT_LYNC);
            }

            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_SD))
            {
                // USBH-HD600-D headset has to be written
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_SD);
            }

            // Same check as above for the D10 model name, followed by the same check for its LYNC
            // variant.
            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_D10))
            {
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_D10);
            }

            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_D10_LYNC))
            {
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_D10_LYNC);
            }

            if (0 > CCommonUtilities.isHeadsetModelInList(m_hPDSData.m_hlstAMSupportedHS, ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_SD_LYNC))
            {
                // USBH-HD600-LYNC-D has to be written
                m_hPDSData.m_hlstAMSupportedHS.Add(ZaldaLin.CAppPDSDataStrings.VALUESTRING_HS_NAME_SD_LYNC);
            }

            hWriter.WriteStartElement(ZaldaLin.CAppPDSDataStrings.XMLTAG_AUDIO_MODE_SUPPORTED_HS);
            // This count is taken after the appends above, so it includes any model names added
            // during this call.
            hWriter.WriteAttributeString(ZaldaLin.CAppPDSDataStrings.XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT, Convert.ToString(m_hPDSData.m_hlstAMSupportedHS.Count));
            foreach (string hSupportedHeadset in m_hPDSData.m_hlstAMSupportedHS)
            {
                hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME, hSupportedHeadset);
            }
            hWriter.WriteEndElement();

            // Wraps the serialized default headset in the last-headset element;
            // serializeHSInformation writes its child nodes inside this element.
            hWriter.WriteStartElement(ZaldaLin.CAppPDSDataStrings.XMLTAG_LAST_HEADSET);

            CCommonUtilities.serializeHSInformation(hWriter, hPDSData.m_hDefaultHS);
            
            hWriter.WriteEndElement();
            // Default SP id and USB path are written as constants, so each rewrite clears any
            // stored USB path.
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_DEFAULT_SP_ID, CHeadSetupStrings.Default_SP);
            hWriter.WriteElementString(CAppPDSDataStrings.XMLTAG_DEFAULT_HS_USB_PATH, CHeadSetupStrings.DEFAULT_HS_USB_PATH_NONE);

            // add version information
            hStrPeltezaVersion = string.Empty;

            // read from registry
            CCommonUtilities.getValueFromRegistry(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH, "CurrentVersion", ref hStrPeltezaVersion);

            // write default in config
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_PELTEZA_VERSION, hStrPeltezaVersion);
            // Written as the fixed text "1.0"; the preceding element holds whatever the registry
            // lookup left in the string, which starts out empty.
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_EU_VERSION, "1.0");

            // put paired BT headsets count and nodes
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_PAIRED_HEADSET_COUNT, Convert.ToString(m_hPDSData.m_hlstPairedBTHeadsets.Count));
            // The count element written just before this comes from the same list, so it matches
            // the number of child nodes.
            hWriter.WriteStartElement(ZaldaLin.CAppPDSDataStrings.XMLTAG_PAIRED_HEADSETS_LIST);

            hStrXMLTag = "";
            for (int nCounter = 0; nCounter < m_hPDSData.m_hlstPairedBTHeadsets.Count; nCounter++)
            {
                hHsInfo = m_hPDSData.m_hlstPairedBTHeadsets[nCounter];
                // Tags get a one-based, two-digit suffix: the first headset is the prefix plus
                // "01", the tenth the prefix plus "10". A hundredth headset would get three
                // digits, "100".
                hStrXMLTag = string.Format("{0}{1}", ZaldaLin.CAppPDSDataStrings.XMLTAG_PAIRED_HS_STRING, string.Format("{0:D2}", (nCounter + 1)));
                hWriter.WriteStartElement(hStrXMLTag);
                CCommonUtilities.serializeHSInformation(hWriter, hHsInfo);
                hWriter.WriteEndElement();
            }

            // Closes the paired-headsets list; the next WriteEndElement after the log report
            // element closes the root.
            hWriter.WriteEndElement();
            hWriter.WriteElementString(ZaldaLin.CAppPDSDataStrings.XMLTAG_LOGSPREPORT_INCLOUD, ZaldaLin.CAppPDSDataStrings.VALUESTRING_LOGSPREPORT_INCLOUD_ENABLED);
            hWriter.WriteEndElement();
        }
        // Close flushes the buffered XML to the file and releases it.
        hWriter.Close();
    }

    /// <summary>
    /// Returns a list with up to two recognised two-character flags, background mode first and then
    /// Bluetooth support. The list is empty when the registry string is not exactly six characters
    /// long, and null when the registry read fails or any exception is thrown.
    /// </summary>
    private List<string> getHSUConfiguration()
    {

        string hStrHSURunMode;
        string hStrBTSupport;
        string hStrHSUInBkGnd;
        string hStrFirstTimeTasksPerformed;
        List<string> hlstHSUConfigs = null;

        hStrHSURunMode = null;
        hStrFirstTimeTasksPerformed = null;
        hStrHSUInBkGnd = null;
        hStrBTSupport = null;

        try
        {
            hlstHSUConfigs = new List<string>();
            hStrHSURunMode = "";
            if (!CCommonUtilities.getValueFromRegistry(ZaldaLin.CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH, ZaldaLin.CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY, ref hStrHSURunMode))
            {
                // A failed read is turned into an exception so the catch block below logs it and
                // returns null. The exception message is whatever the run-mode string holds at
                // that point.
                throw new Exception(hStrHSURunMode);
            }
            // The string is treated as three two-character fields: for a value "AABBCC",
            // characters 0–1 give "AA" (background), 2–3 give "BB" (Bluetooth) and 4–5 give "CC".
            if (6 == hStrHSURunMode.Length)
            {
                // read values from the string
                hStrHSUInBkGnd = hStrHSURunMode.Substring(0, 2);
                // An unrecognised value is skipped rather than reported, which leaves the list
                // short of two entries so the caller does not apply it.
                if ((string.Compare(hStrHSUInBkGnd, ZaldaLin.CAppPDSDataStrings.VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND) == 0) ||
                    (string.Compare(hStrHSUInBkGnd, ZaldaLin.CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND) == 0))
                {
                    hlstHSUConfigs.Add(hStrHSUInBkGnd);
                }

                hStrBTSupport = hStrHSURunMode.Substring(2, 2);
                // Only the two Bluetooth constants are accepted; anything else leaves this flag
                // out of the list.
                if ((string.Compare(hStrBTSupport, ZaldaLin.CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_DISABLED) == 0) ||
                    (string.Compare(hStrBTSupport, ZaldaLin.CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_ENABLED) == 0))
                {
                    hlstHSUConfigs.Add(hStrBTSupport);
                }

                hStrFirstTimeTasksPerformed = hStrHSURunMode.Substring(4, 2);
            }
        }
        catch (Exception hExcep)
        {
            // Both the fixed text and the exception message are logged; these lines are lost if no
            // log manager is set.
            logMessage("CDataManager::getHSUConfiguration", "Registry read failed.");
            logMessage("CDataManager::getHSUConfiguration", "Exception: " + hExcep.Message);

            return null;
        }
        return hlstHSUConfigs;
    }

    /// <summary>
    /// The tag is upper-cased before the search, so the list must hold upper-case entries for a
    /// match. A null list or an empty tag returns false instead of throwing.
    /// </summary>
    private bool checkIfValueRead(List<string> f_hlstValuesRead, string f_hStrXMLTag)
    {
        bool boValueFound = false;
        if ((null == f_hlstValuesRead) || (string.IsNullOrEmpty(f_hStrXMLTag)))
        {
            return false;
        }

        // List.IndexOf uses the default string equality, which is exact and case-sensitive, so
        // only the upper-casing makes the match case-insensitive.
        int iIndex = f_hlstValuesRead.IndexOf(f_hStrXMLTag.ToUpper());
        if (iIndex >= 0)
        {
            boValueFound = true;
        }

        return boValueFound;
    }

    /// <summary>
    /// Returns true only if every required tag name is in the list; the &amp;&amp; chain stops at
    /// the first missing tag. Some written elements are not required, including the auto-update
    /// flag, default SP id, USB path and both version elements.
    /// </summary>
    private bool checkIfAllValuesRead(List<string> f_hlstValuesRead)
    {
        bool bAllValuesRead = false;

        if (checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_START_UP_OPTION) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_HSU_RUN_MODE) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_LANGUAGE_USED) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_LAST_HEADSET) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_BT_HOST) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_DEFAULT_HEADSET_TYPE) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_BLUETOOTH_SUPPORTED) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_BLUETOOTH_PASSKEY) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_HS_RECONNECT_TIME) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_BT_STACK_INIT_TIME) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_UPDATE_DOWNLOAD_TIMEOUT) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_UPDATE_DURATION) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_PAIRED_HEADSET_COUNT) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_MSOCSTATUSREFRESH_TIMER_CONFIG) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_PAIRED_HEADSETS_LIST) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_SUPPORTED_HS_VID) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_AUDIO_MODE_SUPPORTED_HS) &&
            checkIfValueRead(f_hlstValuesRead, ZaldaLin.CAppPDSDataStrings.XMLTAG_LOGSPREPORT_INCLOUD))
        {
            bAllValuesRead = true;
        }

        return bAllValuesRead;
    }

    /// <summary>
    /// Releases the data objects and suppresses finalization, following the standard dispose
    /// pattern.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the disposing path releases the data objects; a call with false does nothing.
    /// </summary>
    protected virtual void Dispose(bool f_boDisposing)
    {
        if (f_boDisposing)
        {
            releaseResources();
        }
    }
}
