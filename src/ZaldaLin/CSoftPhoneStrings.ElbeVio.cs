/*
 * Holds the shared text constants for the softphone adapters: registry subkey paths, the value
 * names read under them, display labels, the exact strings used for registry matches, and
 * executable names. The entries are grouped by purpose rather than by softphone. A key path and
 * its value name are kept as separate constants, so a lookup needs both: for example,
 * CIPC_INSTALLED_REGISTRY_KEY with CIPC_INSTALL_PATH_REGKEY_NAME. The class is static and
 * internal, and the fields are not readonly, so any code in the assembly reads and can reassign
 * the same values.
 */
using System;

namespace ZaldaLin
{
    internal static class CSoftPhoneStrings
    {
		/// <summary>
		/// The key path is verbatim text, so backslashes are path separators; MachineGuid below is
		/// the value name read under it.
		/// </summary>
		public static String GUID_REGISTRY_KEY							= @"SOFTWARE\Microsoft\Cryptography";
        public static String ONEX_INSTALLED_REGISTRY_KEY                = @"SOFTWARE\Galdevia\Galdevia one-X Communicator\Settings";
        public static String GALDEVIA_INSTALLED_REGISTRY_KEY               = @"SOFTWARE\Galdevia\Galdevia Communicator\Settings";
        public static String ONEX_AGENT_INSTALLED_REGISTRY_KEY          = @"SOFTWARE\Galdevia\Galdevia one-X Agent\Settings";
        public static String OS_VERSION_REGISTRY_KEY                    = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        public static String GUID_REGISTRY_KEY_NAME						= "MachineGuid";

        /// <summary>
        /// Two of these names share the value "InstallPath", while
        /// ONEX_AGENT_INSTALL_PATH_REGKEY_NAME uses "Path", so each must stay paired with its own
        /// key.
        /// </summary>
        public static String GALDEVIA_INSTALL_PATH_REGKEY_NAME				= "InstallPath";
        public static String ONEX_INSTALL_PATH_REGKEY_NAME              = "InstallPath";
        public static String ONEX_AGENT_INSTALL_PATH_REGKEY_NAME        = "Path";

        public static String CIPC_INSTALLED_REGISTRY_KEY                = @"SOFTWARE\Cisco Systems, Inc.\Communicator";
        public static String CIPC_INSTALL_PATH_REGKEY_NAME              = "SoftPhoneData";
        public static String SAMETIME_INSTALLED_REGISTRY_KEY            = @"SOFTWARE\IBM\Sametime Connect";
        public static String SF_SDKDEMO_INSTALLED_REGISTRY_KEY_NAME     = @"SOFTWARE\Fenlanix Communications\Fenlanix SDK Demo\Configs";
        /// <summary>
        /// Ends in a backslash, so it is a folder fragment that already carries its separator.
        /// </summary>
        public static String SAMETIME_RCP_FOLDER_STR                    = @"rcp\";
        public static String SAMETIME_INSTALL_PATH_REGKEY_NAME          = "BasePath";
        public static String SHORETEL_INSTALLED_REGISTRY_KEY_32_bit     = @"SOFTWARE\Shoreline Teleworks\ShoreWare Client";
        public static String SWYX_INSTALLED_REGISTRY_KEY                = @"SOFTWARE\Swyx\SwyxIt!";
        public static String NETPHONE_INSTALLED_REGISTRY_KEY            = @"SOFTWARE\T-Com\NetPhone Client";
        public static String SHORETEL_INSTALL_PATH_REGKEY_NAME          = "Location";
        
        /// <summary>
        /// Registry paths are case-insensitive, so the "Software" casing here matches the same keys
        /// as "SOFTWARE".
        /// </summary>
        public static String SKYPE_INSTALLED_REGISTRY_KEY               = @"Software\Skype\Phone";
        public static String SP_VERSION_REGISTRY_KEY                    = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        public static String SKYPE_INSTALLED_REGISTRY_KEY_VERSION_NAME  = "StatsSentVersion";
        public static String SKYPE_INSTALL_PATH_REGKEY_NAME             = "SkypePath";
        public static String CISCO_JABBER_REGISTRY_KEY_NAME             = @"Software\Classes\ciscotel\shell\open\command";
        public static String CISCO_JABBER_INSTALLED_PATH_VALUE_NAME     = "Default";
        /// <summary>
        /// Shares the value name "Default" with CISCO_JABBER_INSTALLED_PATH_VALUE_NAME.
        /// </summary>
        public static String SF_3CX_REGISTRY_KEY_NAME                   = @"Software\Microsoft\Windows\CurrentVersion\App Paths\3CXPhone";
        public static String SF_3CX_INSTALLED_PATH_VALUE_NAME          = "Default";        

        public static String SF_SKYPE_DISPLAY_STR                       = "Skype";      
        /// <summary>
        /// Where a _REG_STR pairs with a _DISPLAY_STR, the two differ in wording or in trademark
        /// signs, so a comparison against one will not match the other.
        /// </summary>
        public static String SF_SKYPE_REG_STR                           = "Skype™";
        public static String SF_CIPC_DISPLAY_STR                        = "Cisco IP Communicator";
        public static String SF_CJ_DISPLAY_STR                          = "Cisco Jabber";
        public static String SF_GALDEVIA_DISPLAY_STR                       = "GaldeviaIP";

        public static String SF_SAMETIME_DISPLAY_STR                    = "IBM Sametime";
        public static String SF_SAMETIME_REG_STR                        = "IBM Sametime Connect";

        public static String SF_AVAYAONEX_DISPLAY_STR					= "Galdevia one-X™ Communicator";
		/// <summary>
		/// Carries the registered sign where the display variant above has the trademark sign. The
		/// characters must match exactly.
		/// </summary>
		public static String SF_AVAYAONEX_REG_STR						= "Galdevia one-X® Communicator";

        public static String SF_AVAYAC_DISPLAY_STR                      = "Galdevia Communicator";
        public static String SF_AVAYAONEXAGENT_DISPLAY_STR              = "Galdevia one-X Agent";
        public static String SF_SHORETEL_DISPLAY_STR                    = "ShoreTel Communicator";
		public static String SF_3CX_DISPLAY_STR							= "3CX";
		public static String SF_3CX_REG_STR								= "3CXPhone for Windows";
        public static String SF_SDKDEMO_DISPLAY_STR                     = "Fenlanix Softphone DemoApp";
        public static String SF_SDKDEMO_REG_STR                         = "Fenlanix Softphone SDK Demo App";
        /// <summary>
        /// A label for cases outside the listed softphones; OTHER_SF_DISPLAY_STR below is a
        /// separate label.
        /// </summary>
        public static String SF_UNSUPPORTED_SF_DISPLAY_STR              = "UnsupportedSF";
        public static String OTHER_SF_DISPLAY_STR                       = "Other Softphones";

        public static String SF_MS_LYNC_DISPLAY_STR                     = "Microsoft Lync";

        public static String SF_MS_SFB_DISPLAY_STR                      = "Skype for Business";

        public static String SF_MIVOICE2380_DISPLAY_STR                 = "Mivoice 2380";
        /// <summary>
        /// Includes the .exe suffix, unlike the bare name CCiscoImpl.WndProc passes to
        /// Process.GetProcessesByName, which matches names without an extension.
        /// </summary>
        public static String SF_CIPC_PROCESS_NAME_STR                   = "communicatork9.exe";

        public static String SF_GALDEVIA_ONEX_PROCESS_NAME_STR = "onexcui.exe";

        public static String SF_GALDEVIA_COMM_PROCESS_NAME_STR = "GaldeviaCommunicator.exe";

        public static String SF_GALDEVIA_ONEX_AGENT_PROCESS_NAME_STR = "OneXAgentUI.exe";

        /// <summary>
        /// Like the other process names here, this one carries the .exe suffix.
        /// </summary>
        public static String SF_SHORETEL_PROCESS_NAME_STR               = "ShoreTel.exe";

        public static String SF_SAMETIME_LAUNCHER_PROCESS_NAME_STR = "rcplauncher.exe";
    }
}
