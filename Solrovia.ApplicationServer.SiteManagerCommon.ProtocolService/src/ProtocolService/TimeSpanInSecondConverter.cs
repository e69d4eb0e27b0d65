namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Solrovia.Attributes;

    /// <summary>
    /// Converter to display Timespan in seconds.
    /// </summary>
    public class TimeSpanInSecondConverter : TimeSpanConverter
    {
        /// <summary>
        /// To prevent duplicate error displays.
        /// </summary>
        private bool ignoreConvertRequest;

        /// <summary>
        /// Check we can convert
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="sourceType">Source type</param>
        /// <returns>If we can convert to type specified</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // string is accepted as well as the types TimeSpanConverter supports.
            bool retValue = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    retValue = true;
                }
                else
                {
                    retValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Check we can convert
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="destinationType">Type to convert</param>
        /// <returns>If we can convert to type specified</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retValue = false;

            try
            {
                // TimeSpan is reported as a destination in addition to what the base allows.
                if (destinationType == typeof(TimeSpan))
                {
                    retValue = true;
                }
                else
                {
                    retValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Convert from specified object into proper Timespan object.
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="culture">Culture information.</param>
        /// <param name="value">Input object value</param>
        /// <returns>Timespan object</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                if (value is string)
                {
                    // The text is a whole number of seconds parsed with the caller's culture, so
                    // "1.5" fails.
                    int seconds = int.Parse((string)value, culture);

                    // Seconds above 59 carry into minutes, so "90" gives 1 min 30 s.
                    returnValue = new TimeSpan(0, 0, seconds);
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                // The flag stops a call made while the message is showing from opening a second
                // message. It is cleared after the message is dismissed.
                if (!this.ignoreConvertRequest)
                {
                    this.ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfSeconds", "MessageBoxInfoCaption");
                    this.ignoreConvertRequest = false;
                }
            }

            // A failed conversion gives a zero TimeSpan instead of null.
            if (returnValue == null)
            {
                returnValue = new TimeSpan(0, 0, 0);
            }

            return returnValue;
        }

        /// <summary>
        /// Convert a proper Timespan object into a message to display time in seconds.
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="culture">Culture information.</param>
        /// <param name="value">Input Timespan object</param>
        /// <param name="destinationType">Type to convert</param>
        /// <returns>Message to display in property grid</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string retValue = string.Empty;

            try
            {
                if ((destinationType == typeof(string)) && (value is TimeSpan))
                {
                    // Parts of a second show as decimals, for example 1500 ms gives "1.5".
                    retValue = ((TimeSpan)value).TotalSeconds.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    retValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                // When conversion fails, the property's current value is returned in place of the
                // text.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }

            return retValue;
        }
    }
}
