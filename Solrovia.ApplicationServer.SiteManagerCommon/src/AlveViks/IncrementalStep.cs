/*
 * Time step choices; FiveMinutes (1) and FiveMinuteIncrements (3) are distinct values, and
 * OneMinute is 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum IncrementalStep
    {
        OneMinute,
        FiveMinutes,
        TenMinutes,
        // Names the translation configuration (066) uses.
        FiveMinuteIncrements = 3,
        TenMinuteLogic = 4,
        TwoMinutes = 5,
    }
}
