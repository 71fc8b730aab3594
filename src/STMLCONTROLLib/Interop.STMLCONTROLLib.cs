namespace STMLCONTROLLib {
    
    
    /// <summary>
    /// enum ShoreTelCallInfo
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelCallInfo {
        
        /// <summary>
        /// These members are single bits that can be ORed together. The enum has no Flags
        /// attribute, so ToString on a combined value prints the number instead of the names.
        /// </summary>
        sciUnknown = 1,
        
        sciRouteSlip = 2,
        
        sciCallNote = 4,
        
        sciCallQueuing = 8,
        
        sciCallPosition = 16,
        
        sciAccCallCode = 32,
        
        sciAccCodeRequest = 64,
        
        sciProperty = 128,
    }
    
    
    /// <summary>
    /// enum ShoreTelCallTypeGroup
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelCallTypeGroup {
        
        /// <summary>
        /// These are plain ordinals, not bits, so combining them with | gives a different member
        /// rather than a set.
        /// </summary>
        sctNull = 0,
        
        sctHuntGroup = 1,
        
        sctHuntGroupConsult = 2,
        
        sctWhisper = 3,
        
        sctWorkGroup = 4,
        
        sctWorkGroupConsult = 5,
    }
    
    
    /// <summary>
    /// enum ShoreTelLineState
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelLineState {
        
        /// <summary>
        /// Sequential ordinals 1 to 6. No member holds zero, so a default-initialized field of this
        /// type is an unnamed value.
        /// </summary>
        slsCreated = 1,
        
        slsRemoved = 2,
        
        slsClosed = 3,
        
        slsOutOfService = 4,
        
        slsInService = 5,
        
        slsCapsChanged = 6,
    }
    
    
    /// <summary>
    /// enum ShoreTelLineStatusCmd
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelLineStatusCmd {
        
        /// <summary>
        /// Plain ordinals. Zero is the null command.
        /// </summary>
        slcNull = 0,
        
        slcGetAdminStatus = 1,
        
        slcReset = 2,
        
        slcOutofService = 3,
        
        slcInService = 4,
        
        slcResetWhenIdle = 5,
        
        slcOutOfServiceWhenIdle = 6,
        
        slcOutOfServiceBusyOut = 7,
    }
    
    
    /// <summary>
    /// enum ShoreTelLineType
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelLineType {
        
        /// <summary>
        /// Zero means no type bit is set. The values from 1 up are single bits that can be ORed
        /// together.
        /// </summary>
        sltNone = 0,
        
        sltUnknown = 1,
        
        sltTrunk = 2,
        
        sltVoiceMail = 4,
        
        sltHuntGroup = 8,
        
        sltAutoAttendant = 16,
        
        sltRoutePoint = 32,
        
        sltWorkGroup = 64,
        
        sltStation = 128,
        
        sltVirtual = 256,
        
        sltAnonymous = 512,
        
        sltAccountCode = 1024,
        
        sltPagingGroup = 2048,
        
        sltNightbell = 4096,
        
        sltConferenceDN = 8192,
        
        /// <summary>
        /// -1 has every bit set, so a bit test against any other member always matches it. Use it
        /// only as a "select all" value, never as a member to test for.
        /// </summary>
        sltAll = -1,
    }
    
    
    /// <summary>
    /// enum ShoreTelMakeCallParamFlag
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelMakeCallParamFlag {
        
        smfNoCallCoverage = 1,
        
        smfNoAdmissionControl = 2,
        
        smfHuntCall = 4,
        
        smfAutoAnswer = 8,
        
        smfIntercom = 16,
        
        smfInt_SetCallerID = 32,
        
        smfExt_SetCallerID = 64,
        
        smfWhisperPage = 128,
        
        smfDontUseMediaProxy = 256,
        
        /// <summary>
        /// 16384 is 0x4000. The bits from 0x200 to 0x2000 are skipped, so a mask built from these
        /// flags may hold unnamed bits in that span.
        /// </summary>
        smfSuppressNameHint = 16384,
    }
    
    
    /// <summary>
    /// enum ShoreTelPartyType
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelPartyType {
        
        /// <summary>
        /// Plain ordinals. Zero is the null party type.
        /// </summary>
        sptNull = 0,
        
        sptStation = 1,
        
        sptTrunk = 2,
        
        sptNetwork = 3,
        
        sptSpecial = 4,
        
        sptVirtual = 5,
        
        sptWorkgroup = 6,
        
        sptRoutePoint = 7,
        
        sptMonitor = 8,
    }
    
    
    /// <summary>
    /// enum ShoreTelPhoneDevState
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelPhoneDevState {
        
        /// <summary>
        /// Zero has no bits, so (state &amp; spsNone) != 0 is never true. Compare with == to detect
        /// the empty state.
        /// </summary>
        spsNone = 0,
        
        spsOther = 1,
        
        spsOnHook = 2,
        
        spsRinging = 4,
        
        spsOffHook = 8,
        
        spsProceeding = 0x10,
        
        spsInternalDialtone = 0x20,
        
        spsExternalDialtone = 0x40,
        
        spsDialing = 0x80,
        
        spsEstablished = 0x100,
        
        spsReorder = 0x200,
        
        spsIntercept = 0x400,
        
        spsBusy = 0x800,
        
        spsRingback = 0x1000,
        
        spsCollectionDisabled = 0x2000,
        
        /// <summary>
        /// Trunk states fill the high bits, from 0x40000 up to the sign bit, and station states
        /// fill the low bits, from 0x1 to 0x2000. The two groups never overlap, so one mask can be
        /// split into its trunk part and its station part. This value is int.MinValue (0x80000000).
        /// </summary>
        spsTrunkOther = -2147483648,
        
        spsTrunkIdle = 1073741824,
        
        spsTrunkRinging = 0x20000000,
        
        spsTrunkAnswering = 0x10000000,
        
        spsTrunkSeizing = 0x8000000,
        
        spsTrunkDialing = 0x4000000,
        
        spsTrunkEstablished = 0x2000000,
        
        spsTrunkReleasing = 0x1000000,
        
        spsTrunkOutOfService = 0x800000,
        
        spsTrunkReorder = 0x400000,
        
        spsTrunkIntercept = 0x200000,
        
        spsTrunkBusy = 0x100000,
        
        spsTrunkRingback = 0x80000,
        
        spsTrunkDialtone = 0x40000,
    }
    
    
    /// <summary>
    /// enum ShoreTelTrunkType
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelTrunkType {
        
        /// <summary>
        /// Plain ordinals from 0 to 7, so they cannot be combined.
        /// </summary>
        sttNull = 0,
        
        sttAnalog_LoopStart = 1,
        
        sttAnalog_DID = 2,
        
        sttDigital_LoopStart = 3,
        
        sttDigital_WinkStart = 4,
        
        sttDigital_PRI = 5,
        
        sttSIP = 6,
        
        sttDigital_BRI = 7,
    }
    
    
    /// <summary>
    /// enum ShoreTelXferFlag
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum ShoreTelXferFlag {
        
        /// <summary>
        /// Zero sets no flag. The other values are single bits that can be ORed together.
        /// </summary>
        sxfNull = 0,
        
        sxfDontUpdateMailBox = 1,
        
        sxfDontTryBackup = 2,
        
        sxfDontLegalizeDest = 4,
        
        sxfImpersonateUserGroup = 8,
        
        sxfNoCallCoverage = 16,
    }
    
    
    /// <summary>
    /// enum TAPICallInfoState
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPICallInfoState {
        
        /// <summary>
        /// Every member is a single bit from 1 to 0x40000000, so several changed fields can be
        /// reported in one value. Bit 31 is never used.
        /// </summary>
        tciOther = 1,
        
        tciDevSpecific = 2,
        
        tciBearerMode = 4,
        
        tciRate = 8,
        
        tciMediaMode = 16,
        
        tciAppSpecific = 32,
        
        tciCallID = 64,
        
        tciRelatedCallID = 128,
        
        tciOrigin = 256,
        
        tciReason = 512,
        
        tciCompletionID = 1024,
        
        tciNumOwnerIncr = 2048,
        
        tciNumOwnerDecr = 4096,
        
        tciNumMonitors = 8192,
        
        tciTrunk = 16384,
        
        tciCallerID = 32768,
        
        tciCalledID = 65536,
        
        tciConnectedID = 131072,
        
        tciRedirectionID = 262144,
        
        tciRedirectingID = 524288,
        
        tciDisplay = 1048576,
        
        tciUserUserInfo = 2097152,
        
        tciHighLevelComp = 4194304,
        
        tciLowLevelComp = 8388608,
        
        tciChargingInfo = 16777216,
        
        tciTerminal = 33554432,
        
        tciDialParams = 67108864,
        
        tciMonitorModes = 134217728,
        
        tciTreatment = 268435456,
        
        tciCallQOS = 536870912,
        
        tciCallData = 1073741824,
    }
    
    
    /// <summary>
    /// enum TAPICallReason
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPICallReason {
        
        /// <summary>
        /// Zero means no reason bit. The rest are single bits up to 0x8000.
        /// </summary>
        tcrNone = 0,
        
        tcrDirect = 1,
        
        tcrFwdBusy = 2,
        
        tcrFwdNoAnswer = 4,
        
        tcrFwdUncond = 8,
        
        tcrPickup = 0x10,
        
        tcrUnpark = 0x20,
        
        tcrRedirect = 0x40,
        
        tcrCallCompletion = 0x80,
        
        tcrTransfer = 0x100,
        
        tcrReminder = 0x200,
        
        tcrUnknown = 0x400,
        
        tcrUnavail = 0x800,
        
        tcrIntrude = 0x1000,
        
        tcrParked = 0x2000,
        
        tcrCampedOn = 0x4000,
        
        tcrRouteRequest = 0x8000,
    }
    
    
    /// <summary>
    /// enum TAPICallState
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPICallState {
        
        /// <summary>
        /// No member holds zero. The basic states are single bits from 0x1 to 0x8000, and the
        /// qualified states further down add high bits on top of them.
        /// </summary>
        tcsIdle = 1,
        
        tcsOffering = 2,
        
        tcsAccepted = 4,
        
        tcsDialtone = 8,
        
        tcsDialing = 0x10,
        
        tcsRingback = 0x20,
        
        tcsBusy = 0x40,
        
        tcsSpecialInfo = 0x80,
        
        tcsConnected = 0x100,
        
        tcsProceeding = 0x200,
        
        tcsOnhold = 0x400,
        
        tcsConferenced = 0x800,
        
        tcsOnholdPendConf = 0x1000,
        
        tcsOnholdPendTransf = 0x2000,
        
        tcsDisconnected = 0x4000,
        
        tcsUnknown = 0x8000,
        
        /// <summary>
        /// Signed values here are bit masks, not ordinals. This one is 0x80000100, the sign bit
        /// ORed with tcsConnected (0x100). A test such as (state &amp; tcsConnected) != 0 is
        /// therefore also true for it, so compare the whole value when the exact state matters.
        /// </summary>
        tcsConnectedCallTreatment = -2147483392,
        
        /// <summary>
        /// 0x40000100 is bit 30 plus tcsConnected. A mask test for tcsConnected also matches this
        /// value.
        /// </summary>
        tcsConnectedFarEndAnswered = 1073742080,
        
        /// <summary>
        /// 0x20000100 is bit 29 plus tcsConnected, so it also carries the 0x100 bit.
        /// </summary>
        tcsConnectedMediaRecvOnly = 536871168,
        
        /// <summary>
        /// 0x10000100 is bit 28 plus tcsConnected.
        /// </summary>
        tcsConnectedWhisperPage = 268435712,
        
        /// <summary>
        /// 0x08000100 is bit 27 plus tcsConnected.
        /// </summary>
        tcsConnectedFarendDialtone = 134217984,
        
        /// <summary>
        /// 0x80000400 is the sign bit plus tcsOnhold (0x400), not a Connected variant. A mask test
        /// for tcsOnhold matches this value too.
        /// </summary>
        tcsHoldSilentMon = -2147482624,
        
        /// <summary>
        /// 0x04000100 is bit 26 plus tcsConnected. Bits 26 to 31 are the extra qualifiers above the
        /// plain 0x1 to 0x8000 states.
        /// </summary>
        tcsConnectedNearEndAnswered = 67109120,
        
        STMLCS_CONNECTED = tcsConnected,
        
        STMLCS_DISCONNECTED = tcsDisconnected,
    }
    
    
    /// <summary>
    /// enum TAPICallTreatment
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPICallTreatment {
        
        /// <summary>
        /// Plain ordinals from 1 to 3, not bits.
        /// </summary>
        tctSilence = 1,
        
        tctRingback = 2,
        
        tctBusy = 3,
    }
    
    
    /// <summary>
    /// enum TAPIConnectedMode
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPIConnectedMode {
        
        /// <summary>
        /// Single bits from 1 to 16, so they can be ORed together.
        /// </summary>
        tcmActive = 1,
        
        tcmInactive = 2,
        
        tcmActiveHeld = 4,
        
        tcmInactiveHeld = 8,
        
        tcmConfirmed = 16,
    }
    
    
    /// <summary>
    /// enum TAPIDisconnectMode
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPIDisconnectMode {
        
        /// <summary>
        /// Single bits. No member is defined for zero.
        /// </summary>
        tdmNormal = 1,
        
        tdmUnknown = 2,
        
        tdmReject = 4,
        
        tdmPickup = 8,
        
        tdmForwarded = 16,
        
        tdmBusy = 32,
        
        tdmNoAnswer = 64,
        
        tdmBadAddress = 128,
        
        tdmUnreachable = 256,
        
        tdmCongestion = 512,
        
        tdmIncompatiable = 1024,
        
        tdmUnavail = 2048,
        
        tdmNoDialtone = 4096,
        
        tdmNumberChanged = 8192,
        
        tdmOutOfOrder = 16384,
        
        tdmTempFailure = 32768,
        
        tdmQOSUnavail = 65536,
        
        tdmBlocked = 131072,
        
        tdmDoNotDisturb = 262144,
        
        tdmCanceled = 524288,
        
        tdmMeetMeConsult = 16777216,
        
        tdmTransfer = 33554432,
        
        tdmPark = 67108864,
        
        tdmParkReturn = 134217728,
        
        tdmHangup = 536870912,
        
        tdmRedirect = 1073741824,
        
        /// <summary>
        /// int.MinValue (0x80000000) is the top bit of this mask. No member is defined for 0x100000
        /// through 0x800000 or for 0x10000000.
        /// </summary>
        tdmUnpark = -2147483648,
    }
    
    
    /// <summary>
    /// enum TAPIError
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPIError {
        
        /// <summary>
        /// Zero is the only success code. Every failure is negative: the standard codes start at
        /// 0x80000001 and rise by one, and the errST codes start at 0xC0000001.
        /// </summary>
        errSuccess = 0,
        
        STMLERR_OK = errSuccess,
        
        /// <summary>
        /// No member holds 0x80000004 or 0x80000031. A returned value in a gap casts to an unnamed
        /// enum value, and its ToString gives the number.
        /// </summary>
        errAllocated = -2147483647,
        
        errBadDeviceID = -2147483646,
        
        errBearerModeUnavail = -2147483645,
        
        errCallUnavail = -2147483643,
        
        errCompletionOverrun = -2147483642,
        
        errConferenceFull = -2147483641,
        
        errDialBilling = -2147483640,
        
        errDialDialtone = -2147483639,
        
        errDialPrompt = -2147483638,
        
        errDialQuiet = -2147483637,
        
        errIncompatibleAPIVersion = -2147483636,
        
        errIncompatibleExtVersion = -2147483635,
        
        errIniFileCorrupt = -2147483634,
        
        errInUse = -2147483633,
        
        errInvalAddress = -2147483632,
        
        errInvalAddressID = -2147483631,
        
        errInvalAddressMode = -2147483630,
        
        errInvalAddressState = -2147483629,
        
        errInvalAppHandle = -2147483628,
        
        errInvalAppName = -2147483627,
        
        errInvalBearerMode = -2147483626,
        
        errInvalCallComplMode = -2147483625,
        
        errInvalCallHandle = -2147483624,
        
        errInvalCallParams = -2147483623,
        
        errInvalCallPrivilege = -2147483622,
        
        errInvalCallSelect = -2147483621,
        
        errInvalCallState = -2147483620,
        
        errInvalCallStateList = -2147483619,
        
        errInvalCard = -2147483618,
        
        errInvalCompletionID = -2147483617,
        
        errInvalConfCallHandle = -2147483616,
        
        errInvalConsultCallHandle = -2147483615,
        
        errInvalCountryCode = -2147483614,
        
        errInvalDeviceClass = -2147483613,
        
        errInvalDeviceHandle = -2147483612,
        
        errInvalDialParams = -2147483611,
        
        errInvalDigitList = -2147483610,
        
        errInvalDigitMode = -2147483609,
        
        errInvalDigits = -2147483608,
        
        errInvalExtVersion = -2147483607,
        
        errInvalGroupID = -2147483606,
        
        errInvalLineHandle = -2147483605,
        
        errInvalLineState = -2147483604,
        
        errInvalLocation = -2147483603,
        
        errInvalMediaList = -2147483602,
        
        errInvalMediaMode = -2147483601,
        
        errInvalMessageID = -2147483600,
        
        errInvalParam = -2147483598,
        
        errInvalParkID = -2147483597,
        
        errInvalParkMode = -2147483596,
        
        errInvalPointer = -2147483595,
        
        errInvalPrivSelect = -2147483594,
        
        errInvalRate = -2147483593,
        
        errInvalRequestMode = -2147483592,
        
        errInvalTerminalID = -2147483591,
        
        errInvalTerminalMode = -2147483590,
        
        errInvalTimeOut = -2147483589,
        
        errInvalTone = -2147483588,
        
        errInvalToneList = -2147483587,
        
        errInvalToneMode = -2147483586,
        
        errInvalTransferMode = -2147483585,
        
        errLineMapperFailed = -2147483584,
        
        errNoConference = -2147483583,
        
        errNoDevice = -2147483582,
        
        errNoDriver = -2147483581,
        
        errNoMem = -2147483580,
        
        errNoRequest = -2147483579,
        
        errNotOwner = -2147483578,
        
        errNotRegistered = -2147483577,
        
        errOperationFailed = -2147483576,
        
        errOperationUnavail = -2147483575,
        
        errRateUnavail = -2147483574,
        
        errResourceUnavail = -2147483573,
        
        errRequestOverrun = -2147483572,
        
        errStructureTooSmall = -2147483571,
        
        errTargetNotFound = -2147483570,
        
        errTargetSelf = -2147483569,
        
        errUninitialized = -2147483568,
        
        errUserUserInfoTooBig = -2147483567,
        
        errReinit = -2147483566,
        
        errAddressBlocked = -2147483565,
        
        errBillingRejected = -2147483564,
        
        errInvalFeature = -2147483563,
        
        errNoMultipleInstance = -2147483562,
        
        errInvalAgentID = -2147483561,
        
        errInvalAgentGroup = -2147483560,
        
        errInvalPassword = -2147483559,
        
        errInvalAgentState = -2147483558,
        
        errInvalAgentActivity = -2147483557,
        
        errDialVoiceDetect = -2147483556,
        
        /// <summary>
        /// -1073741823 is 0xC0000001, the start of the second error range, separate from the
        /// 0x80000000-based range above.
        /// </summary>
        errSTInvalPhoneState = -1073741823,
        
        errSTOperationUnavail = -1073741822,
        
        errSTInvalCallStatePending = -1073741821,
        
        errSTInvalidTupleArray = -1073741820,
        
        errSTInvalidTuple = -1073741819,
        
        errSTNoConferenceVM = -1073741818,
        
        errSTRequestTimeout = -1073741817,
        
        errSTPSTNError = -1073741816,
        
        errSTInsufficientMakeMePorts = -1073741815,
        
        errSTInsufficientMakeMeCost = -1073741814,
        
        errSTNoMakeMeConfDN = -1073741813,
        
        errSTCantConfBAA = -1073741812,
        
        errSTCantMonitorConfCall = -1073741811,
        
        errSTCantBargeIntoConfCall = -1073741810,
    }
    
    
    /// <summary>
    /// enum TAPIGenerateTerm
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPIGenerateTerm {
        
        /// <summary>
        /// Plain ordinals, and no member is defined for zero.
        /// </summary>
        tgtDone = 1,
        
        tgtCancel = 2,
    }
    
    
    /// <summary>
    /// enum TAPIPhoneHookSwitchDev
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPIPhoneHookSwitchDev {
        
        /// <summary>
        /// Single bits, so several devices can be named in one value.
        /// </summary>
        tpdHandset = 1,
        
        tpdSpeaker = 2,
        
        tpdHeadset = 4,
    }
    
    
    /// <summary>
    /// enum TAPIPhoneHookSwitchMode
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPIPhoneHookSwitchMode {
        
        /// <summary>
        /// Zero means no bit is set. No member holds 2.
        /// </summary>
        tpmNone = 0,
        
        tpmOnHook = 1,
        
        tpmSpeaker = 4,
        
        tpmMicSpeaker = 8,
    }
    
    
    /// <summary>
    /// enum TAPISpecialInfo
    /// </summary>
    /// <remarks>
    ///The values of enumerants in an enumeration constitute a single value space. 
    ///The range of an enumeration is referred to as the underlying type of the enumeration. 
    ///The default is int.
    /// </remarks>
    public enum TAPISpecialInfo {
        
        /// <summary>
        /// Single bits from 1 to 16.
        /// </summary>
        tsiNoCircuit = 1,
        
        tsiCustIrreg = 2,
        
        tsiReorder = 4,
        
        tsiUnknown = 8,
        
        tsiUnavail = 16,
    }
    
    /// <summary>
    /// _ICtlEvents Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)4096)]
    [System.Runtime.InteropServices.Guid("33D230DA-DEC7-4D15-BC7F-E7B1099E6FA4")]
    [System.Runtime.InteropServices.InterfaceType((short)2)]
    public interface _ICtlEvents {
        
        /// <summary>
        /// The DispId must stay 1, matching the dispatch ID the component fires. InterfaceType 2
        /// makes this an IDispatch-only source interface, so calls arrive by dispatch ID and not by
        /// method order. The event carries no data, so the handler has to fetch the new event from
        /// the component itself.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.
        MethodImplAttribute (System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
        System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EventReady() ;
        
    }
    
    /// <summary>
    /// _ICtlEvents_EventReadyEventHandler delegate
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ICtlEvents_EventReadyEventHandler();
}
