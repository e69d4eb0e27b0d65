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
    /// Converts standard ServiceTypeOption list
    /// </summary>
    public class ServiceTypeOptionConverter : EnumConverter
    {
        /// <summary>
        /// Standart converter
        /// </summary>
        /// <param name="type">Type to convert</param>
        public ServiceTypeOptionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Maps the localized label to ServiceTypeOption. Only one entry is ever added.
        /// </summary>
        private Dictionary<string, ServiceTypeOption> list = new Dictionary<string, ServiceTypeOption>();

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
                // Cleared before refilling because Add rejects a duplicate key.
                list.Clear();

                // TcpSocket is the only choice offered, and the key is
                // "ServiceTypeOption_Enum_TcpSocket". Because the list is exclusive, no other
                // service type can be picked in the grid.
                list.Add(ResourceManager.GetString("ServiceTypeOption_Enum_" + ServiceTypeOption.TcpSocket), ServiceTypeOption.TcpSocket);

                retVal = new StandardValuesCollection(list.Values);

            }
            catch (Exception ex)
            {
                // With no context an exception is swallowed, and the result is null rather than an
                // empty list.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from ServiceTypeOption is an exclusive list.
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
                if (destinationType == typeof(ServiceTypeOption))
                {
                    retVal = true;
                }
                else
                {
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
        /// <returns>ServiceTypeOption, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string convertedValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is ServiceTypeOption)
                {
                    // Lazy fill lets the value be displayed without opening the drop-down first.
                    if (list.Count == 0) GetStandardValues(context);
                    // Any value other than TcpSocket finds no entry and is displayed as the empty
                    // string.
                    foreach (KeyValuePair<string, ServiceTypeOption> kv in list)
                    {
                        if (kv.Value == (ServiceTypeOption)value)
                        {
                            convertedValue = kv.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Casting the base result to string fails for non-string targets. The catch
                    // reports the error and returns the empty string.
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
        /// <returns>ServiceTypeOption, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string str = value as string;
                if (str != null)
                {
                    // Only the localized TcpSocket label converts. Any other text throws, is
                    // reported, and yields null.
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
