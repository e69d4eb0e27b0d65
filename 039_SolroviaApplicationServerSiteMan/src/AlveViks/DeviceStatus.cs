namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no fault.
    /// </summary>
    public enum DeviceStatus
    {
        None,
        Tamper,
        Offline
    }
}
