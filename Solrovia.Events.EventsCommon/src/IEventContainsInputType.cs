/*
 * Event message that also carries the category of input involved.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public interface IEventContainsInputType : IEventMessage, IMessageBase
    {
        InputCategory InputType { get; set; }
    }
}
