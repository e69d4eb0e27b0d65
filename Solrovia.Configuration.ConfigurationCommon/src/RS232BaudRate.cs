/*
 * Each value equals its baud rate, so (RS232BaudRate)9600 is Baud9600; an unlisted rate casts to
 * an unnamed value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.BothWithConfigurationAssembly, "System.IO.Ports.BaudRate.Baud{0}")]
    public enum RS232BaudRate
    {
        Baud1200 = 1200,
        Baud2400 = 2400,
        Baud4800 = 4800,
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud115200 = 115200
    }
}
