using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Type converter for address type
    /// </summary>
    public class AddressTypeConverter : EnumConverter
    {
        #region Member Fields
        /// <summary>
        /// Maps the localized display text of each address type to its AddressType value.
        /// GetStandardValues rebuilds it, and ConvertTo and ConvertFrom read it, so the contents
        /// always reflect the most recent rebuild on this converter instance.
        /// </summary>
        Dictionary<string, AddressType> list = new Dictionary<string, AddressType>();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public AddressTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Return whether or not the combobox should have a drop down button to select from a list of values.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns>
        /// True meaning the drop down button will be enabled.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Return the list of values that will be associated with the field.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns>
        /// list of possible values
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null when there is no context or instance, or when an exception is caught
            // below. In those cases the grid receives no list at all rather than an empty one.
            StandardValuesCollection standardValues = null;
            try
            {
                if (context == null || context.Instance == null)
                    return null;

                Linecard card = context.Instance as Linecard;
                // Cleared on every call so the choices follow the protocol currently selected on
                // the card, not one chosen earlier.
                list.Clear();
                // Only the three UDP/TCP protocols offer choices. Any other protocol leaves the
                // list empty, so the drop-down has nothing to pick.
                if (((card.ProtocolUsed is UdpTcpOverIPProtocol) || (card.ProtocolUsed is UdpTcpOverPppProtocol)) || card.ProtocolUsed is UdpTcpOver105XProtocol)
                {
                    // The key is the resource text for "AddressType_Enum_" plus the enum name,
                    // e.g. "AddressType_Enum_Unused". If two resource lookups return the same
                    // text, Dictionary.Add throws, and the catch reports it and returns null.
                    list.Add(ResourceManager.GetString("AddressType_Enum_" + AddressType.Unused.ToString()), AddressType.Unused);
                    list.Add(ResourceManager.GetString("AddressType_Enum_" + AddressType.IPAddress.ToString()), AddressType.IPAddress);
                }
                // The collection holds the AddressType values; the display text for each comes
                // from ConvertTo.
                standardValues = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
            }
            return standardValues;
        }

        /// <summary>
        /// Return whether or not the combobox should show only values in the list of values defined by GetStandardValues,
        /// or if a free form value may be used.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns>True meaning the drop down will only contain values in the list defined by GetStandardValues.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The user can pick only from the list; free text is not accepted.
            return true;
        }

        /// <summary>
        /// Return true if the converter can convert the value to another type.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <param name="destinationType">The System.Type to convert to.</param>
        /// <returns>true if the value is of type AddressType.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool b = false;
            try
            {
                if (destinationType == typeof(AddressType))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Convert to the destination type.
        /// </summary>
        /// <param name="context">context for the converter</param>
        /// <param name="culture">culture info</param>
        /// <param name="value">value of PO Node.</param>
        /// <param name="destinationType">string as destination type.</param>
        /// <returns>the value passed in as value parameter</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string s = string.Empty;
            try
            {
                // The list is rebuilt first so the text matches the card's current protocol. A
                // value with no entry, e.g. one not offered for the current protocol, is shown as
                // an empty string.
                if (destinationType == typeof(string) && value is AddressType)
                {
                    GetStandardValues(context);
                    foreach (KeyValuePair<string, AddressType> item in list)
                    {
                        if (item.Value == (AddressType)value)
                        {
                            s = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // For any other conversion the base result is cast to string. If that cast or
                    // the base conversion throws, the catch reports it and an empty string is
                    // returned.
                    s = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
            }
            return s;
        }

        /// <summary>
        /// Return true if the converter can convert the value from another type.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <param name="sourceType">The System.Type to convert from.</param>
        /// <returns> true if the value can be converted from the source type.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool b = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Convert From method definition.
        /// </summary>
        /// <param name="context">context for the converter</param>
        /// <param name="culture">culture info</param>
        /// <param name="value">this is the selected value</param>
        /// <returns>AddressType member value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object o = null;
            try
            {
                // Non-string input goes to the enum conversion in the base class.
                string s = value as string;
                if (s != null)
                {
                    // The list is not refreshed here, so it must already have been filled by
                    // GetStandardValues or ConvertTo. Unknown text throws KeyNotFoundException,
                    // which is reported, and null is returned.
                    o = list[s];
                }
                else
                {
                    o = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
            }
            return o;
        }


    }

    /// <summary>
    /// This class is to convert address type dependant string.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    public class AddressTypeDependantStringConverter : StringConverter
    {
        /// <summary>
        /// Returns whether the value of the address dependent property can be edited, 
        /// depending on the address types of the line card.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization.</param>
        /// <param name="sourceType">the source type can not be used for this converter.</param>
        /// <returns>
        /// true if the address type of the related line is set; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // False unless one of the three named properties matches below. Any other property is
            // therefore read-only through this converter.
            bool b = false;
            try
            {
                if (context != null && context.Instance != null)
                {
                    Linecard card = context.Instance as Linecard;
                    // A line address can be edited only while that line's address type is
                    // something other than Unused.
                    if (context.PropertyDescriptor.Name == "Line1Address")
                    {
                        if (card.Line1AddressType != AddressType.Unused)
                            b = true;
                        else
                            b = false;                        
                    }
                    else if (context.PropertyDescriptor.Name == "Line2Address")
                    {
                        if (card.Line2AddressType != AddressType.Unused)
                            b = true;
                        else
                            b = false;
                    }
                    else if (context.PropertyDescriptor.Name == "SnaNetworkId")
                    {
                        // SnaNetworkId is editable when either line uses SnaLuname addressing.
                        if (card.Line1AddressType == AddressType.SnaLuname || card.Line2AddressType == AddressType.SnaLuname)
                            b = true;
                        else
                            b = false;
                    }            
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            return b;
        }
    }

    /// <summary>
    /// This class is to convert address type dependant bool.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    public class AddressTypeDependantBoolConverter : NoTextBooleanConverter
    {
        #region Overrides

        /// <summary>
        /// This method is to disable the check box if the Addresstype is not IPaddress and also to uncheck the 
        /// checkbox. This method is overridden to be used to the UseAlternateRouterAddress property.
        /// </summary>
        /// <param name="context">context for the converter.</param>
        /// <returns>true if GetStandardValuesexclusive needs to be true.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool b = false;
            try
            {
                // Other instance types leave b false, so the check box below is disabled for them.
                if (context != null && context.Instance != null
                     && context.Instance is LinecardUsingIPAddressType)
                {
                    LinecardUsingIPAddressType linecard = context.Instance as LinecardUsingIPAddressType;
                    if (context.PropertyDescriptor.Name == "UseAlternateRouterAddress")
                    {
                        b = (linecard.Line1AddressType == AddressType.IPAddress) || linecard.Line2AddressType == AddressType.IPAddress;
                        // The flag is cleared whenever neither line uses IPAddress, so a disabled
                        // check box does not keep a stale true value.
                        if (!b)
                            linecard.UseAlternateRouterAddress = false;
                    }
                }
                // Runs for every instance, not only LinecardUsingIPAddressType, and keeps the
                // enabled state of the check box equal to the return value.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !b);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            return b;
        }

        /// <summary>
        /// Returns whether the check box can be edited, as decided by GetStandardValuesSupported.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <param name="sourceType">the source type can not be used for this converter</param>
        /// <returns> true if the check box is enabled; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Editing is allowed exactly when the check box is enabled.
            return GetStandardValuesSupported(context);
        }
        #endregion
    }   

    /// <summary>
    /// Addition Type converter so that properties populated in minutes can be displayed as TimeSpan objects inside the 
    /// PropertyGrid.
    /// </summary>
    public class TimeSpanInMinuteConverter : TimeSpanConverter
    {
        /// <summary>
        /// Set only while the invalid-input message is shown. A conversion re-entered during that
        /// display fails quietly instead of stacking a second message.
        /// </summary>
        bool ignoreConvertRequest;

        /// <summary>
        /// Can convert from value.
        /// </summary>
        /// <param name="context">type descriptor.</param>
        /// <param name="sourceType">values that needs to be converted.</param>
        /// <returns>success.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool b = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Can convert the value to another value.
        /// </summary>
        /// <param name="context">description.</param>
        /// <param name="destinationType">the target type.</param>
        /// <returns>true if it can convert.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool b = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Event handler for converting from and the type of the value when converting minutes to timespan object.
        /// </summary>
        /// <param name="context">type descriptor</param>
        /// <param name="culture">the type of the cultre</param>
        /// <param name="value">value entered by the user.</param>
        /// <returns>converted value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object o = null;
            try
            {
                string s = value as string;
                if (s != null)
                {
                    //parse the string to a whole number of minutes
                    int nMinutes = Int32.Parse(s, culture);
                    // A whole number of minutes, e.g. "90" becomes 01:30:00. "-5" gives a negative
                    // span. Fractions such as "1.5" and values outside the Int32 range fail to
                    // parse.
                    o = new TimeSpan(0, nMinutes, 0);
                }
                else
                {
                    o = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                // The message key and caption key are passed to DisplayInfo, not literal text.
                if (!ignoreConvertRequest)
                {
                    ignoreConvertRequest = true;
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayInfo("Invalid_NumberOfMinutes", "MessageBoxInfoCaption");
                    ignoreConvertRequest = false;
                }
            }
            // Failed or null conversions yield a zero TimeSpan, never null, so bad input sets the
            // property to zero.
            if (o == null)
            {
                o = new TimeSpan(0, 0, 0);
            }
            return o;
        }

        /// <summary>
        /// Event handler for converting from and the type of the value when converting timespan to minutes.
        /// </summary>
        /// <param name="context">type descriptor</param>
        /// <param name="culture">the type of the cultre</param>
        /// <param name="value">date displayed on the screen.</param>
        /// <param name="destinationType">converts timespan to string.</param>
        /// <returns>converted value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string s = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is System.TimeSpan)
                {
                    // TotalMinutes is a double, so a span with seconds shows as a fraction, e.g.
                    // 90 seconds gives "1.5". The invariant culture fixes the decimal separator as
                    // '.'.
                    s = ((TimeSpan)(value)).TotalMinutes.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    s = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                // On failure the property's current value is returned instead of a string.
                return (context.PropertyDescriptor.GetValue(context.Instance)); 
            }

            return s;
        }
    }

    /// <summary>
    /// Addition Type converter so that properties populated in seconds can be displayed as TimeSpan objects inside the 
    /// PropertyGrid.
    /// </summary>
    public class TimeSpanInSecondConverter : TimeSpanConverter
    {
        /// <summary>
        /// Same re-entry guard as in TimeSpanInMinuteConverter, here for the seconds message.
        /// </summary>
        bool ignoreConvertRequest;

        /// <summary>
        /// Can convert from value.
        /// </summary>
        /// <param name="context">type descriptor.</param>
        /// <param name="sourceType">values that needs to be converted.</param>
        /// <returns>success.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool b = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Can convert the value to another value.
        /// </summary>
        /// <param name="context">description.</param>
        /// <param name="destinationType">the target type.</param>
        /// <returns>true if it can convert.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool b = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Event handler for converting from and the type of the value when converting seconds to timespan object.
        /// </summary>
        /// <param name="context">type descriptor</param>
        /// <param name="culture">the type of the cultre</param>
        /// <param name="value">value entered by the user.</param>
        /// <returns>converted value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object o = null;
            try
            {
                string s = value as string;
                if (s != null)
                {
                    //parse the string to a whole number of seconds
                    int nSeconds = Int32.Parse(s, culture);                    
                    // A whole number of seconds, e.g. "90" becomes 00:01:30. Text with a
                    // fractional part fails to parse and ends as zero below.
                    o = new TimeSpan(0, 0, nSeconds);
                }
                else
                {
                    o = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                if (!ignoreConvertRequest)
                {
                    ignoreConvertRequest = true;
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayInfo("Invalid_NumberOfSeconds", "MessageBoxInfoCaption");
                    ignoreConvertRequest = false;
                }

            }
            // As with minutes, any failure or null result becomes TimeSpan.Zero.
            if (o == null)
            {
                o = new TimeSpan(0, 0, 0);
            }
            return o;
        }

        /// <summary>
        /// Event handler for converting from and the type of the value when converting timespan to seconds.
        /// </summary>
        /// <param name="context">type descriptor</param>
        /// <param name="culture">the type of the cultre</param>
        /// <param name="value">date displayed on the screen.</param>
        /// <param name="destinationType">converts timespan to string.</param>
        /// <returns>converted value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string s = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is System.TimeSpan)
                {
                    // TotalSeconds is a double; a span with milliseconds shows as a fraction, e.g.
                    // "1.5".
                    s = ((TimeSpan)(value)).TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    s = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {                
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                // On failure the property's current value is returned instead of a string.
                return (context.PropertyDescriptor.GetValue(context.Instance));   
            }

            return s;
        }
    }
}
