using System;
using BRARINIA.ZENRELIA.Common;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Types
{
	public enum eControlUnitFaultType
	{
		EarthToAnodFault = 0,
		EarthToChatodFault = 1,
		BatteryNotConnectedFault = 2,
		LowSystemVoltageFault = 3,
		ChargeFault = 4,
		MainsFault = 5,
		ATRFuseFault = 6,
		ExternalPWSFuseFault = 7,
		ExternalPWSFault = 8,
		ExternalFuseFault = 9,
		/// <summary>
		/// Obsolete values keep their numbers, so later members must not be renumbered.
		/// </summary>
		[System.Obsolete]//Etter G3.1_Release1
		RestartFault = 10,
		
		[System.Obsolete]//Etter G3.1_Release1
		RTCRAMFault = 11,
		
		// (et enkelt null-event blir generert hvis begge fail)
		SSDROMFault = 12,
		SSDRAMFault = 13,
		
		ProductionSSDFault = 14,
		
		// N: Delt opp i hvert sitt felt:
		// System monitoring module device 1590 (Board1590Fault)
		// Backup Power Supply System Monitor device 1590A (Backup PWS Sys Mon 1590A)
		// (et enkelt null-event blir generert hvis begge fail)
		Board1590Fault = 15,
		
		LowBatteryCapacityFault = 16,
		[System.Obsolete]//Etter G3.1_Release1
		LowMainPWSFault = 17,
		[System.Obsolete]//Etter G3.1_Release1
		TLONACKFault = 18,
		HighCurrentConsumptionFault = 19,
		PoolChecksumFault = 20,
		ProgramFault = 21,
		
		// N: Denne er delt opp.
		ExternalPowerSupplyDelayedMainsFaultInput = 22,
		ExternalPowerSupplyDelayedBatteryFaultInput = 23,
		
		NoConnectionWithMMIFault = 24,
		
		/// <summary>
		/// Obsolete members stay in the enum so that stored numeric values still decode.
		/// </summary>
		[System.Obsolete]
		NoConnectionWithEBLTalkFault = 25,

		PrinterFault = 26,
		
		MMICRCFault = 27,

		ExtinguishingSystemFault = 28,
		
		FaultWarningRoutingEquipmentFault = 29,
		
		FBSilenceSwitchFault = 30,
		
		TemperatureSensorFault = 31,
		
		SecondBoard1590Fault = 32,
		
		NetworkCablesMixedFault = 33,
		
		DisplayUnitCablesMixedFault = 34,

		LowPerformancePrimaryNetwork = 35,

		LowPerformanceSecondaryNetwork = 36,

		WrongPrimaryNetworkConnections = 37,

		WrongSecondaryNetworkConnections = 38,

		PrimaryBatteryNotConnectedFault = 39,

		SecondaryBatteryNotConnectedFault = 40,

		LowPrimaryBatteryCapacityFault = 41,

		LowSecondaryBatteryCapacityFault = 42,

		AlarmRoutingEquipmentFault = 43,
		// Further names the callers use.
		ATRFUSEFALIUT = 44,
		BOARD1590WRONG = 45,
		CHARGERFAULT = 46,
		CHECKSUMMMIFAULTY = 47,
		CONNECTIONMMIFAULTY = 48,
		ChecksumMMIFault = 49,
		ChecksumProgramFault = 50,
		EARTHFAULTTOANOD = 51,
		EARTHFAULTTOCATHOD = 52,
		EXTERNALPWSBATTERYDELAYED = 53,
		EXTERNALPWSMAINSDELAYED = 54,
		EarthFaultToAnod = 55,
		EarthFaultToChatod = 56,
		ExternalPWSFuseFaultEvent = 57,
		ExternalPowerSupplyDelayedBatteryFault = 58,
		ExternalPowerSupplyDelayedMainsFault = 59,
		IGNITIONSYSTEMFAULTY = 60,
		IVFAULTY = 61,
		LoopNotsOK = 62,
		LowPrimaryBatteryCapacityFcombau = 63,
		LowSecondaryBatteryCapacityFcombau = 64,
		MAINFAULT = 65,
		NETWORKCABLEMIXUP = 66,
		NOREPLYEXTERNALFUSE = 67,
		POWERSUPPLYCAPACITY = 68,
		PRINTERFAULTY = 69,
		PROGRAMCHECKSUM = 70,
		PowerModuleFault = 71,
		SECONDBOARD1590WRONG = 72,
		SSDELECTRICAL = 73,
		SSDRAMERROR = 74,
		SSDROMERROR = 75,
		SYSTEMUNDERVOLTAGE = 76,
		TEMPERATURFAULTY = 77,
		VERSIONERROR = 78,
		WrongPrimaryNetworkConnectionsFcombau = 79,
		WrongSecondaryNetworkConnectionsFcombau = 80,
		// Other names of the members above.
		BATTERYNOTCONNECTED = BatteryNotConnectedFault,
		EXTERNALPWSFUSEFAULT = ExternalPWSFuseFault,
		FBSILENCESWITCHFAULT = FBSilenceSwitchFault,
		HIGHCURRENTCONSUMPTION = HighCurrentConsumptionFault,
		LowPerformancePrimaryNetworkFault = LowPerformancePrimaryNetwork,
		LowPerformanceSecondaryNetworkFault = LowPerformanceSecondaryNetwork,
		PrimaryBatteryNotConnected = PrimaryBatteryNotConnectedFault,
		SecondaryBatteryNotConnected = SecondaryBatteryNotConnectedFault,
	}

	public enum eLoopFaultType
	{
		/// <summary>
		/// Numbering differs from the EBL512 loop fault types, so values must not be cast between
		/// the two enums.
		/// </summary>
		OpenCircuit = 0,
		ShortCircuit = 1,
		CablesMixed = 2,
		ShortCircuitInternalCOMLoop = 3,
		SeveralFaults = 4,
		FuseFault = 5,
		HighCurrent = 6,
		HighResistance = 7,
		// Further names the callers use.
		Configuration = 8,
		Earth = 9,
		FuseBlown = 10,
		FuseOpenCircuited = 11,
		FuseProblem = 12,
		GeneralFault = 13,
		HighCurrentLoopFault = 14,
		InternalShortCircuit = 15,
		InternalShortCircuitLoopFault = 16,
		InternalShortcircuit = 17,
		LCNLoopFault = 18,
		LCNmast = 19,
		LineCircuitNMAST = 20,
		LoopFuseSecondCandidate = 21,
		LoopHighCurrentSecondCandidate = 22,
		Multiple = 23,
		MultipleFaultLoopFault = 24,
		MultipleFaults = 25,
		MultipleLoopFaults = 26,
		NoResponseFromLoopUnit = 27,
		OpenCircuited = 28,
		Overcurrent = 29,
		ShortCircuited = 30,
		// Other names of the members above.
		Fuse = FuseFault,
		Shortcircuit = ShortCircuit,
	}
	
	public enum eLoopUnitFaultType
	{
		/// <summary>
		/// No Reply From Unit
		/// </summary>
		NoReplyFault = 0,

		LoopUnitWrongTypeFault = 1,
		GeneralSensorLoopUnitFault = 2,
		GeneralInputLoopUnitFault = 3,
		OutputLoopUnitFault = 4,

		FuseLoopUnitFault = 5,
		BatteryLoopUnitFault = 6,
		ChargeLoopUnitFault = 7,
		EarthLoopUnitFault = 8,
		WrongALFAIdLoopUnitFault = 9,
		ALFADisplayLoopUnitFault = 10,
		DoubleAddressFault = 11,
		GeneralLoopUnitFault = 12,
		MainsFault = 13,
		PowerOutFault = 14,
		LowVoltageFault = 15,
		
		/// <summary>
		/// Alarm Line From CU Overload
		/// </summary>
		AlarmFromCUInputFault = 16,
		
		/// <summary>
		/// External Powersupply delayed INPUT fault
		/// Byttet ut med ExternalPowerSupply[Mains/Battery]DelayedFaultInput
		/// Siden disse er enhetsdesendete kan denne feilen ikke gjenskape resultatet
		/// Funksjonaliteten som tilsvarer denne feilen i G2 er beholdt men er ikke begrenset til integrering med Crowcon systemet
		/// Den oppførsel er nå å generell til å støtte denne feilen unikt.
		/// </summary>
		[System.Obsolete]//Etter G3.3_Release3
		ExternalPowerSupplyInputFault = 17,
		
		DetectorRemovedFault = 18,
		GeneralAspectFault = 19,
		AspectNotCalibratedFault = 20,
		LowBatteryCapacityFault = 21,

		
		TemperatureLoopUnitFault = 22,
		// Further names the callers use.
		AC_SUPPLY = 23,
		ALFADisplay = 24,
		ALFADisplayFault = 25,
		ASPECTFAULT = 26,
		ASPECT_NOT_CALIBRERATED = 27,
		Aspect = 28,
		AspectCalibrationNecessaryFault = 29,
		AspectFault = 30,
		AutonomousDeviceSensorRemovedFault = 31,
		BATTERY = 32,
		BATTERY_FAULT = 33,
		Battery = 34,
		BatteryFault = 35,
		BatteryLowCapacityFault = 36,
		BatteryLowFault = 37,
		CHARGE = 38,
		CHARGE_FAULT = 39,
		COMM_ERROR = 40,
		COMM_MISSING = 41,
		Charge = 42,
		ChargeFault = 43,
		CircuitVoltage = 44,
		DoubleAddresses = 45,
		EARTH_FAULT = 46,
		EARTH_PROC_SENSOR = 47,
		EXTERN_POWER_SUPPLY = 48,
		EXT_PSU_FAULT = 49,
		Earth = 50,
		EarthFault = 51,
		ExPowerSupplyFault = 52,
		External24VPower = 53,
		ExternalPowerFail = 54,
		ExternalPowerSupplyFault = 55,
		FAULTDELIVERINGLOOPUNIT = 56,
		FUSE_FAULT = 57,
		Fuse = 58,
		FuseFault = 59,
		GENERALINPUTFAULT = 60,
		GENERALREPLYFAULT = 61,
		GeneralFault = 62,
		GeneralInputFault = 63,
		GeneralOutputFault = 64,
		GeneralSensorFault = 65,
		INPUT_FAULT = 66,
		Input = 67,
		LU_COMM_FAILED = 68,
		LU_INTERNAL_FAULT = 69,
		MainFault = 70,
		MainFaultOff = 71,
		MimicDiagram = 72,
		OPEN_DETECTOR = 73,
		OutputFault = 74,
		POWER_OUT_OF_RANGE = 75,
		PowerModuleFault = 76,
		PowerOutput = 77,
		SCINumberIllegal = 78,
		SENSFAULT = 79,
		SENSOR_VOLTAGE_TOO_LOW = 80,
		SHORT_CIRCUIT = 81,
		SICC = 82,
		SID = 83,
		Sensor = 84,
		SensorFault = 85,
		TEMPETRATURE_FAULT = 86,
		Temperature = 87,
		TemperatureFault = 88,
		VADFuseFault = 89,
		WRONGLOOPUNITTYPE = 90,
		WRONGTYPE = 91,
		WRONG_POLARITY = 92,
		WRONG_TYPE = 93,
		WrongALFAId = 94,
		WrongALFAIdFault = 95,
		WrongType = 96,
		wrngALFAID = 97,
		// Other names of the members above.
		AspectNotCalibrated = AspectNotCalibratedFault,
		DETECTOR_REMOVED = DetectorRemovedFault,
		DetectorRemoved = DetectorRemovedFault,
		DoubleAddress = DoubleAddressFault,
		GENERALLOOPUNITFAULT = GeneralLoopUnitFault,
		LOW_BATTERYCAPACITY_FAULT = LowBatteryCapacityFault,
		LOW_VOLTAGE_FAULT = LowVoltageFault,
		LowBatteryCapacity = LowBatteryCapacityFault,
		MAINS_FAULT = MainsFault,
		Mains = MainsFault,
		NO_REPLY = NoReplyFault,
		NoReply = NoReplyFault,
		POWEROUT_FAULT = PowerOutFault,
		doubleAddress = DoubleAddressFault,
	}
	/// <summary>
	/// A shorter subset whose numbers differ from eLoopUnitFaultType. For example,
	/// GeneralAspectFault is 3 here but 19 there.
	/// </summary>
	public enum eTwoAlarmPointsLoopUnitFaultType {
		/// <summary>
		/// No Reply From Unit
		/// </summary>
		NoReplyFault = 0,

		LoopUnitWrongTypeFault = 1,
		GeneralSensorLoopUnitFault = 2,
		GeneralAspectFault = 3,
		AspectNotCalibratedFault = 4,
		// Further names the callers use.
		Aspect = 5,
		GeneralSensorFault = 6,
		NoReplyLoopUnitFault = 7,
		PowerModuleFault = 8,
		Sensor = 9,
		SmokeFaultLoopNmbrAlarmPointOne = 10,
		WrongType = 11,
		// Other names of the members above.
		AspectNotCalibrated = AspectNotCalibratedFault,
		NoReply = NoReplyFault,
	}
	public enum eFreeTextType
	{
		// N: Varselutgang
		AlarmPoint = 0,

		// N: Brannkryssfunksjon
		Interlocking = 1,

		// N: Systemvarsel utgang
		ExternalFault = 2,

		// N: Teknisk utgang
		TechnicalWarning = 3,
		// Further names the callers use.
		AlarmText = 4,
		Fault = 5,
		StationMessage = 6,
		Technical = 7,
	}
}
