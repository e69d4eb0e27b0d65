/*
 * Picks the IP transport for alarm reporting: none, TCP or UDP.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AlarmReportingIpProtocol
    {
        None = 0,
        TcpIp = 1,
        UdpIp = 2
    }
}
