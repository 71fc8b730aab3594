/*
 * Holds the registry value names and values, XML tags, folder and file names, installer arguments
 * and firmware version-info tags used for updates. Registry status values are two-digit strings
 * reused under different names. Folder strings end in a backslash so they can be joined by plain
 * concatenation.
 */
namespace ZaldaLin
{
    internal static class CAppUpdateStrings
    {
        public static string HSU_REGNAME_UPDATE_DOWNLOAD_STATUS = "DownloadStatus";
        /// <summary>
        /// The texts "00", "10" and "20" recur under DownloadStatus, RebootRequired and
        /// WatchDogMon, so a value read from the registry must be read by the name it came from.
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
        public static string HSU_REGVALUE_WATCHDOG_DO_NOTHING = "00";
        public static string HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG = "10";
        public static string HSU_REGVALUE_WATCHDOG_LAUNCH_HSU = "20";
        public static string XMLTAG_HSU_UPDATE_VERSION = "HeadSetupVersion";
        public static string XMLTAG_HSU_RELEASE_NOTE_URL = "HSU_ReleaseNote";
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        public static string XMLTAG_FW_UPDATE_HEADSET_DATA = "Headset";
        public static string XMLTAG_FW_UPDATE_HEADSET_MODEL = "Model";
        public static string XMLTAG_FW_UPDATE_HEADSET_FWURL = "FirmwareURL";
        public static string XMLTAG_FWU_INFO_FILENAME_SUFFIX = "FWInfo.xml";
        /// <summary>
        /// Appending the folder parts builds a path, e.g. HSU_UPDATE_INFO_COMMON_FOLDER +
        /// HSU_FIRMWARE_COMMON_FOLDER ends in ProductFirmware\. The leading backslash of the first
        /// expects a base path without a trailing one.
        /// </summary>
        public static string HSU_UPDATE_INFO_COMMON_FOLDER = @"\Sennheiser\";
        public static string HSU_FIRMWARE_COMMON_FOLDER = @"ProductFirmware\";
        public static string HSU_UPDATE_INFO_PREVIOUS_VERSION_FOLDER = @"PreviousVersion\";
        public static string HSU_UPDATE_INFO_CURRENT_VERSION_FOLDER = @"CurrentVersion\";
        public static string HSU_UPDATE_INFO_WEB_ADDRESS = "http://update-server.example/";
        public static string HSU_UPDATE_INFO_XML = "HeadSetupVersionInfo.xml";
        /// <summary>
        /// HSU_ONLY_SETUP_FILENAME + HSU_SETUP_FILENAME_EXTENSION equals this text, but all three
        /// are independent literals, so changing one does not reach the others.
        /// </summary>
        public static string HSU_SETUP_FILENAME = "PelteZa_setup.exe";
        public static string HSU_ONLY_SETUP_FILENAME = "PelteZa_setup";
        public static string HSU_SETUP_FILENAME_EXTENSION = ".exe";
        public static string HSU_WATCHDOG_EXE_FILENAME = "HSUWatchDog.exe";
        public static string HSU_SILENT_INSTALL_RESPONSE_FILENAME = "Setup_Install.iss";
        public static string HSU_SILENT_UPDATE_RESPONSE_FILENAME = "Setup_Update.iss";
        public static string HSU_SILENT_UNINSTALL_RESPONSE_FILENAME = "Setup_Uninstall.iss";
        public static string HSU_UPDATE_SERVICE_NAME = "EvlaVan";
        /// <summary>
        /// Holds two space-separated switches in a single string.
        /// </summary>
        public static string HSU_SILENT_SETUP_ARGUMENTS = "/s /f1";
        public static string HSU_INSTALLER_UPDATE_ARGUMENT = "-HeadsetupUpdate";
        public static string HSU_UPDATE_NO_PREVIOUS_VERSION = "";
        public static string HSU_CONFIGS_REGISTRY_KEY_PATH = @"SOFTWARE\Fenlanix Communications\HeadSetup\Configs";
        public static string HSU_RUN_MODE_REGISTRY_KEY = "Run Mode";
        /// <summary>
        /// Element names in the firmware version-info file, under the root
        /// FWU_VERSION_INFO_FILE_ROOT; like all XML names they are case-sensitive.
        /// </summary>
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
        /// FWU_NO_NEW_VERSION_AVAILABLE and FWU_NEXT_HEADSET_CURRENT_VERSION both hold "-", so the
        /// text alone does not show which one was meant.
        /// </summary>
        public static string FWU_NO_NEW_VERSION_AVAILABLE = "-";
        public static string FWU_NEXT_HEADSET_CURRENT_VERSION = "-";
        /// <summary>
        /// Versions are kept as text, so a string comparison orders them by character; for example
        /// "63" sorts before "7".
        /// </summary>
        public static string FWU_NOT_SUPPORTED_CURRENT_VERSION = "1.0";
        public static string FWU_DW_OFFICE_HEADSET_MODEL = "Fenlanix DECT";
        public static string FWU_DW_OFFICE_CURRENT_VERSION = "63";
    }
}
