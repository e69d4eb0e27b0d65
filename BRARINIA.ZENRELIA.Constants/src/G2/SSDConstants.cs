/*
 * Fixes the byte layout of a G2 system-setup image. Each section has a start offset, a record size
 * and a record count, and the sections run from offset 0 up to a two-byte checksum at 0xE5EA, for
 * SSDSize bytes in all. In most sections the next start equals Start + Size × NumberOf, so
 * resizing a section shifts every later start. Numeric code lists for unit types, country
 * conventions and input types follow the layout.
 */
using System;

namespace BRARINIA.ZENRELIA.G2
{
	public class SSDConstants
	{
		// Start versions
		public const uint StartVersion = 0;
		/// <summary>
		/// The two version bytes at offset 0 are why alarm points begin at 0x0002.
		/// </summary>
		public const uint SizeVersion = 2;
		public const int Version = 128;

		// Start alarm points
		public const uint StartAlarmPointSSD = 0x0002;
		/// <summary>
		/// 128 records of 44 bytes take 5632 (0x1600) bytes, so alarm zones start at 0x0002 +
		/// 0x1600 = 0x1602.
		/// </summary>
		public const uint SizeAlarmPointSSD = 44;
		public const uint NumberOfAlarmPointSSD = 128;
		// Start alarm zones
		public const uint StartAlarmZoneSSD = 0x1602;
		/// <summary>
		/// 32 × 42 = 1344 (0x540), and 0x1602 + 0x540 = 0x1B42, the loop unit start.
		/// </summary>
		public const uint SizeAlarmZoneSSD = 42;
		public const uint NumberOfAlarmZoneSSD = 32;
		// Start loop Units
		public const uint StartLoopUnitSSD = 0x1B42;
		public const uint SizeLoopUnitSSD = 8;
		public const uint NumberOfLoopUnitSSD = 128;
		// Start alarm algorithms
		public const uint StartAlarmAlgorithmSSD = 0x1F42;
		/// <summary>
		/// 20 × 14 = 280 (0x118), so this section ends at 0x1F42 + 0x118 = 0x205A, where
		/// programmable outputs begin.
		/// </summary>
		public const uint SizeAlarmAlgorithmSSD = 14;
		public const uint NumberOfAlarmAlgorithmSSD = 20;
		// Start programmable outputs
		public const uint StartProgOutputSSD = 0x205A;
		public const uint SizeProgOutputSSD = 4;
		public const uint NumberOfProgOutputSSD = 200;
		// Start wave forms
		public const uint StartWaveFormSSD = 0x237A;
		public const uint SizeWaveFormSSD = 4;
		public const uint NumberOfWaveFormSSD = 10;
		// Start general inputs
		public const uint StartGeneralInputSSD = 0x23A2;
		public const uint SizeGeneralInputSSD = 2;
		public const uint NumberOfGeneralInputSSD = 35;
		// Start interlocking
		public const uint StartInterlockingSSD = 0x23E8;
		/// <summary>
		/// 32 × 44 = 1408 (0x580), ending at 0x23E8 + 0x580 = 0x2968, the external fault start.
		/// </summary>
		public const uint SizeInterlockingSSD = 44;
		public const uint NumberOfInterlockingSSD = 32;
		// Start external faults
		public const uint StartExternalFaultSSD = 0x2968;
		public const uint SizeExternalFaultSSD = 42;
		public const uint NumberOfExternalFaultSSD = 16;
		// Start tables
		public const uint StartTableSSD = 0x2C08;
		/// <summary>
		/// A single 1028-byte record, so 0x2C08 + 0x404 = 0x300C.
		/// </summary>
		public const uint SizeTableSSD = 1028;
		public const uint NumberOfTableSSD = 1;
		// Start control unit
		public const uint StartControlUnitSSD = 0x300C;
		public const uint SizeControlUnitSSD = 318;
		public const uint NumberOfControlUnitSSD = 1;
		// Start alert annunciation board
		public const uint StartAlertAnnunciationSSD = 0x3014;
		public const uint SizeAlertAnnunciationSSD = 2;
		public const uint NumberOfAlertAnnunciationSSD = 1;
		// Start time channels
		public const uint StartTimeChannelSSD = 0x3016;
		public const uint SizeTimeChannelSSD = 64;
		public const uint NumberOfTimeChannelSSD = 4;
		// Start national holidays
		public const uint StartNationalHolidaySSD = 0x3116;
		public const uint SizeNationalHolidaySSD = 2;
		public const uint NumberOfNationalHolidaySSD = 20;
		// Start Day light saving
		public const uint StartDaylightSavingSSD = 0x3140;
		public const uint SizeDaylightSavingSSD = 6;
		public const uint NumberOfDaylightSavingSSD = 1;
		// Start fire door closing
		public const uint StartFireDoorClosingSSD = 0x3146;
		public const uint SizeFireDoorClosingSSD = 2;
		public const uint NumberOfFireDoorClosingSSD = 1;
		// Start delayed alarm time 
		public const uint StartDelayedAlarmTimeSSD = 0x3148;
		public const uint SizeDelayedAlarmTimeSSD = 2;
		public const uint NumberOfDelayedAlarmTimeSSD = 1;
		// Start control expressions
		public const uint StartControlExpressionSSD = 0x314A;
		public const uint SizeControlExpressionSSD = 6;
		/// <summary>
		/// 1000 records of 6 bytes take 6000 (0x1770) bytes, ending at 0x314A + 0x1770 = 0x48BA,
		/// where the name string begins.
		/// </summary>
		public const uint NumberOfControlExpressionSSD = 1000;
		// Start system name, location and customer
		public const uint StartSSDNameString = 0x48BA;
		public const uint SizeSSDNameString = 92;
		public const uint NumberOfSSDNameString = 1;
		// Start DU loop enable setting
		public const uint StartDULoopSSD = 0x4916;
		public const uint SizeDULoopSSD = 1;
		/// <summary>
		/// Eight one-byte settings fill offsets 0x4916 to 0x491D.
		/// </summary>
		public const uint NumberOfDULoopSSD = 8;
		// Start expansion boards
		public const uint StartExpansionBoardSSD = 0x491E;
		public const uint SizeExpansionBoardSSD = 34;
		/// <summary>
		/// 4 × 34 = 136 (0x88), ending at 0x491E + 0x88 = 0x49A6, where the convention field
		/// begins.
		/// </summary>
		public const uint NumberOfExpansionBoardSSD = 4;
		// Start Country convention
		public const uint StartConventionSSD = 0x49A6;
		public const uint SizeConventionSSD = 2;
		/// <summary>
		/// Convention and language are single two-byte fields with no record count.
		/// </summary>
		public const uint StartLanguageSSD = 0x49A8;
		public const uint SizeLanguageSSD = 2;
		// Start Backup data
		public const uint StartBackupDataSSD = 0x49AA;
		/// <summary>
		/// 0x49AA + 0x9C40 = 0xE5EA, where the checksum starts.
		/// </summary>
		public const uint SizeBackupDataSSD = 0x9C40;	// 40000
		// Start Check sum
		public const uint StartChecksumSSD = 0xE5EA;
		public const uint SizeChecksumSSD = 2;
		// Total size
		public const uint SSDSize = 0xE5EC;

		public const int NumberOfBlocks = 0x4000;   // 16384

		// Type code definitions for specific unit types
		public const UInt16 HeatSensor3308 = 1;
		public const UInt16 ManualCallPoint3333 = 2;
		public const UInt16 IOUnit3361 = 3;
		public const UInt16 Addressable2VoltageOutputUnit3364 = 4;
		public const UInt16 AddressableExternalPowerSupply3366 = 5;
		public const UInt16 AddressableSiren3377 = 6;
		public const UInt16 AddressableSounderBase3378 = 7;
		public const UInt16 MultiSensor4300 = 8;
		public const UInt16 OpticalSensor4301 = 9;
		public const UInt16 ShortCircuitIsolator4370 = 10;
		public const UInt16 IOUnit9901 = 11;
		public const UInt16 IOUnit9902 = 12;
		public const UInt16 IOUnit9903 = 13;
		public const UInt16 IOUnit9904 = 14;
		public const UInt16 IOUnit9905 = 15;
		public const UInt16 IOUnit9906 = 16;
		public const UInt16 IOUnit9907 = 17;
		public const UInt16 IOUnit9909 = 18;
		public const UInt16 IOUnit9910 = 19;
		public const UInt16 IOUnit9911 = 20;
		public const UInt16 IOUnit9912 = 21;
		public const UInt16 IOUnit9913 = 22;
		public const UInt16 IOUnit9915 = 23;

		// Defines for upload checksum on last 2 bytes
		public const int UploadChecksumIndex = 65532;

		// Defines for country convention strings
		public const int ConventionSwedish = 0;
		public const int ConventionGerman = 1;
		public const int ConventionBritish = 2;
		public const int ConventionBritishMarineApplication = 3;
		public const int ConventionDanish = 4;
		public const int ConventionFinnish = 5;
		public const int ConventionNorwegian = 6;
		public const int ConventionCzech = 7;
		public const int ConventionPolish = 8;
		public const int ConventionChinese = 9;
		public const int ConventionSlovakian = 10;
		public const int ConventionBelgian = 11;
		public const int ConventionIrish = 12;
		public const int ConventionDutch = 13;
		public const int ConventionSpanish = 14;
		public const int ConventionPortuguese = 15;
		public const int ConventionItalian = 16;
		public const int ConventionHungarian = 17;
		public const int ConventionUkrainian = 18;
		public const int ConventionAustralian = 19;
		public const int ConventionBulgarian = 20;
		public const int ConventionEmirian = 21;
		public const int ConventionEgyptian = 22;
		public const int ConventionNewZealand = 23;
		public const int ConventionRussian = 24;
		public const int ConventionTurkey = 25;

		// Global input defines
		public const int SSDInputTypeNoInput = (0);
		public const int SSDInputTypeNotProgrammedInput = (1);
		public const int SSDInputTypeKeyCabinetInput = (2);
		public const int SSDInputTypeAlertAnnunciationAcknowledgeInput = (3);
		public const int SSDInputTypeAlertAnnunciationResetInput = (4);
		public const int SSDInputTypeExternalPowerFaultInput = (5);
		public const int SSDInputTypeExternalFusesFaultInput = (6);
		public const int SSDInputTypeExternalTimeChannelInput = (7);
		public const int SSDInputTypeGeneralFireInput = (8);
		public const int SSDInputTypeActivatedAlarmTransmitterInput = (9);
		public const int SSDInputTypeExternalProgrammableTextFaultInput = (10);
		public const int SSDInputTypeInterlockingInput = (11);
		public const int SSDInputTypeExternalPowerSupplyDelayedMainsFaultInput = (12);
		public const int SSDInputTypeExternalPowerSupplyDelayedBatteryFaultInput = (13);
		public const int SSDInputTypeFireDoorClosingTestInput = (14);
		public const int SSDInputTypePreWarningInput = (15);
		public const int SSDInputTypeActivatedFaultTransmitterInput = (16);
		public const int SSDInputTypeActivateOutputInput = (17);
		public const int SSDInputTypeAlarmDevicesOffOrDisableZonesInput = (18);
		public const int SSDInputTypeExtinguishingAlarmInput = (19);
		public const int SSDInputTypeFaultWarningRoutingEquipmentFaultInput = (20);
		public const int SSDInputTypeExtinguishingSystemFaultInput = (21);
		public const int SSDInputTypeExtinguishingSystemActivatedInput = (22);
		public const int SSDInputTypeActivatedKeyCabinetInput = (23);
		public const int SSDInputTypeEvacuate = (24);
	}
}
