using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Evnet class for Fuse failures
    /// </summary>
    [Event]
    public class FuseFailEvent : RestorableDeviceEvent, IEventSourceLatched
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "FuseFail";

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
