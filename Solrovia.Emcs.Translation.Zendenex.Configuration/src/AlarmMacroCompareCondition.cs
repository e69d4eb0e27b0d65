/*
 * Comparison codes for alarm macro conditions; values 0 to 2 carry one set of names and 3 to 6 a
 * second set.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum AlarmMacroCompareCondition
    {
        GreaterThanOrEqualTo = 0x00,
        LessThanOrEqualTo = 0x01,
        EqualTo = 0x02,
        // Names the translation configuration (066) uses.
        Less = 3,
        Greater = 4,
        Equal = 5,
        LessOrEqual = 6,
    }
}
