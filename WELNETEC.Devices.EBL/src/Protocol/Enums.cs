// The handler's own protocol layer over the BRARINIA EBLnet client: the values it reports and
// takes, in the handler's terms. Where a panel value has the same number on the client's side
// (alarm states, restart causes, output types) the members keep that order.
using System;

namespace WELNETEC.Devices.EBL.Protocol
{
    public enum EBLDisableReason
    {
        All = 0,
        ManuallyDisabled = 1,
        TimeChannel = 2,
        DoorSwitchOpen = 3,
        BlockedDoorSwitch = 4,
        Operator = 5,
        DeviceGroup = 6,
        ControlCommandKey = 7,
        EvacuationCommand = 8,
        BlockedZone = 9,
        BlockedCuInvisible = 10,
        BlockedEncapsularion = 11,
        BlockedMCPDisable = 12,
        BlockedSmoke = 13,
        BlockedSmoke1 = 14,
        BlockedSwitch = 15,
        BlockedTimeAndEncap = 16,
        BlockedTimeAndMCP = 17,
        BlockedTimeChannel = 18,
        ControlUnit = 19,
        DevGroupDoorSwitchOpenBlockReason = 20,
        ManuallyDisabledIEC82 = 21,
        ManuallyDisabledTypeB = 22,
        Test = 23,
        UserDefined = 24,
    }

    public enum FaultState
    {
        New = 0,
        Old = 1,
        Fault = 2,
        Faulty = 3,
        EarthFault = 4,
        Deactivated = 5,
        Normal = 6,
        Clear = 7,
        OPEN = 8,
        // The event status values (EBLConvert.GetValue): a new fault is active (1), an old one
        // has gone back to normal and is still listed (2).
        FS_Disabled = New,
        FS_OK = Old,
    }

    public enum EBLControlUnitFaultType
    {
        CU_FL = 0,
        CU_BAT = 1,
        CU_CL = 2,
        CU_ML = 3,
        CU_EXT = 4,
        CU_EBN = 5,
        CU_EBP = 6,
        CU_FBS = 7,
        CU_FWRE = 8,
        CU_HCur = 9,
        CU_LBC = 10,
        CU_LMP = 11,
        CU_LSV = 12,
        CU_MMICRC = 13,
        CU_NCEBT = 14,
        CU_NCMMI = 15,
        CU_PChk = 16,
        CU_PRN = 17,
        CU_PSSD = 18,
        CU_ProgDamage = 19,
        CU_RFL = 20,
        CU_RTCRAM = 21,
        CU_SSDRAM = 22,
        CU_SSDROM = 23,
        CU_TLON = 24,
        CU_TempS = 25,
        CU_ATRFL = 26,
        CU_Board1590 = 27,
        CU_Board1590II = 28,
        CU_DuCablesMixed = 29,
        CU_EXTBatDelSup = 30,
        CU_EXTMainsDelSup = 31,
        CU_EXTPWS = 32,
        CU_ExtSys = 33,
        CU_NetworkCablesMixed = 34,
        CU_PriLowPerformance = 35,
        CU_PrimaryJumpedWrongContacts = 36,
        CU_SecLowPerformance = 37,
        CU_SecondaryJumpedWrongContacts = 38,
        ExternalPowerSupplyFault = 39,
        RestartCause = 40,
        // The names the fault cookies use for the two faults that carry an extra value.
        ExternalPWSOutputMask = ExternalPowerSupplyFault,
        RestartCauseMask = RestartCause,
    }

    public enum EBLOutputType
    {
        Control = 0,
        Ventilation = 1,
        Extinguisher = 2,
        AlarmDevices = 3,
        FireAlarmTransmitter = 4,
        Neutral = 5,
        Interlocking = 6,
        FaultAlarmTransmitter = 7,
        AlarmDeviceForEvacuation = 8,
    }

    public enum EBLDUFaultType
    {
        DU_Comm_Error_12 = 0,
        DU_Comm_Error_23 = 1,
        DU_Comm_Error_79 = 2,
        DU_K10 = 3,
        DU_SSDError_79 = 4,
        DU_SSD_Panel = 5,
        DU_SSD_Panel0 = 6,
        DU_SSD_Panel_23 = 7,
        DU_SupplyBattery_79 = 8,
        DU_SupplyMains_79 = 9,
        DU_SupplyPrimary = 10,
        DU_SupplySecondary = 11,
        DU_Supply_Panel12_Pri = 12,
        DU_Supply_Panel12_Sec = 13,
        DU_Supply_Panel23_Pri = 14,
        DU_Supply_Panel23_Sec = 15,
        DU_WrongMode1 = 16,
        DU_WrongMode12Comm_Pri = 17,
        DU_WrongMode12Comm_Sec = 18,
        DU_WrongMode23Comm_Pri = 19,
        DU_WrongMode23Comm_Sec = 20,
        DU_WrongMode456CommPri = 21,
        DU_WrongMode456CommSec = 22,
        DU_WrongMode456_Comm_Error_79 = 23,
        DU_WrongMode456_Comm_Error_79_Sec = 24,
        DU_WrongType1 = 25,
        DU_WrongType12 = 26,
        DU_WrongType3 = 27,
        DU_WrongType_79 = 28,
    }

    public enum EBL1587DUFaultType
    {
        DU_SSD_Panel123 = 0,
        DU_SSD_Panel456 = 1,
        DU_SSD_Panel789 = 2,
        DU_WrongMode123 = 3,
        DU_WrongMode456 = 4,
        DU_WrongMode789 = 5,
        DU_WrongType123 = 6,
        DU_WrongType456 = 7,
        DU_WrongType789 = 8,
    }

    public enum EBL512LoopFaultType
    {
        LoopShortCircuit = 0,
        LoopCutOff = 1,
        LoopHighCurrent = 2,
        LoopFuse = 3,
        LoopLCMixed = 4,
        LoopSeveral = 5,
        LoopShortCircuitInternal = 6,
        LoopShortCircuitIsolator = 7,
        LoopAlarmInput = 8,
        LoopInputFault = 9,
        LoopGeneralFault = 10,
    }

    public enum EBL512ExpansionBoardFaultType
    {
        Board1580_1581_GeneralFault = 0,
        Board1580_1581_Fuse1Fault = 1,
        Board1582_1583_GeneralFault = 2,
        Board1582_1583_Fuse1Fault = 3,
        Board1582_1583_Fuse2Fault = 4,
        Board1582_1583_HighVoltageFault = 5,
        Board1582_1583_PowerInFault = 6,
        BS4_GeneralFault = 7,
        BS4_Fuse1Fault = 8,
        w192Ext_GeneralFault = 9,
        w192Ext_Fuse1Fault = 10,
        w192Ext_Fuse2Fault = 11,
        w192Ext_WiringFault = 12,
    }

    public enum EBLNMASTExpansionBoardFaultType
    {
        EB_GeneralFault = 0,
        EB_NRLU = 1,
        EB_TLU = 2,
    }

    public enum EBLExpansionBoardInputFaultType
    {
        ZoneLineInput = 0,
        SupervisedInput = 1,
        AlarmFromCUInput = 2,
    }

    public enum EBLIOMatrixBoardFaultType
    {
        IO_GeneralFault = 0,
        IO_NRLU = 1,
        IO_TLU = 2,
    }

    public enum EBLLoopUnitFaultType
    {
        LU_NRLU = 0,
        LU_TLU = 1,
        LU_GFLU = 2,
        LU_GFLUOLD = 3,
        LU_BL = 4,
        LU_CL = 5,
        LU_DAL = 6,
        LU_EL = 7,
        LU_FL = 8,
        LU_GAL = 9,
        LU_GGI = 10,
        LU_GGO = 11,
        LU_LBC = 12,
        LU_LVLU = 13,
        LU_ML = 14,
        LU_NAGOLU = 15,
        LU_NANLU = 16,
        LU_NANO = 17,
        LU_OC = 18,
        LU_TempComp = 19,
        LU_WIJLU = 20,
        LU_2235ID = 21,
        LineUnisolatedFlag = 22,
    }

    public enum EBLOutputFaultType
    {
        LineSensing = 0,
        LineFuse = 1,
    }

    public enum EBLLoopFaultType
    {
        LoopShortCircuit = 0,
        LoopCutOff = 1,
        LoopHighCurrent = 2,
        LoopFuse = 3,
        LoopLCMixed = 4,
        LoopSeveral = 5,
        LoopShortCircuitInternal = 6,
        LoopHighResistant = 7,
    }

    public enum EBLRestartCause
    {
        PowerOnReset = 0,
        WatchdogReset = 1,
        AccidentalJump = 2,
        ExternalReset = 3,
        NonMaskableInterrupt = 4,
        StackOverflow = 5,
        StackUnderflow = 6,
        UndefinedOpcode = 7,
        ProtectedInstructionFault = 8,
        IllegalWord = 9,
        IllegalInstruction = 10,
        IllegalBus = 11,
        ProgramMemory = 12,
        SoftwareWatchdog = 13,
        OsciWatchdog = 14,
        SSDDownload = 15,
        MMI_PowerOnReset = 16,
        MMI_WatchdogReset = 17,
        MMI_AccidentalJump = 18,
        MMI_ExternalReset = 19,
        MMI_NonMaskableInterrupt = 20,
        MMI_StackOverflow = 21,
        MMI_StackUnderflow = 22,
        MMI_UndefinedOpcode = 23,
        MMI_ProtectedInstructionFault = 24,
        MMI_IllegalWord = 25,
        MMI_IllegalInstruction = 26,
        MMI_IllegalBus = 27,
        MMI_ProgramMemory = 28,
        MMI_SoftwareWatchdog = 29,
        MMI_OsciWatchdog = 30,
    }

    public enum EBLTwoAlarmPointsLoopUnitFaultType
    {
        LU_GeneralFault = 0,
        LU_NoReply = 1,
        LU_WrongType = 2,
        LU_AspectNotCalibrated = 3,
        LU_GeneralAspectFault = 4,
    }

    /// <summary>
    /// The state of an alarm as the panel numbers it, under the G3 names and under the names of the
    /// United panels (the second column), which share the numbers.
    /// </summary>
    public enum EBLG3AlarmState
    {
        FireAlarm = 0, Fire = 0,
        FirePreWarning = 1, Preansation = 1,
        HeavyFireAlarm = 2, HeavySmoke = 2,
        HeavyFirePreWarning = 3, HighHeat = 3,
        DependentFireAlarm = 4, Dependant = 4,
        FireAlert = 5, AlertAnnunciation = 5,
        AnnouniciationAlarm = 6, AlertAnnunciationAcknowledge = 6,
        FireVerification = 7, TestAlarm = 7,
        BackupControlFireAlarm = 8, TestAlarmFromMenu = 8,
        FireAlertRetarded = 9, Delayed = 9,
        SmokeWarning = 10, Quiet = 10,
        FireAlarmIsolated = 11, Isolated = 11,
        FireConfirmed = 12,
        FireConfirmedTest = 13,
        FireVerified = 14,
        FireVerifiedTest = 15,
    }

    public enum EBLAlarmSource
    {
        OtherB = 0,
        MCP = 1,
        Heat = 2,
        Extinguisher = 3,
        Smoke = 4,
        MultiSensor = 5,
    }

    public enum ExpansionBoardType
    {
        DET8 = 0,
        RE8 = 1,
        BS4 = 2,
        FBP = 3,
        GFBP = 4,
        AT15_87 = 5,
        Aut = 6,
        BS4Board = 7,
        BS4_1584 = 8,
        DET8_1580 = 9,
        DET8_4580 = 10,
        DetectorPowerSupplyBoard = 11,
        ExpansionBoard8Zone = 12,
        ExpansionBoardFBP = 13,
        FBP_1582 = 14,
        FBP_1587 = 15,
        GFBP_1583 = 16,
        GFBP_4583 = 17,
        IO16_16582 = 18,
        IO8_8580 = 19,
        IOMATRIX_4582 = 20,
        Input = 21,
        Output = 22,
        RE8_1581 = 23,
        RE8_4581 = 24,
        SINGLE_INPUT_GROUPED_OUTPUT = 25,
        SINGLE_INPUT_PER_ZONE = 26,
        ZoneLineMonitoringBoard = 27,
    }

    public enum EBLStartResult
    {
        Ok = 0,
        Failed = 1,
        InvalidWebServerLicense = 2,
        Timeout = 3,
        IncompatibleWebserverVersion = 4,
    }

    public enum BlockReason
    {
        NotDefined = 0,
        BlockEvent = 1,
    }

    public enum EBLAlarmControl
    {
        AC_Acknowledge = 0,
        AC_StopAlarm = 1,
        AC_EncapsulateAlarm = 2,
        EBLAlarmControlAckReset = 3,
    }

    public enum EBLControlOutputType
    {
        Invalid = 0,
        Relay = 1,
        Voltage = 2,
        PWSControlC1 = 3,
        PWSControlC2 = 4,
        SYSControlC1 = 5,
        SYSControlC2 = 6,
    }

    public enum EBLAlarmState
    {
        Normal = 0,
        Fire = 1,
        Prewarning = 2,
        HeavyFire = 3,
        Dependant = 4,
        AlertAnnunciation = 5,
        AlertAnnunciationAcknowledge = 6,
        AcknowledgedAlertAnnunciation = 7,
        TestAlarm = 8,
        TestAlarmFromMenu = 9,
        ResetAll = 10,
    }

    public enum ServiceSignalState
    {
        SSS_OK = 0,
        SSS_Active = 1,
    }

    public enum EBLExpansionBoardFault
    {
        EB_GF = 0,
        EB_FL = 1,
        EB_HV = 2,
        EB_Ext = 3,
        EB_ExtW = 4,
    }

    public enum FireBrigadePanelFault
    {
        FBP_CommErr = 0,
        FBP_SSDError = 1,
        FBP_FCError = 2,
    }

    public enum AlarmStatus
    {
        Normal = 0,
        Alarm = 1,
    }

    [Flags]
    public enum LEDStatusFlags
    {
        None = 0,
        Fire = 1 << 0,
        GeneralFault = 1 << 1,
        GeneralDisabled = 1 << 2,
        TestMode = 1 << 3,
        AlarmDevicesOff = 1 << 4,
        AlarmDevicesFault = 1 << 5,
        AlarmDevices_Disabled = 1 << 6,
        ATR = 1 << 7,
        ATRDisabled = 1 << 8,
        FTR_Disabled = 1 << 9,
        Extinguisher = 1 << 10,
        ExtinguisherDisabled = 1 << 11,
        Ventilation = 1 << 12,
        Door_Open = 1 << 13,
        ServiceSignal = 1 << 14,
        AlertAnnunciation = 1 << 15,
        AlarmsQueued = 1 << 16,
        EncapsulatedAlarm = 1 << 17,
        FaultSignal = 1 << 18,
        PowerSupplyFault = 1 << 19,
    }

    [Flags]
    public enum EBLOutputTypeFlags
    {
        None = 0,
        Control = 1 << 0,
        Ventilation = 1 << 1,
        Extinguisher = 1 << 2,
        AlarmDevices = 1 << 3,
        FireAlarmTransmitter = 1 << 4,
        Neutral = 1 << 5,
        Interlocking = 1 << 6,
        FaultAlarmTransmitter = 1 << 7,
        AlarmDeviceForEvacuation = 1 << 8,
    }

    /// <summary>What a synchronisation report tells.</summary>
    public enum SyncEvent
    {
        Started = 0,
        EndReached = 1,
        Restart = 2,
    }

    public enum LoopUnitType
    {
        AMD_4400IsoDual = 0,
        AOU_4464 = 1,
    }
}
