/*
 * Tracks a connection state for a session-layer connection built on a lower-layer connection.
 * Connect and Disconnect return early when the state already matches. The ClearToSend and
 * Disconnected notifications update the state before passing on to the base class.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.SessionLayer
{
    //
    //  Base class for session layer connections, tracking the connection state
    //
    internal abstract class SessionConnection : ProtocolConnection
    {
        /// <summary>
        /// Holds the enum's default value until ClearToSend, Connect or a disconnect sets it.
        /// </summary>
        private ConnectionState connectState;

        public SessionConnection(IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            // The connection starts clear to send, although its state is not Connected until
            // ClearToSend or a successful Connect.
            IsClearToSend = true;
        }

        public override ConnectionState ConnectionStatus
        {
            get { return connectState; }
        }

        public override void ClearToSend()
        {
            connectState = ConnectionState.Connected;
            base.ClearToSend();
        }

        public override void Disconnected()
        {
            // Repeated disconnect notifications reach the base only once for each change to
            // Disconnected.
            if (connectState != ConnectionState.Disconnected)
            {
                connectState = ConnectionState.Disconnected;
                base.Disconnected();
            }
        }

        public override bool Connect()
        {
            if (connectState == ConnectionState.Connected)
                return true;

            // On failure the state takes Connecting when the lower layer is still connecting;
            // otherwise it is left as it was.
            bool connected = base.Connect();
            if (connected)
                connectState = ConnectionState.Connected;
            else if (LowerLayerConnection.ConnectionStatus == ConnectionState.Connecting)
                connectState = ConnectionState.Connecting;

            return connected;
        }

        public override bool Disconnect()
        {
            if (connectState == ConnectionState.Disconnected)
                return true;

            // The state is set before the lower layer is asked, so it reads Disconnected even if
            // that call returns false.
            connectState = ConnectionState.Disconnected;
            return LowerLayerConnection.Disconnect();
        }
    }
}
