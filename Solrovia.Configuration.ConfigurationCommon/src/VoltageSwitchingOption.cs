/*
 * Supply voltage choices 0 to 2; Auto at 0 is the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum VoltageSwitchingOption
    {
        Auto,           // automatic-7-or-12vdc
        Always7VoltsDC, // always-7vdc
        Always12VoltsDC // always-12vdc
    }
}
