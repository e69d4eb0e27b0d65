namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Implicit values 0 to 3. The number is not the interval length.
    /// </summary>
    public enum SampleRate
    {
        HundredMicrosecond,
        OneMillisecond,
        TenMillisecond,
        HundredMillisecond
    }
}
