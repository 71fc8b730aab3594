using System;
using System.Collections.Generic;

namespace ZaldaLin
{
    /// <summary>
    /// Tag names and stored values for the application data file. Static initializers run in
    /// textual order, so each DEFAULTSTRING_ field must come after the VALUESTRING_ field it
    /// copies, or it reads null.
    /// </summary>
    static internal class CAppPDSDataStrings
    {
        /// <summary>
        /// XML Element Tags
        /// </summary>

        public static string XMLTAG_PELTEZA_ROOT_NODE = "PelteZaApp";
        /// <summary>
        ///  Startup Option XML element.
        /// </summary>
        public static string XMLTAG_START_UP_OPTION = "LaunchOption";
        /// <summary>
        ///  Holds application run mode tray / normal UI
        /// </summary>
        public static string XMLTAG_HSU_RUN_MODE = "RunInBackground";
        /// <summary>
        ///  Language Used XML element.
        /// </summary>
        public static string XMLTAG_LANGUAGE_USED = "Language";
        /// <summary>
        /// StringElement Tag name for last headset information.
        /// </summary>
        public static string XMLTAG_LAST_HEADSET = "LastHS";

        /// <summary>
        /// Name of the XML element which holds bt host value.
        /// </summary>
        public static string XMLTAG_BT_HOST = "Host";

        /// <summary>
        /// Name of the XML element that holds paired HS string.
        /// </summary>
        public static string XMLTAG_PAIRED_HS_STRING = "PHS";

        /// <summary>
        /// Name of the XML element used to get current audio mode.
        /// </summary>
        public static string XMLTAG_AUDIO_MODE_STRING = "AudioMode";

        /// <summary>
        /// Name of the XML element that has the value for default headset type.
        /// </summary>
        public static string XMLTAG_DEFAULT_HEADSET_TYPE = "DefaultHSType";

        /// <summary>
        /// Name of the XML element that has the value if bluetooth is supported or not.
        /// </summary>
        public static string XMLTAG_BLUETOOTH_SUPPORTED = "BluetoothSupport";

        /// <summary>
        /// Name of the XML element that has the value if user allowed to use Firmware upgrade support or not.
        /// </summary>
        public static string XMLTAG_FIRMWARE_UPGRADE_SUPPORT = "FWUpgradeSupport";

        /// <summary>
        /// Name of the XML element that has the passkey for pairing bluetooth.
        /// </summary>
        public static string XMLTAG_BLUETOOTH_PASSKEY = "BluetoothPasskey";
        /// <summary>
        /// This is reconnect time for HS RF reconnection
        /// XML Element which is used to get headset into pairing mode for the time 
        /// specified in this element
        /// </summary>
        public static string XMLTAG_HS_RECONNECT_TIME = "HSReconnectTime";
        /// <summary>
        /// This specifies how long Bluetooth stack initialization should wait for the 
        /// bluetooth device detection.
        /// XML Element which holds bluetooth stack initialization time
        /// </summary>
        public static string XMLTAG_BT_STACK_INIT_TIME = "BTStackInitTime";
        /// <summary>
        /// This will hold notify software update available or not
        /// </summary>
        public static string XMLTAG_NOTIFY_UPDATE_AVAILABLE = "NotifyUpdateAvailable";
        /// <summary>
        /// This tag contains value to abort downloading firmware in timeout seconds
        /// </summary>
        public static string XMLTAG_UPDATE_DOWNLOAD_TIMEOUT = "DownloadTimeout";
        /// <summary>
        /// This tag value indicates how ones to wakeup PelteZa software core agent update service
        /// to check for new updates
        /// </summary>
        public static string XMLTAG_UPDATE_DURATION = "UpdateFrequency";

        /// <summary>
        /// Paired headset cout XML element.
        /// </summary>
        public static string XMLTAG_PAIRED_HEADSET_COUNT = "PairedHeadsetCount";

        /// <summary>
        /// List of paired headset informaion XML element
        /// </summary>
        public static string XMLTAG_PAIRED_HEADSETS_LIST = "PairedHeadsets";



        /// <summary>
        /// Paired headset name sub element tag
        /// </summary>
        public static string XMLTAG_HEADSET_NAME = "Name";

        /// <summary>
        /// Paired headset model name sub element tag
        /// </summary>
        public static string XMLTAG_HEADSET_MODEL = "Model";

        /// <summary>
        /// Paired headset BD address sub element tag
        /// </summary>
        public static string XMLTAG_HEADSET_BDADDRESS = "BDAddress";

        /// <summary>
        /// Monural headset SCN (service channel number) No
        /// </summary>
        public static string XMLTAG_HEADSET_SCN = "SCN";

        /// <summary>
        /// DW 7000 Sereis headse W-PSM number
        /// </summary>
        public static string XMLTAG_HEADSET_WPSM = "PSM";

        /// <summary>
        /// Flag which controls the downloading of firmware upgrade files.
        /// </summary>
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        /// <summary>
        /// XML tag name - to turn on/off virtual PSAP Control, this allow you to pause
        /// media player during call active
        /// </summary>
        public static string XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "PauseMedia";
        /// <summary>
        /// XML tag name - holds value whether to support product configs
        /// </summary>
        public static string XMLTAG_SUPPORT_PRODUCT_CONFIG = "ProductConfigSupport";
        /// <summary>
        /// XML tag name - holds value to enable call control for MSOC only event
        /// </summary>
        public static string XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY = "CallControlForMSOCOnly";
        /// <summary>
        /// XML tag name - holds value to show call control for MSOC only message
        /// </summary>
        public static string XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "ShowMSOCCallCtrlMsg";

        /// <summary>
        /// Audio Framesize XML element contains the number of samples per
        /// audio frame.  20 milliseconds of audio.  This value is used to 
        /// set the headset endpoint frame size.
        /// </summary>
        public static string XMLTAG_AUDIO_FRAME_SIZE = "AudioFrameSize";

        /// <summary>
        /// Audio channel count XML element contains the number of channels
        /// used in developing this frame. 1 = mono 2 = stereo.  This value
        /// is used to set the headset endpoint number of channels.
        /// </summary>
        public static string XMLTAG_AUDIO_CHANNEL_COUNT = "ChannelCount";

        /// <summary>
        /// Audio sample rate XML element describing the rate 
        /// the audio data to should be sampled in producing audio frames. 
        /// </summary>
        public static string XMLTAG_AUDIO_SAMPLE_RATE = "SampleRate";

        /// <summary>
        /// Audio bits per sample XML element.  This is a count of bits per sample.  This 
        /// value is used to set the headset bits per sample value.
        /// </summary>
        public static string XMLTAG_AUDIO_BITS_PER_SAMPLE = "BitsPerSample";

        /// <summary>
        /// XML tags for Audio device which used for AV5K media player
        /// </summary>
        public static string XMLTAG_AUDIO_DEVICE_1 = "AudioDevice1";
        /// <summary>
        /// XML tags for Audio device which used fo AV5K media player
        /// </summary>
        public static string XMLTAG_AUDIO_DEVICE_2 = "AudioDevice2";

        /// <summary>
        /// XML element for supported USB Headset VIDs
        /// </summary>
        public static string XMLTAG_SUPPORTED_HS_VID = "SupportedVID";
        /// <summary>
        /// XML sub node for supported USB Headset VIDs
        /// </summary>
        public static string XMLTAG_HS_VID_SUB_NODE = "VID";
        /// <summary>
        /// XMLAttribute attached to VIDs
        /// </summary>
        public static string XML_ATTRIBUTE_HS_VID_COUNT = "Count";

        /// <summary>
        /// XML element for supported Audio Mode Headset Names
        /// </summary>
        public static string XMLTAG_AUDIO_MODE_SUPPORTED_HS = "AMSupportedHS";
        /// <summary>
        /// XMLAttribute attached to Headset Names
        /// </summary>
        public static string XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT = "Count";
        /// <summary>
        /// XML sub node for supported Audio Mode Headset Names
        /// </summary>
        public static string XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME = "HeadsetModel";

        /// <summary>
        /// Headset name for DWO Dect headset
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT = "Fenlanix Dect";
        /// <summary>
        /// Headset name for DWO dect (New headset only change is Lync logo)
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC = "Fenlanix Dect for Lync";
        /// <summary>
        /// To support new name Dect after renamed it 
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC2 = "Fenlanix Dect Lync";
        /// <summary>
        /// Define headset name USB-9
        /// </summary>
        public static string VALUESTRING_HS_NAME_USB9 = "Fenlanix USB-DHSG";
        /// <summary>
        /// Value for Audiomode ON string.
        /// </summary>
        public static string VALUESTRING_AUDIOMODE_ON_STRING = "ON";
        /// <summary>
        /// Value for Audiomode OFF string.
        /// </summary>
        public static string VALUESTRING_AUDIOMODE_OFF_STRING = "OFF";
        /// <summary>
        /// Default headset type values.
        /// </summary>
        public static string VALUESTRING_DEFAULT_HEADSET_BLUETOOTH = "1";

        /// <summary>
        /// DEFAULTSTRING_HEADSET_TYPE_STRING is "0", which matches neither "1" nor "2".
        /// </summary>
        public static string VALUESTRING_DEFAULT_HEADSET_USB = "2";

        /// <summary>
        /// VALUESTRING_BLUETOOTH_SUPPORT_ENABLED string.
        /// </summary>
        public static string VALUESTRING_BLUETOOTH_SUPPORT_ENABLED = "01";
        /// <summary>
        /// VALUESTRING_BLUETOOTH_SUPPORT_DISABLED string.
        /// </summary>
        public static string VALUESTRING_BLUETOOTH_SUPPORT_DISABLED = "00";
        /// <summary>
        /// Value string for BT passkey.
        /// </summary>
        public static string VALUESTRING_BLUETOOTH_PASSKEY_STRING = "0000";
        /// <summary>
        /// run the application in background
        /// </summary>
        public static string VALUESTRING_RUN_HSU_IN_BACKGROUND = "01";
        /// <summary>
        //  Don't run the application in background
        /// </summary>
        public static string VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND = "00";
        /// <summary>
        /// Value for Firmware download is completed
        /// </summary>
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_01 = "01";
        /// <summary>
        /// Value for Firmware download is completed
        /// </summary>
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_02 = "02";
        /// <summary>
        /// Value for Message notify avialable update Y
        /// </summary>
        public static string VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING = "Yes";
        /// <summary>
        /// Value for Message notify avialable update N
        /// </summary>
        public static string VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING = "No";

        /// <summary>
        /// Value for Allowed to upgrade FW for supported headset.
        /// </summary>
        public static string VALUESTRING_ALLOW_FWUPGRADE_SUPPORT = "Yes";
        /// <summary>
        /// Value for DisAllowed to upgrade FW for supported headset.
        /// </summary>
        public static string VALUESTRING_DONT_ALLOW_FWUPGRADE_SUPPORT = "No";
        /// <summary>
        /// XML tag name - Value for to support pause media when call active
        /// </summary>
        public static string VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "Yes";
        /// <summary>
        /// XML tag name - Value for to not to support pause media when call active
        /// </summary>
        public static string VALUESTRING_DONT_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "No";
        /// <summary>
        /// XML tag name - Value for to support phone configurations
        /// </summary>
        public static string VALUESTRING_SUPPORT_PRODUCT_CONFIG = "Yes";
        /// <summary>
        /// XML tag name - Value for to support phone configurations
        /// </summary>
        public static string VALUESTRING_DONT_SUPPORT_PRODUCT_CONFIG = "No";
        /// <summary>
        /// XML tag name - Value for to support call control for MSOC only event
        /// </summary>
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = "Yes";
        /// <summary>
        /// XML tag name - Value for to dont support call control for MSOC only event
        /// </summary>
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED = "No";
        /// <summary>
        /// XML tag name - Value for not decideid to show call control message
        /// </summary>
        public static string VALUESTRING_SHOW_MESSAGE_NOT_DECIDED = "NA";
        /// <summary>
        /// XML tag name - Value for to show the call control message
        /// </summary>
        public static string VALUESTRING_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "Yes";
        /// <summary>
        /// xml tag name - value for to dont show the call control messages for SF 
        /// other than MSOC
        /// </summary>
        public static string VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "No";


        /// <summary>
        /// Channel counts are stored as decimal text: "1" for mono, "2" for stereo.
        /// </summary>
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL = "1";
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_STEREO = "2";
        /// <summary>
        /// Rates are in Hz. Twenty milliseconds of audio is 8000 × 0.02 = 160 samples at 8000 Hz,
        /// and 44100 × 0.02 = 882 samples at 44100 Hz.
        /// </summary>
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz = "8000";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_11025Hz = "11025";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_22050Hz = "22050";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_44100Hz = "44100";
        /// <summary>
        /// Bits per sample as decimal text.
        /// </summary>
        public static string VALUESTRING_AUDIO_8_BITS_PER_SAMPLE = "8";
        public static string VALUESTRING_AUDIO_16_BITS_PER_SAMPLE = "16";
        /// <summary>
        /// Vendor IDs are stored as hex text with a "0x" prefix. Convert.ToInt32(value, 16) accepts
        /// the prefix, but int.Parse with NumberStyles.HexNumber does not. Here 0x1395 is 5013 and
        /// 0x1A17 is 6679.
        /// </summary>
        public static string VALUESTRING_PELTEZA_HS_VID = "0x1395";

        /// <summary>
        /// BELMEREX VID number is assigned, to reconize USB headset as BELMEREX products
        /// </summary>
        public static string VALUESTRING_PELTEZA_BELMEREX_HS_VID = "0x1A17";

        /// <summary>
        /// default language used as English
        /// </summary>
        public static string DEFAULTSTRING_LANGUAGE = CAppLanguages.ENGLISH_LANGUAGE;

        /// <summary>
        /// default String variable to hold BT support enabled not
        /// </summary>
        public static string DEFAULTSTRING_BLUETOOTH_SUPPORT = VALUESTRING_BLUETOOTH_SUPPORT_DISABLED;

        /// <summary>
        ///  default string variable to hold whether application should launch at startup
        /// </summary>
        public static string DEFAULTSTRING_STARTUP_OPTION = "true";

        /// <summary>
        ///  default string variable to hold current audio mode
        /// </summary>
        public static string DEFAULTSTRING_AUDIOMODE_SETTING = VALUESTRING_AUDIOMODE_OFF_STRING;

        /// <summary>
        ///  default string variable to hold selected headset
        /// </summary>
        public static string DEFAULTSTRING_HEADSET_TYPE_STRING = "0";

        /// <summary>
        ///  default string variable to hold number of seconds
        /// </summary>
        public static string DEFAULTSTRING_HS_RECONNECT_TIME_STRING = "30";

        /// <summary>
        ///  default string variable to hold number of seconds
        /// </summary>
        public static string DEFAULTSTRING_BT_STACK_INIT_TIME_STRING = "10";

        /// <summary>
        /// default set run mode of application
        /// </summary>
        public static string DEFAULTSTRING_HSU_RUNMODE_STRING = VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND;

        /// <summary>
        /// Notify Software update available on startup
        /// -Yes
        /// </summary>
        public static string DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING =
            VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING;
        /// <summary>
        /// default timeout in seconds to abort downloading updates
        /// </summary>
        public static string DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT = "15";
        /// <summary>
        /// default Y , user want to recieve FWUpdate support with HW
        /// </summary>
        public static string DEFAULTSTRING_FWUPGRADE_SUPPORT = VALUESTRING_ALLOW_FWUPGRADE_SUPPORT;
        /// <summary>
        /// default yes , to support pause media player during call active
        /// </summary>
        public static string DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE =
            VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE;
        /// <summary>
        /// default yes , to support product configs
        /// </summary>
        public static string DEFAULTSTRING_SUPPORT_PRODUCT_CONFIG = VALUESTRING_SUPPORT_PRODUCT_CONFIG;
        /// <summary>
        /// default no , to disable call control for MSOC only
        /// </summary>
        public static string DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED =
            VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED;
        /// <summary>
        /// default no, the message about call control limitation for MSOC only 
        /// is not shown
        /// </summary>
        public static string DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE = 
            VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE;
        /// <summary>
        /// default no of Audio channels - Mono - 1
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_CHANNEL_COUNT = VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL;
        /// <summary>
        /// Default Audio SampleRate 8 KhZ - For monoaural product we need to go with 8000 Hz as sample rate
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_SAMPLE_RATE = VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz;
        /// <summary>
        /// Default BitsPerSample is 8 - 8 Bit ADPCM codec we are going to use having 8 bits per sample
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_BITS_PER_SAMPLE = VALUESTRING_AUDIO_8_BITS_PER_SAMPLE;
        /// <summary>
        /// Default audio frame size is 20 ms - For stereophonic headsets we are going to use 20 milliseconds as standard
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_FRAME_SIZE = "20";

        /// <summary>
        /// Application data file name.
        /// </summary>
        public static string PDSFILENAME = "Pelteza.dat";
        /// <summary>
        /// Empty string value.
        /// </summary>
        public static string EMPTY_STRING = "";

        /// <summary>
        /// Root element name for the softphone info data.
        /// </summary>
        public static string VSFINFO_ELEMENT_TAG = "PelteZaSFSDK";

        /// <summary>
        /// Repeated node, one per entry, keyed by the SFID attribute below.
        /// </summary>
        public static string VSFINFO_SF_NODE = "VSFInfo";

        /// <summary>
        /// Attribute on each VSFInfo node that identifies the entry.
        /// </summary>
        public static string VSFINFO_SFID_ATTRIBUTE = "SFID";

        public static string VSFINFO_SF_ICON_PATH_SUB_NODE = "IconPath";

        /// <summary>
        /// Child node of a VSFInfo entry. Its name differs from its field name.
        /// </summary>
        public static string VSFINFO_SF_CALLER_NAME_NODE = "LastCallTo";

        /// <summary>
        /// Same text as XMLTAG_HEADSET_NAME, so a lookup by name alone can hit either kind of node.
        /// Search within the VSFInfo node.
        /// </summary>
        public static string VSFINFO_SF_NAME_SUB_NODE = "Name";
    }
}
