/*
 * Three comparisons numbered 0 to 2; an unset value reads as GreaterThanOrEqualTo, not EqualTo.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Macro8001ConditionComparator
    {
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        EqualTo
    }
}
