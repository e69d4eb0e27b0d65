using System;
using System.Net;
using System.Net.Sockets;

namespace CALRIVEX.Lib.ResolveHost
{
    /// <summary>
    /// Turns a device's host name into its IPv4 address, waiting at most a given time for the
    /// name service.
    /// </summary>
    public class ClsResolveHostName
    {
        /// <summary>
        /// The IPv4 address of hostName (an address is returned as it is). False, with result
        /// unchanged, when the name is empty, unknown, has no IPv4 address or is not answered
        /// within timeoutMs.
        /// </summary>
        public bool ResolveHostName(string hostName, int timeoutMs, ref string result)
        {
            if (string.IsNullOrEmpty(hostName))
            {
                return false;
            }
            IPAddress address;
            if (IPAddress.TryParse(hostName, out address))
            {
                result = address.ToString();
                return true;
            }
            try
            {
                IAsyncResult ar = Dns.BeginGetHostAddresses(hostName, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(timeoutMs))
                {
                    return false;
                }
                foreach (IPAddress a in Dns.EndGetHostAddresses(ar))
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork)
                    {
                        result = a.ToString();
                        return true;
                    }
                }
            }
            catch (SocketException)
            {
            }
            return false;
        }
    }
}
