using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// An input going active is raised at Alarm level. The category is fixed in the constructor, so
    /// every instance reports itself as an input.
    /// </summary>
    public class InputActiveEvent : ActiveEvent, IEventContainsInputType, IEventSourceLatched, IEventContainsAreaArmed
    {
        public InputActiveEvent()
        {
            Category = NodeCategory.Input;
        }

        public InputCategory InputType { get; set; }
        public EventSourceLatchStatus LatchStatus { get; set; }
        public ConfirmedType ConfirmedStatus { get; set; }

        /// <summary>
        /// DefaultValue(true) only marks the default for serializers and designers. The
        /// auto-property itself still starts false unless it is set.
        /// </summary>
        [DefaultValue(true)]        
        public bool AreaArmed { get; set; }

        public override EventLevel Level => EventLevel.Alarm;
    }
}
