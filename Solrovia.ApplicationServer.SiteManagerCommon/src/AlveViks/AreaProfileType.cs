/*
 * Area profiles; None is 0, the default, and Level0 to Level4 take 5 to 9 after LimitedCount at 4.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum AreaProfileType
    {
        None,
        SupervisedArea,
        DualEntry,
        SupervisedDualEntry,
        LimitedCount,
        // Names the translation configuration (066) uses.
        Level0 = 5,
        Level1 = 6,
        Level2 = 7,
        Level3 = 8,
        Level4 = 9,
    }
}
