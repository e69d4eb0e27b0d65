/*
 * Defines the numeric codes shared across the EBL device handling. They cover control-unit and
 * display-unit property indexes, event codes, display-unit kinds, tree icons, input and output
 * types, methods, network versions, node types and alarm states. Every member is pinned to an
 * explicit integer or counts up from one, so an integer cast to an enum (as the G3 import does
 * with display-unit types) lands on a fixed member, and renumbering a member changes what that
 * integer means. Several enums also carry alias members that share a value with another member.
 */
using System;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// Values run 0 to 3 without gaps.
    /// </summary>
    public enum ControlUnitProperties
    {
        TechId = 0,
        Version = 1,
        CalculatedChecksum = 2,
        ReceivedChecksum = 3
    }

    /// <summary>
    /// TechId, Type and Channel are 0 to 2; EBLNetRevision lies apart at 999, so a loop over 0 to 2
    /// does not reach it.
    /// </summary>
    public enum DisplayUnitProperties
    {
        TechId = 0,
        Type = 1,
        Channel = 2,
        EBLNetRevision = 999
    }

    #region Enums

    /// <summary>
    /// Event codes are grouped by source (alarms, control unit, loop, LEDs, expansion boards and
    /// others), but the numbers are not contiguous within a group. Alarm codes are 0 to 4 and then
    /// 125 to 127, and loop-unit faults continue at 114 to 149. Casting an integer that has no
    /// member, such as 5, gives an unnamed EBLEvent value rather than an error.
    /// </summary>
    public enum EBLEvent
    {

        AlarmPrewarning = 0,
        AlarmFire = 1,
        AlarmHeavy = 2,
        AlarmDependent = 3,
        AlarmAlertAnnouniciation = 4,
        /// <summary>
        /// These three alarm codes are 125 to 127, above the 0 to 4 run that Last marks, so a check
        /// of value &lt;= Last excludes them.
        /// </summary>
        AlarmDelayed = 125,
        AlarmSmokeWarning = 126,
        AlarmIsolated = 127,
        UnknownNodeFireAlarm = 111,
        AlarmStatus = 112,
        /// <summary>
        /// Control-unit faults start at 6; 5, 11, 12, 16 to 18, 22, 24, 26 and 27 have no member.
        /// </summary>
        ControlUnitEarthPlusFault = 6,
        ControlUnitEarthMinusFault = 7,
        ControlUnitNoBattery = 8,
        ControlUnitLowSystemVoltage = 9,
        ControlUnitMainsFault = 10,
        ControlUnitExternalPWSFault = 13,
        ControlUnitExternalFuseFault = 14,
        ControlUnitRestartFault = 15,
        ControlUnitTLONAckFault = 19,
        ControlUnitLowBatteryCapacityFault = 20,
        ControlUnitLowMainPWSFault = 21,
        ControlUnitHighCurrentFault = 23,
        ControlUnitProgramFault = 25,
        ControlUnitIncompatibleFault = 28,
        ControlUnitInterComFault = 29,

        /// <summary>
        /// Loop faults run contiguously from 30 to 50, with ChargeFault (47) among them. The
        /// loop-unit codes 114 to 142 below are declared here although their numbers lie elsewhere;
        /// only the explicit values count, not the order of declaration.
        /// </summary>
        LoopFuseFault = 30,
        LoopCutOffFault = 31,
        LoopShortCircuitFault = 32,
        LoopShortCircuitInternalFault = 33,
        LoopLCMixedFault = 34,
        LoopHighCurrentFault = 35,
        LoopGeneralFault = 36,
        LoopAlarmInputFault = 37,
        LoopUnitGeneralFault = 38,
        LoopUnitNoReplyFault = 39,
        LoopUnitWrongTypeFault = 40,
        LoopUnitFuseFault = 41,
        LoopUnitBatteryFault = 42,
        LoopUnitMainsFault = 43,
        LoopUnitEarthFault = 44,
        LoopUnit2235IdFault = 45,
        LoopUnitDoubleAddressFault = 46,
        ChargeFault = 47,
        LoopUnitPowerOutFault = 48,
        LoopUnitLowVoltageFault = 49,
        LoopUnitAlarmInputFault = 50,
        LoopUnitDetectorRemovedFault = 114,
        LoopUnitGeneralInputLoopUnitFault = 116,
        LoopUnitOutputLoopUnitFault = 118,
        LoopUnitWrongALFAIdLoopUnitFault = 119,
        LoopUnitGeneralAspectFault = 141,
        LoopUnitAspectNotCalibratedFault = 142,
        
        /// <summary>
        /// LED codes run 51 to 71 with 56 unassigned; 132 and 133 follow out of sequence.
        /// </summary>
        LEDVentilationActive = 51,
        LEDExtinguisherActive = 52,
        LEDExtinguisherDisabled = 53,
        LEDATRActive = 54,
        LEDATRDisabled = 55,
        LEDFTRDisabled = 57,
        LEDGeneralFault = 58,
        LEDPowerSupplyFault = 59,
        LEDFaultSignal = 60,
        LEDAlarmDevicesFault = 61,
        LEDAlarmDevicesDisabled = 62,
        LEDAlarmDevicesOff = 63,
        LEDFire = 64,
        LEDAlarmsQueued = 65,
        LEDEncapsulatedAlarm = 66,
        LEDGeneralDisabled = 67,
        LEDTestMode = 68,
        LEDDoorOpen = 69,
        LEDServiceSignal = 70,
        LEDAlertAnnunciation = 71,
        LEDOnlyNotAckedFaults = 132,
        LEDPowerOn = 133,
        
        ExpBoardGeneralFault = 72,
        ExpBoardFuseFault = 73,
        ExpBoardExtinguisherFault = 74,
        ExpBoardExtinguisherWireFault = 75,
        ExpBoardHighVoltageFault = 76,
        
        IOMatrixNoReplyFault = 77,
        IOMatrixWrongTypeFault = 78,
        IOMatrixGeneralFault = 79,
        DisplayUnitGeneralFault = 80,
        DisplayUnitCommFault = 81,
        DisplayUnitSSDFault = 82,
        FanControlGeneralFault = 83,
        SupervisedOutputFault = 84,
        InterlockingFault = 85,
        KeyCabinetFault = 86,
        ExternalFault = 87,
        HasControlsDisabled = 89,
        HasVentilationsDisabled = 90,
        HasExtinguishersDisabled = 91,
        HasAlarmDevicesDisabled = 92,
        HasATRsDisabled = 93,
        HasFTRsDisabled = 94,
        HasInterlockingsDisabled = 95,
        ItemBlocked = 97,
        LoopBlocked = 98,
        DoorSwitchStatus = 99,
        MethodOutputActive = 100,
        OutputActive = 101,
        InterlockingActive = 102,
        ServiceSignal = 103,
        ZoneInTestMode = 105,
        ItemBlockedByZone = 106,
        ItemBlockedByTimeChannel = 107,
        ItemBlockedByDoorSwitch = 108,
        ItemBlockedByEncapsulation = 109,
        OutputBlockedByControlUnit = 110,
        /// <summary>
        /// From here to 166 the codes are interleaved with numbers already used above, such as the
        /// loop-unit codes 141 and 142.
        /// </summary>
        NMASTExpansionBoardWrongTypeFault = 123,
        NMASTExpansionBoardNoReplyFault = 124,
        WebRs232ComError = 130,
        LoopSupervisedInputFault = 131,
        InputFault= 135,
        LoopSeveralFault = 137,
        LoopShortCircuitIsolatorFault = 138,
        TechnicalWarning = 140,
        WarningSystemPartlyDisabled = 143,
        MasterControlUnitComError = 144,
        OutputFuseFault = 145,
        ItemBlockSmoke = 146,
        LoopUnitLedActive = 147,
        LoopUnitLowBatteryCapacityFault = 148,
        LoopUnitTemperatureLoopUnitFault = 149,
        LoopZoneLineInputFault = 150,
        LoopAlarmFromCUInputFault = 152,
        MethodLoopUnitLedActived = 153,
        LoopHighResistantFault = 154,
        ItemBlockedByTimeChannelSmoke = 155,
        LoopDisconnected = 156,
        Output0FuseFault = 157,
        Output1FuseFault = 158,
        SystemDownloadInProgress = 159,
        ExitLightsTechnicalWarning = 160,
        ItemBlockedByParent = 161,
        ItemBlockedByLoop = 162,
        DisplayUnitCommPriFault = 163,
        DisplayUnitCommSecFault = 164,
        DisplayUnitSupplyPriFault = 165,
        DisplayUnitSupplySecFault = 166,


        /// <summary>
        /// Codes 200 to 227 form a separate block in which 202 has no member.
        /// </summary>
        ControlUnitATRFuseFault = 200,
        ControlUnitBoard1590Fault = 201,
        ControlUnitExternalPowerSupplyDelayedBatteryFaultInput = 203,
        ControlUnitExternalPowerSupplyDelayedMainsFaultInput = 204,
        ControlUnitExtinguishingSystemFault = 205,
        ControlUnitFaultWarningRoutingEquipmentFault = 206,
        ControlUnitFBSilenceSwitchFault = 207,
        ControlUnitMMICRCFault = 208,
        ControlUnitNoConnectionWithEBLTalkFault = 209,
        ControlUnitNoConnectionWithMMIFault = 210,
        ControlUnitPoolChecksumFault = 211,
        ControlUnitPrinterFault = 212,
        ControlUnitProductionSSDFault = 213,
        ControlUnitRTCRAMFault = 214,
        ControlUnitSecondBoard1590Fault = 215,
        ControlUnitSSDRAMFault = 216,
        ControlUnitSSDROMFault = 217,
        ControlUnitTemperatureSensorFault = 218,
        ControlUnitSSDVerifyFault = 219,
        HasAlarmDeviceForEvacuationDisabled = 220,
        ControlUnitNetworkCablesMixedFault = 221,
        ControlUnitRs232ComError = 222,
        ControlUnitDisplayUnitCablesMixedFault = 223,
        ControlUnitLowPerformancePrimaryNetwork = 224,
        ControlUnitLowPerformanceSecondaryNetwork = 225,
        ControlUnitWrongPrimaryNetworkConnections = 226,
        ControlUnitWrongSecondaryNetworkConnections = 227,
        // The last of the alarm events above, and the name the connection handling uses for the
        // lost link to the (master) control unit.
        Last = AlarmAlertAnnouniciation,
        /// <summary>
        /// Because both aliases share their numbers with other members (4 and 144), Enum.ToString
        /// on those values may return either name, and a switch cannot list an alias and its target
        /// as separate cases. In the block below, AlarmFire1 is 1000 and each following member
        /// counts up by one, so ItemBlockedByTCAndEncapsl is 1004.
        /// </summary>
        CommunicationError = MasterControlUnitComError,
        // Events of other panel generations that this handler does not register.
        AlarmFire1 = 1000, AlarmFire2, AlarmFireWarning1, AlarmFireWarning2, ItemBlockedByTCAndEncapsl

    }

    /// <summary>
    /// Base panel kinds are 0 to 4. Each 5054 variant adds 100 to its base kind and each
    /// second-version 5054 variant adds 200, for example EPU 2, EPU_5054 102 and EPU_5054v2 202.
    /// The German panels have no such variants. ImpDisplayUnit moves between these values with
    /// explicit switches, not arithmetic.
    /// </summary>
    public enum EBLDisplayUnit
    {
        FBP = 0,
        AAU = 1,
        EPU = 2,
        GermanControlPanel = 3,
        GermanIndicatingPanel = 4,

        FBP_5054 = 100,
        AAU_5054 = 101,
        EPU_5054 = 102,

        FBP_5054v2 = 200,
        AAU_5054v2 = 201,
        EPU_5054v2 = 202,

    }

    /// <summary>
    /// 32, 33, 37, 42, 43 and 67 to 69 are not assigned to any icon.
    /// </summary>
    public enum EBLIcon
    {
        Root = 0,
        ZoneFolder = 1,
        Zone = 2,
        AlarmPoint = 3,
        LoopInput = 4,
        AddressBus = 5,
        AddressUnit = 6,
        AlarmButton = 7,
        AlarmStorage = 8,
        ControlUnit = 9,
        ExpansionBoard = 10,
        FanIO = 11,
        GenericIO = 12,
        HeatSensor = 13,
        Input = 14,
        Inputs = 15,
        Interlocking = 16,
        IOCard = 17,
        Loop = 18,
        MultiSensor = 19,
        Output = 20,
        PowerUnit = 21,
        PresentationPanel = 22,
        DisplayUnit = 23,
        RelayOutputs = 24,
        ShortCircuitIsolator = 25,
        SounderBus = 26,
        SounderOutput = 27,
        VoltageOutputs = 28,
        AnalogOutputUnit = 29,
        SmokeSensor = 30,
        EventAlarm = 31,
        EventError = 34,
        EventInformation = 35,
        EventDisabled = 36,
        MethodGeneral = 38,
        MethodOff = 39,
        MethodOn = 40,
        MethodPnP = 41,
        EBLSum = 44,
        MethodBlock = 45,
        MethodEnableBlock = 46,
        AddressableBeacon = 47,
        WirelessBaseStation_4620 = 48,
        WirelessSmokeDetector_4611 = 49,
        GeneralDetector = 50,
        ExpansionCardsFolder = 51,
        InterlockingsFolder = 52,
        PanelsFolder = 53,
        FaultTransmitter = 54,
        AlarmTransmitter = 55,
        MultiSensorHeatDisabled = 56,
        CODetector4402 = 57,
        AspectLazeer = 58,
        ExitLight_MXE = 59,
        AddressableBeacon4480 = 60,
        AddressableBeacon4482 = 61,
        AnalogInputUnit4462 = 62,
        SounderOutput4487 = 63,

        MethodTimeBlock = 64,
        AlarmButtonWireLess = 65,
        EventDownloading = 66,
        AlarmStorageWireless = 70,
        ExitLight_MXER = 71,
        ExitLight_MXL = 72,
        RelayOutputLoopUnit = 73
    }

    /// <summary>
    /// Contiguous from 0 to 31, with Unused at 0, so a default-initialised field of this type reads
    /// as Unused. AlertAnnounciationReset (5) and AlertAnnunciationReset (26) are separate members
    /// with different values despite their near-identical names.
    /// </summary>
    public enum EBLInputType
    {
	    Unused								        = 0,
	    KeyCabinetAlarm						        = 1,
	    AlertAnnunciationAcknowledge				= 2,
	    Interlocking								= 3,
	    FireDoorClosingTest						    = 4,
	    AlertAnnounciationReset					    = 5,
	    FaultSignalExternalPowerSupply				= 6,
	    AlarmPoint									= 7,
	    ActivatedRoutingEquipment					= 8,
	    ExternalFault								= 9,
	    ActivatedExtinguisher						= 10,
	    ExtinguisherStart							= 11,
	    ExtinguisherStop							= 12,
	    LossOfMainPowerSourceToExternalPowerSupply	= 13,
	    PreWarning									= 14,
	    LossOfBatteryChargeToExternalPowerSupply	= 15,
	    Evacuate									= 16,
	    ActivatedFireVentilation					= 17,
	    ExtinguishingAlarm							= 18,
	    ActivateOutput								= 19,
	    SilenceAlarms								= 20,
	    FaultSignalExternalFuses					= 21,
	    ExternalTimeChannel						    = 22,
	    ActivatedFaultTransmitter					= 23,
	    ActivatedKeyCabinet						    = 24,
	    AlarmDevicesOffOrDisableZones				= 25,
	    AlertAnnunciationReset						= 26,
	    ExternalPowerSupplyDelayedBatteryFault		= 27,
	    ExternalPowerSupplyDelayedMainsFault		= 28,
	    ExtinguishingSystemFault					= 29,
	    FaultWarningRoutingEquipmentFault			= 30,
	    TechnicalWarning							= 31
    }

    /// <summary>
    /// Opposite actions mostly sit on adjacent values (EnableAllControls 0 and DisableAllControls
    /// 1, UnblockSmoke 12 and BlockSmoke 13); 10 and 11 have no member.
    /// </summary>
    public enum EBLMethod
    {
        EnableAllControls = 0,
        DisableAllControls = 1,
        EnableAllVentilations = 2,
        DisableAllVentilations = 3,
        EnableAllExtinguishers = 4,
        DisableAllExtinguishers = 5,
        EnableAllAlarmDevices = 6,
        DisableAllAlarmDevices = 7,
        ActivateTestMode = 8,
        InactivateTestMode = 9,
        UnblockSmoke = 12,
        BlockSmoke = 13,
        UnblockLoop = 14,
        BlockLoop = 15,
        ActivateInterlockingOutput = 16,
        InactivateInterlockingOutput = 17,
        ActivateOutput = 18,
        InactivateOutput = 19,
        GenerateFromFile = 20,
        ResetAllFanControls = 21,
        ShowSensorValues = 22,
        GetSensorValues = 23,
        VerifySSD = 24,
        ActivateLoopUnitLed = 25,
        InactivateLoopUnitLed = 26,
        EnableATR = 27,
        DisableATR = 28,
        EnableFTR = 29,
        DisableFTR = 30,
        BlockTimeSmoke = 31,
    }

    /// <summary>
    /// Within the G3 members the values rise with the version in the name, from 0 for 1.1 through 3
    /// for 2.0 up to 21 for 3.7, so ordering comparisons between G3 members follow those version
    /// numbers; 1 and 2 have no member.
    /// </summary>
    public enum EBLNetVersions
    {
        EBLNET_G3_1_1 = 0,
        EBLNET_G3_2_0 = 3,
        EBLNET_G3_2_1 = 4,
        EBLNET_G3_2_2 = 5,
        EBLNET_G3_2_3 = 6,
        EBLNET_G3_2_4 = 7,
        EBLNET_G3_2_5 = 8,
        EBLNET_G3_2_6 = 9,
        EBLNET_G3_2_8 = 10,
        EBLNET_G3_2_9 = 11,
        EBLNET_G3_2_10= 12,
        EBLNET_G3_2_11= 13,
        EBLNET_G3_3_0 = 14,
        EBLNET_G3_3_1 = 15,
        EBLNET_G3_3_2 = 16,
        EBLNET_G3_3_3 = 17,
        EBLNET_G3_3_4 = 18,
        EBLNET_G3_3_5 = 19,
        EBLNET_G3_3_6 = 20,
        EBLNET_G3_3_7 = 21,

        /// <summary>
        /// The United members sit at 999 and 1000 and the later generations at 2000 and up, so each
        /// of them compares greater than any G3 member.
        /// </summary>
        EBLNET_United_2_7 = 1000,
        // Versions of other panel generations, which this handler compares against.
        EBLNET_United_2_0 = 999,
        GardTech = 2000,
        V7 = 2001,
        EBLNET_VERSION_G4 = 2002,
        EBLNET_VERSION_MX2 = 2003
    }

    /// <summary>
    /// Node-type codes 0 to 122 for the G3 tree; 72 to 98 have no member.
    /// </summary>
    public enum EBLNodeType
    {
        Root=0,
        ControlUnit=1,
        AlarmPoint=2,
        ZoneFolder=3,
        Zone=4,
        LoopNMast=5,
        LoopAUT=6,
        LoopDET8=7,
        LoopInput=8,
        ExpBoardDET8_1580=9,
        ExpBoardRE8_1581=10,
        ExpBoardFBP_1582=11,
        ExpBoardGFBP_1583=12,
        ExpBoardFBP_1587=13,
        ExpBoardBS4_1584=14,
        LoopUnitOPT_2210_Master=15,
        LoopUnitOPT_2304=16,
        LoopUnitOPT_4401_4301_3304=17,
        LoopUnitION_2210_Master=18,
        LoopUnitION_2300=19,
        LoopUnitAHD_2340_2341=20,
        LoopUnitAHD_3308=21,
        LoopUnitAMD_4400_4300_3316_Master=22,
        LoopUnitAMD_4400_4300_3316_Slave=23,
        LoopUnitMCP_2333=24,
        LoopUnitMCP_3333=25,
        LoopUnitIO_3361=26,
        LoopUnitIO_3361_4461_FAN=27,
        LoopUnitDU_2235=28,
        LoopUnitRU4_2265=29,
        LoopUnitSU4_2262=30,
        LoopUnitSCI_4313_4370_2370=31,
        LoopUnitUPI_2276=32,
        LoopUnitZI1_2821_2226=33,
        LoopUnitADB_2330_Master=34,
        LoopUnitASI_3377=35,
        LoopUnitASB_3378_3379=36,
        LoopUnitAOU_4464_4364_3364=37,
        LoopUnitEPS_3366=38,
        LoopUnitAUT_Sensor=39,
        LoopUnitAUT_ZI=40,
        LoopUnitAUT_MCP=41,
        LoopUnitAAFC=42,
        Input=43,
        RelayOutput=44,
        VoltageOutput=45,
        Interlocking=46,
        IOMatrixBoard=47,
        FanControl=48,
        DisplayUnit=49,
        LoopUnitADB_2330_Slave=50,
        DeviceTypeControl=51,
        DeviceTypeAlarmDevice=52,
        DeviceTypeExtinguisher=53,
        DeviceTypeVentilation=54,
        ExpBoard8ZONE_4580=55,
        ExpBoard8REL_4581=56,
        ExpBoardMatrixIO_4582=57,
        ExpBoardIO_4583=58,
        InterlockingFolder=59,
        ExpansionBoardFolder=60,
        FireBrigadePanel_Folder_Ch0=61,
        DeviceTypeInterlockings=62,
        AlertAnnunciationActive=63,
        FireAlarmTransmitter=64,
        FaultAlarmTransmitter=65,
        LoopUnitOPT_2210_Slave=67,
        LoopUnitION_2210_Slave=68,
        DeviceTypeAlarmDeviceForEvacuation=69,
        LoopUnitWireLessLAAU_4645=70,
        FireBrigadePanel_Folder_Ch1=71,
        LoopUnitGeneralDetector=99,
        LoopUnitAddressableBeacon4380_4480=100,
        LoopUnitWirelessBaseStation=101,
        LoopUnitWirelessSmokeDetector=102,
        LoopUnitMCPWithIsolator4433=103,
        LoopUnitCODetector4402=104,
        LoopUnitAspectLazeer=105,
        LoopUnitAspectNitroGrizzle=106,
        LoopUnitAspectNitroGrizzle_Slave=107,
        LoopUnitExitLight_MXE=108,
        LoopUnitAddressableSirenWithIsolator4477_4487=109,
        LoopUnit_AddressableVoltageOutput_4471=110,
        LoopUnitEnhancedLightIndicator4383_4418=111,
        LoopUnitAddressableBeaconWithSiren_4482=112,
        LoopUnitIO_InputsWithIsolator4462=113,
        LoopUnitASB_4479=114,
        LoopUnitIO_4461=115,
        LoopUnitWirelessManualCallPoint=116,
        LoopUnitRepeater4585=117,
        LoopUnitEPS_4466=118,
        LoopUnitExitLight_MXER=119,
        LoopUnitExitLight_MXL=120,
        LoopUnitVisualAlarmDevice4381=121,
        LoopUnitIO_4460=122,
        /// <summary>
        /// Declared last, but its value places it between FaultAlarmTransmitter (65) and
        /// LoopUnitOPT_2210_Slave (67).
        /// </summary>
        LoopUnitAMD_4400_4300_3316_Slave_Disabled=66,
        // Names other parts of the handler use for the node types above.
        RootNode = Root,
        NMASTLoop = LoopNMast,
        Section = Zone,
        LoopUnitIO_4461_FAN = LoopUnitIO_3361_4461_FAN,
        ExpansionBoardDET8 = ExpBoardDET8_1580,
        // Node types of other panel generations that this handler does not register.
        WELNETECNodeTypesSTART = 1000,
        Ebl512System, ExpansionBoard, ExpansionBoardAUT, Repeater8Sub, DisplayUnitLoop1, DisplayUnitLoop2,
        LoopA, LoopB, LoopC, LoopAdrUnit, LoopUnit, LoopUnitOptical, LoopUnitPIR, LoopUnitExitSign1N_MXE, LoopUnitExitSign2N_MXE,
        LoopUnitCrex_2432, LoopUnitSTex_2433, LoopUnitMTex_2434, LoopUnitAMD_4400_4300_3316_Loop, EBLLIU, EBLLIUSolo, EBLLUOutLIU
    }

    /// <summary>
    /// NotUsed at 999999 lies far outside the 0 to 8 range of the real output types.
    /// </summary>
    public enum EBLG3OutputType
    {
        Control = 0,
        FireVentilation = 1,
        Extinguishing = 2,
        AlarmDevice = 3,
        FireAlarmTransmitter = 4,
        ControlNeutral = 5,
        Interlocking = 6,
        FaultlAlarmTransmitter = 7,
        AlarmDeviceForEvacuation = 8,
        NotUsed = 999999
    }

    /// <summary>
    /// Contiguous from 0 to 8, with Normal at 0, so a default-initialised value reads as Normal.
    /// </summary>
    public enum AlarmStatusValue
    {
        Normal = 0,
        TestOfAlarmByMenu = 1,
        AlarmInTestMode = 2,
        AcknowledgedAlertAnnunciation = 3,
        Dependent = 4,
        AlertAnnunciation = 5,
        PreWarning = 6,
        Alarm = 7,
        HeavyAlarm = 8
    }

    #endregion

}
