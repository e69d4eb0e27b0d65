/*
 * Update schedules 0 to 4; Disabled at 0 is the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Tftp8001UpdateInterval
    {
        Disabled,
        OnChange,
        OnRequest,
        AfterTime,
        AtMidnight
    }
}
