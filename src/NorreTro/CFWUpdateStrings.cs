/*
 * Holds the string keys the firmware update code looks for: device type names, process names, XML
 * element and attribute names for the update, download and version-info configuration files, the
 * Yes/No and type values found in them, and key names for driver INF files. Nothing is computed;
 * each member is a plain string field set once when the class is first used. Several members share
 * a value, such as "Type", "Version", "List", "Headset" and "BaseStation", so the value alone does
 * not tell which role a string plays.
 */
using System;
using System.Collections.Generic;

namespace NorreTro
{
    /// <summary>
    /// Being static, the class cannot be instantiated, and with no access modifier it is internal
    /// to its assembly. The fields are neither const nor readonly, so any code in the assembly can
    /// reassign one and every later reader sees the new value.
    /// </summary>
    static class CFWUpdateStrings
    {
        public static string EMPTY_STRING = "";
        /// <summary>
        /// These device type values equal the `FWU_HEADSET` and `FWU_BASESTATION` tag names below.
        /// </summary>
        public static string FWU_DEVICE_TYPE_DONGLE = "Dongle";
        public static string FWU_DEVICE_TYPE_BASESTATION = "BaseStation";
        public static string FWU_DEVICE_TYPE_HEADSET = "Headset";
        /// <summary>
        /// Same value as `FWU_ELEMENT_TYPE` and `FWU_ELEMENT_DFUFILE_TYPE`.
        /// </summary>
        public static string FWU_DEVICE_TYPE = "Type";

        //Process Name
        public static string FWU_API_PROCESS_NAME = "FwuApi";
        /// <summary>
        /// Process names are stored without a file extension.
        /// </summary>
        public static string PELTEZA_SETUP_PROCESS_NAME = "Pelteza_Setup";
        

        // FWU config XML Tag name
        public static string FWU_CONFIG_ROOT_NODE = "PeltezaFWUpgrade";
        public static string FWU_DIRECTORY = "FWDirectory";
        public static string FWU_HEADSET = "Headset";
        public static string FWU_BASESTATION = "BaseStation";
        public static string FWU_REGION = "Region";

        public static string FWU_CONFIG_TYPE = "ConfigType";

        public static string FWU_FIRMWARE_ADAPTER_TYPE = "FirmwareAdapter";

        public static string FWU_ELEMENT = "Element";
        public static string FWU_MESSAGETEXT = "Text";
        /// <summary>
        /// Message names start in lower case, unlike the tag names. String equality is
        /// case-sensitive, so "Warning" would match none of them.
        /// </summary>
        public static string FWU_MESSAGENAME_WARNING = "warning";
        public static string FWU_MESSAGENAME_UPGRADEFAILED = "upgradeFailed";
        public static string FWU_MESSAGENAME_UPGRADEDONE = "upgradeDone";
        public static string FWU_MESSAGENAME_TEXTDETAILS = "Details";

        public static string FWU_FIRMWARE_VERSION = "FirmwareVersion";

        /// <summary>
        /// Same value as `FWU_ELEMENT_DFUFILE_VERSION` and `INF_VERSION`.
        /// </summary>
        public static string FWU_VERSION_INFORMATION = "Version";

        /// <summary>
        /// Version tags exist for four parts, including an interface board, while the device type
        /// values above name only three.
        /// </summary>
        public static string FWU_BASESTATIONVERSION = "BaseStationVersion";
        public static string FWU_HEADSETVERSION = "HeadsetVersion";
        public static string FWU_INTERFACEBOARDVERSION = "InterfaceBoardVersion";
        public static string FWU_DONGLEVERSION = "DongleVersion";

        // Firmware Config File Details
        public static string FWU_CONFIG_FILEDETAILS = "FirmwareFileDetails";

        public static string FWU_HEADSET_PREFIX = "HeadsetPrefix";
        public static string FWU_BASESTATION_PREFIX = "BaseStationPrefix";
        public static string FWU_DONGLE_PREFIX = "DonglePrefix";


        public static string FWU_UPDATE_VALUE = "Update";
        public static string FWU_HIDDEN_VALUE = "Hidden";
        public static string FWU_LOCKED_VALUE = "Locked";
        public static string FWU_ELEMENT_DATA_VALUE = "ElementValue";
        
        public static string FWU_FEATURE_UPDATE = "FeaturesUpdate";

        public static string FWU_AUTHENTICATION_CODE = "AuthenticationCode";

        /// <summary>
        /// Same value as `FWU_ELEMENT_TYPE_LIST`.
        /// </summary>
        public static string FWU_DATA_LIST = "List";
        public static string FWU_DATA = "Data";

        public static string FWU_UPGRADE_TIMEOUT = "UpgradeTimeout";

        

        // Default Identifier ID
        public static string FWU_VALID_CONFIG_TYPE = "PeltezaFWUValidConfig";
        /// <summary>
        /// The three identifiers differ only in the word between "PeltezaFWU" and "Config".
        /// </summary>
        public static string FWU_DEFAULT_CONFIG_TYPE = "PeltezaFWUDefaultConfig";
        public static string FWU_UNKNOWN_CONFIG_TYPE = "PeltezaFWUUnknownConfig";

        public static string FWU_ELEMENT_NAME = "Name";
        public static string FWU_MESSAGE_ELEMENT_COLOR = "Color";
        public static string FWU_MESSAGE_ELEMENT_BOLDSTYLE = "Bold";
        /// <summary>
        /// Bold is given as the literal "Yes" or "No"; any other text, including "yes", matches
        /// neither.
        /// </summary>
        public static string FWU_MESSAGE_TEXTSTYLE_IS_BOLD = "Yes";
        public static string FWU_MESSAGE_TEXTSTYLE_IS_NOT_BOLD = "No";

        public static string FWU_MESSAGE_ELEMENT_FONTSIZE = "FontSize";
        public static string FWU_MESSAGE_CENTERALIGN = "CenterAlign";

        public static string FWU_ELEMENT_TYPE = "Type";
        //For element type
        public static string FWU_ELEMENT_TYPE_SIMPLE = "Simple";
        public static string FWU_ELEMENT_TYPE_DISPLAY = "Display";
        public static string FWU_ELEMENT_TYPE_STRING = "String";
        public static string FWU_ELEMENT_TYPE_VALUE = "Value";
        public static string FWU_ELEMENT_TYPE_LIST = "List";

        //For element category
        public static string FWU_CATEGORY_MESSAGES = "Messages";
        /// <summary>
        /// Category values are shorter than the tag names they resemble: "FWVersion" against
        /// "FirmwareVersion", and "FeatureUpdate" against "FeaturesUpdate".
        /// </summary>
        public static string FWU_CATEGORY_FIRMWARE_VERSION = "FWVersion";
        public static string FWU_CATEGORY_FIRMWARE_INSTALL_DETAILS = "FWInstallation";
        public static string FWU_CATEGORY_FEATURE_UPDATE = "FeatureUpdate";
        // Additional elements for display elements
        public static string FWU_ELEMENT_DISPLAY_STRING = "Caption";

        // GAP code used in Upgrade
        public static string FWU_DEFAULT_GAP_CODE = "0000";

        // HeadSet FWU Version Information
        public static string FWU_VERSION_INFO_FILE_ROOT = "PelteZaAppHSFWU";
        /// <summary>
        /// This root is spelled "PelteZaAppHSFWU" with a capital Z. XML names are case-sensitive,
        /// so readers must match this exact spelling.
        /// </summary>
        public static string FWU_VERSION_INFO_HEADSET_MODEL = "Model";
        
        
        public static string FWU_VERSION_INFO_RELEASE_NOTE = "ReleaseNote";
        public static string FWU_VERSION_INFO_HS_FW_FILE = "HeadsetFWFile";
        public static string FWU_VERSION_INFO_BASESTATION_FW_FILE = "BaseStationFWFile";
        public static string FWU_VERSION_INFO_FW_FILE = "FWFile";
        public static string FWU_DW_OFFICE_CURRENT_VERSION = "63";

        /// <summary>
        /// All six values are "Yes" or "No", so a comparison against one of them also matches every
        /// other member with the same text.
        /// </summary>
        public static string FWU_MESSAGE_UPDATE_VALUE = "Yes";
        public static string FWU_MESSAGE_DONT_UPDATE_VALUE = "No";
        public static string FWU_MESSAGE_HIDE_ELEMENT = "Yes";
        public static string FWU_MESSAGE_DONT_HIDE_ELEMENT = "No";
        public static string FWU_MESSAGE_LOCK_ELEMENT = "Yes";
        public static string FWU_MESSAGE_DONT_LOCK_ELEMENT = "No";

        //********DFU Download Config File Strings********
        public static string FWU_ELEMENT_FILE_INFORMATION = "FileInformation";
        // For DFUFileInfo
        public static string FWU_ELEMENT_DFUFILE_TYPE = "Type";
        
        /// <summary>
        /// Values for the Type element of a file entry in the download config.
        /// </summary>
        public static string FWU_ELEMENT_DFUFILE_TYPE_32BIT_DRIVER = "32BitDriver";
        public static string FWU_ELEMENT_DFUFILE_TYPE_64BIT_DRIVER = "64BitDriver";
        public static string FWU_ELEMENT_DFUFILE_TYPE_SECOMPARSER = "PeltezaParserDll";
        public static string FWU_ELEMENT_DFUFILE_TYPE_DFUENGINE = "DFUEngineDll";
        public static string FWU_ELEMENT_DFUFILE_TYPE_HEADSETCONFIG = "HeadsetConfig";

        public static string FWU_ELEMENT_DFUFILE_VERSION = "Version";
        public static string FWU_ELEMENT_DFUFILE_DOWNLOADURL = "DownloadUrl";
        public static string FWU_ELEMENT_DFUFILE_DOWNLOADFILES = "Files";
        public static string FWU_ATTRIBUTE_DOWNLOADFILECOUNT = "Count";
        public static string FWU_ELEMENT_DFUFILE_DOWNLOADFILENAME = "FileName";
        public static string FWU_ELEMENT_DFUFILE_EXTRAINFORMATION = "ExtraInfo";
        // For ConfigFileInfo
        public static string FWU_ELEMENT_CONFIG_FILE_VERSION = "ConfigVersion";
        /// <summary>
        /// File name for the parser library, distinct from the "PeltezaParserDll" type key used in
        /// the download config.
        /// </summary>
        public static string FWU_INFO_FILE_SECOMPARSER_DLL = "PeltezaParser.dll";

        // Directory for temp configs for download
        public static string FWU_CONFIG_FILE_DOWNLOAD_TEMP_FOLDER_NAME = "ProductConfigs";
        

        //********Config file save********
        public static string FWU_CONFIG_DAT_FILE_INFORMATION = "ConfigFile";
        /// <summary>
        /// Element names for the saved config file record and the file name inside it.
        /// </summary>
        public static string FWU_CONFIG_DAT_FILE_NAME = "ConfigFileName";

        // For Driver inf file
        public static string INF_PROVIDER_NAME = "Provider";
        /// <summary>
        /// Key names looked up in a driver INF file; `INF_VERSION` shares "Version" with two other
        /// members.
        /// </summary>
        public static string INF_DEVICE_DESCRIPTION = "DeviceDesc";
        public static string INF_DEVICE_VID_PID = "DeviceVIDPID";
        public static string INF_VERSION = "Version";
        public static string INF_PUBLISHED_DATE = "Date";
    }
}
