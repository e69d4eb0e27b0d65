using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// An open circuit on an input is a restorable fault carrying its area, input type, latch
    /// status and whether the area was armed.
    /// </summary>
    public class OpenCircuitEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType, IEventSourceLatched, IEventContainsAreaArmed
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenCircuitEvent" /> class.
        /// </summary>
        public OpenCircuitEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenCircuitEvent" /> class.
        /// </summary>
        /// <param name="confirmedStatus">The confirmed status.</param>
        public OpenCircuitEvent(ConfirmedType confirmedStatus) : this()
        {
            // This constructor chains to the parameterless one first, so any setup added there
            // also runs before the confirmed status is assigned.
            ConfirmedStatus = confirmedStatus;
        }

        public ConfirmedType ConfirmedStatus { get; set; }

        /// <summary>
        /// DefaultValue(false) matches the real starting value of the property, which is false.
        /// </summary>
        [DefaultValue(false)]        
        public bool AreaArmed { get; set; }
        public override string EventName => "OpenCircuit";

        /// <summary>
        /// DefaultValue(0) documents zero as the serialization default for the area id.
        /// </summary>
        [DefaultValue(0)]
        public int AreaId { get; set; }

        public InputCategory InputType { get; set; }
        public EventSourceLatchStatus LatchStatus { get; set; }
        public override EventLevel Level => EventLevel.Fault;
    }
}
