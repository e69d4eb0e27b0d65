namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no profile.
    /// </summary>
    public enum AreaProfileType
    {
        None,
        SupervisedArea,
        DualEntry,
        SupervisedDualEntry,
        LimitedCount
    }
}
