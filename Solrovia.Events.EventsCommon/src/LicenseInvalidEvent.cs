/*
 * Restorable device event published as LicenseInvalid and reported at Warning level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LicenseInvalidEvent : RestorableDeviceEvent 
    {
        public override string EventName => "LicenseInvalid";

        public override EventLevel Level => EventLevel.Warning;
    }
}
