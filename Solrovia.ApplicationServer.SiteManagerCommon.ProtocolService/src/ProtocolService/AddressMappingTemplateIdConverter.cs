namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Converter for the AddressMapping Id's.
    /// </summary>
    public class AddressMappingTemplateIdConverter : Int32Converter
    {
        /// <summary>
        /// Dictionary containing the list of AddressMapping Templates.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Gets a value indicating whether this converter supports a standard set of values
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true in all conditions
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always offering standard values lets the grid list the address-mapping templates
            // known to the server.
            return true;
        }

        /// <summary>
        /// Returns a collection of valid values.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A collection of the valid template ids.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Query the controller of the connection for the list of templates.
            ExternalConnectionFormat connection = context == null ? null : context.Instance as ExternalConnectionFormat;

            // If the edited object is not an ExternalConnectionFormat, nothing is queried. The
            // list from the previous call is returned unchanged, or an empty one on first use.
            if (connection != null)
            {
                try
                {
                    // This is the same server query as for protocol templates, repeated on every
                    // call. Clear runs only after it succeeds, so a failed query is shown and the
                    // previous list is kept.
                    DataTable templates = connection.Parent.Controller.ListDigitalReceiverTemplates();

                    this.list.Clear();

                    foreach (DataRow dr in templates.Rows)
                    {
                        // Only rows whose TemplateType text equals the AddressMapping member name,
                        // ignoring case, are kept.
                        if (string.Compare(dr["TemplateType"].ToString(), DigitalReceiverTemplateType.AddressMapping.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Entries are keyed by the TemplateId text and valued by the Id
                            // column, which must hold an int. A repeated TemplateId makes Add
                            // throw; the error is shown and the list keeps only the earlier rows.
                            this.list.Add(dr["TemplateId"].ToString(), (int)dr["Id"]);
                        }
                    }
                }
                catch (Exception exc)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return new TypeConverter.StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Returns true.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// Always true.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marks the fetched templates as the only values offered.
            return true;
        }

        /// <summary>
        /// Determines whether the value passed can be converted to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you wish to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool toConvert = false;

            try
            {
                // long is accepted as a destination in addition to what Int32Converter reports.
                if (destinationType == typeof(long))
                {
                    toConvert = true;
                }
                else
                {
                    toConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return toConvert;
        }

        /// <summary>
        /// Converts the given object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            object converted = string.Empty;

            try
            {
                // Only an int shown as a string uses the template list; everything else goes to
                // Int32Converter.
                if (destinationType == typeof(string) && value is int)
                {
                    // As it may be the first time for using the Protocol Service and it has no underlying Digital Receivers Device yet
                    if (!this.list.ContainsValue((int)value))
                    {
                        // The list is refetched whenever the id is unknown, so each display of an
                        // unknown id costs a server query. An id still missing afterwards displays
                        // as an empty string.
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> type in this.list)
                    {
                        if (type.Value == (int)value)
                        {
                            converted = type.Key;
                            break;
                        }
                    }
                }
                else
                {
                    converted = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException exc)
            {
                // The error is shown only when a context is available.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return converted;
        }

        /// <summary>
        /// Determines whether an object can be converted from this converter to the type of the value.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool fromConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    fromConvert = true;
                }
                else
                {
                    fromConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return fromConvert;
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
            object converted = null;

            try
            {
                string toConvert = value as string;

                // Text matching a TemplateId maps to its Id. Other text is parsed as a number by
                // Int32Converter and is not checked against the list.
                if (toConvert != null && this.list.ContainsKey(toConvert))
                {
                    converted = this.list[toConvert];
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException exc)
            {
                // The error is shown only when a context is available.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return converted;
        }
    }
}
