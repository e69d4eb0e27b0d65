namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Solrovia.Attributes;

    /// <summary>
    /// Converter for the RetryAttempts property of an Epcp port.
    /// </summary>
    public class EpcpRetriesConverter : Int32Converter
    {
        /// <summary>
        /// Highest valid number of retry attempts.
        /// </summary>
        private const int PortRetryAttemptsMaximum = 6;

        /// <summary>
        /// Dictionary containing the list of valid retry counts and their corresponding string.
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
            // Always offering standard values gives the grid a drop-down of retry counts built
            // from GetStandardValues.
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A collection of standard values for the data type this converter is designed for.
        /// </returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is rebuilt on every call. Only NotSupportedException is caught here, so any
            // other failure while building it reaches the caller.
            try
            {
                // Build the display strings for the retry counts.
                this.list.Clear();
                // The bound is inclusive: 0 through 6 gives seven entries, keyed by
                // culture-formatted text, e.g. "3" maps to 3.
                for (int i = 0; i <= PortRetryAttemptsMaximum; i++)
                {
                    this.list.Add(i.ToString(System.Globalization.CultureInfo.CurrentCulture), i);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return new TypeConverter.StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Gets a value indicating whether the collection returned from GetStandardValues is an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true always.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marks the listed retry counts as the only values offered in the drop-down.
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

            try
            {
                // Only an int shown as a string uses the list. Every other pair goes to
                // Int32Converter, and its result is returned as it comes.
                if (destinationType == typeof(string) && value is int)
                {
                    // The list is built lazily so a stored count can be displayed before the
                    // drop-down has been opened.
                    if (this.list.Count == 0)
                    {
                        this.GetStandardValues(context);
                    }

                    // A count outside 0..6 has no entry, so the result stays an empty string.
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

            // Only NotSupportedException is caught and shown; other exceptions reach the caller.
            try
            {
                string toConvert = value as string;

                // A string must be one of the keys built by GetStandardValues. Indexing with any
                // other text, or before the list is built, throws KeyNotFoundException, which this
                // catch does not handle.
                if (toConvert != null)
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return converted;
        }
    }
}
