#pragma warning disable 618
namespace Solrovia.Messaging.Enums
{

    /// <summary>
    /// Trigger event types
    /// </summary>
    [EventObjectType(OpenAlveVikType.Input)]
    [UseInFilter]
    public enum TriggerEventType
    {
        /// <summary>
        /// Input change has occurred
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Active,

        /// <summary>
        /// Input has become isolated
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate,

        // Names the Zendenex translators (077) use.
        Activated = 2,
        Deactivated = 3,
    }
}
#pragma warning restore 618
