#pragma warning disable 618
namespace Solrovia.Messaging.Enums
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Third party device event types
    /// </summary>
    [EventObjectType(OpenAlveVikType.ThirdPartyDevice)]
    [UseInFilter]
    public enum ThirdPartyDeviceEventType
    {
        /// <summary>
        /// Third party devices short status
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Third party device status changed
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status,

        /// <summary>
        /// Third party device is offline
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        Offline,

        /// <summary>
        /// Third party device is isolated
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        Isolate,

        /// <summary>
        /// Third party device is in tamper
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        Tamper,

        /// <summary>
        /// Day test has failed on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        DayTestFail,

        /// <summary>
        /// Third party device is disabled
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        Disable,

        /// <summary>
        /// Report in has failed on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        ReportInFail,

        /// <summary>
        /// Fuse has failed on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        FuseFail,

        /// <summary>
        /// Transmit has failed on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        TransmitFail,

        /// <summary>
        /// Security requirements have failed on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        SecurityFail,

        /// <summary>
        /// General fail has occurred on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        GeneralFail,

        /// <summary>
        /// Power fail has occurred on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        PowerFail,

        /// <summary>
        /// Battery level is low on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        BatteryLow,

        /// <summary>
        /// Late to close condition has occurred on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        LateToClose,

        /// <summary>
        /// Dip switch was changed on the third party device hardware
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        DipswitchChanged,

        /// <summary>
        /// Third party device is in invalid user or pin mode
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        InvalidUserOrPin,

        /// <summary>
        /// Duress has occurred on the third party device
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        Duress,

        /// <summary>
        /// Third party device has dial connected
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        DialConnect,

        /// <summary>
        /// Third party device is in program ID mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ProgramIdMode,

        /// <summary>
        /// Third party device is in program closing mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ProgramClosingTimeMode,

        /// <summary>
        /// Third party device is in internal cleaner mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        InternalCleanerMode,

        /// <summary>
        /// Third party device is in external cleaner mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ExternalCleanerMode,

        /// <summary>
        /// Third party device is in sub mode internal ATM mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        SubModeInternalAtm,

        /// <summary>
        /// Third party device is in external ATM mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ExternalAtmMode,

        /// <summary>
        /// Third party device is in reset film frames mode
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ResetFilmFrames,

        /// <summary>
        /// Third party device alarms have partially restored
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        AlarmsPartialRestore,

        /// <summary>
        /// Third party device has returned to day mode
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ReturnedToDayMode,

        /// <summary>
        /// Third party device is in Auxiliary ATM mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        AuxiliaryAtmMode,

        /// <summary>
        /// Third party device is in sub mode forced zone window
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        SubModeForcedZoneWindow,

        /// <summary>
        /// Third party device is in sub mode arming station menu
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        SubModeArmingStationMenu,

        /// <summary>
        /// Third party device is in sub mode courier
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        SubModeCourier,

        /// <summary>
        /// Third party device is in engineer lockout mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        EngineerLockoutMode,

        /// <summary>
        /// Third party device is in fire test mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        FireTestMode,

        /// <summary>
        /// Third party device has restarted
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        Restart,

        /// <summary>
        /// Third party devices PIRs have armed
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        PirsArmed,

        /// <summary>
        /// Third party devices PIRs have been isolated
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        PirsIsolate,

        /// <summary>
        /// Third party device does not allow mode change
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        ModeChangeNotAllowed,

        /// <summary>
        /// Third party device has invalid date time
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        InvalidDateTime,

        /// <summary>
        /// Third party device has DES encryption error
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        DesEncryptionError,

        /// <summary>
        /// Third party device has lost alarm
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        AlarmLost,

        /// <summary>
        /// Third party device is in secondary alert, possibly serious event graded condition
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        SecondaryAlert,

        /// <summary>
        /// Third party device has set perimeter automatically
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        PerimeterAutoSet,

        /// <summary>
        /// Third party device has unset perimeter automatically
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        PerimeterAutoUnset,

        /// <summary>
        /// Third party device has detector test ok
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        DetectorsTestOk,
        
        /// <summary>
        /// Third party device has vibration test ok
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        VibrationTestOk,

        /// <summary>
        /// Third party device has service vibration test ok
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ServiceVibrationTestOk,

        /// <summary>
        /// Third party device has exit bypass
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        ExitBypass,

        /// <summary>
        /// Third party device has encountered a duress during communications fail
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        DuressDuringCommunicationsFail,

        /// <summary>
        /// Third party device has encountered an alarm during communications fail
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        AlarmDuringCommunicationsFail,

        /// <summary>
        /// Third party device has a late work vault condition
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        LateWorkVault,

        /// <summary>
        /// Third party device has encountered an outside hours access event
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        OutsideHoursAccess,

        /// <summary>
        /// Third party device has a siren fault
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        SirenFault,

        /// <summary>
        /// Third party device is active on a dialup
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        DialupActive,

        /// <summary>
        /// Third party device has a connection failure
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        ConnectFail,

        /// <summary>
        /// Third party device has been successfully enrolled
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        EnrolledOk,

        /// <summary>
        /// Third party device has had a local configuration parameter edited
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        LocalSetupModified,

        /// <summary>
        /// Third party device has a network failure
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        NetworkFail,

        /// <summary>
        /// Third party device has detected a license limit has been exceeded
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        LicenseLimitExceeded,

        /// <summary>
        /// Third party device has dtetected that a features is not available
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        FeatureNotAvailable,

        /// <summary>
        /// Third party device access has been denied
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        AccessDenied,

        /// <summary>
        /// Third party device has detected that access has been modified
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        AccessModified,

        /// <summary>
        /// Third party device has detected that a counter value has been modified
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        CounterValueChanged,

        /// <summary>
        /// Third party device  has late work in secure area
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InSecure")]
        [EventLevel(EventLevelType.Warning)]
        LateWorkingInSecureArea,

        /// <summary>
        /// Third party device has night test fail
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        NightTestFail,

        /// <summary>
        /// Third party device has detected a schedule run
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ScheduleExecuted,

        /// <summary>
        /// Third party device is in test mode
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        SubModeHoldupAlarmTest,

        /// <summary>
        /// Third party device has dial out connect
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        DialOutConnect,

        /// <summary>
        /// Third party device user has been deleted
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        UserDeleted,

        /// <summary>
        /// Third party device has detected battery missing
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        BatteryMissing,

        /// <summary>
        /// Third party device has timed out in test mode
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ThirdPartyDevice(OpenAlveVikType.Controller)]
        TestModeTimeout,

        /// <summary>
        /// Third party device user is present
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ThirdPartyDevice(OpenAlveVikType.IODevice)]
        UserPresent,

        /// <summary>
        /// Third party device has detected alarms have not restored
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ThirdPartyDevice(OpenAlveVikType.Controller)]
        AlarmsNotRestored,

        /// <summary>
        /// Third party device has detected a test mode alarm
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ThirdPartyDevice(OpenAlveVikType.Unused)]
        TestModeAlarm,

        /// <summary>
        /// Third party device has detected reporting cutoff
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ThirdPartyDevice(OpenAlveVikType.IOGroup)]
        ReportingCutoff,

        /// <summary>
        /// Third party device has initiated Test Soak
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        TestSoak,

        /// <summary>
        /// Third party device has entered into the normal alarm state.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        NormalAlarm,

        /// <summary>
        /// An alarm event has been verified.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        AlarmVerified,

        /// <summary>
        /// A general status report event.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        GeneralStatusReport,

        /// <summary>
        /// All vibration detectors have been isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        VibrationDetectorsIsolate,

        /// <summary>
        /// A data communication fail event 
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        DataCommunicationFail,

        // Names the Zendenex translators (077) use.
        Access = 81,
        AccessDeniedAccessMode = 82,
        AccessDeniedAntiPassback = 83,
        AccessDeniedArmingDisarmingWrongUser = 84,
        AccessDeniedBadCredentialFormat = 85,
        AccessDeniedDoorLocked = 86,
        AccessDeniedIncorrectPin = 87,
        AccessDeniedLostCard = 88,
        AccessDeniedOutsideControlledArea = 89,
        AccessDeniedPC = 90,
        AccessDeniedStolenCard = 91,
        AccessDeniedTimeAndAttendance = 92,
        AccessDeniedUnknownCredential = 93,
        AccessGranted = 94,
        AreaViolation = 95,
        ClosedOk = 96,
        ConnectionProblem = 97,
        DelayStart = 98,
        Early = 99,
        EgressGranted = 100,
        ForcedPointIsolate = 101,
        HardwareProblem = 102,
        Inactive = 103,
        InputAccessAuthorisation = 104,
        InputAccessAuthorisation1 = 105,
        InputActive = 106,
        InputActiveNormal = 107,
        InputAnalogFault = 108,
        InputAnalogFire = 109,
        InputAnalogHeat = 110,
        InputControlled = 111,
        InputDetected = 112,
        InputDuress = 113,
        InputEventDetected = 114,
        InputEventDetectedNormal = 115,
        InputFinalAlarm = 116,
        InputFireAlarm = 117,
        InputFireAlarm1 = 118,
        InputFireAlarm1Restore = 119,
        InputFireAlarm2 = 120,
        InputFireAlarm2Restore = 121,
        InputFireAlarmNormal = 122,
        InputIsolate = 123,
        InputLocked = 124,
        InputMassNotification = 125,
        InputMedicalAlarm = 126,
        InputMedicalAlarm1 = 127,
        InputMedicalAlarm1Restore = 128,
        InputMedicalAlarm2 = 129,
        InputMedicalAlarm2Restore = 130,
        InputMedicalAlarmNormal = 131,
        InputMedicalAlarmRestore = 132,
        InputMemory = 133,
        InputPanicAlarm = 134,
        InputPanicAlarm1 = 135,
        InputPanicAlarm1Restore = 136,
        InputPanicAlarm2 = 137,
        InputPanicAlarmNormal = 138,
        InputPriorityExit = 139,
        InputProtectedPremises = 140,
        InputToChangeAccessInProcess = 141,
        InputTroubleAlarm = 142,
        InputWarning = 143,
        OutputActive = 144,
        OutputFail = 145,
        OutputScheduleOff = 146,
        Restore = 147,
        SecurityFalse = 148,
        SecurityTrue = 149,
        SoftwareProblem = 150,
        SystemAlarm = 151,
        SystemAlarmNormal = 152,
        SystemDialerFail = 153,
        SystemDualCommunicationFailure = 154,
        SystemHighAmbientTemperature = 155,
        SystemLowAmbientTemperature = 156,
        UserHasBeenIsolated = 157,
        UserIsoIncoming = 158,

        // Names the IxneDex and Redcare translators (069, 078) use.
        Alarm = 159,
        ComponentTamper = 160,
        SelfTest = 161,
        Troubled = 162,
    }
}
#pragma warning restore 618
