namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum StatusCondition
    {
        None,
        Normal,
        Alarm,
        Activated,
        Deactivated,
        Soaked,
        Isolated,
        Suspicion,
        Expired
    }
}
