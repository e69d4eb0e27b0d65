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

		AlarmRoutingEquipmentFault = 43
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
		HighResistance = 7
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

		
		TemperatureLoopUnitFault = 22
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
		AspectNotCalibratedFault = 4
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
		TechnicalWarning = 3
	}
}
