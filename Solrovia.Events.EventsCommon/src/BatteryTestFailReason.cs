/*
 * Reasons a battery test can fail, numbered 0 to 4 with None first.
 */
namespace Solrovia.Events.EventsCommon
{
    public enum BatteryTestFailReason
    {
        None = 0,
        NoBattery,
        ACFail,
        InvalidDuration,
        Other,
    }
}
