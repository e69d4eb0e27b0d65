/*
 * Lets component-model consumers accept IP addresses entered as strings. Conversion parses the
 * string and returns the address as text, and validation uses a non-throwing parse. The empty
 * string is accepted in both places, and other source types go to the base TypeConverter.
 */
using Solrovia.ApplicationServer.SiteManagerCommon;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    public class IPStringAddressConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string s = (string)value;
                // An empty string is passed through as it is rather than parsed, because
                // IPAddress.Parse would throw on it.
                if (s.Length == 0)
                    return string.Empty;
                else
                {
                    // Parse throws FormatException on text that is not an address. A valid address
                    // comes back in IPAddress's standard text form, so "0:0:0:0:0:0:0:1" becomes
                    // "::1".
                    IPAddress address = IPAddress.Parse(s);
                    return address.ToString();
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            if (value is string)
            {
                string s = (string)value;
                if (s.Length == 0)
                    return true;
                else
                {
                    IPAddress address;
                    // TryParse lets validation answer false instead of throwing on the same inputs
                    // that ConvertFrom accepts or rejects.
                    bool valid = IPAddress.TryParse(s, out address);
                    return valid;
                }

            }

            return base.IsValid(context, value);
        }
    }
}
