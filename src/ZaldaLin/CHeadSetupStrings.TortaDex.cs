/*
 * Collects the fixed strings for the headset application: command-line flags, registry key paths
 * and value names, folder and data file names, softphone identifiers, icon and image names, and
 * pieces for update download paths. Two fields are built from HSU_PDS_FOLDER_NAME, so declaration
 * order inside the class matters. Some identifiers share text with CSoftPhoneStrings, and one
 * image name repeats a field in CPeltezaApplicationStrings.
 */
using TortaDex;

namespace ZaldaLin
{
    // ReSharper disable once StyleCop.SA1401
    // ReSharper disable once InconsistentNaming
    internal static class CHeadSetupStrings
    {
        // Startup no splash screen flag for debugging purposes to reduce work saving time
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";

        // Startup with logfile - logging is off by default as a workaround for large log file issue;
        //   used for debugging purposes
        public static string ENABLE_LOGGING_FLAG = "-enablelog";

        // Window class name.  The number (.0.) is incremental and fixed for the app
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";

        /// <summary>
        /// Registry path of the per-user or per-machine autostart list; the app's entry there is
        /// named by PELTEZA_APP_REGISTRY_KEY.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Key paths here have no hive prefix, so the root (current user or local machine) is
        /// chosen when the key is opened. AUDIO_PREFERENCE_KEY is a value name, not a path.
        /// </summary>
        public static string MULTIMEDIA_REGISTRY_KEY_PATH = @"Software\Microsoft\Multimedia\Audio";
        public static string AUDIO_PREFERENCE_KEY = "UserDuckingPreference";
        /// <summary>
        /// This is a value name inside the Run key path above, not a path itself.
        /// PELTEZA_APP_EXE_NAME is a bare file name with no folder.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";
        public static string PELTEZA_APP_TITLE = "HeadSetup";
        public static string HSU_PDS_FOLDER_NAME = "PDS";
        /// <summary>
        /// Static initializers run in declaration order, so this evaluates to PDS\HSModels.dat. If
        /// it were moved above HSU_PDS_FOLDER_NAME, that field would still be null here, and
        /// string.Format would give \HSModels.dat.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = string.Format("{0}\\HSModels.dat", HSU_PDS_FOLDER_NAME);
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";
        /// <summary>
        /// These two names carry both a leading and a trailing backslash, unlike
        /// SDK_CORE_INSTALL_FOLDER_NAME. If either is passed to Path.Combine after another
        /// argument, everything before it is dropped, because the leading backslash makes it
        /// rooted.
        /// </summary>
        public static string SDKDEMO_FOLDER_NAME = @"\SoftphoneSDKDemo\";
        public static string ORGANIZATION_FOLDER_NAME = @"\Sennheiser\";
        /// <summary>
        /// Evaluates to PDS\ProductConfigs, by the same declaration-order rule as
        /// SUPPORTED_MODELS_FILE_NAME.
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = string.Format("{0}\\ProductConfigs", HSU_PDS_FOLDER_NAME);
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        /// <summary>
        /// Both fixed names above end with this suffix; for example, Default plus _config.dat gives
        /// Default_config.dat. A suffix test alone therefore also accepts the default and unknown
        /// files.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";

        /// <summary>
        /// Only the values containing backslashes are key paths. Short strings such as
        /// InstallationDirectory, InstallRoot and Path are names looked up beneath such a key, even
        /// where the field name ends in _KEY.
        /// </summary>
        public static string MSOC_REGISTRY_KEY = @"SOFTWARE\Microsoft\Communicator";
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";
        public static string MSOL_REGISTRY_KEY_LYNC_13_INSTALLROOT = "InstallRoot";
        public static string MSOC_64_PATH_REGISTRY_KEY = "Path";

        public static string MSOL_REGISTRY_KEY_SFB_15_PT_8 = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
        public static string MSOL_REGISTRY_KEY_LYNC_13 = @"SOFTWARE\Microsoft\Office\15.0\Lync";
        /// <summary>
        /// This path includes its own Wow6432Node segment, so it names the 32-bit location
        /// explicitly.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_SFB_16 = @"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Wow6432Node\Microsoft\Office\16.0\Lync";

        public static string MSOL_REGISTRY_KEY_LYNC_13_CAPABILITIES = "Capabilities";

        public static string MSOL_APPLICATION_NAME_KEY = "ApplicationName";

        // used when HeadSetup comes up with previously not used Softphone
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";

        // used when Softphone is detected as non-supported
        // ReSharper disable once InconsistentNaming
        public static string SF_NONE_SELECTED_ID = "None";

        /// <summary>
        /// Default_SP, DEFAULT_HS_MODEL_NONE, DEFAULT_HS_USB_PATH_NONE and SF_NONE_SELECTED_ID all
        /// hold None, so an equality test against any one of them matches the others.
        /// NO_SF_SELECTED_ID holds different text.
        /// </summary>
        public static string Default_SP = "None";
        public static string DEFAULT_HS_MODEL_NONE = "None";
        public static string DEFAULT_HS_USB_PATH_NONE = "None";

        public static string NO_SF_SELECTED_ID = "No Softphone Selected";
        public static string SF_SKYPE_ID = "Skype";
        public static string SF_CISCO_ID = "Cisco IP Communicator";
        public static string SF_CISCO_JABBER_ID = "Cisco Jabber";
        public static string SF_GALDEVIA_ID = "Galdevia IP Softphone";
        public static string SF_SAMETIME_ID = "IBM Sametime";
        /// <summary>
        /// SF_AVAYAONEX_ID contains ™, while CSoftPhoneStrings.SF_AVAYAONEX_REG_STR uses ®, so the
        /// two strings never compare equal.
        /// </summary>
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
        /// <summary>
        /// MicrosoftLync and SkypeForBusiness contain no spaces, unlike SF_MS_LYNC_ID and
        /// SF_MS_SFB_ID below, so MicrosoftLync and Microsoft Lync are different strings.
        /// </summary>
        public static string SF_MICROSOFTLYNC_ID = "MicrosoftLync";
        public static string SF_SKYPEFORBUSINESS_ID = "SkypeForBusiness";
        public static string SF_MS_LYNC_ID = "Microsoft Lync";
        public static string SF_MS_SFB_ID = "Skype for Business";

        /// <summary>
        /// These integers, 1 and 2, are named after SF_MS_LYNC_ID and SF_MS_SFB_ID. Nothing in this
        /// class ties each number to its string apart from the name.
        /// </summary>
        public static int NUM_SF_MS_LYNC_ID = 1;
        public static int NUM_SF_MS_SFB_ID = 2;

        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. Fenlanix Communications A/S cannot guarantee full functionality. Please check www.headset-vendor.example/headsetup for the latest full released version.";

        /// <summary>
        /// Extensions include the leading dot and are lowercase, the form Path.GetExtension returns
        /// for a lowercase file name. An ordinal comparison against .PNG would not match.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";
        public static string JPG_FORMAT_STRING = ".jpg";
        public static string JPEG_FORMAT_STRING = ".jpeg";
        public static string PNG_FORMAT_STRING = ".png";
        public static string HELP_FILE_REL_PATH_STRING = "Docs";

        /// <summary>
        /// Begins with a backslash and has no trailing one, unlike HELP_FILE_REL_PATH_STRING, which
        /// has no separators.
        /// </summary>
        public static string IMAGES_PATH_STRING = @"\Images";

        #region File Name download url builder
        /// <summary>
        /// Each part starts with a slash and ends in the literal token $File, which nothing in this
        /// class replaces. For example, substituting name.dat turns /update/$File into
        /// /update/name.dat.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";

        /// <summary>
        /// Each local character is paired with its server form: a space becomes one underscore, an
        /// underscore two, and a hyphen three. Every server form is made of underscores, so
        /// underscores must be replaced first. If spaces went first, a b would become a_b and then
        /// a__b.
        /// </summary>
        public static string FILE_NAME_PART_SPACE = " ";
        public static string FILE_NAME_PART_SPACE_AT_SERVER = "_";

        public static string FILE_NAME_PART_HYPHEN = "-";
        public static string FILE_NAME_PART_HYPHEN_AT_SERVER = "___";

        public static string FILE_NAME_PART_UNDERSCORE = "_";
        public static string FILE_NAME_PART_UNDERSCORE_AT_SERVER = "__";
        #endregion File Name download url builder

        // systray icons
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
        /// <summary>
        /// Same file name as CPeltezaApplicationStrings.HEADSETUP_CALL_CONTROL_IMAGE_STRING.
        /// </summary>
        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";
        /// <summary>
        /// Same file as CPeltezaApplicationStrings.DEFAULT_IMAGE_STRING; keep both in step.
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
        public static string SKYPE_FOR_BUSINESS_ICON_NAME_STRING = "SkypeForBusiness.ico";

        public static string THIRD_PARTY_SW_FILE = "ThirdPartySoftware.txt";
    }
}
