/*
 * Holds the application's fixed text values in one static class: command-line flags, registry key
 * paths and value names, folder and file names, softphone identifiers, icon and image file names,
 * and parts used to build download URLs and server file names. Two fields are built from
 * HSU_PDS_FOLDER_NAME. Static field initializers run in textual order, so that field must stay
 * above the fields that use it. If it were moved below them, they would read null and
 * SUPPORTED_MODELS_FILE_NAME would become just "\HSModels.dat".
 */
namespace ZaldaLin
{
    // Constants for "Pelteza_App_System" ...
    internal static class CHeadSetupStrings
    {
        /// <summary>
        /// Command-line switches carry a leading hyphen, and the literals are lower case.
        /// </summary>
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";
        public static string ENABLE_LOGGING_FLAG = "-enablelog";
        /// <summary>
        /// The value ends with a dot, so it is a prefix with more text following it rather than a
        /// complete window class name.
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";
        /// <summary>
        /// Values under this key are started by Windows at user logon; PELTEZA_APP_REGISTRY_KEY is
        /// the value name used under it.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// A key path relative to a registry hive, paired with the value name that follows it.
        /// </summary>
        public static string MULTIMEDIA_REGISTRY_KEY_PATH = @"Software\Microsoft\Multimedia\Audio";
        public static string AUDIO_PREFERENCE_KEY = @"UserDuckingPreference";
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";
        public static string PELTEZA_APP_TITLE = "HeadSetup";
        public static string HSU_PDS_FOLDER_NAME = "PDS";
        /// <summary>
        /// The value resolves to the relative path "PDS\HSModels.dat". The separator is written
        /// explicitly, so the path is Windows-style.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = CHeadSetupStrings.HSU_PDS_FOLDER_NAME + "\\HSModels.dat";
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";
        /// <summary>
        /// These folder names start and end with a backslash, so they go straight between two path
        /// parts without adding separators. Joining them with Path.Combine would treat them as
        /// rooted instead.
        /// </summary>
        public static string SDKDEMO_FOLDER_NAME = "\\SoftphoneSDKDemo\\";
        public static string ORGANIZATION_FOLDER_NAME = "\\Fenlanix\\";
        /// <summary>
        /// The value resolves to "PDS\ProductConfigs", the folder for the configuration files named
        /// below.
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = HSU_PDS_FOLDER_NAME + "\\ProductConfigs";

        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        /// <summary>
        /// Both the default and unknown file names end with this suffix, for example "Default" +
        /// "_config.dat" gives "Default_config.dat". A check on the suffix alone therefore also
        /// matches those two names.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";

        /// <summary>
        /// A switch in the same hyphen form as the flags above.
        /// </summary>
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";

        // MS Communicator

        public static string MSOC_REGISTRY_KEY = @"SOFTWARE\Microsoft\Communicator";
        /// <summary>
        /// These hold no backslash, so they are single names and not key paths like the ones around
        /// them.
        /// </summary>
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";
        
        public static string MSOL_REGISTRY_KEY_LYNC_13_INSTALLROOT = "InstallRoot";
        public static string MSOC_64_PATH_REGISTRY_KEY = "Path";
        
        public static string MSOL_REGISTRY_KEY_SFB_15_PT_8 = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
        public static string MSOL_REGISTRY_KEY_LYNC_13 = @"SOFTWARE\Microsoft\Office\15.0\Lync";
        /// <summary>
        /// The full path sits under the ClickToRun registry subtree and includes Wow6432Node, so it
        /// is not the same location as the 15.0 key above it.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_SFB_16 = @"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Wow6432Node\Microsoft\Office\16.0\Lync";

        public static string MSOL_REGISTRY_KEY_LYNC_13_CAPABILITIES = "Capabilities";
        public static string MSOL_APPLICATION_NAME_KEY = "ApplicationName";
        

        public static string DEFAULT_SOFTPHONE_ID = "Softphone";
        /// <summary>
        /// Several identifiers below share the text "None", so comparing strings cannot tell which
        /// constant produced a value.
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";

        public static string Default_SP = "None";
        public static string DEFAULT_HS_MODEL_NONE = "None";
        public static string DEFAULT_HS_USB_PATH_NONE = "None";
		/// <summary>
		/// Unlike the "None" values, this is a longer display phrase.
		/// </summary>
		public static string NO_SF_SELECTED_ID = "No Softphone Selected";

        public static string SF_SKYPE_ID = "Skype";
        public static string SF_CISCO_ID = "Cisco IP Communicator";
        public static string SF_CISCO_JABBER_ID = "Cisco Jabber";
        public static string SF_GALDEVIA_ID = "Galdevia IP Softphone";
        public static string SF_SAMETIME_ID = "IBM Sametime";
        public static string SF_AVAYAONEX_ID = "Galdevia one-X™ Communicator";
        public static string SF_AVAYAC_ID = "Galdevia Communicator";
        public static string SF_AVAYAONEXAGENT_ID = "Galdevia one-X Agent";
        public static string SF_SHORETEL_ID = "ShoreTel Communicator";
        public static string SF_3CX_ID = "3CX";
        public static string SF_SDKDEMO_ID = "SDKDemoApp";
        public static string OTHER_SF_ID = "OtherSoftPhones";
        public static string SF_OPENSCAPE_ID = "OpenScape Desktop Client";
        public static string SF_MITEL_MIVOICE_ID = "Mitel 2380ip";
        public static string SF_STARFACE_ID = "STARFACE UCC Client";
        public static string SF_SAMWIN_ID = "Samwin";
        public static string SF_INNOVAPHONE_ID = "Innovaphone Software Phone";
        public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";
        public static string SF_MICROSOFTLYNC_ID = "MicrosoftLync";
        public static string SF_SKYPEFORBUSINESS_ID = "SkypeForBusiness";
        public static string SF_MS_LYNC_ID = "Microsoft Lync";
        public static string SF_MS_SFB_ID = "Skype for Business";
        /// <summary>
        /// These integers are separate from the two display-name strings just above them, and
        /// nothing ties each one to its string.
        /// </summary>
        public static int NUM_SF_MS_SFB_ID = 2;
        public static int NUM_SF_MS_LYNC_ID = 1;

        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. Fenlanix Communications A/S cannot guarantee full functionality. Please check www.vendor.example/headsetup for the latest full released version.";

        /// <summary>
        /// Each extension includes its leading dot and is lower case. An ordinal comparison with
        /// ".JPG" or "png" without the dot would not match.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";
        public static string JPG_FORMAT_STRING = ".jpg";
        public static string JPEG_FORMAT_STRING = ".jpeg";
        public static string PNG_FORMAT_STRING = ".png";

        // 3rd party help file relative path:
        public static string HELP_FILE_REL_PATH_STRING = "Docs";
        /// <summary>
        /// This part has a leading backslash but the help folder above does not, so the two are
        /// joined to a base path in different ways.
        /// </summary>
        public static string IMAGES_PATH_STRING = "\\Images";

        //HSU download URL parts
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";
        /// <summary>
        /// Each part ends in the literal token $File. Substituting a name such as x.dat for it in
        /// the update part gives "/update/x.dat".
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";

        /// <summary>
        /// Each local character is paired with its server form: space becomes "_", hyphen "___",
        /// and underscore "__". Applied to "A B-C_D" with underscores first, the result is
        /// "A_B___C__D". If underscores were mapped last, the "_" written for each space would be
        /// doubled as well.
        /// </summary>
        public static string FILE_NAME_PART_SPACE = " ";
        public static string FILE_NAME_PART_SPACE_AT_SERVER = "_";
        public static string FILE_NAME_PART_HYPHEN = "-";
        public static string FILE_NAME_PART_HYPHEN_AT_SERVER = "___";
        public static string FILE_NAME_PART_UNDERSCORE = "_";
        public static string FILE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        /// <summary>
        /// Tray icons for the different headset and softphone states, given as bare file names
        /// without a folder.
        /// </summary>
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";
        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";
        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";
        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";
        
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";
        public static string AIM_ICON_NAME_STRING = "aim.ico";
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";
        public static string DEMOAPP_ICON_NAME_STRING = "SDKDemoApp.ico";
        public static string SHORETEL_ICON_NAME_STRING = "Shoretel.ico";

        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";

        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";
        /// <summary>
        /// The only PNG here besides the no-headset image; the other images are .ico files.
        /// </summary>
        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";

        public static string CISCO_JABBER_ICON_NAME_STRING = "CiscoJabber.ico";
        public static string SF_3CX_ICON_NAME_STRING = "3CX.ico";
        public static string OPENSCAPE_ICON_NAME_STRING = "OpenScapeDesktopClient.ico";
        public static string SWYXIT_ICON_NAME_STRING = "Swyx_IpPbxClient.ico";
        public static string MITEL_MIVOICE_ICON_NAME_STRING = "MiVoice_DarkBlue.ico";
        public static string STARFACE_ICON_NAME_STRING = "Starface.ico";
        public static string SAMWIN_ICON_NAME_STRING = "samwin.ico";
        public static string INNOVAPHONE_ICON_NAME_STRING = "innovaphone.ico";

        // Third Party SW Update:
        public static string SKYPE_FOR_BUSINESS_ICON_NAME_STRING = "SkypeForBusiness.ico";
        /// <summary>
        /// A plain-text file name, unlike the .dat data files named earlier.
        /// </summary>
        public static string THIRD_PARTY_SW_FILE = "ThirdPartySoftware.txt";
    }
}
