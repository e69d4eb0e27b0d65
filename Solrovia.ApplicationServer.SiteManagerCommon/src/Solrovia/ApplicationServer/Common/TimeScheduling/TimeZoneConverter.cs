using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// This class is used to provide time zone name to display and convert to time zone.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Most of the time zones required covered")]
    public class TimeZoneConverter : StringConverter
    {
        /// <summary>
        /// Cache of display name to TimeZoneInfo.Id. The property stores the Id, while the dropdown
        /// shows display names.
        /// </summary>
        private Dictionary<String, String> list = new Dictionary<String, String>();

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
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection coll = null;
            try
            {
                // Rebuilt from scratch on every call, from the zones known to the machine running
                // the property grid.
                list.Clear();
                System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> systemZones = TimeZoneInfo.GetSystemTimeZones();
                ArrayList offsetZones = new ArrayList();
                ArrayList displayNames = new ArrayList();
                foreach (TimeZoneInfo zone in systemZones)
                {
                    offsetZones.Add(zone.BaseUtcOffset);
                    displayNames.Add(zone.DisplayName);
                    list.Add(zone.DisplayName, zone.Id);
                }

                String[] sortedDisplayNames = (String[])displayNames.ToArray(typeof(System.String));
                TimeSpan[] offsetTimes = (TimeSpan[])offsetZones.ToArray(typeof(System.TimeSpan));

                // Array.Sort with a key array reorders the names by base UTC offset. Example:
                // offsets +01:00, -05:00 and 00:00 order their names as -05:00, 00:00, +01:00. The
                // sort is not stable, so zones sharing an offset may come out in any order.
                Array.Sort(offsetTimes, sortedDisplayNames);
                // Unlike the id converters, the standard values here are display names, not stored
                // values.
                coll = new TypeConverter.StandardValuesCollection(sortedDisplayNames);
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Null when a NotSupportedException was caught.
            return coll;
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
                if (destinationType == typeof(string))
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
                String strValue = value as String;
                // Turns a stored Id into its display name, reloading once if the Id is unknown. An
                // Id that is still unknown is shown as the Id itself.
                if (destinationType == typeof(string) && strValue != null)
                {
                    if (!list.ContainsValue(strValue))
                    {
                        GetStandardValues(context);
                    }
                    
                    foreach (KeyValuePair<String, String> pair in list)
                    {
                        if (pair.Value == strValue)
                        {
                            retValue = pair.Key;
                            break;
                        }
                    }
                    if(String.IsNullOrEmpty(retValue))
                        retValue = (String)base.ConvertTo(context, culture, value, destinationType);
                }
                else
                {
                    retValue = (String)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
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
                    // Maps a display name back to its Id. A name not in the cache raises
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return obj;
        }

        #endregion
    }
}
