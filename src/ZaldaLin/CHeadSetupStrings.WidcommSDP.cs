/*
 * Gathers fixed names for the application's window class, icons and images, command-line switches,
 * registry keys and values, data and help folders, softphone identifiers and download URL
 * fragments. Two paths are built during type initialisation with string.Format from
 * HSU_PDS_FOLDER_NAME, so they depend on that field being declared above them.
 */
namespace ZaldaLin
{
    internal static class CHeadSetupStrings
    {
        /// <summary>
        /// Ends with a dot, so it reads as the leading part of a longer Windows Forms class name
        /// rather than a complete one.
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";
        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";
        public static string AIM_ICON_NAME_STRING = "aim.ico";
        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        /// <summary>
        /// Image extensions include the leading dot, so they append straight to a base name; jpg
        /// and jpeg are kept as two separate entries.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";
        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. Fenlanix Communications cannot guarantee full functionality. Please check www.headset-vendor.example/headsetup for the latest full released version.";
        /// <summary>
        /// Switch texts include their leading hyphen.
        /// </summary>
        public static string ENABLE_LOGGING_FLAG = "-enablelog";
        public static string HSU_PDS_FOLDER_NAME = "PDS";
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        /// <summary>
        /// Yields PDS\ProductConfigs. Initialisers run top to bottom, so HSU_PDS_FOLDER_NAME is
        /// already set here; placed below this line it would be null and the result would be
        /// \ProductConfigs.
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = string.Format(@"{0}\ProductConfigs", HSU_PDS_FOLDER_NAME);
        /// <summary>
        /// FIRMWARE_DEFAULT_CONFIG_FILE_NAME and FIRMWARE_UNKNOWN_CONFIG_FILE_NAME also end with
        /// this suffix, so a suffix test alone matches them too.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";
        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";
        public static string HELP_FILE_REL_PATH_STRING = "Docs";
        /// <summary>
        /// Each local character has a server form made only of underscores. Applied one after
        /// another, underscores must be replaced before spaces and hyphens, or the newly inserted
        /// underscores get doubled; for example "A B" would become "A__B".
        /// </summary>
        public static string HS_IMAGE_NAME_PART_HYPHEN = "-";
        public static string HS_IMAGE_NAME_PART_HYPHEN_AT_SERVER = "___";
        public static string HS_IMAGE_NAME_PART_SPACE = " ";
        public static string HS_IMAGE_NAME_PART_SPACE_AT_SERVER = "_";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE = "_";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE_AT_SERVER = "__";
        /// <summary>
        /// Each URL part begins with a slash and ends with the literal token $File, with images/
        /// and update/ as sub-paths.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";
        public static string IMAGES_PATH_STRING = "Images";
        public static string JPEG_FORMAT_STRING = ".jpeg";
        public static string JPG_FORMAT_STRING = ".jpg";
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";
        public static string MSOC_REGISTRY_KEY = @"SOFTWARE\Microsoft\Communicator";
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";
        public static string PNG_FORMAT_STRING = ".png";
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";
        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
        /// <summary>
        /// Path of the Windows Run key, whose values name programs started at user sign-in.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        public static string PELTEZA_APP_TITLE = "HeadSetup";
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";
        /// <summary>
        /// Softphone identifier texts. Several differ from their icon file names, for example AIM
        /// against aim.ico, so an icon cannot be found by appending .ico to the ID.
        /// </summary>
        public static string SF_AIM_ID = "AIM";
        public static string SF_GALDEVIA_ID = "GaldeviaIP";
        public static string SF_AVAYAONEX_ID = "Galdevia1XC";
        public static string SF_CISCO_ID = "CIPC";
        public static string SF_NONE_SELECTED_ID = "None";
        public static string SF_SAMETIME_ID = "Sametime";
        public static string SF_SKYPE_ID = "Skype";
        public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";
        /// <summary>
        /// Built the same way as the config folder, giving PDS\HSModels.dat.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = string.Format(@"{0}\HSModels.dat", HSU_PDS_FOLDER_NAME);
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";
        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";
        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";
        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";
    }
}
