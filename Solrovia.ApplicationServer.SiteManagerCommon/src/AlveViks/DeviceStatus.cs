/*
 * Device states; Tamper (1) and Tampered (3) are distinct values, and None is 0, the default.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum DeviceStatus
    {
        None,
        Tamper,
        Offline,
        // Names the translation configuration (066) uses.
        Tampered = 3,
        Deactivated = 4,
        Online = 5,
        DevicePowerLost = 6,
        DevicePowerWellDone = 7,
    }
}
