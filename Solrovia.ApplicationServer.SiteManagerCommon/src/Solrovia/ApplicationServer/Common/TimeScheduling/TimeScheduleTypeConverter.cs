/*
 * Shows TimeScheduleTypes values in a property grid under localized names. GetStandardValues
 * rebuilds a localized-name-to-value map from resource strings, one for RegionSpecific and one for
 * SiteSpecific. ConvertTo reads a name from that map, reloading it first when needed, and
 * ConvertFrom maps a name back to its value. When the edited instance is a TimeSchedule, ConvertTo
 * also gives the schedule's scope object a controller if it has none. Exceptions are caught and
 * shown through the instance's DisplayProvider.
 */
#pragma warning disable 1591

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;

    public class TimeScheduleTypeConverter : EnumConverter
    {

        /// <summary>
        /// Maps localized display text to enum value; it is rebuilt on each GetStandardValues call
        /// and read by both conversions.
        /// </summary>
        private readonly Dictionary<string, TimeScheduleTypes> list = new Dictionary<string, TimeScheduleTypes>();

        public TimeScheduleTypeConverter(Type type) : base(type)
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;
            try
            {
                this.list.Clear();
                // The interpolated enum member gives its name, so this key is
                // "TimeScheduling_Enum_TimeScheduleType_RegionSpecific"; if the two resource texts
                // match, the second Add throws, and null is returned after the report.
                this.list.Add(
                    ResourceManager.GetString($"TimeScheduling_Enum_TimeScheduleType_{TimeScheduleTypes.RegionSpecific}"), 
                    TimeScheduleTypes.RegionSpecific);
                this.list.Add(
                    ResourceManager.GetString($"TimeScheduling_Enum_TimeScheduleType_{TimeScheduleTypes.SiteSpecific}"), 
                    TimeScheduleTypes.SiteSpecific);
                // Only these two values are offered, and GetStandardValuesExclusive limits the
                // grid to them.
                svc = new StandardValuesCollection(this.list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return svc;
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
                // TimeScheduleTypes is reported as a supported target in addition to the
                // EnumConverter targets.
                if (destinationType == typeof(TimeScheduleTypes))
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
                if (destinationType == typeof(string) && value is TimeScheduleTypes)
                {
                    if (context != null && context.Instance is TimeSchedule)
                    {
                        var timeSchedule = context.Instance as TimeSchedule;

                        // A schedule without a Controller displays empty text, and no lookup is
                        // made.
                        if (timeSchedule.Controller == null)
                        {
                            return string.Empty;
                        }

                        // As a side effect of display, the scope object receives the schedule's
                        // controller when it has none.
                        if (timeSchedule.TimeScheduleScopeObject.TimeScheduleController == null)
                        {
                            timeSchedule.TimeScheduleScopeObject.TimeScheduleController = timeSchedule.Controller;
                        }
                    }

                    // The map is loaded when it is empty or lacks the value, and is then searched
                    // by value because it is keyed by text.
                    if (this.list.Count == 0 || !this.list.ContainsValue((TimeScheduleTypes)value))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, TimeScheduleTypes> pair in this.list)
                    {
                        if (pair.Value == (TimeScheduleTypes)value)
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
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
                    // An empty string converts to null instead of being looked up.
                    if (inputValue.Length == 0)
                    {
                        return null;
                    }

                    // This relies on the map already being filled; an unknown text throws
                    // KeyNotFoundException, which is reported, and null is returned.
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
