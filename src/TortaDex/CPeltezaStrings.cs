/*
 * Holds the program's shared text values as public static string fields: folder fragments that are
 * joined into paths, file names, registry key paths, XML element names read from
 * update-information files, device identification strings and softphone ids. The fields are
 * neither const nor readonly, so they get their values when the class is first used and any code
 * can reassign them later. Fields elsewhere that are initialised from them, such as the softphone
 * feature strings, keep the value they saw at their own initialisation.
 */
namespace TortaDex
{
    /// <summary>
    /// This is the class where all strings are defined. If required string should be addded in this class.
    /// </summary>
    static class CPeltezaStrings
    {
        /// <summary>
        /// Starts and ends with a backslash, so it fits between a root folder that has no trailing
        /// separator and a subfolder or file name. PELTEZA_APP_UPDATE_INFO_COMMON_FOLDER and
        /// SDFU_UPDATE_INFO_COMMON_FOLDER hold the same text but are separate fields, so changing
        /// one leaves the others as they are.
        /// </summary>
        public static string ORGANIZATION_FOLDER_NAME = @"\Fenlanix" + @"\";
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING       = @"NoHeadsetSelected.png";
        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING      = @"AldeZa_S.png";
        public static string PELTEZA_DEVICE_IN_DFU_MODE_STRING              = @"Fenlanix device upgrade mode";
        /// <summary>
        /// Verbatim literal, so the leading \\?\ is stored exactly as written. That is the form
        /// Windows uses for device interface paths.
        /// </summary>
        public static string PELTEZA_DEVICE_IN_DFU_MODE_PATH                = @"\\?\hid#vid_1395&pid_000a";
        public static string PELTEZA_DEVICE_DRIVER_PROVIDER_NAME            = @"Fenlanix Communications A/S";
        /// <summary>
        /// Bare hexadecimal digits with no vid_ or pid_ prefix. To match them against a device
        /// path, add the prefix or search for a substring.
        /// </summary>
        public static string PELTEZA_DEVICE_IN_DFU_MODE_VID                 = @"1395";
        public static string PELTEZA_DEVICE_IN_DFU_MODE_PID                 = @"000b";
        /// <summary>
        /// This field and the next both hold a single hyphen. A version string compared with either
        /// one matches both, because the text is equal.
        /// </summary>
        public static string FWU_NO_NEW_VERSION_AVAILABLE                 = @"-";
        public static string FWU_NEXT_HEADSET_CURRENT_VERSION             = @"-";
        public static string FWU_NOT_SUPPORTED_CURRENT_VERSION            = @"1.0";
        public static string XMLTAG_FWU_INFO_FILENAME_SUFFIX              = @"FWInfo.xml";
        /// <summary>
        /// The standard per-machine or per-user Run key path, given without a hive. Whichever
        /// RegistryKey root opens it decides whether the entry applies to the current user or to
        /// every user.
        /// </summary>
        public static string LAUNCH_APP_AT_START_REGISTRY_KEY_PATH        = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        public static string XMLTAG_FW_UPDATE_DFU_INFO_FILE_URL           = @"DFUInfoFile";
        public static string PELTEZA_APP_UPDATE_INFO_COMMON_FOLDER          = @"\Fenlanix" + @"\";
        /// <summary>
        /// Only a trailing backslash, so this is appended after a folder that already ends in one:
        /// @"\Fenlanix\" + @"CapricornUpdate\" gives @"\Fenlanix\CapricornUpdate\".
        /// </summary>
        public static string DRIVER_UPDATE_INFO_COMMON_FOLDER             = @"CapricornUpdate" + @"\";
        public static string PELTEZA_FIRMWARE_COMMON_FOLDER                 = @"ProductFirmware" + @"\";
        public static string PELTEZA_APPLICATION_REGNAME_DESTINATION_DIRECTORY = "DestinationDir";
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME            = "Default_config.dat";      //Used if corresponding firmware does not have configuration file  
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME            = "Unknown_config.dat";      //For backward compatibility. Older version supports firmware with this file name.    
        /// <summary>
        /// FIRMWARE_DEFAULT_CONFIG_FILE_NAME and FIRMWARE_UNKNOWN_CONFIG_FILE_NAME also end with
        /// this suffix. A search by suffix alone therefore finds those two files as well.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX            = "_config.dat";             //Used for latest version      
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME           = "ProductConfigs";
        public static string XMLTAG_FW_UPDATE_HEADSET_MODEL               = @"Model";
        public static string XMLTAG_FW_UPDATE_HEADSET_FWURL               = @"FirmwareURL";
        public static string FWU_DW_OFFICE_HEADSET_MODEL                  = @"Fenlanix DECT";
        public static string FWU_DW_OFFICE_CURRENT_VERSION                = @"63";
        /// <summary>
        /// Each pair gives a character in a local name and its form on the server. If the pairs are
        /// applied by string replacement, do underscores first, then hyphens, then spaces, because
        /// the later forms contain underscores. For example, "a-b_c d" becomes "a-b__c d", then
        /// "a___b__c d", then "a___b__c_d". If spaces were done first, the new underscore would be
        /// doubled again.
        /// </summary>
        public static string FILE_NAME_PART_SPACE                         = " ";
        public static string FILE_NAME_PART_SPACE_AT_SERVER               = "_";
        public static string FILE_NAME_PART_HYPHEN                        = "-";
        public static string FILE_NAME_PART_HYPHEN_AT_SERVER              = "___";
        public static string FILE_NAME_PART_UNDERSCORE                    = "_";
        public static string FILE_NAME_PART_UNDERSCORE_AT_SERVER          = "__";

        public static string XMLTAG_SDFU_APP_RELEASE_NOTE_URL             = @"ReleaseNote";
        public static string XMLTAG_FW_UPDATE_HEADSET_DATA                = @"Headset";
        public static string XMLTAG_APP_UPDATE_DATA                       = @"Application";
        public static string XMLTAG_APP_UPDATE_APPLICATION_NAME           = @"Name";
        public static string XMLTAG_APP_UPDATE_APPLICATION_APPURL         = @"AppURL";
        public static string XMLTAG_APP_UPDATE_APPLICATION_VERSION        = @"AppVersion";
        public static string XMLTAG_APP_UPDATE_RELEASE_NOTE_URL           = @"ReleaseNote";
        /// <summary>
        /// A key path without a hive. The root key that opens it decides which hive is read.
        /// </summary>
        public static string HEADSETUP_INSTALLED_REGISTRY_KEY             = @"SOFTWARE\Fenlanix Communications\HeadSetup\Configs";
        /// <summary>
        /// Same text as PELTEZA_APPLICATION_REGNAME_DESTINATION_DIRECTORY; changing one does not
        /// change the other.
        /// </summary>
        public static string HEADSETUP_INSTALLED_DIRECTORY_REGISTRY_KEY   = @"DestinationDir";
        public static string SDFU_UPDATE_INFO_COMMON_FOLDER               = @"\Fenlanix" + @"\";
        public static string SDFU_UPDATE_STATUS_APP_NAME                  = @"SDFUUpdateStatus.exe";
        public static string SDFU_APP_COMMON_DATA_FOLDER                  = @"Fenlanix Updater"+@"\";
        public static string SDFU_APP_COMMON_DATA_SUB_FOLDER              = @"SDFUApp" + @"\";
        /// <summary>
        /// %windir% is an environment-variable token and stays as literal text until something like
        /// Environment.ExpandEnvironmentVariables expands it. Joined with SYSTEM32_FOLDER, it gives
        /// "%windir%\system32\".
        /// </summary>
        public static string WINDOWS_FOLDER                               = @"%windir%"+ @"\";
        public static string SYSTEM32_FOLDER                              = @"system32" + @"\";
        public static string HEADSETUP_CONFIGURATION_FILE_NAME            = @"HeadSetupOptions.xml";
        public static string SDFU_CONFIGURATION_FILE_NAME                 = @"DeviceUpdateOptions.xml";
        public static string SPSDK_CONFIGURATION_FILE_NAME                = @"SoftphoneSDKOptions.xml";
        /// <summary>
        /// SoftphoneSDKOptions constants
        /// </summary>
        public static string  DEFAULT_SOFTPHONE_ID                        = @"Softphone";
        /// <summary>
        /// CFeatureStrings copies several of these ids into its own fields when it is first used.
        /// </summary>
        public static string  SF_NONE_SELECTED_ID                         = @"None";
        public static string  SF_SKYPE_ID                                 = @"Skype";
        public static string  SF_AIM_ID                                   = @"AIM";
        public static string  SF_CISCO_ID                                 = @"CIPC";
        public static string  SF_GALDEVIA_ID                                 = @"GaldeviaIP";
        public static string  SF_SAMETIME_ID                              = @"IBMSametime";
        public static string  SF_AVAYAONEX_ID                             = @"Galdevia1XC";
        public static string  SF_UNSUPPORTED_SF_ID                        = @"UnsupportedSF";
        public static string  COMMAND_LINE_ARGS_DONT_SHOW_UI              = "/qn";
    }
}
