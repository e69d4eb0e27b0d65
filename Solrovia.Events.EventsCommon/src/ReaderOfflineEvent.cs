/*
 * Restorable reader event published as Offline and tied to a door, reported at Trouble level.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class ReaderOfflineEvent : RestorableEventMessageBase, IEventContainsDoor
    {
        public ReaderOfflineEvent()
        {
            // The name Offline does not mention a reader, so this Reader category is what marks
            // the source.
            Category = NodeCategory.Reader;
        }

        [DefaultValue(0)]
        public int DoorId { get; set; }

        public override string EventName =>  "Offline";

        public override EventLevel Level => EventLevel.Trouble;
    }
}
