using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    ///     AreaId property interface
    /// </summary>
    public interface IEventContainsArea : IEventMessage, IMessageBase
    {
        /// <summary>
        ///     The identifyer of the system Area
        /// </summary>
        int AreaId { get; set; }
    }
}
