#region General Using Statements

#endregion

namespace ZaldaLin
{
	/// <summary>
	/// This class defines all the static string data variables for softphone names and there registery key value.
	/// </summary>
	internal static class CSoftPhoneStrings
	{

        /// <summary>
        /// This constant string variable defines the registry key containing the machine GUID.
        /// </summary>
        public static string GUID_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Cryptography";

        /// <summary>
        /// This constant string variable defines the registry key path containing the Onex Install Path.
        /// </summary>
        public static string ONEX_INSTALLED_REGISTRY_KEY    =  "SOFTWARE\\Galdevia\\Galdevia one-X Communicator\\Settings";
		
		/// <summary>
		/// This constant string variable defines the registry key path containing the Galdevia Install Path.
		/// </summary>
		public static string GALDEVIA_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia Communicator\\Settings";

        /// <summary>
        /// This constant string variable defines the registry key path containing the OneA Install Path
        /// </summary>
        public static string ONEX_AGENT_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Agent\\Settings";

        /// <summary>
        /// This constant string variable defines the system version registry key.
        /// </summary>
        public static string  OS_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion";

        /// <summary>
		/// This constant string variable defines the registry value name of the machine GUID.
		/// </summary>
        public static string GUID_REGISTRY_KEY_NAME = "MachineGuid";
		
		/// <summary>
		/// This constant string variable defines the registry key path for the "InstallPath" under the registry application path
		/// for Galdevia Install Path.
		/// </summary>
		public static string GALDEVIA_INSTALL_PATH_REGKEY_NAME 	= "InstallPath";
		
		/// <summary>
		/// This constant string variable defines the registry key path for the "InstallPath" under the registry application path
		/// for Onex Install Path.
		/// </summary>
		public static string ONEX_INSTALL_PATH_REGKEY_NAME 	= "InstallPath";

        /// <summary>
        /// This constant string variable defines the registry key path for the "Path" under the registry application path
        /// for OneX Install Path
        /// </summary>
        public static string ONEX_AGENT_INSTALL_PATH_REGKEY_NAME   = "Path";
		/// <summary>
		/// This constant string variable defines the registry key path containing the CIPC Install Path.
		/// </summary>
		public static string CIPC_INSTALLED_REGISTRY_KEY  = "SOFTWARE\\Cisco Systems, Inc.\\Communicator";

        /// <summary>
		/// This constant string variable defines the registry key path for the "SoftPhoneData" under the registry application path
		/// for CIPC Install Path.
		/// </summary>
		public static string CIPC_INSTALL_PATH_REGKEY_NAME   = "SoftPhoneData";
		
		/// <summary>
		/// This constant string variable defines the registry key path containing the Sametime Install Path.
		/// </summary>
		public static string SAMETIME_INSTALLED_REGISTRY_KEY = "SOFTWARE\\IBM\\Sametime Connect";
		
		/// <summary>
		/// This constant string variable defines the registry key path containing the SDK Demo Install Path.
		/// </summary>
		public static string SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME = "SOFTWARE\\Fenlanix Communications\\Fenlanix SDK Demo\\Configs";
		/// <summary>
		/// This constant string variable defines the rcp folder under the Sametime Install Path
		/// </summary>
		public static string SAMETIME_RCP_FOLDER_STR = "rcp\\"; 

		/// <summary>
		/// This constant string variable defines the registry key path for the "BasePath" under the registry application path
		/// for Sametime Install Path.
		/// </summary>
		public static string SAMETIME_INSTALL_PATH_REGKEY_NAME   = "BasePath";
		
		/// <summary>
		/// This constant string variable defines the registry key path containing the Shoretel Install Path.
		/// </summary>
		public static string SHORETEL_INSTALLED_REGISTRY_KEY_32_bit = "SOFTWARE\\Shoreline Teleworks\\ShoreWare Client";

        /// <summary>
		/// This constant string variable defines the registry key path containing the Swyx Install Path.
		/// </summary>
		public static string SWYX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Swyx\\SwyxIt!";

		/// <summary>
		/// This constant string variable defines the registry key path containing the NetPhone Install Path.
		/// </summary>
		public static string NETPHONE_INSTALLED_REGISTRY_KEY = "SOFTWARE\\T-Com\\NetPhone Client";

        /// <summary>
		/// This constant string variable defines the registry key path for the "Location" under the registry application path
		/// for Shoretel Install Path.
		/// </summary>
		public static string SHORETEL_INSTALL_PATH_REGKEY_NAME = "Location";
		
		/// <summary>
		/// This constant string variable defines the registry key path containing the Skype Install Path.
		/// </summary>
		public static string SKYPE_INSTALLED_REGISTRY_KEY = "Software\\Skype\\Phone";

        /// <summary>
		/// This constant string variable defines the registry key path containing the Sofphone version
		/// </summary>
		public static string SP_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

        /// <summary>
		/// This constant string variable defines the registry key path for the "StatsSentVersion" under the registry application path
		/// for Skype softphone version.
		/// </summary>
		public static string SKYPE_INSTALLED_REGISTRY_KEY_VERSION_NAME = "StatsSentVersion";
		
		/// <summary>
		/// This constant string variable defines the registry key path for the "SkypePath" under the registry application path
		/// for Skype Install Path.
		/// </summary>
		public static string SKYPE_INSTALL_PATH_REGKEY_NAME   = "SkypePath";
		
		/// <summary>
		/// this value represens the registry key value for the Cisco JAbber
		/// </summary>
		public static string CISCO_JABBER_REGISTRY_KEY_NAME = "Software\\Classes\\ciscotel\\shell\\open\\command";

        /// <summary>
		/// This constant string variable defines the registry key path for the "Default" under the registry application path
		/// for Cisco Jabber for Windows.
		/// </summary>
		public static string CISCO_JABBER_INSTALLED_PATH_VALUE_NAME = "Default";

        /// <summary>
		/// this value represens the registry key value for the 3CX Softphone
		/// </summary>
		public static string SF_3CX_REGISTRY_KEY_NAME = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\3CXPhone";

        /// <summary>
		/// This constant string variable defines the registry key path for the "Default" under the registry application path
		/// for 3CX softphone.
		/// </summary>
		public static string SF_3CX_INSTALLED_PATH_VALUE_NAME = "Default";
		
		/// <summary>
        /// This const string defines the default name of the Skype softphone.
		/// </summary>
		public static string SF_SKYPE_DISPLAY_STR = "Skype";

        /// <summary>
		/// This const string defines the name of the Skype softphone name in registry.
		/// </summary>
		public static string SF_SKYPE_REG_STR = "Skype™";
		
		/// <summary>
        /// This const string defines the default name of the cisco softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_CIPC_DISPLAY_STR = "Cisco IP Communicator";

        /// <summary>
        /// This const string defines the default name of the cisco jabber softphone.
        /// This string is used to display softphone name on the main window.
        /// </summary>
        public static string SF_CJ_DISPLAY_STR = "Cisco Jabber";
		
		/// <summary>
        /// This const string defines the name of the Galdevia softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_GALDEVIA_DISPLAY_STR = "GaldeviaIP";


		/// <summary>
        /// This const string defines the default name of the samtime softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_SAMETIME_DISPLAY_STR = "IBM Sametime";

        /// <summary>
		/// This const string defines the name of the Sametime softphone name in registry.
		/// </summary>
		public static string SF_SAMETIME_REG_STR = "IBM Sametime Connect";
		
		/// <summary>
        /// This const string defines the name of the OneX softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_AVAYAONEX_DISPLAY_STR = "Galdevia one-X™ Communicator";

        /// <summary>
		/// This const string defines the name of the one-X softphone registry.
		/// </summary>
		public static string SF_AVAYAONEX_REG_STR = "Galdevia one-X® Communicator";

		
		/// <summary>
        /// This const string defines the name of the GaldeviaC softphone.
        /// This string is used to display softphone name on the main window
        /// </summary>
        public static string SF_AVAYAC_DISPLAY_STR = "Galdevia Communicator";
		
		/// <summary>
        /// This const string defines the name of the GaldeviaOneXAgent softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_AVAYAONEXAGENT_DISPLAY_STR = "Galdevia one-X Agent";
		
		/// <summary>
        /// This const string defines the name of the ShoreTel softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_SHORETEL_DISPLAY_STR = "ShoreTel Communicator";
		
		/// <summary>
        /// This const string defines the name of the 3CX softphone.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_3CX_DISPLAY_STR = "3CX";

        /// <summary>
		/// This const string defines the name of the 3CX softphone registry.
		/// </summary>
		public static string SF_3CX_REG_STR = "3CXPhone for Windows";
		
		/// <summary>
        /// This const string defines the name of the SDK Demo Application.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_SDKDEMO_DISPLAY_STR = "Fenlanix Softphone DemoApp"; 

		/// <summary>
		/// This const string defines the registry SDK Demo Application.
		/// </summary>
		public static string SF_SDKDEMO_REG_STR = "Fenlanix Softphone SDK Demo App"; 
		
		/// <summary>
        /// This const string defines the 'Unsupported SF' string id.
        /// This string is used to display softphone name on the main window.
		/// </summary>
		public static string SF_UNSUPPORTED_SF_DISPLAY_STR = "UnsupportedSF";

        /// <summary>
        /// This const string defines the 'Other Softphones' string id.
        /// This string is used to display softphone name in the context menu of system tray icon..
        /// </summary>
        public static string OTHER_SF_DISPLAY_STR = "Other Softphones";

        /// <summary>
        /// This const string defines the 'Microsoft Lync' string id.
        /// This string is used to fetch the key to know for the SF process is Running.
        /// </summary>
        public static string SF_MS_LYNC_DISPLAY_STR = "Microsoft Lync";

        /// <summary>
        /// This const string defines the 'ms sfb' string id.
        /// This string is used to fetch the key to know for the SF process is Running.
        /// </summary>
        public static string SF_MS_SFB_DISPLAY_STR = "Skype for Business";

        /// <summary>
        /// This const string defines the 'Mivoice 2380' string id.
        /// This string is used to fetch the key to know for the SF process is Running.
        /// </summary>
        public static string SF_MIVOICE2380_DISPLAY_STR = "Mivoice 2380";
		
		/// <summary>
		/// This const string defines the process name of the CIPC softphone.
		/// </summary>
		public static string SF_CIPC_PROCESS_NAME_STR = "communicatork9.exe";
		
		/// <summary>
		/// This const string defines the process name of the Galdevia one-X softphone.
		/// </summary>
		public static string SF_GALDEVIA_ONEX_PROCESS_NAME_STR = "onexcui.exe";

        /// <summary>
        /// This const string defines the process name of the Galdevia Communicator softphone.
        /// </summary>
        public static string SF_GALDEVIA_COMM_PROCESS_NAME_STR = "GaldeviaCommunicator.exe";

		/// <summary>
		/// This const string defines the process name of the GaldeviaOneXAgent softphone.
		/// </summary>
		public static string SF_GALDEVIA_ONEX_AGENT_PROCESS_NAME_STR = "OneXAgentUI.exe";

		/// <summary>
		/// This const string defines the process name of the ShoreTel softphone.
		/// </summary>
		public static string SF_SHORETEL_PROCESS_NAME_STR = "ShoreTel.exe";

		/// <summary>
		/// This const string defines the process name of the Sametime Launcher.
		/// </summary>
		public static string SF_SAMETIME_LAUNCHER_PROCESS_NAME_STR = "rcplauncher.exe";


	}
}
