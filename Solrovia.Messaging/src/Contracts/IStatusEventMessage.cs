namespace Solrovia.Messaging.Contracts
{
    /// <summary>
    /// The StatusEventMessage interface.
    /// </summary>
    /// <typeparam name="T">
    /// Type of status event message.
    /// </typeparam>
    public interface IStatusEventMessage<T> : IMessage
        where T : IAlveVikStatus
    {
        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        T Status { get; set; }
    }
}
