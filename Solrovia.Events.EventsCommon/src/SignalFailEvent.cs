using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Evnet class for Signal failures
    /// </summary>
    [Event]
    public class SignalFailEvent : FlagsDeviceEvent< SignalFailState> , IEventSourceLatched
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "SignalFail";

        /// <summary>
        /// Gets or sets the latch status
        /// </summary>
        public EventSourceLatchStatus LatchStatus { get; set; }

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Trouble;
    }
}
