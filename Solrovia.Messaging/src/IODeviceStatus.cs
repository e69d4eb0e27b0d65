using System;
using Solrovia.Serialization.Formatters.Asn1;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represent a status message for the IODevice's state
    /// </summary>

    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class IODeviceStatus : IODeviceShortStatus
    {      
        /// <summary>
        /// Gets or sets the type of io device.
        /// </summary>
        /// <value>The type of io device.</value>
        public OpenAlveVikType DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public int Address { get; set; }
    
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public override string ToString()
        {
            // The output nests the base status text inside braces and appends DeviceType, Port and
            // Address as semicolon-separated name=value pairs, for example
            // "{...;DeviceType=X;Port=2;Address=5}".
            var stringBulder = new StringBuilder();
            stringBulder.Append('{');
            // The base text comes first, so anything parsing this string sees the inherited fields
            // before the device-specific ones.
            stringBulder.Append(base.ToString());
            stringBulder.Append(";DeviceType=");
            stringBulder.Append(DeviceType);
            stringBulder.Append(";Port=");
            stringBulder.Append(Port);
            stringBulder.Append(";Address=");
            stringBulder.Append(Address);
            stringBulder.Append('}');

            return stringBulder.ToString();
        }
    }
}
