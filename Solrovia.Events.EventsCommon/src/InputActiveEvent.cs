/*
 * An active event raised for an input node that records the input type, the latch and confirmation
 * status, and whether the input's area was armed, and it always reports at alarm level.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class InputActiveEvent : ActiveEvent, IEventContainsInputType, IEventSourceLatched, IEventContainsAreaArmed
    {
        public InputActiveEvent()
        {
            // The constructor fixes Category to Input, so every instance is filed under input
            // nodes without callers having to set it.
            Category = NodeCategory.Input;
        }

        public InputCategory InputType { get; set; }
        public EventSourceLatchStatus LatchStatus { get; set; }
        public ConfirmedType ConfirmedStatus { get; set; }

        /// <summary>
        /// DefaultValue(false) matches the real starting value of the property, which is false.
        /// </summary>
        [DefaultValue(false)]        
        public bool AreaArmed { get; set; }

        public override EventLevel Level => EventLevel.Alarm;
    }
}
