/*
 * DVR kinds; Pelco (0), PelcoD (4) and PelcoP (5) are three separate values.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum DvrType
    {
        Pelco,

        DedicatedMicros,
        // Names the translation configuration (066) uses.
        GarrettIIPlus = 2,
        DMP = 3,
        PelcoD = 4,
        PelcoP = 5,
    }
}
