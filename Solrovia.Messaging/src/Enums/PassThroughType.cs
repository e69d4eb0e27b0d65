namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Represents pass though event type.
    /// </summary>
    [UseInFilter]
    public enum PassThroughType
    {
        /// <summary>
        /// Non-restorable alarm pass through event type.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        NonRestorableAlarm,

        /// <summary>
        /// Restorable alarm pass through event type.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        RestorableAlarm,

        /// <summary>
        /// Non-restorable fail pass through event type.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        NonRestorableFail,

        /// <summary>
        /// Restorable fail pass through event type.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        RestorableFail,

        /// <summary>
        /// Non-restorable good pass through event type.
        /// </summary>
        [EventLevel(EventLevelType.Good)]
        NonRestorableGood,

        /// <summary>
        /// Restorable good pass through event type.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Good)]
        RestorableGood,

        /// <summary>
        /// Info pass through event type.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Info,

        /// <summary>
        /// Non-restorable warning pass through event type.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        NonRestorableWarning,

        /// <summary>
        /// Restorable warning pass through event type.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        RestorableWarning,

        // Names the IxneDex and Redcare translators (069, 078) use.
        Diagnostic = 9,
    }
}
