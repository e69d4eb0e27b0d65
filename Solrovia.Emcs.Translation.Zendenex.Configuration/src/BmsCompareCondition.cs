/*
 * Comparison codes for BMS macros, numbered 0 to 10. Larger (6) and GreaterThan (2) are distinct
 * values, so a switch case for one does not catch the other.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BmsCompareCondition
    {
        None = 0,
        Equal = 1,
        GreaterThan = 2,
        LessThan = 3,
        GreaterThanOrEqualTo = 4,
        LessThanOrEqualTo = 5,
        // Names the translation configuration (066) uses.
        Larger = 6,
        Less = 7,
        NotEqual = 8,
        LargerEqual = 9,
        LessEqual = 10,
    }
}
