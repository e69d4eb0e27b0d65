/*
 * Presents a millisecond integer property as a decimal number of seconds for display and editing
 * through the component model. ConvertTo divides the stored int by 1000 into invariant text, and
 * ConvertFrom parses that text and multiplies by 1000 to recover milliseconds. Everything else is
 * left to the Int32Converter base. Each method catches NotSupportedException, forwards it to the
 * DisplayProvider of the IPropertyObject in context.Instance, and returns false, an empty string
 * or null in its place.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Solrovia.Attributes;

    /// <summary>
    /// Converts Milliseconds to Seconds type.
    /// </summary>
    public class MillisecondsToSecondsConverter : Int32Converter
    {
        /// <summary>
        /// Converts type to seconds.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="destinationType">Param value.</param>
        /// <returns>Converted type.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retValue = false;

            try
            {
                // Claims int as a target regardless of context, though only a string target gets
                // the seconds scaling in ConvertTo.
                if (destinationType == typeof(int))
                {
                    retValue = true;
                }
                else
                {
                    retValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Converts type to seconds.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="culture">Culture to convert.</param>
        /// <param name="value">Param value.</param>
        /// <param name="destinationType">Param value.</param>
        /// <returns>Converted type.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Returned only after a NotSupportedException has been caught and displayed.
            string retValue = string.Empty;

            try
            {
                if ((destinationType == typeof(string)) && (value is int))
                {
                    // Milliseconds become seconds with '.' as the decimal separator whatever the
                    // current culture, e.g. 1500 becomes "1.5" and 250 becomes "0.25".
                    retValue = ((double.Parse(value.ToString(), CultureInfo.InvariantCulture)) / 1000.0).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // Any other pairing of value and target is converted by the base at the raw
                    // millisecond value.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Converts type from seconds.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="sourceType">Param source type.</param>
        /// <returns>Converted type.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retValue = false;

            try
            {
                // Allows string input so that typed seconds reach ConvertFrom.
                if (sourceType == typeof(string))
                {
                    retValue = true;
                }
                else
                {
                    retValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Converts type from seconds.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="culture">Culture to convert.</param>
        /// <param name="value">Param value.</param>
        /// <returns>Converted type.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retValue = null;

            try
            {
                // A non-string value turns into null, which fails TryParse and goes to the base.
                string stringValue = value as string;
                double tempValue = 0;
                // Parsing is culture-independent and allows an exponent, so "2e3" is read as 2000
                // seconds, while text with a ',' separator fails.
                if (double.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                {
                    // Seconds to milliseconds, truncated by the cast, e.g. "1.5" gives 1500 and
                    // "0.0004" gives 0.4, stored as 0.
                    retValue = (int)(tempValue * 1000.0);
                }
                else
                {
                    // Unparsed input is converted by Int32Converter and returned without
                    // multiplying by 1000.
                    retValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // Null if the conversion raised a NotSupportedException.
            return retValue;
        }
    }
}
