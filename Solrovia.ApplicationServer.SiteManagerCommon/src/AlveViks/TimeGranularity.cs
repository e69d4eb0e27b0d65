/*
 * Time units; Undefined is 0, so an unset field carries no unit.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum TimeGranularity
    {
        Undefined,
        Hours,
        Minutes,
        Seconds,
        Milliseconds
    }
}
