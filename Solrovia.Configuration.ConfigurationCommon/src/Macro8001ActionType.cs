/*
 * Numbers macro action kinds by declaration order, from AreaModeChangeArm at 0 up to
 * DeactivateListenDevice at 162, then jumps to 178 for the dual-entry pair. Many opposite actions,
 * such as arm and disarm or activate and deactivate, sit next to each other and differ by one.
 * Almost every value is implicit, so a member's position is its number. Inserting or removing a
 * line anywhere before DeactivateListenDevice renumbers every member after it, and a number kept
 * elsewhere would then name a different action.
 */
using System.Linq;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Macro8001ActionType
    {

        // 8001
        AreaModeChangeArm = 0,              // arm
        /// <summary>
        /// AreaModeChangeArm is 0, so an unset field of this type reads as arm. Disarm follows at 1
        /// and Restricted at 2.
        /// </summary>
        AreaModeChangeDisarm,               // disarm
        AreaModeChangeRestricted,           // restricted
        AreaCleanerEntry,
        AreaCleanerExit,
        AreaAtmEntry,
        AreaAtmExit,
        AreaGuardEntry,
        AreaGuardExit,
        AreaAuxiliary1Entry,
        AreaAuxiliary1Exit,
        AreaAuxiliary2Entry,
        AreaAuxiliary2Exit,
        AreaModeChangeEngineering,          // engineering
        InhibitZoneFromSending,             //inhibit from sending
        AllowZone,
        OutputActivate,
        OutputDeactivate,
        CctvOutputActivate,
        CctvOutputDeactivate,
        TriggerActivate,
        TriggerDeactivate,
        /// <summary>
        /// TimerSet1 to TimerSet10 hold 22 to 31, so TimerSetN equals 21 + N; for example TimerSet4
        /// is 25.
        /// </summary>
        TimerSet1,
        TimerSet2,
        TimerSet3,
        TimerSet4,
        TimerSet5,
        TimerSet6,
        TimerSet7,
        TimerSet8,
        TimerSet9,
        TimerSet10,
        ResetInputsAndOutputs,
        InputForceSet,
        InputForceReset,
        KeypadLockout,
        KeypadResetLockout,
        AreaIsolatePirs,
        AreaDeisolatePirs,
        AreaIsolatePerimeterPirs,
        AreaDeisolatePerimeterPirs,
        AreaIsolatePerimeter,
        AreaDeisolatePerimeter,
        AreaIsolateVibration,
        AreaDeisolateVibration,
        AreaIsolateVault,
        AreaDeisolateVault,
        KeypadStartSonalert,
        KeypadStopSonalert,
        ReaderLock,
        ReaderUnlock,
        ReaderAccess,
        ReaderRestore,
        ReaderDisableEgress, // Disable Free Egress
        ReaderDisableContact, // Disable Door Contact
        ReaderEnableEgress, // Enable Free Egress
        ReaderEnableContact, // Enable Door Contact
        ReaderResetPassback,
        ReaderResetAreaCounts,
        OutputInhibit,
        OutputAllow,
        CctvOutputInhibit,
        CctvOutputAllow,
        CameraOutputInhibit,
        CameraOutputAllow,
        SendDialAlarmsImmediately,
        ElevatorAccessFloors,
        SendSnmpAlarmMessage,
        SendSnmpReset,
        CctvOutputSetLocal,
        CctvOutputResetLocal,
        CctvWriteDataToDisk,
        CctvStopWriteDataToDisk,
        CctvCaptureDataEvent,     // capture-data-event
        ReaderResetLatchedAlarms,
        RemotePeerRtuCommand,
        SwitchToAlternateBandwidth,
        CctvMoveToPresetPosition,
        ReaderActivateBuzzer,
        ReaderDeactivateBuzzer,
        ReaderActivateValidLed,
        ReaderDeactivateValidLed,
        ReaderActivateInvalidLed,
        ReaderDeactivateInvalidLed,
        DisableDualReporting,
        InputIsolatePoint,
        InputDeisolatePoint,
        OutputIsolatePoint,
        OutputDeisolatePoint,
        DoorIsolatePoints,
        DoorDeisolatePoints,
        ReaderEnablePassback,
        ReaderDisablePassback,
        BlockCardType,
        UnblockCardType,
        CctvStartLiveTransmission,          //AlarmOps1.06
        CctvStopLiveTransmission,           //AlarmOps1.06
        DoorForceInterlock,                 // AlarmOps1.15
        DoorForceResetInterlock,            // AlarmOps1.15
        SetSecurityLevel,                   // AlarmOps1.15
        StartExitTimer,                     // AlarmOps1.15
        StopExitTimer,                      // AlarmOps1.15
        SetReaderToSystemId,                // AlarmOps1.15
        ResetReaderToSystemId,              // AlarmOps1.15
        LockEnableLocalGmsConnections,      // AlarmOps1.16
        AreaSelectLateWork,                      // AlarmPro2.01
        ReaderEnableTimeZoneOverride,       // AlarmPro2.01
        ReaderDisableTimeZoneOverride,      // AlarmPro2.01
        ClearDailyPassback,                 // AlarmPro2.01
        ResetPulseCounterValue,             // AlarmPro2.04
        PerformBatteryTest,                 // AlarmPro2.04
        AccessControlPinOverride,
        ReaderExtendAccess,                 // AlarmOps1.15
        SetVaultControllerWaitTime,
        ResetVaultControllerWaitTime,
        PortTest,
        /// <summary>
        /// ActivateListenDevice is 116, while DeactivateListenDevice sits far below at 162, so
        /// these two are not one apart the way arm and disarm are.
        /// </summary>
        ActivateListenDevice,
        ActivateVaultInterlock,             //Smartworks2.0
        DeactivateVaultInterlock,           //Smartworks2.0
        StartVaultTimer,                    //Smartworks2.0
        AbortVaultTimer,                    //Smartworks2.0
        PauseTrigger,                       //Smartworks2.0
        ResumeTrigger,                      //Smartworks2.0
        DisableAlarmConfirmation,           //Smartworks2.0
        EnableAlarmConfirmation,            //Smartworks2.0
        TestMode,                           //Smartworks2.0
        PerformSelfTest,                    //Smartworks2.0
        /// <summary>
        /// Reader In and Out variants alternate from here, with In on the odd value:
        /// ReaderInForceBlock is 127 and ReaderOutForceBlock is 128, through ReaderInUnforce at 139
        /// and ReaderOutUnforce at 140.
        /// </summary>
        ReaderInForceBlock,
        ReaderOutForceBlock,
        ReaderInForceCardPlusPin,
        ReaderOutForceCardPlusPin,
        ReaderInForceCardOnly,
        ReaderOutForceCardOnly,
        ReaderInForceGin,
        ReaderOutForceGin,
        ReaderInForceUnlock,
        ReaderOutForceUnlock,
        ReaderInForceEgress,
        ReaderOutForceEgress,
        ReaderInUnforce,
        ReaderOutUnforce,
        DoorAccess,
        DoorAccessExtended,
        DoorRestore,
        ReaderInSpareOutputActivate,
        ReaderOutSpareOutputActivate,
        ReaderInSpareOutputDeactivate,
        ReaderOutSpareOutputDeactivate,
        EnableAlarms,
        DisableAlarms,
        DoorEnableEgress,
        DoorDisableEgress,
        DoorReset,
        EnableInterlock,
        DisableInterlock,
        RemoveLockerDelay,
        BlockLocker,
        UnblockLocker,
        BeginOpeningLocker,
        EnableMultipleFactorAuthentication,
        DisableMultipleFactorAuthentication,
        ForceModeToNight,
        /// <summary>
        /// DeactivateListenDevice is 162, the last implicit value. A member added right after it
        /// with no explicit value would take 163, which stays below the 178 where the next line
        /// restarts.
        /// </summary>
        DeactivateListenDevice,
        /// <summary>
        /// The explicit 178 leaves 163 to 177 without names. Casting an integer from that gap gives
        /// an unnamed value whose ToString is the number itself. DisableDualEntry follows at 179.
        /// </summary>
        EnableDualEntry = 178,   // AlarmOps 1.18
        DisableDualEntry        // AlarmOps 1.18
    }
}
