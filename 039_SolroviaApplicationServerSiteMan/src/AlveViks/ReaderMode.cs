namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum ReaderMode
    {
        None,
        CardOnly,
        Unlocked,
        Blocked,
        CardAndPin
    }
}
