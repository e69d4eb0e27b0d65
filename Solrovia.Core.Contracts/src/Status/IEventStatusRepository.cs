using Solrovia.Core.Contracts.Messages;

namespace Solrovia.Core.Contracts.Status
{
    /// <summary>
    /// Interface for classes that are able to persist node states over time.
    /// </summary>
    /// <remarks>
    /// This is normally only implemented by database systems.
    /// </remarks>
    public interface IEventStatusRepository : INodeTreeStatusRepository
    {
        /// <summary>
        /// Applies one event to the stored node states.
        /// </summary>
        void ProcessEvent(IEventMessage eventMessage);
    }
}
