using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Collections.Generic;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// Value type converter for Integer (task region id)
    /// </summary>
    public class TaskRegionConverter : System.ComponentModel.Int32Converter
    {
        /// <summary>
        /// Maps region name to region id. Names must be unique because they are the keys.
        /// GetStandardValues fills it, and both conversions reuse it.
        /// </summary>
        Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The drop-down is offered whatever the repeat type is.
            return true;
        }

        /// <summary>
        /// Returns a collection of stadard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Starts as an empty collection, so a missing context yields an empty list instead of
            // null.
            TypeConverter.StandardValuesCollection standardValues = new TypeConverter.StandardValuesCollection(new Dictionary<string, int>());

            if (context != null)
            {
                // When the instance is not a TaskBase, the list is not reloaded and its previous
                // contents are offered.
                TaskBase task = context.Instance as TaskBase;

                if (task != null)
                {
                    try
                    {
                        // Regions come from the task's TimeScheduleController. Each row needs a
                        // string "RegionName" and an int "Id", otherwise the cast throws.
                        DataTable timeSchedulerDataTable = task.TimeScheduleController.GetRegions();

                        // Cleared before refilling because Add throws on a repeated name. If a
                        // later row fails, the error is shown and only the rows read before it
                        // remain.
                        this.list.Clear();
                        foreach (DataRow row in timeSchedulerDataTable.Rows)
                        {
                            this.list.Add((string)row["RegionName"], (int)row["Id"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }

                // The collection holds ids; ConvertTo turns each one into its region name.
                standardValues = new TypeConverter.StandardValuesCollection(this.list.Values);

            }
            return standardValues;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues()
        /// is an exclusive list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only listed regions may be chosen.
            return true;
        }

        /// <summary>
        /// Returns whether the object can be converted to the specified type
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
                if (destinationType == typeof(int))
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
        /// Converts the object to the specified type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string stringValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // Reloads regions only when the id is unknown, so painting a known value does
                    // not query the controller every time.
                    if (!this.list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // Ids of 0 or below display as empty text, for example a task whose RegionId
                    // has not been set yet.
                    if ((int)value > 0)
                    {
                        if (this.list.ContainsValue((int)value))
                        {
                            foreach (KeyValuePair<string, int> region in this.list)
                            {
                                if (region.Value == (int)value)
                                {
                                    stringValue = region.Key;
                                    break;
                                }
                            }
                        }
                    }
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
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            // Empty string when no region matches or the conversion throws.
            return stringValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of
        /// the given type to the type of this converter, using the specified context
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
        /// Converts the given value to the type of this converter.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object fromValue = null;

            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Text that is not a known region name returns null without showing an error.
                    if (this.list.ContainsKey(stringValue))
                        fromValue = this.list[stringValue];
                }
                else
                {
                    fromValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return fromValue;
        }
    }
}
