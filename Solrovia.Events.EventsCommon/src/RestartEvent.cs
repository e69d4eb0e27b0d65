/*
 * A plain event message named "Restart" at warning level, with no fields beyond those of its base.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class RestartEvent : EventMessageBase
    {
        public override string EventName => "Restart";


        public override EventLevel Level => EventLevel.Warning;
    }
}
