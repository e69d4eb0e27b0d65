/*
 * Lets a property grid edit an IP address held as a string. ConvertFrom and IsValid both use
 * IPAddress.TryParse and accept the empty string as a cleared address. Both hand non-string values
 * to the base TypeConverter. ConvertFrom also stores the parsed address in its normalized text
 * form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using System.Net;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// IPStringAddressConverter
    /// </summary>
    public class IPStringAddressConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            try
            {
                string stringValue;
                stringValue = value as string;
                if (stringValue != null)
                {
                    if (stringValue.Length == 0)
                    {
                        // Empty text is accepted and stored as an empty string, so an address can
                        // be cleared.
                        return string.Empty;
                    }
                    else
                    {
                        string convertedValue = "";
                        IPAddress Address;
                        // TryParse accepts IPv4 and IPv6 text. Storing Address.ToString()
                        // normalizes it, so "0:0:0:0:0:0:0:1" is stored as "::1".
                        if (IPAddress.TryParse(stringValue, out Address))
                            convertedValue = Address.ToString();
                        else
                            throw new FormatException("'" + stringValue + "' is not a valid IP address.");

                        // Text that cannot be parsed is rejected, so the stored value is kept.
                        return convertedValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // The objects edited with this converter (protocol blocks, GPIP protocols, device
                // hardware, port containers) are no IPropertyObjects: the error then goes to the
                // caller, which keeps the old value.
                IPropertyObject propertyObject = context == null ? null : context.Instance as IPropertyObject;
                // The bare throw rethrows the FormatException with its original stack.
                if (propertyObject == null)
                    throw;
                propertyObject.DisplayProvider.DisplayInfo(ex.Message, "");
            }
            // Non-string values reach the base converter, and so do strings whose error was shown
            // through the display provider. The base converter converts only InstanceDescriptor
            // values and otherwise throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
            {
                if (stringValue.Length == 0)
                {
                    return true;
                }
                else
                {
                    IPAddress Address;
                    // This applies the same rule as ConvertFrom, so text the grid reports as valid
                    // is exactly the text ConvertFrom accepts.
                    bool convertedValue = IPAddress.TryParse(stringValue, out Address);
                    return (convertedValue);
                }
            }
            return base.IsValid(context, value);
        }
    }
}
