/*
 * An event message whose name defaults to "Undefined" until SetEventName replaces it, and whose
 * level is fixed at Information.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public sealed class UndefinedEvent : RestorableEventMessageBase, IUndefinedEvent
    {
        private string eventName = "Undefined";      

        public override string EventName
        {
            get { return eventName; }
        }

        public override EventLevel Level
        {
            get { return EventLevel.Information; }
        }

        /// <summary>
        /// Stores the value as given, and EventName returns it from then on.
        /// </summary>
        public void SetEventName(string value)
        {
            this.eventName = value;
        }
    }
}
