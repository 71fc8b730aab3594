namespace ZaldaLin
{
    /// <summary>
    /// Registry value names and codes shared by the updater, the watchdog and the setup. Codes are
    /// two-digit strings, so readers must compare them as text: "00" is not the same as "0".
    /// </summary>
    static class CAppUpdateStrings
    {
        #region HeadSetupUpdate_Registry_Strings
        //HKEY_LOCAL_MACHINE\SOFTWARE/Fenlanix/HeadSetup/HeadSetupUpdate
        /// <summary>
        /// value of "DownloadStatus" registry parameter
        /// The value of this param will be UPDATE_STARTED when the update is started.
        /// Once update is completed update set this param to UPDATE_COMPLETED.
        /// </summary>
        public static string HSU_REGNAME_UPDATE_DOWNLOAD_STATUS = "DownloadStatus";

        /// <summary>
        /// Semantic value of "DownloadStatus" registry param. Download is completed
        /// </summary>
        public static string HSU_REGVALUE_LAST_DOWNLOAD_COMPLETE = "00";

        /// <summary>
        /// Semantic value of "DownloadStatus" registry param. Download is started
        /// </summary>
        public static string HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED = "10";

        /// <summary>
        /// If this registry paramter is setted and file name is set. After complete download
        /// HSU Manager will start the setup with -HeadsetupUpdate parametr.
        /// If BT service is running and pelteza setup progress bar was active it will come one top.  
        /// Once setup is completed , update manager will reset the values in both these registry param
        /// </summary>
        public static string HSU_REGNAME_REBOOT_REQUIRED = "RebootRequired";
        /// <summary>
        /// There is no need to reboot the system after download is complete 
        /// and after update the installation
        /// </summary>
        public static string HSU_REGVALUE_NO_REBOOT_REQUIRED = "00";
        /// <summary>
        /// Silent upgrade is needed.
        /// Setup will run with -HeadsetupUpdate param
        /// </summary>
        public static string HSU_REGVALUE_RUN_UPDATE_SETUP = "10";
        /// <summary>
        /// Silent Downgrade is needed
        /// Setup will run with -Headsetupdate param
        /// </summary>
        public static string HSU_REGVALUE_RUN_REVERT_SETUP = "20";

        /// <summary>
        /// Specifies the Desination directory where the new files will be installed
        /// </summary>
        public static string HSU_REGNAME_DESTINATION_DIRECTORY = "DestinationDir";
        /// <summary>
        /// last udpate check time
        /// //00-00-0000,00:00:00
        /// </summary>
        public static string HSU_REGNAME_UPDATE_CHECKED_ON = "UpdateCheckedOn";

        /// <summary>
        /// current head setup version 
        /// </summary>
        public static string HSU_REGNAME_CURRENT_VERSION = "CurrentVersion";

        /// <summary>
        /// previous headsetup version that has been isntalled. 
        /// example : M1.0P1.0HSE1.0.2 
        /// </summary>
        public static string HSU_REGNAME_PREVIOUS_VERSION = "PreviousVersion";

        /// <summary>
        /// Watch Dog monitor settings
        /// </summary>
        public static string HSU_REGNAME_WATCHDOG_MONITOR = "WatchDogMon";

        /// <summary>
        /// Headsetup URL
        /// </summary>
        public static string HSU_REGNAME_HSU_UPDATE_URL = "HSUUpdateURL";
        
        /// <summary>
        /// Watch Dog should do nothing during BT Start up 
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_DO_NOTHING = "00";

        /// <summary>
        /// Show Reboot Messages Dialog
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_SHOW_REBOOT_MSG = "10";

        /// <summary>
        /// launch HSU in background mode
        /// </summary>
        public static string HSU_REGVALUE_WATCHDOG_LAUNCH_HSU = "20";

        /// XML tag names
        public static string XMLTAG_HSU_UPDATE_VERSION = "HeadSetupVersion";
        /// <summary>
        /// Element names read from the downloaded version-info XML. They must match the server file
        /// exactly, because XML names are case-sensitive.
        /// </summary>
        public static string XMLTAG_HSU_RELEASE_NOTE_URL = "HSU_ReleaseNote";
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        /// <summary>
        /// Each Headset element pairs a Model with its FirmwareURL, one entry per supported model.
        /// </summary>
        public static string XMLTAG_FW_UPDATE_HEADSET_DATA = "Headset";
        public static string XMLTAG_FW_UPDATE_HEADSET_MODEL = "Model";
        public static string XMLTAG_FW_UPDATE_HEADSET_FWURL = "FirmwareURL";

        /// <summary>
        /// Appended to a model name to build that model's firmware info file name.
        /// </summary>
        public static string XMLTAG_FWU_INFO_FILENAME_SUFFIX = "FWInfo.xml";
        #endregion  //HeadSetupUpdate_Registry_Strings

        public static string HSU_UPDATE_INFO_COMMON_FOLDER = @"\Sennheiser\";
        public static string HSU_FIRMWARE_COMMON_FOLDER = @"ProductFirmware\";
        /// <summary>
        /// These folder names reuse the registry value names and keep the trailing backslash, so a
        /// file name can be appended directly.
        /// </summary>
        public static string HSU_UPDATE_INFO_PREVIOUS_VERSION_FOLDER = "PreviousVersion" + @"\";
        public static string HSU_UPDATE_INFO_CURRENT_VERSION_FOLDER = "CurrentVersion" + @"\";
        public static string HSU_UPDATE_INFO_WEB_ADDRESS = "http://hsupdate.example/";
        /// <summary>
        /// Version-info file name, joined to the update web address when it is downloaded.
        /// </summary>
        public static string HSU_UPDATE_INFO_XML = "HeadSetupVersionInfo.xml";

        /// <summary>
        /// Equals HSU_ONLY_SETUP_FILENAME plus HSU_SETUP_FILENAME_EXTENSION. Change all three
        /// together so the name stays the same whether it is built from its parts or used whole.
        /// </summary>
        public static string HSU_SETUP_FILENAME = "PelteZa_setup.exe";
        public static string HSU_ONLY_SETUP_FILENAME = "PelteZa_setup";
        public static string HSU_SETUP_FILENAME_EXTENSION = ".exe";
        public static string HSU_WATCHDOG_EXE_FILENAME = "HSUWatchDog.exe";

        /// <summary>
        /// One response file per setup action: install, update and uninstall. These names must
        /// match the files shipped next to the setup.
        /// </summary>
        public static string HSU_SILENT_INSTALL_RESPONSE_FILENAME = "Setup_Install.iss";
        public static string HSU_SILENT_UPDATE_RESPONSE_FILENAME = "Setup_Update.iss";
        public static string HSU_SILENT_UNINSTALL_RESPONSE_FILENAME = "Setup_Uninstall.iss";

        public static string HSU_UPDATE_SERVICE_NAME = "EvlaVan";

        /// <summary>
        /// Arguments for running the setup without a user interface.
        /// </summary>
        public static string HSU_SILENT_SETUP_ARGUMENTS = "/s /f1";

        /// <summary>
        /// If the setup goes to -HeadsetupUpdate mode, it will show a progress dialog
        /// </summary>
        public static string HSU_INSTALLER_UPDATE_ARGUMENT = "-HeadsetupUpdate";

        /// <summary>
        /// An empty string means no previous version was recorded, so there is nothing to revert
        /// to.
        /// </summary>
        public static string HSU_UPDATE_NO_PREVIOUS_VERSION = "";

        public static string HSU_CONFIGS_REGISTRY_KEY_PATH = @"SOFTWARE\Fenlanix Communications\HeadSetup\Configs";
        //preserve from each run
        public static string HSU_RUN_MODE_REGISTRY_KEY = "Run Mode";

        /// <summary>
        /// Firmaware Update - VersionInfo details
        /// </summary>
        public static string FWU_VERSION_INFO_FILE_ROOT = "PelteZaAppHSFWU";
        /// <summary>
        /// Element names inside a FWU_VERSION_INFO_FILE_ROOT document.
        /// </summary>
        public static string FWU_VERSION_INFO_HEADSET_MODEL = "Model";
        public static string FWU_VERSION_INFO_FIRMWARE_VERSION = "FWVersion";
        public static string FWU_VERSION_INFO_HEADSET_VERSION = "HeadsetVersion";
        public static string FWU_VERSION_INFO_BASESTATION_VERSION = "BaseStationVersion";
        public static string FWU_VERSION_INFO_IB_VERSION = "InterfaceBoardVersion";
        public static string FWU_VERSION_INFO_RELEASE_NOTE = "ReleaseNote";
        public static string FWU_VERSION_INFO_HS_FW_FILE = "HeadsetFWFile";
        public static string FWU_VERSION_INFO_BASESTATION_FW_FILE = "BaseStationFWFile";

        /// <summary>
        /// "-" is shown in place of a version number when there is none, either because nothing is
        /// newer or because the current version is not known.
        /// </summary>
        public static string FWU_NO_NEW_VERSION_AVAILABLE = "-";
        public static string FWU_NEXT_HEADSET_CURRENT_VERSION = "-";
        public static string FWU_NOT_SUPPORTED_CURRENT_VERSION = "1.0";

        /// <summary>
        /// Model name and version used together for the DECT office headset's firmware check. The
        /// model text must match the reported name exactly.
        /// </summary>
        public static string FWU_DW_OFFICE_HEADSET_MODEL = "Fenlanix DECT";
        public static string FWU_DW_OFFICE_CURRENT_VERSION = "63";

    }
}
