/*
 * Names pulse sampling periods; the four implicit members take values zero to three, so the
 * divider names start at four.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum PulseSampleRate
    {
        HundredMicrosecond = 0,
        OneMillisecond,
        TenMillisecond,
        HundredMillisecond,
        // Names the translation configuration (066) uses.
        SampleRateDivideBy4 = 4,
        SampleRateDivideBy8 = 5,
        SampleRateDivideBy12 = 6,
        SampleRateDivideBy16 = 7,
    }
}
