/*
 * Comparison operators for a BMS macro; None is 0, the default, and NotEqual follows
 * LessThanOrEqual at 6.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum BmsMacroCondition
    {
        None,
        EqualTo,
        GreaterThan,
        LessThan,
        GreaterThanOrEqual,
        LessThanOrEqual,
        // Names the translation configuration (066) uses.
        NotEqual = 6,
    }
}
