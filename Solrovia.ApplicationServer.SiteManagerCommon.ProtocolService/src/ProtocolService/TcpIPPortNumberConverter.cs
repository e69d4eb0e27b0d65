namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using Solrovia.Attributes;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Converter for the IP address port number.
    /// </summary>
    public class TcpIPPortNumberConverter : Int32Converter
    {
        /// <summary>
        /// Determines whether this converter can convert an object in the given source type to the native type of the converter.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// Returns true on valid conversion.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The default is true; only the instance check below can turn it off.
            bool canConvert = true;

            try
            {
                TcpIPPort port = context.Instance as TcpIPPort;

                // Conversion is allowed only when the edited object is a TcpIPPort using the TcpIp
                // physical protocol. For any other instance, or none, the port number cannot be
                // converted from text.
                if (port == null || port.PhysicalProtocol != PhysicalLayerProtocol.TcpIP)
                {
                    canConvert = false;
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Sanity check the port format.
            string strValue = value as string;

            if (strValue != null)
            {
                // If the string is empty, just return.
                if (strValue.Length == 0)
                {
                    // Empty text is taken as port 0 rather than treated as an error.
                    return 0;
                }

                int port = 0;

                if ((int.TryParse(strValue, out port)) == false)
                {
                    throw new FormatException(ResourceManager.GetString("Port_IPPortNumber_Invalid"));
                }

                // The inclusive range is 0..65535, the full TCP port range. For example, "65535"
                // passes, while "65536" and "-1" throw with the same localised message as
                // non-numeric text.
                if (port < 0 || port > 65535)
                {
                    throw new FormatException(ResourceManager.GetString("Port_IPPortNumber_Invalid"));
                }

                return port;
            }

            // Non-string values go to Int32Converter, which applies no range check.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Determines if the value is valid.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to test for validity.</param>
        /// <returns>
        /// true if this object is valid; otherwise, false.
        /// </returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string strValue = value as string;

            if (strValue != null)
            {
                int port;
                // This only checks that the text parses. "70000" counts as valid here although
                // ConvertFrom rejects it, and empty text is invalid here although ConvertFrom
                // returns 0 for it.
                bool retVal = int.TryParse(strValue, out port);
                return retVal;
            }

            return base.IsValid(context, value);
        }
    }
}
