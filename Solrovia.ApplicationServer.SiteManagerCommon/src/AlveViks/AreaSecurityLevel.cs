/*
 * Security levels; each LevelN has the integer value N, with None at 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum AreaSecurityLevel
    {
        None,

        Level1,

        Level2,

        Level3,

        Level4,

        Level5,

        Level6,

        Level7,

        Level8
    }
}
