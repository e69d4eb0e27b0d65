namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// ReaderA is 0.
    /// </summary>
    public enum ReaderSide
    {
        ReaderA,
        ReaderB
    }
}
