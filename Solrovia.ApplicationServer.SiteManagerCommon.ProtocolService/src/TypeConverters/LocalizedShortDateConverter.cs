/*
 * Shows DateTime properties in a property grid as short dates of the current culture and parses
 * typed text back with the same culture. A parse failure shows an info message through the edited
 * object's DisplayProvider and returns null instead of throwing. The ignoreConvertRequest flag is
 * shared by the parse path so that only one such message is raised at a time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// Date type converter for local date format
    /// </summary>
    public class LocalizedShortDateConverter : System.ComponentModel.DateTimeConverter
    {
        /// <summary>
        /// This is true only while the invalid-format message is being displayed, so a nested
        /// ConvertFrom call made during that display shows no second message.
        /// </summary>
        private bool ignoreConvertRequest;

        /// <summary>
        /// Returns whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues()
        /// is an exclusive list
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Not exclusive, so the user may type any date rather than pick from a list.
            return false;
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // DateTime and string destinations are claimed directly; other types are left to
                // DateTimeConverter.
                if ((destinationType == typeof(DateTime)) || (destinationType == typeof(string)))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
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
        /// Converts the given object to another type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string stringValue = string.Empty;
            try
            {
                // When no value is set, the two named properties are given a value based on the
                // current time so that the grid shows a date instead of empty text.
                if (value == null && context != null && context.PropertyDescriptor.Name == "AccessDateFrom")
                    value = DateTime.Now;
                else if (value == null && context != null && context.PropertyDescriptor.Name == "AccessDateTo")
                    value = DateTime.Now.AddHours(-24);

                if (destinationType == typeof(string) && value is DateTime)
                {
                    // ToShortDateString formats with the current thread culture, not the culture
                    // argument passed in.
                    stringValue = ((DateTime)value).ToShortDateString();
                }
                else
                {
                    stringValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            // An empty string is returned if any step above threw.
            return stringValue;
        }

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
                // Strings are accepted here; whether the text is a valid date is decided only in
                // ConvertFrom.
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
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
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue;
            object fromValue = null;

            stringValue = value as string;

            if (stringValue != null)
            {
                try
                {
                    // The parse uses the current culture so that it matches the short-date text
                    // produced by ConvertTo; unparsable text throws FormatException, which is
                    // handled below.
                    fromValue = DateTime.Parse(stringValue, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    // The flag is set around DisplayInfo and cleared right after, so it only
                    // blocks re-entrant messages and never stays set between calls.
                    if (!this.ignoreConvertRequest)
                    {
                        this.ignoreConvertRequest = true;
                        if (context != null)
                        {
                            ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Format_Date", "MessageBoxInfoCaption");
                        }
                        this.ignoreConvertRequest = false;
                    }
                }
            }
            else
            {
                fromValue = base.ConvertFrom(context, culture, DateTime.Now);
            }
            // This is null after a failed parse, which the caller receives as the converted value.
            return fromValue;
        }

    }
}
