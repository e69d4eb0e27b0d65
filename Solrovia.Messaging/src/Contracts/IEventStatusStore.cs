namespace Solrovia.Messaging.Contracts
{
    using System.Diagnostics.CodeAnalysis;

    using Solrovia.Messaging.Enums;
    using Solrovia.Status.Interfaces;

    /// <summary>
    /// The EventStatusStore Interface
    /// </summary>
    public interface IEventStatusStore : INodeTreeStatusStore
    {
        /// <summary>
        /// Process the event.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        void ProcessEvent(EventMessage eventMessage);
    }
}
