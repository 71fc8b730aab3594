/*
 * Gathers the fixed texts and numbers that the application updater works with: registry value
 * names and their two-digit state codes, tags of the update-info and settings XML files, and
 * folder and file names for installers and drivers. It also holds installer argument fragments,
 * update-service command numbers and device identity strings. CAppLanguages lists language codes,
 * and CAppPDSDataStrings holds the tag names and allowed values of the settings data file, plus
 * DEFAULTSTRING fields built from those values. Apart from the three Int32 consts, every member is
 * a non-readonly public static field, so code in the assembly can reassign it at run time.
 */
using System;

namespace ZaldaLin
{
    internal static class CAppUpdateStrings
    {

        public static String HSU_REGNAME_UPDATE_DOWNLOAD_STATUS = "DownloadStatus";
        /// <summary>
        /// Registry state codes are two-character strings, so a stored 0 or 000 would not equal 00
        /// in a string comparison.
        /// </summary>
        public static String HSU_REGVALUE_LAST_DOWNLOAD_COMPLETE = "00";
        public static String HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED = "10";

        public static String HSU_REGNAME_REBOOT_REQUIRED = "RebootRequired";
        public static String HSU_REGVALUE_NO_REBOOT_REQUIRED = "00";
        /// <summary>
        /// RebootRequired has four codes, 00, 10, 20 and 30, each a distinct text.
        /// </summary>
        public static String HSU_REGVALUE_RUN_UPDATE_SETUP = "10";
        public static String HSU_REGVALUE_RUN_REVERT_SETUP = "20";
        public static String HSU_REGVALUE_RESTORE_AFTER_UPDATE = "30";


        public static String HSU_REGNAME_DESTINATION_DIRECTORY = "DestinationDir";
        public static String HSU_REGNAME_UPDATE_CHECKED_ON = "UpdateCheckedOn";
        public static String HSU_REGNAME_CURRENT_VERSION = "CurrentVersion";
        public static String HSU_REGNAME_PREVIOUS_VERSION = "PreviousVersion";


        public static String HSU_REGNAME_WATCHDOG_MONITOR = "WatchDogMon";
        public static String HSU_REGNAME_HSU_UPDATE_URL = "HSUUpdateURL";
        public static String HSU_REGNAME_INSTALLED_LANGUAGE = "InstallnData";


        /// <summary>
        /// The watchdog codes reuse the texts 00, 10 and 20 of the other registry states, so a read
        /// value only has meaning together with the value name it came from.
        /// </summary>
        public static String HSU_REGVALUE_WATCHDOG_DO_NOTHING = "00";
        public static String HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG = "10";
        public static String HSU_REGVALUE_WATCHDOG_LAUNCH_HSU = "20";




        public static String XMLTAG_HSU_UPDATE_VERSION = "HeadSetupVersion";
        public static String XMLTAG_HSU_RELEASE_NOTE_URL = "HSU_ReleaseNote";

        public static String XMLTAG_FW_UPDATE = "FWUpdate";
        public static String XMLTAG_FW_UPDATE_HEADSET_DATA = "Headset";
        public static String XMLTAG_FW_UPDATE_HEADSET_MODEL = "Model";
        public static String XMLTAG_FW_UPDATE_HEADSET_FWURL = "FirmwareURL";

        public static String XMLTAG_FW_UPDATE_DFU_INFO_FILE_URL = "DFUInfoFile";
        /// <summary>
        /// Has no leading separator, so whatever is put in front of it becomes the start of the
        /// file name itself: a prefix of ABC gives ABCFWInfo.xml.
        /// </summary>
        public static String XMLTAG_FWU_INFO_FILENAME_SUFFIX = "FWInfo.xml";



        /// <summary>
        /// These folder names start and end with a backslash, so they are appended to a base path
        /// that has no trailing separator, and they leave one in place for the next name.
        /// </summary>
        public static String HSU_UPDATE_INFO_COMMON_FOLDER = "\\Fenlanix\\";
        public static String HSU_UPDATE_INFO_HSU_FOLDER = "\\HSU\\";
        public static String DRIVER_UPDATE_INFO_COMMON_FOLDER = "\\CapricornUpdate\\";
        public static String DRIVER_UPDATE_INSTALLER_FILE_NAME = "dpinst.exe";
        /// <summary>
        /// There is one installer per processor architecture, x86 and amd64; this class leaves the
        /// choice between them to the caller.
        /// </summary>
        public static String DRIVER_UPDATE_INSTALL_32BIT_FILE_NAME = "dpinst_x86.exe";
        public static String DRIVER_UPDATE_INSTALL_64BIT_FILE_NAME = "dpinst_amd64.exe";


        /// <summary>
        /// Unlike the folders above, this name and the version folders end with a separator but do
        /// not start with one, so they follow a path that already ends in one.
        /// </summary>
        public static String HSU_FIRMWARE_COMMON_FOLDER = "ProductFirmware\\";


        public static String HSU_UPDATE_INFO_PREVIOUS_VERSION_FOLDER = "PreviousVersion\\";
        public static String HSU_UPDATE_INFO_CURRENT_VERSION_FOLDER = "CurrentVersion\\";



        /// <summary>
        /// Ends with a slash, so a file name such as HSU_UPDATE_INFO_XML can be appended directly
        /// to form the address of the info file.
        /// </summary>
        public static String HSU_UPDATE_INFO_WEB_ADDRESS = "http://updates.example/";
        public static String HSU_UPDATE_INFO_XML = "HeadSetupVersionInfo.xml";
        public static String HSU_SETUP_FILENAME = "PelteZa_setup.exe";
        public static String HSU_SETUPMSI_FILENAME = "PelteZa_setup.msi";
        /// <summary>
        /// Ends with _v, so a version and HSU_SETUP_FILENAME_EXTENSION are appended to it: version
        /// 2.3 gives this prefix followed by 2.3.msi.
        /// </summary>
        public static String HSU_ONLY_SETUP_FILENAME = "Fenlanix_HeadSetup_v";
        public static String HSU_SETUP_FILENAME_EXTENSION = ".msi";
        // v2.2.7
        public static String HSU_SETUP_ARGS_FOR_XP = "/v\"LAUNCHATSTART=1 /l*v HeadSetupUpdateLog.txt";
        /// <summary>
        /// Starts with a backslash so it can follow a base folder, and ends with a double quote.
        /// HSU_SETUP_ARGS_FOR_XP and HSU_SETUP_ARGS_LAUNCHOPT each open a quote after /v that they
        /// do not close, so placing this text after them balances that quote. The /l*v switch asks
        /// the Windows Installer for a verbose log to the file named after it.
        /// </summary>
        public static String HSU_SETUP_LOGFILE_NAME_WITH_FOLDER = "\\Fenlanix\\HeadSetupUpdateLog.txt\"";
        /// <summary>
        /// The leading space lets this text be appended straight after other text, and the trailing
        /// space separates it from the log path that must follow.
        /// </summary>
        public static String HSU_SETUP_ARGS_LAUNCHOPT = " /v\"LAUNCHATSTART=1 /l*v ";

        public static String HSU_UPDATE_NO_PREVIOUS_VERSION = "";

        /// <summary>
        /// Holds no hive name, so it is a subkey path opened relative to a root key such as
        /// Registry.LocalMachine or Registry.CurrentUser.
        /// </summary>
        public static String HSU_CONFIGS_REGISTRY_KEY_PATH = "SOFTWARE\\Fenlanix Communications\\HeadSetup\\Configs";
        public static String HSU_RUN_MODE_REGISTRY_KEY = "Run Mode";

        /// <summary>
        /// These end with a backslash and do not start with one, so they chain onto a path that
        /// already ends in a separator.
        /// </summary>
        public static string HSU_APP_FENLANIX_ENTERPRISE_INSTALL = "EnterpriseInstall\\";
        public static string HSU_APP_OUTPUT_FOLDER = "Output\\";
        public static string HSU_APP_FENLANIX_ENTERPRISE_INSTALLER = "FenlanixEnterpriseManager\\";

        public static string HSU_CONFIGURATION_FILE_NAME = "HeadSetupOptions.xml";
        public static string HSU_WATCHDOG_EXE_FILENAME = "HSUWatchDog.exe";

        /// <summary>
        /// HSU_SILENT_SETUP_ARGUMENTS ends at /f1 with no space, so a response-file path is
        /// appended right after it: C:\t\Setup_Update.iss gives /s /f1C:\t\Setup_Update.iss.
        /// </summary>
        public static String HSU_SILENT_INSTALL_RESPONSE_FILENAME = "Setup_Install.iss";
        public static String HSU_SILENT_UPDATE_RESPONSE_FILENAME = "Setup_Update.iss";
        public static String HSU_SILENT_UNINSTALL_RESPONSE_FILENAME = "Setup_Uninstall.iss";
        /// <summary>
        /// %windir% is not expanded by the string itself; a path built from it needs
        /// Environment.ExpandEnvironmentVariables before it names a real folder.
        /// </summary>
        public static String WINDOWS_FOLDER = "%windir%\\";
        public static String SYSTEM32_FOLDER = "system32\\";

        public static String HSU_SERVICE_UPDATER_STATUS_REG_KEY = "ServiceUpdate";
        /// <summary>
        /// The service update status uses 20 for pending and 00 for done, stored as text under the
        /// name in HSU_SERVICE_UPDATER_STATUS_REG_KEY.
        /// </summary>
        public static String HSU_SERVICE_UPDATER_STATUS_REG_KEY_TO_BEDONE = "20";
        public static String HSU_SERVICE_UPDATER_STATUS_REG_KEY_DONE = "00";


        /// <summary>
        /// The name by which the service is looked up, which is distinct from its executable file
        /// name in HSU_UPDATE_SERVICE_FILE_NAME.
        /// </summary>
        public static String HSU_UPDATE_SERVICE_NAME = "EvlaVan";
        /// <summary>
        /// Custom commands to the update service (ServiceController.ExecuteCommand, 128-255).
        /// DWNLD_CMPLT: an update check is done, the service records its date (UpdateCheckedOn).
        /// </summary>
        public const Int32 HSU_SERVICE_CONST_CMD_DWNLD_CMPLT = 133;
        /// <summary>
        /// Because these are consts, their numbers are copied into each caller at compile time, so
        /// changing one means rebuilding every user; the service's custom-command handler must
        /// switch on the same values.
        /// </summary>
        public const Int32 HSU_SERVICE_CONST_CMD_DELETE_FOLDERS = 141;
        public const Int32 HSU_SERVICE_CONST_CMD_FORCE_STOP = 142;


        // FWU 
        public static String HSU_SILENT_SETUP_ARGUMENTS = "/s /f1";
        public static String HSU_INSTALLER_UPDATE_ARGUMENT = "-HeadsetupUpdate";
        /// <summary>
        /// This field and FWU_NEXT_HEADSET_CURRENT_VERSION are both a single hyphen, so a stored or
        /// displayed hyphen cannot tell the two cases apart.
        /// </summary>
        public static String FWU_NO_NEW_VERSION_AVAILABLE = "-";
        public static String FWU_NEXT_HEADSET_CURRENT_VERSION = "-";
        public static String FWU_NOT_SUPPORTED_CURRENT_VERSION = "1.0";

        // Version 02.03.01
        public static String FWU_DW_OFFICE_HEADSET_MODEL = "Fenlanix DECT";
        public static String FWU_DW_OFFICE_CURRENT_VERSION = "63";
        public static String FWU_HEADSET_CONFIG_URL = "FileName";
        public static String FWU_HEADSET_CONFIG_VERSION = "Version";

        public static String PELTEZA_DEVICE_IN_DFU_MODE_STRING = "Fenlanix device upgrade mode";
        /// <summary>
        /// The C# escapes yield \\?\hid#vid_1395&amp;pid_000a, the start of a Windows HID device
        /// interface path, written in lower case.
        /// </summary>
        public static String PELTEZA_DEVICE_IN_DFU_MODE_PATH = "\\\\?\\hid#vid_1395&pid_000a";
        public static String PELTEZA_DEVICE_DRIVER_PROVIDER_NAME = "Fenlanix Communications A/S";
        /// <summary>
        /// VID and PID here have no 0x prefix, unlike VALUESTRING_PELTEZA_HS_VID, so the two
        /// formats cannot be compared directly.
        /// </summary>
        public static String PELTEZA_DEVICE_IN_DFU_MODE_VID = "1395";
        public static String PELTEZA_DEVICE_IN_DFU_MODE_PID = "000b";


        // Self Update Implementation
        public static String HSU_UPDATE_SERVICE_FILE_NAME = "EvlaVan.exe";
        /// <summary>
        /// Differs from HSU_UPDATE_SERVICE_FILE_NAME only by the _New suffix before .exe.
        /// </summary>
        public static String HSU_UPDATE_TEMP_SERVICE_FILE_NAME = "EvlaVan_New.exe";
        /// <summary>
        /// A verbatim string that starts with a backslash, so it is appended to a base folder
        /// without a trailing separator; it points into the .NET Framework v2.0.50727 folder.
        /// </summary>
        public static String SERVICE_INSTALL_UTILITY_PATH = @"\Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe";
        /// <summary>
        /// The trailing space separates the /u switch from the service executable path appended
        /// after it.
        /// </summary>
        public static String UNINSTALL_WINDOWS_SERVICE_ARGUMENTS = "/u ";
        // Service Event Log Related Definitions
        public static String PELTEZA_SERVICES_EVENT_LOG_SOURCE_NAME = "PeltezaServiceLogSource";
        public static String PELTEZA_SERVICES_EVENT_LOG_NAME = "PeltezaServiceLog";

        // Tags of the firmware version info file that the older update code reads.
        public static String FWU_VERSION_INFO_FILE_ROOT = "PelteZaAppHSFWU";
        /// <summary>
        /// Each tag text here also appears in a field of the firmware strings class in NorreTro, so
        /// changing one copy leaves the other unchanged.
        /// </summary>
        public static String FWU_VERSION_INFO_HEADSET_MODEL = "Model";
        public static String FWU_VERSION_INFO_HEADSET_VERSION = "HeadsetVersion";
        public static String FWU_VERSION_INFO_BASESTATION_VERSION = "BaseStationVersion";
        public static String FWU_VERSION_INFO_RELEASE_NOTE = "ReleaseNote";
        public static String FWU_VERSION_INFO_HS_FW_FILE = "HeadsetFWFile";
        public static String FWU_VERSION_INFO_BASESTATION_FW_FILE = "BaseStationFWFile";
    }



    /// <summary>
    /// These are two-letter lower-case ISO 639-1 language codes, a form CultureInfo accepts as a
    /// neutral culture name.
    /// </summary>
    internal static class CAppLanguages
    {
        public static String ENGLISH_LANGUAGE = "en";
        public static String GERMAN_LANGUAGE = "de";
        public static String FRENCH_LANGUAGE = "fr";
        public static String SPANISH_LANGUAGE = "es";
        public static String ITALIAN_LANGUAGE = "it";
        public static String DANISH_LANGUAGE = "da";
        public static String SWEDISH_LANGUAGE = "sv";
        public static string DUTCH_LANGUAGE = "nl";
    }


    // Data in Pelteza.DAT file when using Enterprise Install
    internal static class CAppPDSDataStrings
    {
        public static String XMLTAG_PELTEZA_ROOT_NODE = "PelteZaApp";
        public static String SOFTPHONE_KEY_NAME = "SoftphoneKey";
        public static String XMLTAG_START_UP_OPTION = "LaunchOption";
        public static String XMLTAG_HSU_RUN_MODE = "RunInBackground";
        public static String XMLTAG_LANGUAGE_USED = "Language";
        public static String XMLTAG_LAST_HEADSET = "LastHS";
        public static String XMLTAG_BT_HOST = "Host";
        public static String XMLTAG_PAIRED_HS_STRING = "PHS";
        public static String XMLTAG_AUDIO_MODE_STRING = "AudioMode";
        public static String XMLTAG_DEFAULT_HEADSET_TYPE = "DefaultHSType";
        public static String XMLTAG_BLUETOOTH_SUPPORTED = "BluetoothSupport";
        public static String XMLTAG_FIRMWARE_UPGRADE_SUPPORT = "FWUpgradeSupport";
        public static String XMLTAG_BLUETOOTH_PASSKEY = "BluetoothPasskey";
        public static String XMLTAG_HS_RECONNECT_TIME = "HSReconnectTime";
        public static String XMLTAG_BT_STACK_INIT_TIME = "BTStackInitTime";
        public static String XMLTAG_NOTIFY_UPDATE_AVAILABLE = "NotifyUpdateAvailable";
        public static String XMLTAG_UPDATE_DOWNLOAD_TIMEOUT = "DownloadTimeout";

        public static String XMLTAG_UPDATE_DURATION = "UpdateFrequency";





        public static String XMLTAG_PAIRED_HEADSET_COUNT = "PairedHeadsetCount";
        public static String XMLTAG_PAIRED_HEADSETS_LIST = "PairedHeadsets";
        public static String XMLTAG_LOGSPREPORT_INCLOUD = "LogSPReportInCloud";
        public static String XMLTAG_HEADSET_NAME = "Name";
        public static String XMLTAG_HEADSET_MODEL = "Model";
        public static String XMLTAG_HEADSET_BDADDRESS = "BDAddress";
        public static String XMLTAG_HEADSET_SCN = "SCN";
        public static String XMLTAG_HEADSET_WPSM = "PSM";
        public static String XMLTAG_FW_UPDATE = "FWUpdate";

		public static String XMLTAG_AUDIO_MODE_SUPPORTED_HS = "AMSupportedHS";
		/// <summary>
		/// Count here and in XML_ATTRIBUTE_HS_VID_COUNT is the same text, used on different parent
		/// nodes.
		/// </summary>
		public static String XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT = "Count";
		public static String XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME = "HeadsetModel";

        public static String XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "PauseMedia";

        // Product Configuration Support
        public static String XMLTAG_SUPPORT_PRODUCT_CONFIG = "ProductConfigSupport";


        // MSOC Features Support
        public static String XMLTAG_MSOCSTATUSREFRESH_TIMER_CONFIG= "MSOCStatusRefreshTimerPeriod";
        public static String XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY="CallControlForMSOCOnly";
        public static String XMLTAG_DEFAULT_SP_ID = "DefaultSPID";
        public static String XMLTAG_DEFAULT_HS_MODEL_NAME = "DefaultHSModelName";
        public static String XMLTAG_DEFAULT_HS_USB_PATH = "DefaultHSUSBPath";

        public static String XMLTAG_PELTEZA_VERSION = "PeltezaVersion";
        public static String XMLTAG_EU_VERSION = "EUVersion";
        public static String XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "ShowMSOCCallCtrlMsg";

        public static String XMLTAG_ENABLE_AUTO_UPDATES = "EnableAutoUpdates";

        // Audio Device Settings
        public static String XMLTAG_AUDIO_FRAME_SIZE = "AudioFrameSize";
        public static String XMLTAG_AUDIO_CHANNEL_COUNT = "ChannelCount";
        public static String XMLTAG_AUDIO_SAMPLE_RATE = "SampleRate";
        public static String XMLTAG_AUDIO_BITS_PER_SAMPLE = "BitsPerSample";
        public static String XMLTAG_AUDIO_DEVICE_1 = "AudioDevice1";
        public static String XMLTAG_AUDIO_DEVICE_2 = "AudioDevice2";
        public static String XMLTAG_SUPPORTED_HS_VID = "SupportedVID";
        public static String XMLTAG_HS_VID_SUB_NODE = "VID";
        public static String XML_ATTRIBUTE_HS_VID_COUNT = "Count";

        public static String XMLTAG_FWU_MODE = "FWUMode";
         /***********************************
        * String DEFINITIONS
        ***********************************/

        // Version 02.03.00.06 - Audio Settings - Start
        public static String VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL = "1";
        public static String VALUESTRING_AUDIO_CHANNEL_COUNT_STEREO = "2";
        /// <summary>
        /// Sample rates are plain decimal text; 11025 and 22050 are a quarter and a half of 44100.
        /// </summary>
        public static String VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz = "8000";
        public static String VALUESTRING_AUDIO_SAMPLE_RATE_11025Hz = "11025";
        public static String VALUESTRING_AUDIO_SAMPLE_RATE_22050Hz = "22050";
        public static String VALUESTRING_AUDIO_SAMPLE_RATE_44100Hz = "44100";
        public static String VALUESTRING_AUDIO_8_BITS_PER_SAMPLE = "8";
        public static String VALUESTRING_AUDIO_16_BITS_PER_SAMPLE = "16";

        // Default String to compare VID & PID
        public static String VALUESTRING_PELTEZA_HS_VID = "0x1395";
        /// <summary>
        /// Both VIDs carry a 0x prefix, which Convert.ToInt32(value, 16) accepts, so 0x1395 parses
        /// to 5013; int.Parse with NumberStyles.HexNumber rejects the prefix.
        /// </summary>
        public static String VALUESTRING_PELTEZA_OTICON_HS_VID = "0x1A17";

        // Version 02.03.00.06 - Audio Settings - End

        public static String PDSFILENAME = "Pelteza.dat";
        public static String SFINFOFILENAME = "SoftphoneInfo.dat";
        public static String EMPTY_STRING = "";

        public static String VALUESTRING_HS_NAME_DWO_DECT = "Fenlanix Dect";
        public static String VALUESTRING_HS_NAME_DWO_DECT_LYNC = "Fenlanix Dect for Lync";
        public static String VALUESTRING_HS_NAME_DWO_DECT_LYNC2 = "Fenlanix Dect Lync";

        public static String VALUESTRING_HS_NAME_SD = "Fenlanix SD";
        public static String VALUESTRING_HS_NAME_D10 = "Fenlanix D 10";
        public static String VALUESTRING_HS_NAME_D10_LYNC = "Fenlanix D 10 for Lync";
        public static String VALUESTRING_HS_NAME_SD_LYNC = "Fenlanix SD for Lync";
        public static String VALUESTRING_HS_NAME_USB9 = "Fenlanix USB-DHSG";
        /// <summary>
        /// The LOGSP and LOGEXP pairs hold identical texts in separate fields.
        /// </summary>
        public static String VALUESTRING_LOGSPREPORT_INCLOUD_ENABLED = "Yes";
        public static String VALUESTRING_LOGEXPREPORT_INCLOUD_ENABLED = "Yes";
        public static String VALUESTRING_LOGSPREPORT_INCLOUD_DISABLED = "No";
        public static String VALUESTRING_LOGEXPREPORT_INCLOUD_DISABLED = "No";
        public static String VALUESTRING_AUDIOMODE_ON_STRING = "ON";
        public static String VALUESTRING_AUDIOMODE_OFF_STRING = "OFF";
        public static String VALUESTRING_DEFAULT_HEADSET_BLUETOOTH = "1";
        public static String VALUESTRING_DEFAULT_HEADSET_USB = "2";
        /// <summary>
        /// Bluetooth support and background run mode use the two-digit texts 01 and 00, not the Yes
        /// and No used by most flags here.
        /// </summary>
        public static String VALUESTRING_BLUETOOTH_SUPPORT_ENABLED = "01";
        public static String VALUESTRING_BLUETOOTH_SUPPORT_DISABLED = "00";
        public static String VALUESTRING_BLUETOOTH_PASSKEY_STRING = "0000";
        public static String VALUESTRING_RUN_HSU_IN_BACKGROUND = "01";
        public static String VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND = "00";


        public static String VALUESTRING_FIRMWARE_UPDATE_PART_01 = "01";
        public static String VALUESTRING_FIRMWARE_UPDATE_PART_02 = "02";

        public static String VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING = "Yes";
        public static String VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING = "No";
        public static String VALUESTRING_ENABLE_AUTO_UPDATES = "Yes";
        public static String VALUESTRING_DONT_ENABLE_AUTO_UPDATES = "No";
        public static String VALUESTRING_ALLOW_FWUPGRADE_SUPPORT = "Yes";
        public static String VALUESTRING_DONT_ALLOW_FWUPGRADE_SUPPORT = "No";


        public static String VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "Yes";
        public static String VALUESTRING_DONT_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "No";

        public static String VALUESTRING_SUPPORT_PRODUCT_CONFIG = "Yes";
        public static String VALUESTRING_DONT_SUPPORT_PRODUCT_CONFIG = "No";

        // MSOC Features Support
        public static String VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = "Yes";
        public static String VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED = "No";


        /// <summary>
        /// NA is a third state alongside Yes and No, so a plain boolean cannot hold this setting
        /// without losing it.
        /// </summary>
        public static String VALUESTRING_SHOW_MESSAGE_NOT_DECIDED = "NA";
        public static String VALUESTRING_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "Yes";
        public static String VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "No";


        // Set the Firmware Upgrade Mode 
        public static String VALUETAG_FWU_MODE_TECHUSER = "Tech";
        public static String VALUETAG_FWU_MODE_SIMPLEUSER = "Simple";

        /// <summary>
        /// The DEFAULTSTRING fields are set from fields declared above them. C# runs static
        /// initializers in textual order, so moving a referenced VALUESTRING field below the
        /// default that uses it would leave that default null. Each default copies the reference at
        /// initialization, so reassigning a VALUESTRING field later does not change the default.
        /// The language default comes from CAppLanguages, whose initializers run when that class is
        /// first touched.
        /// </summary>
        public static String DEFAULTSTRING_LANGUAGE = CAppLanguages.ENGLISH_LANGUAGE;
        public static String DEFAULTSTRING_BLUETOOTH_SUPPORT = VALUESTRING_BLUETOOTH_SUPPORT_DISABLED;
        /// <summary>
        /// Lower-case true, which bool.Parse accepts because it ignores case.
        /// </summary>
        public static String DEFAULTSTRING_STARTUP_OPTION = "true";
        public static String DEFAULTSTRING_AUDIOMODE_SETTING = VALUESTRING_AUDIOMODE_OFF_STRING;
        /// <summary>
        /// 0 matches neither VALUESTRING_DEFAULT_HEADSET_BLUETOOTH (1) nor
        /// VALUESTRING_DEFAULT_HEADSET_USB (2).
        /// </summary>
        public static String DEFAULTSTRING_HEADSET_TYPE_STRING = "0";
        /// <summary>
        /// Numeric defaults are kept as text, so they must be parsed, for instance with int.Parse,
        /// before any arithmetic.
        /// </summary>
        public static String DEFAULTSTRING_HS_RECONNECT_TIME_STRING = "30";
        public static String DEFAULTSTRING_BT_STACK_INIT_TIME_STRING = "10";
        public static String DEFAULTSTRING_HSU_RUNMODE_STRING = VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND;
        public static String DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING = VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING;
        public static String DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT = "15";
        public static String DEFAULTSTRING_FWUPGRADE_SUPPORT = VALUESTRING_ALLOW_FWUPGRADE_SUPPORT;
        public static String DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE;

        public static String DEFAULTSTRING_SUPPORT_PRODUCT_CONFIG = VALUESTRING_SUPPORT_PRODUCT_CONFIG;

        /// <summary>
        /// Takes the value of the DISABLED field, No.
        /// </summary>
        public static String DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED;
        public static String DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE = VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE;

        /// <summary>
        /// With these defaults of 1 channel, 8000 samples per second and 8 bits, PCM audio runs at
        /// 1 × 8000 × 1 byte = 8000 bytes a second.
        /// </summary>
        public static String DEFAULTSTRING_AUDIO_CHANNEL_COUNT = VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL;
        public static String DEFAULTSTRING_AUDIO_SAMPLE_RATE = VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz;
        public static String DEFAULTSTRING_AUDIO_BITS_PER_SAMPLE = VALUESTRING_AUDIO_8_BITS_PER_SAMPLE;
        public static String DEFAULTSTRING_AUDIO_FRAME_SIZE = "20";


        /// <summary>
        /// Defaults to Simple, the VALUETAG_FWU_MODE_SIMPLEUSER text, not Tech.
        /// </summary>
        public static String DEFAULTSTRING_FWU_MODE = VALUETAG_FWU_MODE_SIMPLEUSER;

        // Softphone information file
        public static String VSFINFO_ELEMENT_TAG = "PelteZaSFSDK";
        public static String VSFINFO_SF_NODE = "VSFInfo";
        public static String VSFINFO_SFID_ATTRIBUTE = "SFID";
        public static String VSFINFO_SF_ICON_PATH_SUB_NODE = "IconPath";
        public static String VSFINFO_SF_CALLER_NAME_NODE = "LastCallTo";
        public static String VSFINFO_SF_NAME_SUB_NODE = "Name";
    }
}
