namespace Solrovia.Messaging.Contracts
{
    /// <summary>
    /// The isolate event message interface.
    /// </summary>
    /// <typeparam name="T">
    /// Type of the isolated event.
    /// </typeparam>
    public interface IIsolateEventMessage<T> : IMessage
        where T : struct
    {
        /// <summary>
        /// Gets or sets the isolated event.
        /// </summary>
        T? EventIsolated { get; set; }
    }
}
