/*
 * Default is 3, not 0; None is the value a default-initialised field takes. The explicit members
 * run 4 to 8.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum PermanentTemporaryNoDayModeSelection
    {
        None,
        Night,
        Restricted,
        Default,
        // Names the translation configuration (066) uses.
        UseTemporaryTimes = 4,
        UsePermanentTimes = 5,
        TimeLockOff = 6,
        TimeLockNow = 7,
        Normal = 8,
    }
}
