/*
 * Builds a controller endpoint "address:port" from a data row. The row's public IP address and
 * public UDP port replace the matching parts of IPEndpointAddress when they are valid.
 */
using System.Data;
using System.Net;

namespace Solrovia.Emcs.MessageBus
{
    public static class Tools
    {
     
        public static string ConstructControllerPortFullAddress(DataRow row)
        {
            // A null endpoint column yields an empty string.
            if (row.IsNull("IPEndpointAddress")) return string.Empty;
            
            string endpoint = row.Field<string>("IPEndpointAddress");
            string publicIPAddress = row.Field<string>("PublicIPAddress");
            string publicPort = row.Field<string>("PublicUdpPort");

            string controllerEndpointAddress = endpoint;

            string[] EndPointAddressParts = endpoint.Split(':');
            // Only an endpoint with exactly one colon is rewritten, and any other endpoint is
            // returned unchanged. For endpoint "hostA:4000" with an invalid public IP and public
            // port "5000", the result is "hostA:5000".
            if (EndPointAddressParts.Length == 2)
            {
                string controllerIPAddress = EndPointAddressParts[0];
                string controllerPort = EndPointAddressParts[1];

                if (isValidIPAddress(publicIPAddress))
                {
                    controllerIPAddress = publicIPAddress;
                }

                if (isValidPort(publicPort))
                {
                    controllerPort = publicPort;
                }

                controllerEndpointAddress = controllerIPAddress + ":" + controllerPort;
            }

            return controllerEndpointAddress;
        }

        private static bool isValidPort(string publicPort)
        {
            bool isValid = false;
            int port = 0;

            if (int.TryParse(publicPort, out port))
            {
                // Any positive integer is accepted, while zero, negatives and non-numbers are
                // rejected.
                isValid = port > 0;
            }

            return isValid;
        }

        private static bool isValidIPAddress(string publicIPAddress)
        {
            bool isValid = false;
            IPAddress address = null;

            if (!string.IsNullOrEmpty(publicIPAddress)
                && IPAddress.TryParse(publicIPAddress, out address))
            {
                // Summing the bytes rejects an address whose bytes are all zero, such as 0.0.0.0.
                byte[] bits = address.GetAddressBytes();
                int sum = 0;
                foreach (var bit in bits)
                    sum += bit;

                isValid = sum > 0;
            }

            return isValid;
        }
    }
}
