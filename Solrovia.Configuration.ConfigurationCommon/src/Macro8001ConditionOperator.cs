/*
 * Joining operators numbered 0 to 3, with None at 0 as the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Macro8001ConditionOperator
    {
        None,
        And,
        Or,
        Then
    }
}
