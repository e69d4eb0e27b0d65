namespace BRARINIA.ZENRELIA.Types
{
    public struct MultiDetector4300SensorValueRecord
    {
        public byte _MomentaryValueSmoke;
        public byte _WeeklyAverageSmoke;
        public byte _PerformanceFactorSmoke;
        public byte _MinValueSmoke;
        public byte _MaxValueSmoke;
        public byte _CurrentAlgorithmSmoke;
        public byte _MomentaryValueHeat;
        public byte _MinValueHeat;
        public byte _MaxValueHeat;
        public byte _CurrentAlgorithmHeat;
    }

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

	public enum NetworkType
	{
		Network5090,
		Network5040
	}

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

    public struct SmokeDetector4401iSensorValueRecord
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
        DisplayOnScreen = 0x000002,
        Latched = 0x00004,
        Buzzer = 0x00008,
        UseTechnicalWarningForFault = 0x00010,
        /// <summary>
        /// The two combined choices sit at 0x10000 and 0x20000, far above the single options, so
        /// they never collide with bits 0x01 to 0x10.
        /// </summary>
        AllButUseTehcnialWarningForFault = 0x10000,
        All = 0x020000
    }    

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
		FBPFault					= 0,
		FBPCommFault				= 1,
		FBPSSDFault					= 2,
		AAUFault					= 3,
		AAUCommFault				= 4,
		AAUSSDFault					= 5,
		EPUFault					= 6,
		EPUCommFault				= 7,
		EPUSSDFault					= 8,
	}

    public enum eAAFCType
    {
        AAFC,
        LAAU4445
    }

    public enum eAlarmResetMethod
    {
        All,
        Single,
        SingleAutoDisable
    }

    public enum eAlarmSource
    {
        Other,
        MCP,
        Heat,
        ExinguishingSystem,
        Smoke,
        Multi,
        OtherB, // Only TE150-programming.
        // Sources a control expression asks about when it checks whether an alarm affects it.
        nullalarmsource,
        remote,
        zone,
        remotezone
    }

    public enum eAlarmState
    {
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
        AVFAlarm                 = 13
    };

    public enum eAspectDetectionType
    {
        Or                  = 0,
        And                 = 1,
        Nitro               = 2,
        Grizzle             = 3,
        AndWithPreWarning   = 4,
    }

    /// <summary>
    /// Same names and numbers as eAspectDetectionType, so a cast between the two keeps the meaning
    /// only while both stay aligned.
    /// </summary>
    internal enum eAspectLazeerDetectionType
    {
        Or                  = 0, // for Lazeer Detection Type
        And                 = 1, // for Lazeer Detection Type
        Nitro               = 2, // for Lazeer Detection Type
        Grizzle             = 3, // for Lazeer Detection Type
        AndWithPreWarning   = 4, // for Lazeer Detection Type
    }

    public enum eAutoAddressLoopUnitSASBState
    {
        Unknown		= 0,
        Normal		= 1,
        Reversed	= 2
    }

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
        DifferentParentLoop						= (1 << 16) + 5  // Rapportera om parentLoop är olika!
    }
	
	public enum eAutoAddressState
	{
		ClearLoop			= 0,
		AutoAddress			= 1,
		ReplaceUnit			= 2,
		Done				= 3,
		AddUnit				= 4,
		ExtendLoop			= 5,	
		SimpleCheckLoop		= 6,	
		CheckLoop			= 7
	}

    public enum eCableType
    {
        Copper,
        Fibre
    }
    
	// The values below are copied to:
	//	CheckLoopWizardStatus
	//  whenever addded to this, so should these also!
	public enum eCheckLoopReplyStatus
	{
		OK				= 0,
		OpenCircuit		= 1,
		ShortCircuit	= 2,
		CablesMixed		= 3
	}

	public enum eControlPanelEBL512LoopFaultType
	{
        FuseFault               = 0,
        OCFault                 = 1,
        SCFault                 = 2,
        /// <summary>
        /// OC and SC entries name the open or short circuit between two points, CU being the
        /// control unit; the forward run CU_0 to 7_CU is followed by the reverse run 6_CU to 0_CU.
        /// </summary>
        OC_CU_0                 = 3,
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
        G3ExpansionBoardInputFault = 46
	}

    public enum eControlUnitInputActivationType
    {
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
        Turkey                  = 24
    }

    public enum eControlUnitType
    {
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
    }

    public enum eDETLineType
    {
        Unused                  = 0,
        Conventional            = 1,
        EX                      = 2,
        EOLResistor             = 3,
        AlarmFromCU             = 4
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
        AAUCommSecFault         = 91,
        FBPCommPriFault         = 92,
        FBPCommSecFault         = 93,
        EPUCommPriFault         = 94,
        EPUCommSecFault         = 95,
        GCPCommPriFault         = 96,
        GCPCommSecFault         = 97,

        AAUSupplyPriFault       = 110, 
        AAUSupplySecFault       = 111, 
        FBPSupplyPriFault       = 112,
        FBPSupplySecFault       = 113, 
        EPUSupplyPriFault       = 114, 
        EPUSupplySecFault       = 115, 
        GCPSupplyPriFault       = 116,
        GCPSupplySecFault       = 117, 
        
        GCPMismatchSSDFault     = 130   // Added for GCP Panel-Unit-Mismatch Fault.
        // só adicionar ao final, pois é referenciado numericamente como int em soft 4070
    }

    public enum eDetectionMode
    {
        Multi               = 0,
        Heat                = 1,
        Smoke               = 2
    }

    public enum eDisableReason
    {
        None                    = 0,
        Menu                    = 1,
        TimeChannel             = 2,
        DoorOpened              = 3,
        DoorClosed              = 4,
        MenuInterlocking        = 5,
        MenuGlobal              = 6,
        KeyPressed              = 7,
        KeyPressedGlobalBlock   = 8,
    }

    public enum eEBL512ExpansionBoardFaultType
    {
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
        FBP1587BoardFuseFault           = 12
    }

    public enum eEBL512LoopFaultType
    {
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

	[global::System.Flags]
	public enum eEMEXFaultType
	{
		None				= 0x00,
		EMEX				= 0x01,
		LED					= 0x02,
		Battery				= 0x04,
		NoReply				= 0x08,
		WrongType			= 0x10
	}

	public enum eEMEXTestResult
	{
		NoInfo					= 0x00,
		AnnualTestFailed		= 0x01	,
		AnnualTestPassed		= 0x02,
		MonthlyTestfailed		= 0x03,
		MonthlyTestPassed		= 0x04
	}

	/// <summary>
	/// Contains all possible events in the history log.
	/// </summary>
	public enum eEventLogCategory
	{
		None,
		Alarm,
		Fault,
		Interlocking,
		Other,
	};

	public enum eExpansionBoardInputFaultType
	{
		ZoneLineInputFault = 0,
		SupervisedInputFault,
		AlarmFromCUInputFault
	}

	public enum eFuses
	{
		MB5010_Fuse_1 = 0x001,
		MB5010_Fuse_2 = 0x002,
		MB5010_Fuse_3 = 0x003,
		MB5010_Fuse_4 = 0x004,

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
		MB5012_Fuse_EXP2	= 0x070	// UPPMARK: Denna termen finns inte i base100, använd WWW för EXP2.
	}

	public enum eG3LoopUnitType
	{
		NoUnit						= 0,
		Optical2312					= 1,
		Ionizing2312				= 2,
		DetectorBase2330			= 3,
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
		AlwaysOff		= 0,
		FlashWhenPolled = 1
	}

	public enum eIOMatrixBoardFaultType
	{
		NoReply		= 0,
		WrongType	= 1,
		GeneralFault = 2
	}

	public enum eLogCategory2
	{
		Others		= 0,	// Others
		ExitLights	= 1		// Exit Lights
	}

	public enum eLoopUnitOutputFaultType
	{
		SupervisedFault = 0,
		FuseFault = 1
	}


	public enum eLoopUnitType
	{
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
	}

	public enum eLoopUnitType8000
	{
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
	}
	
	public enum eMemoryType
	{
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
		BackupData			=	200
	}
	
	public enum eNMASTExpansionBoardFaultType
	{
		NoFault				= 0,
		CommandFault		= 1,
		GeneralFault		= 2,
		WrongTypeFault		= 3,
		NoReplyFault		= 4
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
		Control					= 0,
		Ventilation				= 1,
		Extinguisher			= 2,
		AlarmDevices			= 3,
		ATR						= 4,
		Neutral					= 5,
		Interlocking			= 6,
		FTR						= 7, // FTR (Should not be the first in list)
		AlarmDeviceForEvacuation= 8
	}

	[global::System.Flags]
	public enum eOutputTypeFlags
	{
		Control					= 0x01,
		Ventilation				= 0x02,
		Extinguisher			= 0x04,
		AlarmDevices			= 0x08,
		ATR						= 0x10,
		Interlocking			= 0x20,
		AlarmDeviceForEvacuation= 0x40
	}

	public enum eRestartCause
	{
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
		MMI_OscillatorWatchdog								= 64
	}

	public enum eRoutingEquipmentDoorBehaviour
	{
        DoNotDisableByOpenDoor = 0,
        DisableByControlUnitDoor = 1,
        DisableByAnyDoor = 2
    }

    public enum eSoundType
    {
        Steady					= 0,
        Intermittent			= 1,
        Alternating				= 2
    }


    public enum eSupervisionMode
    {
        NotSupervised		= 0,
        Supervised			= 1,
        SupervisedEOL		= 2,
        Supervised10K		= 3
    }

	public enum eTechnicalLoopNumberType
	{
		NMAST = 0,
		DET8  = 1,
		BS4   = 2,
		LoopUnit = 3
	}

	public enum eZoneLineDelayTime
	{
		ThirtySeconds = 0,
		SixtySeconds
	}
}
