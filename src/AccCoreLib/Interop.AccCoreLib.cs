/*
 * Declares integer-valued enumerations: AccResult holds error and success codes, and the others
 * hold property ids, states, kinds and bit flags for the objects of an interop layer. Every member
 * has an explicit value, so reordering or inserting members never changes an existing number, and
 * a cast to or from int sees only those numbers. Several property enums follow shared numbering
 * rules. AccBuddyListProp, AccGroupProp and AccSecondarySessionProp each give their Session member
 * -1. The session-specific property enums start at 1000, above AccSecondarySessionProp_Max. A few
 * enums reuse one value under two names.
 */
namespace AccCoreLib
{
    
    
    
    /// <summary>
    /// Every error member is negative and both success members (ACC_S and ACC_S_NO_CHANGE) are
    /// positive, so a sign test separates failure from success without listing codes. No member has
    /// the value 0, so default(AccResult) and an int 0 cast to AccResult match no name, and
    /// Enum.IsDefined returns false for them.
    /// </summary>
    public enum AccResult
    {
        
        /// <summary>
        /// Each ACC_E_ member below equals this value plus a small offset, and the offsets come in
        /// blocks. For example, ACC_E_TOO_MANY_ITEMS is -2147220992, which is ACC_E + 512; the
        /// first block runs +512 to +519 and the next +528 to +536.
        /// </summary>
        ACC_E = -2147221504,
        
        /// <summary>
        /// ACC_S_NO_CHANGE at the end is this value plus 513 (262144 + 513 = 262657).
        /// </summary>
        ACC_S = 262144,
        
        ACC_E_TOO_MANY_ITEMS = -2147220992,
        
        ACC_E_TOO_MUCH_DATA = -2147220991,
        
        ACC_E_ALREADY_EXISTS = -2147220990,
        
        ACC_E_NO_DATA = -2147220989,
        
        ACC_E_INVALID_DATA = -2147220988,
        
        ACC_E_BANNED_DATA = -2147220987,
        
        ACC_E_TOO_MANY_MATCHES = -2147220986,
        
        ACC_E_MUST_REQUEST_DATA = -2147220985,
        
        ACC_E_RATE_LIMITED = -2147220976,
        
        ACC_E_NOT_LOGGED_ON = -2147220975,
        
        ACC_E_INVALID_CLIENT_INFO = -2147220974,
        
        ACC_E_INVALID_IDENTITY = -2147220973,
        
        ACC_E_SERVER_ERROR = -2147220972,
        
        ACC_E_TIMEOUT = -2147220971,
        
        ACC_E_FEATURE_DISABLED = -2147220970,
        
        ACC_E_FEATURE_UNAVAILABLE = -2147220969,
        
        ACC_E_INSUFFICIENT_RIGHTS = -2147220968,
        
        /// <summary>
        /// The file block runs from ACC_E + 544 (-2147220960) up to ACC_E_STORAGE_FULL at +553.
        /// </summary>
        ACC_E_FILE_NOT_FOUND = -2147220960,
        
        ACC_E_WRITE_FAILED = -2147220959,
        
        ACC_E_INVALID_PASSWORD = -2147220958,
        
        ACC_E_READ_FAILED = -2147220957,
        
        /// <summary>
        /// ACC_E_INVALID_CHECKSUM is ACC_E + 548, the same number that ACC_E_FILE_CORRUPT carries
        /// on the next member.
        /// </summary>
        ACC_E_INVALID_CHECKSUM = -2147220956,
        
        /// <summary>
        /// Shares -2147220956 with ACC_E_INVALID_CHECKSUM. A C# switch cannot hold both as separate
        /// case labels, because equal constants are duplicate cases. Converting that number back to
        /// a name yields only one of the two.
        /// </summary>
        ACC_E_FILE_CORRUPT = -2147220956,
        
        ACC_E_REQUEST_DENIED = -2147220955,
        
        ACC_E_NO_ADDRESS = -2147220954,
        
        ACC_E_UNSUPPORTED_CONVERSION = -2147220953,
        
        ACC_E_READ_ONLY = -2147220952,
        
        ACC_E_STORAGE_FULL = -2147220951,
        
        /// <summary>
        /// These two are ACC_E + 805 and + 806. By value they come right after ACC_E_NO_DEVICE
        /// (+803) and ACC_E_BUSY_DEVICE (+804), which are declared much further down. Because every
        /// value is explicit, this placement has no effect on any number.
        /// </summary>
        ACC_E_PEER_UNREACHABLE = -2147220699,
        
        ACC_E_BUDDYLIST_UNAVAILABLE = -2147220698,
        
        /// <summary>
        /// The connection block starts here at ACC_E + 560 and runs to ACC_E_SSL_HANDSHAKE_ERROR at
        /// +568; offsets +569 to +574 have no name.
        /// </summary>
        ACC_E_INVALID_SERVER_NAME = -2147220944,
        
        ACC_E_CONNECT_ERROR = -2147220943,
        
        ACC_E_INVALID_PROXY_NAME = -2147220942,
        
        ACC_E_PROXY_CONNECT_ERROR = -2147220941,
        
        ACC_E_PROXY_AUTH_ERROR = -2147220940,
        
        ACC_E_INVALID_TUNNEL_NAME = -2147220939,
        
        ACC_E_TUNNEL_CONNECT_ERROR = -2147220938,
        
        ACC_E_BUMPED = -2147220937,
        
        ACC_E_SSL_HANDSHAKE_ERROR = -2147220936,
        
        /// <summary>
        /// Offset +575. This block runs to ACC_E_BROKEN_LINK at +581, and the next begins at +592
        /// with ACC_E_NOT_FROM_FREE_AREA.
        /// </summary>
        ACC_E_DISCONNECTED = -2147220929,
        
        ACC_E_SUSPENDED_IDENTITY = -2147220928,
        
        ACC_E_MANDATORY_UPGRADE = -2147220927,
        
        ACC_E_INVALID_SECURID = -2147220926,
        
        ACC_E_NEED_CREDIT_CARD_VALIDATION = -2147220925,
        
        ACC_E_INVALID_LINK = -2147220924,
        
        ACC_E_BROKEN_LINK = -2147220923,
        
        ACC_E_NOT_FROM_FREE_AREA = -2147220912,
        
        ACC_E_PARENTAL_CONTROLS = -2147220911,
        
        ACC_E_SESSION_FULL = -2147220910,
        
        ACC_E_PAYMENT_REQUIRED = -2147220909,
        
        ACC_E_INVALID_SESSION_NAME = -2147220908,
        
        ACC_E_CANNOT_INITIATE_SESSION = -2147220907,
        
        ACC_E_SESSION_NOT_READY = -2147220906,
        
        /// <summary>
        /// The user block starts at +608: -2147220896 - (-2147221504) = 608. It continues through
        /// +616, then +624 to +628 and +632 to +634.
        /// </summary>
        ACC_E_USER_BLOCKED = -2147220896,
        
        ACC_E_USER_NOT_CAPABLE = -2147220895,
        
        ACC_E_USER_NOT_LOGGED_ON = -2147220894,
        
        ACC_E_USER_PARENTAL_CONTROLS = -2147220893,
        
        ACC_E_USER_INNOCENT = -2147220892,
        
        ACC_E_USER_IS_BUDDY = -2147220891,
        
        ACC_E_USER_IS_BOT = -2147220890,
        
        ACC_E_USER_DID_NOT_INITIATE = -2147220889,
        
        ACC_E_USER_AUTH_REQUIRED = -2147220888,
        
        ACC_E_USER_REJECTED = -2147220880,
        
        ACC_E_USER_UNAVAILABLE = -2147220879,
        
        ACC_E_VERSION_MISMATCH = -2147220878,
        
        ACC_E_SECURITY_MISMATCH = -2147220877,
        
        ACC_E_USER_BUSY = -2147220876,
        
        ACC_E_USER_CANCELLED = -2147220872,
        
        ACC_E_USER_ABANDONED = -2147220871,
        
        ACC_E_ACCEPTED_ELSEWHERE = -2147220870,
        
        /// <summary>
        /// Offsets +640 to +643.
        /// </summary>
        ACC_E_SESSION_CLOSED = -2147220864,
        
        ACC_E_SESSION_EXPIRED = -2147220863,
        
        ACC_E_SESSION_SHUTDOWN = -2147220862,
        
        ACC_E_EJECTED = -2147220861,
        
        /// <summary>
        /// Offset +768. The certificate codes that follow run +784 to +788.
        /// </summary>
        ACC_E_INVALID_SIGNATURE = -2147220736,
        
        ACC_E_EXPIRED_CERT = -2147220720,
        
        ACC_E_UNKNOWN_CERT_ISSUER = -2147220719,
        
        ACC_E_UNTRUSTED_CERT_ISSUER = -2147220718,
        
        ACC_E_INVALID_CERT_USAGE = -2147220717,
        
        ACC_E_REVOKED_CERT = -2147220716,
        
        ACC_E_NO_DEVICE = -2147220701,
        
        ACC_E_BUSY_DEVICE = -2147220700,
        
        /// <summary>
        /// The plug-in codes are +1024 and +1025, and the key codes below are +1040 to +1044.
        /// </summary>
        ACC_E_PLUGIN_ABORTED_ACTION = -2147220480,
        
        ACC_E_PLUGIN_CONSUMED_ACTION = -2147220479,
        
        ACC_E_INVALID_KEY = -2147220464,
        
        ACC_E_RATE_LIMITED_KEY = -2147220463,
        
        ACC_E_EXPIRED_KEY = -2147220462,
        
        ACC_E_SUSPENDED_KEY = -2147220461,
        
        ACC_E_INVALID_FINGERPRINT = -2147220460,
        
        /// <summary>
        /// Positive, like ACC_S, so a sign test counts it as success.
        /// </summary>
        ACC_S_NO_CHANGE = 262657,
    }
    
    /// <summary>
    /// The values are sparse: 0, 2, 8 to 11, 16 and 17. An int in a gap, such as 1, still casts to
    /// this type, but Enum.IsDefined returns false and ToString returns "1".
    /// </summary>
    public enum AccClientInfoProp
    {
        
        AccClientInfoProp_Description = 0,
        
        AccClientInfoProp_DistributionChannel = 2,
        
        AccClientInfoProp_MajorVersion = 8,
        
        AccClientInfoProp_MinorVersion = 9,
        
        AccClientInfoProp_PointVersion = 10,
        
        AccClientInfoProp_BuildNumber = 11,
        
        AccClientInfoProp_Language = 16,
        
        AccClientInfoProp_Country = 17,
    }
    
    /// <summary>
    /// Numbering starts at 1, so an unassigned field of this type holds 0, which names no mode.
    /// </summary>
    public enum AccPrivacyMode
    {
        
        AccPrivacyMode_DenyNone = 1,
        
        AccPrivacyMode_PermitNone = 2,
        
        AccPrivacyMode_Permit = 3,
        
        AccPrivacyMode_Deny = 4,
        
        AccPrivacyMode_PermitBuddies = 5,
    }
    
    /// <summary>
    /// Unknown is 0, so a field of this type that is never assigned reads as Unknown.
    /// </summary>
    public enum AccRateState
    {
        
        AccRateState_Unknown = 0,
        
        AccRateState_Limit = 1,
        
        AccRateState_Alert = 2,
        
        AccRateState_Clear = 3,
    }
    
    /// <summary>
    /// Starts at 1 like AccPrivacyMode, so the default value 0 names no status.
    /// </summary>
    public enum AccRegistrationStatus
    {
        
        AccRegistrationStatus_NoDisclosure = 1,
        
        AccRegistrationStatus_LimitedDisclosure = 2,
        
        AccRegistrationStatus_FullDisclosure = 3,
    }
    
    public enum AccSecurityManagerProp
    {
        
        AccSecurityManagerProp_PasswordInited = 0,
    }
    
    /// <summary>
    /// The ids fall into three blocks: 0 to 4, 100 to 102 and 200 to 202. Ticket and Authenticator
    /// share one layout of base, base + 1 for Stream and base + 2 for Base64. For example,
    /// AuthenticatorBase64 = 200 + 2 = 202.
    /// </summary>
    public enum AccServiceTicketProp
    {
        
        AccServiceTicketProp_Identity = 0,
        
        AccServiceTicketProp_Service = 1,
        
        AccServiceTicketProp_ServerRealm = 2,
        
        AccServiceTicketProp_Version = 3,
        
        AccServiceTicketProp_UrlEncodedString = 4,
        
        AccServiceTicketProp_Ticket = 100,
        
        AccServiceTicketProp_TicketStream = 101,
        
        AccServiceTicketProp_TicketBase64 = 102,
        
        AccServiceTicketProp_Authenticator = 200,
        
        AccServiceTicketProp_AuthenticatorStream = 201,
        
        AccServiceTicketProp_AuthenticatorBase64 = 202,
    }
    
    /// <summary>
    /// There are only two values, 5 and -1001, and no member is 0, so the default value names no
    /// version.
    /// </summary>
    public enum AccServiceTicketVersion
    {
        
        AccServiceTicketVersion_KRB_V5 = 5,
        
        AccServiceTicketVersion_REF_V1 = -1001,
    }
    
    /// <summary>
    /// The ids come in blocks: 0 to 4, subject fields 10 to 14, issuer fields 20 to 23, then 30. A
    /// subject field and the matching issuer field differ by 10, as SubjectOrg 11 and IssuerOrg 21
    /// do. SubjectEmailAddress 14 has no issuer partner, and 24 is unnamed.
    /// </summary>
    public enum AccCertificateProp
    {
        
        AccCertificateProp_Name = 0,
        
        AccCertificateProp_SerialNumber = 1,
        
        AccCertificateProp_IssueTime = 2,
        
        AccCertificateProp_ExpireTime = 3,
        
        AccCertificateProp_Usage = 4,
        
        AccCertificateProp_SubjectCommonName = 10,
        
        AccCertificateProp_SubjectOrg = 11,
        
        AccCertificateProp_SubjectOrgUnit = 12,
        
        AccCertificateProp_SubjectDomainComponent = 13,
        
        AccCertificateProp_SubjectEmailAddress = 14,
        
        AccCertificateProp_IssuerCommonName = 20,
        
        AccCertificateProp_IssuerOrg = 21,
        
        AccCertificateProp_IssuerOrgUnit = 22,
        
        AccCertificateProp_IssuerDomainComponent = 23,
        
        AccCertificateProp_Trusted = 30,
    }
    
    /// <summary>
    /// Each value is a single bit (1, 2, 16, 32), so values combine with |; for example, SslClient
    /// | Signing = 17. The enum has no [Flags] attribute, so ToString on 17 gives "17", not a list
    /// of names. No member is 0.
    /// </summary>
    public enum AccCertificateUsage
    {
        
        AccCertificateUsage_SslClient = 1,
        
        AccCertificateUsage_SslServer = 2,
        
        AccCertificateUsage_Signing = 16,
        
        AccCertificateUsage_Encryption = 32,
    }
    
    /// <summary>
    /// The bits are 1, 2 and 4, so all three together make 7. Test a single trust with &amp;
    /// against its member.
    /// </summary>
    public enum AccCertificateTrustFlags
    {
        
        AccCertificateTrustFlags_Ssl = 1,
        
        AccCertificateTrustFlags_Email = 2,
        
        AccCertificateTrustFlags_ObjectSigning = 4,
    }
    
    public enum AccEmoticonProp
    {
        
        AccEmoticonProp_Data = 0,
        
        AccEmoticonProp_Text = 1,
        
        AccEmoticonProp_Description = 2,
        
        AccEmoticonProp_DataStream = 3,
        
        AccEmoticonProp_BartUrl = 4,
    }
    
    public enum AccEmoticonSetProp
    {
        
        AccEmoticonSetProp_BartId = 0,
        
        AccEmoticonSetProp_Description = 1,
        
        AccEmoticonSetProp_PaletteIconData = 2,
        
        AccEmoticonSetProp_PaletteIconDataStream = 3,
    }
    
    /// <summary>
    /// Data 5, DataObject 6 and DataStream 7 are three separate ids, so asking for one of them does
    /// not return the others.
    /// </summary>
    public enum AccBartItemProp
    {
        
        AccBartItemProp_BartItemType = 0,
        
        AccBartItemProp_Official = 1,
        
        AccBartItemProp_Id = 2,
        
        AccBartItemProp_IdHex = 3,
        
        AccBartItemProp_MimeType = 4,
        
        AccBartItemProp_Data = 5,
        
        AccBartItemProp_DataObject = 6,
        
        AccBartItemProp_DataStream = 7,
        
        AccBartItemProp_BartUrl = 8,
        
        AccBartItemProp_Name = 9,
    }
    
    /// <summary>
    /// The values are sparse: 0 to 7, 9, 11 to 13, 15, 96, 129 to 137 with gaps, and 1024. Some of
    /// these numbers reappear in AccImProp as 10000 plus the value.
    /// </summary>
    public enum AccBartItemType
    {
        
        AccBartItemType_SmallIcon = 0,
        
        AccBartItemType_BuddyIcon = 1,
        
        AccBartItemType_StatusText = 2,
        
        AccBartItemType_ArriveSound = 3,
        
        AccBartItemType_RichName = 4,
        
        AccBartItemType_SuperIcon = 5,
        
        AccBartItemType_RadioStation = 6,
        
        AccBartItemType_SuperIconTrigger = 7,
        
        AccBartItemType_StatusTextLink = 9,
        
        AccBartItemType_Location = 11,
        
        AccBartItemType_BigIcon = 12,
        
        AccBartItemType_StatusTextTimestamp = 13,
        
        AccBartItemType_CurrentAvTrack = 15,
        
        AccBartItemType_DepartSound = 96,
        
        AccBartItemType_Wallpaper = 129,
        
        AccBartItemType_ImSound = 131,
        
        AccBartItemType_Badge = 132,
        
        AccBartItemType_ImInitialSound = 134,
        
        AccBartItemType_FlashWallpaper = 136,
        
        AccBartItemType_ImmersiveWallpaper = 137,
        
        AccBartItemType_EmoticonSet = 1024,
    }
    
    public enum AccInstanceProp
    {
        
        AccInstanceProp_Id = 0,
        
        AccInstanceProp_State = 1,
        
        AccInstanceProp_OnlineTime = 2,
        
        AccInstanceProp_IpAddress = 3,
        
        AccInstanceProp_Port = 4,
        
        AccInstanceProp_Flags = 5,
    }
    
    /// <summary>
    /// Members are declared out of numeric order, starting with UserName 9 and including
    /// StreetAddress 33. Ids such as 5, 10 and 11 have no name, so a loop over 0 to 13 meets
    /// unnamed values.
    /// </summary>
    public enum AccDirEntryProp
    {
        
        AccDirEntryProp_UserName = 9,
        
        AccDirEntryProp_FirstName = 1,
        
        AccDirEntryProp_LastName = 2,
        
        AccDirEntryProp_MiddleName = 3,
        
        AccDirEntryProp_MaidenName = 4,
        
        AccDirEntryProp_NickName = 12,
        
        AccDirEntryProp_StreetAddress = 33,
        
        AccDirEntryProp_City = 8,
        
        AccDirEntryProp_State = 7,
        
        AccDirEntryProp_ZipCode = 13,
        
        AccDirEntryProp_Country = 6,
    }
    
    public enum AccImageReferenceProp
    {
        
        AccImageReferenceProp_Uri = 0,
        
        AccImageReferenceProp_Height = 1,
        
        AccImageReferenceProp_Width = 2,
        
        AccImageReferenceProp_Tags = 3,
    }
    
    public enum AccAvTrackProp
    {
        
        AccAvTrackProp_Name = 0,
        
        AccAvTrackProp_Link = 1,
        
        AccAvTrackProp_ImageReferences = 2,
    }
    
    /// <summary>
    /// The values run without gaps from 0 to 21, so every int in that range has a name.
    /// </summary>
    public enum AccLocationProp
    {
        
        AccLocationProp_Name = 0,
        
        AccLocationProp_Latitude = 1,
        
        AccLocationProp_Longitude = 2,
        
        AccLocationProp_Altitude = 3,
        
        AccLocationProp_HouseNum = 4,
        
        AccLocationProp_HouseNumSuffix = 5,
        
        AccLocationProp_Street = 6,
        
        AccLocationProp_ExtraInfo = 7,
        
        AccLocationProp_Neighborhood = 8,
        
        AccLocationProp_District = 9,
        
        AccLocationProp_City = 10,
        
        AccLocationProp_County = 11,
        
        AccLocationProp_State = 12,
        
        AccLocationProp_Country = 13,
        
        AccLocationProp_PostalCode = 14,
        
        AccLocationProp_Method = 15,
        
        AccLocationProp_MacAddress = 16,
        
        AccLocationProp_GatewayMacAddress = 17,
        
        AccLocationProp_IpAddress = 18,
        
        AccLocationProp_GatewayIpAddress = 19,
        
        AccLocationProp_Nickname = 20,
        
        AccLocationProp_UseCount = 21,
    }
    
    /// <summary>
    /// The ids fall into blocks 0 to 9 and 100 to 110, plus the single values 200 and 300.
    /// </summary>
    public enum AccPluginInfoProp
    {
        
        AccPluginInfoProp_Uuid = 0,
        
        AccPluginInfoProp_Name = 1,
        
        AccPluginInfoProp_Version = 2,
        
        AccPluginInfoProp_Description = 3,
        
        AccPluginInfoProp_Url = 4,
        
        AccPluginInfoProp_VendorName = 5,
        
        AccPluginInfoProp_VendorUrl = 6,
        
        AccPluginInfoProp_IconUrl = 7,
        
        AccPluginInfoProp_SmallIconUrl = 8,
        
        AccPluginInfoProp_Type = 9,
        
        AccPluginInfoProp_Enabled = 100,
        
        AccPluginInfoProp_VerificationResult = 101,
        
        AccPluginInfoProp_TrustFlags = 102,
        
        AccPluginInfoProp_Started = 103,
        
        AccPluginInfoProp_Plugin = 104,
        
        AccPluginInfoProp_LatestVersion = 105,
        
        AccPluginInfoProp_DownloadUrl = 106,
        
        AccPluginInfoProp_ContentUrl = 107,
        
        AccPluginInfoProp_PluginUrl = 108,
        
        AccPluginInfoProp_SettingsUrl = 109,
        
        AccPluginInfoProp_AboutUrl = 110,
        
        AccPluginInfoProp_Commands = 200,
        
        AccPluginInfoProp_Windows = 300,
    }
    
    /// <summary>
    /// Preferences is -1, below Default 0, so an unassigned AccCommandId reads as Default.
    /// </summary>
    public enum AccCommandId
    {
        
        AccCommandId_Preferences = -1,
        
        AccCommandId_Default = 0,
    }
    
    /// <summary>
    /// There are nine single bits from 1 to 256, meant to be combined; for example, BuddyUi |
    /// GroupUi = 4 + 8 = 12. ToString on 12 returns "12" because the enum has no [Flags] attribute.
    /// </summary>
    public enum AccCommandFlags
    {
        
        AccCommandFlags_BuddyCentric = 1,
        
        AccCommandFlags_ActionsUi = 2,
        
        AccCommandFlags_BuddyUi = 4,
        
        AccCommandFlags_GroupUi = 8,
        
        AccCommandFlags_ImSessionUi = 16,
        
        AccCommandFlags_PreferencesUi = 32,
        
        AccCommandFlags_AboutUi = 64,
        
        AccCommandFlags_PresenceUi = 128,
        
        AccCommandFlags_UninstallUi = 256,
    }
    
    public enum AccCommandProp
    {
        
        AccCommandProp_Id = 0,
        
        AccCommandProp_Text = 1,
        
        AccCommandProp_SmallIconUrl = 2,
        
        AccCommandProp_Flags = 3,
        
        AccCommandProp_ParentId = 4,
    }
    
    public enum AccAvSessionType
    {
        
        AccAvSessionType_Talk = 0,
        
        AccAvSessionType_Rtp = 1,
        
        AccAvSessionType_RtpConference = 2,
    }
    
    /// <summary>
    /// The ids start at 1000, one above AccSecondarySessionProp_Max (999). AccImSessionProp,
    /// AccFileSharingSessionProp, AccFileXferSessionProp and AccCustomSessionProp do the same, so
    /// their ids never equal the shared 0 to 13 ids.
    /// </summary>
    public enum AccAvSessionProp
    {
        
        AccAvSessionProp_Video = 1000,
        
        AccAvSessionProp_NetworkQuality = 1001,
        
        AccAvSessionProp_SessionType = 1002,
        
        AccAvSessionProp_SessionTypeProposed = 1003,
        
        AccAvSessionProp_PromoteCentralized = 1004,
        
        AccAvSessionProp_LocalVideoMode = 1005,
    }
    
    public enum AccAvStreamType
    {
        
        AccAvStreamType_AudioSend = 0,
        
        AccAvStreamType_AudioReceive = 1,
        
        AccAvStreamType_VideoSend = 2,
        
        AccAvStreamType_VideoReceive = 3,
    }
    
    /// <summary>
    /// The values run without gaps from 0 to 17.
    /// </summary>
    public enum AccAvManagerProp
    {
        
        AccAvManagerProp_InputMuted = 0,
        
        AccAvManagerProp_InputVolume = 1,
        
        AccAvManagerProp_OutputVolume = 2,
        
        AccAvManagerProp_InputDevice = 3,
        
        AccAvManagerProp_OutputDevice = 4,
        
        AccAvManagerProp_AvailableInputDevices = 5,
        
        AccAvManagerProp_AvailableOutputDevices = 6,
        
        AccAvManagerProp_TemporalSpatialTradeOff = 7,
        
        AccAvManagerProp_MaxBitrate = 8,
        
        AccAvManagerProp_EchoCancellation = 9,
        
        AccAvManagerProp_LibraryName = 10,
        
        AccAvManagerProp_LibraryVersion = 11,
        
        AccAvManagerProp_VideoInputDevice = 12,
        
        AccAvManagerProp_AvailableVideoInputDevices = 13,
        
        AccAvManagerProp_WindowsVoiceInputDevice = 14,
        
        AccAvManagerProp_WindowsVoiceOutputDevice = 15,
        
        AccAvManagerProp_WindowsAudioInputDevice = 16,
        
        AccAvManagerProp_WindowsAudioOutputDevice = 17,
    }
    
    /// <summary>
    /// ForceSecure is 3, which holds both bit 1 and bit 2, and ForceNonSecure is 2, bit 2 alone. So
    /// (x &amp; ForceNonSecure) != 0 is true for both members. Video 4 is a separate bit:
    /// ForceSecure | Video = 7, and 7 &amp; 3 = 3 gives back ForceSecure.
    /// </summary>
    public enum AccAvFlags
    {
        
        AccAvFlags_ForceNonSecure = 2,
        
        AccAvFlags_ForceSecure = 3,
        
        AccAvFlags_Video = 4,
    }
    
    public enum AccAvLocalVideoMode
    {
        
        AccAvLocalVideoMode_Hidden = 0,
        
        AccAvLocalVideoMode_PictureInPicture = 1,
    }
    
    /// <summary>
    /// Session is -1, below the 0-based ids 0 to 5. AccGroupProp and AccSecondarySessionProp use
    /// the same -1 for their Session member.
    /// </summary>
    public enum AccBuddyListProp
    {
        
        AccBuddyListProp_Session = -1,
        
        AccBuddyListProp_MaxGroupCount = 0,
        
        AccBuddyListProp_MaxBuddyCount = 1,
        
        AccBuddyListProp_MaxGroupNameLength = 2,
        
        AccBuddyListProp_MaxBuddyNameLength = 3,
        
        AccBuddyListProp_MaxBuddyCountPerGroup = 4,
        
        AccBuddyListProp_Ready = 5,
    }
    
    public enum AccGroupProp
    {
        
        AccGroupProp_Session = -1,
        
        AccGroupProp_Name = 0,
        
        AccGroupProp_OnlineCount = 1,
        
        AccGroupProp_Collapsed = 2,
        
        AccGroupProp_Shared = 3,
        
        AccGroupProp_RecentBuddies = 4,
        
        AccGroupProp_Smart = 5,
        
        AccGroupProp_ReadOnly = 6,
        
        AccGroupProp_SynchronizedStorageType = 7,
        
        AccGroupProp_SynchronizedStorageName = 8,
        
        AccGroupProp_Offline = 9,
    }
    
    public enum AccParticipantProp
    {
        
        AccParticipantProp_State = 0,
        
        AccParticipantProp_Owner = 1,
    }
    
    /// <summary>
    /// The values 0, 500 and 600 equal the Offline, Online and Paused values of
    /// AccSecondarySessionState. The two are still distinct types, so moving a value between them
    /// needs an explicit cast.
    /// </summary>
    public enum AccParticipantState
    {
        
        AccParticipantState_Offline = 0,
        
        AccParticipantState_Online = 500,
        
        AccParticipantState_Paused = 600,
    }
    
    /// <summary>
    /// Ask is 0, so an unassigned field of this type reads as Ask.
    /// </summary>
    public enum AccPermissions
    {
        
        AccPermissions_Ask = 0,
        
        AccPermissions_RejectAll = 1,
        
        AccPermissions_AcceptAll = 2,
    }
    
    /// <summary>
    /// Numbering starts at 1, so the default value 0 names no service.
    /// </summary>
    public enum AccSecondarySessionServiceId
    {
        
        AccSecondarySessionServiceId_Im = 1,
        
        AccSecondarySessionServiceId_AudioVideo = 2,
        
        AccSecondarySessionServiceId_FileXfer = 3,
        
        AccSecondarySessionServiceId_FileSharing = 4,
        
        AccSecondarySessionServiceId_ShareBuddies = 5,
        
        AccSecondarySessionServiceId_Custom = 6,
    }
    
    /// <summary>
    /// The shared ids run 0 to 13, with Session at -1 and Max at 999. State and SessionState are
    /// both 1.
    /// </summary>
    public enum AccSecondarySessionProp
    {
        
        AccSecondarySessionProp_Session = -1,
        
        AccSecondarySessionProp_ServiceId = 0,
        
        AccSecondarySessionProp_State = 1,
        
        /// <summary>
        /// Same value as AccSecondarySessionProp_State, so either name gives the same id, and a
        /// switch can list only one of them.
        /// </summary>
        AccSecondarySessionProp_SessionState = 1,
        
        AccSecondarySessionProp_Invitation = 2,
        
        AccSecondarySessionProp_Secure = 3,
        
        AccSecondarySessionProp_RemoteUserName = 4,
        
        AccSecondarySessionProp_Participants = 5,
        
        AccSecondarySessionProp_MaxParticipantCount = 6,
        
        AccSecondarySessionProp_Invitees = 7,
        
        AccSecondarySessionProp_Name = 8,
        
        AccSecondarySessionProp_CreationTime = 9,
        
        AccSecondarySessionProp_OnlineTime = 10,
        
        AccSecondarySessionProp_RemainingTime = 11,
        
        AccSecondarySessionProp_Id = 12,
        
        AccSecondarySessionProp_LinkedSessions = 13,
        
        /// <summary>
        /// 999 sits above the shared ids 0 to 13 and below the 1000-based ids of the
        /// session-specific property enums.
        /// </summary>
        AccSecondarySessionProp_Max = 999,
    }
    
    /// <summary>
    /// The values are spaced 0, 50, 75, 100, 500 and 600, so numeric order follows declaration
    /// order, and a &lt; or &gt; comparison between these members follows that order.
    /// </summary>
    public enum AccSecondarySessionState
    {
        
        AccSecondarySessionState_Offline = 0,
        
        AccSecondarySessionState_ReceivedProposal = 50,
        
        AccSecondarySessionState_SentProposal = 75,
        
        AccSecondarySessionState_Connecting = 100,
        
        AccSecondarySessionState_Online = 500,
        
        AccSecondarySessionState_Paused = 600,
        
        /// <summary>
        /// Short aliases used by the plug-in. ASS_UNKNOWN (-1) is no real state; it marks "no
        /// state pending".
        /// </summary>
        ASS_UNKNOWN = -1,
        
        /// <summary>
        /// The short names take their values from the long names, so ASS_OFFLINE ==
        /// AccSecondarySessionState_Offline is true, and ToString on 0 may return either name. No
        /// short alias exists for 50, 75 or 600.
        /// </summary>
        ASS_OFFLINE = AccSecondarySessionState_Offline,
        
        ASS_CONNECTING = AccSecondarySessionState_Connecting,
        
        ASS_ONLINE = AccSecondarySessionState_Online,
    }
    
    /// <summary>
    /// The ids run without gaps from 0 to 11.
    /// </summary>
    public enum AccCallAlertProp
    {
        
        AccCallAlertProp_Identifier = 0,
        
        AccCallAlertProp_Timestamp = 1,
        
        AccCallAlertProp_PackageUrl = 2,
        
        AccCallAlertProp_PackageRoot = 3,
        
        AccCallAlertProp_PackageMD5 = 4,
        
        AccCallAlertProp_Height = 5,
        
        AccCallAlertProp_Width = 6,
        
        AccCallAlertProp_NotificationType = 7,
        
        AccCallAlertProp_FormattedOriginator = 8,
        
        AccCallAlertProp_CorrelatedSource = 9,
        
        AccCallAlertProp_Blob = 10,
        
        AccCallAlertProp_BlobStream = 11,
    }
    
    /// <summary>
    /// The values are 0, 2 and 4, and PrivateAutomatic at 0 is the default of an unassigned field.
    /// </summary>
    public enum AccImExchange
    {
        
        AccImExchange_PrivateAutomatic = 0,
        
        AccImExchange_PrivateSecure = 2,
        
        AccImExchange_PrivateNonSecure = 4,
    }
    
    public enum AccImInputState
    {
        
        AccImInputState_None = 0,
        
        AccImInputState_NotEmpty = 1,
        
        AccImInputState_Typing = 2,
        
        AccImInputState_Recording = 3,
    }
    
    /// <summary>
    /// The ids fall into two ranges: 0 to 15 without gaps, and 10000 upward.
    /// </summary>
    public enum AccImProp
    {
        
        AccImProp_MimeType = 0,
        
        AccImProp_Flags = 1,
        
        AccImProp_Timestamp = 2,
        
        AccImProp_Verified = 3,
        
        AccImProp_Segments = 4,
        
        AccImProp_SegmentCharsRemaining = 5,
        
        AccImProp_Cookie = 6,
        
        AccImProp_ContainsImages = 7,
        
        AccImProp_AllowImages = 8,
        
        AccImProp_Subject = 9,
        
        AccImProp_StreamCount = 10,
        
        AccImProp_Disposition = 11,
        
        AccImProp_SerializedText = 12,
        
        AccImProp_Local = 13,
        
        AccImProp_AllowedContentFlags = 14,
        
        AccImProp_ActualContentFlags = 15,
        
        /// <summary>
        /// Each following member equals 10000 plus an AccBartItemType value. BuddyIcon is 10000 +
        /// 1, BigIcon 10000 + 12 and Sound 10000 + ImSound 131. So (AccImProp)(10000 + (int)type)
        /// gives these members for those types. For other types, such as StatusText 2, it gives the
        /// unnamed value 10002.
        /// </summary>
        AccImProp_BartBase = 10000,
        
        AccImProp_BuddyIcon = 10001,
        
        AccImProp_SuperIcon = 10005,
        
        AccImProp_SuperIconTrigger = 10007,
        
        AccImProp_BigIcon = 10012,
        
        AccImProp_Wallpaper = 10129,
        
        AccImProp_Sound = 10131,
        
        AccImProp_FlashWallpaper = 10136,
    }
    
    /// <summary>
    /// The bits are 1, 2 and 4; AutoResponse | Store = 3.
    /// </summary>
    public enum AccImFlags
    {
        
        AccImFlags_AutoResponse = 1,
        
        AccImFlags_Store = 2,
        
        AccImFlags_Rtim = 4,
    }
    
    public enum AccImSessionType
    {
        
        AccImSessionType_Im = 0,
        
        AccImSessionType_DirectIm = 1,
        
        AccImSessionType_Chat = 2,
    }
    
    /// <summary>
    /// The ids run 1000 to 1014 without gaps.
    /// </summary>
    public enum AccImSessionProp
    {
        
        AccImSessionProp_SessionType = 1000,
        
        AccImSessionProp_SessionTypeProposed = 1001,
        
        AccImSessionProp_ChatExchange = 1002,
        
        AccImSessionProp_ChatRoomName = 1003,
        
        AccImSessionProp_ChatRoomFullyQualifiedName = 1004,
        
        AccImSessionProp_ChatInstance = 1005,
        
        AccImSessionProp_CanStop = 1006,
        
        AccImSessionProp_OutgoingPersonality = 1007,
        
        AccImSessionProp_MaxImLength = 1008,
        
        AccImSessionProp_MaxVisibleImLength = 1009,
        
        AccImSessionProp_RateState = 1010,
        
        AccImSessionProp_PromoteCentralized = 1011,
        
        AccImSessionProp_LocalWantsRtim = 1012,
        
        AccImSessionProp_RemoteWantsRtim = 1013,
        
        AccImSessionProp_QueuedImCount = 1014,
    }
    
    /// <summary>
    /// All is 3, the same as Image | Video, so (x &amp; All) == All holds only when both bits are
    /// set.
    /// </summary>
    public enum AccImContentFlags
    {
        
        AccImContentFlags_Image = 1,
        
        AccImContentFlags_Video = 2,
        
        AccImContentFlags_All = 3,
    }
    
    /// <summary>
    /// Each member is one bit, with 256 unused. All twelve together give 255 + 512 + 1024 + 2048 +
    /// 4096 = 7935. NoIm | NoChat | NoBuddyList = 7.
    /// </summary>
    public enum AccParentalControlFlags
    {
        
        AccParentalControlFlags_NoIm = 1,
        
        AccParentalControlFlags_NoChat = 2,
        
        AccParentalControlFlags_NoBuddyList = 4,
        
        AccParentalControlFlags_NoAudio = 8,
        
        AccParentalControlFlags_NoVideo = 16,
        
        AccParentalControlFlags_NoDirectIm = 32,
        
        AccParentalControlFlags_NoCustomSound = 64,
        
        AccParentalControlFlags_NoCustomIcon = 128,
        
        AccParentalControlFlags_NoFileXfer = 512,
        
        AccParentalControlFlags_ForceRelay = 1024,
        
        AccParentalControlFlags_NoChatLinks = 2048,
        
        AccParentalControlFlags_NoBuddyFeed = 4096,
    }
    
    /// <summary>
    /// The ids run without gaps from 0 to 12.
    /// </summary>
    public enum AccFileSharingItemProp
    {
        
        AccFileSharingItemProp_IsDirectory = 0,
        
        AccFileSharingItemProp_ListingCount = 1,
        
        AccFileSharingItemProp_LocalPath = 2,
        
        AccFileSharingItemProp_ParentItem = 3,
        
        AccFileSharingItemProp_RemoteName = 4,
        
        AccFileSharingItemProp_RemotePath = 5,
        
        AccFileSharingItemProp_FileBytes = 6,
        
        AccFileSharingItemProp_FileMacCreator = 7,
        
        AccFileSharingItemProp_FileMacFlags = 8,
        
        AccFileSharingItemProp_FileMacType = 9,
        
        AccFileSharingItemProp_FileTimeCreated = 10,
        
        AccFileSharingItemProp_FileTimeModified = 11,
        
        AccFileSharingItemProp_FileSharingSession = 12,
    }
    
    public enum AccFileSharingSessionProp
    {
        
        AccFileSharingSessionProp_CanStop = 1000,
        
        AccFileSharingSessionProp_FileXferSession = 1001,
        
        AccFileSharingSessionProp_TopLevelListingCount = 1002,
        
        AccFileSharingSessionProp_XferringFileSharingItem = 1003,
        
        AccFileSharingSessionProp_AccessControlHook = 1004,
    }
    
    public enum AccFileXferProp
    {
        
        AccFileXferProp_Bytes = 0,
        
        AccFileXferProp_BytesXferred = 1,
        
        AccFileXferProp_LocalPath = 2,
        
        AccFileXferProp_Name = 3,
    }
    
    /// <summary>
    /// The ids run 1000 to 1010, above AccSecondarySessionProp_Max like the other session-specific
    /// property enums.
    /// </summary>
    public enum AccFileXferSessionProp
    {
        
        AccFileXferSessionProp_CurrentFileXfer = 1000,
        
        AccFileXferSessionProp_DownloadDirPath = 1001,
        
        AccFileXferSessionProp_FileSharingSession = 1002,
        
        AccFileXferSessionProp_IsDirectory = 1003,
        
        AccFileXferSessionProp_Name = 1004,
        
        AccFileXferSessionProp_Send = 1005,
        
        AccFileXferSessionProp_Speed = 1006,
        
        AccFileXferSessionProp_TotalBytes = 1007,
        
        AccFileXferSessionProp_TotalBytesXferred = 1008,
        
        AccFileXferSessionProp_TotalNumFiles = 1009,
        
        AccFileXferSessionProp_TotalNumFilesRemaining = 1010,
    }
    
    /// <summary>
    /// Same bit shape as AccAvFlags: ForceSecure 3 contains the bit of ForceNonSecure 2.
    /// </summary>
    public enum AccFileXferFlags
    {
        
        AccFileXferFlags_ForceNonSecure = 2,
        
        AccFileXferFlags_ForceSecure = 3,
    }
    
    /// <summary>
    /// SaveAs is 0, so an unassigned field of this type reads as SaveAs.
    /// </summary>
    public enum AccFileXferSessionCollisionAction
    {
        
        AccFileXferSessionCollisionAction_SaveAs = 0,
        
        AccFileXferSessionCollisionAction_Skip = 1,
        
        AccFileXferSessionCollisionAction_Replace = 2,
        
        AccFileXferSessionCollisionAction_SkipAll = 3,
        
        AccFileXferSessionCollisionAction_ReplaceAll = 4,
    }
    
    public enum AccCustomSessionProp
    {
        
        AccCustomSessionProp_Uuid = 1000,
        
        AccCustomSessionProp_Mode = 1001,
        
        AccCustomSessionProp_InvitationData = 1002,
    }
    
    public enum AccCustomSessionMode
    {
        
        AccCustomSessionMode_OfferAnswer = 0,
        
        AccCustomSessionMode_Streams = 1,
        
        AccCustomSessionMode_Message = 2,
    }
    
    public enum AccAlertType
    {
        
        AccAlertType_Mail = 0,
        
        AccAlertType_Ygp = 1,
        
        AccAlertType_Rendered = 2,
    }
    
    /// <summary>
    /// The ids fall into blocks: 0 to 2, 1000 to 1004, 1100, and 1200 to 1207.
    /// </summary>
    public enum AccAlertProp
    {
        
        AccAlertProp_Uuid = 0,
        
        AccAlertProp_Cookie = 1,
        
        AccAlertProp_Timestamp = 2,
        
        AccAlertProp_GotMail = 1000,
        
        AccAlertProp_NumMails = 1001,
        
        AccAlertProp_NumVoicemails = 1002,
        
        AccAlertProp_Address = 1003,
        
        AccAlertProp_ReadUrl = 1004,
        
        AccAlertProp_GotPics = 1100,
        
        AccAlertProp_Description = 1200,
        
        AccAlertProp_Content = 1201,
        
        AccAlertProp_ImageUrl = 1202,
        
        AccAlertProp_MoreInfoUrl = 1203,
        
        AccAlertProp_Duplicate = 1204,
        
        AccAlertProp_DisplayTime = 1205,
        
        AccAlertProp_Duration = 1206,
        
        AccAlertProp_NotifyPrefs = 1207,
    }
    
    /// <summary>
    /// None is 0, so an unassigned field of this type reads as None.
    /// </summary>
    public enum AccProxyProtocol
    {
        
        AccProxyProtocol_None = 0,
        
        AccProxyProtocol_Socks4 = 1,
        
        AccProxyProtocol_Socks5 = 2,
        
        AccProxyProtocol_Http = 3,
        
        AccProxyProtocol_Https = 4,
    }

}
