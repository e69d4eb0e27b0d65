/*
 * Start (6) and Started (4) are distinct values, as are Stop (7) and Stopped (5); None is 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum TriggerRunningState
    {
        None,
        Pause,
        Resume,
        // Names the translation configuration (066) uses.
        NotSpecified = 3,
        Started = 4,
        Stopped = 5,
        Start = 6,
        Stop = 7,
    }
}
