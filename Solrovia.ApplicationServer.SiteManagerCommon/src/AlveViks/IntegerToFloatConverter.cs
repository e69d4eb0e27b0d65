#region using directives
using System;
using Solrovia.Attributes;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
#endregion using directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A custom <see cref="TypeConverter"/> to display an integer in thousandths as a decimal string, and to convert such a string back to an integer.
    /// </summary>
    public class IntegerToFloatConverter : Int32Converter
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
            string result = string.Empty;
            try
            {
                // Stored values are thousandths, shown with at least two decimals in invariant culture. For
                // example, 1500 gives "1.50" and 1234 gives "1.234", so the third decimal is
                // shown when it is not zero.
                if (destinationType == typeof(string) && value is int)
                {
                    result = ((decimal)(int)value / 1000).ToString("0.00#", CultureInfo.InvariantCulture);
                }
                else
                {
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
            object result = null;
            try
            {
                string sValue = value as string;
                // Non-string input returns null; the base converter is not consulted.
                if (sValue != null)
                {
                    // convert a float string to integer
                    decimal d;
                    // The dot is the decimal separator whatever the user's culture. The cast
                    // truncates toward zero, so "1.2345" gives 1234 and "1.23" read back gives
                    // 1230. Values beyond int range after scaling throw OverflowException, which
                    // is displayed, and null is returned. Text that is not a number returns the
                    // property's current value, so the edit has no effect.
                    if (decimal.TryParse(sValue, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                        result = (int)(d * 1000);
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
