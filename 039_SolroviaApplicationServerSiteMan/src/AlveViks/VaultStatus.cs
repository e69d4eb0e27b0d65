namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no fault.
    /// </summary>
    public enum VaultStatus
    {
        None,
        DoorOpen,
        SeismicAlarm,
        Unlocked,
        Tamper,
        Offline,
        DoorAlarm,
        WaitingTime
    }
}
