/*
 * Trigger origins; AlarmUser is 0 and each later member adds one, ending with Timer at 7.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    public enum TriggerSource
    {
        AlarmUser,
        CardNumber,
        Input,
        Output,
        Comms,
        DayType,
        Area,
        Timer
    }
}
