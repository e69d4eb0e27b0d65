using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Evnet class for Signal low
    /// </summary>
    [Event]
    public class SignalLowEvent : RestorableDeviceEvent , IEventSourceLatched
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "SignalLow";

        /// <summary>
        /// Gets or sets the latch status
        /// </summary>
        public EventSourceLatchStatus LatchStatus { get; set; }

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Warning;
    }
}
