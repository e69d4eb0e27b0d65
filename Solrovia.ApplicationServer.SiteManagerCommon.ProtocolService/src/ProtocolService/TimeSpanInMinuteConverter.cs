/*
 * Edits a TimeSpan property as a whole number of minutes. ConvertFrom parses the text as an
 * integer count of minutes, and ConvertTo writes TotalMinutes back as invariant-culture text, so a
 * value round-trips as its minute count. A failed parse shows an informational message and yields
 * a zero TimeSpan instead of throwing, and a failed ConvertTo returns the property's current value
 * read through the context.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Attributes;

    /// <summary>
    /// Converter for time in minute
    /// </summary>
    public class TimeSpanInMinuteConverter : TimeSpanConverter
    {
        /// <summary>
        /// Ignore the convert resend if in recursive mode of converting too
        /// </summary>
        private bool ignoreConvertRequest;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanInMinuteConverter" /> class
        /// </summary>
        public TimeSpanInMinuteConverter()
        {
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Accepts string sources in addition to TimeSpanConverter's own.
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return result;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // Reports TimeSpan itself as a supported target.
                if (destinationType == typeof(TimeSpan))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }

            return result;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                var str = value as string;
                if (str != null)
                {
                    // Parsed with the supplied culture as format provider; only integer text
                    // works, so "90" gives 1 hour 30 minutes while "1.5" or "01:30" throws and
                    // reaches the catch.
                    int minutes = int.Parse(str, culture);
                    result = new TimeSpan(0, minutes, 0);
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                // The flag is true only while the message is shown, so a failing ConvertFrom
                // entered during DisplayInfo shows no second message.
                if (!this.ignoreConvertRequest)
                {
                    this.ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfMinutes", "MessageBoxInfoCaption");
                    this.ignoreConvertRequest = false;

                    // do not call this.ConvertFrom(context, culture, value) again as it will try to convert back to standard type
                }
            }

            // a message dialog will be shown to users if there is an exception thrown at this point and a TimeSpan(0, 0, 0) is returned to the client. 
            if (result == null)
            {
                // Reached after a failure, so the caller always gets a TimeSpan, here zero.
                result = new TimeSpan(0, 0, 0);
            }

            return result;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    // TotalMinutes is a double, so fractions carry through: 90 seconds becomes
                    // "1.5", which ConvertFrom's integer parse would not accept.
                    result = ((TimeSpan)value).TotalMinutes.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // Other targets go to TimeSpanConverter, whose result is cast to string.
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                // On failure the property's current value from its descriptor is returned instead
                // of text.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }

            return result;
        }
    }
}
