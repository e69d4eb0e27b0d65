namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Default is 0.
    /// </summary>
    public enum PermanentNormalSelection
    {
        Default,
        Day,
        Night
    }
}
