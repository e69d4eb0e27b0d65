namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the floor event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Floor)]
    [UseInFilter]
    public enum FloorEventType
    {
        /// <summary>
        /// Floor event: Unlock.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        Unlock,

        /// <summary>
        /// Floor event: Level override.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        LevelOverride,

        /// <summary>
        /// Floor event: Lock.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        Lock,

        // Names the Zendenex translators (077) use.
        FloorNotAccessable = 3,
        FloorNotRequested = 4,
    }
}
