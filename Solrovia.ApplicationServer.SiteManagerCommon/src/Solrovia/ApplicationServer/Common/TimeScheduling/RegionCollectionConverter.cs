/*
 * Shows a day type's regions as one comma-separated text in the property grid and hands text edits
 * back in the same joined form. Both directions ignore the content of the incoming value. Instead
 * they rebuild the text from the DayTypeRegionInfo table of the DayType in context.Instance: the
 * display direction joins the RegionName column and the reverse direction joins the SelectedRegion
 * column. Each method catches every exception and reports it through the DisplayProvider of the
 * context's IPropertyObject instance. It then returns a fallback: false for the Can methods and an
 * empty string for the conversions.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// RegionCollectionConverter : StringConverter
    /// </summary>
    public class RegionCollectionConverter : StringConverter
    {
        /// <summary>
        /// Allow selections only from the drop down list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marks the standard-value list as exclusive, so the grid treats the property as
            // pick-only rather than accepting free text.
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;

            try
            {
                // String is accepted directly; any other target type gets StringConverter's own
                // answer.
                if (destinationType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exc)
            {
                // The context instance is cast to IPropertyObject to reach its error display, and
                // returnValue stays false.
                IPropertyObject controlObject = (IPropertyObject)context.Instance;
                controlObject.DisplayProvider.DisplayError(exc);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the region collection to a string of region names.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = String.Empty;

            try
            {
                // Only a string value bound for string is rebuilt from the table, and the value's
                // own text is not used. Example: rows with RegionName East and North give "East,
                // North", and an empty table gives an empty string.
                if ((destinationType == typeof(string)) && (value is string))
                {
                    DataTable regionInfo = ((DayType)context.Instance).DayTypeRegionInfo;
                    StringBuilder regionNamesText = new StringBuilder();

                    foreach (DataRow row in regionInfo.Rows)
                    {
                        // A separator goes before every name except the first, found by checking
                        // whether anything has been written yet.
                        if (regionNamesText.ToString().Length > 0)
                            regionNamesText.Append(", ");

                        regionNamesText.Append(row["RegionName"].ToString());
                    }

                    returnValue = regionNamesText.ToString();
                }
                else
                {
                    // Other combinations go to StringConverter and the result is cast to string,
                    // so a non-string result would throw and be reported below.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception exc)
            {
                // After a failure the method still returns String.Empty, so the grid shows a blank
                // cell instead of the exception.
                if (context != null)
                {
                    IPropertyObject controlObject = (IPropertyObject)context.Instance;
                    controlObject.DisplayProvider.DisplayError(exc);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Using the standard converter in string with only two different methods explicitly.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exc)
            {
                IPropertyObject controlObject = (IPropertyObject)context.Instance;
                controlObject.DisplayProvider.DisplayError(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// Converts from string back to an actual RegionObjectCollection object.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Starts as String.Empty, which is what is returned when the table has no rows or when
            // an error is caught.
            object returnValue = String.Empty;

            try
            {
                string str = value as string;
                if (str != null)
                {
                    // The incoming string's content is ignored; the result is built from the
                    // SelectedRegion column of the day type's region table.
                    DataTable regionInfo = ((DayType)context.Instance).DayTypeRegionInfo;
                    StringBuilder regionNamesText = new StringBuilder();

                    foreach (DataRow row in regionInfo.Rows)
                    {
                        if (regionNamesText.ToString().Length > 0)
                            regionNamesText.Append(", ");

                        regionNamesText.Append(row["SelectedRegion"].ToString());

                        // Updated after each row, so after the loop it holds the full joined text;
                        // for example, values 3 and 7 give "3, 7".
                        returnValue = regionNamesText.ToString();
                    }
                }
                else
                {
                    // Non-string input is handed to StringConverter.
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    IPropertyObject controlObject = (IPropertyObject)context.Instance;
                    controlObject.DisplayProvider.DisplayError(exc);
                }
            }
            return returnValue;
        }

    }
}
