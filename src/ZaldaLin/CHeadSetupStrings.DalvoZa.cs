#region General Using Statements
using System;
#endregion

namespace ZaldaLin
{
	/// <summary>
	/// This class will define all the general static strings used by the HeadSetup mode.
	/// </summary>
	internal static class CHeadSetupStrings
	{


        /// <summary>
        /// This constant strin variable is used as command line flag to previent the application to show any splash screen.
        /// </summary>
        public static string NO_SPLASH_SCREEN_FLAG = "-nofade";

        /// <summary>
        /// This constant strin variable is used as command line flag to enable logging.
        /// </summary>
        public static string ENABLE_LOGGING_FLAG = "-enablelog";

        /// <summary>
        /// This constant string variable defines the expected application window class string
        /// </summary>
        public static string APP_WINDOW_CLASS_STRING = "WindowsForms10.Window.8.app.0.";
		
		/// <summary>
		/// This constant string variable defines the HeadSetup application's autostart registry key path.
		/// </summary>
		public static string PELTEZA_APP_REGISTRY_KEY_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
		/// This constant string variable defines the AUDIO Multimedia registry key path.
		/// </summary>
		public static string MULTIMEDIA_REGISTRY_KEY_PATH = "Software\\Microsoft\\Multimedia\\Audio";

        /// <summary>
		/// This constant string variable defines the audio ducking preference registry value name.
		/// </summary>
		public static string AUDIO_PREFERENCE_KEY = "UserDuckingPreference";
		
		/// <summary>
		/// This constant string variable defines the HeadSetup application's registry key value.
		/// </summary>
		public static string PELTEZA_APP_REGISTRY_KEY = "HeadSetupApp";
		
		/// <summary>
		/// This constant string variable defines the HeadSetup application's executable name.
		/// </summary>
		public static string PELTEZA_APP_EXE_NAME = "HeadSet_up.exe";
		
		/// <summary>
		/// This variable stores the short name for the HeadSetup application.
		/// </summary>
		public static string PELTEZA_APP_TITLE = "HeadSetup";

        /// <summary>
        /// This variable stores the PDS folder name for HSU.
        /// </summary>
        public static string HSU_PDS_FOLDER_NAME = "PDS";

        /// <summary>
        /// This variable stores supported models file name.
        /// </summary>
        public static string SUPPORTED_MODELS_FILE_NAME = HSU_PDS_FOLDER_NAME + "\\HSModels.dat";

        /// <summary>
        /// This variable stores active vsf file name.
        /// </summary>
        public static string VSF_INFO_FILENAME = "VSFInfo.dat";

        /// <summary>
        /// This variable stores active device information file name.
        /// </summary>
        public static string ACTIVE_DEVICE_INFO_FILENAME = "activeDevice.txt";

        /// <summary>
        /// This variable stores core plugin folder name.
        /// </summary>
        public static string SDK_CORE_INSTALL_FOLDER_NAME = "SDKCore";

        /// <summary>
        /// This variable stores SDK Demo folder name.
        /// </summary>
        public static string  SDKDEMO_FOLDER_NAME = "\\SoftphoneSDKDemo\\";

        /// <summary>
        /// This variable stores organization folder name.
        /// </summary>
        public static string ORGANIZATION_FOLDER_NAME = "\\Fenlanix\\";

        /// <summary>
        /// This variable stores firmware update supported models configuration folder name.
        /// </summary>
        public static string FIRMWARE_UPDATE_CONFIG_FOLDER_NAME = HSU_PDS_FOLDER_NAME + "\\ProductConfigs";

        /// <summary>
        /// This variable stores firmware update default config file name.
        /// </summary>
        public static string FIRMWARE_DEFAULT_CONFIG_FILE_NAME= "Default_config.dat";

        /// <summary>
        /// This variable stores firmware update unknown config file name.
        /// </summary>
        public static string FIRMWARE_UNKNOWN_CONFIG_FILE_NAME = "Unknown_config.dat";

        /// <summary>
        /// This variable stores firmware valid config file suffix.
        /// </summary>
        public static string FIRMWARE_VALID_CONFIG_FILE_SUFFIX = "_config.dat";
		
		/// <summary>
		/// This const string indicate the registry key value for Headsetup watchdog application.
		/// </summary>
		public static string PELTEZA_HSU_WATCHDOG_REGISTRY_KEY = "HSUWatchDog";

        /// <summary>
        /// This will used to indicate HeadsetUp watchdog that the HeadsetUp will started after update
        /// </summary>
        public static string WATCHDOG_STARTED_HSU_AFTER_UPDATE = "-startAfterUpdate";

        /// <summary>
        /// MSOC Registry Key.
        /// </summary>
        public static string MSOC_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Communicator";

        /// <summary>
        /// Installation Directory Key.
        /// </summary>
        public static string MSOC_INSTALLATION_DIR_REGISTRY_KEY = "InstallationDirectory";

        /// <summary>
        /// MSOL Lync 2013 Installation root registry key.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_LYNC_13_INSTALLROOT = "InstallRoot";

        /// <summary>
        /// Microsoft Communicator 64 registry key path value name.
        /// </summary>
        public static string MSOC_64_PATH_REGISTRY_KEY = "Path";

        /// <summary>
        /// Microsoft Skype for Business registry key path for 15.0.8 version.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_SFB_15_PT_8 = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";

        /// <summary>
        /// MSOL Registery Key related to lync 2013 client.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_LYNC_13 = "SOFTWARE\\Microsoft\\Office\\15.0\\Lync";

        /// <summary>
        /// MSOL Registery Key related to SFB2016 client.
        /// </summary>
        public static string MSOL_REGISTRY_KEY_SFB_16 = "SOFTWARE\\Microsoft\\Office\\ClickToRun\\REGISTRY\\MACHINE\\" +
                                                        "Software\\Wow6432Node\\Microsoft\\Office\\16.0\\Lync";

        /// <summary>
        /// MSOL Lync 13 Capabilities registry key.
        /// ("ApplicationName" key is the sub key of"Capabilities" key)
        /// </summary>
        public static string MSOL_REGISTRY_KEY_LYNC_13_CAPABILITIES = "Capabilities";

        /// <summary>
        /// MSOL Registry Key Name key.
        /// ("ApplicationName" key is the sub key of"Capabilities" key)
        /// </summary>
        public static string MSOL_APPLICATION_NAME_KEY = "ApplicationName";


        /// <summary>
        /// Default softphone id used in case in case of headsetup auto start feature.
        /// </summary>
        public static string DEFAULT_SOFTPHONE_ID = "Softphone";

        /// <summary>
        /// No Softphone selected id
        /// </summary>
        public static string SF_NONE_SELECTED_ID = "None";

        /// <summary>
        /// Default Softphone
        /// </summary>
        public static string Default_SP = "None";

        /// <summary>
        /// This string represents the default headset model string in the headset mode.
        /// </summary>
        public static string DEFAULT_HS_MODEL_NONE = "None";

        /// <summary>
        /// This string represents the default headset usb path string in the headset mode.
        /// </summary>
        public static string DEFAULT_HS_USB_PATH_NONE = "None";
		
		/// <summary>
		/// This string represents the "No Soft phone Selected" Id.
		/// </summary>
		public static string NO_SF_SELECTED_ID = "No Softphone Selected";
		
		/// <summary>
		/// This string represents the Skype softphone Id.
		/// </summary>
		public static string SF_SKYPE_ID = "Skype";
		
		/// <summary>
		/// This string constant gives the Softphone ID for 'Cisco IPCommunicator'.
		/// </summary>
		public static string SF_CISCO_ID = "Cisco IP Communicator";
		
		/// <summary>
		/// This string constant gives the Softphone ID for 'Cisco Jabber'.
		/// </summary>
		public static string SF_CISCO_JABBER_ID = "Cisco Jabber";

		/// <summary>
		/// This string constant gives the Softphone ID for 'Galdevia'.
		/// </summary>
		public static string SF_GALDEVIA_ID 	= "Galdevia IP Softphone";
		
		/// <summary>
		/// This string constant gives the Softphone ID for 'IBM Sametime'.
		/// </summary>
		public static string SF_SAMETIME_ID = "IBM Sametime";
		
		/// <summary>
		/// This string constant gives the Softphone ID for 'one-X Communicator'.
		/// </summary>
		public static string SF_AVAYAONEX_ID = "Galdevia one-X™ Communicator";
		
		/// <summary>
		/// This string constant gives the Softphone ID for 'Galdevia Communicator'.
		/// </summary>
		public static string SF_AVAYAC_ID = "Galdevia Communicator";
		
		/// <summary>
		/// This string constant gives the Softphone ID for 'one-X Agent'.
		/// </summary>
		public static string SF_AVAYAONEXAGENT_ID = "Galdevia one-X Agent";

		/// <summary>
		/// This string constant gives the Softphone ID for 'ShoreTel Communicator'.
		/// </summary>
		public static string SF_SHORETEL_ID = "ShoreTel Communicator";

		/// <summary>
		/// This string constant gives the Softphone ID for '3CX Softphone'.
		/// </summary>
		public static string SF_3CX_ID = "3CX";

		/// <summary>
		/// This string constant gives the Softphone ID for 'SDKDemo Application'.
		/// </summary>
		public static string SF_SDKDEMO_ID = "SDKDemoApp";

        /// <summary>
        /// This string represents the id for other softphones.
        /// </summary>
        public static string OTHER_SF_ID = "OtherSoftPhones";

        /// <summary>
        /// This string  gives the Softphone ID for 'OpenScape Desktop Client'
        /// </summary>
        public static string SF_OPENSCAPE_ID = "OpenScape Desktop Client";

        /// <summary>
        /// This string  gives the Softphone ID for 'Mitel MiVoice 2380ip'
        /// </summary>
        public static string SF_MITEL_MIVOICE_ID = "Mitel 2380ip";

        /// <summary>
        /// This string  gives the Softphone ID for 'STARFACE UCC Client'
        /// </summary>
        public static string SF_STARFACE_ID = "STARFACE UCC Client";

        /// <summary>
        /// This string  gives the Softphone ID for 'Samwin'
        /// </summary>
        public static string SF_SAMWIN_ID = "Samwin";

        /// <summary>
        /// This string  gives the Softphone ID for 'Innovaphone Software Phone'
        /// </summary>
        public static string SF_INNOVAPHONE_ID = "Innovaphone Software Phone";

        /// <summary>
		/// This string constant gives the Unsupported SoftPhone ID.
		/// </summary>
		public static string SF_UNSUPPORTED_SF_ID = "UnsupportedSF";

        /// <summary>
		/// This string constant gives the Microsoft Lync ID.
		/// </summary>
		public static string SF_MICROSOFTLYNC_ID = "MicrosoftLync";

        /// <summary>
		/// This string constant gives the Skype for Business ID.
		/// </summary>
		public static string SF_SKYPEFORBUSINESS_ID = "SkypeForBusiness";

        /// <summary>
        /// Name of application Microsoft Lync
        /// </summary>
        public static string SF_MS_LYNC_ID = "Microsoft Lync";

        /// <summary>
        /// Name of application Skype for Business
        /// </summary>
        public static string SF_MS_SFB_ID = "Skype for Business";

        /// <summary>
        /// This number holds the numeric id of Skype for Business.
        /// </summary>
        public static int NUM_SF_MS_SFB_ID = 2;

        /// <summary>
        /// This number holds the numeric id of Microsoft Lync.
        /// </summary>
        public static int NUM_SF_MS_LYNC_ID = 1;

        /// <summary>
        /// This string variable holds the beta version message for HeadSetup to be displayed on Main Window.
        /// </summary>
        public static string BETA_VERSION_STRING = "(BETA VERSION)";

        /// <summary>
        /// This string variable holds the disclaimer message for 1st time user to be displayed on Main Window.
        /// </summary>
        public static string DISCLAIMER_STRING = "Disclaimer: The current version is a beta version of HeadSetup. " +
                                                 "Fenlanix Communications A/S cannot guarantee full " +
                                                 "functionality. Please check www.headset-vendor.example/headsetup for the latest full released version.";

        /// <summary>
        /// This string variable represent bmp file format.
        /// </summary>
        public static string BMP_FORMAT_STRING = ".bmp";

        /// <summary>
        /// This string variable represent jpg file format.
        /// </summary>
        public static string JPG_FORMAT_STRING = ".jpg";

        /// <summary>
        /// This string variable represent jpeg file format.
        /// </summary>
        public static string JPEG_FORMAT_STRING = ".jpeg";

        /// <summary>
        /// This string variable represent png file format.
        /// </summary>
        public static string PNG_FORMAT_STRING = ".png";

        /// <summary>
        /// This string variable represent Relative path to Help file from exe.
        /// </summary>
        public static string HELP_FILE_REL_PATH_STRING = "Docs";

        /// <summary>
        /// This string variable represent Relative path to Images from exe.
        /// </summary>
        public static string IMAGES_PATH_STRING = "\\Images";

        /// <summary>
        /// This string variable represent the file part of the update download URL.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_FILE = "/$File";

        /// <summary>
        /// This string variable represent update URL for downloading HSUInstaller.exe.
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE = "/update/$File";

        /// <summary>
        /// This string variable represent images URL to be downloaded from serve
        /// </summary>
        public static string HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE = "/images/$File";

        /// <summary>
        /// This string variable represent file name part which has space in it.
        /// </summary>
        public static string FILE_NAME_PART_SPACE = " ";

        /// <summary>
        /// This string variable represent file name part which has space in it at server.
        /// </summary>
        public static string FILE_NAME_PART_SPACE_AT_SERVER = "_";

        /// <summary>
        /// This string variable represent file name part which has hyphen in it.
        /// </summary>
        public static string FILE_NAME_PART_HYPHEN = "-";

        /// <summary>
        /// This string variable represent file name part which has hyphen in it at server.
        /// </summary>
        public static string FILE_NAME_PART_HYPHEN_AT_SERVER = "___";

        /// <summary>
        /// This string variable represent file name part which has underscore in it.
        /// </summary>
        public static string FILE_NAME_PART_UNDERSCORE = "_";

        /// <summary>
        /// This string variable represent file name part which has underscore in it at server.
        /// </summary>
        public static string FILE_NAME_PART_UNDERSCORE_AT_SERVER = "__";

        /// <summary>
        /// This variable represents the idle image name for headset idle state icon.
        /// </summary>
        public static String SYSTRAY_HS_IDLE_ICON_STRING = "NoCall.ico";

        /// <summary>
        /// This variable represents the busy image name for headset in use state icon.
        /// </summary>
        public static String SYSTRAY_HS_IN_USE_ICON_STRING = "ActiveCall.ico";

        /// <summary>
        /// This variable represents the image name for headset muted state icon.
        /// </summary>
        public static String SYSTRAY_HS_MUTED_ICON_STRING = "Muted.ico";

        /// <summary>
        /// This variable represents the not connected image name for headset not connected state icon.
        /// </summary>
        public static String SYSTRAY_HS_NOT_CONNECTED_ICON_STRING = "DetectedConnected.ico";

        /// <summary>
        /// This variable represents the softphone no logged image name for no logged softphone state icon.
        /// </summary>
        public static String SYSTRAY_NO_LOGGED_SOFTPHONE_ICON_STRING = "GreyIcon.ico";

        /// <summary>
		/// This string variable represents the "No Fenlanix headset in connected" GUI image.
		/// </summary>
		public static String NO_HEADSET_CONNECTED_IMAGE_NAME_STRING = "NoHeadsetSelected.png";

        /// <summary>
        /// This string variable represent icon for Skype softphone
        /// </summary>
        public static string SKYPE_ICON_NAME_STRING = "Skype.ico";

        /// <summary>
        /// This string variable represent icon for AIM softphone
        /// </summary>
        public static string AIM_ICON_NAME_STRING = "aim.ico";

        /// <summary>
        /// This string variable represent icon for Galdevia softphone
        /// </summary>
        public static string GALDEVIA_ICON_NAME_STRING = "galdevia.ico";

        /// <summary>
        /// This string variable represent icon for Galdevia oneX softphone
        /// </summary>
        public static string GALDEVIA_ONEX_ICON_NAME_STRING = "AvayaoneX.ico";

        /// <summary>
        /// This string variable represent icon for Sametime softphone
        /// </summary>
        public static string SAMETIME_ICON_NAME_STRING = "Sametime.ico";

        /// <summary>
        /// This string variable represent icon for Cisco softphone
        /// </summary>
        public static string CISCO_ICON_NAME_STRING = "Cisco.ico";

        /// <summary>
        /// This string variable represent icon for SDK Demo softphone
        /// </summary>
        public static string DEMOAPP_ICON_NAME_STRING = "SDKDemoApp.ico";

        /// <summary>
        /// This string variable represent icon for Shoretel softphone
        /// </summary>
        public static string SHORETEL_ICON_NAME_STRING = "Shoretel.ico";

        /// <summary>
        /// This string variable represent icon for Audio mode on
        /// </summary>
        public static string AUDIO_MODE_ON_ICON_NAME_STRING = "HEADSET_ON.ico";

        /// <summary>
        /// This string variable represent icon for Audio mode off
        /// </summary>
        public static string AUDIO_MODE_OFF_ICON_NAME_STRING = "HEADSET_OFF.ico";

        /// <summary>
        /// This string variable represent icon for HeadSet up application
        /// </summary>
        public static string HEADSETUP_APPLICATION_IMAGE_STRING = "HeadSetup.ico";

        /// <summary>
        /// This string variable represent default Fenlanix headset image path
        /// </summary>
        public static string DEFAULT_FENLANIX_HEADSET_IMAGE_STRING = "AldeZa_S.png";

        /// <summary>
        /// This string variable represent icon for Cisco Jabber softphone
        /// </summary>
        public static string CISCO_JABBER_ICON_NAME_STRING = "CiscoJabber.ico";

        /// <summary>
        /// This string variable represent icon for 3CX softphone
        /// </summary>
        public static string SF_3CX_ICON_NAME_STRING = "3CX.ico";

        /// <summary>
        /// This string variable represent icon for OpenScape Desktop Client softphone
        /// </summary>
        public static string OPENSCAPE_ICON_NAME_STRING = "OpenScapeDesktopClient.ico";

		/// <summary>
        /// This string variable represent icon for IP-Pbx-Client softphone
        /// </summary>
        public static string SWYXIT_ICON_NAME_STRING = "Swyx_IpPbxClient.ico";

        /// <summary>
        /// This string variable represent icon for Mitel MiVoice 2380ip softphone
        /// </summary>
        public static string MITEL_MIVOICE_ICON_NAME_STRING = "MiVoice_DarkBlue.ico";

        /// <summary>
        /// This string variable represent icon for STARFACE UCC Client softphone
        /// </summary>
        public static string STARFACE_ICON_NAME_STRING = "Starface.ico";

        /// <summary>
        /// This string variable represent icon for Samwin softphone
        /// </summary>
        public static string SAMWIN_ICON_NAME_STRING = "samwin.ico";

        /// <summary>
        /// This string variable represent icon for Innovaphone softphone
        /// </summary>
        public static string INNOVAPHONE_ICON_NAME_STRING = "innovaphone.ico";

        /// <summary>
        /// This string variable stores the name of the icon for the SkypeForBusiness application.
        /// </summary>
        public static string SKYPE_FOR_BUSINESS_ICON_NAME_STRING = "SkypeForBusiness.ico";
		
		/// <summary>
		/// This string defines the file which carries the third party software information
		/// </summary>
		public static string THIRD_PARTY_SW_FILE = "ThirdPartySoftware.txt";
		} //end of class CHeadSetupStrings
} //end of namespace ZaldaLin.
