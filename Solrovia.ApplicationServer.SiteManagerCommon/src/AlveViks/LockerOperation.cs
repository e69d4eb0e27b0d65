namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no locker operation.
    /// </summary>
    public enum LockerOperation
    {
        None,
        RemoveDelay,
        BeginOpening,
        // Names the translation configuration (066) uses.
        Lock = 3,
        Unlock = 4,
    }
}
