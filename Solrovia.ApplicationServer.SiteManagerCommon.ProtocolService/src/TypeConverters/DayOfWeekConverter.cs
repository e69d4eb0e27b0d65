/*
 * Shows System.DayOfWeek values in a property grid as day names of the current culture and turns a
 * picked name back into the enum value. GetStandardValues rebuilds the shared name-to-day
 * dictionary, and ConvertTo and ConvertFrom both read from it. ConvertTo fills the dictionary
 * itself when it is empty, but ConvertFrom does not. The drop-down is offered only while the
 * edited TaskRecurrence repeats weekly. Exceptions are caught in each conversion method and passed
 * to the DisplayProvider of the edited object, so a failed call returns null, false or an empty
 * string rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.ApplicationServer.Common.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// Value type converter for day in week
    /// </summary>
    public class DayOfWeekConverter : System.ComponentModel.EnumConverter
    {
        /// <summary>
        /// Maps each localized day name to its DayOfWeek value; it is cleared and refilled on every
        /// GetStandardValues call, so it follows the culture current at that call.
        /// </summary>
        Dictionary<string, System.DayOfWeek> list = new Dictionary<string, System.DayOfWeek>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public DayOfWeekConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Stays false when there is no context, when the edited object is not a
            // TaskRecurrence, or when its repeat type is anything but weekly.
            bool isSupported = false;
            if (context != null)
            {
                TaskRecurrence taskRecurrence = context.Instance as TaskRecurrence;
                if (taskRecurrence != null)
                {
                    if (taskRecurrence.RepeatType == TaskRepeatType.Weekly)
                    {
                        isSupported = true;
                    }
                }
            }

            return isSupported;
        }

        /// <summary>
        /// Returns a collection of stadard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection standardValues = null;
            try
            {
                // Clearing first is required because Dictionary.Add throws ArgumentException on a
                // duplicate key, so a second call without the clear would fail on Sunday.
                this.list.Clear();
                // GetDayName returns the full name in the current culture, e.g. "Sunday" under
                // en-US and "Sonntag" under de-DE; that name becomes the key.
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Sunday), System.DayOfWeek.Sunday);
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Monday), System.DayOfWeek.Monday);
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Tuesday), System.DayOfWeek.Tuesday);
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Wednesday), System.DayOfWeek.Wednesday);
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Thursday), System.DayOfWeek.Thursday);
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Friday), System.DayOfWeek.Friday);
                this.list.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Saturday), System.DayOfWeek.Saturday);

                // The collection holds the DayOfWeek values, not the names; the grid turns each
                // value into text through ConvertTo.
                standardValues = new TypeConverter.StandardValuesCollection(this.list.Values);
            }
            catch (Exception ex)
            {
                // On failure standardValues stays null. The error can be shown only when the
                // edited object implements IPropertyObject, since its DisplayProvider is reached
                // through that cast.
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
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
            // Exclusive, so the grid accepts only the listed days and no free text.
            return true;

        }

        /// <summary>
        /// Converts the given object to another type.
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
                // DayOfWeek is claimed directly; every other destination type is decided by
                // EnumConverter.
                if (destinationType == typeof(DayOfWeek))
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
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string stringValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is DayOfWeek)
                {
                    // This lazily fills the dictionary when ConvertTo runs before any drop-down
                    // has been opened, so the first display still gets a localized name.
                    if (this.list.Count == 0)
                    {
                        GetStandardValues(context);
                    }

                    // A linear search by value; a day with no matching entry leaves the result as
                    // an empty string.
                    foreach (KeyValuePair<string, DayOfWeek> day in this.list)
                    {
                        if (day.Value == (DayOfWeek)value)
                        {
                            stringValue = day.Key;
                            break;
                        }
                    }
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

            // An empty string is returned both when no name matched and when an exception was
            // caught.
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
                // Any string source is accepted here, even though ConvertFrom can only resolve
                // names already in the dictionary.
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
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object fromValue = null;

            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Exact, case-sensitive lookup by current-culture name, e.g. "Monday" under
                    // en-US gives DayOfWeek.Monday. An unknown name, or a dictionary not yet
                    // filled, throws KeyNotFoundException, which is caught below and leaves null.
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
            // Returns null when the lookup or the base conversion failed.
            return fromValue;
        }
    }
}
