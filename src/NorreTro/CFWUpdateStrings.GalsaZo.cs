/*
 * Supplies the fixed names and literal values that the firmware-upgrade code matches against:
 * element and attribute names of the upgrade configuration XML, message, category and element-type
 * names, yes/no flag texts, version-info and download-file tags, and INF entry names. Every member
 * is a public static String rather than a const or readonly field, so any code in the assembly can
 * reassign one at run time and every later reader sees the new text. Several fields share one
 * literal, such as Type, Headset, List, Version, Yes and No. A matching string alone therefore
 * does not show which field it was meant for; the XML node being read decides.
 */
using System;
using System.Collections.Generic;

namespace NorreTro
{       //v14
    /// <summary>
    /// As a static class it cannot be instantiated, and its field initializers run once, no later
    /// than the first access to any of its fields.
    /// </summary>
    internal static class CFWUpdateStrings
    {
        public static String EMPTY_STRING = "";
        // Message related Strings

        public static String FWU_DEVICE_TYPE_DONGLE = "Dongle";
        public static String FWU_DEVICE_TYPE_BASESTATION = "BaseStation";
        /// <summary>
        /// Same text as FWU_HEADSET below, and FWU_DEVICE_TYPE_BASESTATION equals FWU_BASESTATION,
        /// so either field of a pair matches the same XML value.
        /// </summary>
        public static String FWU_DEVICE_TYPE_HEADSET = "Headset";
        public static String FWU_DEVICE_TYPE = "Type";
        
        /// <summary>
        /// Process names carry no .exe extension, which is the form Process.GetProcessesByName
        /// expects.
        /// </summary>
        public static String FWU_API_PROCESS_NAME = "FwuApi";
        public static String PELTEZA_SETUP_PROCESS_NAME = "Pelteza_Setup";
        /// <summary>
        /// XML element names are case-sensitive, so these tags must match the configuration file
        /// letter for letter.
        /// </summary>
        public static String FWU_CONFIG_ROOT_NODE = "PeltezaFWUpgrade";
        public static String FWU_DIRECTORY = "FWDirectory";
        public static String FWU_HEADSET = "Headset";
        public static String FWU_BASESTATION = "BaseStation";
        public static String FWU_REGION = "Region";
        public static String FWU_CONFIG_TYPE = "ConfigType";
        public static String FWU_FIRMWARE_ADAPTER_TYPE = "FirmwareAdapter";

        // v14
        public static String FWU_ELEMENT = "Element";
        public static String FWU_MESSAGETEXT = "Text";
        /// <summary>
        /// These message names start in lower case, unlike the other tags; because XML names are
        /// case-sensitive, Warning would not match warning.
        /// </summary>
        public static String FWU_MESSAGENAME_WARNING = "warning";
        public static String FWU_MESSAGENAME_UPGRADEFAILED = "upgradeFailed";
        public static String FWU_MESSAGENAME_UPGRADEDONE = "upgradeDone";
        public static String FWU_MESSAGENAME_TEXTDETAILS = "Details";

        public static String FWU_FIRMWARE_VERSION = "FirmwareVersion";
        public static String FWU_VERSION_INFORMATION = "Version";
        public static String FWU_BASESTATIONVERSION = "BaseStationVersion";
        public static String FWU_HEADSETVERSION = "HeadsetVersion";
        public static String FWU_INTERFACEBOARDVERSION = "InterfaceBoardVersion";
        public static String FWU_DONGLEVERSION = "DongleVersion";

        public static String FWU_CONFIG_FILEDETAILS = "FirmwareFileDetails";
        public static String FWU_HEADSET_PREFIX = "HeadsetPrefix";
        public static String FWU_BASESTATION_PREFIX = "BaseStationPrefix";
        public static String FWU_DONGLE_PREFIX = "DonglePrefix";

        public static String FWU_UPDATE_VALUE = "Update";
        public static String FWU_HIDDEN_VALUE = "Hidden";
        public static String FWU_LOCKED_VALUE = "Locked";
        public static String FWU_ELEMENT_DATA_VALUE = "ElementValue";

        public static String FWU_FEATURE_UPDATE = "FeaturesUpdate";
        public static String FWU_AUTHENTICATION_CODE = "AuthenticationCode";
        /// <summary>
        /// Same text as FWU_ELEMENT_TYPE_LIST, so only the surrounding node tells the two uses
        /// apart.
        /// </summary>
        public static String FWU_DATA_LIST = "List";
        public static String FWU_DATA = "Data";

        public static String FWU_UPGRADE_TIMEOUT = "UpgradeTimeout";

        /// <summary>
        /// The three config-type texts are distinct, so comparing one read value against them
        /// selects at most one.
        /// </summary>
        public static String FWU_VALID_CONFIG_TYPE = "PeltezaFWUValidConfig";
        public static String FWU_DEFAULT_CONFIG_TYPE = "PeltezaFWUDefaultConfig";
        public static String FWU_UNKNOWN_CONFIG_TYPE = "PeltezaFWUUnknownConfig";

        public static String FWU_ELEMENT_NAME = "Name";

        public static String FWU_MESSAGE_ELEMENT_COLOR = "Color";
        public static String FWU_MESSAGE_ELEMENT_BOLDSTYLE = "Bold";
        /// <summary>
        /// Bold is given by these exact texts rather than by a boolean, so the value read has to be
        /// compared as a string.
        /// </summary>
        public static String FWU_MESSAGE_TEXTSTYLE_IS_BOLD = "Yes";
        public static String FWU_MESSAGE_TEXTSTYLE_IS_NOT_BOLD = "No";
        public static String FWU_MESSAGE_ELEMENT_FONTSIZE = "FontSize";
        public static String FWU_MESSAGE_CENTERALIGN = "CenterAlign";

        public static String FWU_ELEMENT_TYPE = "Type";
        public static String FWU_ELEMENT_TYPE_SIMPLE = "Simple";
        public static String FWU_ELEMENT_TYPE_DISPLAY = "Display";
        public static String FWU_ELEMENT_TYPE_STRING = "String";
        public static String FWU_ELEMENT_TYPE_VALUE = "Value";
        public static String FWU_ELEMENT_TYPE_LIST = "List";

        public static String FWU_CATEGORY_MESSAGES = "Messages";
        public static String FWU_CATEGORY_FIRMWARE_VERSION = "FWVersion";
        public static String FWU_CATEGORY_FIRMWARE_INSTALL_DETAILS = "FWInstallation";
        public static String FWU_CATEGORY_FEATURE_UPDATE = "FeatureUpdate";
        public static String FWU_ELEMENT_DISPLAY_STRING = "Caption";


        public static String FWU_DEFAULT_GAP_CODE = "0000";

        // Version Information
        public static String FWU_VERSION_INFO_FILE_ROOT = "PelteZaAppHSFWU";
        public static String FWU_VERSION_INFO_HEADSET_MODEL = "Model";
        public static String FWU_VERSION_INFO_RELEASE_NOTE = "ReleaseNote";
        public static String FWU_VERSION_INFO_HS_FW_FILE = "HeadsetFWFile";
        public static String FWU_VERSION_INFO_BASESTATION_FW_FILE = "BaseStationFWFile";
        public static String FWU_VERSION_INFO_FW_FILE = "FWFile";


        // D-W Office
        public static String FWU_DW_OFFICE_CURRENT_VERSION = "63";
        /// <summary>
        /// Each of these three pairs holds the same Yes and No texts in separate fields, so
        /// reassigning one pair leaves the other two unchanged.
        /// </summary>
        public static String FWU_MESSAGE_UPDATE_VALUE = "Yes";
        public static String FWU_MESSAGE_DONT_UPDATE_VALUE = "No";

        public static String FWU_MESSAGE_HIDE_ELEMENT = "Yes";
        public static String FWU_MESSAGE_DONT_HIDE_ELEMENT = "No";
        public static String FWU_MESSAGE_LOCK_ELEMENT = "Yes";
        public static String FWU_MESSAGE_DONT_LOCK_ELEMENT = "No";


        // Firmware DFU Information
        // Version 02.03.01 
        public static String FWU_ELEMENT_FILE_INFORMATION = "FileInformation";
        /// <summary>
        /// Same text as FWU_DEVICE_TYPE and FWU_ELEMENT_TYPE, so which meaning applies depends on
        /// the parent node being read.
        /// </summary>
        public static String FWU_ELEMENT_DFUFILE_TYPE = "Type";
        public static String FWU_ELEMENT_DFUFILE_TYPE_32BIT_DRIVER = "32BitDriver";
        public static String FWU_ELEMENT_DFUFILE_TYPE_64BIT_DRIVER = "64BitDriver";
        public static String FWU_ELEMENT_DFUFILE_TYPE_SECOMPARSER = "PeltezaParserDll";
        public static String FWU_ELEMENT_DFUFILE_TYPE_DFUENGINE = "DFUEngineDll";
        public static String FWU_ELEMENT_DFUFILE_TYPE_HEADSETCONFIG = "HeadsetConfig";
        public static String FWU_ELEMENT_DFUFILE_VERSION = "Version";
        public static String FWU_ELEMENT_DFUFILE_DOWNLOADURL = "DownloadUrl";
        public static String FWU_ELEMENT_DFUFILE_DOWNLOADFILES = "Files";
        public static String FWU_ATTRIBUTE_DOWNLOADFILECOUNT = "Count";
        public static String FWU_ELEMENT_DFUFILE_DOWNLOADFILENAME = "FileName";
        public static String FWU_ELEMENT_DFUFILE_EXTRAINFORMATION = "ExtraInfo";

        public static String FWU_ELEMENT_CONFIG_FILE_VERSION = "ConfigVersion";

        /// <summary>
        /// Unlike the process names above, this file name includes its extension.
        /// </summary>
        public static String FWU_INFO_FILE_SECOMPARSER_DLL = "PeltezaParser.dll";

        public static String FWU_CONFIG_FILE_DOWNLOAD_TEMP_FOLDER_NAME = "ProductConfigs";
        public static String FWU_CONFIG_DAT_FILE_INFORMATION = "ConfigFile";
        public static String FWU_CONFIG_DAT_FILE_NAME = "ConfigFileName";


        // INF File related Strings 
        public static String INF_PROVIDER_NAME = "Provider";
        public static String INF_DEVICE_DESCRIPTION = "DeviceDesc";
        public static String INF_DEVICE_VID_PID = "DeviceVIDPID";
        /// <summary>
        /// Same text as FWU_VERSION_INFORMATION and FWU_ELEMENT_DFUFILE_VERSION.
        /// </summary>
        public static String INF_VERSION = "Version";
        public static String INF_PUBLISHED_DATE = "Date";

    }

}
