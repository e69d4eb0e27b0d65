/*
 * Reports a restorable device event named "BatteryChargerFail" at error level, which also holds a
 * latch status for IEventSourceLatched.
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class BatteryChargerFailEvent : RestorableDeviceEvent, IEventSourceLatched
    {
        public override string EventName
        {
            get { return "BatteryChargerFail"; }
        }

        /// <summary>
        /// LatchStatus is a plain stored property, and this class neither reads nor changes it.
        /// </summary>
        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level
        {
            get { return EventLevel.ErrorEvent; }
        }
    }
}
