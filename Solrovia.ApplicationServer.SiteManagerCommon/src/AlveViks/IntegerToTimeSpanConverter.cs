/*
 * Lets an int property holding seconds be shown and edited as "mm:ss". ConvertTo formats values
 * from 0 to 3599 and shows "00:00" for anything outside that range. ConvertFrom parses text in the
 * exact "mm:ss" pattern with the invariant culture. When parsing fails, it returns the property's
 * current value, so the edit has no effect. Other conversions go to Int32Converter, and errors go
 * to the parent's DisplayProvider.
 */
#region using directives
using System;
using Solrovia.Attributes;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Globalization;
#endregion using directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A custom <see cref="TypeConverter"/> to convert from string "mm:ss" to seconds (and vice versa), and allow a user to edit a seconds value using a "mm:ss" format.
    /// </summary>
    public class IntegerToTimeSpanConverter : Int32Converter
    {
        /// <summary>
        /// If the destination type is integer, then we can convert
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool bResult = false;
            try
            {
                if (destinationType == typeof(int))
                {
                    bResult = true;
                }
                else
                {
                    bResult = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    parent.DisplayProvider.DisplayError(ex);
                }
            }
            return bResult;
        }

        /// <inherited />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string result = "00:00";
            // 3599 seconds is 59:59, the largest value two minute digits can show.
            int maxValue = 59 * 60 + 59;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    int seconds = (int)value;
                    // For example, 125 gives "02:05", while 3600 or -5 fall outside the range and
                    // keep the "00:00" default.
                    if (seconds >= 0 && seconds <= maxValue)
                    {
                        // The colon is escaped because TimeSpan custom formats need literal
                        // characters escaped.
                        result = TimeSpan.FromSeconds(seconds).ToString(@"mm\:ss");
                    }
                }
                else
                {
                    // Non-int values or non-string destinations return the base result directly,
                    // skipping the "00:00" default.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    parent.DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// If the source type is a string, then we can convert
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool bResult = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    bResult = true;
                }
                else
                {
                    bResult = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    parent.DisplayProvider.DisplayError(ex);
                }
            }
            return bResult;
        }

        /// <inherited />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Non-string input leaves this null, so it is returned unchanged.
            object result = null;
            try
            {
                string sValue = value as string;
                if (sValue != null)
                {
                    // convert a time string to seconds
                    TimeSpan ts;
                    // Only text matching "mm:ss" parses, for example "02:05" gives 125. A failed
                    // parse returns the property's current value instead of throwing.
                    if (TimeSpan.TryParseExact(sValue, @"mm\:ss", CultureInfo.InvariantCulture, out ts))
                        result = (int)ts.TotalSeconds;
                    else
                        result = context.PropertyDescriptor.GetValue(context.Instance);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    parent.DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }
    }
}
