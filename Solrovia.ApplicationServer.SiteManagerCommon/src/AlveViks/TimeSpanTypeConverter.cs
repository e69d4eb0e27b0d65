/*
 * Three TimeSpanConverter subclasses let a TimeSpan property be edited as a plain number in a
 * fixed unit: milliseconds, hundreds of milliseconds, or tens of seconds. ConvertFrom parses the
 * typed text as an integer with the caller's culture and scales it into a TimeSpan. Bad input
 * makes it show an information message and return a zero TimeSpan instead of failing. ConvertTo
 * divides the span back into the unit and formats it with the invariant culture. On a formatting
 * error it returns the property's current value. Each class keeps a per-instance flag that stops
 * the message from being shown again while it is already being shown.
 */
#region NameSpaces

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Attributes;

#endregion NameSpaces

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Edits a TimeSpan as a whole number of milliseconds.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Naming",
        "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mili")]
    public class TimeSpanInMiliSecondConverter : TimeSpanConverter
    {
        /// <summary>
        /// True only while the invalid-input message is being shown. If showing it leads back into
        /// ConvertFrom on this instance, the nested call skips a second message.
        /// </summary>
        private bool ignoreConvertRequest = false;

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                // Text is accepted, but ConvertFrom reads it as a millisecond count rather than in
                // TimeSpanConverter's own format.
                if (sourceType == typeof(string))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                // Conversion to TimeSpan itself is claimed directly; other destinations follow
                // TimeSpanConverter.
                if (destinationType == typeof(TimeSpan))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            Object value)
        {
            object convertToValue = null;
            try
            {
                string newValueAsText = value as string;
                if (newValueAsText != null)
                {
                    // Only integers are accepted: "250" gives 250 ms, while "2.5" or "abc" throws
                    // and goes to the handler. A null culture makes int.Parse use the current
                    // culture.
                    int newValueInMiliseconds = int.Parse(newValueAsText, culture);
                    convertToValue = new TimeSpan(0, 0, 0, 0, newValueInMiliseconds);
                }
                else
                {
                    convertToValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                // The flag is set around the message, so only the outermost failure shows it.
                if (!ignoreConvertRequest)
                {
                    ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfHundredMiliSeconds", "MessageBoxInfoCaption");
                    ignoreConvertRequest = false;
                }
            }
            // Both a failed parse and a base conversion that yields null end as a zero TimeSpan,
            // so this method never returns null.
            if (convertToValue == null)
            {
                convertToValue = new TimeSpan(0, 0, 0);
            }
            return convertToValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            string displayText = String.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    // TotalMilliseconds is a double, so a span with a fractional millisecond shows
                    // a decimal part; 2500 ticks shows "0.25". Output uses the invariant culture,
                    // while input is parsed with the caller's culture.
                    displayText = ((TimeSpan)value).TotalMilliseconds.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // The base result is cast to string. A destination that yields something else
                    // makes the cast throw into the handler.
                    displayText = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                // On failure the current property value, read through the descriptor, is returned
                // in place of text.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }
            return displayText;
        }
    }

    /// <summary>
    /// Edits a TimeSpan as a count of 100-millisecond units.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Naming",
        "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mili")]
    public class TimeSpanInHundredMiliSecondConverter : TimeSpanConverter
    {
        /// <summary>
        /// True only while the invalid-input message is shown, so a nested failure on this instance
        /// does not show it twice.
        /// </summary>
        private bool ignoreConvertRequest = false;

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            object convertToValue = null;
            try
            {
                string newValueAsText = value as string;
                if (newValueAsText != null)
                {
                    // checked makes an overflowing product throw rather than wrap. Counts above
                    // 21474836 therefore reach the handler and give zero. "15" becomes 1500 ms.
                    int valueFactor = checked(int.Parse(newValueAsText, culture) * 100);
                    convertToValue = new TimeSpan(0, 0, 0, 0, valueFactor);
                }
                else
                {
                    convertToValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                if (!ignoreConvertRequest)
                {
                    ignoreConvertRequest = true;
                    // The message goes through a ProtocolParameterBlock when the instance is one,
                    // otherwise through an IPropertyObject. Any other instance gets no message,
                    // but still receives the zero span.
                    if (context.Instance is ProtocolParameterBlock)
                    {
                        ((ProtocolParameterBlock)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfHundredMiliSeconds", "MessageBoxInfoCaption");
                    }
                    else if (context.Instance is IPropertyObject)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfHundredMiliSeconds", "MessageBoxInfoCaption");
                    }

                    ignoreConvertRequest = false;
                }
            }
            // Failure or a null base result becomes a zero TimeSpan.
            if (convertToValue == null)
            {
                convertToValue = new TimeSpan(0, 0, 0);
            }
            return convertToValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            Object value,
            Type destinationType)
        {
            string displayText = String.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    // Dividing total milliseconds by 100 reverses the parse: 1500 ms shows "15",
                    // and 150 ms shows "1.5".
                    displayText = (((TimeSpan)value).TotalMilliseconds / 100).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    displayText = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                // On failure the property's current value is returned instead of text.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }
            return displayText;
        }
    }

    /// <summary>
    /// Edits a TimeSpan as a count of ten-second units.
    /// </summary>
    public class TimeSpanInTenSecondConverter : TimeSpanConverter
    {
        /// <summary>
        /// Guards against showing the invalid-input message again while it is already being shown
        /// by this instance.
        /// </summary>
        private bool ignoreConvertRequest = false;

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            object convertToValue = null;
            try
            {
                string newValueAsText = value as string;
                if (newValueAsText != null)
                {
                    // The count times 10 is the number of seconds: "6" gives 60 s, which TimeSpan
                    // holds as one minute. Non-integer text throws and ends as zero.
                    int newValueInSeconds = (int.Parse(newValueAsText, culture) * 10);
                    convertToValue = new TimeSpan(0, 0, newValueInSeconds);
                }
                else
                {
                    convertToValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                if (!ignoreConvertRequest)
                {
                    ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_NumberOfHundredMiliSeconds", "MessageBoxInfoCaption");
                    ignoreConvertRequest = false;
                }
            }
            // Failure or a null base result becomes a zero TimeSpan.
            if (convertToValue == null)
            {
                convertToValue = new TimeSpan(0, 0, 0);
            }
            return convertToValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            Object value,
            Type destinationType)
        {
            string displayText = String.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    // TotalSeconds divided by 10 reverses the parse: one minute shows "6", and 45
                    // s shows "4.5".
                    displayText = (((TimeSpan)value).TotalSeconds / 10).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    displayText = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                // On failure the property's current value is returned instead of text.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }
            return displayText;
        }
    }
}
