using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Numbers are fixed because serialized values and filters map to them; add new kinds only at
    /// the end, with new numbers.
    /// </summary>
    [Serializable]
    [UseInFilter]
    [EventObjectType(OpenAlveVikType.Counter)]
    public enum CounterEventType
    {
        [EventLevel(EventLevelType.Info)]
        ShortStatus = 0,//Do not change.

        [EventLevel(EventLevelType.Info)]
        Status = 1,//Do not change.

        /// <summary>
        /// Offline is the only kind here marked to affect children.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [EventAffectChildren]
        Offline = 2,//Do not change.

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate = 3,//Do not change.

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        Tamper = 4,//Do not change.

        /// <summary>
        /// Kept only so that 5 and 6 stay taken; do not reuse them for new kinds.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused1 = 5,//Do not change.

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused2 = 6,//Do not change.

        /// <summary>
        /// Has no Restore status, so it stands alone and is not paired with a later restore.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        ValueChange = 7,//Do not change.

        // Names the Zendenex translators (077) use.
        AlarmTypeCounterAlarm = 8,
        AlarmTypeCounterWarning = 9,
        StatusTypeCounterReset = 10,
        StatusTypePointControlActionFault = 11,
    }
}
