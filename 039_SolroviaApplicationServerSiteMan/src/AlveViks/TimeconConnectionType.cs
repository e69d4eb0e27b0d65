namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Ttc is 0.
    /// </summary>
    public enum TimeconConnectionType
    {
        Ttc,
        TimeconServer,
    }
}
