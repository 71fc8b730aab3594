//============================================================================
/// File Name		:CSoftPhoneStrings.cs
///
/// File description	:This file defines the constants of softphone names, registry names, 
//                      registry key names & installation directory used by softphone field service tool.
///
//============================================================================

using System.IO;


namespace ZaldaLin
{
    /// <summary>
    /// Every field is public static but neither const nor readonly, so any code in this assembly
    /// can reassign a value at run time, and every later reader sees the change. Key paths carry no
    /// hive prefix, so the caller picks the root key to open them under. Backslashes are doubled
    /// because these are ordinary escaped C# literals.
    /// </summary>
    internal static class CSoftPhoneStrings
    {
        public static string GUID_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Cryptography";
        public static string ONEX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Communicator\\Settings";
        public static string GALDEVIA_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia Communicator\\Settings";
        public static string ONEX_AGENT_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Galdevia\\Galdevia one-X Agent\\Settings";
        public static string OS_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion";
        /// <summary>
        /// Value name read under GUID_REGISTRY_KEY. As a rule, the *_REGISTRY_KEY fields hold
        /// subkey paths and the *_REGKEY_NAME fields hold value names inside them.
        /// SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME, CISCO_JABBER_REGISTRY_KEY_NAME and
        /// SF_3CX_REGISTRY_KEY_NAME break this pattern: despite the suffix, they are key paths.
        /// </summary>
        public static string GUID_REGISTRY_KEY_NAME = "MachineGuid";
        public static string GALDEVIA_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        /// <summary>
        /// Same text as GALDEVIA_INSTALL_PATH_REGKEY_NAME but under a different key. Keeping two
        /// constants lets one change without the other.
        /// </summary>
        public static string ONEX_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        /// <summary>
        /// This value name is "Path", not the "InstallPath" used by the two install-path names
        /// above, so the three cannot share one constant.
        /// </summary>
        public static string ONEX_AGENT_INSTALL_PATH_REGKEY_NAME = "Path";
        public static string CIPC_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Cisco Systems, Inc.\\Communicator";
        public static string CIPC_INSTALL_PATH_REGKEY_NAME = "SoftPhoneData";
        public static string SAMETIME_INSTALLED_REGISTRY_KEY = "SOFTWARE\\IBM\\Sametime Connect";
        public static string SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME = "SOFTWARE\\Fenlanix Communications\\Fenlanix SDK Demo\\Configs";
        /// <summary>
        /// The trailing backslash lets this fragment be appended to a directory path that already
        /// ends in a separator, and the result still ends in one.
        /// </summary>
        public static string SAMETIME_RCP_FOLDER_STR = "rcp\\";
        public static string SAMETIME_INSTALL_PATH_REGKEY_NAME = "BasePath";
        public static string SHORETEL_INSTALLED_REGISTRY_KEY_32_bit = "SOFTWARE\\Shoreline Teleworks\\ShoreWare Client";
        public static string SWYX_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Swyx\\SwyxIt!";
        public static string NETPHONE_INSTALLED_REGISTRY_KEY = "SOFTWARE\\T-Com\\NetPhone Client";
        public static string SHORETEL_INSTALL_PATH_REGKEY_NAME = "Location";
        /// <summary>
        /// Registry key names are case-insensitive, so "Software" here and "SOFTWARE" elsewhere
        /// open the same keys.
        /// </summary>
        public static string SKYPE_INSTALLED_REGISTRY_KEY = "Software\\Skype\\Phone";
        /// <summary>
        /// Each subkey under this Uninstall key describes one installed program, so finding one
        /// program means enumerating the subkeys rather than opening a fixed path.
        /// </summary>
        public static string SP_VERSION_REGISTRY_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

        public static string SKYPE_INSTALLED_REGISTRY_KEY_VERSION_NAME = "StatsSentVersion";
        public static string SKYPE_INSTALL_PATH_REGKEY_NAME = "SkypePath";
        public static string CISCO_JABBER_REGISTRY_KEY_NAME = "Software\\Classes\\ciscotel\\shell\\open\\command";
        public static string CISCO_JABBER_INSTALLED_PATH_VALUE_NAME = "Default";
        public static string SF_3CX_REGISTRY_KEY_NAME = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\3CXPhone";       //find 3CX installed path
        public static string SF_3CX_INSTALLED_PATH_VALUE_NAME = "Default";

        /// <summary>
        /// Several entries come in pairs, where the _REG_STR text differs from its _DISPLAY_STR by
        /// a trademark sign or extra words. The two are not interchangeable in exact string
        /// comparisons.
        /// </summary>
        public static string SF_SKYPE_DISPLAY_STR = "Skype";
        public static string SF_SKYPE_REG_STR = "Skype™";
        public static string SF_CIPC_DISPLAY_STR = "Cisco IP Communicator";
        public static string SF_CJ_DISPLAY_STR = "Cisco Jabber";
        public static string SF_GALDEVIA_DISPLAY_STR = "GaldeviaIP";
        public static string SF_SAMETIME_DISPLAY_STR = "IBM Sametime";
        public static string SF_SAMETIME_REG_STR = "IBM Sametime Connect";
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
        /// Unlike the entries above, these three name no single program and have no _REG_STR
        /// partner.
        /// </summary>
        public static string SF_UNSUPPORTED_SF_DISPLAY_STR = "UnsupportedSF";
        public static string OTHER_SF_DISPLAY_STR = "Other Softphones";
        public static string SF_MS_LYNC_DISPLAY_STR ="Microsoft Lync";
        public static string SF_MS_SFB_DISPLAY_STR = "Skype for Business";
        public static string SF_MIVOICE2380_DISPLAY_STR = "Mivoice 2380";

        /// <summary>
        /// These names include the ".exe" extension. Process.ProcessName values from
        /// System.Diagnostics omit it, so comparing against them requires stripping the extension
        /// first.
        /// </summary>
        public static string SF_CIPC_PROCESS_NAME_STR = "communicatork9.exe";
        public static string SF_GALDEVIA_ONEX_PROCESS_NAME_STR = "onexcui.exe";
        public static string SF_GALDEVIA_COMM_PROCESS_NAME_STR = "GaldeviaCommunicator.exe";
        public static string SF_GALDEVIA_ONEX_AGENT_PROCESS_NAME_STR = "OneXAgentUI.exe";
        public static string SF_SHORETEL_PROCESS_NAME_STR = "ShoreTel.exe";

        /// <summary>
        /// Alone among the process names, this one is stored apart from the others; the shown code
        /// gives it no registry or display partner.
        /// </summary>
        public static string SF_SAMETIME_LAUNCHER_PROCESS_NAME_STR = "rcplauncher.exe";
    }
}
