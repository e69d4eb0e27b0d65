/*
 * Event message whose name is set through SetEventName, not through a property.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public interface IUndefinedEvent : IEventMessage, IMessageBase
    {
        void SetEventName(string value);
    }
}
