namespace ZaldaLin
{
    /// <summary>
    /// Command-line flags, registry names, file and folder names, and image names used by the main
    /// application.
    /// </summary>
    static class CHeadSetupStrings
    {
        /// <summary>
        /// This flag will launch HeadSetup without the splash screen effect
        /// </summary>
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";

        /// <summary>
        /// This flag will launch HeadSetup with debugging log enabled
        /// </summary>
        public static string ENABLE_LOGGING_FLAG = "-enablelog";

        //Global Unique class string for the app window...
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";

        /// <summary>
        /// Application Run registry key and value name
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Value name under the Run key; its presence makes Windows start the application at logon.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";

        // Executable name
        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";

        // Application Title
        public static string PELTEZA_APP_TITLE = "HeadSetup";

        /// <summary>
        /// Registry Key that detects whether the watchdog properties dialog is displaying or not
        /// </summary>
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";

        /// <summary>
        /// Flag used when the watchdog starts HeadSetup after an update
        /// </summary>
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";

        /// <summary>
        /// The Communicator install directory is read from this key.
        /// </summary>
        public static string MSOC_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Communicator";
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";

        //Softphone Id string
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";
        /// <summary>
        /// Softphone IDs are stored and compared as text. "None" means no softphone was chosen, and
        /// "UnsupportedSF" stands for any softphone not listed.
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";
        public static string SF_SKYPE_ID = "Skype";
        public static string SF_AIM_ID = "AIM";
        public static string SF_CISCO_ID = "CIPC";
        public static string SF_GALDEVIA_ID = "GaldeviaIP";
        public static string SF_SAMETIME_ID = "Sametime";
        public static string SF_AVAYAONEX_ID = "Galdevia1XC";

        //Dummy SF Tag for unsupported softphones
        public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";

        //Images, Format extensions
        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        /// <summary>
        /// Shown only next to BETA_VERSION_STRING.
        /// </summary>
        public static string DISCLAIMER_STRING = @"Disclaimer: The current version is a beta version of HeadSetup. " +
            @"Fenlanix Communications cannot guarantee full functionality. " +
            @"Please check www.headsetup.example/headsetup for the latest full released version.";

        /// <summary>
        /// Extensions include the leading dot, so they can be appended or compared directly.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";
        public static string JPG_FORMAT_STRING = ".jpg";
        public static string JPEG_FORMAT_STRING = ".jpeg";
        public static string PNG_FORMAT_STRING = ".png";


        // Help file relative path 
        public static string HELP_FILE_REL_PATH_STRING = "Docs";

        /// <summary>
        /// Images Path
        /// </summary>
        public static string IMAGES_PATH_STRING = "Images";

        /// <summary>
        /// SDK Core install folder
        /// </summary>
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";

        /// <summary>
        /// The paths below start with this folder name and carry no leading backslash, so they are
        /// relative.
        /// </summary>
        public static string HSU_PDS_FOLDER_NAME = "PDS";

        /// <summary>
        /// Supported Models data 
        /// For configuring the product based on the HID
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = HSU_PDS_FOLDER_NAME + @"\HSModels.dat";

        /// <summary>
        /// VSF Info folder - general definitions
        /// </summary>
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";

        /// <summary>
        /// Folder that has multiple product config files
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = HSU_PDS_FOLDER_NAME + @"\ProductConfigs";

        /// <summary>
        /// A product config is named model + "_config.dat". The default and unknown files use the
        /// same suffix, so a suffix match also picks them up.
        /// </summary>
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";

        /// <summary>
        /// Download URLs
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";
        /// <summary>
        /// "$File" is a placeholder to be replaced with the file name. Each part starts with "/"
        /// and is appended to the base address.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";


        /// <summary>
        /// Image Name Manipulation
        /// </summary>
        public static string HS_IMAGE_NAME_PART_SPACE = " ";
        /// <summary>
        /// Local image names are mapped to server names: space becomes "_", hyphen becomes "___",
        /// underscore becomes "__". Underscores must be replaced first. For example, "A_B C" gives
        /// "A__B C", then "A__B_C". Replacing spaces first would give "A_B_C", then "A__B__C",
        /// which is wrong.
        /// </summary>
        public static string HS_IMAGE_NAME_PART_SPACE_AT_SERVER = "_";
        public static string HS_IMAGE_NAME_PART_HYPHEN = "-";
        public static string HS_IMAGE_NAME_PART_HYPHEN_AT_SERVER = "___";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE = "_";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        // System Tray Image Names
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";
        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";
        /// <summary>
        /// Tray icon for a headset that is not connected.
        /// </summary>
        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";
        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";

        // No Headset Connected Image
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";

        //Softphone Window Icon Image Names
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";
        public static string AIM_ICON_NAME_STRING = "aim.ico";
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";

        //Misc Image Names
        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";
        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";
        /// <summary>
        /// Image shown when no model-specific image is available.
        /// </summary>
        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";

    }
}
