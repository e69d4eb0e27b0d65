/*
 * Parses a "host" or "host:port" string into a host name and port. The constructor keeps an empty
 * host and a port of -1 as markers for parts left out. The HostName and Port getters swap in
 * DefaultHostName and DefaultPort for those markers each time they are read.
 */
using System;

namespace Ixdalin.Vms.SDK.Internal
{
    internal class AddressValidator
    {
        private const string LocalHost = "localhost";
        private const int OldGenuineChannelPort = 5390;

        internal AddressValidator(string hostName, int defaultPort)
        {
            DefaultHostName = LocalHost;
            DefaultPort = defaultPort;
            host = string.Empty;
            port = -1;
            // "server" gives one part, "server:8080" gives host "server" and port 8080, and
            // "a:b:c" throws.
            string[] parts = hostName.Split(':');
            switch (parts.Length)
            {
                case 1:
                    // VMS address
                    host = parts[0];
                    break;
                case 2:
                    // possible minimum type address with port specifications
                    if (!int.TryParse(parts[1], out port))
                    {
                        throw new ArgumentException("Invalid address, bad port specification.");
                    }

                    // This port counts as not given, so "server:5390" yields defaultPort.
                    if (port == OldGenuineChannelPort)
                    {
                        port = defaultPort;
                    }

                    host = parts[0];

                    break;
                default:
                    throw new ArgumentException("Invalid address, malformed.");
            }
        }

        private readonly int port;
        internal int Port
        {
            get { return ((port == -1) ? DefaultPort : port); }
        }

        private readonly string host;
        internal string HostName
        {
            get
            {
                // ":8080" leaves host empty, so this returns "localhost".
                return ((host != string.Empty) ? host : DefaultHostName);
            }
        }

        internal string DefaultHostName { get; set; }
        internal int DefaultPort { get; set; }
    }
}
