using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the elevator event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Elevator)]
    [UseInFilter]
    public enum ElevatorEventType
    {
        /// <summary>
        /// Elevator event: Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Do not use this event.")]
        Unused1,

        /// <summary>
        /// Elevator event: Isolate.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate,

        /// <summary>
        /// Elevator event: Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        [Obsolete("Do not use this event.")]
        Unused2,

        /// <summary>
        /// Elevator event: Floor normal.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        FloorNormal,

        /// <summary>
        /// Elevator event: Floor unlocked.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        FloorUnlocked,

        /// <summary>
        /// Elevator event: Floor change.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        FloorChange,

        /// <summary>
        /// Elevator event: Floor chosen.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        FloorChosen,

        /// <summary>
        /// Elevator event: Alarm.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Alarm,

        /// <summary>
        /// Elevator event: Start fail.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        StartFail,

        /// <summary>
        /// Elevator event: Security override.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        SecurityOverride,

        /// <summary>
        /// Elevator event: Operating independently.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        OperatingIndependently,

        /// <summary>
        /// Elevator event: Emergency stop.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        EmergencyStop,

        /// <summary>
        /// Elevator event: Emergency power.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        EmergencyPower,

        /// <summary>
        /// Elevator event: Tamper.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Tamper,

        /// <summary>
        /// Access granted.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AccessGranted,

        /// <summary>
        /// Access granted under duress.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        AccessGrantedUnderDuress,

        /// <summary>
        /// Access granted with PIN-only.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AccessGrantedPinOnly,

        /// <summary>
        /// Access granted but command is pending.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AccessGrantedPendingCommand,

        /// <summary>
        /// Access denied: Schedule is invalid.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedScheduleInvalid,

        /// <summary>
        /// Access denied: Invalid card or reader.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedInvalidReader,

        /// <summary>
        /// Access denied: Card blocked.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedCardBlocked,

        /// <summary>
        /// Access denied: Card expired.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedCardExpired,

        /// <summary>
        /// Access denied: Invalid PIN number.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedInvalidPin,

        /// <summary>
        /// Access denied: Invalid day type.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedInvalidDayType,

        /// <summary>
        /// Access denied: Card not programmed.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedCardNotProgrammed,

        /// <summary>
        /// Access denied: Escort required.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedEscortRequired,

        /// <summary>
        /// Access denied: PIN-only.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedPinOnly,

        /// <summary>
        /// Access denied: Card lost.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedCardLost,

        /// <summary>
        /// Access denied: Card canceled.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AccessDeniedCardCanceled,

	    /// <summary>
	    /// Access denied: Reader blocked.
	    /// </summary>
	    [EventLevel(EventLevelType.Warning)]
	    AccessDeniedReaderBlocked,

        // Names the Zendenex translators (077) use.
        ArmingContactIssue = 30,
        DisarmContactResolved = 31,
        DisarmSetContactResolved = 32,
        DisarmUnsetContactResolved = 33,
        EmergencyCardUnPowered = 34,
        FloorLockInputAlignLost = 35,
        FloorLockInputAlignMissed = 36,
        IgnoredContactResolved = 37,
        InputIsolate = 38,
        KeyForcedOpenContactResolved = 39,
        KeypadForcedOpenContactResolved = 40,
        MultipleWrongAttemptLocked = 41,
        UnlockCardOnlyOpenContactResolved = 42,
        UnlockComboOpenContactResolved = 43,
        UnlockHeldContactResolved = 44,
        UnlockInterlockOpenContactResolved = 45,
        UnlockOpenContactResolved = 46,
        UnlockOversizeOpenContactResolved = 47,
        UnlockRelocHeldOpen = 48,
        UnlockRelocRemainHeldOpen = 49,
        UnlockRelocRemainHeldOpenResolved = 50,
        UserDisabled = 51,
        UserDuress = 52,
        UserNoCardOnFileContactResolved = 53,
        WindowForcedOpenContactResolved = 54,
        WrongSchedule = 55,
        }
}
