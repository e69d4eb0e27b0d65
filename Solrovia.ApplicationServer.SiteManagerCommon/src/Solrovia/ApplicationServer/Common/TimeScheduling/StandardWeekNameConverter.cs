using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// This class is used to provide standard week name to display and convert to their standard week ids.
    /// </summary>
     public class StandardWeekNameConverter : Int32Converter
    {
        /// <summary>
        /// Cache of week name to id, filled by GetStandardValues and read by both conversions.
        /// Names are keys, so a duplicate name makes Add throw. That exception is caught and
        /// displayed, leaving the cache partly filled.
        /// </summary>
        private Dictionary<String, Int32> list = new Dictionary<string, int>();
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
        /// Overrided from TypeConverter to return standard values collection.
        /// </summary>
        /// <param name="context">Description of the context.</param>
        /// <returns>The collection of standard values.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only a Region instance can refresh the cache. For any other instance, the previous
            // entries are returned unchanged.
            Region region = context != null ? context.Instance as Region : null;
            if (region != null)
            {
                try
                {
                    DataTable table = region.Controller.GetStandardWeeks();
                    // Cleared only after the table has been fetched, so a failed fetch keeps the
                    // old entries.
                    list.Clear();
                    foreach (DataRow row in table.Rows)
                    {
                        list.Add(row["StandardWeekName"].ToString(), (Int32)row["Id"]);
                    }
                }
                catch(Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // The dropdown values are week ids. ConvertTo turns each id into its name for display.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }
 
        /// <summary>
        /// Overrided From TypeConverter to set the values as a fixed list.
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
                // Int64 is declared convertible here. Every other type is left to Int32Converter.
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
                // Without a context there is no instance to report to, so the error is swallowed
                // and an empty string is returned.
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
