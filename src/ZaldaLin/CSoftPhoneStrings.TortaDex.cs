/*
 * Holds strings that describe softphone clients on the machine: registry key paths, the value
 * names to read under them, display and registry-side names, and process file names. Key paths
 * carry no hive prefix, so the root is picked when the key is opened. Where the display and
 * registry forms differ, as with Skype and Skype™, they are separate fields and cannot be swapped
 * in comparisons.
 */
namespace ZaldaLin
{
    internal static class CSoftPhoneStrings
    {
        /// <summary>
        /// This key, with the value name MachineGuid in GUID_REGISTRY_KEY_NAME, is where Windows
        /// stores its per-installation machine identifier.
        /// </summary>
        public static string GUID_REGISTRY_KEY = @"SOFTWARE\Microsoft\Cryptography";
        public static string ONEX_INSTALLED_REGISTRY_KEY = @"SOFTWARE\Galdevia\Galdevia one-X Communicator\Settings";
        public static string GALDEVIA_INSTALLED_REGISTRY_KEY = @"SOFTWARE\Galdevia\Galdevia Communicator\Settings";
        public static string ONEX_AGENT_INSTALLED_REGISTRY_KEY = @"SOFTWARE\Galdevia\Galdevia one-X Agent\Settings";
        public static string OS_VERSION_REGISTRY_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        public static string GUID_REGISTRY_KEY_NAME = "MachineGuid";
        /// <summary>
        /// Galdevia Communicator and one-X Communicator both use "InstallPath"; one-X Agent uses
        /// "Path" instead.
        /// </summary>
        public static string GALDEVIA_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        public static string ONEX_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        public static string ONEX_AGENT_INSTALL_PATH_REGKEY_NAME = "Path";

        public static string CIPC_INSTALLED_REGISTRY_KEY = @"SOFTWARE\Cisco Systems, Inc.\Communicator";
        public static string CIPC_INSTALL_PATH_REGKEY_NAME = "SoftPhoneData";

        public static string SAMETIME_INSTALLED_REGISTRY_KEY = @"SOFTWARE\IBM\Sametime Connect";
        /// <summary>
        /// This is a full key path despite the _NAME suffix on the field.
        /// </summary>
        public static string SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME = @"SOFTWARE\Fenlanix Communications\Fenlanix SDK Demo\Configs";
        /// <summary>
        /// Ends with a backslash, so appending a file name needs no extra separator.
        /// </summary>
        public static string SAMETIME_RCP_FOLDER_STR = @"rcp\";
        public static string SAMETIME_INSTALL_PATH_REGKEY_NAME = "BasePath";

        public static string SHORETEL_INSTALLED_REGISTRY_KEY_32_bit = @"SOFTWARE\Shoreline Teleworks\ShoreWare Client";

        public static string SWYX_INSTALLED_REGISTRY_KEY = @"SOFTWARE\Swyx\SwyxIt!";
        public static string NETPHONE_INSTALLED_REGISTRY_KEY = @"SOFTWARE\T-Com\NetPhone Client";
        public static string SHORETEL_INSTALL_PATH_REGKEY_NAME = "Location";

        public static string SKYPE_INSTALLED_REGISTRY_KEY = @"Software\Skype\Phone";
        /// <summary>
        /// This is the standard Windows list of installed programs, with one subkey per program
        /// holding values such as DisplayName and DisplayVersion.
        /// </summary>
        public static string SP_VERSION_REGISTRY_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public static string SKYPE_INSTALLED_REGISTRY_KEY_VERSION_NAME = "StatsSentVersion";
        public static string SKYPE_INSTALL_PATH_REGKEY_NAME = "SkypePath";

        public static string CISCO_JABBER_REGISTRY_KEY_NAME = @"Software\Classes\ciscotel\shell\open\command";   // Default is the path, under CurrentUser
        public static string CISCO_JABBER_INSTALLED_PATH_VALUE_NAME = "Default";

        public static string SF_3CX_REGISTRY_KEY_NAME = @"Software\Microsoft\Windows\CurrentVersion\App Paths\3CXPhone"; // Default is the path, under LocalMachine
        public static string SF_3CX_INSTALLED_PATH_VALUE_NAME = "Default";

        /// <summary>
        /// Display and registry forms differ by trademark signs or extra words; for example,
        /// SF_SAMETIME_DISPLAY_STR is IBM Sametime, while SF_SAMETIME_REG_STR adds Connect. An
        /// equality check must use the form that matches its source.
        /// </summary>
        public static string SF_SKYPE_DISPLAY_STR = "Skype";
        public static string SF_SKYPE_REG_STR = "Skype™";
        public static string SF_CIPC_DISPLAY_STR = "Cisco IP Communicator";
        public static string SF_CJ_DISPLAY_STR = "Cisco Jabber";
        public static string SF_GALDEVIA_DISPLAY_STR = "GaldeviaIP";
        public static string SF_SAMETIME_DISPLAY_STR = "IBM Sametime";
        public static string SF_SAMETIME_REG_STR = "IBM Sametime Connect";
        /// <summary>
        /// Same text as CHeadSetupStrings.SF_AVAYAONEX_ID; the registry form on the next line uses
        /// ® instead of ™.
        /// </summary>
        public static string SF_AVAYAONEX_DISPLAY_STR = "Galdevia one-X™ Communicator";
        public static string SF_AVAYAONEX_REG_STR = "Galdevia one-X® Communicator";
        public static string SF_AVAYAC_DISPLAY_STR = "Galdevia Communicator";
        public static string SF_AVAYAONEXAGENT_DISPLAY_STR = "Galdevia one-X Agent";
        public static string SF_SHORETEL_DISPLAY_STR = "ShoreTel Communicator";
        public static string SF_3CX_DISPLAY_STR = "3CX";
        public static string SF_3CX_REG_STR = "3CXPhone for Windows";
        public static string SF_SDKDEMO_DISPLAY_STR = "Fenlanix Softphone DemoApp";
        public static string SF_SDKDEMO_REG_STR = "Fenlanix Softphone SDK Demo App";

        /// <summary>
        /// Same text as CHeadSetupStrings.SF_UNSUPPORTED_SF_ID, so the two compare equal.
        /// </summary>
        public static string SF_UNSUPPORTED_SF_DISPLAY_STR = "UnsupportedSF";

        // For Displaying other Softphones
        public static string OTHER_SF_DISPLAY_STR = "Other Softphones";

        public static string SF_MS_LYNC_DISPLAY_STR = "Microsoft Lync";
        public static string SF_MS_SFB_DISPLAY_STR = "Skype for Business";

        public static string SF_MIVOICE2380_DISPLAY_STR = "Mivoice 2380";

        // lower string Constants
        public static string SF_CIPC_PROCESS_NAME_STR = "communicatork9.exe";
        public static string SF_GALDEVIA_ONEX_PROCESS_NAME_STR = "onexcui.exe";
        public static string SF_GALDEVIA_COMM_PROCESS_NAME_STR = "GaldeviaCommunicator.exe";
        public static string SF_GALDEVIA_ONEX_AGENT_PROCESS_NAME_STR = "OneXAgentUI.exe";
        public static string SF_SHORETEL_PROCESS_NAME_STR = "ShoreTel.exe";
        public static string SF_SAMETIME_LAUNCHER_PROCESS_NAME_STR = "rcplauncher.exe";
    }
}
