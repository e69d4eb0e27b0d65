/*
 * Names and numbers 0 to 3 match System.IO.Ports.StopBits, so a cast between the two keeps the
 * meaning.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.BothWithConfigurationAssembly, "System.IO.Ports.StopBits.{0}")]
    public enum StopBits
    {
        None,
        One,
        Two,
        OnePointFive
    }
}
