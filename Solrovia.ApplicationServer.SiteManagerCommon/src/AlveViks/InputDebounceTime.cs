/*
 * Debounce delay; each member's value equals its number of seconds, from 0 to 3.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum InputDebounceTime
    {
        ZeroSeconds,
        OneSecond,
        TwoSeconds,
        ThreeSeconds
    }
}
