/*
 * Comparison used for an analogue input; EqualOrLess (2) and Less (3) are distinct values.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum AnalogueInputConditionType
    {
        GreaterOrEqual,
        Equal,
        EqualOrLess,
        // Names the translation configuration (066) uses.
        Less = 3,
        Greater = 4,
        LowerThan = 5,
        HigherThan = 6,
    }
}
