using System;

namespace ZaldaLin
{
    /// <summary>
    /// Fields are static rather than const, so callers read the values at run time. Static
    /// initializers run in the order they are written. SUPPORTED_MODELS_FILE_NAME and
    /// FIRMWARE_UPDATE_CONFIG_FOLDER_NAME read HSU_PDS_FOLDER_NAME and give "PDS\HSModels.dat" and
    /// "PDS\ProductConfigs". If HSU_PDS_FOLDER_NAME moved below them, it would still be null when
    /// they are built, and they would become "\HSModels.dat" and "\ProductConfigs".
    /// </summary>
    static class CHeadSetupStrings
    {
        /// <summary>
        /// The string that is passed as parameter to the executable to indicate that the
        /// main application should launched without the splash screen.
        /// </summary>
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";
        /// <summary>
        /// The string indicating that the logging should be enabled.
        /// </summary>
        public static string ENABLE_LOGGING_FLAG = "-enablelog";
        /// <summary>
        /// The class name corresponding to the target application's Window.
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";
        /// <summary>
        /// Registry key used for auto-launching the target application at system startup.
        /// Uses the HKEY_CURRENT_USER base vey.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// This path names no hive, so the caller chooses the base key. AUDIO_PREFERENCE_KEY is a
        /// value name under this key, not a subkey.
        /// </summary>
        public static string MULTIMEDIA_REGISTRY_KEY_PATH = "Software\\Microsoft\\Multimedia\\Audio";
        public static string AUDIO_PREFERENCE_KEY = "UserDuckingPreference";
        /// <summary>
        /// This represents the registry entry added for HeadSetup when auto-launcg
        /// is enabled.
        /// </summary>
        public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
        /// <summary>
        /// The executable name for HeadSetup.
        /// </summary>
        public static string PELTEZA_APP_EXE_NAME =   "HeadSet_up.exe";
        /// <summary>
        /// The application title used for HeadSetup.
        /// </summary>
        public static string PELTEZA_APP_TITLE = "HeadSetup"; // Current release
        /// <summary>
        /// Name of the folder for all configuration files used by HeadSetup.
        /// </summary>
        public static string HSU_PDS_FOLDER_NAME = "PDS";
        /// <summary>
        /// Name of file containing all supported models of Aldeza.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = string.Format("{0}\\HSModels.dat",HSU_PDS_FOLDER_NAME);
        /// <summary>
        /// These are bare file names with no folder part, unlike SUPPORTED_MODELS_FILE_NAME, which
        /// already includes the PDS folder.
        /// </summary>
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";
        public static string ACTIVE_DEVICE_INFO_FILENAME  = "activeDevice.txt";
        /// <summary>
        /// Should be in sync with common-components/HSU-Utils/DbgCfg.cs .
        /// </summary>
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";
        /// <summary>
        /// The name of the SDK Demo folder in PROGRAMFILES folder.
        /// </summary>
        public static string SDKDEMO_FOLDER_NAME = "\\SoftphoneSDKDemo\\";
        /// <summary>
        /// The name of the Fenlanix folder.
        /// </summary>
        public static string ORGANIZATION_FOLDER_NAME = "\\Fenlanix\\";
        /// <summary>
        /// The name of the folder in PROGRAMFILES folder containing the various goodies required by HeadSetup.
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = string.Format("{0}\\ProductConfigs",HSU_PDS_FOLDER_NAME);   
        /// <summary>
        /// The name of the default config file
        /// </summary>
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME = "Default_config.dat";
        /// <summary>
        /// The name of the Unknown config file
        /// </summary>
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";
        /// <summary>
        /// The suffix for the firmware config files.
        /// "pro1_config.dat" , "mb660_config.dat" , etc. used on Audio Craft products.
        /// Also the combination names are being used now. Example : "US45Commander_config.dat" , "BTD600+PCD600_config.dat"
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";
        /// <summary>
        /// Registry key for getting HSUp installation location. Should be in sync with HSUpdate.cs.
        /// </summary>
        public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";
        /// <summary>
        /// Flag to indicate HSUp should be re-started after an HSUp firmware update. It is possible that Headset has come out of USB sleep mode, after HSUp collected necessary information about the firmware before update. Therefore a restart is required.
        /// </summary>
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";
        /// <summary>
        /// Microsoft IM OCS registry key.
        /// </summary>
        public static string MSOC_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Communicator";
        /// <summary>
        /// Microsoft InstallationDirectory registry key.
        /// </summary>
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";
        /// <summary>
        /// Microsoft Installation Directory registry key.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_LYNC_13_INSTALLROOT = "InstallRoot";
        /// <summary>
        /// Microsoft 64bit Directory registry key.
        /// </summary>
        public static string MSOC_64_PATH_REGISTRY_KEY = "Path";
        /// <summary>
        /// Microsoft Lync registry key for Skype for Business 2015 > PT 8.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_SFB_15_PT_8 = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";
        /// <summary>
        /// Microsoft Lync registry key for Lync/Skype for Business &lt; PT 8.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_LYNC_13 = "SOFTWARE\\Microsoft\\Office\\15.0\\Lync";
        /// <summary>
        /// Microsoft Lync registry key for Skype for Business 2015 >= PT 11.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_SFB_16 = "SOFTWARE\\Microsoft\\Office\\ClickToRun\\REGISTRY\\MACHINE\\Software\\Wow6432Node\\Microsoft\\Office\\16.0\\Lync";
        /// <summary>
        /// Microsoft Lync registry key for Lync Capabilities.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_LYNC_13_CAPABILITIES = "Capabilities";
        /// <summary>
        /// Microsoft Lync registry key for Skype for Business application name.
        /// </summary>
        public static string MSOL_APPLICATION_NAME_KEY = "ApplicationName";

        /// <summary>
        /// Default softphone id value. Used as initial value during first time opening of application.
        /// </summary>
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";
        /// <summary>
        /// SF_NONE_SELECTED_ID, Default_SP, DEFAULT_HS_MODEL_NONE and DEFAULT_HS_USB_PATH_NONE all
        /// hold the same text "None". Comparing by value cannot tell which of these placeholders a
        /// string came from. NO_SF_SELECTED_ID is the text shown to the user, not this id.
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";
        /// <summary>
        /// Default value of softphone id given to config file parser to parse currently selected softphone.
        /// </summary>
        public static string Default_SP = "None";
        public static string DEFAULT_HS_MODEL_NONE = "None";
        /// <summary>
        /// The default value of headset HID path.
        /// </summary>
        public static string DEFAULT_HS_USB_PATH_NONE = "None";

        /// <summary>
        /// The string value shown in settings UI when no softphone is selected.
        /// This is new string value. Should be in sync with the HSVXC Headset Setup Admin.
        /// </summary>
        public static string NO_SF_SELECTED_ID = "No Softphone Selected";

        /// <summary>
        /// These are the ids of the softphones. Some differ from the matching *_DISPLAY_STR in
        /// CSoftPhoneStrings, such as SF_GALDEVIA_ID against SF_GALDEVIA_DISPLAY_STR, so the two kinds of
        /// string cannot be swapped in comparisons.
        /// </summary>
        public static string SF_SKYPE_ID = "Skype";
        public static string SF_CISCO_ID = "Cisco IP Communicator";
        public static string SF_CISCO_JABBER_ID = "Cisco Jabber";
        public static string SF_GALDEVIA_ID = "Galdevia IP Softphone";
        public static string SF_SAMETIME_ID = "IBM Sametime";
        /// <summary>
        /// This id contains the ™ character. An exact match needs that same character, so this
        /// file's encoding must keep it intact.
        /// </summary>
        public static string SF_AVAYAONEX_ID = "Galdevia one-X™ Communicator";
        public static string SF_AVAYAC_ID = "Galdevia Communicator";
        public static string SF_AVAYAONEXAGENT_ID = "Galdevia one-X Agent";
        public static string SF_SHORETEL_ID = "ShoreTel Communicator";
        public static string SF_SWYX_ID = "SwyxIt!";
        public static string SF_NETPHONE_ID = "NetPhone Client";
        /// <summary>
        /// The *_ADAPTER_DLL fields are file names placed next to their softphone ids. They are not
        /// ids and must never be compared against one.
        /// </summary>
        public static string SF_SWYX_ADAPTER_DLL = "SwyxAdapter.dll";
        public static string SF_TELEPO_ID = "Mitel MiCloud Telepo";
        public static string SF_TELEPO_ADAPTER_DLL = "TelepoAdapter.dll";
        public static string SF_3CX_ID = "3CX";
        public static string SF_SDKDEMO_ID = "SDKDemoApp";
        public static string OTHER_SF_ID = "OtherSoftPhones";
        public static string SF_OPENSCAPE_ID = "OpenScape Desktop Client";
        public static string SF_MITEL_MIVOICE_ID = "Mitel 2380ip";
        public static string SF_STARFACE_ID = "STARFACE UCC Client";
        public static string SF_SAMWIN_ID = "Samwin";
        public static string SF_INNOVAPHONE_ID = "Innovaphone Software Phone";
        public static string SF_BROADSOFT_ID = "BroadSoft UC-One";
        public static string SF_BROADSOFT_ADAPTER_DLL = "BroadSoftAdapter.dll";
        public static string SF_GALDEVIA_EQUINOX_ID = "Galdevia Equinox";
        public static string SF_GALDEVIA_EQUINOX_ADAPTER_DLL = "GaldeviaEquinoxAdapter.dll";
        public static string SF_WBCC_ADAPTER_DLL = "WBSFAdapter.dll";
        public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";
        /// <summary>
        /// These ids have no spaces. SF_MS_LYNC_ID and SF_MS_SFB_ID below hold the spaced forms of
        /// the same two softphones.
        /// </summary>
        public static string SF_MICROSOFTLYNC_ID = "MicrosoftLync";
        public static string SF_SKYPEFORBUSINESS_ID = "SkypeForBusiness";

        public static string SF_MS_LYNC_ID = "Microsoft Lync";
        public static string SF_MS_SFB_ID = "Skype for Business";

        /// <summary>
        /// Numeric ids for the two spaced names above: Microsoft Lync is 1 and Skype for Business
        /// is 2.
        /// </summary>
        public static int NUM_SF_MS_SFB_ID = 2;
        public static int NUM_SF_MS_LYNC_ID = 1;

        public static string BETA_VERSION_STRING = "(BETA VERSION)";
        /// <summary>
        /// The + concatenations run once, when the class is initialized, and produce a single
        /// string.
        /// </summary>
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. " + 
                                          "Fenlanix Communications A/S cannot guarantee full functionality. " + 
                                          "Please check www.vendor.example/headsetup for the latest full released version.";

        /// <summary>
        /// Each extension includes its leading dot and is lower case. This matches the form
        /// Path.GetExtension returns, but "photo.PNG" only matches when the comparison ignores
        /// case.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";
        public static string JPG_FORMAT_STRING = ".jpg";
        public static string JPEG_FORMAT_STRING = ".jpeg";
        public static string PNG_FORMAT_STRING = ".png";

        /// <summary>
        /// This is a relative folder name with no separators.
        /// </summary>
        public static string HELP_FILE_REL_PATH_STRING = "Docs";

        /// <summary>
        /// This value starts with a backslash, so it is appended by concatenation: "C:\App" + this
        /// gives "C:\App\Images". Path.Combine treats the value as rooted and would return just
        /// "\Images".
        /// </summary>
        public static string IMAGES_PATH_STRING = @"\Images";

        /// <summary>
        /// "$File" is literal text in these suffixes. The verbatim prefix does no interpolation.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = @"/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = @"/update/$File";
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = @"/images/$File";

        /// <summary>
        /// The String symbol actually used inside file and meta names on Local PC
        /// </summary>
        public static string FILE_NAME_PART_SPACE = @" ";
        /// <summary>
        /// The String symbol which has to be used inside file and meta names if same are placed on Server
        /// </summary>
        public static string FILE_NAME_PART_SPACE_AT_SERVER = @"_";
        /// <summary>
        /// The String symbol actually used inside file and meta names on Local PC
        /// </summary>
        public static string FILE_NAME_PART_HYPHEN = @"-";
        /// <summary>
        /// The String symbol which has to be used inside file and meta names if same are placed on Server
        /// </summary>
        public static string FILE_NAME_PART_HYPHEN_AT_SERVER = @"___";
        /// <summary>
        /// The String symbol actually used inside file and meta names on Local PC
        /// </summary>
        public static string FILE_NAME_PART_UNDERSCORE = @"_";
        /// <summary>
        /// The String symbol which has to be used inside file and meta names if same are placed on Server
        /// </summary>
        public static string FILE_NAME_PART_UNDERSCORE_AT_SERVER = @"__";
        // The same parts under the names the older update code uses.
        public static string HS_IMAGE_NAME_PART_SPACE = " ";
        public static string HS_IMAGE_NAME_PART_SPACE_AT_SERVER = "_";
        public static string HS_IMAGE_NAME_PART_HYPHEN = "-";
        public static string HS_IMAGE_NAME_PART_HYPHEN_AT_SERVER = "___";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE = "_";
        public static string HS_IMAGE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        // HeadSetup System Tray Icon Names
        public static string SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";
        public static string SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";
        public static string SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";
        /// <summary>
        /// These are tray icon file names only. Which icon is used for which state is decided by
        /// the fields that reference them.
        /// </summary>
        public static string SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";
        public static string SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";

        // Headset Image Names
        public static string NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";

        // Softphone Icons
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";
        public static string AIM_ICON_NAME_STRING = "aim.ico";
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";
        public static string DEMOAPP_ICON_NAME_STRING = "SDKDemoApp.ico";
        public static string SHORETEL_ICON_NAME_STRING = "Shoretel.ico";

        // Fenlanix SDK ICONS
        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";

        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";

        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";

        // Softphone Icons.
        public static string CISCO_JABBER_ICON_NAME_STRING = "CiscoJabber.ico";
        public static string SF_3CX_ICON_NAME_STRING = "3CX.ico";
        public static string OPENSCAPE_ICON_NAME_STRING = "OpenScapeDesktopClient.ico";
        public static string SWYXIT_ICON_NAME_STRING = "Swyx_IpPbxClient.ico";
        public static string MITEL_MIVOICE_ICON_NAME_STRING = "MiVoice_DarkBlue.ico";
        public static string STARFACE_ICON_NAME_STRING = "Starface.ico";
        public static string SAMWIN_ICON_NAME_STRING = "samwin.ico";
        public static string INNOVAPHONE_ICON_NAME_STRING = "innovaphone.ico";
        public static string BROADSOFT_ICON_NAME_STRING = "BroadSoftUC-One.ico";
        public static string EQUINOX_ICON_NAME_STRING = "GaldeviaEquinox.ico";
        public static string SKYPE_FOR_BUSINESS_ICON_NAME_STRING = "SkypeForBusiness.ico";

        public static string THIRD_PARTY_SW_FILE = "ThirdPartySoftware.txt";
    }

    /// <summary>
    /// Registry paths here name no hive, and the caller opens them under the base key it chooses.
    /// The *_REGKEY_NAME fields are value names read from inside those keys.
    /// </summary>
    static class CSoftPhoneStrings
    {
        // Registry keys and value names
        public static string GUID_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Cryptography";
        /// <summary>
        /// These three keys share the same layout. The value that holds the path is InstallPath for
        /// the first two and Path for the Agent.
        /// </summary>
        public static string ONEX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Communicator\\Settings";
        public static string GALDEVIA_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia Communicator\\Settings";
        public static string ONEX_AGENT_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Agent\\Settings";
        public static string OS_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion";
        /// <summary>
        /// The value name read under GUID_REGISTRY_KEY.
        /// </summary>
        public static string GUID_REGISTRY_KEY_NAME = "MachineGuid";
        public static string GALDEVIA_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        /// <summary>
        /// This has the same text as GALDEVIA_INSTALL_PATH_REGKEY_NAME but is kept as its own field,
        /// so changing one does not change the other.
        /// </summary>
        public static string ONEX_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        public static string ONEX_AGENT_INSTALL_PATH_REGKEY_NAME = "Path";
        public static string CIPC_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Cisco Systems, Inc.\\Communicator";
        public static string CIPC_INSTALL_PATH_REGKEY_NAME = "SoftPhoneData";
        public static string SAMETIME_INSTALLED_REGISTRY_KEY = "SOFTWARE\\IBM\\Sametime Connect";
        public static string SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME = "SOFTWARE\\Fenlanix Communications\\Fenlanix SDK Demo\\Configs";
        public static string SAMETIME_RCP_FOLDER_STR = "rcp\\";
        public static string SAMETIME_INSTALL_PATH_REGKEY_NAME = "BasePath";
        public static string SHORETEL_INSTALLED_REGISTRY_KEY_32_bit = "SOFTWARE\\Shoreline Teleworks\\ShoreWare Client";
        public static string SWYX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Swyx\\SwyxIt!";
        public static string NETPHONE_INSTALLED_REGISTRY_KEY = "SOFTWARE\\T-Com\\NetPhone Client";
        public static string TELEPO_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Classes\\telepo\\shell\\open\\command";
        public static string BROADSOFT_INSTALL_PATH_REGKEY_NAME = "Path";
        /// <summary>
        /// This path goes through WOW6432Node, the node where 64-bit Windows keeps the HKLM
        /// SOFTWARE keys of 32-bit programs. The next path does not go through it.
        /// </summary>
        public static string BROADSOFT_UCONE_INSTALLED_REGISTRY_KEY_64_BIT = "SOFTWARE\\WOW6432Node\\BroadSoft\\InstalledBrandedBTBC";
        public static string BROADSOFT_UCONE_INSTALLED_REGISTRY_KEY_32_BIT = "SOFTWARE\\BroadSoft\\InstalledBrandedBTBC";
        /// <summary>
        /// This path has no WOW6432Node, and the next one does. Choose between them by their path,
        /// not by the suffix in the field name.
        /// </summary>
        public static string GALDEVIA_EQUINOX_INSTALLED_REGISTRY_KEY_64_BIT = "SOFTWARE\\Galdevia\\Galdevia Equinox";
        public static string GALDEVIA_EQUINOX_INSTALLED_REGISTRY_KEY_32_BIT = "SOFTWARE\\WOW6432Node\\Galdevia\\Galdevia Equinox";
        public static string SHORETEL_INSTALL_PATH_REGKEY_NAME = "Location";
        public static string SKYPE_INSTALLED_REGISTRY_KEY = "Software\\Skype\\Phone";
        /// <summary>
        /// Each installed program appears as a subkey under this key.
        /// </summary>
        public static string SP_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        public static string SKYPE_INSTALLED_REGISTRY_KEY_VERSION_NAME = "StatsSentVersion";
        public static string SKYPE_INSTALL_PATH_REGKEY_NAME = "SkypePath";
        public static string CISCO_JABBER_REGISTRY_KEY_NAME = "Software\\Classes\\ciscotel\\shell\\open\\command";
        public static string CISCO_JABBER_INSTALLED_PATH_VALUE_NAME = "Default";
        public static string SF_3CX_REGISTRY_KEY_NAME = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\3CXPhone";
        public static string SF_3CX_INSTALLED_PATH_VALUE_NAME = "Default";

        // Softphone display and registry names
        public static string SF_SKYPE_DISPLAY_STR = "Skype";
        /// <summary>
        /// Where a *_REG_STR field exists, it holds the registry text and can differ from the
        /// display text. For example, "Skype™" is the registry text and "Skype" is the display
        /// text.
        /// </summary>
        public static string SF_SKYPE_REG_STR = "Skype™";
        public static string SF_CIPC_DISPLAY_STR = "Cisco IP Communicator";
        public static string SF_CJ_DISPLAY_STR = "Cisco Jabber";
        public static string SF_GALDEVIA_DISPLAY_STR = "GaldeviaIP";
        public static string SF_SAMETIME_DISPLAY_STR = "IBM Sametime";
        public static string SF_SAMETIME_REG_STR = "IBM Sametime Connect";
        public static string SF_AVAYAONEX_DISPLAY_STR = "Galdevia one-X™ Communicator";
        /// <summary>
        /// This differs from SF_AVAYAONEX_DISPLAY_STR only in ® versus ™, so an exact match needs
        /// the right field.
        /// </summary>
        public static string SF_AVAYAONEX_REG_STR = "Galdevia one-X® Communicator";
        public static string SF_AVAYAC_DISPLAY_STR = "Galdevia Communicator";
        public static string SF_AVAYAONEXAGENT_DISPLAY_STR = "Galdevia one-X Agent";
        public static string SF_SHORETEL_DISPLAY_STR = "ShoreTel Communicator";
        public static string SF_SWYX_DISPLAY_STR = "SwyxIt!";
        public static string SF_NETPHONE_DISPLAY_STR = "NetPhone Client";
        public static string SF_TELEPO_DISPLAY_STR = "Mitel MiCloud Telepo";
        public static string SF_TELEPO_REG_STR = "Telepo";
        public static string SF_3CX_DISPLAY_STR = "3CX";
        public static string SF_3CX_REG_STR = "3CXPhone for Windows";
        public static string SF_SDKDEMO_DISPLAY_STR = "Fenlanix Softphone DemoApp";
        public static string SF_SDKDEMO_REG_STR = "Fenlanix Softphone SDK Demo App";
        public static string SF_BROADSOFT_DISPLAY_STR = "BroadSoft UC-One";
        public static string SF_BROADSOFT_REG_STR = "UC-One";
        public static string SF_EQUINOX_DISPLAY_STR = "Galdevia Equinox";
        public static string SF_EQUINOX_REG_STR = "Galdevia Equinox";
        public static string SF_UNSUPPORTED_SF_DISPLAY_STR = "UnsupportedSF";
        public static string OTHER_SF_DISPLAY_STR = "Other Softphones";
        public static string SF_MS_LYNC_DISPLAY_STR = "Microsoft Lync";
        public static string SF_MS_SFB_DISPLAY_STR = "Skype for Business";
        /// <summary>
        /// This display text differs from SF_MITEL_MIVOICE_ID, which is "Mitel 2380ip".
        /// </summary>
        public static string SF_MIVOICE2380_DISPLAY_STR = "Mivoice 2380";

        // Softphone process names
        public static string SF_CIPC_PROCESS_NAME_STR = "communicatork9.exe";
        public static string SF_GALDEVIA_ONEX_PROCESS_NAME_STR = "onexcui.exe";
        public static string SF_GALDEVIA_COMM_PROCESS_NAME_STR = "GaldeviaCommunicator.exe";
        public static string SF_GALDEVIA_ONEX_AGENT_PROCESS_NAME_STR = "OneXAgentUI.exe";
        public static string SF_SHORETEL_PROCESS_NAME_STR = "ShoreTel.exe";
        public static string SF_SAMETIME_LAUNCHER_PROCESS_NAME_STR = "rcplauncher.exe";
    }

}
