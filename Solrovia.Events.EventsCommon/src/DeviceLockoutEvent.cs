/*
 * A restorable device event reported under the name "Lockout" at alarm level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    public class DeviceLockoutEvent : RestorableDeviceEvent
    {
        public override string EventName => "Lockout";

        public override EventLevel Level => EventLevel.Alarm;
    }
}
