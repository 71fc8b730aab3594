namespace ZaldaLin
{
    /// <summary>
    /// Registry value names, two-character status codes, XML tags and file names for the update
    /// flow. The fields are not readonly, so any code in the assembly can reassign them.
    /// </summary>
    static internal class CAppUpdateStrings
    {
        /// <summary>
        /// This will hold value of registry key which accessed by setup running 
        /// application start mode may be in normal or appupdate 
        /// tabvalue 10
        /// </summary>
        public static string HSU_REGNAME_UPDATE_DOWNLOAD_STATUS = "DownloadStatus";
        /// <summary>
        /// 00 - Indicates last update set up successfully downloaded
        /// </summary>
        public static string HSU_REGVALUE_LAST_DOWNLOAD_COMPLETE = "00";
        /// <summary>
        /// 10 -  Indicates  application start mode is may be normal or appupdate
        /// </summary>
        public static string HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED = "10";
        /// <summary>
        /// It will contain value of setup call flag
        /// tabvalue 20
        /// </summary>
        public static string HSU_REGNAME_REBOOT_REQUIRED = "RebootRequired";
        /// <summary>
        /// 00 - value indicates setup should be called with out any params
        /// </summary>
        public static string HSU_REGVALUE_NO_REBOOT_REQUIRED = "00";
        /// <summary>
        /// 10 - value indicates setup should be called with update option
        /// </summary>
        public static string HSU_REGVALUE_RUN_UPDATE_SETUP = "10";
        /// <summary>
        /// 20 - value indicates setup should be called with revert option
        /// </summary>
        public static string HSU_REGVALUE_RUN_REVERT_SETUP = "20";
        /// <summary>
        /// Destination folder where application has been installed
        /// tabvalue REG_SZ
        /// </summary>
        public static string HSU_REGNAME_DESTINATION_DIRECTORY = "DestinationDir";
        /// <summary>
        /// Holds update check time
        /// tabvalue REG_SZ
        /// </summary>
        public static string HSU_REGNAME_UPDATE_CHECKED_ON = "UpdateCheckedOn";
        /// <summary>
        /// Holds current version detail of HeadSetup Application
        /// tabvalue REG_SZ
        /// </summary>
        public static string HSU_REGNAME_CURRENT_VERSION = "CurrentVersion";
        /// <summary>
        /// Holds previous version detail of HeadSetup Application
        /// this holds information - if user has opted to revert to previous update
        /// tabvalue REG_SZ
        /// </summary>
        public static string HSU_REGNAME_PREVIOUS_VERSION = "PreviousVersion";
        /// <summary>
        /// A watch dog monitor is helped to check application shut down 
        /// statues during update time. this is to ensure application 
        /// closed properly or not
        /// tabvalue REG_SZ
        /// </summary>
        public static string HSU_REGNAME_WATCHDOG_MONITOR = "WatchDogMon";
        /// <summary>
        /// Contains HSU current version URL to download
        /// tabvalue REG_SZ
        /// </summary>
        public static string HSU_REGNAME_HSU_UPDATE_URL = "HSUUpdateURL";
        /// <summary>
        /// Value 00 - indicates do nothing watchdog application will close if application doesn't respond for couple of seconds
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_DO_NOTHING = "00";
        /// <summary>
        /// Value 10 - indicates get display a message to user asking to restart headsetupp manully addition to close application if crashed
        /// when update is set up downloaded and ready to start setup update
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG = "10";
        /// <summary>
        /// Value 20 - indicates relaunch the HSU after update completed
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_LAUNCH_HSU = "20";

        /// <summary>
        /// XML tag name - This will hold value of update version from server
        /// </summary>
        public static string XMLTAG_HSU_UPDATE_VERSION = "HeadSetupVersion";
        /// <summary>
        /// XML tag name - contains HS HSU releasenote URL
        /// </summary>
        public static string XMLTAG_HSU_RELEASE_NOTE_URL = "HSU_ReleaseNote";
        /// <summary>
        /// XML tag name - contains FWUpdate releasenote tag "FWUpdate"
        /// </summary>
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        /// <summary>
        /// XML tag name - contains FWUpdate HS data tag "Headset"
        /// </summary>
        public static string XMLTAG_FW_UPDATE_HEADSET_DATA = "Headset";
        /// <summary>
        /// XML tag name - contains FWUpdate HS data tag "Model"
        /// </summary>
        public static string XMLTAG_FW_UPDATE_HEADSET_MODEL = "Model";
        /// <summary>
        /// XML tag name - contains FWUpdate HS data tag "FirmwareURL"
        /// </summary>
        public static string XMLTAG_FW_UPDATE_HEADSET_FWURL = "FirmwareURL";

        /// <summary>
        /// It is a filename suffix of FWUInfo.XML file. 
        /// </summary>
        public static string XMLTAG_FWU_INFO_FILENAME_SUFFIX = "FWInfo.xml";
        /// <summary>
        /// This is the folder name on user machine where HSU artifacts are kept
        /// </summary>
        public static string HSU_UPDATE_INFO_COMMON_FOLDER = "\\Fenlanix\\";
        /// <summary>
        /// This is the folder name on user machine where HSU artifacts are kept
        /// </summary>
        public static string HSU_FIRMWARE_COMMON_FOLDER = "ProductFirmware\\";
        /// <summary>
        /// This is the folder name on user machine where HSU keeps PreviousVersion update artifacts
        /// </summary>
        public static string HSU_UPDATE_INFO_PREVIOUS_VERSION_FOLDER = "PreviousVersion\\";
        /// <summary>
        /// This is the folder name on user machine where HSU keeps CurrentVersion update artifacts
        /// </summary>
        public static string HSU_UPDATE_INFO_CURRENT_VERSION_FOLDER = "CurrentVersion\\";
        /// <summary>
        /// A URL to download updates on demand 
        /// </summary>
        public static string HSU_UPDATE_INFO_WEB_ADDRESS = "http://updates.example/";
        /// <summary>
        /// This is a filename to download HSU update info from predefined URL
        /// </summary>
        public static string HSU_UPDATE_INFO_XML = "HeadSetupVersionInfo.xml"; 

        /// <summary>
        /// This value will hold  the content for hslor.Location
        /// </summary>
        public static string HSU_SETUP_FILENAME = "PelteZa_setup.exe";
        /// <summary>
        /// This value will hold  the content for m_hslor.FileName
        /// </summary>
        public static string HSU_ONLY_SETUP_FILENAME = "PelteZa_setup";
        /// <summary>
        /// This value will hold  the content for m_hslor.FileType
        /// </summary>
        public static string HSU_SETUP_FILENAME_EXTENSION = ".exe";
        /// <summary>
        /// HSU watch dog executable file name. 
        /// </summary>
        public static string HSU_WATCHDOG_EXE_FILENAME = "HSUWatchDog.exe";
        /// <summary>
        /// silent setup response file for install
        /// </summary>
        public static string HSU_SILENT_INSTALL_RESPONSE_FILENAME = "Setup_Install.iss";
        /// <summary>
        /// silent setup response file for update
        /// </summary>
        public static string HSU_SILENT_UPDATE_RESPONSE_FILENAME = "Setup_Update.iss";
        /// <summary>
        /// silent setup response file for revert
        /// </summary>
        public static string HSU_SILENT_UNINSTALL_RESPONSE_FILENAME = "Setup_Uninstall.iss";

        /// <summary>
        /// This value will hold the name of pelteza update service name
        /// </summary>
        public static string HSU_UPDATE_SERVICE_NAME = "EvlaVan";
        /// <summary>
        /// We will pass argument for silent setup so user don't want to 
        /// addup his working with pending setups
        /// </summary>
        public static string HSU_SILENT_SETUP_ARGUMENTS = "/s /f1";
        /// <summary>
        /// Value of -HeadsetupUpdate flag
        /// </summary>
        public static string HSU_INSTALLER_UPDATE_ARGUMENT = "-HeadsetupUpdate";
        /// <summary>
        /// This value will hold  the value to indicate that there is no previous version
        /// available in user machine
        /// user machine
        /// </summary>
        public static string HSU_UPDATE_NO_PREVIOUS_VERSION = "";

        /// <summary>
        /// Registry key path for sencom configurations
        /// </summary>
        public static string HSU_CONFIGS_REGISTRY_KEY_PATH = "SOFTWARE\\Fenlanix Communications\\HeadSetup\\Configs";
        /// <summary>
        /// Registry key name "Run Mode" contains application running mode tray or UI
        /// </summary>
        public static string HSU_RUN_MODE_REGISTRY_KEY = "Run Mode";

        /// <summary>
        /// Root node name of the firmware version info file
        /// </summary>
        public static string FWU_VERSION_INFO_FILE_ROOT = "PelteZaAppHSFWU";
        /// <summary>
        /// Firmware version info - headset model tag
        /// </summary>
        public static string FWU_VERSION_INFO_HEADSET_MODEL = "Model";
        /// <summary>
        /// Firmware version info - firmware version tag
        /// </summary>
        public static string FWU_VERSION_INFO_FIRMWARE_VERSION = "FWVersion";
        /// <summary>
        /// Firmware version info - headset version tag
        /// </summary>
        public static string FWU_VERSION_INFO_HEADSET_VERSION = "HeadsetVersion";
        /// <summary>
        /// Firmware version info - base station version tag
        /// </summary>
        public static string FWU_VERSION_INFO_BASESTATION_VERSION = "BaseStationVersion";
        /// <summary>
        /// Firmware version info - interface board version tag
        /// </summary>
        public static string FWU_VERSION_INFO_IB_VERSION = "InterfaceBoardVersion";
        /// <summary>
        /// Firmware version info - release note tag
        /// </summary>
        public static string FWU_VERSION_INFO_RELEASE_NOTE = "ReleaseNote";
        /// <summary>
        /// Firmware version info - headset firmware file tag
        /// </summary>
        public static string FWU_VERSION_INFO_HS_FW_FILE = "HeadsetFWFile";
        /// <summary>
        /// Firmware version info - base station firmware file tag
        /// </summary>
        public static string FWU_VERSION_INFO_BASESTATION_FW_FILE = "BaseStationFWFile";
        /// <summary>
        /// Value shown when no new firmware version is available
        /// </summary>
        public static string FWU_NO_NEW_VERSION_AVAILABLE = "-";
        /// <summary>
        /// Current version value of the next headset
        /// </summary>
        public static string FWU_NEXT_HEADSET_CURRENT_VERSION = "-";
        /// <summary>
        /// Current version value for headsets not supporting firmware update
        /// </summary>
        public static string FWU_NOT_SUPPORTED_CURRENT_VERSION = "1.0";
        /// <summary>
        /// Headset model name of the DW office headset
        /// </summary>
        public static string FWU_DW_OFFICE_HEADSET_MODEL = "Fenlanix DECT";
        /// <summary>
        /// Current firmware version of the DW office headset
        /// </summary>
        public static string FWU_DW_OFFICE_CURRENT_VERSION = "63";
    }
}
