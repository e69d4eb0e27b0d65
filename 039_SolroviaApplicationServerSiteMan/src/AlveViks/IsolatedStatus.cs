namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no change. Deisolated is 2.
    /// </summary>
    public enum IsolatedStatus
    {
        None,
        Isolated,
        Deisolated
    }
}
