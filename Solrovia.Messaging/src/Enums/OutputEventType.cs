using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum containing supported output core event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Output)]
    [UseInFilter]
    public enum OutputEventType
    {
        /// <summary>
        /// Event reported when the output changes status in the short status column.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Event reported when the output changes status in the state column.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status,

        /// <summary>
        /// Event reported when the output changes status to offline.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        Offline,

        /// <summary>
        /// Event reported when the output changes status to active.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        Active,

        /// <summary>
        /// Event reported when the output changes status to alarm.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ThirdPartyDeviceEventType.GeneralFail. For Unison, please remove this event.")]
        Alarm,

        /// <summary>
        /// Event reported when the output changes status to isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,

        /// <summary>
        /// Unused field.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused2,

        /// <summary>
        /// Unused field.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused3,

        /// <summary>
        /// Unused field.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused4,

        /// <summary>
        /// Event reported when the output changes status to tamper.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        Tamper,

        /// <summary>
        /// Event reported when the device is in active test.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ActiveTest,

        // Names the Zendenex translators (077) use.
        Isolated = 11,
        On = 12,
        WhenIsolated = 13,
        WhenOff = 14,
        WhenOn = 15,
        WhenPowerHasFailed = 16,
        WhenPowerHasReturned = 17,

        // Names the operator commands (037) use.
        AreaActivationRestored = 18,
        OffConfirmed = 19,
        OnConfirmed = 20,
    }
}
