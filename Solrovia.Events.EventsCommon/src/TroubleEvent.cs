using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// A trouble condition on an input is a restorable fault. It mirrors OpenCircuitEvent and
    /// ShortCircuitEvent in its fields.
    /// </summary>
    public class TroubleEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType, IEventSourceLatched, IEventContainsAreaArmed
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleEvent" /> class.
        /// </summary>
        public TroubleEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleEvent" /> class.
        /// </summary>
        /// <param name="confirmedStatus">The confirmed status.</param>
        public TroubleEvent(ConfirmedType confirmedStatus) : this()
        {
            // The parameterless constructor runs first, and only then is the confirmed status
            // stored.
            ConfirmedStatus = confirmedStatus;
        }

        public ConfirmedType ConfirmedStatus { get; set; }

        /// <summary>
        /// DefaultValue(false) matches the real starting value of the property, which is false.
        /// </summary>
        [DefaultValue(false)]
        public bool AreaArmed { get; set; }

        public override string EventName => "Trouble";
        
        [DefaultValue(0)]
        public int AreaId { get; set; }

        public InputCategory InputType { get; set; }
        public EventSourceLatchStatus LatchStatus { get; set; }
        public override EventLevel Level => EventLevel.Fault;
    }
}
