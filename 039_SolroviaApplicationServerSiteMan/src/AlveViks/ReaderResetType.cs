namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no reset.
    /// </summary>
    public enum ReaderResetType
    {
        None,
        Passback,
        LatchedAlarms
    }
}
