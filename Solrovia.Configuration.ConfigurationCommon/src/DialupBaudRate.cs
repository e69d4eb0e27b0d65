/*
 * Dialup baud rates whose numeric values equal the rate, so (int)Baud9600 is 9600.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum DialupBaudRate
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
