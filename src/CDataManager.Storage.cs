/*
 * Loads the PDS settings file into the in-memory settings object and writes single settings back
 * to it. The constructor sets the file path and then calls read. read passes each element under
 * the root to readValue and records its tag name; if not every expected value was found, the
 * folder is created and the file is rewritten from the settings held. Every write overload goes
 * through writeNode, which loads the file, finds or appends the element, changes it, saves it and
 * feeds that element back through readValue. Memory and disk therefore agree after each write that
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ZaldaLin;
using RenneNex;
using RalteRia;

/// <summary>
/// Reading the PDS file into the settings held in memory, and writing single settings back.
/// </summary>
internal partial class CDataManager
{
    /// <summary>
    /// read runs last because it needs the path, the settings object and the logger set by the
    /// lines above it.
    /// </summary>
    private CDataManager()
    {
        m_hLogManager = new CLogManager("CDataManager");
        m_hPDSData = new CAppPDSData();
        m_hAppConfigData = CAppConfigData.getInstance();
        // The path is built with a backslash separator, so it has Windows form.
        m_hStrFilePath = CCommonUtilities.getConfigurablesFolder() + "\\" + CAppPDSDataStrings.PDSFILENAME;
        read();
    }

    /// <summary>
    /// Reads every setting of the PDS file. A missing, unreadable or incomplete file is written
    /// anew from the settings held, which are the defaults on the first start.
    /// </summary>
    public void read()
    {
        // Each element's tag is recorded, upper-cased, whether or not readValue recognised or
        // parsed its value.
        List<string> hlstValuesRead = new List<string>();
        try
        {
            if (File.Exists(m_hStrFilePath))
            {
                XmlDocument hDocument = new XmlDocument();
                // Malformed XML throws here; elements already read keep their values, and the
                // shorter tag list leads to the file being rewritten.
                hDocument.Load(m_hStrFilePath);
                foreach (XmlNode hNode in hDocument.DocumentElement.ChildNodes)
                {
                    // Comments, whitespace and other non-element nodes are neither read nor
                    // counted.
                    if (hNode is XmlElement)
                    {
                        readValue(hNode);
                        hlstValuesRead.Add(hNode.Name.ToUpper());
                    }
                }
            }
        }
        catch (Exception hExcep)
        {
            logMessage("CDataManager::read", "Exception: " + hExcep.Message);
        }
        m_boValuesRead = checkIfAllValuesRead(hlstValuesRead);
        if (false == m_boValuesRead)
        {
            // CreateDirectory does nothing if the folder already exists, so it is safe to call
            // before every rewrite.
            Directory.CreateDirectory(CCommonUtilities.getConfigurablesFolder());
            createDefaultXmlFile();
        }
    }

    public void write(string f_hStrXMLTag, string f_hStrValue)
    {
        // Because writeNode runs readValue afterwards, a value readValue cannot parse is still
        // saved but leaves the held setting unchanged. For example, "abc" for a numeric tag is
        // written, yet the old number is kept.
        writeNode(f_hStrXMLTag, hNode => hNode.InnerText = f_hStrValue);
    }

    /// <summary>
    /// Writes a flag as the value strings its tag uses in the file.
    /// </summary>
    public void write(string f_hStrXMLTag, bool f_boValue)
    {
        // Tags not listed below get "Yes" or "No". Whether readValue reads these back as true
        // depends on the comparison string that tag uses.
        string hStrOn = "Yes";
        string hStrOff = "No";
        if (f_hStrXMLTag == CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING)
        {
            hStrOn = CAppPDSDataStrings.VALUESTRING_AUDIOMODE_ON_STRING;
            hStrOff = CAppPDSDataStrings.VALUESTRING_AUDIOMODE_OFF_STRING;
        }
        else if ((f_hStrXMLTag == CAppPDSDataStrings.XMLTAG_HSU_RUN_MODE) || (f_hStrXMLTag == CAppPDSDataStrings.XMLTAG_BLUETOOTH_SUPPORTED))
        {
            hStrOn = CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND;
            hStrOff = CAppPDSDataStrings.VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND;
        }
        else if (f_hStrXMLTag == CAppPDSDataStrings.XMLTAG_START_UP_OPTION)
        {
            // This writes "True" or "False", and readValue compares it without regard to case.
            hStrOn = Convert.ToString(true);
            hStrOff = Convert.ToString(false);
        }
        write(f_hStrXMLTag, f_boValue ? hStrOn : hStrOff);
    }

    public void write(string f_hStrXMLTag, CHeadsetInfo f_hHeadset)
    {
        writeNode(f_hStrXMLTag, hNode =>
        {
            // The headset element is first updated in place. Only when that returns false are its
            // children cleared and rewritten. A null headset is written as a default CHeadsetInfo.
            if (false == CCommonUtilities.modifyHSValueInPDS(hNode.OwnerDocument, f_hHeadset, hNode))
            {
                hNode.RemoveAll();
                // The writer appends new children under the node, and they are committed when the
                // writer is disposed at the end of the using block.
                using (XmlWriter hWriter = hNode.CreateNavigator().AppendChild())
                {
                    CCommonUtilities.serializeHSInformation(hWriter, f_hHeadset);
                }
            }
        });
    }

    /// <summary>
    /// Changes one element under the root of the PDS file (adding it when missing), saves the
    /// file and takes the new value into the settings held.
    /// </summary>
    private void writeNode(string f_hStrXMLTag, Action<XmlNode> f_hChange)
    {
        // A missing file makes Load throw. The exception is logged, nothing is saved, and the held
        // setting stays as it was.
        try
        {
            XmlDocument hDocument = new XmlDocument();
            hDocument.Load(m_hStrFilePath);
            // Only direct children of the root are searched, so a tag with the same name nested
            // deeper is never matched.
            XmlNode hNode = CCommonUtilities.getXMLNodeOfThisTag(hDocument.DocumentElement.ChildNodes, f_hStrXMLTag);
            if (null == hNode)
            {
                // A missing element is added as a new child at the end of the root.
                hNode = hDocument.DocumentElement.AppendChild(hDocument.CreateElement(f_hStrXMLTag));
            }
            f_hChange(hNode);
            hDocument.Save(m_hStrFilePath);
            readValue(hNode);
        }
        catch (Exception hExcep)
        {
            logMessage("CDataManager::write", f_hStrXMLTag + " Exception: " + hExcep.Message);
        }
    }

    /// <summary>
    /// Takes the value of one element of the PDS file into the settings held.
    /// </summary>
    private void readValue(XmlNode f_hNode)
    {
        // Trimmed text is used for scalar values; lists and headsets are read from the element's
        // children instead.
        string hStrText = f_hNode.InnerText.Trim();
        string hStrTag = f_hNode.Name;
        CAppPDSData hPDSData = m_hPDSData;
        int nValue;

        // A tag that matches no branch is ignored, and every setting not named in the file keeps
        // its current value.
        if (hStrTag == CAppPDSDataStrings.XMLTAG_START_UP_OPTION)
        {
            hPDSData.m_boAppLaunchAtStartup = (0 == string.Compare(hStrText, Convert.ToString(true), true));
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_HSU_RUN_MODE)
        {
            hPDSData.m_boRunAppInBackground = (hStrText == CAppPDSDataStrings.VALUESTRING_RUN_HSU_IN_BACKGROUND);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_ENABLE_AUTO_UPDATES)
        {
            hPDSData.m_boEnableAutoUpdates = (hStrText == CAppPDSDataStrings.VALUESTRING_ENABLE_AUTO_UPDATES);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_LANGUAGE_USED)
        {
            // An invalid language name keeps the language already held.
            if (CCommonUtilities.checkIfLanguageIsValid(hStrText))
            {
                hPDSData.m_hStrLanguage = hStrText;
            }
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_BLUETOOTH_SUPPORTED)
        {
            hPDSData.m_boBluetoothEnabled = (hStrText == CAppPDSDataStrings.VALUESTRING_BLUETOOTH_SUPPORT_ENABLED);
        }
        // The file holds the two Bluetooth times in seconds; the headset manager takes milliseconds.
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_HS_RECONNECT_TIME && int.TryParse(hStrText, out nValue))
        {
            // For example, 5 in the file becomes 5000. The multiplication is done in int, so
            // values above 2147483 wrap around. Text that does not parse leaves the setting
            // unchanged.
            hPDSData.m_lHSReconnectDurn = nValue * 1000;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_BT_STACK_INIT_TIME && int.TryParse(hStrText, out nValue))
        {
            hPDSData.m_lBTStackInitTime = nValue * 1000;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_BLUETOOTH_PASSKEY)
        {
            hPDSData.m_hStrBTPassKey = hStrText;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_BT_HOST && int.TryParse(hStrText, out nValue))
        {
            // Any integer is accepted and cast to HSStack, including numbers that name no member
            // of the enum.
            hPDSData.m_eBTStackUsed = (HSStack)nValue;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_AUDIO_MODE_STRING)
        {
            hPDSData.m_boAudioModeStatus = (hStrText == CAppPDSDataStrings.VALUESTRING_AUDIOMODE_ON_STRING);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_DEFAULT_HEADSET_TYPE)
        {
            hPDSData.m_hStrDefaultHSType = hStrText;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_NOTIFY_UPDATE_AVAILABLE)
        {
            hPDSData.m_boNotifyUserOfUpdate = (hStrText == CAppPDSDataStrings.VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_UPDATE_DURATION && int.TryParse(hStrText, out nValue))
        {
            hPDSData.m_nUpdateDuration = nValue;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_UPDATE_DOWNLOAD_TIMEOUT && int.TryParse(hStrText, out nValue))
        {
            hPDSData.m_nUpdateDownloadTimeout = nValue;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE)
        {
            hPDSData.m_boPauseMedia = (hStrText == CAppPDSDataStrings.VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_MSOCSTATUSREFRESH_TIMER_CONFIG && int.TryParse(hStrText, out nValue))
        {
            hPDSData.m_nMSOCStatusRefreshDuration = nValue;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY)
        {
            hPDSData.m_boCallCtrlForMSOCOnly = (hStrText == CAppPDSDataStrings.VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE)
        {
            hPDSData.m_hStrShowMSOCCallCtrlMsg = hStrText;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_SUPPORTED_HS_VID)
        {
            // The whole list is replaced; an element with no children gives an empty list.
            hPDSData.m_hlstStrVIDSupportedHS = readList(f_hNode);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_AUDIO_MODE_SUPPORTED_HS)
        {
            hPDSData.m_hlstAMSupportedHS = readList(f_hNode);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_LAST_HEADSET)
        {
            hPDSData.m_hDefaultHS = readHeadset(f_hNode);
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_DEFAULT_SP_ID)
        {
            hPDSData.m_hStrDefaultSPID = hStrText;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_DEFAULT_HS_USB_PATH)
        {
            hPDSData.m_hStrDefaultHeadset = hStrText;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_PAIRED_HEADSET_COUNT && int.TryParse(hStrText, out nValue))
        {
            // The count is stored as the file gives it and is never compared with the length of
            // the paired list.
            hPDSData.m_nPairedHSCount = nValue;
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_PAIRED_HEADSETS_LIST)
        {
            // A new list replaces the old one, with one headset for each child element, in file
            // order.
            hPDSData.m_hlstPairedBTHeadsets = new List<CHeadsetInfo>();
            foreach (XmlNode hChild in f_hNode.ChildNodes)
            {
                if (hChild is XmlElement)
                {
                    hPDSData.m_hlstPairedBTHeadsets.Add(readHeadset(hChild));
                }
            }
        }
        else if (hStrTag == CAppPDSDataStrings.XMLTAG_LOGSPREPORT_INCLOUD)
        {
            hPDSData.m_boLogSPReportInCloud = (hStrText == CAppPDSDataStrings.VALUESTRING_LOGSPREPORT_INCLOUD_ENABLED);
        }
        else if (hStrTag == ZalveLin.CFeatureStrings.ENABLE_SENTAF)
        {
            // This flag uses the same enabled string as the cloud-report setting.
            hPDSData.m_bEnableSENTAF = (hStrText == CAppPDSDataStrings.VALUESTRING_LOGSPREPORT_INCLOUD_ENABLED);
        }
    }

    /// <summary>
    /// Returns the trimmed text of each element child, in order, and skips other node types.
    /// </summary>
    private static List<string> readList(XmlNode f_hNode)
    {
        List<string> hlstValues = new List<string>();
        foreach (XmlNode hChild in f_hNode.ChildNodes)
        {
            if (hChild is XmlElement)
            {
                hlstValues.Add(hChild.InnerText.Trim());
            }
        }
        return hlstValues;
    }

    /// <summary>
    /// A Bluetooth headset as serializeHSInformation writes it: name, model, address, SCN and PSM.
    /// </summary>
    private static CHeadsetInfo readHeadset(XmlNode f_hNode)
    {
        // Any field that is missing or cannot be parsed keeps the value the new CHeadsetInfo
        // starts with.
        CHeadsetInfo hHeadset = new CHeadsetInfo();
        XmlNode hChild;
        byte bSCN;
        ushort wPSM;

        hChild = CCommonUtilities.getXMLNodeOfThisTag(f_hNode.ChildNodes, CAppPDSDataStrings.XMLTAG_HEADSET_NAME);
        if (null != hChild)
        {
            hHeadset.m_hStrHSName = hChild.InnerText;
        }
        hChild = CCommonUtilities.getXMLNodeOfThisTag(f_hNode.ChildNodes, CAppPDSDataStrings.XMLTAG_HEADSET_MODEL);
        if (null != hChild)
        {
            hHeadset.m_hStrModel = hChild.InnerText;
        }
        hChild = CCommonUtilities.getXMLNodeOfThisTag(f_hNode.ChildNodes, CAppPDSDataStrings.XMLTAG_HEADSET_BDADDRESS);
        // Empty address text is skipped. Otherwise the parsed address is written into the
        // headset's existing address array.
        if ((null != hChild) && (0 < hChild.InnerText.Length))
        {
            CCommonUtilities.getBDAddressFromString(hChild.InnerText, hHeadset.m_hpBDAddress);
        }
        hChild = CCommonUtilities.getXMLNodeOfThisTag(f_hNode.ChildNodes, CAppPDSDataStrings.XMLTAG_HEADSET_SCN);
        // SCN must fit in a byte (0–255), so "300" leaves the default. PSM must fit in a ushort
        // (0–65535).
        if ((null != hChild) && byte.TryParse(hChild.InnerText, out bSCN))
        {
            hHeadset.m_bSCN = bSCN;
        }
        hChild = CCommonUtilities.getXMLNodeOfThisTag(f_hNode.ChildNodes, CAppPDSDataStrings.XMLTAG_HEADSET_WPSM);
        if ((null != hChild) && ushort.TryParse(hChild.InnerText, out wPSM))
        {
            hHeadset.m_wPSM = wPSM;
        }
        return hHeadset;
    }
}
