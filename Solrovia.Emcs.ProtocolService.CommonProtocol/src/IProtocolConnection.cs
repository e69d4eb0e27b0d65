/*
 * Event argument types for protocol connections: one carries a received message as a byte array,
 * the other carries a newly accepted IProtocolConnection.
 */
using System;
using Solrovia.Messaging;
using log4net;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public sealed class MessageAvailableEventArgs : EventArgs
    {
        private readonly byte[] message;

        public MessageAvailableEventArgs(byte[] message)
        {
            this.message = message;
        }

        /// <summary>
        /// Returns the stored array itself, so every handler shares one array with the sender.
        /// </summary>
        public byte[] GetMessage()
        {
            return message; 
        }
    }

    public class IncomingConnectionEventArgs : EventArgs
    {
        private readonly IProtocolConnection incomingConnection;

        public IncomingConnectionEventArgs(IProtocolConnection connection)
        {
            incomingConnection = connection;
        }

        public IProtocolConnection Connection
        {
            get { return incomingConnection; }
        }
    }
}
