namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no locker operation.
    /// </summary>
    public enum LockerOperation
    {
        None,
        RemoveDelay,
        BeginOpening
    }
}
