/*
 * Values are baud rates, as in RS232BaudRate but without 1200 and 2400; 0 has no name.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.BothWithConfigurationAssembly, "System.IO.Ports.BaudRate.Baud{0}")]
    public enum RS485BaudRate
    {
        Baud4800 = 4800,
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud115200 = 115200
    }
}
