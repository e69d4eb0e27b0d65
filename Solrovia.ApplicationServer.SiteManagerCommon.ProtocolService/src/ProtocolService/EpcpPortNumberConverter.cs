namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;

    /// <summary>
    /// Converter for the PortNumber property of an Epcp port.
    /// </summary>
    public class EpcpPortNumberConverter : Int32Converter
    {
        /// <summary>
        /// Highest valid Epcp port number.
        /// </summary>
        private const int MaxPortNumber = 63;

        /// <summary>
        /// Dictionary containing the list of valid port numbers.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Gets a value indicating whether this converter supports a standard set of values
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true in all conditions.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always offering standard values lets the grid show a drop-down built from
            // GetStandardValues instead of a plain text box.
            return true;
        }

        /// <summary>
        /// Returns a collection of valid values.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A collection of the valid Epcp port numbers.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Want to handle all exceptions at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is rebuilt on every call, so the display text follows the culture current
            // when the drop-down opens. Any failure is shown to the user, and whatever entries
            // were added before it are still returned.
            try
            {
                // Build the display strings for the port numbers.
                this.list.Clear();
                // The bound is inclusive: 0 through 63 gives 64 entries, each keyed by its
                // culture-formatted text, e.g. "12" maps to 12.
                for (int i = 0; i <= MaxPortNumber; i++)
                {
                    this.list.Add(i.ToString(System.Globalization.CultureInfo.CurrentCulture), i);
                }
            }
            catch (Exception exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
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
            // Marks the listed port numbers as the only values offered in the drop-down.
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
                // int is accepted as a destination in addition to what Int32Converter already
                // reports.
                if (destinationType == typeof(int))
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
            string converted = string.Empty;

            // Only NotSupportedException is caught and shown; any other exception from the base
            // conversion reaches the caller.
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // The list is built lazily so a stored port number can be displayed before the
                    // drop-down has ever been opened.
                    if (this.list.Count == 0)
                    {
                        this.GetStandardValues(context);
                    }

                    // This is a linear search by value. A number outside 0..63 has no entry, so
                    // the result stays an empty string.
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
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return converted;
        }

        /// <summary>
        /// Determines whether an object can be converted from this converter to the type of the value.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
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
        /// Converts the given value object to a value of the type this converter is converting to.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string toConvert = value as string;
                if (toConvert != null)
                {
                    // Known display text maps straight to its number. Any other text goes to
                    // Int32Converter parsing, which applies no 0..63 range.
                    if (this.list.ContainsKey(toConvert))
                    {
                        converted = this.list[toConvert];
                    }
                    else
                    {
                        converted = base.ConvertFrom(context, culture, value);
                    }
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return converted;
        }
    }
}
