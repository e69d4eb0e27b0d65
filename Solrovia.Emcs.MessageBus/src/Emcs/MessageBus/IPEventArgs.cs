/*
 * Event data holding an IP address as an unparsed string and a port number, both fixed at
 * construction.
 */
using System;

namespace Solrovia.Emcs.MessageBus
{
    public class IPEventArgs : EventArgs
    {
        private readonly string ipAddress;
        private readonly int port;

        public IPEventArgs(string ipAddress, int port)
        {
            this.ipAddress = ipAddress;
            this.port = port;
        }

        public string IPAddress { get { return this.ipAddress; } }
        public int Port { get { return this.port; } }
    }
}
