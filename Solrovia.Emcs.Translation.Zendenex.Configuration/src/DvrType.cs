/*
 * DVR models numbered 0 to 5; Pelco (0), PelcoD (4) and PelcoP (5) are distinct values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum DvrType
    {
        Pelco = 0x00,
        DedicatedMicro = 0x01,
        // Names the translation configuration (066) uses.
        GarrettIIPlus = 2,
        DMP = 3,
        PelcoD = 4,
        PelcoP = 5,
    }
}
