using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Security.Permissions;
using Solrovia.Attributes;
using System.Windows.Forms.Design;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// This class provides day type names to display and converts them to their day type ids.
    /// </summary>
    public class DayTypeNameConverter : Int32Converter
    {
        /// <summary>
        /// Cache of day type name to id, shared by both conversions. A duplicate name makes Add
        /// throw into the handler below, leaving the cache partly filled.
        /// </summary>
        private Dictionary<String, Int32> list = new Dictionary<String, Int32>();

        #region Overrided Methods

      
        /// <summary>
        /// Overrided from TypeConverter to return true.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <returns>Returns true.</returns>
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Overrided from TypeConverter, it returns standard values collection.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <returns>The collection of standard values.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // Without an instance nothing is fetched, and the previous cache is returned.
                if (context != null && context.Instance != null)
                {
                    DataTable table;

                    // Exact type checks are used, so subclasses of these types fall to the last
                    // branch and get the cached list. A standard weekday is offered only the
                    // common day types.
                    if (context.Instance.GetType() == typeof(StandardWeekday))
                        table = ((StandardWeekday)context.Instance).Controller.GetCommonDayTypes();
                    else if (context.Instance.GetType() == typeof(CalendarDay))
                    {
                        CalendarDay day = context.Instance as CalendarDay;
                        // A calendar day in a region is offered the region's day types, minus
                        // those used by the region's standard week. Its own current type stays
                        // selectable. Example: the week uses types 2 and 5, the day is type 5 and
                        // the region offers 2, 5 and 7, so the dropdown shows 5 and 7.
                        if (day.RegionId > 0)
                        {
                            table = day.Controller.GetRegionSpecificDayTypes(day.RegionId);
                            Region region = day.Controller.GetRegion(day.RegionId) as Region;
                            StandardWeek week = day.Controller.GetStandardWeek(region.StandardWeekId);
                            foreach (StandardWeekday weekday in week.StandardWeekdayList)
                            {
                                if (weekday.DayTypeId == day.DayTypeId)//If the standard day type is the same as this specific day, exclude
                                    continue;
                                // The id is formatted with the invariant culture so the filter
                                // expression does not depend on the locale.
                                DataRow[] rows = table.Select("Id = " + weekday.DayTypeId.ToString(System.Globalization.CultureInfo.InvariantCulture), null);
                                if (rows.Length > 0)
                                {
                                    table.Rows.Remove(rows[0]);
                                }
                            }
                            table.AcceptChanges();
                        }
                        else
                            table = day.Controller.GetDayTypes();
                    }
                    else if (context.Instance.GetType() == typeof(TimeInterval))
                    {
                        table = ((TimeInterval)context.Instance).Controller.GetDayTypes();
                    }
                    else
                    {
                        // Other instance types leave the cache as it stands.
                        return new TypeConverter.StandardValuesCollection(list.Values);
                    }

                    // Cleared only once a table has been obtained, so a failed query keeps the old
                    // entries.
                    list.Clear();

                    if (table != null)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            list.Add(row["DayTypeName"].ToString(), (Int32)row["Id"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // The dropdown values are day type ids. ConvertTo supplies the names shown for them.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Overrided from TypeConverter to indicate standard values are exclusive.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <returns>Returns true.</returns>
        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Overrided from TypeConverter to check if this converter will be able to convert if to target destination type.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <param name="destinationType">The target destination type.</param>
        /// <returns>Returns a boolean value indicating if this converter will be able to convert if to target destination type.</returns>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            Boolean flag = false;
            try
            {
                if (destinationType == typeof(Int64))
                {
                    flag = true;
                }
                else
                {
                    flag = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return flag;
        }

        /// <summary>
        /// Overrided from TypeConverter to convert the value to target destination type.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <param name="culture">Description of the current culture information.</param>
        /// <param name="value">The value to be converted.</param>
        /// <param name="destinationType">The target destination type.</param>
        /// <returns>Returns a string that represents the converted object.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {         
            String retValue = String.Empty;
            try
            {                
                if (destinationType == typeof(string) && value is Int32)
                {
                    // An id missing from the cache triggers one reload. If the id is still
                    // missing, the result is an empty string.
                    if (!list.ContainsValue((Int32)value))
                    {
                        GetStandardValues(context);
                    }
                    foreach (KeyValuePair<String, Int32> pair in list)
                    {
                        if (pair.Value == (Int32)value)
                        {
                            retValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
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
        /// Overrided from TypeConverter to check if this converter will be able to convert assigned source type to the if.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <param name="sourceType">The source type to be converted.</param>
        /// <returns>Returns a boolean value indicating if this converter will be able to convert assigned source type to the if.</returns>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean flag = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    flag = true;
                }
                else
                {
                    flag = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return flag;
        }

        /// <summary>
        /// Overrided from TypeConverter to convert the assigned source object to the if.ObjectType.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <param name="culture">Description of the current culture information.</param>
        /// <param name="value">The value to be converted.</param>
        /// <returns>Returns the converted object.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {          
            object obj = null;
            try
            {
                String strValue = value as String;
                if (strValue != null)
                {
                    // Maps the chosen name back to its id. A name not in the cache raises
                    // KeyNotFoundException to the caller.
                    obj = list[strValue];
                }
                else
                {
                    obj = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return obj;
        }
        #endregion
    }
}
