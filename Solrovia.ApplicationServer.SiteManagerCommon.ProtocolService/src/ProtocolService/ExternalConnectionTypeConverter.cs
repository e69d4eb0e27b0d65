/*
 * Shows ExternalConnectionType values in a property grid under localized names instead of enum
 * member names. GetStandardValues rebuilds a shared dictionary from every enum member, looking up
 * a resource named "ProtocolServiceConfig_ExternalConnectionType_" plus the member name, and
 * returns the enum values. ConvertTo maps a value to that text and ConvertFrom maps the text back.
 * Unlike the template converters, ConvertTo loads the dictionary only while it is empty, so later
 * it is refreshed only by another GetStandardValues call.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Messaging.Enums;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Type converter for external connection types
    /// </summary>
    public class ExternalConnectionTypeConverter : EnumConverter
    {
        /// <summary>
        /// List of standard values
        /// </summary>
        private Dictionary<string, ExternalConnectionType> list = new Dictionary<string, ExternalConnectionType>();
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalConnectionTypeConverter"/> class
        /// </summary>
        /// <param name="type">System type</param>
        public ExternalConnectionTypeConverter(Type type) : base(type)
        {
        }

        /// <inheritdoc />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null when building fails, so the grid then receives null instead of a
            // collection.
            StandardValuesCollection standardValues = null;
            try
            {
                // Cleared before refilling so repeated calls do not collide with keys added by an
                // earlier call.
                this.list.Clear();
                foreach (ExternalConnectionType value in Enum.GetValues(typeof(ExternalConnectionType)))
                {
                    // For a member X the resource key is
                    // "ProtocolServiceConfig_ExternalConnectionType_X"; two members whose
                    // resources give the same text make Add throw, and the catch reports it and
                    // returns null.
                    this.list.Add(ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_" + value.ToString()), value);
                }

                standardValues = new StandardValuesCollection(this.list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return standardValues;
        }

        /// <inheritdoc />
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The template Id must be in by the list returned by GetStandardValues.
            return true;
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                // Declares conversion to the enum type itself supported, on top of what
                // EnumConverter allows.
                if (destinationType == typeof(ExternalConnectionType))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var result = string.Empty;

            try
            {
                // Only enum-to-string uses the localized dictionary; every other pair is handed to
                // EnumConverter.
                if (destinationType == typeof(string) && value is ExternalConnectionType)
                {
                    // Fills the dictionary on first use so a value can be shown before the
                    // drop-down has been opened.
                    if (this.list.Count == 0) this.GetStandardValues(context);

                    // A value with no entry keeps the empty string set above.
                    foreach (KeyValuePair<string, ExternalConnectionType> pair in this.list)
                    {
                        if (pair.Value == (ExternalConnectionType)value)
                        {
                            result = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // The base result is cast to string to fit the string-typed result variable.
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                var str = value as string;

                // Null or empty text skips the dictionary; text that is not a localized name, such
                // as a plain member name, goes to EnumConverter to parse.
                if (!string.IsNullOrEmpty(str) && this.list.ContainsKey(str))
                {
                    // The dictionary stores the enum value itself, so the boxed member is
                    // returned.
                    result = this.list[str];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }
    }
}
