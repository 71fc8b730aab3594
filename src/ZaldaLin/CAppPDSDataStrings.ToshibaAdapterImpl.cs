/*
 * Gathers the string constants for the PDS settings data: the XML element and attribute names
 * (XMLTAG_, XML_ATTRIBUTE_), the exact text stored as values (VALUESTRING_), the value used when a
 * setting is absent (DEFAULTSTRING_), the PDS file name and the VSF info tag names. Most
 * DEFAULTSTRING_ fields are set from a VALUESTRING_ field, so those defaults are one of the
 * recognised values. Static initialisers run in textual order, so a field that copies another
 * field of this class must stay below it, or it copies null. Every field is a public, non-readonly
 * static, so a reassignment anywhere changes it for all readers.
 */
using System.Collections.Generic;

namespace ZaldaLin
{
    static class CAppPDSDataStrings
    {
        /// <summary>
        /// Node that encapsulates all the PDS data
        /// </summary>
        public static string XMLTAG_PELTEZA_ROOT_NODE = "PelteZaApp";

        #region Start Up Data

        /// <summary>
        /// Start up info
        /// </summary>
        public static string XMLTAG_START_UP_OPTION = "LaunchOption";
        /// <summary>
        /// Holds VALUESTRING_RUN_HSU_IN_BACKGROUND ("01") or VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND
        /// ("00"); when it is absent, DEFAULTSTRING_HSU_RUNMODE_STRING supplies "00".
        /// </summary>
        public static string XMLTAG_HSU_RUN_MODE = "RunInBackground";

        #endregion
        
        #region Headset Specific Data - To be loaded by HM.DLL for every headset

        /// <summary>
        /// Language Data
        /// </summary>
        public static string XMLTAG_LANGUAGE_USED = "Language"; 

        /// <summary>
        /// Last headset connected/disconnected while the audio control is on
        /// </summary>
        public static string XMLTAG_LAST_HEADSET = "LastHS";

        /// <summary>
        /// Bluetooth Host - that has been used to pair the currently active headset
        /// </summary>
        public static string XMLTAG_BT_HOST = "Host";
        
        /// <summary>
        /// List of paired headsets currently active
        /// </summary>
        public static string XMLTAG_PAIRED_HS_STRING = "PHS";

        /// <summary>
        /// Audio Mode Data
        /// With respect to the currently active headset
        /// </summary>
        public static string XMLTAG_AUDIO_MODE_STRING = "AudioMode";

        /// <summary>
        /// The values are "1" for Bluetooth and "2" for USB, but DEFAULTSTRING_HEADSET_TYPE_STRING
        /// is "0", which matches neither of them.
        /// </summary>
        public static string XMLTAG_DEFAULT_HEADSET_TYPE = "DefaultHSType";

        /// <summary>
        /// Uses the two-digit texts "01" and "00", unlike the one-digit headset type values, so
        /// compare against the VALUESTRING_ fields rather than typed literals; the default is "00",
        /// disabled.
        /// </summary>
        public static string XMLTAG_BLUETOOTH_SUPPORTED = "BluetoothSupport";

        public static string XMLTAG_FIRMWARE_UPGRADE_SUPPORT = "FWUpgradeSupport";
        public static string XMLTAG_BLUETOOTH_PASSKEY = "BluetoothPasskey";

        /// <summary>
        /// Stored as text in seconds; the default "30", like BTStackInitTime's "10", has to be
        /// parsed before it can be used as a number.
        /// </summary>
        public static string XMLTAG_HS_RECONNECT_TIME = "HSReconnectTime";

        public static string XMLTAG_BT_STACK_INIT_TIME = "BTStackInitTime";
        
        public static string XMLTAG_NOTIFY_UPDATE_AVAILABLE = "NotifyUpdateAvailable";

        /// <summary>
        /// The default is "15", in minutes per its comment; UpdateFrequency below has no
        /// DEFAULTSTRING_ entry in this class.
        /// </summary>
        public static string XMLTAG_UPDATE_DOWNLOAD_TIMEOUT = "DownloadTimeout";

        public static string XMLTAG_UPDATE_DURATION = "UpdateFrequency";

        /// <summary>
        /// paired headset count
        /// </summary>
        public static string XMLTAG_PAIRED_HEADSET_COUNT = "PairedHeadsetCount";

        //// Information about all the paired headsets

        public static string XMLTAG_PAIRED_HEADSETS_LIST = "PairedHeadsets";

        /// <summary>
        /// Same text as VSFINFO_SF_NAME_SUB_NODE; the two tags share an element name.
        /// </summary>
        public static string XMLTAG_HEADSET_NAME = "Name";

        public static string XMLTAG_HEADSET_MODEL = "Model";

        public static string XMLTAG_HEADSET_BDADDRESS = "BDAddress";

        public static string XMLTAG_HEADSET_SCN = "SCN";

        /// <summary>
        /// The stored tag is "PSM", without the W that appears in the field name.
        /// </summary>
        public static string XMLTAG_HEADSET_WPSM = "PSM";

        /// <summary>
        /// Same text as CAppUpdateStrings.XMLTAG_FW_UPDATE.
        /// </summary>
        public static string XMLTAG_FW_UPDATE = "FWUpdate";

        #endregion


        #region MSOC Specific Data

        /// <summary>
        /// Takes the Yes/No values below; its default, DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE,
        /// is "Yes".
        /// </summary>
        public static string XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "PauseMedia";
        public static string XMLTAG_SUPPORT_PRODUCT_CONFIG = "ProductConfigSupport";

        public static string XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY = "CallControlForMSOCOnly";
        /// <summary>
        /// This setting has three values, "NA", "Yes" and "No", yet its default is "No" rather than
        /// "NA".
        /// </summary>
        public static string XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "ShowMSOCCallCtrlMsg";

        #endregion
         
        #region Audio Specific Data

        /// <summary>
        /// Format specific for DECT audio
        /// </summary> 
        public static string XMLTAG_AUDIO_FRAME_SIZE = "AudioFrameSize";

        /// <summary>
        /// With the defaults below, an absent audio format reads as 1 channel, 8000 Hz, 8 bits per
        /// sample and a frame size of "20" (20 ms).
        /// </summary>
        public static string XMLTAG_AUDIO_CHANNEL_COUNT = "ChannelCount";

        public static string XMLTAG_AUDIO_SAMPLE_RATE = "SampleRate";

        public static string XMLTAG_AUDIO_BITS_PER_SAMPLE = "BitsPerSample"; 

        #endregion

        #region Audio Specific Data - For Lync Office


        /// <summary>
        /// Audio device Id
        /// </summary>
        public static string XMLTAG_AUDIO_DEVICE_1 = "AudioDevice1";

        /// <summary>
        /// Neither audio device tag has a DEFAULTSTRING_ entry in this class.
        /// </summary>
        public static string XMLTAG_AUDIO_DEVICE_2 = "AudioDevice2"; 

        #endregion


        #region Headsetup Specific Optimization


        /// <summary>
        /// SupportedVID holds VID child nodes and a Count attribute; the VID values appear further
        /// down as text with a 0x prefix.
        /// </summary>
        public static string XMLTAG_SUPPORTED_HS_VID = "SupportedVID";
        public static string XMLTAG_HS_VID_SUB_NODE = "VID";
        public static string XML_ATTRIBUTE_HS_VID_COUNT = "Count";

        public static string XMLTAG_AUDIO_MODE_SUPPORTED_HS = "AMSupportedHS";
        /// <summary>
        /// Same text as XML_ATTRIBUTE_HS_VID_COUNT.
        /// </summary>
        public static string XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT = "Count";
        public static string XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME = "HeadsetModel";

        /// <summary>
        /// Model names are exact text; the two Lync variants differ only by the word "for", so each
        /// spelling is a separate value.
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT = "Fenlanix Dect";
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC = "Fenlanix Dect for Lync";
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC2 = "Fenlanix Dect Lync";
        public static string VALUESTRING_HS_NAME_USB9 = "Fenlanix USB-DHSG";

        #endregion


        #region Key Values

        /// <summary>
        /// Audio mode uses upper-case "ON" and "OFF", while most other flags use "Yes"/"No" or
        /// "01"/"00"; the default is OFF.
        /// </summary>
        public static string VALUESTRING_AUDIOMODE_ON_STRING = "ON";
        public static string VALUESTRING_AUDIOMODE_OFF_STRING = "OFF";

        public static string VALUESTRING_DEFAULT_HEADSET_BLUETOOTH = "1";
        public static string VALUESTRING_DEFAULT_HEADSET_USB = "2";
        public static string VALUESTRING_BLUETOOTH_SUPPORT_ENABLED = "01";
        public static string VALUESTRING_BLUETOOTH_SUPPORT_DISABLED = "00";

        public static string VALUESTRING_BLUETOOTH_PASSKEY_STRING = "0000";

        public static string VALUESTRING_RUN_HSU_IN_BACKGROUND = "01";
        public static string VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND = "00";

        public static string VALUESTRING_FIRMWARE_UPDATE_PART_01 = "01";
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_02 = "02";

        public static string VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING = "Yes";
        public static string VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING = "No";

        public static string VALUESTRING_ALLOW_FWUPGRADE_SUPPORT = "Yes";
        public static string VALUESTRING_DONT_ALLOW_FWUPGRADE_SUPPORT = "No";

        public static string VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "Yes";
        public static string VALUESTRING_DONT_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "No";

        public static string VALUESTRING_SUPPORT_PRODUCT_CONFIG = "Yes";
        public static string VALUESTRING_DONT_SUPPORT_PRODUCT_CONFIG = "No";

        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = "Yes";
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED = "No";

        /// <summary>
        /// Values of the show call control for MSOC message setting
        /// </summary>
        public static string VALUESTRING_SHOW_MESSAGE_NOT_DECIDED = "NA";
        /// <summary>
        /// "NA" marks the show-message setting as not yet decided, distinct from "Yes" and "No".
        /// </summary>
        public static string VALUESTRING_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "Yes";
        public static string VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "No";

        /// <summary>
        /// Format specific for DECT audio
        /// </summary>
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL = "1";
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_STEREO = "2";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz = "8000";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_11025Hz = "11025";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_22050Hz = "22050";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_44100Hz = "44100";
        public static string VALUESTRING_AUDIO_8_BITS_PER_SAMPLE = "8";
        public static string VALUESTRING_AUDIO_16_BITS_PER_SAMPLE = "16";

        /// <summary>
        /// Vendor IDs are kept as text with a 0x prefix, so a comparison with a numeric ID needs
        /// parsing first.
        /// </summary>
        public static string VALUESTRING_PELTEZA_HS_VID = "0x1395";
        public static string VALUESTRING_PELTEZA_BELMEREX_HS_VID = "0x1A17";

        #endregion



        /// <summary>
        /// Property info...
        /// </summary>

        public static string DEFAULTSTRING_LANGUAGE = CAppLanguages.ENGLISH_LANGUAGE;

        public static string DEFAULTSTRING_BLUETOOTH_SUPPORT = VALUESTRING_BLUETOOTH_SUPPORT_DISABLED;

        /// <summary>
        /// Given as "true", unlike the Yes/No and 01/00 texts used by the other settings.
        /// </summary>
        public static string DEFAULTSTRING_STARTUP_OPTION = "true";

        public static string DEFAULTSTRING_AUDIOMODE_SETTING = VALUESTRING_AUDIOMODE_OFF_STRING;

        public static string DEFAULTSTRING_HEADSET_TYPE_STRING = "0"; //last stored headset as default headset

        public static string DEFAULTSTRING_HS_RECONNECT_TIME_STRING = "30"; // 30 seconds

        public static string DEFAULTSTRING_BT_STACK_INIT_TIME_STRING = "10"; // 10 seconds

        public static string DEFAULTSTRING_HSU_RUNMODE_STRING = VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND; //running in background disabled

        /// <summary>
        /// NotifyUpdateAvailable, FWUpgradeSupport, PauseMedia and ProductConfigSupport all default
        /// to "Yes".
        /// </summary>
        public static string DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING = (VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING);

        public static string DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT = "15"; //15 minutes timeout
        
        public static string DEFAULTSTRING_FWUPGRADE_SUPPORT = (VALUESTRING_ALLOW_FWUPGRADE_SUPPORT);

        public static string DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = (VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE);

        public static string DEFAULTSTRING_SUPPORT_PRODUCT_CONFIG = (VALUESTRING_SUPPORT_PRODUCT_CONFIG);

        /// <summary>
        /// Despite ENABLED in its name, this default holds
        /// VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED, that is "No".
        /// </summary>
        public static string DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = (VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED);
        public static string DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE = (VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE);

        public static string DEFAULTSTRING_AUDIO_CHANNEL_COUNT = (VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL);
        public static string DEFAULTSTRING_AUDIO_SAMPLE_RATE = (VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz);
        public static string DEFAULTSTRING_AUDIO_BITS_PER_SAMPLE = (VALUESTRING_AUDIO_8_BITS_PER_SAMPLE);
        // 20 ms
        public static string DEFAULTSTRING_AUDIO_FRAME_SIZE = "20";

        /// <summary>
        /// PDS File Name
        /// </summary>
        public static string PDSFILENAME = "Pelteza.dat";


        public static string EMPTY_STRING = "";

        #region VSF Info XML Tag Names

        /// <summary>
        /// VSF info has its own root element name, separate from XMLTAG_PELTEZA_ROOT_NODE; SFID is
        /// named as an attribute, and IconPath, LastCallTo and Name as sub nodes.
        /// </summary>
        public static string VSFINFO_ELEMENT_TAG = "PelteZaSFSDK";
        public static string VSFINFO_SF_NODE = "VSFInfo";
        public static string VSFINFO_SFID_ATTRIBUTE = "SFID";

        public static string VSFINFO_SF_ICON_PATH_SUB_NODE = "IconPath";
        public static string VSFINFO_SF_CALLER_NAME_NODE = "LastCallTo";
        public static string VSFINFO_SF_NAME_SUB_NODE = "Name";
        #endregion


    }
}
