/*
 * Elevator interfaces; Kone (0), KoneMK1 (2) and KoneSecondGeneration (3) are separate values.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ElevatorType
    {
        Kone,
        Otis,
        KoneMK1,
        // Names the translation configuration (066) uses.
        KoneSecondGeneration = 3,
        PACPIC = 4,
        PACPACKET = 5,
        ELEVONIC = 6,
    }
}
