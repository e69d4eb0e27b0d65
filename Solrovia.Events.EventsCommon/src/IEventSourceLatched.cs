/*
 * Event message that also carries the latch status of its source.
 */
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon
{
    public interface IEventSourceLatched : IEventMessage, IMessageBase
    {
        EventSourceLatchStatus LatchStatus { get; set; }
    }
}
