/*
 * Output kinds 0 to 3; None at 0 is what an unset field holds.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum OutputType
    {
        None,       // neutral
        Output,     // normal
        Cctv,       // cctv
        Trigger     // trigger
    }
}
