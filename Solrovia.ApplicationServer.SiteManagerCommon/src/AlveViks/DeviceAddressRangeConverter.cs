using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Converts standard DeviceAddressRange list
    /// </summary>
    public class DeviceAddressRangeConverter : EnumConverter
    {
        /// <summary>
        /// Standart converter
        /// </summary>
        /// <param name="type">Type to convert</param>
        public DeviceAddressRangeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Maps each localized display string to its enum value, so the text shown in the grid can
        /// be turned back into the value. It stays empty until GetStandardValues runs, and it is
        /// rebuilt on every call.
        /// </summary>
        private Dictionary<string, DeviceAddressRange> list = new Dictionary<string, DeviceAddressRange>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <returns>True</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values valid for the given context
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <returns>List items</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection retVal = null;

            try
            {
                // The dictionary is cleared before refilling because Add throws on a duplicate
                // key. Without the clear, a second call would fail on the first entry.
                list.Clear();

                // Keys come from resource entries named "DeviceAddressRange_Enum_" plus the enum
                // name, for example "DeviceAddressRange_Enum_From1To32". If two entries resolve to
                // the same text, Add throws. The catch then reports the error and the method
                // returns null.
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From1To32), DeviceAddressRange.From1To32);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From33To64), DeviceAddressRange.From33To64);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From65To92), DeviceAddressRange.From65To92);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From93To128), DeviceAddressRange.From93To128);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From129To160), DeviceAddressRange.From129To160);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From161To192), DeviceAddressRange.From161To192);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From193To224), DeviceAddressRange.From193To224);
                list.Add(ResourceManager.GetString("DeviceAddressRange_Enum_" + DeviceAddressRange.From225To256), DeviceAddressRange.From225To256);

                // The collection is built from the dictionary values. Display order therefore
                // follows the order of the Add calls rather than the numeric order of the enum.
                retVal = new StandardValuesCollection(list.Values);

            }
            catch (Exception ex)
            {
                // Errors are reported through the edited object's display provider. With no
                // context there is nowhere to report them, so they are dropped silently.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from DeviceAddressRange is an exclusive list.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <returns>True</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <param name="destinationType">Input destination type</param>
        /// <returns>True if it can convert</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;

            try
            {
                if (destinationType == typeof(DeviceAddressRange))
                {
                    retVal = true;
                }
                else
                {
                    // Destination types other than this enum are answered by EnumConverter, which
                    // also covers string and InstanceDescriptor.
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given value object to the specified type.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <param name="culture">Input culture</param>
        /// <param name="value">Input value</param>
        /// <param name="destinationType">Input destination type</param>
        /// <returns>DeviceAddressRange, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string convertedValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is DeviceAddressRange)
                {
                    // Fills the lookup on demand when the grid asks for text before it has opened
                    // the drop-down.
                    if (list.Count == 0) GetStandardValues(context);
                    // A linear search by value over eight entries. If no entry matches, the result
                    // stays the empty string.
                    foreach (KeyValuePair<string, DeviceAddressRange> kv in list)
                    {
                        if (kv.Value == (DeviceAddressRange)value)
                        {
                            convertedValue = kv.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // For non-string targets the cast to string throws, because the base result is
                    // not a string. The catch then reports the error and returns the empty string.
                    convertedValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // The method returns a string even for destination types that are not string.
            return convertedValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <param name="sourceType">Input source type</param>
        /// <returns>True if it can convert</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <param name="culture">Input culture</param>
        /// <param name="value">Input value</param>
        /// <returns>DeviceAddressRange, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string str = value as string;
                if (str != null)
                {
                    // Only text that exactly matches a current localized key converts. Any other
                    // text throws KeyNotFoundException, which is reported and turned into a null
                    // result. If the lookup has not been filled yet, every string fails.
                    retVal = list[str];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }
    }
}
