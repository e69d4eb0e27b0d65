/*
 * Area categories as plain sequential codes with no Flags attribute; Level0 to Level4 continue the
 * count from 5 to 9, and None (0) is the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum AreaCategory
    {
        None = 0,
        SupervisedAccess = 1,
        DualEntryArea = 2,
        SupervisedDualEntry = 3,
        LimitedCountArea = 4,
        // Names the translation configuration (066) uses.
        Level0 = 5,
        Level1 = 6,
        Level2 = 7,
        Level3 = 8,
        Level4 = 9,
    }
}
