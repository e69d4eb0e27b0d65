/*
 * The four connection states are numbered 0 to 3 in declaration order, and every later name is an
 * alias sharing one of those values, so a switch cannot list both an alias and its target.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting,

        // Names the layers use (054-062).
        CONNECTED = Connected,
        PortConnected = Connected,
        Up = Connected,
        DISCONNECTED = Disconnected,
        Closed = Disconnected,
        ConnectionClosed = Disconnected,
        /// <summary>
        /// A failed or rejected connect reads as Disconnected, the same as a clean close.
        /// </summary>
        ConnectingFailed = Disconnected,
        Failed = Disconnected,
        Rejected = Disconnected,
        Closing = Disconnecting,
        ClosingConnection = Disconnecting
    }
}
