/*
 * Holds the shared string constants for HeadSetup: registry value names and their two-digit status
 * codes, XML element tags for the update, firmware and PDS data files, folder and file names,
 * installer switches, language codes and UI resource names. Every field is a public static,
 * non-readonly string, so any of them can be reassigned at run time. Fields built from other
 * fields copy the value once, during type initialization, in textual order, so a later change to a
 * source field is not seen by the derived one.
 */
using System.IO;
using System.Windows.Forms;

namespace ZaldaLin
{
    /// <summary>
    /// Contains all HSU update service registry and XML tag names and value strings.
    /// Normally these strings would not be changed after a version is released.
    /// </summary>
    static class CAppUpdateStrings
    {
        //*******************************************************************************
        // Note: The names and values here must be same as HSU service.
        //*******************************************************************************
        // HSU status and other registry's name and value strings.
        public static string HSU_REGNAME_UPDATE_DOWNLOAD_STATUS = "DownloadStatus";
        /// <summary>
        /// The same two-digit strings mean different things under different registry names, so a
        /// value must be compared only with the constants for the name it was read from. For
        /// example, "10" under DownloadStatus means a download started, but under RebootRequired it
        /// means the update setup should run.
        /// </summary>
        public static string HSU_REGVALUE_LAST_DOWNLOAD_COMPLETE = "00";
        public static string HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED = "10";

        public static string HSU_REGNAME_REBOOT_REQUIRED = "RebootRequired";
        public static string HSU_REGVALUE_NO_REBOOT_REQUIRED = "00";
        public static string HSU_REGVALUE_RUN_UPDATE_SETUP = "10";
        public static string HSU_REGVALUE_RUN_REVERT_SETUP = "20";

        public static string HSU_REGNAME_DESTINATION_DIRECTORY = "DestinationDir";
        public static string HSU_REGNAME_UPDATE_CHECKED_ON = "UpdateCheckedOn";
        public static string HSU_REGNAME_CURRENT_VERSION = "CurrentVersion";
        public static string HSU_REGNAME_PREVIOUS_VERSION = "PreviousVersion";
        public static string HSU_REGNAME_WATCHDOG_MONITOR = "WatchDogMon";
        public static string HSU_REGNAME_HSU_UPDATE_URL = "HSUUpdateURL";

        /// <summary>
        /// Values for WatchDogMon, using the same "00"/"10"/"20" scheme as RebootRequired. They are
        /// told apart only by the registry name they are stored under.
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_DO_NOTHING = "00";
        public static string HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG = "10";
        public static string HSU_REGVALUE_WATCHDOG_LAUNCH_HSU = "20";

        /// <summary>
        /// XML element tags for update version info and release note URL.
        /// </summary>
        public static string XMLTAG_HSU_UPDATE_VERSION = "HeadSetupVersion";
        public static string XMLTAG_HSU_RELEASE_NOTE_URL = "HSU_ReleaseNote";

        /// <summary>
        /// XML element tags for HeadSetup firmware updates.
        /// </summary>
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        public static string XMLTAG_FW_UPDATE_HEADSET_DATA = "Headset";
        public static string XMLTAG_FW_UPDATE_HEADSET_MODEL = "Model";
        public static string XMLTAG_FW_UPDATE_HEADSET_FWURL = "FirmwareURL";
        /// <summary>
        /// A suffix rather than a full file name, so the actual file name is some prefix followed
        /// by "FWInfo.xml".
        /// </summary>
        public static string XMLTAG_FWU_INFO_FILENAME_SUFFIX = "FWInfo.xml";

        //*******************************************************************************
        // HSU folder, service and others string and file names
        //*******************************************************************************
        public static string HSU_UPDATE_INFO_COMMON_FOLDER = "\\Fenlanix\\";
        /// <summary>
        /// The common folder has a backslash at both ends and the subfolders only at the end, so
        /// they chain by plain concatenation, e.g. base + "\\Fenlanix\\" + "CurrentVersion\\" gives
        /// base\Fenlanix\CurrentVersion\.
        /// </summary>
        public static string HSU_FIRMWARE_COMMON_FOLDER = "ProductFirmware\\";
        public static string HSU_UPDATE_INFO_PREVIOUS_VERSION_FOLDER = "PreviousVersion\\";
        public static string HSU_UPDATE_INFO_CURRENT_VERSION_FOLDER = "CurrentVersion\\";
        public static string HSU_UPDATE_INFO_WEB_ADDRESS = "http://updates.example/";

        // Note: This two files must exist in the source directory (already extracted in the product output).
        public static string HSU_UPDATE_INFO_XML = "HeadSetupVersionInfo.xml";
        /// <summary>
        /// This full name must equal HSU_ONLY_SETUP_FILENAME + HSU_SETUP_FILENAME_EXTENSION
        /// ("PelteZa_setup" + ".exe"); change all three together.
        /// </summary>
        public static string HSU_SETUP_FILENAME = "PelteZa_setup.exe";
        public static string HSU_ONLY_SETUP_FILENAME = "PelteZa_setup";
        public static string HSU_SETUP_FILENAME_EXTENSION = ".exe";
        public static string HSU_WATCHDOG_EXE_FILENAME = "HSUWatchDog.exe";


        //*******************************************************************************
        // HSU Installer update argument
        //*******************************************************************************
        public static string HSU_SILENT_INSTALL_RESPONSE_FILENAME = "Setup_Install.iss";
        /// <summary>
        /// One response file each for install, update and uninstall, for use with the silent setup
        /// switches below.
        /// </summary>
        public static string HSU_SILENT_UPDATE_RESPONSE_FILENAME = "Setup_Update.iss";
        public static string HSU_SILENT_UNINSTALL_RESPONSE_FILENAME = "Setup_Uninstall.iss";
        public static string HSU_UPDATE_SERVICE_NAME = "EvlaVan";
        /// <summary>
        /// InstallShield-style switches: /s runs setup without UI, and /f1 takes the path of a
        /// response file such as one of the .iss names above.
        /// </summary>
        public static string HSU_SILENT_SETUP_ARGUMENTS = "/s /f1";
        public static string HSU_INSTALLER_UPDATE_ARGUMENT = "-HeadsetupUpdate";
        public static string HSU_UPDATE_NO_PREVIOUS_VERSION = "";

        //*******************************************************************************
        // HSU Configurations crucial to run. Note: This should not be changed abritrarily.
        // Note: These values are set by the HSU installer.
        //*******************************************************************************
        public static string HSU_CONFIGS_REGISTRY_KEY_PATH = "SOFTWARE" + "\\" + "Fenlanix" + " " + "Communications" + "\\" + "HeadSetup" + "\\" + "Configs";
        /// <summary>
        /// This value name contains a space and must be used exactly as written, including the
        /// space.
        /// </summary>
        public static string HSU_RUN_MODE_REGISTRY_KEY = "Run Mode";


        //*******************************************************************************
        // FW version info file elements
        //*******************************************************************************
        public static string FWU_VERSION_INFO_FILE_ROOT = "PelteZaAppHSFWU";
        public static string FWU_VERSION_INFO_HEADSET_MODEL = "Model";
        public static string FWU_VERSION_INFO_FIRMWARE_VERSION = "FWVersion";
        public static string FWU_VERSION_INFO_HEADSET_VERSION = "HeadsetVersion";
        public static string FWU_VERSION_INFO_BASESTATION_VERSION = "BaseStationVersion";
        public static string FWU_VERSION_INFO_IB_VERSION = "InterfaceBoardVersion";
        public static string FWU_VERSION_INFO_RELEASE_NOTE = "ReleaseNote";
        public static string FWU_VERSION_INFO_HS_FW_FILE = "HeadsetFWFile";
        public static string FWU_VERSION_INFO_BASESTATION_FW_FILE = "BaseStationFWFile";
        /// <summary>
        /// FWU_NO_NEW_VERSION_AVAILABLE and FWU_NEXT_HEADSET_CURRENT_VERSION both hold "-", so a
        /// compared string cannot tell these two meanings apart by value alone.
        /// </summary>
        public static string FWU_NO_NEW_VERSION_AVAILABLE = "-";

        public static string FWU_NEXT_HEADSET_CURRENT_VERSION = "-";
        public static string FWU_NOT_SUPPORTED_CURRENT_VERSION = "1.0";


        /// <summary>
        /// Differs from CAppPDSDataStrings.VALUESTRING_HS_NAME_DWO_DECT ("Fenlanix Dect") only in
        /// letter case, so a case-sensitive comparison treats the two as different names.
        /// </summary>
        public static string FWU_DW_OFFICE_HEADSET_MODEL = "Fenlanix DECT";
        public static string FWU_DW_OFFICE_CURRENT_VERSION = "63";
    }

    /// <summary>
    /// Contains all the supported language strings for both UI and base station.
    /// </summary>
    static class CAppLanguages
    {
        //*******************************************************************************
        // Supported languages
        //*******************************************************************************
        public static string ENGLISH_LANGUAGE = "en";
        /// <summary>
        /// Lowercase two-letter ISO 639-1 codes. Case-sensitive comparisons such as the one in
        /// getMessageString match only this exact form.
        /// </summary>
        public static string GERMAN_LANGUAGE = "de";
        public static string FRENCH_LANGUAGE = "fr";
        public static string SPANISH_LANGUAGE = "es";
        public static string ITALIAN_LANGUAGE = "it";
        public static string DANISH_LANGUAGE = "da";
        public static string SWEDISH_LANGUAGE = "sv";
        public static string DUTCH_LANGUAGE = "nl";
    }

    /// <summary>
    /// Contains all supported PDS data XML tag names, value strings and defaults.
    /// </summary>
    static class CAppPDSDataStrings
    {
        //***************************************************************
        // XMLTAG STRINGS
        //***************************************************************
        /// <summary>
        /// XML element tags for PDS file.
        /// </summary>
        public static string XMLTAG_PELTEZA_ROOT_NODE = "PelteZaApp";
        public static string XMLTAG_START_UP_OPTION = "LaunchOption";
        /// <summary>
        /// The RunInBackground element holds the "01"/"00" run-mode values defined below, not the
        /// "Yes"/"No" strings used by most other switches.
        /// </summary>
        public static string XMLTAG_HSU_RUN_MODE = "RunInBackground";
        public static string XMLTAG_LANGUAGE_USED = "Language";
        public static string XMLTAG_LAST_HEADSET = "LastHS";
        public static string XMLTAG_BT_HOST = "Host";
        public static string XMLTAG_PAIRED_HS_STRING = "PHS";
        public static string XMLTAG_AUDIO_MODE_STRING = "AudioMode";
        public static string XMLTAG_DEFAULT_HEADSET_TYPE = "DefaultHSType";
        public static string XMLTAG_BLUETOOTH_SUPPORTED = "BluetoothSupport";
        public static string XMLTAG_FIRMWARE_UPGRADE_SUPPORT = "FWUpgradeSupport";
        public static string XMLTAG_BLUETOOTH_PASSKEY = "BluetoothPasskey";
        public static string XMLTAG_HS_RECONNECT_TIME = "HSReconnectTime";
        public static string XMLTAG_BT_STACK_INIT_TIME = "BTStackInitTime";
        public static string XMLTAG_NOTIFY_UPDATE_AVAILABLE = "NotifyUpdateAvailable";
        public static string XMLTAG_UPDATE_DOWNLOAD_TIMEOUT = "DownloadTimeout";
        public static string XMLTAG_UPDATE_DURATION = "UpdateFrequency";
        public static string XMLTAG_PAIRED_HEADSET_COUNT = "PairedHeadsetCount";
        public static string XMLTAG_PAIRED_HEADSETS_LIST = "PairedHeadsets";
        public static string XMLTAG_HEADSET_NAME = "Name";
        public static string XMLTAG_HEADSET_MODEL = "Model";
        public static string XMLTAG_HEADSET_BDADDRESS = "BDAddress";
        public static string XMLTAG_HEADSET_SCN = "SCN";
        public static string XMLTAG_HEADSET_WPSM = "PSM";
        /// <summary>
        /// Same tag text as CAppUpdateStrings.XMLTAG_FW_UPDATE. They are separate fields, so
        /// reassigning one leaves the other unchanged.
        /// </summary>
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        public static string XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "PauseMedia";
        public static string XMLTAG_SUPPORT_PRODUCT_CONFIG = "ProductConfigSupport";
        public static string XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY = "CallControlForMSOCOnly";
        public static string XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "ShowMSOCCallCtrlMsg";

        /// <summary>
        /// XML element tags and string values for audio capture configurations.
        /// </summary>
        public static string XMLTAG_AUDIO_FRAME_SIZE = "AudioFrameSize";
        public static string XMLTAG_AUDIO_CHANNEL_COUNT = "ChannelCount";
        public static string XMLTAG_AUDIO_SAMPLE_RATE = "SampleRate";
        public static string XMLTAG_AUDIO_BITS_PER_SAMPLE = "BitsPerSample";
        public static string XMLTAG_AUDIO_DEVICE_1 = "AudioDevice1";
        public static string XMLTAG_AUDIO_DEVICE_2 = "AudioDevice2";


        //***************************************************************
        // SUPPORTED HEADSETS and THE VID XML DEFINITION.
        //***************************************************************
        public static string XMLTAG_SUPPORTED_HS_VID = "SupportedVID";
        public static string XMLTAG_HS_VID_SUB_NODE = "VID";
        /// <summary>
        /// The VID count and the headset-model count attributes are both named "Count". They are
        /// told apart only by the element they sit on, SupportedVID or AMSupportedHS.
        /// </summary>
        public static string XML_ATTRIBUTE_HS_VID_COUNT = "Count";
        public static string XMLTAG_AUDIO_MODE_SUPPORTED_HS = "AMSupportedHS";
        public static string XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT = "Count";
        public static string XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME = "HeadsetModel";


        //***************************************************************
        // XML VALUE STRINGS
        //***************************************************************
        public static string VALUESTRING_HS_NAME_DWO_DECT = "Fenlanix Dect";
        /// <summary>
        /// Two spellings of the Lync model name that differ only by " for". A match on one of them
        /// does not cover the other.
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC = "Fenlanix Dect for Lync";
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC2 = "Fenlanix Dect Lync";
        public static string VALUESTRING_HS_NAME_USB9 = "Fenlanix USB-DHSG";
        public static string VALUESTRING_AUDIOMODE_ON_STRING = "ON";
        public static string VALUESTRING_AUDIOMODE_OFF_STRING = "OFF";
        public static string VALUESTRING_DEFAULT_HEADSET_BLUETOOTH = "1";
        public static string VALUESTRING_DEFAULT_HEADSET_USB = "2";
        /// <summary>
        /// Bluetooth support and run mode are stored as "01"/"00", while most later switches use
        /// "Yes"/"No". Each setting must be checked against its own pair of constants.
        /// </summary>
        public static string VALUESTRING_BLUETOOTH_SUPPORT_ENABLED = "01";
        public static string VALUESTRING_BLUETOOTH_SUPPORT_DISABLED = "00";
        public static string VALUESTRING_BLUETOOTH_PASSKEY_STRING = "0000";
        public static string VALUESTRING_RUN_HSU_IN_BACKGROUND = "01";
        public static string VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND = "00";
        // cmd LPM only on first download for FW2.7
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_01 = "01";
        // cmd LPM off on second part for FW2.7
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_02 = "02";
        public static string VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING = "Yes";
        public static string VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING = "No";
        public static string VALUESTRING_ALLOW_FWUPGRADE_SUPPORT = "Yes";
        public static string VALUESTRING_DONT_ALLOW_FWUPGRADE_SUPPORT = "No";
        public static string VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "Yes";
        public static string VALUESTRING_DONT_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "No";
        public static string VALUESTRING_SUPPORT_PRODUCT_CONFIG = "Yes";
        public static string VALUESTRING_DONT_SUPPORT_PRODUCT_CONFIG = "No";
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = "Yes";
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED = "No";
        /// <summary>
        /// A third state besides "Yes" and "No", meaning the choice about the message has not been
        /// made yet.
        /// </summary>
        public static string VALUESTRING_SHOW_MESSAGE_NOT_DECIDED = "NA";
        public static string VALUESTRING_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "Yes";
        public static string VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "No";
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL = "1";
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_STEREO = "2";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz = "8000";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_11025Hz = "11025";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_22050Hz = "22050";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_44100Hz = "44100";
        public static string VALUESTRING_AUDIO_8_BITS_PER_SAMPLE = "8";
        public static string VALUESTRING_AUDIO_16_BITS_PER_SAMPLE = "16";

        // Pelteza HS VID
        public static string VALUESTRING_PELTEZA_HS_VID = "0x1395";
        public static string VALUESTRING_PELTEZA_BELMEREX_HS_VID = "0x1A17";


        //***************************************************************
        // Default strings
        //***************************************************************
        public static string DEFAULTSTRING_LANGUAGE = CAppLanguages.ENGLISH_LANGUAGE;
        public static string DEFAULTSTRING_BLUETOOTH_SUPPORT = VALUESTRING_BLUETOOTH_SUPPORT_DISABLED;
        public static string DEFAULTSTRING_STARTUP_OPTION = "true";
        public static string DEFAULTSTRING_AUDIOMODE_SETTING = VALUESTRING_AUDIOMODE_OFF_STRING;
        public static string DEFAULTSTRING_HEADSET_TYPE_STRING = "0";
        public static string DEFAULTSTRING_HS_RECONNECT_TIME_STRING = "30";
        public static string DEFAULTSTRING_BT_STACK_INIT_TIME_STRING = "10";
        public static string DEFAULTSTRING_HSU_RUNMODE_STRING = VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND;
        public static string DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING = VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING;
        public static string DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT = "15";
        public static string DEFAULTSTRING_FWUPGRADE_SUPPORT = VALUESTRING_ALLOW_FWUPGRADE_SUPPORT;
        public static string DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE;
        public static string DEFAULTSTRING_SUPPORT_PRODUCT_CONFIG = VALUESTRING_SUPPORT_PRODUCT_CONFIG;
        /// <summary>
        /// Despite the ENABLED in its name, this default holds the disabled value "No".
        /// </summary>
        public static string DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED;
        public static string DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE = VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE;
        /// <summary>
        /// Audio capture defaults to one channel at 8000 Hz with 8 bits per sample.
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_CHANNEL_COUNT = VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL;
        public static string DEFAULTSTRING_AUDIO_SAMPLE_RATE = VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz;
        public static string DEFAULTSTRING_AUDIO_BITS_PER_SAMPLE = VALUESTRING_AUDIO_8_BITS_PER_SAMPLE;
        public static string DEFAULTSTRING_AUDIO_FRAME_SIZE = "20";


        //***************************************************************
        // PDS FILE NAME 
        //***************************************************************
        public static string PDSFILENAME = "Pelteza.dat";


        //***************************************************************
        // PDS STRINGS FOR APPLICATION
        //***************************************************************
        public static string EMPTY_STRING = "";


        //***************************************************************
        // VSF INFO STRINGS FOR ALL SUPPORTED SOFTPHONES
        //***************************************************************
        public static string VSFINFO_ELEMENT_TAG = "PelteZaSFSDK";
        public static string VSFINFO_SF_NODE = "VSFInfo";
        public static string VSFINFO_SFID_ATTRIBUTE = "SFID";
        public static string VSFINFO_SF_ICON_PATH_SUB_NODE = "IconPath";
        public static string VSFINFO_SF_CALLER_NAME_NODE = "LastCallTo";
        public static string VSFINFO_SF_NAME_SUB_NODE = "Name";
    }
    #region CFrmTormeDex Declaration Strings

    /// <summary>
    /// Several fields below are built from fields declared earlier in this class, for example with
    /// string.Format. This relies on initializers running in textual order, so those source fields
    /// must stay above their users.
    /// </summary>
    static class CHeadSetupStrings
    {
        //**********************************************
        // Main form defines and strings
        //**********************************************
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";
        public static string ENABLE_LOGGING_FLAG = "-enablelog";

        /// <summary>
        /// Ends with a dot, so it is a prefix of a Windows Forms window class name, with a further
        /// suffix expected after it.
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";
        /// <summary>
        /// The standard per-machine or per-user Run key path; values stored under it name programs
        /// that Windows starts at logon.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";
        public static string PELTEZA_APP_TITLE = "HeadSetup";

        public static string HSU_PDS_FOLDER_NAME = "PDS";


        //**********************************************
        // Other 
        //**********************************************
        public static string SUPPORTED_MODELS_FILE_NAME = string.Format("{0}\\{1}", CHeadSetupStrings.HSU_PDS_FOLDER_NAME, "HSModels.dat");
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";


        //************************************
        // FW config files
        //************************************
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = string.Format("{0}\\{1}", CHeadSetupStrings.HSU_PDS_FOLDER_NAME, "ProductConfigs");
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        /// <summary>
        /// Default_config.dat and Unknown_config.dat both end with this suffix, so a test on the
        /// suffix alone also matches those two fixed files.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";


        //**********************************************
        // MSOC Registry Key Strings
        //**********************************************
        public static string MSOC_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Communicator";
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";

        //Softphone Selection strings
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";
        /// <summary>
        /// "None" and "UnsupportedSF" sit among the softphone IDs, but they mark no selection and
        /// an unrecognized softphone rather than a real softphone.
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";
        public static string SF_SKYPE_ID = "Skype";
        public static string SF_AIM_ID = "AIM";
        public static string SF_CISCO_ID = "CIPC";
        public static string SF_GALDEVIA_ID = "GaldeviaIP";
        public static string SF_SAMETIME_ID = "Sametime";
        public static string SF_AVAYAONEX_ID = "Galdevia1XC";
        public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";


        //**********************************************
        // CONSTANT UI STRINGS
        //**********************************************
        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. Fenlanix Communications cannot guarantee full functionality. Please check www.headsetvendor.example/headsetup for the latest full released version.";

        //**********************************************
        // IMAGE REALATED STRINGS AND NAMES
        //**********************************************
        public static string BMP_FORMAT_STRING = ".bmp";
        /// <summary>
        /// Extensions include the leading dot and are lowercase. A file named "A.JPG" matches
        /// ".jpg" only with a case-insensitive comparison, and both ".jpg" and ".jpeg" must be
        /// checked for JPEG files.
        /// </summary>
        public static string JPG_FORMAT_STRING = ".jpg";
        public static string JPEG_FORMAT_STRING = ".jpeg";
        public static string PNG_FORMAT_STRING = ".png";

        /// <summary>
        /// Bare folder names with no separators, to be joined under some base directory.
        /// </summary>
        public static string HELP_FILE_REL_PATH_STRING = "Docs";
        public static string IMAGES_PATH_STRING = "Images";

        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";
        /// <summary>
        /// Concatenates to "/update/$File" and "/images/$File". The "$" is literal text here,
        /// because these strings have no interpolation prefix.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update" + CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_FILE;
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images" + CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_FILE;

        /// <summary>
        /// Each pair maps a character in a headset image name to its server form: a space becomes
        /// "_", a hyphen "___" and an underscore "__". The server form of a space equals the plain
        /// underscore, so two names that differ only in space versus underscore give different
        /// server names only through this mapping.
        /// </summary>
        public static string HS_IMAGE_NAME_PART_SPACE = " ";
        public static string HS_IMAGE_NAME_PART_SPACE_AT_SERVER = "_";
        public static string HS_IMAGE_NAME_PART_HYPHEN = "-";
        public static string HS_IMAGE_NAME_PART_HYPHEN_AT_SERVER = "___";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE = "_";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        // Application Icons
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";
        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";
        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";
        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";


        //**********************************************
        // UI Strings - files must be extracted to Images directory
        //**********************************************
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";

        // Softphone Icons
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";
        public static string AIM_ICON_NAME_STRING = "aim.ico";
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";

        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";
        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";

        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";
    }
    #endregion CFrmTormeDex Declaration Strings
}
