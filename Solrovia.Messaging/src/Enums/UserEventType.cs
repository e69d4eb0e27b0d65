#pragma warning disable 618
namespace Solrovia.Messaging.Enums
{

    /// <summary>
    /// User event types
    /// </summary>
    [EventObjectType(OpenAlveVikType.User)]
    [UseInFilter]
    public enum UserEventType
    {
        /// <summary>
        /// Card has been deleted
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        CardDeleted,

        /// <summary>
        /// Card has been downloaded
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        CardDownloaded,

        /// <summary>
        /// Card has an invalid temporary schedule
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        CardInvalidTemporarySchedule,

        /// <summary>
        /// Card has upadated pin
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        CardPinUpdated,

        /// <summary>
        /// Temporary access has been deleted
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        TemporaryAccessLevelDeleted
    }
}
#pragma warning restore 618
