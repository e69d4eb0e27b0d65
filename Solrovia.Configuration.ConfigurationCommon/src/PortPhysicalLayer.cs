/*
 * Only 2 and 5 are named, so an unset value, 0, matches neither.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum PortPhysicalLayer
    {
        RS232 = 2,
        RS485 = 5
    }
}
