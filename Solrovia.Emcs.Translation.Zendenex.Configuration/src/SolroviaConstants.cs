/*
 * Fixed limits and block byte lengths for the controller configuration. The first group caps how
 * many inputs, outputs, areas, readers and other items there can be. The second group gives the
 * byte length of each configuration block, and several blocks have a larger enhanced-mode length
 * as well. Every member is a const Int32, so C# copies its value into each assembly that uses it
 * at compile time; after a value changes, those assemblies must be rebuilt to see it.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// All CPC constant values
    /// </summary>
    public static class SolroviaConstants
    {
        /// <summary>
        /// MaxInputs (256) is one more than MaxPhysicalAddress (255) and equals MaxInputGroups ×
        /// MaxInputSubgroups (32 × 8). The three are separate constants, so changing one leaves the
        /// others as they are.
        /// </summary>
        public const Int32 MaxInputs = 256;
        public const Int32 MaxInputGroups = 32;
        public const Int32 MaxInputSubgroups = 8;
        public const Int32 MaxOutputs = 64;
        public const Int32 MaxAlarmAreas = 32; // (v5.9), previously 16
        public const Int32 MaxReaderAreas = 254; // Previously 64, part of 4801
        public const Int32 MaxReaders = 64;
        public const Int32 MaxDoorControllerTypes = 12;
        public const Int32 MaxReaderModels = 37;
        public const Int32 MaxKeypads = 16;
        public const Int32 MaxDevices = 64;
        public const Int32 MaxElevators = 64;
        public const Int32 MaxFloors = 128;
        public const Int32 MaxElevatorAreas = 256;
        public const Int32 MaxTimeZones = 32;
        public const Int32 MaxUnlockedFloors = 32;
        public const Int32 MaxConfigurationAreas = 8;
        public const Int32 MaxHourProfiles = 32;
        public const Int32 MaxCameras = 16;
        public const Int32 MaxAreaProfiles = 16;
        public const Int32 MaxParityConfigurations = 16;
        public const Int32 MaxCardTypes = 256;
        public const Int32 MaxCounterParameters = 32;
        public const Int32 MaxAnalogueInputs = 64;
        public const Int32 MaxPowerSupplies = 12;
        public const Int32 MaxSolrovia1076VCLogicalVaultControllerNumber = 16;
        public const Int32 MaxAlarmTimeSchedules = 8; // v7.3
        public const Int32 MaxPhysicalAddress = 255;
        public const Int32 MaxActivations = 15;
        public const Int32 MaxPulseCounters = 32;
        public const Int32 MaxVocabularyId = 255;		// v7.0

		// Block Sizes
		public const Int32 InputBlockSize = 5;
		/// <summary>
		/// Each block size is a byte length; the advanced input block (7) is two bytes longer than
		/// the normal one (5).
		/// </summary>
		public const Int32 InputAdvancedBlockSize = 7;
		public const Int32 KeypadBlockSize = 3;
		/// <summary>
		/// The enhanced-mode keypad block (6) is twice the normal 3 bytes, so the two constants are
		/// not interchangeable when sizing a keypad block.
		/// </summary>
		public const Int32 KeypadEnhancedModeBlockSize = 6; // v7.1
		public const Int32 DeviceBlockSize = 5;
        public const Int32 ReaderBlockSize = 44;
        public const Int32 ElevatorBlockSize = 30;
        public const Int32 UnlockedFloorsBlockSize = 25;
        public const Int32 NormalHoursProfilesBlockSize = 320;
        /// <summary>
        /// A single constant covers hours definitions; its enhanced size of 224 is four times 56,
        /// while the guard and service hours definitions take only 8 bytes each.
        /// </summary>
        public const Int32 HoursDefinitionsBlockSize = 56;
        public const Int32 HoursDefinitionsEnhancedModeBlockSize = 224; // v7.0
        public const Int32 AtmCleanerHoursProfilesBlockSize = 192;
        public const Int32 GuardHoursDefinitionsBlockSize = 8;
        public const Int32 ServiceHoursDefinitionsBlockSize = 8;
        public const Int32 AreaDescriptionsBlockSize = 8;
        /// <summary>
        /// Enhanced area definitions take 522 bytes against 150, a growth of 372. The other
        /// enhanced pairs grow far less: system general parameters by 3 (76 to 79) and extra system
        /// parameters by 18 (43 to 61).
        /// </summary>
        public const Int32 AreaDefinitionsBlockSize = 150;
        public const Int32 AreaDefinitionsEnhancedModeBlockSize = 522; // v7.3.5
        public const Int32 SystemGeneralParametersBlockSize = 76;
        public const Int32 SystemGeneralParametersEnhancedModeBlockSize = 79; // v7.0
        public const Int32 ExtraSystemParametersBlockSize = 43;
        public const Int32 ExtraSystemParametersEnhancedModeBlockSize = 61; // v7.0
        /// <summary>
        /// The temporary schedule pool grows by 24 bytes in enhanced mode (160 to 184), and the
        /// alarm yearly calendar by 4 (48 to 52).
        /// </summary>
        public const Int32 TemporarySchedulePoolBlockSize = 160;
        public const Int32 TemporarySchedulePoolEnhancedModeBlockSize = 184; // v7.3
        public const Int32 AlarmYearlyCalendarBlockSize = 48;
        public const Int32 AlarmYearlyCalendarEnhancedBlockSize = 52; // v7.3
        public const Int32 AlarmTimeSchedulesBlockSize = 96;
        public const Int32 ReaderTimeZonesBlockSize = 60;
        public const Int32 YearlyCalendarDataBlockSize = 48;
        public const Int32 YearlyCalendarTypesBlockSize = 96;
        public const Int32 UserDefinedInputVocabularyBlockSize = 120;
        public const Int32 OutputFilmCameraConfigurationBlockSize = 46;
        public const Int32 UserNamesBlockSize = 1980;
        /// <summary>
        /// The 64-user and 99-user configurations share 444 bytes in normal mode, so only their
        /// enhanced sizes, 738 and 837, tell them apart; those two differ by 99.
        /// </summary>
        public const Int32 AlarmUserConfiguration64BlockSize = 444;
        public const Int32 AlarmUserConfiguration99BlockSize = 444;
        public const Int32 AlarmUserConfiguration64EnhancedModeBlockSize = 738; // v7.1
        public const Int32 AlarmUserConfiguration99EnhancedModeBlockSize = 837; // v7.1
        /// <summary>
        /// Enhanced event configuration takes 112 bytes, 48 more than the normal 64.
        /// </summary>
        public const Int32 EventConfigurationBlockSize = 64;
        public const Int32 EventConfigurationEnhancedModeBlockSize = 112; // v6.4
        public const Int32 UdpIPProtocolOnEthernetBlockSize = 77;
        public const Int32 ControllerDialupProtocolBlockSize = 57;
        public const Int32 SolroviaStreamingProtocolParametersBlockSize = 7;
        /// <summary>
        /// BuildingManagementSystemGeneralConfigurationBlockSize, the constant the comment points
        /// to, is 8 bytes.
        /// </summary>
        public const Int32 BuildingManagementSystemParametersBlockSize = 3; // DEPRECATED, use BuildingManagementSystemGeneralConfigurationBlockSize
        public const Int32 NetworkGeneralParametersBlockSize = 37;
        public const Int32 ModemStringsBlockSize = 128;
        public const Int32 BaseStationParametersBlockSize = 98;
        public const Int32 MessageFiltersBlockSize = 17;
        public const Int32 SimpleNetworkManagementParametersBlockSize = 32;
        public const Int32 ScratchpadBlockSize = 240;
        public const Int32 PasswordsBlockSize = 128;
        public const Int32 PeerParametersBlockSize = 74;
        public const Int32 RemoteMaintenanceBlockSize = 36;
        public const Int32 GeneralPurposeInternetProtocolParametersBlockSize = 180;
        public const Int32 VaultControllerParametersBlockSize = 32;
        public const Int32 FirebirdParametersBlockSize = 232;
        /// <summary>
        /// This block is 9 bytes shorter than NetworkGeneralParametersBlockSize (28 against 37).
        /// </summary>
        public const Int32 NetworkGeneralParameters8001BlockSize = 28;
        public const Int32 PowerMonitorBlockSize = 14;
        public const Int32 UdpIPProtocolOnPppBlockSize = 121;
        public const Int32 SolroviaCommunicationProtocolSerialBlockSize = 24;
        public const Int32 GeneralCommunicationsSerialBlockSize = 16;
        public const Int32 InovonicsSerialSerialBlockSize = 20;		// v7.0
        public const Int32 DeviceLoopSerialBlockSize = 20;
        public const Int32 PrinterSerialBlockSize = 15;
        public const Int32 GentSerialBlockSize = 16;
        public const Int32 PagerSerialBlockSize = 24;
        public const Int32 ElevatorHighLevelInterfaceSerialBlockSize = 21;
        public const Int32 VelveroSerialBlockSize = 25;
        public const Int32 ModbusSerialBlockSize = 16;
        public const Int32 WyrelessAccessSerialBlockSize = 16;
        public const Int32 TimeconAccessSerialBlockSize = 22;
        public const Int32 DvrSerialBlockSize = 48;
        public const Int32 IrisSerialBlockSize = 14;
        public const Int32 AperioSerialBlockSize = 13;
        public const Int32 LikonSerialBlockSize = 13;
        /// <summary>
        /// The alarm macro block (2048) matches BacNetParametersBlockSize, and the BMS macro block
        /// is half that; only VocabularyDataBlockSize (5100) is larger than 2048.
        /// </summary>
        public const Int32 AlarmMacroBlockSize = 2048;
        public const Int32 BuildingManagementSystemMacroBlockSize = 1024;
        public const Int32 ReaderEventsBlockSize = 448;
        public const Int32 UnusedPortSize = 4;
        public const Int32 AreaProfileBlockSize = 24;
        public const Int32 ParityConfigurationBlockSize = 28;
        public const Int32 CardTypeBlockSize = 12;
        public const Int32 CounterParameterBlockSize = 8;
        public const Int32 AnalogueInputBlockSize = 5;
        public const Int32 ModbusParametersBlockSize = 256;
        public const Int32 BacNetParametersBlockSize = 2048;
        public const Int32 ActivationsBlockSize = 320;
        /// <summary>
        /// 5100 is 255 × 20, a whole multiple of MaxVocabularyId.
        /// </summary>
        public const Int32 VocabularyDataBlockSize = 5100;		// v7.0
        public const Int32 PulseCounterParameterBlockSize = 6;
        /// <summary>
        /// At 8 bytes, this general configuration block is larger than the deprecated BMS
        /// parameters block, which is 3.
        /// </summary>
        public const Int32 BuildingManagementSystemGeneralConfigurationBlockSize = 8;
	    public const Int32 GlobalResistorSettingsBlockSize = 4;
        public const Int32 InputDeviceBlockSize = 3;
        public const Int32 ExtendedGeneralSystemParametersBlockSize = 3;
        /// <summary>
        /// The reader descriptions block is 1024 bytes, the same as
        /// BuildingManagementSystemMacroBlockSize.
        /// </summary>
        public const Int32 ReaderDescriptionsBlockSize = 1024;
    }
}
