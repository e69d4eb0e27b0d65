using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// A short circuit on an input is a restorable fault. It has the same shape as OpenCircuitEvent
    /// and TroubleEvent, so keep all three in step.
    /// </summary>
    public class ShortCircuitEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType, IEventSourceLatched, IEventContainsAreaArmed
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortCircuitEvent" /> class.
        /// </summary>
        public ShortCircuitEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortCircuitEvent" /> class.
        /// </summary>
        /// <param name="confirmedStatus">The confirmed status.</param>
        public ShortCircuitEvent(ConfirmedType confirmedStatus) : this()
        {
            // The parameterless constructor runs first through this(), and the confirmed status is
            // set after it.
            ConfirmedStatus = confirmedStatus;
        }
        public ConfirmedType ConfirmedStatus { get; set; }

        /// <summary>
        /// DefaultValue(false) matches the real starting value of the property, which is false.
        /// </summary>
        [DefaultValue(false)]        
        public bool AreaArmed { get; set; }

        public override string EventName => "ShortCircuit";

        [DefaultValue(0)]
        public int AreaId { get; set; }

        public InputCategory InputType { get; set; }
        public EventSourceLatchStatus LatchStatus { get; set; }
        public override EventLevel Level => EventLevel.Fault;
    }
}
