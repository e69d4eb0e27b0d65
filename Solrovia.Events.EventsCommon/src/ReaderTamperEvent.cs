/*
 * Restorable reader event published as Tamper and reported at Alarm level.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class ReaderTamperEvent : RestorableEventMessageBase
    {
        public ReaderTamperEvent()
        {
            // The name Tamper alone does not say reader; this category does.
            Category = NodeCategory.Reader;
        }

        public override string EventName => "Tamper";

        public override EventLevel Level => EventLevel.Alarm;
    }
}
