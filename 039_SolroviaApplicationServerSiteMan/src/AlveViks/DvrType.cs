namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Pelco is 0.
    /// </summary>
    public enum DvrType
    {
        Pelco,

        DedicatedMicros
    }
}
