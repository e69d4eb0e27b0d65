/*
 * Defines the integer codes for reader events. Attributes give each member a level and, for some,
 * a status, an external-use tag, or a list of other members it affects. Six reader level members
 * share the status name ReaderLevel, and each lists the other five through EventAffects, forming a
 * closed set. Access outcome members come in a current form and a Legacy-prefixed form with
 * different values. Implicit values run from ShortStatus at 0 to LegacyAccessTakenTripleEntry at
 * 74, and the explicit block continues from 75 to 105, so inserting a member above 74 renumbers
 * everything after it and can duplicate APBOutTimeIsolate.
 */
namespace Solrovia.Messaging.Enums
{
    using System;

    /// <summary>
    /// Reader event classifications.
    /// <para>
    /// Levels are assigned arbitrarily.
    /// </para>
    /// </summary>
    [UseInFilter]
    [EventObjectType((OpenAlveVikType)3)]
    public enum ReaderEventType : int
    {
        /// <summary>
        /// ShortStatus and Status are the only members here marked EventAffectChildren; Offline (3)
        /// is not, unlike in the port enum.
        /// </summary>
        [EventAffectChildren]
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        [EventAffectChildren]
        [EventLevel(EventLevelType.Info)]
        Status,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        CardEnrolled,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Offline,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,

        /// <summary>
        /// LevelBlock through LevelEgress take 5 to 10 and use the string status ReaderLevel rather
        /// than an EventStatusType value. Each affects the other five and never itself. Adding a
        /// seventh level member means adding its EventAffects to each of the six existing ones and
        /// listing all six on the new one; otherwise the set stops being symmetric.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus("ReaderLevel")]
        [EventAffects(ReaderEventType.LevelCardAndPin)]
        [EventAffects(ReaderEventType.LevelCard)]
        [EventAffects(ReaderEventType.LevelGin)]
        [EventAffects(ReaderEventType.LevelUnlock)]
        [EventAffects(ReaderEventType.LevelEgress)]
        [ExternalApplicationUse("Unison.P2")]
        LevelBlock,

        /// <summary>
        /// The EventAffects lines on every level member follow declaration order with the member
        /// itself skipped, so LevelBlock comes first here and LevelCardAndPin is left out.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus("ReaderLevel")]
        [EventAffects(ReaderEventType.LevelBlock)]
        [EventAffects(ReaderEventType.LevelCard)]
        [EventAffects(ReaderEventType.LevelGin)]
        [EventAffects(ReaderEventType.LevelUnlock)]
        [EventAffects(ReaderEventType.LevelEgress)]
        [ExternalApplicationUse("Unison.P2")]
        LevelCardAndPin,

        [EventLevel(EventLevelType.Info)]
        [EventStatus("ReaderLevel")]
        [EventAffects(ReaderEventType.LevelBlock)]
        [EventAffects(ReaderEventType.LevelCardAndPin)]
        [EventAffects(ReaderEventType.LevelGin)]
        [EventAffects(ReaderEventType.LevelUnlock)]
        [EventAffects(ReaderEventType.LevelEgress)]
        [ExternalApplicationUse("Unison.P2")]
        LevelCard,

        [EventLevel(EventLevelType.Info)]
        [EventStatus("ReaderLevel")]
        [EventAffects(ReaderEventType.LevelBlock)]
        [EventAffects(ReaderEventType.LevelCardAndPin)]
        [EventAffects(ReaderEventType.LevelCard)]
        [EventAffects(ReaderEventType.LevelUnlock)]
        [EventAffects(ReaderEventType.LevelEgress)]
        [ExternalApplicationUse("Unison.P2")]
        LevelGin,
        
        [EventLevel(EventLevelType.Info)]
        [EventStatus("ReaderLevel")]
        [EventAffects(ReaderEventType.LevelBlock)]
        [EventAffects(ReaderEventType.LevelCardAndPin)]
        [EventAffects(ReaderEventType.LevelCard)]
        [EventAffects(ReaderEventType.LevelGin)]
        [EventAffects(ReaderEventType.LevelEgress)]
        [ExternalApplicationUse("Unison.P2")]
        LevelUnlock,

        [EventLevel(EventLevelType.Info)]
        [EventStatus("ReaderLevel")]
        [EventAffects(ReaderEventType.LevelBlock)]
        [EventAffects(ReaderEventType.LevelCardAndPin)]
        [EventAffects(ReaderEventType.LevelCard)]
        [EventAffects(ReaderEventType.LevelGin)]
        [EventAffects(ReaderEventType.LevelUnlock)]
        [ExternalApplicationUse("Unison.P2")]
        LevelEgress,

        /// <summary>
        /// LevelOperatorAcknowledge (11) and LevelOverride (12) are outside the ReaderLevel set:
        /// they use EventStatus(Restore) and list no EventAffects.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        LevelOperatorAcknowledge,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        LevelOverride,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,

        /// <summary>
        /// AccessDeniedInactivityTimeout is the only member whose ExternalApplicationUse value
        /// differs from the two values used by the other tagged members.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P3")]
        AccessDeniedInactivityTimeout,

        /// <summary>
        /// Unlock, Block, CardAndPinOperation and CardOperation (15 to 18) carry a Restore status.
        /// The LevelUnlock, LevelBlock, LevelCardAndPin and LevelCard members with matching names
        /// use the ReaderLevel status instead.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        Unlock, // Action event.

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        Block, // Action event.

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        CardAndPinOperation, // Action event.

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        CardOperation, // Action event.

        /// <summary>
        /// Legacy members are interleaved with others between 19 and 33 and fill 63 to 74. A Legacy
        /// code differs in value from its current counterpart; for example, LegacyAccessGranted is
        /// 19 and AccessGranted is 34.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        LegacyAccessGranted,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessGrantedAntiPassback,

        [EventLevel(EventLevelType.Info)]
        AccessGrantedEgress,

        [EventLevel(EventLevelType.Info)]
        AccessDeniedEgress,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedAntiPassback,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedCardBlocked,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedCardExpired,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedCardNotProgrammed,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedReaderBlocked,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedScheduleInvalid,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        Lockout,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedInvalidPin,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedReaderInvalid,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessNotTaken,

        /// <summary>
        /// LegacyAccessGrantedDuress (33) and AccessGrantedDuress (43) are the only access-granted
        /// members marked Alarm; every other grant is Info.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        LegacyAccessGrantedDuress,

        [EventLevel(EventLevelType.Info)]
        AccessGranted,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedCardBlocked,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedCardExpired,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedCardNotProgrammed,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedReaderInvalid,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedScheduleInvalid,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedReaderBlocked,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedAntiPassback,

        [EventLevel(EventLevelType.Info)]
        AccessGrantedAntiPassback,

        [EventLevel(EventLevelType.Alarm)]
        AccessGrantedDuress,

        [EventLevel(EventLevelType.Warning)]
        AccessNotTaken,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedCardLost,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedUserInvalid,

        /// <summary>
        /// SuspectOperation (47) is the only member in this enum that is both Alarm and Restore.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        SuspectOperation,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedCardCancelled,

        [EventLevel(EventLevelType.Warning)]
        AccessDeniedEgressInterlocked,

        /// <summary>
        /// Every dual and triple entry member, current or Legacy, is Info, even the denied and
        /// not-taken ones, whereas most other denials are Warning.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        DualEntryPending,

        [EventLevel(EventLevelType.Info)]
        TripleEntryPending,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        InterlockBypassed,
        
        [EventLevel(EventLevelType.Warning)]
        AccessDeniedDoorInterlocked,

        [EventLevel(EventLevelType.Info)]
        AccessDeniedInvalidDualEntry,

        [EventLevel(EventLevelType.Info)]
        AccessDeniedInvalidTripleEntry,

        [EventLevel(EventLevelType.Info)]
        AccessGrantedDualEntry,

        [EventLevel(EventLevelType.Info)]
        AccessGrantedTripleEntry,

        [EventLevel(EventLevelType.Info)]
        AccessNotTakenDualEntry,

        [EventLevel(EventLevelType.Info)]
        AccessNotTakenTripleEntry,

        [EventLevel(EventLevelType.Info)]
        AccessTaken,

        [EventLevel(EventLevelType.Info)]
        AccessTakenDualEntry,

        [EventLevel(EventLevelType.Info)]
        AccessTakenTripleEntry,

        [EventLevel(EventLevelType.Warning)]
        LegacyAccessDeniedDoorInterlocked,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessDeniedInvalidDualEntry,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessDeniedInvalidTripleEntry,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessNotTakenDualEntry,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessNotTakenTripleEntry,

        [EventLevel(EventLevelType.Info)]
        LegacyDualEntryPending,

        [EventLevel(EventLevelType.Info)]
        LegacyTripleEntryPending,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessGrantedDualEntry,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessGrantedTripleEntry,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessTaken,

        [EventLevel(EventLevelType.Info)]
        LegacyAccessTakenDualEntry,

        /// <summary>
        /// LegacyAccessTakenTripleEntry is the last implicit member at 74; a member appended after
        /// it would take 75 and duplicate APBOutTimeIsolate.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        LegacyAccessTakenTripleEntry,

        // Names the Zendenex translators (077) use.
        APBOutTimeIsolate = 75,
        APBPermanentIsolate = 76,
        AccessShortOpen = 77,
        AntiPassbackViolation = 78,
        CardExpired = 79,
        CardLost = 80,
        CardSuspended = 81,
        DoorContact = 82,
        DoorForcedOpen = 83,
        DoorLedTransition = 84,
        DoorOpen = 85,
        DoorStackIsolate = 86,
        DoorTamper = 87,
        DuressAccess = 88,
        ForcedOpen = 89,
        InvalidCard = 90,
        InvalidPin = 91,
        IsolateEvent = 92,
        LessCashPending = 93,
        LongOpen = 94,
        NoCardGrant = 95,
        OutOfSchedule = 96,
        PermIsolate = 97,
        /// <summary>
        /// RTU_Tamper (98), DoorTamper (87) and TamperAlarm (103) are separate codes from Tamper
        /// (13) and carry no attributes.
        /// </summary>
        RTU_Tamper = 98,
        ReaderFault = 99,
        /// <summary>
        /// ReaderOffline (100) and ReaderOnline (101) are separate codes from Offline (3); no
        /// explicit member in this enum carries attributes.
        /// </summary>
        ReaderOffline = 100,
        ReaderOnline = 101,
        RequestToExit = 102,
        TamperAlarm = 103,
        TempIsolate = 104,
        WrongArea = 105,
    }
}
