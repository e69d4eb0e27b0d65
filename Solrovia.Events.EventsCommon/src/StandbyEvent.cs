/*
 * A restorable event named "Standby" at warning level, with no fields beyond those of its base.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class StandbyEvent : RestorableEventMessageBase
    {
        public override string EventName => "Standby";


        public override EventLevel Level => EventLevel.Warning;
    }
}
