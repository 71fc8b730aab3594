/*
 * Holds the fixed strings that a softphone lookup needs: registry key paths given relative to a
 * hive, the value names read under those keys, the name shown for each softphone and the name it
 * is registered under, and executable file names. Every member is a public static field that is
 * not readonly, so any code in the assembly can reassign it, and readers see whatever was stored
 * last. The class has no methods, so pairing each key path with its value name is left to the
 * caller.
 */
namespace ZaldaLin
{
    /// <summary>
    /// These constants are fixed strings and becomes not null after first startup 
    /// </summary>
    internal static class CSoftPhoneStrings
    {
        /// <summary>
        /// Key paths and value names are kept in separate fields: this key is opened, and
        /// GUID_REGISTRY_KEY_NAME names the value read inside it.
        /// </summary>
        public static string GUID_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Cryptography";
        public static string ONEX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Communicator\\Settings";
        public static string GALDEVIA_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia Communicator\\Settings";
        public static string ONEX_AGENT_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Agent\\Settings";

        public static string OS_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion";

        public static string GUID_REGISTRY_KEY_NAME = "MachineGuid";
        /// <summary>
        /// Two softphones use the same value name, InstallPath, under different keys, so the key
        /// that is opened decides which install path is read.
        /// </summary>
        public static string GALDEVIA_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        public static string ONEX_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        /// <summary>
        /// Unlike its siblings, this softphone keeps its install location under the value name Path
        /// rather than InstallPath.
        /// </summary>
        public static string ONEX_AGENT_INSTALL_PATH_REGKEY_NAME = "Path";

        public static string CIPC_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Cisco Systems, Inc.\\Communicator";
        /// <summary>
        /// The value name here is SoftPhoneData rather than an install-path-style name like the
        /// others.
        /// </summary>
        public static string CIPC_INSTALL_PATH_REGKEY_NAME = "SoftPhoneData";


        public static string SAMETIME_INSTALLED_REGISTRY_KEY = "SOFTWARE\\IBM\\Sametime Connect";
        public static string SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME = "SOFTWARE\\Fenlanix Communications\\Fenlanix SDK Demo\\Configs";

        //  Starting with version 8.1 the install path for IBM Sametime Connect contains
        // an additional sub-folder stored in the InstallPath registry key.
        // Therefore "rcpl" folder for versions 8.1 and lower does not show the path for rcplauncher.exe.
        // From version 8.1 up the rcplauncher.exe is located in the "rcp" folder.
        public static string SAMETIME_RCP_FOLDER_STR = "rcp\\";

        /// <summary>
        /// SAMETIME_RCP_FOLDER_STR ends with a backslash, so a file name such as
        /// SAMETIME_LAUNCHER_PROCESS_NAME_STR can be appended to it directly.
        /// </summary>
        public static string SAMETIME_INSTALL_PATH_REGKEY_NAME = "BasePath";

        public static string SHORETEL_INSTALLED_REGISTRY_KEY_32_bit = "SOFTWARE\\Shoreline Teleworks\\ShoreWare Client";
        public static string SWYX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Swyx\\SwyxIt!";
        public static string NETPHONE_INSTALLED_REGISTRY_KEY = "SOFTWARE\\T-Com\\NetPhone Client";
        /// <summary>
        /// Three client keys are listed above, but only this one install-path value name, Location,
        /// follows them.
        /// </summary>
        public static string SHORETEL_INSTALL_PATH_REGKEY_NAME = "Location";


        /// <summary>
        /// This path is written with a lowercase Software; registry key names are case-insensitive,
        /// so it matches the uppercase form used elsewhere.
        /// </summary>
        public static string SKYPE_INSTALLED_REGISTRY_KEY = "Software\\Skype\\Phone";
        public static string SP_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        public static string SKYPE_INSTALLED_REGISTRY_KEY_VERSION_NAME = "StatsSentVersion";
        public static string SKYPE_INSTALL_PATH_REGKEY_NAME = "SkypePath";


        /// <summary>
        /// The path points at a shell open command, so the value read there is a command line
        /// rather than a bare folder.
        /// </summary>
        public static string CISCO_JABBER_REGISTRY_KEY_NAME = "Software\\Classes\\ciscotel\\shell\\open\\command";
        public static string CISCO_JABBER_INSTALLED_PATH_VALUE_NAME = "Default";
        public static string SF_3CX_REGISTRY_KEY_NAME = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\3CXPhone";
        public static string SF_3CX_INSTALLED_PATH_VALUE_NAME = "Default";

        /// <summary>
        /// Where a softphone has both a DISPLAY and a REG string, the two differ, for example by ™
        /// or ® marks or by extra words, so they cannot be compared with each other as equal.
        /// </summary>
        public static string  SF_SKYPE_DISPLAY_STR ="Skype";
        public static string SF_SKYPE_REG_STR = "Skype™";
        public static string SF_CIPC_DISPLAY_STR   ="Cisco IP Communicator";
        public static string SF_CJ_DISPLAY_STR     ="Cisco Jabber";
        public static string SF_GALDEVIA_DISPLAY_STR  ="GaldeviaIP";
        public static string SF_SAMETIME_DISPLAY_STR ="IBM Sametime";
        public static string SF_SAMETIME_REG_STR = "IBM Sametime Connect";
        public static string SF_AVAYAONEX_DISPLAY_STR      ="Galdevia one-X™ Communicator";
        public static string SF_AVAYAONEX_REG_STR = "Galdevia one-X® Communicator";
        public static string SF_AVAYAC_DISPLAY_STR = "Galdevia Communicator";
        public static string SF_AVAYAONEXAGENT_DISPLAY_STR = "Galdevia one-X Agent";
        public static string SF_SHORETEL_DISPLAY_STR    ="ShoreTel Communicator";
        public static string SF_3CX_DISPLAY_STR         = "3CX";
        public static string SF_3CX_REG_STR             = "3CXPhone for Windows";
        public static string SF_SDKDEMO_DISPLAY_STR     = "Fenlanix Softphone DemoApp";
        public static string SF_SDKDEMO_REG_STR = "Fenlanix Softphone SDK Demo App";
        /// <summary>
        /// These two names are generic labels rather than the names of specific softphones.
        /// </summary>
        public static string SF_UNSUPPORTED_SF_DISPLAY_STR = "UnsupportedSF";
        public static string OTHER_SF_DISPLAY_STR = "Other Softphones";

        public static string SF_MS_LYNC_DISPLAY_STR   ="Microsoft Lync";
        public static string SF_MS_SFB_DISPLAY_STR    ="Skype for Business";
        public static string SF_MIVOICE2380_DISPLAY_STR   = "Mivoice 2380";

        
        /// <summary>
        /// Each executable name includes the .exe extension.
        /// </summary>
        public static string SF_CIPC_PROCESS_NAME_STR = "communicatork9.exe";
        public static string SF_GALDEVIA_ONEX_PROCESS_NAME_STR = "onexcui.exe";
        public static string SF_GALDEVIA_COMM_PROCESS_NAME_STR = "GaldeviaCommunicator.exe";
        public static string SF_GALDEVIA_ONEX_AGENT_PROCESS_NAME_STR = "OneXAgentUI.exe";
        public static string SF_SHORETEL_PROCESS_NAME_STR = "ShoreTel.exe";
        public static string SF_SAMETIME_LAUNCHER_PROCESS_NAME_STR = "rcplauncher.exe";
    }
}
