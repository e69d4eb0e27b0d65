/*
 * Parity modes whose names match the System.IO.Ports.Parity member names, the type named in the
 * converter template.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.BothWithConfigurationAssembly, "System.IO.Ports.Parity.{0}")]
    public enum SerialParity
    {
        None,
        Odd,
        Even,
        Space,
        Mark
    }
}
