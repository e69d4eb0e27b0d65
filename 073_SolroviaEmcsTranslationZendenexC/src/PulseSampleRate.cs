namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Each step is ten times the previous one, coded 0 to 3 from 100 microseconds up to 100
    /// milliseconds.
    /// </summary>
    public enum PulseSampleRate
    {
        HundredMicrosecond = 0,
        OneMillisecond,
        TenMillisecond,
        HundredMillisecond
    }
}
