/*
 * Device event whose value is a GracePeriodState, published as LicenseGracePeriod and reported at
 * Warning level.
 */
using Solrovia.Core.Attributes;
using Solrovia.Events.EventsCommon.Enums;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LicenseGracePeriodEvent : EnumDeviceEvent<GracePeriodState>
    {
        public override string EventName => "LicenseGracePeriod";

        public override EventLevel Level => EventLevel.Warning;
    }
}
