using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Converter for TimeZoneInfo to string and string to TimeZoneInfo.
    /// </summary>
    public class TimeZoneConverter : StringConverter
    {
        /// <summary>
        /// Maps each time zone display name to its ID. Only GetStandardValues fills it, so
        /// ConvertFrom finds names only after the drop-down list has been built at least once.
        /// </summary>
        private Dictionary<string, string> list = new Dictionary<string, string>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list using data type specific information provided in context. 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this validator is designed for when provided with a format context. 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection retval = null;
            try
            {
                // Rebuilt on every call so the map matches the zones currently installed on the
                // machine.
                list.Clear();
                ReadOnlyCollection<TimeZoneInfo> zones = TimeZoneInfo.GetSystemTimeZones();
                ArrayList trimestarts = new ArrayList();
                ArrayList names = new ArrayList();

                // store sorting support
                foreach (TimeZoneInfo zone in zones)
                {
                    trimestarts.Add(zone.BaseUtcOffset);
                    names.Add(zone.DisplayName);
                    // Add throws if two zones share a display name; the catch then reports the
                    // error and no list is returned.
                    list.Add(zone.DisplayName, zone.Id);
                }

                // get the collections
                string[] standardValues = (string[])names.ToArray(typeof(string));
                TimeSpan[] keys = (TimeSpan[])trimestarts.ToArray(typeof(TimeSpan));

                // Sorts the display names by base UTC offset, so a zone at -05:00 is listed before
                // one at +01:00. The order among zones with the same offset is not fixed.
                Array.Sort(keys, standardValues);
                retval = new StandardValuesCollection(standardValues);
            }
            catch (System.Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retval;
        }

        /// <summary>
        /// Find out if we can convert from this to a type not "standard values" from another object
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retval = false;
            try
            {
                if (sourceType == typeof(string))
                    retval = true;
                else
                    retval = base.CanConvertFrom(context, sourceType);
            }
            catch (System.Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retval;
        }

        /// <summary>
        /// Get the value of the actual
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retval = null;
            try
            {
                string pvalue = value as string;
                // The incoming string is a display name and the result is the zone ID. An unknown
                // name, or any name looked up before the map is filled, throws, and the catch
                // returns null after showing the error.
                if (pvalue != null)
                    retval = list[pvalue];
                else
                    retval = base.ConvertFrom(context, culture, value);
            }
            catch (System.Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retval;
        }

        /// <summary>
        /// Check if it can be converting to a displayable type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retval = false;
            try
            {
                if (destinationType == typeof(string))
                    retval = true;
                else
                    retval = base.CanConvertTo(context, destinationType);
            }
            catch (System.Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retval;
        }

        /// <summary>
        /// Convert the value to my type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;
            try
            {
                string pvalue = value as string;
                // Here the value is a zone ID and the result is its display name.
                if ((destinationType == typeof(string)) && (pvalue != null))
                {
                    if (!list.ContainsValue(pvalue))
                    {
                        // Refills the map when the ID is not yet known, such as before the list
                        // has been shown.
                        GetStandardValues(context); // populates the list
                    }

                    // Reverse lookup by value, a linear scan over all zones.
                    foreach (KeyValuePair<string, string> kvp in list)
                    {
                        if (kvp.Value == pvalue)
                        {
                            retVal = kvp.Key;
                            break;
                        }
                    }

                    // An ID with no matching zone is shown as its own text.
                    if (string.IsNullOrEmpty(retVal))
                        retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
                else
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (System.Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Determines if the list of standard values returned from GetStandardValues is an exclusive list. 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so the grid offers only the listed zones and accepts no typed text.
            return true;
        }
    }
}
