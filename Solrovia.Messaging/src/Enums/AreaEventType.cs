namespace Solrovia.Messaging.Enums
{
    using System;

    using Solrovia.Core.Contracts;

    /// <summary>
    /// Defines the different types of areas events.
    /// </summary>
    [UseInFilter]
    [EventObjectType(OpenAlveVikType.Area)]
    public enum AreaEventType
    {
        /// <summary>
        /// Used to indicate the short status of an area.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus = 0,

        /// <summary>
        /// Used to report a status change of an area.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status = 1,

        /// <summary>
        /// Used to report that an area has been disarmed.
        /// </summary>
        [EventStatus("AreaState")]
        [EventLevel(EventLevelType.Info)]
        [EventAffects(AreaEventType.Arm)]
        [EventAffects(AreaEventType.ModeRestricted)]
        [EventAffects(AreaEventType.Test)]
        [ExternalApplicationUse("Unison.P1")]
        Disarm = 2,

        /// <summary>
        /// Used to report that an area has been armed.
        /// </summary>
        [EventStatus("AreaState")]
        [EventLevel(EventLevelType.Info)]
        [EventAffects(AreaEventType.Disarm)]
        [EventAffects(AreaEventType.ModeRestricted)]
        [EventAffects(AreaEventType.Test)]
        [ExternalApplicationUse("Unison.P1")]
        Arm = 3,

        /// <summary>
        /// Used to indicate that an area was late for work.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LateWork = 4,

        /// <summary>
        /// Used to indicate that an area was late for work, after having been previous disarmed for a business hours vault open.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LateWorkVault = 5,

        /// <summary>
        /// Used to indicate that an area was late for work, after having been disarmed with extended late work features enabled.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LateWorkExtended = 6,

        /// <summary>
        /// Used to indicate that an area was late to open.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LateToOpen = 7,

        /// <summary>
        /// Used to indicate that an area was late to close.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LateToClose = 8,

        /// <summary>
        /// Not used.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExitError = 9,

        /// <summary>
        /// Used to indicate that an area was closed recently.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        RecentClose = 10,

        /// <summary>
        /// Used to indicate that the alarms for an area are acknowledged.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        AlarmsAcknowledged = 11,

        /// <summary>
        /// Used to indicate that an area is in engineering sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SubModeEngineering = 12,

        /// <summary>
        /// Used to indicate that an area is restricted.
        /// </summary>
        [EventStatus("AreaState")]
        [EventLevel(EventLevelType.Info)]
        [EventAffects(AreaEventType.Arm)]
        [EventAffects(AreaEventType.Disarm)]
        [EventAffects(AreaEventType.Test)]
        [ExternalApplicationUse("Unison.P1")]
        ModeRestricted = 13,

        /// <summary>
        /// Used to indicate that an area is in maintenance sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SubModeMaintenance = 14,

        /// <summary>
        /// Used to indicate that an area is in cleaner sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SubModeCleaner = 15,

        /// <summary>
        /// Used to indicate that an area is in ATM sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SubModeAtm = 16,

        /// <summary>
        /// Used to indicate that a sonalert has been muted.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SonalertMute = 17,

        /// <summary>
        /// Used to indicate that there was a duress disarm condition.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        DuressDisarm = 18,

        /// <summary>
        /// Used to indicate that there was a duress arm condition.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        DuressArm = 19,

        /// <summary>
        /// Used to indicate that an area is armed with outside hours access enabled.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        OutsideHoursAccess = 20,

        /// <summary>
        /// Used to indicate that an area is in guard sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SubModeGuard = 21,

        /// <summary>
        /// Used to indicate that an area is in aux1 sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SubModeAux1 = 22,

        /// <summary>
        /// Used to indicate that an area is in aux2 sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SubModeAux2 = 23,

        /// <summary>
        /// Restoral of the area duress input. (r8.2)
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        Duress = 24,

        /// <summary>
        /// Used to indicate that a user is viewing alarm activity for an area.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        ViewingLog = 25,

        /// <summary>
        /// Used to indicate that access was denied with an invalid pin.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        AccessDeniedInvalidPin = 26,

        /// <summary>
        /// Used as a catch all to indicate that all areas alarms/outputs have restored.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        AllRestore = 27,

        /// <summary>
        /// Used to indicate that an area alarm was ignored because the area is in siren delay mode.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        IgnoreAlarm = 28,

        /// <summary>
        /// Used to indicate that alarms for the areas have been restored.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please use 'AreaEventMessage.AllRestored'")]
        InputAlarmsRestore = 29,

        /// <summary>
        /// Used to indicate that latched alarms for the areas have been restored.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please use 'AreaEventMessage.AllRestored'")]
        LatchedOutputsRestore = 30,

        /// <summary>
        /// Used to indicate that an area is in test mode.
        /// </summary>
        [EventStatus("AreaState")]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        Test = 31,

        /// <summary>
        /// Used to indicate that an area was suspended from its current task.
        /// </summary>
        [EventStatus("AreaState")]
        [EventLevel(EventLevelType.Info)]
        ModeSuspend = 32,

        /// <summary>
        /// Used to indicate that an area is in management sub mode.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SubModeManagement = 33,

        /// <summary>
        /// Used as a catch all to indicate that all areas alarms/outputs have restored.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please use 'AreaEventMessage.AllRestored'")]
        ReaderAndDoorAlarmsRestore = 34,

        /// <summary>
        /// Used to indicate that a user logged on with the reader.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        UserLogOn = 35,

        /// <summary>
        /// Indicates controller change.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused1 = 36,

        /// <summary>
        /// Indicates controller installation date changed.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused2 = 37,

        /// <summary>
        /// Used to indicate that an area has been isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate = 38,

        /// <summary>
        /// Used to indicate that an area has been opened with ambush code.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AmbushOpen = 39,

        /// <summary>
        /// Used to indicate that an area was early to open.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        EarlyToOpen = 40,

        /// <summary>
        /// Used to indicate that a user logon was terminated due to a timeout.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AlarmUserTimeout = 41,

        /// <summary>
        /// Used to indicate that access was denied due to invalid user or pin.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedInvalidUserOrPin = 42,

        /// <summary>
        /// Indicates an area failed to arm.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        ArmFail = 43,

        /// <summary>
        /// Indicates an area has a confirmed alarm.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        ConfirmedAlarm = 44,

        /// <summary>
        /// Indicates the alarm confirmation timer has expired.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        AlarmConfirmationTimerExpired = 45,

        /// <summary>
        /// Indicates an current area selftest state.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        SelfTest = 46,

        /// <summary>
        /// Indicates an alarm confirmation timer start.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        AlarmConfirmAreaEnabled = 47,

        /// <summary>
        /// Indicates current area statuses. (Only used in conjunction with ShortStatusReport and StatusReport.)
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        AreaStatuses = 48,

        /// <summary>
        /// Used to indicate that an area valid security level changed.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        ValidSecurityLevel = 49,

        // Names the Zendenex translators (077) use.
        Access = 50,
        AccessDuressLogon = 51,
        AccessExit = 52,
        AccessLogon = 53,
        AlarmAcknowledgement = 54,
        AreaAnyConfigBlockChange = 55,
        AreaCannotOmit = 56,
        AreaConfigBlock1Change = 57,
        AreaDeviceOmit = 58,
        AreaGroupChange = 59,
        AreaIsolated = 60,
        AreaRtuPulsed = 61,
        AreaSecurityLevelChange = 62,
        ChangeMode = 63,
        Dual1Log = 64,
        EngineerFacility = 65,
        EnhancedSellerLogOn = 66,
        FacilityLimitsLongClose = 67,
        FacilityLimitsLongOpen = 68,
        FailToSet = 69,
        FailToSetExitFacility = 70,
        FailToSetOnFacility = 71,
        GroupChange = 72,
        GroupSellerLogOn = 73,
        LimitsExceeded = 74,
        LimitsIgnored = 75,
        LogOnFacility = 76,
        LogOnHolidayFacility = 77,
        MainDuressLogOn = 78,
        MainLogOff = 79,
        MainLogOn = 80,
        ModeChange = 81,
        NonVerifiedAlarmAcknowledge = 82,
        PartSetFacility = 83,
        SellerLogOn = 84,
        Set = 85,
        SystemAlarmAcknowledgement = 86,
        Unknown = 87,
        Unset = 88,

        // Names the IxneDex and Redcare translators (069, 078) use.
        InAlarm = 89,
        NormalOperation = 90,

        // Names the status cache (048) uses.
        DuressModeOn = 91,
        NightModeOn = 92,
        TestModeOn = 93,
    }
}
