namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Normal is 0.
    /// </summary>
    public enum DoorLockMode
    {
        Normal,
        DoorBolt,
        MagneticLock
    }
}
