using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for when an object has been deleted
    /// </summary>
    [Event]
    public class DeleteEvent : EventMessageBase
    {
        /// <summary>
        /// Carries no fields of its own beyond those of EventMessageBase.
        /// </summary>
        public override string EventName => "Delete";

        public override EventLevel Level => EventLevel.Activity;
    }
}
