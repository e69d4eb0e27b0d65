/*
 * Declares plain data shared by other code: small structs of one-byte sensor readings and many
 * enums that name integer codes, with no methods or shared state. In most enums the first members
 * carry the original numbers, extra names with explicit numbers follow, and aliases at the end
 * reuse an existing number, so one value can have several names. Sibling enums often use one name
 * at different numbers: FuseFault is 0 in eControlPanelEBL512LoopFaultType and 4 in
 * eEBL512LoopFaultType, so a direct cast keeps the number but not the meaning.
 * TechnicalWarningControls, eEMEXFaultType and eOutputTypeFlags are bit flags combined with
 * bitwise OR.
 */
namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// Ten one-byte fields: six for the smoke channel and four for the heat channel. As a struct it
    /// is copied on assignment, and a new or default instance has every field at 0. No field can
    /// carry a value above 255.
    /// </summary>
    public struct MultiDetector4300SensorValueRecord
    {
        public byte _MomentaryValueSmoke;
        public byte _WeeklyAverageSmoke;
        public byte _PerformanceFactorSmoke;
        public byte _MinValueSmoke;
        public byte _MaxValueSmoke;
        /// <summary>
        /// The smoke and heat channels each keep their own algorithm byte here.
        /// MultiDetector4400SensorValueRecord instead has a single _CurrentAlgorithm and no heat
        /// algorithm field.
        /// </summary>
        public byte _CurrentAlgorithmSmoke;
        public byte _MomentaryValueHeat;
        public byte _MinValueHeat;
        public byte _MaxValueHeat;
        public byte _CurrentAlgorithmHeat;
    }

    /// <summary>
    /// Nine bytes: the same smoke fields as the 4300 record, one shared algorithm byte and three
    /// heat readings. Copying field by field between the two multi-detector records has to drop or
    /// fill one algorithm value.
    /// </summary>
    public struct MultiDetector4400SensorValueRecord
    {
        public byte _MomentaryValueSmoke;
        public byte _WeeklyAverageSmoke;
        public byte _PerformanceFactorSmoke;
        public byte _MinValueSmoke;
        public byte _MaxValueSmoke;
        public byte _CurrentAlgorithm;
        public byte _MomentaryValueHeat;
        public byte _MinValueHeat;
        public byte _MaxValueHeat;
    }

	/// <summary>
	/// Network5090 and Network5040 take the implicit values 0 and 1, so default(NetworkType) is
	/// Network5090. The explicit members continue from 2 to 11 without gaps.
	/// </summary>
	public enum NetworkType
	{
		Network5090,
		Network5040,
		// Further names the callers use.
		FSC5040 = 2,
		/// <summary>
		/// NW5040 (3), FSC5040 (2), Network5040 (1) and Version5040 (9) are four separate values,
		/// not aliases, so a test against one does not match the others.
		/// </summary>
		NW5040 = 3,
		Network = 4,
		NetworkOf32Units = 5,
		None = 6,
		/// <summary>
		/// RING (7) and Ring (8) differ only in letter case yet hold different numbers, so a lookup
		/// by name has to be case-sensitive to keep them apart.
		/// </summary>
		RING = 7,
		Ring = 8,
		Version5040 = 9,
		Yes = 10,
		_5040_1 = 11,
	}

    /// <summary>
    /// Six bytes covering one smoke channel. SmokeDetector4401SensorValueRecord has the same fields
    /// in the same order, but the two are distinct types, so one cannot be assigned to the other
    /// without copying each field.
    /// </summary>
    public struct SmokeDetector4301SensorValueRecord
    {
        public byte _MomentaryValue;
        public byte _WeeklyAverage;
        public byte _PerformanceFactor;
        public byte _MinValue;
        public byte _MaxValue;
        public byte _CurrentAlgorithm;
    }

    public struct SmokeDetector4401SensorValueRecord
    {
        public byte _MomentaryValue;
        public byte _WeeklyAverage;
        public byte _PerformanceFactor;
        public byte _MinValue;
        public byte _MaxValue;
        public byte _CurrentAlgorithm;
    }

    /// <summary>
    /// Extends the six-byte smoke layout with three installation bytes, giving nine.
    /// SmokeDetector5401iSensorValueRecord has the identical layout, so values copied field by
    /// field keep their positions.
    /// </summary>
    public struct SmokeDetector4401iSensorValueRecord
    {
        public byte _MomentaryValue;
        public byte _WeeklyAverage;
        public byte _PerformanceFactor;
        public byte _MinValue;
        public byte _MaxValue;
        public byte _CurrentAlgorithm;
        /// <summary>
        /// Year, month and day are one byte each, so the year holds only 0 to 255 and cannot carry
        /// a full four-digit year. A default instance reads 0 for all three, which is not a valid
        /// month or day.
        /// </summary>
        public byte _InstallYear;
        public byte _InstallMonth;
        public byte _InstallDate;
    }

    public struct SmokeDetector5401iSensorValueRecord
    {
        public byte _MomentaryValue;
        public byte _WeeklyAverage;
        public byte _PerformanceFactor;
        public byte _MinValue;
        public byte _MaxValue;
        public byte _CurrentAlgorithm;
        public byte _InstallYear;
        public byte _InstallMonth;
        public byte _InstallDate;
    }

    /// <summary>
    /// Values are bit flags and may be combined; the Editor attribute names the editor type by
    /// string, so it is resolved only when a designer looks it up.
    /// </summary>
    [System.Flags]
    [global::System.ComponentModel.Editor("FlagEnumUIEditor", "UITypeEditor")]
    public enum TechnicalWarningControls
    {
        /// <summary>
        /// Despite its name, None is bit 0x01, not zero, so a value of 0 means no option is set and
        /// testing HasFlag(None) is true only when that bit is set.
        /// </summary>
        None = 0x000001,
        /// <summary>
        /// Single options are ORed together: DisplayOnScreen | Latched | Buzzer is 0x02 + 0x04 +
        /// 0x08 = 0x0E, and adding UseTechnicalWarningForFault gives 0x1E.
        /// </summary>
        DisplayOnScreen = 0x000002,
        Latched = 0x00004,
        Buzzer = 0x00008,
        UseTechnicalWarningForFault = 0x00010,
        /// <summary>
        /// The two combined choices sit at 0x10000 and 0x20000, far above the single options, so
        /// they never collide with bits 0x01 to 0x10.
        /// </summary>
        AllButUseTehcnialWarningForFault = 0x10000,
        /// <summary>
        /// All is its own bit, not the union of the single options, so a value holding only All
        /// (0x20000) gives false for HasFlag(Buzzer). Code that wants All to imply each option has
        /// to test All and AllButUseTehcnialWarningForFault separately.
        /// </summary>
        All = 0x020000
    }    

	/// <summary>
	/// Plain sequential values, not flags: Open is 0 and so is the default, LowPower is 1 and
	/// HighPower is 2. ORing LowPower and HighPower gives 3, which has no name.
	/// </summary>
	public enum VolumeCoverage
	{
		Open	  = 0x00,
		LowPower  = 0x01,
		HighPower = 0x02
	}	

	/// <summary>
	/// Same fault names as eDUFaultType but numbered in a different order (FBP first here, AAU
	/// first there), so values cannot be cast directly between the two enums.
	/// </summary>
	public enum e1587DUFaultType
	{
		/// <summary>
		/// Each unit has a block of three consecutive faults: FBP 0 to 2, AAU 3 to 5, EPU 6 to 8.
		/// For example, casting FBPFault (0) to eDUFaultType gives AAUFault, and AAUFault (3)
		/// becomes eDUFaultType.FBPFault. Only the EPU block, 6 to 8, lines up in both enums.
		/// </summary>
		FBPFault					= 0,
		FBPCommFault				= 1,
		FBPSSDFault					= 2,
		AAUFault					= 3,
		AAUCommFault				= 4,
		AAUSSDFault					= 5,
		EPUFault					= 6,
		EPUCommFault				= 7,
		EPUSSDFault					= 8,
		// Further names the callers use.
		AAUCommLoss = 9,
		/// <summary>
		/// The names from 9 to 20 have no counterpart at the same number in eDUFaultType. There, 9
		/// to 11 are the GCP faults and 12 to 89 have no name, so casting AAUCommLoss (9) yields
		/// GCPFault.
		/// </summary>
		AAUShortCut = 10,
		DUCommFault = 11,
		DUFault = 12,
		DUSSDFault = 13,
		EPUCommLoss = 14,
		EPUShortCut = 15,
		FBPCommLoss = 16,
		FBPShortCut = 17,
		PDUCommFault = 18,
		PDUFault = 19,
		PDUSSDFault = 20,
	}

    /// <summary>
    /// AAFC and LAAU4445 take the implicit values 0 and 1, and the explicit members continue from 2
    /// to 19 without gaps. AAFC, AAFC4466 (3) and StandardAAFC (18) are three different values, and
    /// default(eAAFCType) is AAFC.
    /// </summary>
    public enum eAAFCType
    {
        AAFC,
        LAAU4445,
        // Further names the callers use.
        A93020X0002 = 2,
        AAFC4466 = 3,
        Alarm = 4,
        CGCW4105Slave_600 = 5,
        Classic = 6,
        Conventional = 7,
        Hardwired = 8,
        IOUnit = 9,
        LAAU = 10,
        LightningStrobe = 11,
        Normal = 12,
        OPT3361 = 13,
        Ordinary = 14,
        PercentageOfRemainingZones = 15,
        Regular = 16,
        Relay = 17,
        StandardAAFC = 18,
        WITHOUT_PHONE = 19,
    }

    /// <summary>
    /// All, Single and SingleAutoDisable take 0, 1 and 2 implicitly. The explicit members run 3 to
    /// 13, and the upper-case aliases at the end reuse 0 to 2.
    /// </summary>
    public enum eAlarmResetMethod
    {
        All,
        Single,
        SingleAutoDisable,
        // Further names the callers use.
        Multiple = 3,
        Reset1Of4Physical = 4,
        Reset1Of4Virtual = 5,
        Reset2Of4Physical = 6,
        /// <summary>
        /// ResetAll (7) and ResetAllAlarms (8) are not aliases of All (0), and ResetSingle (11) is
        /// not an alias of Single (1), so a switch case for All does not catch ResetAll.
        /// </summary>
        ResetAll = 7,
        ResetAllAlarms = 8,
        ResetAtAlarmZone = 9,
        ResetOnlyFaults = 10,
        ResetSingle = 11,
        ResetSingleAutoDisable = 12,
        SingleEncapsulated = 13,
        // Other names of the members above.
        ALL = All,
        /// <summary>
        /// ALL, SINGLE and SINGLEAUTODISABLE share their values with the mixed-case names, so
        /// Enum.ToString or Enum.GetName on 0, 1 or 2 may return either spelling. Compare values
        /// rather than names.
        /// </summary>
        SINGLE = Single,
        SINGLEAUTODISABLE = SingleAutoDisable,
    }

    public enum eAlarmSource
    {
        /// <summary>
        /// The first eleven members take implicit values: Other 0, MCP 1, Heat 2,
        /// ExinguishingSystem 3, Smoke 4, Multi 5, OtherB 6, then nullalarmsource 7 to remotezone
        /// 10. Inserting a member among them would renumber every later one.
        /// </summary>
        Other,
        MCP,
        Heat,
        ExinguishingSystem,
        Smoke,
        Multi,
        OtherB, // Only TE150-programming.
        // Sources a control expression asks about when it checks whether an alarm affects it.
        nullalarmsource,
        /// <summary>
        /// remote is 8 and zone is 9. remotezone (10) is a value of its own, not remote | zone:
        /// this enum is not a flags type, and 8 | 9 would give 9 anyway.
        /// </summary>
        remote,
        zone,
        remotezone,
        // Further names the callers use.
        ACTIVATED_FROM_MCP = 11,
        Addressable = 12,
        AlarmPoint = 13,
        AlarmSourceLoop = 14,
        All = 15,
        AllInputsInExpansionBoard = 16,
        AutomaticSmokeDetector = 17,
        ConnectedDevice = 18,
        Conventional = 19,
        Default = 20,
        Detector = 21,
        EXTERNAL = 22,
        /// <summary>
        /// ExinguishingSystem (3), EXTINGUISHING (23) and Extinguishing (24) are three distinct
        /// values, as are FIRE (25) and Fire (27), so a check for one does not match the others.
        /// </summary>
        EXTINGUISHING = 23,
        Extinguishing = 24,
        FIRE = 25,
        FREE = 26,
        Fire = 27,
        Flared = 28,
        G4 = 29,
        GBO = 30,
        GENERAL = 31,
        HeatDetector = 32,
        Internal = 33,
        Line = 34,
        LocalInput = 35,
        LoopUnit = 36,
        LoopUnitAD = 37,
        MCPFireAlarm = 38,
        Manual = 39,
        MasterAlarm = 40,
        ModuleInput = 41,
        MultiSensor = 42,
        MulticpurposeTerminal = 43,
        NFI = 44,
        NetworkInput = 45,
        NoSearch = 46,
        Non_Input_14426 = 47,
        Optical = 48,
        OutputSensor = 49,
        Panel = 50,
        PointInRepeater4585 = 51,
        STATIONARY = 52,
        Sensor = 53,
        Techsubzone = 54,
        Unknown = 55,
        Unsupervised = 56,
        Wireless = 57,
        WirelessManualCallPoint = 58,
        eAS_AlarmLoopUnit = 59,
        eAS_FireAlarmBox = 60,
        eAS_SmokeDetectorLoopUnit = 61,
        eAdvancedV2 = 62,
        eDetector = 63,
        eDetectorHeat = 64,
        // Other names of the members above.
        HEAT = Heat,
        MULTI = Multi,
        SMOKE = Smoke,
        /// <summary>
        /// Zone and zone are the same value, 9, unlike RING and Ring in NetworkType. HEAT, MULTI
        /// and SMOKE likewise reuse 2, 5 and 4, whereas HeatDetector (32) and eDetectorHeat (64)
        /// are separate values.
        /// </summary>
        Zone = zone,
        eMCP = MCP,
    }

    public enum eAlarmState
    {
        /// <summary>
        /// States 0 to 13 are numbered without gaps. default(eAlarmState) is Fire, so a field that
        /// was never set reads as Fire, not Normal (42).
        /// </summary>
        Fire                     = 0,
        PreAlarm                 = 1,
        MuchFire                 = 2,
        HighHeat                 = 3,
        WaitingForDependency     = 4,
        WaitingForAcknowledge    = 5,
        WaitingForInvestigation  = 6,
        TestMode                 = 7,
        RealTestMode             = 8,
        Delayed                  = 9,
        Quiet                    = 10,
        Isolated                 = 11,
        QuietTest                = 12,
        AVFAlarm                 = 13,
        // Further names the callers use.
        ALARM_CONFIRM = 14,
        ALARM_NOT_OVERRIDABLE = 15,
        ALARM_QUIT_TEST = 16,
        ALERT = 17,
        ALERT_ACK = 18,
        AVFOutput = 19,
        AVFState = 20,
        Alarm = 21,
        AlarmModeIAL = 22,
        AlarmState3 = 23,
        AlertAnnunciated = 24,
        COINCIDENCE = 25,
        /// <summary>
        /// The explicit names jump here: 26 to 31, 34 to 36, 39 to 41, 44 to 45, 51 to 54 and 63 to
        /// 68 have no name. Casting such an int gives a value for which Enum.IsDefined returns
        /// false and ToString returns the digits.
        /// </summary>
        FireCounter = 32,
        FirstKindNock = 33,
        InterlockingRelease = 37,
        InterlockingStart = 38,
        Normal = 42,
        Operational = 43,
        PreWarnActive = 46,
        PreWarnBeep = 47,
        PreWarnBoth = 48,
        PreWarnCounter = 49,
        PreWarnFire = 50,
        SMOKE_1 = 55,
        SecondKindNock = 56,
        Security = 57,
        Technical = 58,
        TestModInitiating = 59,
        TestModeFireAlarmWithReset = 60,
        TestModeFireAlarmWithoutReset = 61,
        ThirdKindNock = 62,
        WaterFlowActive = 69,
        WaterFlowCounter = 70,
        // Other names of the members above: the states 0-13 the panels send.
        DELAY_ALARM = Delayed,
        /// <summary>
        /// One state can have up to three extra names: DELAY_ALARM, DelayedAlarm and
        /// DelayedFireAlarm all equal Delayed (9). Alarm (21) and Normal (42) are not aliases of
        /// any of these.
        /// </summary>
        DelayedAlarm = Delayed,
        DelayedFireAlarm = Delayed,
        FIRE_1 = Fire,
        FireActive = Fire,
        FireAlarm = Fire,
        HighHeatAlarm = HighHeat,
        HighHeatState = HighHeat,
        ISOLATED_ALARM = Isolated,
        IsolatedAlarm = Isolated,
        IsolatedFireAlarm = Isolated,
        MuchFireAlarm = MuchFire,
        PREFIRE = PreAlarm,
        PreFireAlarm = PreAlarm,
        QUIET_ALARM = Quiet,
        QuietAlarm = Quiet,
        QuietTestAlarm = QuietTest,
        QuietTestModeFireAlarm = QuietTest,
        WaitForAcknowledge = WaitingForAcknowledge,
        WaitForAcknowledgeFireAlarm = WaitingForAcknowledge,
        WaitForDependency = WaitingForDependency,
        WaitForDependencyFireAlarm = WaitingForDependency,
        WaitForInvestigation = WaitingForInvestigation,
        WaitForInvestigationFireAlarm = WaitingForInvestigation,
        AVF_ALARM = AVFAlarm,
    };

    public enum eAspectDetectionType
    {
        /// <summary>
        /// Values run 0 to 6 without gaps, and Or is 0, so it is the default.
        /// </summary>
        Or                  = 0,
        And                 = 1,
        Nitro               = 2,
        Grizzle             = 3,
        AndWithPreWarning   = 4,
        // Further names the callers use.
        CommonDetectionFastAlarms = 5,
        TypeOne = 6,
    }

    /// <summary>
    /// Same names and numbers as eAspectDetectionType, so a cast between the two keeps the meaning
    /// only while both stay aligned.
    /// </summary>
    internal enum eAspectLazeerDetectionType
    {
        /// <summary>
        /// Visible only inside this assembly. It stops at 4, so casting CommonDetectionFastAlarms
        /// (5) or TypeOne (6) from eAspectDetectionType yields an unnamed value.
        /// </summary>
        Or                  = 0, // for Lazeer Detection Type
        And                 = 1, // for Lazeer Detection Type
        Nitro               = 2, // for Lazeer Detection Type
        Grizzle             = 3, // for Lazeer Detection Type
        AndWithPreWarning   = 4, // for Lazeer Detection Type
    }

    public enum eAutoAddressLoopUnitSASBState
    {
        /// <summary>
        /// Unknown is 0 and so the default. OK (4) and Normal (1) are separate values.
        /// </summary>
        Unknown		= 0,
        Normal		= 1,
        Reversed	= 2,
        // Further names the callers use.
        None = 3,
        OK = 4,
    }

    /// <summary>
    /// Subtracting 65536 from an upper-range value recovers its offset: Timeout is 65536 + 4 =
    /// 65540 and DifferentParentLoop is 65541. A check of value &gt;= 65536 tells which range a
    /// result belongs to.
    /// </summary>
    public enum eAutoAddressLoopUnitState
    {
        // Defined values
        Normal									= 0, // Normal unit found at address when it was read in first poll.
        OpenCircuit								= 1,
        ShortCircuit							= 2,
        FinishedOK								= 3,
        CablesMixed								= 4,
        WrongTypeOfUnit							= 5,
        ReplaceFailed							= 6,
        InitDone								= 7,
        UnknownUnit								= 8,
        WriteAddressFailed						= 9, // Returned when Unit didn't respond correctly.
        UnitInWrongAddressSpan					= 10,// Returned when unit has adress which is out of span. (ID >= deviceList Count)
        AddressOutOfRange						= 11,// Returned when unit has adress which is out of range and not out of span. (ID < deviceList Count)
        UnknownUnitUnknownAddress				= 12,
        DoubleAddressed							= 13,
        MultipleIsolatorsInSameSegment			= 14,
	    /// <summary>
	    /// The defined values run without gaps from 0 to 17; a new defined value must stay below
	    /// 65536 to keep clear of the TextIDType range.
	    /// </summary>
	    CurrentLoopFinishedOK					= 15, // This is only used in G3LoopExtensionTool when adding loops when many isolators. (We need to first loop the SI's current value and if input address it has, then we read the downstream side serial number of LS then.)
	    NormalInAlarmState						= 16, // Added for identifying a Housing optical detector at it's address, with alarm state.
	    WrongConnectionASideAndBSide			= 17, // Read data from device from A side to find connecttion between loops.

        // ------------------- TextIDType values ------------------------------
        Missing									= (1 << 16) + 0,
        WrongSequenceNumber						= (1 << 16) + 1,
        IllegalAddress							= (1 << 16) + 2,
        WrongSerialNumber						= (1 << 16) + 3,
        Timeout									= (1 << 16) + 4, // Ingen poll på tråd
        DifferentParentLoop						= (1 << 16) + 5,  // Rapportera om parentLoop är olika!
        // Further names the callers use.
        AddressMismatch = 65542,
        /// <summary>
        /// The further names continue right after DifferentParentLoop, from 65542 to 65557 without
        /// gaps. They therefore fall in the upper range even where they read like outcomes of the
        /// lower one.
        /// </summary>
        AddressZero = 65543,
        CabinetLoopCheckOk = 65544,
        F_EXP_BOARD_ADDRESS_READ_OK = 65545,
        F_LOOP_ADDRESS_READ_OK = 65546,
        FinishedWithWarnings = 65547,
        GeneralError = 65548,
        LocationsIsDifferent = 65549,
        NoCommunication = 65550,
        NoReply = 65551,
        NormalFinish = 65552,
        /// <summary>
        /// OK (65553) is not FinishedOK (3), and WrongConnectASideAndBSide (65556) is not
        /// WrongConnectionASideAndBSide (17). Each pair has two different numbers.
        /// </summary>
        OK = 65553,
        OKInAlarm = 65554,
        Online = 65555,
        WrongConnectASideAndBSide = 65556,
        WrongType = 65557,
    }
	
	public enum eAutoAddressState
	{
		/// <summary>
		/// Values run 0 to 8 without gaps, and ClearLoop is 0, so it is the default state.
		/// </summary>
		ClearLoop			= 0,
		AutoAddress			= 1,
		ReplaceUnit			= 2,
		Done				= 3,
		AddUnit				= 4,
		ExtendLoop			= 5,	
		SimpleCheckLoop		= 6,	
		CheckLoop			= 7,
		// Further names the callers use.
		AdressZero = 8,
	}

    public enum eCableType
    {
        /// <summary>
        /// Copper takes 0 and Fibre takes 1 implicitly, so an unset value reads Copper.
        /// </summary>
        Copper,
        Fibre
    }
    
	// The values below are copied to:
	//	CheckLoopWizardStatus
	//  whenever addded to this, so should these also!
	public enum eCheckLoopReplyStatus
	{
		/// <summary>
		/// OpenCircuit and ShortCircuit match eAutoAddressLoopUnitState at 1 and 2. CablesMixed,
		/// however, is 3 here and 4 there, where 3 is FinishedOK, so a cast between the two enums
		/// changes the meaning from 3 upward.
		/// </summary>
		OK				= 0,
		OpenCircuit		= 1,
		ShortCircuit	= 2,
		CablesMixed		= 3,
		// Further names the callers use.
		NoCheckLoopEndFound = 4,
	}

	public enum eControlPanelEBL512LoopFaultType
	{
        /// <summary>
        /// Three general faults come first, then sixteen open-circuit positions at 3 to 18, sixteen
        /// short-circuit positions at 19 to 34, and the board faults at 35 to 46.
        /// </summary>
        FuseFault               = 0,
        OCFault                 = 1,
        SCFault                 = 2,
        /// <summary>
        /// OC and SC entries name the open or short circuit between two points, CU being the
        /// control unit; the forward run CU_0 to 7_CU is followed by the reverse run 6_CU to 0_CU.
        /// </summary>
        OC_CU_0                 = 3,
        /// <summary>
        /// Forward entries follow OC_n_(n+1) = 4 + n, e.g. OC_2_3 is 6. Reverse entries follow
        /// OC_n_CU = 18 - n, e.g. OC_6_CU is 12, and the same formula gives OC_7_CU = 11, the end
        /// of the forward run.
        /// </summary>
        OC_0_1                  = 4,
        OC_1_2                  = 5,
        OC_2_3                  = 6,
        OC_3_4                  = 7,
        OC_4_5                  = 8,
        OC_5_6                  = 9,
        OC_6_7                  = 10,
        OC_7_CU                 = 11,
        OC_6_CU                 = 12,
        OC_5_CU                 = 13,
        OC_4_CU                 = 14,
        OC_3_CU                 = 15,
        OC_2_CU                 = 16,
        OC_1_CU                 = 17,
        OC_0_CU                 = 18,
        /// <summary>
        /// Each SC entry is its OC counterpart plus 16: SC_CU_0 is 3 + 16 = 19, SC_4_5 is 8 + 16 =
        /// 24 and SC_0_CU is 18 + 16 = 34.
        /// </summary>
        SC_CU_0                 = 19,
        SC_0_1                  = 20,
        SC_1_2                  = 21,
        SC_2_3                  = 22,
        SC_3_4                  = 23,
        SC_4_5                  = 24,
        SC_5_6                  = 25,
        SC_6_7                  = 26,
        SC_7_CU                 = 27,
        SC_6_CU                 = 28,
        SC_5_CU                 = 29,
        SC_4_CU                 = 30,
        SC_3_CU                 = 31,
        SC_2_CU                 = 32,
        SC_1_CU                 = 33,
        SC_0_CU                 = 34,
        /// <summary>
        /// The values after the SC block continue without gaps up to 46; the numbers are what a
        /// panel reports, so members must not be reordered.
        /// </summary>
        ASFProblem0             = 35,
        ASFProblem1             = 36,
        ASFProblem2             = 37,
        ASFProblem3             = 38,
        SCADir                  = 39,
        SCBDir                  = 40,
        LCFault                 = 41,
        HighCurrent             = 42,
        AlarmInputFault         = 43,
        ShortCircuitInternal    = 44,
        MultipleFaults          = 45,
        G3ExpansionBoardInputFault = 46,
        // Further names the callers use.
        cpelDET8HighCurrent = 47,
        cpelDET8LaXOnBoard = 48,
        cpelGXOnBoard = 49,
        cpelNMASTASFProblem0 = 50,
        cpelNMASTASFProblem0CU0X0 = 51,
        cpelNMASTASFProblem1 = 52,
        cpelNMASTASFProblem2 = 53,
        cpelNMASTLCXEventNoInformation = 54,
        cpelNMASTMultipleFaults = 55,
        cpelNMASTShortCircuitDirectionB = 56,
        cpelNMASTShortCixrcuT2DirectionA = 57,
        cpelOCNMASTCUZROC7FX1 = 58,
        cpelOCNMASTCUZROC7FX13 = 59,
        cpelOCNMASTCUZROC7FX2 = 60,
        cpelOCNMASTCUZROC7FX3 = 61,
        cpelOCNMASTCUZROC7FX4 = 62,
        cpelOCNMASTCUZROC7FX5 = 63,
        cpelOCNMASTCUZROC7FX6 = 64,
        cpelOCNMASTCUZROC7FX7 = 65,
        cpelOCNMASTCUZROC7FX8 = 66,
        cpelOCNMASTCUZROC7FXA = 67,
        cpelOCNMASTCUZROC7FXB = 68,
        cpelOCNMASTCUZROC7FXC = 69,
        cpelOCNMASTCUZROC7FXD = 70,
        cpelOCNMASTCUZROC7FXE = 71,
        cpelOCNMASTCUZROC7FXF = 72,
        cpelOCNMASTCUZROCCCX0 = 73,
        cpelOCNMASTFuseRemoved = 74,
        cpelOCNMASTOpenOnBoard = 75,
        cpelOCNMASTShortOnBoard = 76,
        cpelSCNMASTCUZRISCCX0 = 77,
        cpelSCNMASTCUZROC9BX1 = 78,
        cpelSCNMASTCUZROC9BX2 = 79,
        cpelSCNMASTCUZROC9BX3 = 80,
        cpelSCNMASTCUZROC9BX4 = 81,
        cpelSCNMASTCUZROC9BX5 = 82,
        cpelSCNMASTCUZROC9BX6 = 83,
        cpelSCNMASTCUZROC9BX7 = 84,
        cpelSCNMASTCUZROC9BX8 = 85,
        cpelSCNMASTCUZROC9DX13 = 86,
        cpelSCNMASTCUZROC9DXA = 87,
        cpelSCNMASTCUZROC9DXB = 88,
        cpelSCNMASTCUZROC9DXC = 89,
        cpelSCNMASTCUZROC9DXD = 90,
        cpelSCNMASTCUZROC9DXE = 91,
        cpelSCNMASTCUZROC9DXF = 92,
	}

    public enum eControlUnitInputActivationType
    {
        /// <summary>
        /// Values run 0 to 14 without gaps. ActivatedAlarmTransmitterInput (0) and
        /// ActivateAlarmTransmitterInput (13) are separate values despite their close names.
        /// </summary>
        ActivatedAlarmTransmitterInput                  = 0,
        ActivatedExtinguisherInput                      = 1,
        ActivatedVentilationInput                       = 2,
        MainsFaultInput                                 = 3,
        EvacuateInput                                   = 4,
        ActivatedFaultTransmitterInput                  = 5,
        FaultWarningRoutingEquipmentFaultInput          = 6,
        ExtinguishingSystemFaultInput                   = 7,
        KeyCabinetInput                                 = 8,
        AlertAnnunciationFunctionVirtualInput           = 9,
        LowVoltageVirtualInput                          = 10,
        GermanKeyCabinetSupervisionInput                = 11,
        GermanKeyCabinetFeedbackInput                   = 12,
        ActivateAlarmTransmitterInput                   = 13,
        AlarmRoutingEquipmentFaultInput                 = 14
    }

    public enum eControlUnitLanguages
    {
        /// <summary>
        /// Languages run 0 to 24 without gaps, and Swedish is 0, so it is the default. ENGLISH is
        /// an alias of English, so both name 1.
        /// </summary>
        Swedish                 = 0,
        English                 = 1,
        Norwegian               = 2,
        Finish                  = 3,
        Polish                  = 4,
        German                  = 5,
        Czech                   = 6,
        Danish                  = 7,
        Chinese                 = 8,
        Slovakian               = 9,
        Belgium                 = 10,
        Irish                   = 11,
        Holland                 = 12,
        Spanish                 = 13,
        Portuguese              = 14,
        Italian                 = 15,
        Hungarian               = 16,
        Russian                 = 17,
        Australian              = 18,
        Bulgarian               = 19,
        Emiran                  = 20,
        Egyptian                = 21,
        NewZealand              = 22,
        Ukraine                 = 23,
        Turkey                  = 24,
        // Other names of the members above.
        ENGLISH = English,
    }

    public enum eControlUnitType
    {
        /// <summary>
        /// Values 0 to 20 run without gaps. EBL8000 at 0 is the default, so an unset field reads as
        /// EBL8000 rather than Unknown (25).
        /// </summary>
        EBL8000                 = 0,
        EBL128                  = 1,
        EBL512G3                = 2,
        EBLWeb                  = 3,
        EBL512G3Telnetra         = 4,
        Obvavex4100              = 5,
        EBL512G3_5012           = 6,
        EBL512G3Telnetra_5012    = 7,
        EBL512G3_5018           = 8,
        EBLOne                  = 9,
        EBLOneTelnetra           = 10,
        // Further names the callers use.
        CU_HMI4K = 11,
        G3_EBL_ONE_DUAL_PLUS = 12,
        G3_EBL_ONE_SINGLE_PLUS = 13,
        HI_FIRE_4000 = 14,
        HI_FIRE_4100 = 15,
        HI_FIRE_5012 = 16,
        HRC_CXCx_ER = 17,
        HRC_CXCx_S = 18,
        HRC_CX_ER = 19,
        HRC_CX_S = 20,
        /// <summary>
        /// 21 is skipped: MB5040 follows HRC_CX_S (20) at 22. So (eControlUnitType)21 has no name,
        /// and the further names run 22 to 30.
        /// </summary>
        MB5040 = 22,
        MIO_3264 = 23,
        MrifV2_0 = 24,
        Unknown = 25,
        _5010_ = 26,
        _5010_WITH_FIRMWARE_1_27_to_1_91_SELECTED_ALARM_PRESENTATION_CABINET = 27,
        _5012_ = 28,
        _5015_ = 29,
        _5512_ = 30,
    }

    public enum eDETLineType
    {
        /// <summary>
        /// Unused is 0 and the default. The members run 0 to 133 without gaps, and the first five
        /// are the original ones.
        /// </summary>
        Unused                  = 0,
        Conventional            = 1,
        EX                      = 2,
        EOLResistor             = 3,
        AlarmFromCU             = 4,
        // Further names the callers use.
        AI = 5,
        Alarm = 6,
        AlarmCall = 7,
        AlarmPoint = 8,
        AlarmSynchronous = 9,
        AlarmWithResistor = 10,
        CL_2W = 11,
        CL_4W = 12,
        CallPoint = 13,
        Checked = 14,
        CheckedDoubleEOL = 15,
        Class_B = 16,
        Class_N = 17,
        Coax = 18,
        Coax_Hup = 19,
        DB4592ELine = 20,
        DB4592MSLine = 21,
        DETAlarm = 22,
        DETDependentSounder = 23,
        DETEN54C1 = 24,
        DETFault = 25,
        DETIndependentSounder = 26,
        DETNotUsed = 27,
        DETQuietAlarm = 28,
        DETRealProcess = 29,
        DETSupervision = 30,
        /// <summary>
        /// Several pairs differ only in case yet hold different numbers: DISABLED 31 and Disabled
        /// 36, NONE 71 and None 78, NotUsed 85 and notUsed 133. NOT_USED (73), DETNotUsed (27) and
        /// eNone (128) are further separate values.
        /// </summary>
        DISABLED = 31,
        DUAL_INSTALLATION_EDGE_DET = 32,
        DUAL_INSTALLATION_REFLECTIVE_DET = 33,
        Delayed = 34,
        DetectionLine = 35,
        Disabled = 36,
        Disconnected = 37,
        DoorHolding = 38,
        Dual8Pulse = 39,
        ELV = 40,
        EMERGENCY_LINE = 41,
        End = 42,
        ExEOLResistor = 43,
        FanControl = 44,
        FanFault = 45,
        Fault = 46,
        FaultLineNotSupervised = 47,
        FaultLineSupervised = 48,
        Fire = 49,
        HIGH_VOLTAGE = 50,
        Hard_R = 51,
        HouseBell = 52,
        IS_CL_2W = 53,
        IS_CL_4W = 54,
        IdcClassAB6144402 = 55,
        IdcClassAB6144403 = 56,
        IdcClassAB6144404 = 57,
        IdcClassAB6144405 = 58,
        Info = 59,
        Input_Alarm_Line = 60,
        Issued_once = 61,
        LOW_VOLTAGE = 62,
        ListeningSystem = 63,
        Loop = 64,
        ManualCallPoint = 65,
        NACExtinguish = 66,
        NACGas = 67,
        NACSmoke = 68,
        NEUTRAL_LINE = 69,
        NOC = 70,
        NONE = 71,
        NORMAL_DET = 72,
        NOT_USED = 73,
        NoAlarmPoint = 74,
        NoConnection = 75,
        NoLine = 76,
        NonTranspondingAddressable = 77,
        None = 78,
        Normal = 79,
        NormalOpenInput = 80,
        NotConfigured = 81,
        NotInstalled = 82,
        NotPresent = 83,
        NotSupplied = 84,
        NotUsed = 85,
        Off = 86,
        OpenInput = 87,
        PR_Contact = 88,
        RE4588Line = 89,
        Redundant = 90,
        ResetPushbutton = 91,
        ResistorSupervised = 92,
        RetriggerAlarm = 93,
        SILENCING_LINE = 94,
        SUPERVISED = 95,
        ShortInput = 96,
        Supervised = 97,
        Supervisory = 98,
        Switch = 99,
        Technical = 100,
        Testphone = 101,
        TranspondingAddressable = 102,
        TypeA = 103,
        TypeC = 104,
        TypeD = 105,
        UNSUPERVISED = 106,
        Unavailable = 107,
        Unchecked = 108,
        Undefined = 109,
        Unspecified = 110,
        Ventilation = 111,
        ZONE_LINE = 112,
        ZoneLine = 113,
        a = 114,
        b = 115,
        c = 116,
        eAlarm = 117,
        eConfirmation = 118,
        eDETLineConventionalLoop = 119,
        eDETLineType2Wire = 120,
        eDETLineType2WireEOL = 121,
        eDETLineType4Wire = 122,
        eDETLineTypeUnknown = 123,
        eDETLineType_None = 124,
        eFault = 125,
        eGridFire = 126,
        eMultiApplication = 127,
        eNone = 128,
        ePerimeter = 129,
        eSupervisory = 130,
        eSupply = 131,
        notConnected = 132,
        notUsed = 133,
    }

    public enum eDUFaultType
    {
        /// <summary>
        /// The numbers are stored and compared as plain ints, so existing values must keep their
        /// numbers; new members go at the end.
        /// </summary>
        AAUFault                = 0,
        AAUCommFault            = 1,
        AAUSSDFault             = 2,

        /// <summary>
        /// Fault, communication fault and SSD fault for one unit are consecutive, so in the low
        /// range each unit's block starts at unit index × 3: AAU 0, FBP 3, EPU 6, GCP 9.
        /// </summary>
        FBPFault                = 3,
        FBPCommFault            = 4,
        FBPSSDFault             = 5,

        EPUFault                = 6,
        EPUCommFault            = 7,
        EPUSSDFault             = 8,

        GCPFault                = 9,
        GCPCommFault            = 10,
        GCPSSDFault             = 11,

        // Felbeskrivningar som används av 5018
        AAUCommPriFault         = 90,
        /// <summary>
        /// Primary and secondary communication faults come in pairs from 90, in the order AAU, FBP,
        /// EPU, GCP, so AAU is 90/91 and GCP is 96/97. Values 12 to 89 have no name.
        /// </summary>
        AAUCommSecFault         = 91,
        FBPCommPriFault         = 92,
        FBPCommSecFault         = 93,
        EPUCommPriFault         = 94,
        EPUCommSecFault         = 95,
        GCPCommPriFault         = 96,
        GCPCommSecFault         = 97,

        /// <summary>
        /// The supply pairs repeat the same unit order 20 higher: AAUSupplyPriFault 110 is
        /// AAUCommPriFault 90 + 20, and GCPSupplySecFault 117 is 97 + 20. Values 98 to 109 are
        /// unnamed.
        /// </summary>
        AAUSupplyPriFault       = 110, 
        AAUSupplySecFault       = 111, 
        FBPSupplyPriFault       = 112,
        FBPSupplySecFault       = 113, 
        EPUSupplyPriFault       = 114, 
        EPUSupplySecFault       = 115, 
        GCPSupplyPriFault       = 116,
        GCPSupplySecFault       = 117, 
        
        GCPMismatchSSDFault     = 130,   // Added for GCP Panel-Unit-Mismatch Fault.
        // Further names the callers use.
        DUNotOK = 131,
        /// <summary>
        /// GCPMismatchSSDFault sits at 130, after the unnamed 118 to 129. The further names then
        /// run 131 to 157 without gaps.
        /// </summary>
        MainTaskFailure = 132,
        dufeBuildingProtection2Active = 133,
        dufeBuildingProtection2Disconnected = 134,
        dufeBuildingProtection2Failed = 135,
        dufeBuildingProtection2Open = 136,
        dufeBuildingProtection2Replaced = 137,
        dufeBuildingProtection2Shorted = 138,
        dufeBuildingProtectionActive = 139,
        dufeBuildingProtectionDisconnected = 140,
        dufeBuildingProtectionFailed = 141,
        dufeBuildingProtectionOpen = 142,
        dufeBuildingProtectionReplaced = 143,
        dufeBuildingProtectionShorted = 144,
        dufeOK = 145,
        dufeRouterLinkedToBuildProtection = 146,
        dufeRouterLinkedToBuildProtection2 = 147,
        dufeSignalTransmitterLinkedToBuildProtection = 148,
        dufeSignalTransmitterLinkedToBuildProtection2 = 149,
        /// <summary>
        /// eFAULT_AAU_SUP_VOL_PRI (150) and the rest of this group are new values, not aliases of
        /// AAUSupplyPriFault (110) and its siblings, so a test for one does not match the other.
        /// </summary>
        eFAULT_AAU_SUP_VOL_PRI = 150,
        eFAULT_AAU_SUP_VOL_SEC = 151,
        eFAULT_EPU_SUP_VOL_PRI = 152,
        eFAULT_EPU_SUP_VOL_SEC = 153,
        eFAULT_FBP_SUP_VOL_PRI = 154,
        eFAULT_FBP_SUP_VOL_SEC = 155,
        eFAULT_GCP_SUP_VOL_PRI = 156,
        eFAULT_GCP_SUP_VOL_SEC = 157,
        // Other names of the members above.
        AAU = AAUFault,
        /// <summary>
        /// The aliases give low-range and Pri/Sec faults extra spellings, e.g. AAU, eFAULT_AAU and
        /// eFaultTypeAAU all equal AAUFault (0). The supply faults 110 to 117 have no alias here.
        /// </summary>
        AAUComm = AAUCommFault,
        AAUSSD = AAUSSDFault,
        EPU = EPUFault,
        EPUComm = EPUCommFault,
        EPUSSD = EPUSSDFault,
        FBP = FBPFault,
        FBPComm = FBPCommFault,
        FBPSSD = FBPSSDFault,
        eFAULT_AAU = AAUFault,
        eFAULT_AAU_COMM = AAUCommFault,
        eFAULT_AAU_COMM_PRI = AAUCommPriFault,
        eFAULT_AAU_COMM_SEC = AAUCommSecFault,
        eFAULT_AAU_SSD = AAUSSDFault,
        eFAULT_EPU = EPUFault,
        eFAULT_EPU_COMM = EPUCommFault,
        eFAULT_EPU_COMM_PRI = EPUCommPriFault,
        eFAULT_EPU_COMM_SEC = EPUCommSecFault,
        eFAULT_EPU_SSD = EPUSSDFault,
        eFAULT_FBP = FBPFault,
        eFAULT_FBP_COMM = FBPCommFault,
        eFAULT_FBP_COMM_PRI = FBPCommPriFault,
        eFAULT_FBP_COMM_SEC = FBPCommSecFault,
        eFAULT_FBP_SSD = FBPSSDFault,
        eFAULT_GCP = GCPFault,
        eFAULT_GCP_COMM = GCPCommFault,
        eFAULT_GCP_COMM_PRI = GCPCommPriFault,
        eFAULT_GCP_COMM_SEC = GCPCommSecFault,
        eFAULT_GCP_MISMATCH_SSD = GCPMismatchSSDFault,
        eFAULT_GCP_SSD = GCPSSDFault,
        eFaultTypeAAU = AAUFault,
        eFaultTypeAAUComm = AAUCommFault,
        eFaultTypeAAUSSD = AAUSSDFault,
        eFaultTypeEPU = EPUFault,
        eFaultTypeEPUComm = EPUCommFault,
        eFaultTypeEPUSSD = EPUSSDFault,
        eFaultTypeFBP = FBPFault,
        eFaultTypeFBPComm = FBPCommFault,
        eFaultTypeFBPSSD = FBPSSDFault,
        // só adicionar ao final, pois é referenciado numericamente como int em soft 4070
    }

    public enum eDetectionMode
    {
        /// <summary>
        /// Multi is 0 and the default, and the explicit members continue from 3 to 17.
        /// HeatDetection (11) and SmokeDetection (15) are separate from Heat (1) and Smoke (2).
        /// </summary>
        Multi               = 0,
        Heat                = 1,
        Smoke               = 2,
        // Further names the callers use.
        ALT = 3,
        Advanced = 4,
        Algorithm = 5,
        Algorithm1 = 6,
        BRARINIA2SensorMode = 7,
        Corroborative = 8,
        DualAlgorithm = 9,
        DualAlgorithms = 10,
        HeatDetection = 11,
        Maximiser = 12,
        Normal = 13,
        Smart = 14,
        SmokeDetection = 15,
        SmokeHeatDetection = 16,
        eDetectionMode_SenseAir = 17,
    }

    public enum eDisableReason
    {
        /// <summary>
        /// None is 0 and the default, and the members run 0 to 56 without gaps. NoReason (38),
        /// NonSpecified (39) and Undefined (56) are distinct from None.
        /// </summary>
        None                    = 0,
        Menu                    = 1,
        TimeChannel             = 2,
        DoorOpened              = 3,
        DoorClosed              = 4,
        MenuInterlocking        = 5,
        MenuGlobal              = 6,
        KeyPressed              = 7,
        KeyPressedGlobalBlock   = 8,
        // Further names the callers use.
        AEPManual = 9,
        AEPService = 10,
        AccessLevelDoor = 11,
        Blocked = 12,
        BlockedByOperator = 13,
        BlockedByTimeChannel = 14,
        BlockedByUser = 15,
        ClosedDoor = 16,
        DisableReasonTimeChannel = 17,
        DisableReasonUser = 18,
        DisabledInterlockingInput = 19,
        FBPPattern = 20,
        Fbp = 21,
        HostUncheck = 22,
        Initial = 23,
        Interlocking = 24,
        InterlockingManualOperation = 25,
        InterlockingOutput = 26,
        Key = 27,
        Key2 = 28,
        KeyInterlocking = 29,
        LocalBlock = 30,
        Manual = 31,
        Manual2 = 32,
        ManualBlock = 33,
        ManualInterlock = 34,
        ManualInterlocking = 35,
        ManualMode = 36,
        ManualOperation = 37,
        NoReason = 38,
        NonSpecified = 39,
        Offence = 40,
        Old = 41,
        OpenDoor = 42,
        OpenDoorBlock = 43,
        OpenDoorUnBlock = 44,
        OpendoorATR = 45,
        OpendoorFTR = 46,
        Operator = 47,
        ProCu = 48,
        ProgrammingDoor = 49,
        SYS = 50,
        SimpleBlocked = 51,
        TC = 52,
        Time = 53,
        TrendControl = 54,
        Unable = 55,
        Undefined = 56,
    }

    public enum eEBL512ExpansionBoardFaultType
    {
        /// <summary>
        /// Values run 0 to 32 without gaps. DET8 (17) and BS4 (16) are not aliases of
        /// DET8GeneralFault (7) or BS4GeneralFault (8); only the names listed at the end share
        /// numbers.
        /// </summary>
        RE8GeneralFault                 = 0,
        FBP1582GeneralFault             = 1,
        FBP1582FuseFault                = 2,
        GFBPGeneralFault                = 3,
        GFBPExtinguisherFault           = 4,
        GFBPExtinguisherWireFault       = 5,
        DET8FuseFault                   = 6,
        DET8GeneralFault                = 7,
        BS4GeneralFault                 = 8,
        BS4FuseFault                    = 9,
        BS4HighVoltageFault             = 10,
        FBP1587BoardGeneralFault        = 11,
        FBP1587BoardFuseFault           = 12,
        // Further names the callers use.
        AusgangsModul = 13,
        BMA_Control = 14,
        BMA_Loop = 15,
        BS4 = 16,
        DET8 = 17,
        DU = 18,
        DUFuse = 19,
        DU_Board_Fuse = 20,
        DU_Board_General = 21,
        FBP = 22,
        FBP_Control = 23,
        OPU = 24,
        P32_Fuse = 25,
        P32_General = 26,
        P32_HighVoltage = 27,
        PRT = 28,
        PRTFuse = 29,
        PRT_SI4_Sich = 30,
        XTG = 31,
        XTWire = 32,
        // Other names of the members above.
        BS4Fuse = BS4FuseFault,
        /// <summary>
        /// BS4Fuse and BS4HighVoltage reuse 9 and 10, while DET8Fuse, DET_8_Fuse and DET_8_General
        /// reuse 6, 6 and 7. Since two aliases point at 6, ToString on 6 may give any of its three
        /// names.
        /// </summary>
        BS4HighVoltage = BS4HighVoltageFault,
        DET8Fuse = DET8FuseFault,
        DET_8_Fuse = DET8FuseFault,
        DET_8_General = DET8GeneralFault,
    }

    public enum eEBL512LoopFaultType
    {
        /// <summary>
        /// Values run 0 to 10 without gaps. The numbers differ from
        /// eControlPanelEBL512LoopFaultType: FuseFault is 4 here but 0 there, and
        /// ShortCircuitInternal is 8 here but 44 there, so a cast between the two changes the
        /// fault.
        /// </summary>
        OpenCircuit             = 0,
        ShortCircuit            = 1,
        CablesMixed             = 2,
        ShortCircuitIsolator    = 3,
        FuseFault               = 4,
        HighCurrent             = 5,
        General                 = 6,
        AlarmFromInput          = 7,
        ShortCircuitInternal    = 8,
        MultipleFaults          = 9,
        ExpansionBoardInputFault = 10
    };

	/// <summary>
	/// Contains all communication ports available in the EBLs. 
	/// </summary>
	public enum eEBLCommunicationPort
	{
		TLON1	= 0,
		Serial	= 1,
		TLON2	= 2,
		MMI		= 3,
		WEB		= 4
	};

	/// <summary>
	/// Each named value other than None is a single bit, from 0x01 up to 0x100, so any mix can be
	/// stored. For example, Battery | NoReply is 0x04 + 0x08 = 0x0C, and all nine bits together
	/// give 0x1FF (511). None is 0, so HasFlag(None) is always true.
	/// </summary>
	[global::System.Flags]
	public enum eEMEXFaultType
	{
		None				= 0x00,
		EMEX				= 0x01,
		LED					= 0x02,
		Battery				= 0x04,
		NoReply				= 0x08,
		WrongType			= 0x10,
		// Further names the callers use.
		BATTERY_DATA_WRONG = 32,
		/// <summary>
		/// The further names keep doubling after WrongType (0x10): BATTERY_DATA_WRONG 32,
		/// EMEXBattery 64, noEMEX 128, wrongSWVersion 256. A new flag would need the next free bit,
		/// 512.
		/// </summary>
		EMEXBattery = 64,
		noEMEX = 128,
		wrongSWVersion = 256,
		// Other names of the members above.
		NO_REPLY = NoReply,
		/// <summary>
		/// NO_REPLY and WRONG_TYPE reuse 0x08 and 0x10, so they add no bits; ORing an alias with
		/// its target leaves the value unchanged.
		/// </summary>
		WRONG_TYPE = WrongType,
	}

	public enum eEMEXTestResult
	{
		/// <summary>
		/// Not flags: each result is a whole value from 0 to 8, so MonthlyTestfailed (3) is not
		/// AnnualTestFailed | AnnualTestPassed, even though 0x01 | 0x02 is also 3. NoInfo is 0 and
		/// the default.
		/// </summary>
		NoInfo					= 0x00,
		AnnualTestFailed		= 0x01	,
		AnnualTestPassed		= 0x02,
		MonthlyTestfailed		= 0x03,
		MonthlyTestPassed		= 0x04,
		// Further names the callers use.
		TestYear_Failed = 5,
		TestYear_Passed = 6,
		Test_Failed = 7,
		Test_Passed = 8,
	}

	/// <summary>
	/// Contains all possible events in the history log.
	/// </summary>
	public enum eEventLogCategory
	{
		/// <summary>
		/// None, Alarm, Fault, Interlocking and Other take 0 to 4 implicitly, and the explicit
		/// names continue from 5 to 10. ALARM_CATEGORY (5) is not an alias of Alarm (1), nor is
		/// InterlockingMessages (7) an alias of Interlocking (3).
		/// </summary>
		None,
		Alarm,
		Fault,
		Interlocking,
		Other,
		// Further names the callers use.
		ALARM_CATEGORY = 5,
		CatActionByUser = 6,
		InterlockingMessages = 7,
		Query = 8,
		Unknown = 9,
		eElcInterlocking = 10,
	};

	public enum eExpansionBoardInputFaultType
	{
		/// <summary>
		/// SupervisedInputFault and AlarmFromCUInputFault take 1 and 2, following the explicit 0
		/// before them. The further names run 3 to 15.
		/// </summary>
		ZoneLineInputFault = 0,
		SupervisedInputFault,
		AlarmFromCUInputFault,
		// Further names the callers use.
		AlarmFromCU = 3,
		AlarmInputOnMainCU = 4,
		General = 5,
		GeneralInputLoopUnitFault = 6,
		InputFault = 7,
		MonitoredInput = 8,
		MonitoredInputOnOutputBoard = 9,
		NMASTConfirmationFailed = 10,
		/// <summary>
		/// None is 11, not 0, so default(eExpansionBoardInputFaultType) is ZoneLineInputFault and
		/// an unset value reads as a fault rather than as None. AlarmFromCU (3) also differs from
		/// AlarmFromCUInputFault (2).
		/// </summary>
		None = 11,
		OptionalAlarm = 12,
		OptionalGeneral = 13,
		OptionalMonitored = 14,
		ReportAddress = 15,
	}

	public enum eFuses
	{
		/// <summary>
		/// No member is 0, so default(eFuses) and a zeroed field hold a value with no name. The
		/// MB5010 fuses simply equal their number, 1 to 4.
		/// </summary>
		MB5010_Fuse_1 = 0x001,
		MB5010_Fuse_2 = 0x002,
		MB5010_Fuse_3 = 0x003,
		MB5010_Fuse_4 = 0x004,

		/// <summary>
		/// The MB5012 block starts at 0x64 (100): S0 to S3 take 100 to 103, and 485_1 and 485_2
		/// take 104 and 105. The hex values keep counting up to EXP at 0x6F (111).
		/// </summary>
		MB5012_Fuse_S0		= 0x064,
		MB5012_Fuse_S1		= 0x065,
		MB5012_Fuse_S2		= 0x066,
		MB5012_Fuse_S3		= 0x067,
		MB5012_Fuse_485_1	= 0x068,
		MB5012_Fuse_485_2	= 0x069,
		MB5012_Fuse_P0		= 0x06A,
		MB5012_Fuse_P1		= 0x06B,
		MB5012_Fuse_P2to4	= 0x06C,
		MB5012_Fuse_WWW		= 0x06D,	
		MB5012_Fuse_MMI		= 0x06E,	
		MB5012_Fuse_EXP		= 0x06F,	
		/// <summary>
		/// EXP2 is 0x70 (112), the last in the MB5012 range that runs up from 0x64.
		/// </summary>
		MB5012_Fuse_EXP2	= 0x070,	// UPPMARK: Denna termen finns inte i base100, använd WWW för EXP2.
		// Further names the callers use.
		AlarmDevicesOutput = 113,
		/// <summary>
		/// The further names continue without gaps from 113 to 127. Fuse_EXP (117), Fuse_MMI (119)
		/// and Fuse_WWW (127) are not aliases of MB5012_Fuse_EXP (111), MB5012_Fuse_MMI (110) and
		/// MB5012_Fuse_WWW (109).
		/// </summary>
		FaultFusePWS1 = 114,
		Fuse_485_way18 = 115,
		Fuse_485_way19 = 116,
		Fuse_EXP = 117,
		Fuse_EXP_type2 = 118,
		Fuse_MMI = 119,
		Fuse_P0 = 120,
		Fuse_P1 = 121,
		Fuse_P2_4 = 122,
		Fuse_S1 = 123,
		Fuse_S2 = 124,
		Fuse_S3 = 125,
		Fuse_S4 = 126,
		Fuse_WWW = 127,
	}

	public enum eG3LoopUnitType
	{
		/// <summary>
		/// Values run 0 to 80 without gaps, and NoUnit is 0, so it is the default. Members 0 to 42
		/// carry the same names and numbers as eLoopUnitType8000, so a cast between those two enums
		/// keeps the meaning in that range only.
		/// </summary>
		NoUnit						= 0,
		Optical2312					= 1,
		Ionizing2312				= 2,
		DetectorBase2330			= 3,
		/// <summary>
		/// NOT_USED1, NOT_USED2 and NOT_USED3 hold 4, 5 and 13 so the units after them keep their
		/// numbers. Removing one would shift every later value.
		/// </summary>
		NOT_USED1					= 4,
		NOT_USED2					= 5,
		SI1_2335					= 6,
		MCP2333						= 7,
		HeatDetector2340			= 8,
		RU4_2265					= 9,
		SU4_2262					= 10,
		ALFA_223X					= 11,
		EPI_2276					= 12,
		NOT_USED3					= 13,
		Optical2210					= 14,
		Ionizing2210				= 15,
		TestLoopUnitType			= 16,
		MultiSensor3316				= 17,
		OpticalSensor3304			= 18,
		HeatSensor3308				= 19,
		ASF2370						= 20,
		BS_Sensor					= 21,
		BS_MCP						= 22,
		BS_AU1						= 23,
		MIO3361						= 24,
		MIOWithTwoInputs3361		= 25,
		AddressableSiren3377		= 26,
		AddressableSounderBase3378	= 27,
		MCP3333						= 28,
		TwoVoltageOutputUnit3364	= 29,
		ExternalPowerSupply3366		= 30,
		ShortCircuitIsolator4370	= 31,
		IOUnitZoneInterface9903		= 32,
		IOUnitTwoInputsTwoOutputs9904= 33,
		ZoneInterface9905			= 34,
		AlarmDeviceUnit9906			= 35,
		PowerSupplyIsolator9907		= 36,
        OpticalSensor9909           = 37,
        HeatSensor9910              = 38,
        ManualCallPoint9911         = 39,
        FourOutputs9912             = 40,
        EightInputs9913             = 41,
        IOUnitTwoInputsTwoOutputs9915 = 42,
		/// <summary>
		/// From 43 the two enums diverge: here 43 is InterlockingDeviceControlUnit9908, while in
		/// eLoopUnitType8000 it is AlarmDeviceUnit.
		/// </summary>
		InterlockingDeviceControlUnit9908 = 43,
		TwoVoltageOutputUnit4364	= 44,
		OpticalAnalogDetector4401			= 45,
		MultiAnalogDetector4400			= 46,
		AddressableSounderBase3379		= 47,
		AddressableSirenWithIsolator4477		= 48,
		IOMatrixBoard4582					= 49,
		WirelessSmokeDetector4611 	= 50,
		WirelessBaseStation4620 	= 51,
		MultiAnalogDetectorWithCO4402 	= 52,
		Aspect4586 	= 53,
		TwoVoltageOutputUnit4464		= 54,
		MultiDetector4400I		= 55,//4400I
		HeatDetector4400I		= 56,//4400I
		IO4461		= 57,
		IOWithTwoInputs4461 = 58,
		AddressableSounderBase4479 = 59,
		AddressableVAD4480 = 60,
		AddressableVADWithSiren4482	= 61,
		AddressableSiren4487 		= 62,
		WirelessMCP4614 		= 63,
		COMLoopRepeater4585	= 64, 
		SmokeDetector4401I	= 65,
		AnalogDuctDetector4401I = 66,
		WirelessLAAU4645	= 67,
		EmergencyLight9921	= 68,
		ExitLight9922		= 69,
		ExitLightWithRedCross9923	= 70,
		AddressableVADWithIsolater4381 = 71,
		OneRelayOutputUnit4460	= 72,
		MultiDetector5400I 		= 73,
		/// <summary>
		/// The _HeatOnly and _SmokeOnly variants are separate values (74, 75) next to
		/// MultiDetector5400I (73), and the same pattern repeats for WirelessMultiDetector4621 at
		/// 78 to 80.
		/// </summary>
		MultiDetector5400I_HeatOnly 		= 74,
		MultiDetector5400I_SmokeOnly 		= 75,
		SmokeDetector5401I	= 76,
		WirelessBaseStation4630 	= 77,
		WirelessMultiDetector4621 		= 78,
		WirelessMultiDetector4621_HeatOnly 		= 79,
		WirelessMultiDetector4621_SmokeOnly 		= 80
	}

	public enum eGreenPollingLED
	{
		/// <summary>
		/// AlwaysOff is 0 and the default. StaticOff (2) is a separate value.
		/// </summary>
		AlwaysOff		= 0,
		FlashWhenPolled = 1,
		// Further names the callers use.
		StaticOff = 2,
	}

	public enum eIOMatrixBoardFaultType
	{
		/// <summary>
		/// NoReply is 0, so an unset value reads NoReply. Values run 0 to 4 without gaps.
		/// </summary>
		NoReply		= 0,
		WrongType	= 1,
		GeneralFault = 2,
		// Further names the callers use.
		AMCONotOK = 3,
		RS232ControllerFailure = 4,
		// Other names of the members above.
		eFaultTypeGeneralFault = GeneralFault,
		/// <summary>
		/// These aliases also exist in eNMASTExpansionBoardFaultType, but at other numbers:
		/// eFaultTypeNoReply is 0 here and 4 there, and eFaultTypeWrongType is 1 here and 3 there.
		/// Only eFaultTypeGeneralFault, 2 in both, survives a cast.
		/// </summary>
		eFaultTypeNoReply = NoReply,
		eFaultTypeWrongType = WrongType,
	}

	public enum eLogCategory2
	{
		Others		= 0,	// Others
		ExitLights	= 1		// Exit Lights
	}

	public enum eLoopUnitOutputFaultType
	{
		/// <summary>
		/// SupervisedFault is 0 and the default; FuseFault is 1.
		/// </summary>
		SupervisedFault = 0,
		FuseFault = 1,
		// Further names the callers use.
		Common = 2,
		FuseOutput = FuseFault,
		MonitoredOutput = SupervisedFault,
		/// <summary>
		/// FuseOutput and MonitoredOutput are aliases of 1 and 0, even though they are listed among
		/// the further names. So after Common (2) the next new value is None at 5, and 3 and 4 stay
		/// unnamed.
		/// </summary>
		None = 5,
		Overcurrent = 6,
	}


	public enum eLoopUnitType
	{
		/// <summary>
		/// The numbers here follow their own order and do not match eG3LoopUnitType: Optical2312 is
		/// 71 here and 1 there, and MultiAnalogDetector4400 is 76 here and 46 there. Values must be
		/// mapped by name, not cast.
		/// </summary>
		None = 0,
		ZoneInterface2821 = 1,
		OpticalSensor4301 = 2,
		HeatSensor3308 = 3,
		MultiSensor4300 = 4,
		ManualCallPoint3333 = 5,
		IOUnit3361 = 6,
		IOUnitWithTwoInputs3361 = 7,
		Addressable2VoltageOutputUnit3364 = 8,
		AddressableExternalPowerSupply3366 = 9,
		AddressableSiren3377 = 10,
		AddressableSounderBase3378 = 11,
		ShortCircuitIsolator4370 = 12, //new

		IOUnitTwoOutputs9901 = 13,
		IOUnitTwoInputs9902 = 14,
		IOUnitZoneInterface9903 = 15,
		IOUnitTwoInputsTwoOutputs9904 = 16,
		IOUnitZoneInterfaceFor4Zones9905 = 17,
		AlarmDeviceUnit9906 = 18,
		PowerSupplyIsolator9907 = 19,
		IOUnitEightInputsEightOutputs9908 = 20,
		OpticalSmokeDetector9909 = 21,
		HeatDetector9910 = 22,
		ManualCallPoint9911 = 23,
		IOUnitFourOutputs9912 = 24,
		IOUnitEigthInputs9913 = 25,
		IOUnitTwoInputsTwoOutputs9915 = 26,
		IOUnit3361ForFanControl = 27,
		IOUnitAAFC = 28,
		IOUnit4364 = 29,
		WirelessBaseStation = 30,
		WirelessSmokeDetector = 31,

		// -----FR 7 ----
		FR7SmokeDetectorType1 = 32,
		/// <summary>
		/// The FR7 entries take 32 to 69 in one run with no gaps, directly after
		/// WirelessSmokeDetector (31). The list then continues at 70 with AddressableBeacon4380, up
		/// to 99.
		/// </summary>
		FR7SmokeDetectorType2 = 33,
		FR7SmokeDetectorType3 = 34,
		FR7SmokeDetectorBeamType1 = 35,
		FR7SmokeDetectorBeamType2 = 36,
		FR7SmokeDetector2Levels = 37,
		FR7HeatDetectorFixedTemp60 = 38,
		FR7HeatDetectorFixedTemp70 = 39,
		FR7HeatDetectorRateOfRiseType1 = 40,
		FR7HeatDetectorRateOfRiseType2 = 41,
		FR7MultiDetectorType2 = 42,
		FR7ZoneInterfaceUnit1I = 43,
		FR7ZoneInterfaceUnit4I = 44,
		FR7AddressableManualCallPoint = 45,
		FR7FourInputs = 46,
		FR7EightInputs = 47,
		FR7ShortCircuitIsolator = 48,
		FR7TwoGasAlarmPoints = 49,
		FR7TwoGasAlarmPointsDistributed = 50,
		FR7FourInterlockings = 51,
		FR7FourInterlockingsPlus = 52,	// Plus är för att skilja "Interlocking End Of Line" kortet från vanliga 4 interlockings”
		FR7FourInterlockingsReturn = 53,
		FR7FourInterlockingsReturnPlus = 54,
		FR7TwoOutputsUnit = 55,
		FR7TwoSupervisedOutputsUnit = 56,
		FR7FourOutputsUnit = 57,
		FR7EightOutputsUnit = 58,
		FR7TwoInterlockingsDistributed = 59,
		FR7EightInterlockingUnitCentered = 60,
		FR7TwoInterlockingsReturnDistributed = 61,
		FR7FourInterlockingsReturnCentered = 62,
		FR7TwoInputsDistributed = 63,
		FR7FourInputsDistributed = 64,
		FR7EightInputsCentered = 65,
		FR7FourOutputsUnitDistributed = 66,
		FR7TwoOutputsUnitDistributed = 67,
		FR7TwoSupervisedOutputsUnitDistributed = 68,
		FR7FourSupervisedOutputsUnitDistributed = 69,
		AddressableBeacon4380 = 70,
		Optical2312 = 71,
		Ionizing2312 = 72,
		Optical2210 = 73,
		Ionizing2210 = 74,
		OpticalAnalogDetector4401 = 75,
		MultiAnalogDetector4400 = 76,
		AddressableSounderBase3379 = 77,
		AddressableSirenWithIsolator4477 = 78,
		IOMatrixBoard4582 = 79,
		BS_Sensor = 80,
		BS_ZoneInterface = 81,
		MultiDetectorWithCO4402 = 82,
		Aspect4586 = 83,
		TwoVoltageOutputUnit4464 = 84,
		MultiDetector4400I = 85,//4400I
		HeatDetector4400I = 86,//4400I
		IO4461 = 87,
		IOWithTwoInputs4461 = 88,
		AddressableSounderBase4479 = 89,
		AddressableVAD4480 = 90,
		AddressableVADWithSiren4482 = 91,
		AddressableSiren4487 = 92,
		WirelessMCP4614 = 93,
		COMLoopRepeater4585 = 94,
		OPT4401I = 95,		// 4401I
		OPT5401I = 96,		// 5401I
		MultiDetector5400I = 97, // 5400I
		SmokeDetector5400I = 98,// 5400I
		HeatDetector5400I = 99,// 5400I
		// Further names the callers use.
		AAFC = IOUnitAAFC,
		/// <summary>
		/// LOOP_UNIT_TYPE_PHEAT, MULTI, Multi, R4305 and MultiSensor all equal MultiSensor4300 (4),
		/// so ToString on 4 may return any of its six names. AAFC equals IOUnitAAFC (28), and RAS
		/// equals WirelessBaseStation (30).
		/// </summary>
		LOOP_UNIT_TYPE_PHEAT = MultiSensor4300,
		/// <summary>
		/// New values resume at 102, so 100 and 101 have no name; the further names run 102 to 105.
		/// </summary>
		LU_8BIT_LATCHING_OUTPUT_UNIT = 102,
		LU_DALRINOR_EIGHT_MUTE_CONTROL = 103,
		LU_DALRINOR_EIGHT_SWITCH_MONITOR = 104,
		LU_DALRINOR_KEY_LED = 105,
		MULTI = MultiSensor4300,
		Multi = MultiSensor4300,
		R4305 = MultiSensor4300,
		MultiSensor = MultiSensor4300,
		RAS = WirelessBaseStation,
	}

	public enum eLoopUnitType8000
	{
		/// <summary>
		/// Members 0 to 42 mirror eG3LoopUnitType, and the further names continue from 43 to 56
		/// without gaps.
		/// </summary>
		NoUnit = 0,
		Optical2312 = 1,
		Ionizing2312 = 2,
		DetectorBase2330 = 3,
		NOT_USED1 = 4,
		NOT_USED2 = 5,
		SI1_2335 = 6,
		MCP2333 = 7,
		HeatDetector2340 = 8,
		RU4_2265 = 9,
		SU4_2262 = 10,
		ALFA_223X = 11,
		EPI_2276 = 12,
		NOT_USED3 = 13,
		Optical2210 = 14,
		Ionizing2210 = 15,
		TestLoopUnitType = 16,
		MultiSensor3316 = 17,
		OpticalSensor3304 = 18,
		HeatSensor3308 = 19,
		ASF2370 = 20,
		BS_Sensor = 21,
		BS_MCP = 22,
		BS_AU1 = 23,
		MIO3361 = 24,
		MIOWithTwoInputs3361 = 25,
		AddressableSiren3377 = 26,
		AddressableSounderBase3378 = 27,
		MCP3333 = 28,
		TwoVoltageOutputUnit3364 = 29,
		ExternalPowerSupply3366 = 30,
		ShortCircuitIsolator4370 = 31,
		IOUnitZoneInterface9903 = 32,
		IOUnitTwoInputsTwoOutputs9904 = 33,
		ZoneInterface9905 = 34,
		AlarmDeviceUnit9906 = 35,
		PowerSupplyIsolator9907 = 36,
		OpticalSensor9909 = 37,
		HeatSensor9910 = 38,
		ManualCallPoint9911 = 39,
		FourOutputs9912 = 40,
		EightInputs9913 = 41,
		IOUnitTwoInputsTwoOutputs9915 = 42,
		// Further names the callers use.
		AlarmDeviceUnit = 43,
		/// <summary>
		/// Some further names repeat an already listed unit under a new number. ZoneInterface9903
		/// (54) is separate from IOUnitZoneInterface9903 (32), and TwoOutputsTwoInputs9904 (53) is
		/// separate from IOUnitTwoInputsTwoOutputs9904 (33).
		/// </summary>
		DualOutputDualInputModule = 44,
		FourRelayOutputs = 45,
		HeatDetector = 46,
		IORooting8000 = 47,
		IsolatorForPowerSupply9907 = 48,
		MIOFC = 49,
		ManualCallPoint = 50,
		OpticalSmokeDetector = 51,
		SCI4370 = 52,
		TwoOutputsTwoInputs9904 = 53,
		ZoneInterface9903 = 54,
		ZoneInterfaceFor4Zones9905 = 55,
		EightSingleInputs = 56,
	}
	
	public enum eMemoryType
	{
		/// <summary>
		/// Values start at 100 and no member is 0, so default(eMemoryType) has no name. ReadOnly
		/// (100) to EMEXLogEBLOne (112) run without gaps.
		/// </summary>
		ReadOnly			=	100,
		Log					=	101,
		ReadAndWrite		=	102,
		ProductionSSD		=	103,
		Text				=	104,
		FlashProgrammingProgram				=	105,
		LowProgram			=	106,
		MiddleProgram		=	107,
		HighProgram			=	108,
		EBL512G3Screen		=	109,
		UserSSDMemory		=	110,
		EMEXLog				=	111,
		EMEXLogEBLOne		=	112,
		/// <summary>
		/// BackupData jumps to 200, leaving 113 to 199 unnamed, and the further names follow at 201
		/// to 215. MEM_NONE (205), NONE (206), None (207) and Undefined (210) are four different
		/// values, none of them 0.
		/// </summary>
		BackupData			=	200,
		// Further names the callers use.
		Boot = 201,
		Building = 202,
		EBLOne = 203,
		GENERIC = 204,
		MEM_NONE = 205,
		NONE = 206,
		None = 207,
		ReadEE = 208,
		System = 209,
		Undefined = 210,
		b0_IRAM2 = 211,
		b1_IRAM_NOBOOT = 212,
		b1_ROM = 213,
		b2_EEROM = 214,
		mb_DIM_EEROM = 215,
	}
	
	public enum eNMASTExpansionBoardFaultType
	{
		/// <summary>
		/// NoFault is 0 and the default, and None (9) is a different value. The aliases at the end
		/// reuse 2, 3 and 4.
		/// </summary>
		NoFault				= 0,
		CommandFault		= 1,
		GeneralFault		= 2,
		WrongTypeFault		= 3,
		NoReplyFault		= 4,
		// Further names the callers use.
		IO_COMM_FAILED = 5,
		IO_INTERNAL_FAULT = 6,
		LocalConfigFault = 7,
		NMASTConfirmationFailed = 8,
		None = 9,
		// Other names of the members above.
		NoReply = NoReplyFault,
		WrongType = WrongTypeFault,
		eFaultTypeGeneralFault = GeneralFault,
		eFaultTypeNoReply = NoReplyFault,
		eFaultTypeWrongType = WrongTypeFault,
	}

	public enum eOutputParentType
	{
		ControlUnitRelay	= 0,
		ControlUnitVoltage	= 1,
		LoopUnit			= 2,
		ExpansionBoard		= 3,
		IOMatrixBoard		= 4
	}

	public enum eOutputType
	{
		/// <summary>
		/// Control is 0 and the default. The original members run 0 to 8 and are not bit positions
		/// of eOutputTypeFlags: 1 &lt;&lt; value gives the matching flag only for Control to ATR (0
		/// to 4). Interlocking is 6 here but 0x20 = 1 &lt;&lt; 5 there, and Neutral and FTR have no
		/// flag.
		/// </summary>
		Control					= 0,
		Ventilation				= 1,
		Extinguisher			= 2,
		AlarmDevices			= 3,
		ATR						= 4,
		Neutral					= 5,
		Interlocking			= 6,
		FTR						= 7, // FTR (Should not be the first in list)
		AlarmDeviceForEvacuation= 8,
		// Further names the callers use.
		ALARM_DEVICE = AlarmDevices,
		/// <summary>
		/// The aliases sit between the new values in the list but take no new number, so 9, 13, 14,
		/// 16 and 18 to 22 have no name. The new values are 10 to 12, 15, 17 and 23 to 32.
		/// </summary>
		ALAS = 10,
		AdditionalAlarm = 11,
		Alarm = 12,
		AlarmDevice = AlarmDevices,
		AlarmTransmitters = ATR,
		Closer = 15,
		ControlOutputs = Control,
		Device = 17,
		ExtinguisherOutputs = Extinguisher,
		Extinguishers = Extinguisher,
		Extinguishing = Extinguisher,
		FaultAlarmTransmitters = FTR,
		FireAlarmTransmitters = ATR,
		FireVentilation = 23,
		GeneralAlarm = 24,
		NoMatter = 25,
		OPEN_TRANSISTOR = 26,
		Opener = 27,
		RELAY = 28,
		SoundingPathway = 29,
		SpecialGuard = 30,
		Super = 31,
		Undefined = 32,
		VentilationOutputs = Ventilation,
	}

	[global::System.Flags]
	public enum eOutputTypeFlags
	{
		/// <summary>
		/// Single bits from 0x01 to 0x40 cover the seven original kinds; for example, Control |
		/// AlarmDevices is 0x01 + 0x08 = 0x09.
		/// </summary>
		Control					= 0x01,
		Ventilation				= 0x02,
		Extinguisher			= 0x04,
		AlarmDevices			= 0x08,
		ATR						= 0x10,
		Interlocking			= 0x20,
		AlarmDeviceForEvacuation= 0x40,
		// Further names the callers use.
		AlarmDevice = 128,
		/// <summary>
		/// The further names keep doubling from 128 to 4096, so every named value stays a single
		/// bit. AlarmDevice here is its own bit, 128, not an alias of AlarmDevices (0x08) as it is
		/// in eOutputType.
		/// </summary>
		DOorER = 256,
		E03_Undefined = 512,
		GENERAL = 1024,
		/// <summary>
		/// None is 0, so HasFlag(None) is always true. A test for no output type has to compare the
		/// whole value with None.
		/// </summary>
		None = 0,
		OutputDisabled = 2048,
		eOutputTypeFlagNMAST = 4096,
	}

	public enum eRestartCause
	{
		/// <summary>
		/// Panel causes run 0 to 14 without gaps, and PowerOnReset is 0, so it is the default.
		/// </summary>
		PowerOnReset										= 0,
		WatchdogReset										= 1,
		AccidentalJumpToResetVector							= 2,
		ExternalResetCausedByExternalWatchdogOrUser			= 3,
		NonMaskableInterrupt								= 4,
		StackOverflow										= 5,
		StackUnderflow										= 6, // END Dependent on Soft
		UndefinedOpcode										= 7,
		ProtectedInstructionFault							= 8,
		IllegalWordOperandAccess							= 9,
		IllegalInstructionAccess							= 10,
		IllegalExternalBusAccess							= 11,
		ProgramMemoryAccessError							= 12,
		SoftwareWatchdog									= 13,
		OscillatorWatchdog									= 14,
		/// <summary>
		/// 25 lies in the gap between the panel range 0 to 14 and the MMI range starting at 50.
		/// </summary>
		SSDDownload											= 25,
		/// <summary>
		/// Each MMI cause is the matching panel cause plus 50: MMI_StackOverflow 55 is
		/// StackOverflow 5 + 50, and MMI_OscillatorWatchdog 64 is 14 + 50. So value - 50 maps an
		/// MMI cause from 50 to 64 back to the panel cause.
		/// </summary>
		MMI_PowerOnReset									= 50,
		MMI_WatchdogReset									= 51,
		MMI_AccidentalJumpToResetVector						= 52,
		MMI_ExternalResetCausedByExternalWatchdogOrUser		= 53,
		MMI_NonMaskableInterrupt							= 54,
		MMI_StackOverflow									= 55,
		MMI_StackUnderflow									= 56, // END Dependent on Soft
		MMI_UndefinedOpcode									= 57,
		MMI_ProtectedInstructionFault						= 58,
		MMI_IllegalWordOperandAccess						= 59,
		MMI_IllegalInstructionAccess						= 60,
		MMI_IllegalExternalBusAccess						= 61,
		MMI_ProgramMemoryAccessError						= 62,
		MMI_SoftwareWatchdog								= 63,
		MMI_OscillatorWatchdog								= 64,
		// Further names the callers use.
		ErrorWrongValue = 65,
		/// <summary>
		/// The further names go on from 65 to 68, right after the MMI range. Values 15 to 24 and 26
		/// to 49 stay unnamed.
		/// </summary>
		NONE = 66,
		Restart = 67,
		RestartFromUSART = 68,
	}

	public enum eRoutingEquipmentDoorBehaviour
	{
        /// <summary>
        /// Members run 0 to 11 without gaps, and DoNotDisableByOpenDoor is 0, so it is the default.
        /// AnyDoor (5) is not an alias of DisableByAnyDoor (2).
        /// </summary>
        DoNotDisableByOpenDoor = 0,
        DisableByControlUnitDoor = 1,
        DisableByAnyDoor = 2,
        // Further names the callers use.
        AlwaysActive = 3,
        AnyControlUnitDoor = 4,
        AnyDoor = 5,
        DisableRoutingEquipmentByDoorSwitch = 6,
        NoConnection = 7,
        None = 8,
        NotActive = 9,
        NotAllowedToDisableEarlierThanAckTime = 10,
        OnlyForStart = 11,
    }

    public enum eSoundType
    {
        /// <summary>
        /// Steady is 0 and the default. SOUND_TYPE_ALTERNATING (5), SOUND_TYPE_INTERMITTENT (6) and
        /// SOUND_TYPE_STEADY (7) are separate from Alternating, Intermittent and Steady (2, 1, 0),
        /// and their order runs the other way.
        /// </summary>
        Steady					= 0,
        Intermittent			= 1,
        Alternating				= 2,
        // Further names the callers use.
        FireAlarmTraditional = 3,
        NFPAtemporal3 = 4,
        SOUND_TYPE_ALTERNATING = 5,
        SOUND_TYPE_INTERMITTENT = 6,
        SOUND_TYPE_STEADY = 7,
        Sounder_B = 8,
        Temporal = 9,
        Temporal1 = 10,
        Temporal2 = 11,
        Toner1 = 12,
    }


    public enum eSupervisionMode
    {
        /// <summary>
        /// NotSupervised is 0 and the default. EOL (6) is separate from SupervisedEOL (2).
        /// </summary>
        NotSupervised		= 0,
        Supervised			= 1,
        SupervisedEOL		= 2,
        Supervised10K		= 3,
        // Further names the callers use.
        BiPolar = 4,
        Both = 5,
        EOL = 6,
        External = 7,
        FaultAndDisabledDetection = 8,
        FeedbackError = 9,
        NotPosAndMonitored = 10,
        Short_Circuit = 11,
        Voltage = 12,
        max_f = 13,
        torlauf_max_f = 14,
    }

	public enum eTechnicalLoopNumberType
	{
		NMAST = 0,
		DET8  = 1,
		BS4   = 2,
		LoopUnit = 3,
		// Further names the callers use.
		ExpansionBoard = 4,
		ExpansionBoardZoneline = 5,
		FIXED = 6,
		etlnULMA = 7,
		// Other names of the members above.
		etlnLOOP = NMAST,
		/// <summary>
		/// etlnLOOP and etlnCONVENTIONAL add no new numbers; they reuse 0 and 1, so ToString on 0
		/// may return NMAST or etlnLOOP.
		/// </summary>
		etlnCONVENTIONAL = DET8,
	}

	public enum eZoneLineDelayTime
	{
		/// <summary>
		/// ThirtySeconds is 0 and SixtySeconds takes 1 implicitly, so the stored value is a choice,
		/// not a count of seconds. ZoneLineInputDelayActive is a third value, 2.
		/// </summary>
		ThirtySeconds = 0,
		SixtySeconds,
		// Further names the callers use.
		ZoneLineInputDelayActive = 2,
	}
}
