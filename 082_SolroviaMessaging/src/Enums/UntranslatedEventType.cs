namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Untranslated event type
    /// </summary>
    [UseInFilter]
    public enum UntranslatedEventType
    {
        /// <summary>
        /// Untranslated event
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        None = 0
    }
}
