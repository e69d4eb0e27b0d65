/*
 * Converts typed text to a month byte for a TaskRecurrence, accepting only 1 to 12. Text input is
 * allowed only while the recurrence repeats yearly. Out-of-range or unparsable text shows an info
 * message through the edited object's DisplayProvider, and the result then falls back to 1.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// Converter for month where the task task is to repeated
    /// </summary>
    public class TaskRecurrenceMonthConverter : System.ComponentModel.ByteConverter
    {
        /// <summary>
        /// This is true only while the invalid-value message is displayed; a nested ConvertFrom
        /// during that display skips parsing and returns the default of 1.
        /// </summary>
        private bool ignoreConvertRequest;

        /// <summary>
        /// Returns whether this converter can convert an object of
        /// the given type to the type of this converter.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Without a context the result stays false. For a TaskRecurrence, only a yearly
                // repeat type enables conversion, whatever the source type.
                if (context != null)
                {
                    TaskRecurrence taskRecurrence = context.Instance as TaskRecurrence;
                    if (taskRecurrence != null)
                    {
                        if (taskRecurrence.RepeatType == TaskRepeatType.Yearly)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // Objects other than TaskRecurrence get the plain ByteConverter answer.
                        result = base.CanConvertFrom(context, sourceType);
                    }
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the specified value object to the type
        /// of this converter.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object fromValue = null;
            string stringValue;

            stringValue = value as string;

            if (stringValue != null)
            {
                try
                {
                    // When a message is already being shown, parsing is skipped and the fallback
                    // below supplies 1.
                    if (!this.ignoreConvertRequest)
                    {
                        // This parses in the current culture; text outside 0 to 255, negative or
                        // non-numeric text throws and is handled by the catch below, e.g. "abc"
                        // gives FormatException.
                        byte byteValue = Byte.Parse(stringValue, CultureInfo.CurrentCulture);
                        // For example, "0" or "13" is rejected here, shows the message and leaves
                        // the result null.
                        if (byteValue < 1 || byteValue > 12)
                        {
                            this.ignoreConvertRequest = true;
                            if (context != null)
                            {
                                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Value_Month", "MessageBoxInfoCaption");
                            }
                            this.ignoreConvertRequest = false;
                        }
                        else
                        {
                            fromValue = byteValue;
                        }
                    }
                }
                catch (Exception)
                {
                    if (!this.ignoreConvertRequest)
                    {
                        this.ignoreConvertRequest = true;
                        if (context != null)
                        {
                            ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Value_Month", "MessageBoxInfoCaption");
                        }
                        this.ignoreConvertRequest = false;
                    }
                }
            }
            else
            {
                fromValue = base.ConvertFrom(context, culture, value);
            }

            if (fromValue == null)
            {
                // Every rejected or failed input ends here as month 1, so the property never
                // receives null.
                fromValue = (byte)1;
            }

            return fromValue;
        }
    }
}
