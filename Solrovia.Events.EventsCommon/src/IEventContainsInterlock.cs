using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    ///     Identifyer for events pertaining to a system Interlock
    /// </summary>
    public interface IEventContainsInterlock : IEventMessage, IMessageBase
    {
        /// <summary>
        ///     The identifyer of the system Interlock
        /// </summary>
        int InterlockId { get; set; }
    }
}
