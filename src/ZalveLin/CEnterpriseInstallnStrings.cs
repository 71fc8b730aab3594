using TortaDex;

namespace ZalveLin
{
    /// <summary>
    /// This is the class where all strings are defined. If required string should be addded in this class.
    /// </summary>
    public static class CEnterpriseInstallnStrings
    {
        /// <summary>
        /// Folder and root node name of the enterprise install configuration.
        /// </summary>
        public static string APPLICATION_CONFIGURATION_FOLDER_NAME  = "EnterpriseInstall";
        public static string APPLICATION_CONFIGURATION_ROOT_NODE    = "PeltezaEnterpriseInstall";
    }

     /// <summary>
     /// Keys and values used in the enterprise install configuration. Media player values must
     /// match what updateMediaPlayerList compares against.
     /// </summary>
     public static class CFeatureStrings
    {
        public static string FEATURE_STRING_NONE                            = "None";
        /// <summary>
        /// The value is copied when this class is initialised. A later assignment to the
        /// CPeltezaStrings field does not reach this field.
        /// </summary>
        public static string FEATURE_STRING_SOFTPHONE_SKYPE                 = CPeltezaStrings.SF_SKYPE_ID;
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA_IP              = CPeltezaStrings.SF_GALDEVIA_ID;
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA1XC              = CPeltezaStrings.SF_AVAYAONEX_ID;
        public static string FEATURE_STRING_SOFTPHONE_IBM_SAMETIME          = CPeltezaStrings.SF_SAMETIME_ID;
        /// <summary>
        /// Literal values with no counterpart in CPeltezaStrings. They name softphone releases
        /// rather than the base softphone ids above.
        /// </summary>
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA_IP_SP           = @"GaldeviaIPSP";
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA_IP_AGENT_R6     = @"GaldeviaIPAgentR6";
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA_IP_AGENT_R7     = @"GaldeviaIPAgentR7";
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA1XC_R5           = @"Galdevia1XCR5";
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA1XC_R1           = @"Galdevia1XCR1";
        public static string FEATURE_STRING_SOFTPHONE_GALDEVIA1XAGENT          = @"Galdevia1XAgent";
        public static string FEATURE_STRING_SOFTPHONE_IBM_SAMETIME_8_0_2    = @"Sametime8.0.2";
        public static string FEATURE_STRING_SOFTPHONE_IBM_SAMETIME_8_5_1    = @"Sametime8.5.1";
        public static string FEATURE_STRING_SOFTPHONE_CIPC                  = CPeltezaStrings.SF_CISCO_ID;  

        /// <summary>
        /// updateMediaPlayerList compares these with ==, which is ordinal and case sensitive, so
        /// "itunes" selects nothing.
        /// </summary>
        public static string FEATURE_STRING_MEDIA_PLAYER_ITUNES             = @"iTunes";
        public static string FEATURE_STRING_MEDIA_PLAYER_WMP                = @"WindowsMediaPlayer";

        public static string FEATURE_STRING_UPDATE_URL                      = @"UpdateURL";
        public static string FEATURE_STRING_LANGUAGE                        = @"InstallnLang";
        public static string FEATURE_STRING_RUN_AS_BACKGROUND_PROCESS       = @"RunInBackground";
        public static string FEATURE_STRING_ENABLE_AUTOMATIC_UPDATES        = @"SupportAutoUpdate";
        public static string FEATURE_STRING_LAUNCH_AT_WINDOWS_START         = @"StartWithWindows";
        public static string FEATURE_STRING_DISABLE_CALL_CONTROL_AS_MSOC_INSTALLED = @"DisableControlForMSOC";
        public static string FEATURE_STRING_UNINSTALL_PREVIOUS_APPLICATION_VERSION = @"UninstallPrevVersion";
        /* For HeadSetup upgrade scenario */
        public static string FEATURE_STRING_PORT_NUMBER                     = @"PortNumber";


        /*NEW PROPERTIES AS FUNCTIONALITY IS IMPLEMENTED AS PLUGINS*/
        public static string FEATURE_STRING_APPLICATION_SUPPORT             = @"InstallApplication";         
        public static string FEATURE_STRING_SUPPORTED_SOFTPHONES            = @"SupportedSoftphones";
        /// <summary>
        /// Same text as CPeltezaStrings.DEFAULT_SOFTPHONE_ID.
        /// </summary>
        public static string FEATURE_STRING_SOFTPHONE                       = @"Softphone";
        public static string FEATURE_STRING_SUPPORTED_MEDIA_PLAYERS         = @"SupportedMediaPlayers";
        public static string FEATURE_STRING_MEDIA_PLAYER                    = @"MediaPlayer";
        public static string FEATURE_STRING_OUTPUT_FOLDER                   = @"OutputFolder";
        public static string FEATURE_STRING_SAVE_CONFIG_AS_READONLY         = @"SaveConfigAsReadOnly";
        public static string ENABLE_SENTAF                                  = @"EnableSENTAF";

        
    }
}
