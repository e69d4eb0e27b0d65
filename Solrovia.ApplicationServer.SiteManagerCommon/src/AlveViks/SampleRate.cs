/*
 * Sampling periods; the four timed members take 0 to 3, and ModeI to ModeIV take 4 to 7.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum SampleRate
    {
        HundredMicrosecond,
        OneMillisecond,
        TenMillisecond,
        HundredMillisecond,
        // Names the translation configuration (066) uses.
        ModeI = 4,
        ModeII = 5,
        ModeIII = 6,
        ModeIV = 7,
    }
}
