/*
 * Values are single bits except Blocked at 0, but the enum has no Flags attribute, so CardOnly
 * combined with Unlocked gives 10 and prints as 10.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Reader8001ScheduleLevel
    {
        Blocked = 0x00,         // blocked
        CardAndPin = 0x01,      // card-and-pin-level
        CardOnly = 0x02,        // card-level
        GinCode = 0x04,         // gin-level
        Unlocked = 0x08,        // unlock-level
        Egress = 0x10,          // egress-level
        OperatorCommand = 128,  // manual-level
    }
}
