namespace ZaldaLin
{
    /// <summary>
    /// This class constains all constants and strings that are going to used in lot of places of
    /// PelteZa headsetup application provides an easy way to localize and edit constants.
    /// </summary>
    static internal class CHeadSetupStrings
    {
        #region Application run mode flags

        /// <summary>
        /// NoSplashScreen flag for appupdate switch 
        /// </summary>
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";

        /// <summary>
        /// EnableLogging flag for appupdate switch
        /// </summary>
        public static string ENABLE_LOGGING_FLAG = "-enablelog";
        #endregion

        /// <summary>
        /// This value will hold  the content for APP_WINDOW_CLASS_STRING
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";

        /// <summary>
        /// Registry path for startup entries.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH =
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// Startup registry key name.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
        /// <summary>
        /// headsetup executable file name
        /// </summary>
        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";
        /// <summary>
        /// headsetup application title 
        /// </summary>
        public static string PELTEZA_APP_TITLE = "HeadSetup";
        /// <summary>
        /// Folder path of the PDS folder.
        /// </summary>
        public static string HSU_PDS_FOLDER_NAME = "PDS";
        /// <summary>
        /// Supported headset types file path.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = string.Format("{0}\\HSModels.dat", HSU_PDS_FOLDER_NAME);
        /// <summary>
        /// VSFInfo.dat filename - SoftPhone information file
        /// </summary>
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        /// <summary>
        /// SDK file path.
        /// </summary>
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";
        /// <summary>
        /// Folder name for updated Firmware files
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = string.Format("{0}\\ProductConfigs", HSU_PDS_FOLDER_NAME);
        /// <summary>
        /// Default configuration file name.
        /// </summary>
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        /// <summary>
        /// Unknown configuration file name.
        /// </summary>
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        /// <summary>
        /// Configuration file suffix.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";

        /// <summary>
        /// HeadsetUp watch dog monitor
        /// </summary>
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";

        /// <summary>
        /// this value will be added to watch dog's registry 
        /// key name again to indicate that application has been start after the update
        /// this is mainly for informing watch dog applicaiton is sucessfully started 
        /// after the update
        /// </summary>
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";

        /// <summary>
        /// Value of Microsoft Communicator registry key.
        /// </summary>
        public static string MSOC_REGISTRY_KEY = @"SOFTWARE\Microsoft\Communicator";

        /// <summary>
        /// Value of installation directory.
        /// </summary>
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";

        /// <summary>
        /// Softphone ids.
        /// </summary>
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";

        /// <summary>
        /// Softphone IDs are compared as exact strings. "None" and DEFAULT_SOFTPHONE_ID "Softphone"
        /// are separate values, and UnsupportedSF is its own ID.
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";

        /// <summary>
        /// The IDs do not match the icon file names ("Galdevia1XC" and "AvayaoneX.ico", "CIPC" and
        /// "Cisco.ico"), so an icon name cannot be built from an ID. Keep each pairing explicit.
        /// </summary>
        public static string SF_SKYPE_ID = "Skype";

        public static string SF_AIM_ID = "AIM";

        public static string SF_CISCO_ID = "CIPC";

        public static string SF_GALDEVIA_ID = "GaldeviaIP";

        public static string SF_SAMETIME_ID = "Sametime";

        public static string SF_AVAYAONEX_ID = "Galdevia1XC";

        public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";

        /// <summary>
        /// this value will hold disclaimer string  that needs to be display to the user 
        /// </summary>
        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        /// <summary>
        /// this value will hold disclaimer string  that needs to be display to the user 
        /// </summary>
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. Fenlanix Communications cannot guarantee full functionality. Please check www.vendor.example/headsetup for the latest full released version.";
        /// <summary>
        /// Extention string for bmp formats
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";
        /// <summary>
        /// Extention string for jpg formats
        /// </summary>
        public static string JPG_FORMAT_STRING = ".jpg";
        /// <summary>
        /// Extention string for jpeg formats
        /// </summary>
        public static string JPEG_FORMAT_STRING = ".jpeg";

        /// <summary>
        /// Extensions are lower case with a leading dot. Path.GetExtension also returns the dot but
        /// keeps the file's case, so ".PNG" does not match ordinally.
        /// </summary>
        public static string PNG_FORMAT_STRING = ".png";
        /// <summary>
        /// Value contains relative path for help file
        /// </summary>
        public static string HELP_FILE_REL_PATH_STRING = "Docs";
        /// <summary>
        /// Relative path for Images
        /// </summary>
        public static string IMAGES_PATH_STRING = "Images";

        /// <summary>
        /// This value will hold the url part to download update file
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";
        /// <summary>
        /// This value will hold the url part to download update file
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";
        /// <summary>
        /// This value will hold the url part to download any Image file from the server
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";

        #region HS Image relative strings

        /// <summary>
        /// This string will hold word space
        /// </summary>
        public static string HS_IMAGE_NAME_PART_SPACE = " ";

        /// <summary>
        /// This string will hold word space under score 
        /// which will be happened after conversion of image names from URL
        /// </summary>
        public static string HS_IMAGE_NAME_PART_SPACE_AT_SERVER = "_";

        /// <summary>
        /// This will hold the hypen feature in image name
        /// </summary>
        public static string HS_IMAGE_NAME_PART_HYPHEN = "-";

        /// <summary>
        /// This string will hold word hypen 
        /// which will be happened after conversion of image names from URL
        /// </summary>
        public static string HS_IMAGE_NAME_PART_HYPHEN_AT_SERVER = "___";

        /// <summary>
        /// This string will hold word under score 
        /// </summary>
        public static string HS_IMAGE_NAME_PART_UNDERSCORE = "_";

        /// <summary>
        /// This string will hold word under score 
        /// which will be happened after conversion of image names from URL
        /// </summary>
        public static string HS_IMAGE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        #endregion

        /// <summary>
        /// file name for the system tray icons that represent  the headset status
        /// </summary>
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";
        /// <summary>
        /// file name for the system tray icons that represent  the headset status
        /// </summary>
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";
        /// <summary>
        /// file name for the system tray icons that represent  the headset status
        /// </summary>
        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";
        /// <summary>
        /// file name for the system tray icons that represent  the headset status
        /// </summary>
        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";
        /// <summary>
        /// file name for the system tray icons that represent  the HS status - when no softphone 
        /// logged in
        /// </summary>
        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";
        /// <summary>
        /// This value holds the relative filepath of IMAGES_PATH_STRING + "NoHeadsetSelected.png";
        /// </summary>
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";
        /// <summary>
        /// image for skype sf.
        /// </summary>
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";
        /// <summary>
        /// image for AIM sf.
        /// </summary>
        public static string AIM_ICON_NAME_STRING = "aim.ico";
        /// <summary>
        /// image for Galdevia sf.
        /// </summary>
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";
        /// <summary>
        /// Galdevia one x image icon file name.
        /// </summary>
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";
        /// <summary>
        /// image for sametime sf.
        /// </summary>
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";
        /// <summary>
        /// Cisco image file name.
        /// </summary>
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";
        /// <summary>
        /// This value will hold the relative filepath of IMAGES_PATH_STRING + "HEADSET_ON.ico";
        /// </summary>
        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";
        /// <summary>
        /// This value will hold the relative filepath of IMAGES_PATH_STRING + "HEADSET_OFF.ico";
        /// </summary>
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";
        /// <summary>
        /// HeadSetup registry entry.
        /// </summary>
        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";
        /// <summary>
        /// This value hold the relative filepath of IMAGES_PATH_STRING + "AldeZa_S.png";
        /// </summary>
        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";
    }
}
