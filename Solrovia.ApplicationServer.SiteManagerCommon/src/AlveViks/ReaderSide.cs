namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// ReaderA is 0.
    /// </summary>
    public enum ReaderSide
    {
        ReaderA,
        ReaderB,
        // Names the translation configuration (066) uses.
        Primary = 2,
        Secondary = 3,
    }
}
