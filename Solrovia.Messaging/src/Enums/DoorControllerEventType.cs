/*
 * Door controller event codes, tagged for filtering with a level and, on some members, a Restore
 * status. The first fifteen members have implicit values 0 to 14 in declaration order, and the
 * named blocks continue from an explicit 15. Three software download members are obsolete in
 * favour of SoftwareDownload = 11.
 */
using System;

namespace Solrovia.Messaging.Enums
{
    [Serializable]
    [UseInFilter]
    [EventObjectType(OpenAlveVikType.DoorController)]
    public enum DoorControllerEventType
    {
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        [EventLevel(EventLevelType.Info)]
        [EventAffectChildren]
        Status,

        /// <summary>
        /// Tamper is 2 here, while DeviceEventType uses 2 for Offline, so a raw number only has
        /// meaning together with its enum type.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        Tamper,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [EventAffectChildren]
        Offline,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused1,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        Isolate,

        [EventLevel(EventLevelType.Info)]
        AccessDeniedInactivityTimeout,

        [EventLevel(EventLevelType.Fail)]
        SoftwareVersionError,

        [EventLevel(EventLevelType.Info)]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadStarted,

        [EventLevel(EventLevelType.Info)]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadFinished,

        [EventLevel(EventLevelType.Info)]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadPreparing,

        [EventLevel(EventLevelType.Info)]
        SoftwareDownload,

        [EventLevel(EventLevelType.Fail)]
        InternalBatteryFail,

        [EventLevel(EventLevelType.Alarm)]
        OpenProcedureAbort,

        /// <summary>
        /// GeneralFail is 14 by position. Adding a member above it would make it 15 and silently
        /// alias CommunicationFailure = 15, which the compiler allows. New members belong at the
        /// end with explicit values.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        GeneralFail,

        // Names the Zendenex translators (077) use.
        CommunicationFailure = 15,
        Download = 16,
        EcsConsoleDisconnect = 17,
        Hatch = 18,
        Isolated = 19,
        Masked = 20,
        RtuDateLocked = 21,
        TerminalTamper = 22,

        // Names the operator commands (037) use.
        DoorRexActivation = 23,
        DoorRexDeactivation = 24,
    }
}
