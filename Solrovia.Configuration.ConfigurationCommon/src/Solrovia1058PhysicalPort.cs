/*
 * Network is 4 and Mezzanine jumps to 9, leaving 5 to 8 unnamed.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum Solrovia1058PhysicalPort
    {
        Undefined,
        Ethernet,
        Pstn,
        Rap,
        Network,
        Mezzanine = 9,
        Diagnostics
    }
}
