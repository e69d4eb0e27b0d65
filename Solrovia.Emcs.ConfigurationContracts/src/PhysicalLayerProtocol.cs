namespace Solrovia.Emcs.ConfigurationContracts
{
    /// <summary>
    /// Defines the available physical layer protocols.
    /// </summary>
    /// <remarks>
    /// These enumerations are defined by external systems and mapped to internal protocols.
    /// These values cannot be changed without changing the data in clients and configuration systems.
    /// </remarks>
    public enum PhysicalLayerProtocol
    {
        /// <summary>
        /// No protocol.
        /// </summary>
        None = 0,

        /// <summary>
        /// Serial protocol with RS232 modem.
        /// </summary>
        Serial = 1,

        /// <summary>
        /// Raw tcp/ip connection.
        /// </summary>
        TcpIP = 2,

        /// <summary>
        /// Dialup
        /// </summary>
        Dialup = 3,

        /// <summary>
        /// ICMP (ping) reachability of a connection.
        /// </summary>
        Icmp = 4,

        /// <summary>
        /// UDP/IP datagrams (no physical layer is written for it).
        /// </summary>
        UdpIP = 5,

        /// <summary>
        /// TCP/IP listener that the devices connect to.
        /// </summary>
        TcpIPListener = 6,

        /// <summary>
        /// Unit test protocol.
        /// </summary>
        UnitTest = 255
    }
}
