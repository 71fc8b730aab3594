/*
 * Gathers the text for the data file named by PDSFILENAME: the literal values each setting may
 * take, the default for each setting, and the XML element and attribute names they are stored
 * under. Most defaults are assigned from the value fields rather than repeated, so they match
 * those literals at initialisation. All fields are mutable public statics. A default keeps the
 * string reference its source held at initialisation and does not follow later reassignment of
 * that source.
 */
namespace ZaldaLin
{
    internal static class CAppPDSDataStrings
    {
        public static string EMPTY_STRING = "";
        public static string PDSFILENAME = "Pelteza.dat";
        /// <summary>
        /// "Yes" and "No" are shared by several unrelated settings, so a stored "Yes" only has
        /// meaning together with the tag it was read from.
        /// </summary>
        public static string VALUESTRING_ALLOW_FWUPGRADE_SUPPORT = "Yes";
        public static string VALUESTRING_AUDIO_8_BITS_PER_SAMPLE = "8";
        /// <summary>
        /// This holds "16", distinct from the text of the 8-bit value, so the two can be told apart
        /// when read back.
        /// </summary>
        public static string VALUESTRING_AUDIO_16_BITS_PER_SAMPLE = "16";
        /// <summary>
        /// Channel count is kept as text, "1" for mono and "2" for stereo; the default further down
        /// selects "1".
        /// </summary>
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL = "1";
        public static string VALUESTRING_AUDIO_CHANNEL_COUNT_STEREO = "2";
        /// <summary>
        /// Sample rates are plain decimal hertz kept as text; the default further down selects the
        /// 8000 entry.
        /// </summary>
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_11025Hz = "11025";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_22050Hz = "22050";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_44100Hz = "44100";
        public static string VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz = "8000";
        public static string VALUESTRING_AUDIOMODE_OFF_STRING = "OFF";
        public static string VALUESTRING_AUDIOMODE_ON_STRING = "ON";
        public static string VALUESTRING_BLUETOOTH_PASSKEY_STRING = "0000";
        /// <summary>
        /// Bluetooth support is a two-character flag, "00" off and "01" on, the same texts the
        /// background run mode uses further down.
        /// </summary>
        public static string VALUESTRING_BLUETOOTH_SUPPORT_DISABLED = "00";
        public static string VALUESTRING_BLUETOOTH_SUPPORT_ENABLED = "01";
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED = "No";
        public static string VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = "Yes";
        /// <summary>
        /// Headset type values "1" and "2"; DEFAULTSTRING_HEADSET_TYPE_STRING is a separate
        /// literal, "0".
        /// </summary>
        public static string VALUESTRING_DEFAULT_HEADSET_BLUETOOTH = "1";
        public static string VALUESTRING_DEFAULT_HEADSET_USB = "2";
        public static string VALUESTRING_DONT_ALLOW_FWUPGRADE_SUPPORT = "No";
        public static string VALUESTRING_DONT_NOTIFY_UPDATE_AVAILABLE_STRING = "No";
        public static string VALUESTRING_DONT_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "No";
        public static string VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND = "00";
        public static string VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "No";
        public static string VALUESTRING_DONT_SUPPORT_PRODUCT_CONFIG = "No";
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_01 = "01";
        public static string VALUESTRING_FIRMWARE_UPDATE_PART_02 = "02";
        /// <summary>
        /// Names are case-sensitive literals. VALUESTRING_HS_NAME_DWO_DECT and
        /// CAppUpdateStrings.FWU_DW_OFFICE_HEADSET_MODEL differ in the case of their last word, so
        /// an ordinal comparison treats them as different.
        /// </summary>
        public static string VALUESTRING_HS_NAME_DWO_DECT = "Fenlanix Dect";
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC = "Fenlanix Dect for Lync";
        public static string VALUESTRING_HS_NAME_DWO_DECT_LYNC2 = "Fenlanix Dect Lync";
        public static string VALUESTRING_HS_NAME_USB9 = "Fenlanix USB-DHSG";
        public static string VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING = "Yes";
        public static string VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "Yes";
        public static string VALUESTRING_RUN_HSU_IN_BACKGROUND = "01";
        /// <summary>
        /// Vendor IDs are kept as text with a 0x prefix rather than as numbers, so comparing them
        /// with numeric IDs needs hex parsing first.
        /// </summary>
        public static string VALUESTRING_PELTEZA_HS_VID = "0x1395";
        public static string VALUESTRING_PELTEZA_BELMEREX_HS_VID = "0x1A17";
        public static string VALUESTRING_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "Yes";
        /// <summary>
        /// A third text for this message setting, besides "Yes" and "No".
        /// </summary>
        public static string VALUESTRING_SHOW_MESSAGE_NOT_DECIDED = "NA";
        public static string VALUESTRING_SUPPORT_PRODUCT_CONFIG = "Yes";
        /// <summary>
        /// Static initialisers run in declaration order, so each DEFAULTSTRING that copies a
        /// VALUESTRING must stay below it; moved above it, the default would copy null.
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_BITS_PER_SAMPLE = VALUESTRING_AUDIO_8_BITS_PER_SAMPLE;
        public static string DEFAULTSTRING_AUDIO_CHANNEL_COUNT = VALUESTRING_AUDIO_CHANNEL_COUNT_MONOAURAL;
        /// <summary>
        /// The frame size, stack init time, reconnect time and download timeout defaults are
        /// decimal numbers kept as text and have no matching VALUESTRING field.
        /// </summary>
        public static string DEFAULTSTRING_AUDIO_FRAME_SIZE = "20";
        public static string DEFAULTSTRING_AUDIO_SAMPLE_RATE = VALUESTRING_AUDIO_SAMPLE_RATE_8000Hz;
        public static string DEFAULTSTRING_AUDIOMODE_SETTING = VALUESTRING_AUDIOMODE_OFF_STRING;
        public static string DEFAULTSTRING_BLUETOOTH_SUPPORT = VALUESTRING_BLUETOOTH_SUPPORT_DISABLED;
        public static string DEFAULTSTRING_BT_STACK_INIT_TIME_STRING = "10";
        public static string DEFAULTSTRING_CALL_CONTROL_FOR_MSOC_ONLY_ENABLED = VALUESTRING_CALL_CONTROL_FOR_MSOC_ONLY_DISABLED;
        public static string DEFAULTSTRING_FWUPGRADE_SUPPORT = VALUESTRING_ALLOW_FWUPGRADE_SUPPORT;
        public static string DEFAULTSTRING_HEADSET_TYPE_STRING = "0";
        public static string DEFAULTSTRING_HS_RECONNECT_TIME_STRING = "30";
        public static string DEFAULTSTRING_HSU_RUNMODE_STRING = VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND;
        /// <summary>
        /// Reads across classes: first use here runs CAppLanguages' initialiser, so this gets
        /// whatever ENGLISH_LANGUAGE holds at that moment, "en" unless it was reassigned.
        /// </summary>
        public static string DEFAULTSTRING_LANGUAGE = CAppLanguages.ENGLISH_LANGUAGE;
        public static string DEFAULTSTRING_NOTIFY_UPDATE_AVAILABLE_STRING = VALUESTRING_NOTIFY_UPDATE_AVAILABLE_STRING;
        public static string DEFAULTSTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE = VALUESTRING_PAUSE_MEDIA_WHEN_CALL_ACTIVE;
        public static string DEFAULTSTRING_SHOW_MSOC_CALL_CONTROL_MESSAGE = VALUESTRING_DONT_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE;
        /// <summary>
        /// The startup default is the text "true", not a bool, so readers compare or parse it as a
        /// string.
        /// </summary>
        public static string DEFAULTSTRING_STARTUP_OPTION = "true";
        public static string DEFAULTSTRING_SUPPORT_PRODUCT_CONFIG = VALUESTRING_SUPPORT_PRODUCT_CONFIG;
        public static string DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT = "15";
        /// <summary>
        /// Names under which VSF info is stored; the _SUB_NODE and _ATTRIBUTE suffixes mark child
        /// elements and attributes.
        /// </summary>
        public static string VSFINFO_ELEMENT_TAG = "PelteZaSFSDK";
        public static string VSFINFO_SF_CALLER_NAME_NODE = "LastCallTo";
        public static string VSFINFO_SF_ICON_PATH_SUB_NODE = "IconPath";
        public static string VSFINFO_SF_NAME_SUB_NODE = "Name";
        public static string VSFINFO_SF_NODE = "VSFInfo";
        public static string VSFINFO_SFID_ATTRIBUTE = "SFID";
        /// <summary>
        /// Both count attributes use the same name, Count, so they are told apart only by the
        /// element that carries them.
        /// </summary>
        public static string XML_ATTRIBUTE_AM_SUPPORTED_HS_NAME_COUNT = "Count";
        public static string XML_ATTRIBUTE_HS_VID_COUNT = "Count";
        /// <summary>
        /// XML names are case-sensitive, so these texts must match the stored file exactly.
        /// </summary>
        public static string XMLTAG_AUDIO_BITS_PER_SAMPLE = "BitsPerSample";
        public static string XMLTAG_AUDIO_CHANNEL_COUNT = "ChannelCount";
        public static string XMLTAG_AUDIO_DEVICE_1 = "AudioDevice1";
        public static string XMLTAG_AUDIO_DEVICE_2 = "AudioDevice2";
        public static string XMLTAG_AUDIO_FRAME_SIZE = "AudioFrameSize";
        public static string XMLTAG_AUDIO_MODE_STRING = "AudioMode";
        public static string XMLTAG_AUDIO_MODE_SUPPORTED_HS = "AMSupportedHS";
        public static string XMLTAG_AUDIO_SAMPLE_RATE = "SampleRate";
        public static string XMLTAG_BLUETOOTH_PASSKEY = "BluetoothPasskey";
        public static string XMLTAG_BLUETOOTH_SUPPORTED = "BluetoothSupport";
        public static string XMLTAG_BT_HOST = "Host";
        public static string XMLTAG_BT_STACK_INIT_TIME = "BTStackInitTime";
        public static string XMLTAG_CALL_CONTROL_FOR_MSOC_ONLY = "CallControlForMSOCOnly";
        public static string XMLTAG_DEFAULT_HEADSET_TYPE = "DefaultHSType";
        public static string XMLTAG_FIRMWARE_UPGRADE_SUPPORT = "FWUpgradeSupport";
        /// <summary>
        /// Same text as CAppUpdateStrings.XMLTAG_FW_UPDATE, but the two are separate fields, so
        /// changing one does not change the other.
        /// </summary>
        public static string XMLTAG_FW_UPDATE = "FWUpdate";
        public static string XMLTAG_HEADSET_BDADDRESS = "BDAddress";
        public static string XMLTAG_HEADSET_MODEL = "Model";
        public static string XMLTAG_HEADSET_NAME = "Name";
        public static string XMLTAG_HEADSET_SCN = "SCN";
        /// <summary>
        /// The field name has a W prefix, but the element name written and read is PSM.
        /// </summary>
        public static string XMLTAG_HEADSET_WPSM = "PSM";
        public static string XMLTAG_HS_RECONNECT_TIME = "HSReconnectTime";
        public static string XMLTAG_HS_VID_SUB_NODE = "VID";
        public static string XMLTAG_HSU_RUN_MODE = "RunInBackground";
        public static string XMLTAG_LANGUAGE_USED = "Language";
        public static string XMLTAG_LAST_HEADSET = "LastHS";
        public static string XMLTAG_NOTIFY_UPDATE_AVAILABLE = "NotifyUpdateAvailable";
        public static string XMLTAG_PAIRED_HEADSET_COUNT = "PairedHeadsetCount";
        public static string XMLTAG_PAIRED_HEADSETS_LIST = "PairedHeadsets";
        public static string XMLTAG_PAIRED_HS_STRING = "PHS";
        public static string XMLTAG_PAUSE_MEDIA_WHEN_CALL_ACTIVE = "PauseMedia";
        public static string XMLTAG_PELTEZA_ROOT_NODE = "PelteZaApp";
        public static string XMLTAG_SHOW_CALL_CONTROL_FOR_MSOC_MESSAGE = "ShowMSOCCallCtrlMsg";
        public static string XMLTAG_START_UP_OPTION = "LaunchOption";
        public static string XMLTAG_SUBNODE_AM_SUPPORTED_HS_NAME = "HeadsetModel";
        public static string XMLTAG_SUPPORT_PRODUCT_CONFIG = "ProductConfigSupport";
        public static string XMLTAG_SUPPORTED_HS_VID = "SupportedVID";
        public static string XMLTAG_UPDATE_DOWNLOAD_TIMEOUT = "DownloadTimeout";
        public static string XMLTAG_UPDATE_DURATION = "UpdateFrequency";
    }
}
