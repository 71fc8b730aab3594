using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;
using RenneNex;
using DorlaVel;
using ZaldaLin;

/// <summary>
/// Installed softphones, the SDK's vendor-softphone file, window messages, headset images and the
/// headset record of the PDS file.
/// </summary>
public static partial class CCommonUtilities
{
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern uint RegisterWindowMessageW(string lpString);

    /// <summary>
    /// The softphones the application supports: id, display name, and the registry key (under
    /// HKEY_LOCAL_MACHINE, or HKEY_CURRENT_USER for Skype) that is there when it is installed.
    /// </summary>
    private static readonly string[,] ms_hSupportedSoftphones = new string[,]
    {
        { CHeadSetupStrings.SF_SKYPE_ID, CSoftPhoneStrings.SF_SKYPE_DISPLAY_STR, CSoftPhoneStrings.SKYPE_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_CISCO_ID, CSoftPhoneStrings.SF_CIPC_DISPLAY_STR, CSoftPhoneStrings.CIPC_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_CISCO_JABBER_ID, CSoftPhoneStrings.SF_CJ_DISPLAY_STR, CSoftPhoneStrings.CISCO_JABBER_REGISTRY_KEY_NAME },
        { CHeadSetupStrings.SF_GALDEVIA_ID, CSoftPhoneStrings.SF_GALDEVIA_DISPLAY_STR, CSoftPhoneStrings.GALDEVIA_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_AVAYAONEX_ID, CSoftPhoneStrings.SF_AVAYAONEX_DISPLAY_STR, CSoftPhoneStrings.ONEX_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_AVAYAONEXAGENT_ID, CSoftPhoneStrings.SF_AVAYAONEXAGENT_DISPLAY_STR, CSoftPhoneStrings.ONEX_AGENT_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_SAMETIME_ID, CSoftPhoneStrings.SF_SAMETIME_DISPLAY_STR, CSoftPhoneStrings.SAMETIME_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_SHORETEL_ID, CSoftPhoneStrings.SF_SHORETEL_DISPLAY_STR, CSoftPhoneStrings.SHORETEL_INSTALLED_REGISTRY_KEY_32_bit },
        { CHeadSetupStrings.SF_SWYX_ID, CSoftPhoneStrings.SF_SWYX_DISPLAY_STR, CSoftPhoneStrings.SWYX_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_NETPHONE_ID, CSoftPhoneStrings.SF_NETPHONE_DISPLAY_STR, CSoftPhoneStrings.NETPHONE_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_TELEPO_ID, CSoftPhoneStrings.SF_TELEPO_DISPLAY_STR, CSoftPhoneStrings.TELEPO_INSTALLED_REGISTRY_KEY },
        { CHeadSetupStrings.SF_3CX_ID, CSoftPhoneStrings.SF_3CX_DISPLAY_STR, CSoftPhoneStrings.SF_3CX_REGISTRY_KEY_NAME },
        { CHeadSetupStrings.SF_SDKDEMO_ID, CSoftPhoneStrings.SF_SDKDEMO_DISPLAY_STR, CSoftPhoneStrings.SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME },
        { CHeadSetupStrings.SF_BROADSOFT_ID, CSoftPhoneStrings.SF_BROADSOFT_DISPLAY_STR, CSoftPhoneStrings.BROADSOFT_UCONE_INSTALLED_REGISTRY_KEY_32_BIT },
        { CHeadSetupStrings.SF_GALDEVIA_EQUINOX_ID, CSoftPhoneStrings.SF_EQUINOX_DISPLAY_STR, CSoftPhoneStrings.GALDEVIA_EQUINOX_INSTALLED_REGISTRY_KEY_64_BIT }
    };

    /// <summary>
    /// Gives the id of a window message registered by name; every program that registers the
    /// same name gets the same id.
    /// </summary>
    public static void registerWindowsMessage(string f_hStrMessageName, ref int f_nMessageID)
    {
        f_nMessageID = (int)RegisterWindowMessageW(f_hStrMessageName);
    }

    /// <summary>
    /// Fills the display names and ids of the installed softphones, and the ids of all the
    /// softphones the application supports.
    /// </summary>
    public static void getListOfInstalledSoftphones(ref List<string> f_hlstInstalledSFNames,
                                                    ref List<string> f_hlstInstalledSFIds,
                                                    ref List<string> f_hlstSupportedSFs)
    {
        f_hlstInstalledSFNames = new List<string>();
        f_hlstInstalledSFIds = new List<string>();
        f_hlstSupportedSFs = new List<string>();
        for (int nIndex = 0; nIndex < ms_hSupportedSoftphones.GetLength(0); nIndex++)
        {
            f_hlstSupportedSFs.Add(ms_hSupportedSoftphones[nIndex, 0]);
            if (isRegistryKeyPresent(ms_hSupportedSoftphones[nIndex, 2]))
            {
                f_hlstInstalledSFNames.Add(ms_hSupportedSoftphones[nIndex, 1]);
                f_hlstInstalledSFIds.Add(ms_hSupportedSoftphones[nIndex, 0]);
            }
        }
        // Lync or Skype for Business, as isMSOCInstalled finds them (the status refresh lists them too).
        int l_nMSOCInstalled = isMSOCInstalled();
        if (0 != l_nMSOCInstalled)
        {
            bool l_boLync = (CHeadSetupStrings.NUM_SF_MS_LYNC_ID == l_nMSOCInstalled);
            f_hlstInstalledSFNames.Add(l_boLync ? CSoftPhoneStrings.SF_MS_LYNC_DISPLAY_STR : CSoftPhoneStrings.SF_MS_SFB_DISPLAY_STR);
            f_hlstInstalledSFIds.Add(l_boLync ? CHeadSetupStrings.SF_MS_LYNC_ID : CHeadSetupStrings.SF_MS_SFB_ID);
        }
    }

    /// <summary>
    /// The display name of a softphone id: the supported softphones' one, else the id itself (the ids of Lync
    /// and Skype for Business are their names).
    /// </summary>
    public static string getInstalledSFDisplayName(string f_hStrSFID)
    {
        for (int nIndex = 0; nIndex < ms_hSupportedSoftphones.GetLength(0); nIndex++)
        {
            if (f_hStrSFID == ms_hSupportedSoftphones[nIndex, 0])
            {
                return ms_hSupportedSoftphones[nIndex, 1];
            }
        }
        return f_hStrSFID;
    }

    /// <summary>
    /// 1 when Lync is installed, 2 when Skype for Business is, 0 when neither.
    /// </summary>
    public static int isMSOCInstalled()
    {
        if (isRegistryKeyPresent(CHeadSetupStrings.MSOL_REGISTRY_KEY_SFB_16) || isRegistryKeyPresent(CHeadSetupStrings.MSOL_REGISTRY_KEY_SFB_15_PT_8))
        {
            return CHeadSetupStrings.NUM_SF_MS_SFB_ID;
        }
        if (isRegistryKeyPresent(CHeadSetupStrings.MSOL_REGISTRY_KEY_LYNC_13) || isRegistryKeyPresent(CHeadSetupStrings.MSOC_REGISTRY_KEY))
        {
            return CHeadSetupStrings.NUM_SF_MS_LYNC_ID;
        }
        return 0;
    }

    private static bool isRegistryKeyPresent(string f_hStrKeyPath)
    {
        foreach (RegistryKey hRoot in new RegistryKey[] { Registry.LocalMachine, Registry.CurrentUser })
        {
            using (RegistryKey hKey = hRoot.OpenSubKey(f_hStrKeyPath))
            {
                if (null != hKey)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The PDS copy of the softphone priority file.
    /// </summary>
    public static string getSoftphoneInfoFileName()
    {
        return string.Format("{0}\\{1}", getConfigurablesFolder(), CAppPDSDataStrings.SFINFOFILENAME);
    }

    /// <summary>
    /// The vendor softphones the SDK wrote to VSFInfo.dat: id, name and icon of each.
    /// </summary>
    public static bool getSFNameFromVSFInfo(ref List<CSoftphoneInfo> f_hlstSFInfo)
    {
        f_hlstSFInfo = new List<CSoftphoneInfo>();
        string hStrFile = string.Format("{0}\\{1}", getVSFInfoFileDir(), CHeadSetupStrings.VSF_INFO_FILENAME);
        if (false == File.Exists(hStrFile))
        {
            return false;
        }
        try
        {
            XmlDocument hDocument = new XmlDocument();
            hDocument.Load(hStrFile);
            foreach (XmlNode hNode in hDocument.GetElementsByTagName(CAppPDSDataStrings.VSFINFO_SF_NODE))
            {
                XmlAttribute hSFID = hNode.Attributes[CAppPDSDataStrings.VSFINFO_SFID_ATTRIBUTE];
                if (null == hSFID)
                {
                    continue;
                }
                CSoftphoneInfo hSFInfo = new CSoftphoneInfo(hSFID.Value);
                XmlNode hName = getXMLNodeOfThisTag(hNode.ChildNodes, CAppPDSDataStrings.VSFINFO_SF_NAME_SUB_NODE);
                XmlNode hIcon = getXMLNodeOfThisTag(hNode.ChildNodes, CAppPDSDataStrings.VSFINFO_SF_ICON_PATH_SUB_NODE);
                hSFInfo.setSoftphoneDetails((null == hName) ? null : hName.InnerText, (null == hIcon) ? null : hIcon.InnerText);
                f_hlstSFInfo.Add(hSFInfo);
            }
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Name and icon of one vendor softphone of VSFInfo.dat; false when it is not there.
    /// </summary>
    public static bool getVSFDetails(string f_hStrSFID, ref string f_hStrSFName, ref string f_hStrSFIconPath)
    {
        List<CSoftphoneInfo> hlstSFInfo = null;
        getSFNameFromVSFInfo(ref hlstSFInfo);
        foreach (CSoftphoneInfo hSFInfo in hlstSFInfo)
        {
            if (hSFInfo.m_hStrSFID == f_hStrSFID)
            {
                f_hStrSFName = hSFInfo.m_hStrSFName;
                f_hStrSFIconPath = hSFInfo.m_hStrSFIconPath;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The downloaded image of the headset model, in the first of the image formats found.
    /// </summary>
    public static bool getPathOfHSModelImage(string f_hStrModel, ref string f_hStrImagePath)
    {
        if (string.IsNullOrEmpty(f_hStrModel))
        {
            return false;
        }
        foreach (string hStrFormat in new string[] { CHeadSetupStrings.PNG_FORMAT_STRING, CHeadSetupStrings.BMP_FORMAT_STRING,
                                                     CHeadSetupStrings.JPG_FORMAT_STRING, CHeadSetupStrings.JPEG_FORMAT_STRING })
        {
            string hStrPath = getImagesDownloadDir() + f_hStrModel + hStrFormat;
            if (File.Exists(hStrPath))
            {
                // Image.FromFile hands the path to GDI+ as it is: in this system's form.
                f_hStrImagePath = hStrPath.Replace('\\', Path.DirectorySeparatorChar);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes a headset's name, model, Bluetooth address, SCN and PSM as the PDS file holds them.
    /// </summary>
    public static void serializeHSInformation(XmlWriter f_hWriter, CHeadsetInfo f_hHeadset)
    {
        CHeadsetInfo hHeadset = (null == f_hHeadset) ? new CHeadsetInfo() : f_hHeadset;
        f_hWriter.WriteElementString(CAppPDSDataStrings.XMLTAG_HEADSET_NAME, hHeadset.m_hStrHSName);
        f_hWriter.WriteElementString(CAppPDSDataStrings.XMLTAG_HEADSET_MODEL, hHeadset.m_hStrModel);
        f_hWriter.WriteElementString(CAppPDSDataStrings.XMLTAG_HEADSET_BDADDRESS, parseBDAddress(hHeadset.m_hpBDAddress));
        f_hWriter.WriteElementString(CAppPDSDataStrings.XMLTAG_HEADSET_SCN, Convert.ToString(hHeadset.m_bSCN));
        f_hWriter.WriteElementString(CAppPDSDataStrings.XMLTAG_HEADSET_WPSM, Convert.ToString(hHeadset.m_wPSM));
    }

    public static bool deleteThisFile(string f_hStrFileName)
    {
        try
        {
            if (File.Exists(f_hStrFileName))
            {
                File.Delete(f_hStrFileName);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
