/*
 * Schedule levels 0 to 8 in one run. Card is an alias of CardOnly at 0, so ToString of 0 may give
 * either name.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Reader8003ScheduleLevel
    {
        CardOnly,
        Unlocked,
        Blocked,
        CardAndPin,
        PinOrCard,

        // Names the protocol-service configuration (056) uses.
        Locked = 5,
        Unused = 6,
        Card1Pin2 = 7,
        Card2Pin1 = 8,
        Card = CardOnly,
    }
}
