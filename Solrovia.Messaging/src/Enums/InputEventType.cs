using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum containing supported input event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Input)]
    [UseInFilter]
    public enum InputEventType
    {
        /// <summary>
        /// Event reported when open circuit is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        OpenCircuit,
        
        /// <summary>
        /// Event reported when an alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Alarm,
        
        /// <summary>
        /// Event reported when short circuit is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        ShortCircuit,
        
        /// <summary>
        /// Event reported when an internal trouble condition has been detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        Trouble,
        
        /// <summary>
        /// Event reported when tamper condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,
        
        /// <summary>
        /// Event reported when input is disabled.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Disable,
        
        /// <summary>
        /// Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused1,
        
        /// <summary>
        /// Event reported when input is isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,
        
        /// <summary>
        /// Event reported when TestOK flag is set.
        /// </summary>
        [EventStatus("InputTestState")]
        [EventLevel(EventLevelType.Good)]
        [EventAffects(InputEventType.TestFail)]
        [EventAffects(InputEventType.TestOverdue)]
        [ExternalApplicationUse("Unison.P2")]
        TestOk,
        
        /// <summary>
        /// Event reported when battery low condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        BatteryLow,
        
        /// <summary>
        /// Event reported when short status has changed.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,
        
        /// <summary>
        /// Event reported when status changed.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        Status,
        
        /// <summary>
        /// Event reported when a fire condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Fire,
        
        /// <summary>
        /// Event reported when a security threat is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Raid,
        
        /// <summary>
        /// Event reported when TestFail flag is set.
        /// </summary>
        [EventStatus("InputTestState")]
        [EventLevel(EventLevelType.Fail)]
        [EventAffects(InputEventType.TestOk)]
        [EventAffects(InputEventType.TestOverdue)]
        [ExternalApplicationUse("Unison.P1")]
        TestFail,
        
        /// <summary>
        /// Event reported when test is overdue.
        /// </summary>
        [EventStatus("InputTestState")]
        [EventLevel(EventLevelType.Warning)]
        [EventAffects(InputEventType.TestOk)]
        [EventAffects(InputEventType.TestFail)]
        [ExternalApplicationUse("Unison.P2")]
        TestOverdue,
        
        /// <summary>
        /// Event reported when vault condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Vault,
        
        /// <summary>
        /// Event reported when isolated for 24H.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        Isolated24H,
        
        /// <summary>
        /// Event reported when supervisory condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        Supervisory,
        
        /// <summary>
        /// Event reported when a fire supervisory condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        FireSupervisory,
        
        /// <summary>
        /// Event reported when environment condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Environmental,
        
        /// <summary>
        /// Event reported when test mode alarm is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ThirdPartyDeviceEvent.TestModeAlarm. For Unison, please remove this event.")]
        TestModeAlarm,

        /// <summary>
        /// Event reported when burglary condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Burglary,

        /// <summary>
        /// Event reported when test mode exit condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        TestModeExit,

        /// <summary>
        /// Event reported when general fail condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        GeneralFail,

        /// <summary>
        /// Event reported when soak alarm is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SoakAlarm,

        /// <summary>
        /// Event reported when shunt condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Shunt,

        /// <summary>
        /// Event reported when guard tour condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        GuardTour,

        /// <summary>
        /// Event reported when fire failed condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        FireFail,

        /// <summary>
        /// Event reported when test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ThirdPartyDeviceEvent.TestModeAlarm. For Unison, please remove this event.")]
        Test,

        /// <summary>
        /// Event reported when test soak condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ThirdPartyDeviceEvent.TestSoak. For Unison, please remove this event.")]
        TestSoak,

        /// <summary>
        /// Event reported when auxiliary alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Auxiliary,

        /// <summary>
        /// Event reported when panic alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Panic,

        /// <summary>
        /// Event reported when fire smoke alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        FireSmoke,

        /// <summary>
        /// Event reported when suspicion alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Suspicion,

        /// <summary>
        /// Event reported when duress alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Duress,

        /// <summary>
        /// Event reported when soak condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Soak,

        /// <summary>
        /// Event reported when latched alarm restorable condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        LatchedAlarmRestorable,

        /// <summary>
        /// Event reported when bypass condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Bypass,

        /// <summary>
        /// Event reported when active condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        Active,

        /// <summary>
        /// Event reported when mask condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        Mask,

        /// <summary>
        /// Event reported when range reduction condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        RangeReduction,

        /// <summary>
        /// Event reported when undefined alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        UndefinedAlarm,

        /// <summary>
        /// Event reported when dummy alarm condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        DummyAlarm,

        /// <summary>
        /// Event reported when dummy alarm supervisory condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        DummyAlarmSupervisory,

        /// <summary>
        /// Event reported when active test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ActiveTest,

        /// <summary>
        /// Event reported when mask test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        MaskTest,

        /// <summary>
        /// Event reported when short circuit test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ShortCircuitTest,

        /// <summary>
        /// Event reported when trouble test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        TroubleTest,

        /// <summary>
        /// Event reported when open circuit test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        OpenCircuitTest,

        /// <summary>
        /// Event reported when range reduction test condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        RangeReductionTest,

        /// <summary>
        /// Event reported when test fail test condition is detected.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        TestFailTest,

        /// <summary>
        /// Event reported when point is isolated at mode change.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        PointIsolatedAtModeChange,

        /// <summary>
        /// Event reported when DP1 CFG PIR detector is isolated and
        /// PIR has not been triggered and a disarm command is sent.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        PirNotTriggered,

        // Names the Zendenex translators (077) use.
        Abnormal = 54,
        AccessDenied = 55,
        AccessNotAllowed = 56,
        AlarmAcknowledge = 57,
        AlarmInvalidPassword = 58,
        AlarmInvalidTaCode = 59,
        AlarmPasswordRequest = 60,
        AlarmPasswordTimeout = 61,
        AlarmTaCodeTimeOut = 62,
        Alert = 63,
        Attention = 64,
        AutoIsolate = 65,
        AutoIsolateEntry = 66,
        AutoIsolateForcedOpen = 67,
        AutoIsolateInvalidCard = 68,
        AutoIsolateOpenEntry = 69,
        AutoIsolateOpenExit = 70,
        AutoIsolateOperatorFieldEng = 71,
        AutoIsolateRemoteId = 72,
        AuxTamper = 73,
        Combined = 74,
        DeviceTrouble = 75,
        EolCheckAlarm = 76,
        EolCheckFail = 77,
        EolCheckPass = 78,
        EolCheckStart = 79,
        EolCheckStop = 80,
        EolCheckTrouble = 81,
        Intrusion = 82,
        Invalid = 83,
        Isolated = 84,
        LaTamper = 85,
        LineSoak = 86,
        Missing = 87,
        Outage = 88,
        PeripheralFault = 89,
        PeripheralTrouble = 90,
        RequestToExit = 91,
        Restore = 92,
        Secure = 93,
        SystemFault = 94,
        Unknown = 95,
        Unsecured = 96,

        // Names the operator commands (037) use.
        AlarmActivation = 97,
        CircuitFault = 98,
        CircuitOpen = 99,
        CircuitShort = 100,
        StateRestored = 101,

        // Names the status cache (048) uses.
        HoldUp = 102,
        LockdownOpen = 103,
    }
}
