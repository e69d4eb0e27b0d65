namespace Solrovia.Emcs.ProtocolService.ExternalEventConsumer
{
    /// <summary>
    /// The kinds of messages an event consumer is allowed to receive.
    /// </summary>
    public enum AllowedMessagesType
    {
        /// <summary>
        /// Both commands and events.
        /// </summary>
        AllMessages = 0,

        /// <summary>
        /// Commands only.
        /// </summary>
        CommandsOnly = 1,

        /// <summary>
        /// Events only.
        /// </summary>
        EventsOnly = 2,
    }
}
