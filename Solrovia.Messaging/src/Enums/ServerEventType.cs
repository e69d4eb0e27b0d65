namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// This filter attribute is given a pattern, whereas the other event enums use it without one,
    /// and there is no EventObjectType attribute.
    /// </summary>
    [UseInFilter(".*className=ServerEventMessage;")]
    public enum ServerEventType : int
    {
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        ShortStatus,

        [EventLevel(EventLevelType.Info)]
        Status,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        Offline,

        [EventLevel(EventLevelType.Info)]
        Restart,

        /// <summary>
        /// Primary carries Restore status, so it can mark both gaining and losing the primary role.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        Primary,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        QueueFull,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        Xoff,

        // Names the server monitors use.
        Restarted,
        Online,
        ServiceOnline,

        // Names the Zendenex translators (077) use.
        Comms = 10,
        RedundantToBackup = 11,

        // Names the operator commands (037) use.
        CannotRemoveModelObject = 12,
        ModelModified = 13,
        ModelObjectCreated = 14,

        // Names the status cache (048) uses.
        ServiceStatus = 15,
        // Names the protocol service (054) uses.
        ServiceInitialized = 16,
        DiskUsage = 17,
    }
}
