/*
 * Lock hardware choices; DoorBolt (1) and DoorBolts (4) are separate values, with Normal at 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum DoorLockMode
    {
        Normal,
        DoorBolt,
        MagneticLock,
        // Names the translation configuration (066) uses.
        StrikeAndMagneticLock = 3,
        DoorBolts = 4,
        ClassicStrike = 5,
    }
}
