/*
 * Holds two static classes of string constants. Every field is a public static field that is not
 * readonly, so any code can reassign it at run time. CAppPDSDataStrings groups XML element and
 * attribute names, the literal values stored in those elements, and default values, most of them
 * set from the value fields. CHeadSetupStrings groups command-line flags, registry key paths and
 * value names, file and folder names, softphone identifiers, icon file names and URL fragments.
 * Static field initializers run in textual order when each class is first used, so a field built
 * from another field of the same class must stay below it.
 */
namespace ZaldaLin {
    // CAppPDSDataStrings sets all the hard coded strings values that CPDSReader uses to read and write data from the PDS.
    internal static class CAppPDSDataStrings {
        /// <summary>
        /// Name of the XML root element; the other XMLTAG fields name elements, and the two
        /// XML_ATTRIBUTE fields name attributes.
        /// </summary>
        public static string XMLTAG_PELTEZA_ROOT_NODE = "PelteZaApp";

        public static string SOFTPHONE_KEY_NAME = "SoftphoneKey";

        public static string XMLTAG_START_UP_OPTION = "LaunchOption";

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

        public static string XMLTAG_LOGSPREPORT_INCLOUD = "LogSPReportInCloud";

        /// <summary>
        /// Holds the same text as VSFINFO_SF_NAME_SUB_NODE, but they are separate fields, so
        /// reassigning one leaves the other unchanged and a string comparison cannot tell them
        /// apart.
        /// </summary>
        public static string XMLTAG_HEADSET_NAME = "Name";

        public static string XMLTAG_HEADSET_MODEL = "Model";

        public static string XMLTAG_HEADSET_BDADDRESS = "BDAddress";

        public static string XMLTAG_HEADSET_SCN = "SCN";

        public static string XMLTAG_HEADSET_WPSM = "PSM";

        public static string XMLTAG_FW_UPDATE = "FWUpdate";

        public static string XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "PauseMedia";

        public static string XMLTAG_SUPPORT_PRODUCT_CONFIG = "ProductConfigSupport";

        public static string XMLTAG_MSOCSTATUSREFRESH_TIMER_CONFIG = "MSOCStatusRefreshTimerPeriod";

        public static string XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY = "CallControlForMSOCOnly";

        public static string XMLTAG_DEFAULT_SP_ID = "DefaultSPID";

        public static string XMLTAG_DEFAULT_HS_MODEL_NAME = "DefaultHSModelName";

        public static string XMLTAG_DEFAULT_HS_USB_PATH = "DefaultHSUSBPath";

        public static string XMLTAG_PELTEZA_VERSION = "PeltezaVersion";

        public static string XMLTAG_EU_VERSION = "EUVersion";

        public static string XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "ShowMSOCCallCtrlMsg";

        public static string XMLTAG_ENABLE_AUTO_UPDATES = "EnableAutoUpdates";

        public static string XMLTAG_AUDIO_FRAME_SIZE = "AudioFrameSize";

        public static string XMLTAG_AUDIO_CHANNEL_COUNT = "ChannelCount";

        public static string XMLTAG_AUDIO_SAMPLE_RATE = "SampleRate";

        public static string XMLTAG_AUDIO_BITS_PER_SAMPLE = "BitsPerSample";

        public static string XMLTAG_AUDIO_DEVICE_1 = "AudioDevice1";

        public static string XMLTAG_AUDIO_DEVICE_2 = "AudioDevice2";

        public static string XMLTAG_SUPPORTED_HS_VID = "SupportedVID";

        public static string XMLTAG_HS_VID_SUB_NODE = "VID";

        public static string XML_ATTRIBUTE_HS_VID_COUNT = "Count";

        public static string XMLTAG_FWU_MODE = "FWUMode";

        public static string XMLTAG_AUDIO_MODE_SUPPORTED_HS = "AMSupportedHS";

        /// <summary>
        /// Same text as XML_ATTRIBUTE_HS_VID_COUNT, kept as a separate field, so changing the
        /// attribute name in one place does not change the other.
        /// </summary>
        public static string XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT = "Count";

        public static string XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME = "HeadsetModel";

        /// <summary>
        /// These headset names are whole texts with spaces; the DWO_DECT_LYNC and DWO_DECT_LYNC2
        /// values differ only by the word for, so each spelling is a separate string.
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT = "Fenlanix Dect";

        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC = "Fenlanix Dect for Lync";

        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC2 = "Fenlanix Dect Lync";

        public static string VALUESTRING_HS_NAME_SD = "Fenlanix SD";

        public static string VALUESTRING_HS_NAME_D10 = "Fenlanix D 10";

        public static string VALUESTRING_HS_NAME_D10_LYNC = "Fenlanix D 10 for Lync";

        public static string VALUESTRING_HS_NAME_SD_LYNC = "Fenlanix SD for Lync";

        public static string VALUESTRING_HS_NAME_USB9 = "Fenlanix USB-DHSG";

        /// <summary>
        /// The SP and EXP report pairs share the same Yes and No texts, so a stored value does not
        /// show which of the pairs produced it.
        /// </summary>
        public static string VALUESTRING_LOGSPREPORT_INCLOUD_ENABLED = "Yes";

        public static string VALUESTRING_LOGEXPREPORT_INCLOUD_ENABLED = "Yes";

        public static string VALUESTRING_LOGSPREPORT_INCLOUD_DISABLED = "No";

        public static string VALUESTRING_LOGEXPREPORT_INCLOUD_DISABLED = "No";

        public static string VALUESTRING_AUDIOMODE_ON_STRING = "ON";

        public static string VALUESTRING_AUDIOMODE_OFF_STRING = "OFF";

        public static string VALUESTRING_DEFAULT_HEADSET_BLUETOOTH = "1";

        public static string VALUESTRING_DEFAULT_HEADSET_USB = "2";

        /// <summary>
        /// Enabled and disabled are stored as the two-digit texts 01 and 00, the same as the
        /// run-in-background pair below; a comparison against 1 or 0 would not match them.
        /// </summary>
        public static string VALUESTRING_BLUETOOTH_SUPPORT_ENABLED = "01";

        public static string VALUESTRING_BLUETOOTH_SUPPORT_DISABLED = "00";

        public static string VALUESTRING_BLUETOOTH_PASSKEY_STRING = "0000";

        public static string VALUESTRING_RUN_HSU_IN_BACKGROUND = "01";

        public static string VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND = "00";

        public static string VALUESTRING_FIRMWARE_UPDATE_PART_01 = "01";

        public static string VALUESTRING_FIRMWARE_UPDATE_PART_02 = "02";

        public static string VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING = "Yes";

        public static string VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING = "No";

        public static string VALUESTRING_ENABLE_AUTO_UPDATES = "Yes";

        public static string VALUESTRING_DONT_ENABLE_AUTO_UPDATES = "No";

        public static string VALUESTRING_ALLOW_FWUPGRADE_SUPPORT = "Yes";

        public static string VALUESTRING_DONT_ALLOW_FWUPGRADE_SUPPORT = "No";

        public static string VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "Yes";

        public static string VALUESTRING_DONT_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "No";

        public static string VALUESTRING_SUPPORT_PRODUCT_CONFIG = "Yes";

        public static string VALUESTRING_DONT_SUPPORT_PRODUCT_CONFIG = "No";

        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = "Yes";

        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED = "No";

        /// <summary>
        /// A third stored state beside the Yes and No values below, so the show-message setting can
        /// hold three different texts; its default is No, not this value.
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

        /// <summary>
        /// Both identifiers carry a lowercase 0x prefix and uppercase hex digits, so an ordinal
        /// string comparison with another spelling, such as lowercase digits or no prefix, does not
        /// match.
        /// </summary>
        public static string VALUESTRING_PELTEZA_HS_VID = "0x1395";

        public static string VALUESTRING_PELTEZA_BELMEREX_HS_VID = "0x1A17";

        public static string VALUETAG_FWU_MODE_TECHUSER = "Tech";

        public static string VALUETAG_FWU_MODE_SIMPLEUSER = "Simple";

        /// <summary>
        /// Read from CAppLanguages when this class is initialized; a later reassignment of that
        /// other field does not flow into this one.
        /// </summary>
        public static string DEFAULTSTRING_LANGUAGE = CAppLanguages.ENGLISH_LANGUAGE;

        /// <summary>
        /// Takes the string held by VALUESTRING_BLUETOOTH_SUPPORT_DISABLED at initialization,
        /// giving 00; this depends on that field being declared above, since a field read before
        /// its own initializer runs is still null.
        /// </summary>
        public static string DEFAULTSTRING_BLUETOOTH_SUPPORT = VALUESTRING_BLUETOOTH_SUPPORT_DISABLED;

        /// <summary>
        /// A boolean-style text, unlike the Yes/No and 01/00 values that most other settings use.
        /// </summary>
        public static string DEFAULTSTRING_STARTUP_OPTION = "true";

        public static string DEFAULTSTRING_AUDIOMODE_SETTING = VALUESTRING_AUDIOMODE_OFF_STRING;

        /// <summary>
        /// Matches neither VALUESTRING_DEFAULT_HEADSET_BLUETOOTH (1) nor
        /// VALUESTRING_DEFAULT_HEADSET_USB (2).
        /// </summary>
        public static string DEFAULTSTRING_HEADSET_TYPE_STRING = "0";

        /// <summary>
        /// Numeric defaults are kept as strings like every other default here, so callers have to
        /// parse them before using them as numbers.
        /// </summary>
        public static string DEFAULTSTRING_HS_RECONNECT_TIME_STRING = "30";

        public static string DEFAULTSTRING_BT_STACK_INIT_TIME_STRING = "10";

        public static string DEFAULTSTRING_HSU_RUNMODE_STRING = VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND;

        public static string DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING = VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING;

        public static string DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT = "15";

        public static string DEFAULTSTRING_FWUPGRADE_SUPPORT = VALUESTRING_ALLOW_FWUPGRADE_SUPPORT;

        public static string DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE;

        public static string DEFAULTSTRING_SUPPORT_PRODUCT_CONFIG = VALUESTRING_SUPPORT_PRODUCT_CONFIG;

        public static string DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED;

        public static string DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE = VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE;

        public static string DEFAULTSTRING_AUDIO_CHANNEL_COUNT = VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL;

        /// <summary>
        /// At the audio defaults, 8000 samples per second with one channel at 8 bits per sample
        /// comes to 8000 bytes per second.
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_SAMPLE_RATE = VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz;

        public static string DEFAULTSTRING_AUDIO_BITS_PER_SAMPLE = VALUESTRING_AUDIO_8_BITS_PER_SAMPLE;

        public static string DEFAULTSTRING_AUDIO_FRAME_SIZE = "20";

        /// <summary>
        /// Resolves to Simple, one of the two FWU mode values above.
        /// </summary>
        public static string DEFAULTSTRING_FWU_MODE = VALUETAG_FWU_MODE_SIMPLEUSER;

        public static string PDSFILENAME = "Pelteza.dat";

        public static string SFINFOFILENAME = "SoftphoneInfo.dat";

        public static string EMPTY_STRING = "";

        public static string VSFINFO_ELEMENT_TAG = "PelteZaSFSDK";

        public static string VSFINFO_SF_NODE = "VSFInfo";

        public static string VSFINFO_SFID_ATTRIBUTE = "SFID";

        public static string VSFINFO_SF_ICON_PATH_SUB_NODE = "IconPath";

        public static string VSFINFO_SF_CALLER_NAME_NODE = "LastCallTo";

        public static string VSFINFO_SF_NAME_SUB_NODE = "Name";
    }

    /// <summary>
    /// Groups the string constants that are not XML tags or values; apart from the two int codes,
    /// every field is a mutable public static string.
    /// </summary>
    internal static class CHeadSetupStrings {
        /// <summary>
        /// Both flags include the leading hyphen and are lowercase, so they stand for whole
        /// argument texts exactly as typed.
        /// </summary>
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";
        public static string ENABLE_LOGGING_FLAG = "-enablelog";

        /// <summary>
        /// Windows Forms window class names begin with this text and carry further characters after
        /// it, so the trailing dot marks this as a prefix, not a complete class name.
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";

        /// <summary>
        /// This key path is relative to a registry hive. PELTEZA_APP_REGISTRY_KEY is the value name
        /// written under it.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH =
            "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// A key path with no hive, like the Run path above.
        /// </summary>
        public static string MULTIMEDIA_REGISTRY_KEY_PATH =
            "Software\\Microsoft\\Multimedia\\Audio";

        /// <summary>
        /// Value name read or written under MULTIMEDIA_REGISTRY_KEY_PATH, not a key of its own.
        /// </summary>
        public static string AUDIO_PREFERENCE_KEY = "UserDuckingPreference";

        /// <summary>
        /// Under the Windows Run key, Windows starts the command stored in each value at user
        /// logon, so the presence of this value decides whether the app starts with Windows.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";

        public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";

        public static string PELTEZA_APP_TITLE = "HeadSetup";

        public static string HSU_PDS_FOLDER_NAME = "PDS";
        /// <summary>
        /// Built once at class initialization from HSU_PDS_FOLDER_NAME, giving PDS\HSModels.dat; it
        /// has no leading separator, so it is a relative path, and reassigning HSU_PDS_FOLDER_NAME
        /// later does not change it.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = string.Format("{0}\\HSModels.dat", HSU_PDS_FOLDER_NAME);
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        public static string ACTIVE_DEVICE_INFO_FILENAME = "activeDevice.txt";

        /// <summary>
        /// Unlike the two folder names below, this carries no separators, so callers must add them
        /// when joining it into a path.
        /// </summary>
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";
        public static string SDKDEMO_FOLDER_NAME = "\\SoftphoneSDKDemo\\";
        /// <summary>
        /// Like the SDK demo folder name, this includes both separators, for example base +
        /// "\\Fenlanix\\" + file.
        /// </summary>
        public static string ORGANIZATION_FOLDER_NAME = "\\Fenlanix\\";

        /// <summary>
        /// Built the same way as SUPPORTED_MODELS_FILE_NAME and therefore also fixed at
        /// initialization, giving PDS\ProductConfigs.
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME =
            string.Format("{0}\\ProductConfigs", HSU_PDS_FOLDER_NAME);

        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";

        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";

        /// <summary>
        /// The default and unknown config file names above both end with this suffix, so a check on
        /// the suffix alone accepts them too.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";

        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY =
            "HSUWatchDog";

        /// <summary>
        /// Mixed case, unlike the two lowercase flags at the top of this class, so an exact
        /// comparison must keep its capital letters.
        /// </summary>
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";

        #region MSOC Registry Entries

        /// <summary>
        /// Registry key names are not case-sensitive on Windows, so the SOFTWARE and Software
        /// spellings across these paths reach the same keys; fields without backslashes in this
        /// region are value or subkey names, not full paths.
        /// </summary>
        public static string MSOC_REGISTRY_KEY =
            "SOFTWARE\\Microsoft\\Communicator";

        /* Valid for MS Lync 2010/Office Communicator Clients */
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY =
            "InstallationDirectory";

        /* Valid for MS Lync 2013 Clients */
        public static string MSOL_REGISTRY_KEY_LYNC_13_INSTALLROOT =
            "InstallRoot";

        /* Valid for SfB 2016 Click to Run Clients */
        public static string MSOC_64_PATH_REGISTRY_KEY =
            "Path";

        /* Check for Ms SfB 2015/2016 Client on both 32/64 bit 
         * Windows OS installed on 32 Bit/64 Bit platform.
         * Valid for MS Sfb 2015  Clients installed on both 32 and 64 bit Platform
         * Valid for SfB 2016 when ClickToRun is not enabled
         */
        public static string MSOL_REGISTRY_KEY_SFB_15_PT_8 =
            "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";

        /* Valid for MS Lync 2013 Clients */
        public static string MSOL_REGISTRY_KEY_LYNC_13 =
            "SOFTWARE\\Microsoft\\Office\\15.0\\Lync";

        /* Valid for SfB 2016 when ClickToRun is enabled */
        public static string MSOL_REGISTRY_KEY_SFB_16 =
            @"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Wow6432Node\Microsoft\Office\16.0\Lync";

        /* Valid for MSOL Client */
        public static string MSOL_REGISTRY_KEY_LYNC_13_CAPABILITIES =
            "Capabilities";

        /* Valid for MSOL Click to Run Clients */
        public static string MSOL_APPLICATION_NAME_KEY =
            "ApplicationName";

        #endregion

        #region MSOC Base Strings
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";

        /// <summary>
        /// SF_NONE_SELECTED_ID, Default_SP, DEFAULT_HS_MODEL_NONE and DEFAULT_HS_USB_PATH_NONE all
        /// hold None, so a stored None reads the same whichever field wrote it, while
        /// NO_SF_SELECTED_ID is a different, longer text.
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";

        public static string Default_SP = "None";

        public static string DEFAULT_HS_MODEL_NONE = "None";

        public static string DEFAULT_HS_USB_PATH_NONE = "None";

        public static string NO_SF_SELECTED_ID = "No Softphone Selected";

        /// <summary>
        /// These identifiers are display-style texts with spaces and, in one case, a trademark
        /// sign, so any comparison against them has to reproduce every character exactly.
        /// </summary>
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
        /// <summary>
        /// SF_MICROSOFTLYNC_ID and SF_SKYPEFORBUSINESS_ID are the space-free forms of SF_MS_LYNC_ID
        /// and SF_MS_SFB_ID below; the two spellings are different strings and never compare equal.
        /// </summary>
        public static string SF_MICROSOFTLYNC_ID = "MicrosoftLync";
        public static string SF_SKYPEFORBUSINESS_ID = "SkypeForBusiness";

        /* Pre Skype for Business Clients
         * Lync 2013 and Lync 2010/Office Communicator 2013 Clients
         */
        public static string SF_MS_LYNC_ID = "Microsoft Lync";

        /* Skype for Business Clients
         * 32/64 bit Clients and Click to Run Clients
         */
        public static string SF_MS_SFB_ID = "Skype for Business";

        /// <summary>
        /// Numeric codes paired with SF_MS_LYNC_ID and SF_MS_SFB_ID by name only; nothing in these
        /// classes maps a code to its string.
        /// </summary>
        public static int NUM_SF_MS_LYNC_ID = 1;

        public static int NUM_SF_MS_SFB_ID = 2;

        #endregion

        #region HSU_Strings

        public static string BETA_VERSION_STRING = "(BETA VERSION)";

        public static string DISCLAIMER_STRING = @"Disclaimer: The current version is a beta version of HeadSetup. Contoso Audio Ltd. cannot guarantee full functionality. Please check www.contoso-audio.example/headsetup for the latest full released version."; 

        /// <summary>
        /// Each extension includes the leading dot and is lowercase, the form Path.GetExtension
        /// returns for lowercase names; that method keeps the original case, so an upper-case .PNG
        /// does not equal these ordinally, and JPEG files can appear under either of the two
        /// spellings.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";

        public static string JPG_FORMAT_STRING = ".jpg";

        public static string JPEG_FORMAT_STRING = ".jpeg";

        public static string PNG_FORMAT_STRING = ".png";

        /// <summary>
        /// Has no separators, while IMAGES_PATH_STRING below carries only a leading backslash, so
        /// joins with either must add the missing separators.
        /// </summary>
        public static string HELP_FILE_REL_PATH_STRING = "Docs";

        public static string IMAGES_PATH_STRING = "\\Images";

        /* HSU Update Download URL */
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";

        /// <summary>
        /// Each part begins with a slash and ends in the literal token $File, which nothing in
        /// these classes replaces.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";

        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";

        public static string FILE_NAME_PART_SPACE = " ";

        /// <summary>
        /// The server forms map a space to one underscore, an underscore to two and a hyphen to
        /// three; because a space becomes the same character as an underscore, replacing
        /// underscores before spaces turns A B_C into A_B__C, whereas spaces first would give
        /// A__B__C.
        /// </summary>
        public static string FILE_NAME_PART_SPACE_AT_SERVER = "_";

        public static string FILE_NAME_PART_HYPHEN = "-";

        public static string FILE_NAME_PART_HYPHEN_AT_SERVER = "___";

        public static string FILE_NAME_PART_UNDERSCORE = "_";

        public static string FILE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        /* HSU - SysTray ToolTip and Toast Notifications */
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";

        /// <summary>
        /// These tray icon names are bare file names with no folder part.
        /// </summary>
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";

        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";

        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";

        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";

        /* HSU - Icon Names */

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
        /// A PNG image name, unlike the ICO names around it.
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

        #endregion

        /// <summary>
        /// A bare file name with no folder, like the other file names in this class.
        /// </summary>
        public static string THIRD_PARTY_SW_FILE = "ThirdPartySoftware.txt";
    }
}
