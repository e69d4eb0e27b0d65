using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum containing supported keypad event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Keypad)]
    [UseInFilter]
    public enum KeypadEventType
    {
        /// <summary>
        /// Event reported when the input device changes status in the short status
        /// column.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Event reported when the input device changes status in the status column.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status,

        /// <summary>
        /// Event reported when the input device changes status to offline.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [EventAffectChildren]
        [ExternalApplicationUse("Unison.P1")]
        Offline,

        /// <summary>
        /// Event reported when the input device changes status to isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,

        /// <summary>
        /// Event reported when the input device changes status to tamper.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,

        /// <summary>
        /// Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused1,

        /// <summary>
        /// Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused2,

        /// <summary>
        /// Event reported when a battery low condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        BatteryLow,

        /// <summary>
        /// Event reported when a keypad lockout condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        Lockout,

        /// <summary>
        /// Event reported when a duress timer expiration condition is detected.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Duress,

        /// <summary>
        /// Event reported when a valid card was presented, but was denied access to the
        /// system because the keypad state was idle.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        AccessDeniedInactivityTimeout,

        /// <summary>
        /// Event reported when key pad enter security mode.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        KeyEntry,

        /// <summary>
        /// Event reported when offline software download version error.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        SoftwareVersionError,

        /// <summary>
        /// Event reported when a software download is starting.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadStart,

        /// <summary>
        /// Event reported when a software download has finished.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadFinish,

        /// <summary>
        /// Event reported when a software download is preparing.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadPreparing,

        /// <summary>
        /// Event reported when a software download is in process.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareDownload,

        /// <summary>
        /// Event reported when a I/O delivers a Third Party Device instead.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        Substitution,

        // Names the Zendenex translators (077) use.
        WhenCommunicationsRestricted = 18,
        WhenCommunicationsRestrictionRemoved = 19,
        WhenDuress = 20,
        WhenError = 21,
        WhenHardwareIsolated = 22,
        WhenInService = 23,
        WhenInputOperated = 24,
        WhenInputOperatedCancelled = 25,
        WhenIntruder = 26,
        WhenPreIntruder = 27,
        WhenRemoved = 28,
        WhenSoftwareDownloadRestricted = 29,

        // Names the operator commands (037) use.
        Latch = 30,
    }
}
