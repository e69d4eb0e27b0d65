using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    ///     Identifyer for events pertaining to a system Door
    /// </summary>
    public interface IEventContainsDoor : IEventMessage, IMessageBase
    {
        /// <summary>
        ///     The identifyer of the system Door
        /// </summary>
        int DoorId { get; set; }
    }
}
