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
        None = 0,

        // Names the operator commands (037) use.
        UncategorisedEvent = 1,
    }
}
