/*
 * Lets a property grid show a region id as a region name. GetStandardValues reads the regions
 * table from the schedule's TimeScheduleController into a name-to-id map kept in the converter.
 * ConvertTo looks an id up in that map, reloading it when the id is missing, and ConvertFrom turns
 * a name back into an id. ConvertFrom therefore depends on an earlier GetStandardValues or
 * ConvertTo call having filled the map. Exceptions are caught and shown through the instance's
 * DisplayProvider instead of being thrown.
 */
#pragma warning disable 1591

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;

    using Solrovia.Attributes;

    internal class RegionIdConverter : Int32Converter
    {
        /// <summary>
        /// Maps region name to region id; it persists between calls. A duplicate RegionName makes
        /// Add throw, which is caught and reported, leaving the map only partly filled.
        /// </summary>
        private readonly Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The map is reloaded only when the edited instance is a RegionSpecificTimeSchedule;
            // otherwise the previous contents, possibly empty, are returned.
            var timeSchedule = context.Instance as RegionSpecificTimeSchedule;
            if (timeSchedule != null)
            {
                try
                {
                    var regionTable = timeSchedule.TimeScheduleController.GetRegions();
                    if (regionTable != null)
                    {
                        // The map is cleared only after a table has been returned, so a failed or
                        // null lookup keeps the old entries.
                        this.list.Clear();

                        foreach (DataRow row in regionTable.Rows)
                        {
                            var sb = new StringBuilder();
                            sb.Append(row["RegionName"]);

                            // The cast requires the Id cell to hold a boxed Int32; any other type
                            // throws InvalidCastException, which the catch below reports.
                            this.list.Add(sb.ToString(), (int)row["Id"]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // Only the ids are offered, and GetStandardValuesExclusive limits the grid to them;
            // the grid shows each id as its name through ConvertTo.
            return new StandardValuesCollection(this.list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // Long is accepted as a target in addition to the targets Int32Converter supports.
                if (destinationType == typeof(long))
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context, 
            CultureInfo culture, 
            object value, 
            Type destinationType)
        {
            string resultValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // The map is loaded lazily when it is empty or lacks the id; for example, id 4
                    // missing triggers a reload, and if 4 is still absent the result is an empty
                    // string.
                    if (this.list.Count == 0 || !this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // The map is keyed by name, so finding the name means scanning for the first
                    // entry with this id.
                    foreach (KeyValuePair<string, int> pair in this.list)
                    {
                        if (pair.Value == (int)value)
                        {
                            resultValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    resultValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // After an exception the result stays an empty string.
            return resultValue;
        }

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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object resultValue = null;
            try
            {
                if (value is string inputValue)
                {
                    // An unknown name makes the indexer throw KeyNotFoundException, which is
                    // reported, and null is returned.
                    resultValue = this.list[inputValue];
                }
                else
                {
                    resultValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return resultValue;
        }
    }
}
