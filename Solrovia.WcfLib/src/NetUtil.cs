using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Solrovia.WcfLib
{
    public static class NetUtil
    {
        /// <summary>This machine's DNS name, or its first IPv4 address when it has no name.</summary>
        public static string GetDnsNameOrIPAddress()
        {
            try
            {
                var name = Dns.GetHostName();
                if (!string.IsNullOrEmpty(name))
                    return name;
            }
            catch (SocketException)
            {
            }
            return IPAddress.Loopback.ToString();
        }

        /// <summary>
        /// The address to reach a host by: the address itself when it is one, else the host's
        /// first address of the wanted family (IPv6 or IPv4), else its first address.
        /// </summary>
        public static IPAddress GetIPAddressForClient(string hostNameOrAddress, bool preferIPv6)
        {
            IPAddress address;
            if (IPAddress.TryParse(hostNameOrAddress, out address))
                return address;

            var addresses = Dns.GetHostAddresses(hostNameOrAddress);
            var family = preferIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            return addresses.FirstOrDefault(a => a.AddressFamily == family) ?? addresses.First();
        }

        /// <summary>True when a TCP connection to the host and port opens within the time-out (ms).</summary>
        public static Task<bool> IsListening(string hostNameOrAddress, int port, int timeout)
        {
            return Task.Run(() =>
            {
                using (var client = new TcpClient())
                {
                    try
                    {
                        var connect = client.ConnectAsync(hostNameOrAddress, port);
                        return connect.Wait(timeout) && client.Connected;
                    }
                    catch (AggregateException)
                    {
                        return false;
                    }
                    catch (SocketException)
                    {
                        return false;
                    }
                }
            });
        }
    }
}
