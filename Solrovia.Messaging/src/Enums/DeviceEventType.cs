/*
 * Device event codes with explicit values 0 to 104 and no gaps, so each number stays fixed
 * whatever order the members are declared in. Every member from 0 to 40 carries an EventLevel, and
 * many also carry EventStatus Restore. The three named blocks from 41 on carry no attributes at
 * all. The enum is marked Serializable and UseInFilter and is tied to the device object type
 * through EventObjectType.
 */
using System;

namespace Solrovia.Messaging.Enums
{
    [Serializable]
    [UseInFilter]
    [EventObjectType(OpenAlveVikType.Device)]
    public enum DeviceEventType
    {
        /// <summary>
        /// ShortStatus, Status and Offline are the only members here marked EventAffectChildren.
        /// ShortStatus is also 0, so default(DeviceEventType) and an unset field of this type read
        /// as ShortStatus.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventAffectChildren]
        ShortStatus = 0,

        [EventLevel(EventLevelType.Info)]
        [EventAffectChildren]
        Status = 1,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [EventAffectChildren]
        Offline = 2,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        Isolate = 3,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        Tamper = 4,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        BatteryLow = 5,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        FuseFail = 6,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        PowerFail = 7,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        SignalLow = 8,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        SignalFail = 9,

        [EventLevel(EventLevelType.Warning)]
        Restart = 10,

        [EventLevel(EventLevelType.Info)]
        SoftwareDownload = 11,

        [EventLevel(EventLevelType.Info)]
        ConfigurationChange = 12,

        [EventLevel(EventLevelType.Info)]
        LogOn = 13,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        TemperatureFail = 14,

        [EventLevel(EventLevelType.Info)]
        BatteryTestEnd = 15,

        [EventLevel(EventLevelType.Fail)]
        ConfigurationFail = 16,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        ReportingFail = 17,

        [EventLevel(EventLevelType.Info)]
        MasterKeyUpdate = 18,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        InternalBatteryFail = 19,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        Lockout = 20,

        [EventLevel(EventLevelType.Alarm)]
        AccessDeniedInvalidPin = 21,

        [EventLevel(EventLevelType.Alarm)]
        AccessDeniedInactivityTimeout = 22,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        SupplyLow = 23,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        SupplyHigh = 24,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        BatteryHigh = 25,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        BatteryFail = 26,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        BatteryChargerFail = 27,

        [EventLevel(EventLevelType.Warning)]
        BatteryPreWarningTime = 28,

        /// <summary>
        /// BatteryLoadTestCommenced is obsolete and points callers to ControllerEventType, so any
        /// use compiles with a warning. The value 29 stays defined, so a numeric 29 still converts
        /// to this member. This enum keeps its own BatteryTestInProgress = 31.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [Obsolete("Use ControllerEventType.BatteryTestInProgress")]
        BatteryLoadTestCommenced = 29,

        /// <summary>
        /// LanDisconnect and BatteryTestInProgress are the two Restore-tagged members at Info
        /// level. Every other Restore-tagged member here is Warning, Fail or Alarm.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        LanDisconnect = 30,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        BatteryTestInProgress = 31,

        [EventLevel(EventLevelType.Fail)]
        BatteryTestFail = 32,

        [EventLevel(EventLevelType.Alarm)]
        Duress = 33,

        [EventLevel(EventLevelType.Alarm)]
        AlarmQueueFull = 34,

        [EventLevel(EventLevelType.Info)]
        TimeChange = 35,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        Substitution = 36,

        [EventLevel(EventLevelType.Fail)]
        CommunicationTestFail = 37,

        [EventLevel(EventLevelType.Info)]
        CommunicationTestSuccess = 38,

        [EventLevel(EventLevelType.Info)]
        EngineerLogOn = 39,

        /// <summary>
        /// TooManyInvalidLogonAttempts = 40 is the last member with attributes. Reflection over
        /// this enum finds no EventLevel or EventStatus on values 41 to 104.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        TooManyInvalidLogonAttempts = 40,

        // Names the Zendenex translators (077) use.
        DeviceAlarm = 41,
        DeviceAlarmCorrection = 42,
        DeviceAlarmReminder = 43,
        DeviceBatteryFail = 44,
        DeviceBatteryLowAlarmOrNearlyFlat = 45,
        DeviceBatteryNormal = 46,
        DeviceBatteryRestored = 47,
        DeviceClockAlarm = 48,
        DeviceCommunicationRestore = 49,
        DeviceCommunicationTestFail = 50,
        DeviceCommunicationTestSuccessful = 51,
        DeviceConfigurationChange = 52,
        DeviceConfigurationInvalid = 53,
        DeviceConfigurationValid = 54,
        DeviceDownloadFailRestart = 55,
        DeviceForce = 56,
        DeviceIsolateOrQualifyAlarm = 57,
        DeviceLogOnBadUserCode = 58,
        DeviceLogOnSuccess = 59,
        DeviceLowFuel = 60,
        DeviceLowProtocolMessageReminder = 61,
        DeviceNoDevice = 62,
        /// <summary>
        /// DevicePowerFail = 63 and DevicePowerFailed = 64 are separate values from PowerFail = 7,
        /// PowerFail2 = 95 and PowerFailIso = 96. An equality check against PowerFail matches none
        /// of them.
        /// </summary>
        DevicePowerFail = 63,
        DevicePowerFailed = 64,
        DevicePowerRestored = 65,
        DeviceRestart = 66,
        DeviceRestore = 67,
        DeviceSignalFail = 68,
        DeviceSignalFailAlarm = 69,
        DeviceSoftwareDownload = 70,
        DeviceSpecifiedOrOverrideValueApplied = 71,
        DeviceStatus = 72,
        DeviceStatusQuo = 73,
        DeviceTest = 74,
        DeviceUnconfigured = 75,
        DeviceUnconfiguredClearRtu = 76,
        DeviceUnconfiguredReportRtu = 77,
        DeviceUnsuccessfulReprogram = 78,

        // Names the status cache (048) uses.
        BatteryFailIso = 79,
        /// <summary>
        /// BatteryFailure = 80 and BatteryFailIso = 79 differ from BatteryFail = 26 and
        /// DeviceBatteryFail = 44, so a switch on battery failures must list each value it handles.
        /// </summary>
        BatteryFailure = 80,
        CommFail = 81,
        CommFailIso = 82,
        CommunicationFailure = 83,
        ConnectionClosed = 84,
        ConnectionStateChange = 85,
        FirmwareUpgrade = 86,
        FuseFailure = 87,
        InternalFault = 88,
        LowBattery = 89,
        LowBatteryIso = 90,
        LowVoltage = 91,
        MainsFailure = 92,
        MemoryFailure = 93,
        Overheat = 94,
        PowerFail2 = 95,
        PowerFailIso = 96,
        PowerFailIso2 = 97,
        PowerSupplyFault = 98,
        Reset = 99,
        ServiceMode = 100,
        SoftwareDownloadStateChange = 101,
        StolenDevice = 102,
        TimeChanged = 103,
        /// <summary>
        /// Unknown = 104 is the highest value but not the default, which is ShortStatus. Casting an
        /// undefined int such as 105 yields a value that Enum.IsDefined rejects, not Unknown. A new
        /// member needs 105 or more to avoid aliasing an existing one.
        /// </summary>
        Unknown = 104,
    }
}
