namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no fault.
    /// </summary>
    public enum PowerSupplyStatus
    {
        None,
        FuseFailed,
        ACFailed,
        Battery,
        TemperatureFailed,
        NoBattery,
        Tamper,
        Offline
    }
}
