/*
 * Event message that also carries whether its area was armed.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public interface IEventContainsAreaArmed : IEventMessage, IMessageBase
    {
        bool AreaArmed { get; set; }
    }
}
