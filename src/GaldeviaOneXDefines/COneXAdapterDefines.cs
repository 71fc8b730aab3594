/*
 * Fixed settings for the adapter: the loopback address, registry key and value names, the
 * communicator's window title and executable name, and the shell verb for opening a file. It also
 * holds a shared resource name and the signalling protocol codes.
 */
namespace GaldeviaOneXDefines
{
    static class COneXAdapterDefines
    {
        /* PARAMETER DEFINES */
        public static string ONEX_LOCALHOST_IP_ADDRESS = "127.0.0.1";

        public static string ONEX_INSTALLED_REGISTRY_KEY = @"SOFTWARE\Galdevia\Galdevia one-X Communicator\Settings";

        public static string ONEX_INCOMING_CALL_MEDIA_TYPE_AUDIO = "audio";

        /* DENIAL CODES */
        public static string ONEX_REQUEST_SUCCEEDED         = "0"; 
        
        /* MISCELLANEOUS DEFINES */
        public static string ONEX_COMMUNICATOR_WINDOW_NAME = "Galdevia one-X™ Communicator";

        public static string ONEX_INSTALL_PATH_REGKEY_NAME = "InstallPath";
        public static string ONEX_SIGNAL_PROTOCOL_REGKEY_NAME = "SignalProtocol";
        public static string ONEX_EXE_FILE_NAME = "onexcui.exe";
        public static string OPEN_FILE_COMMAND = "open";
        
        /* SHARED RESOURCE NAMES */
        public static string MESSAGE_LIST_MUTEX_NAME = "PeltezaGaldevia1XCMutex";
        /// <summary>
        /// Protocol codes are strings, "0" for SIP and "1" for H.323.
        /// </summary>
        public static string SIGNAL_PROTOCOL_SIP = "0";
        public static string SIGNAL_PROTOCOL_H323 = "1";
    }
}
