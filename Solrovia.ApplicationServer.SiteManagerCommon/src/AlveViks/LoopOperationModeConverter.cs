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
    /// Converts standard LoopOperationMode list
    /// </summary>
    public class LoopOperationModeConverter : EnumConverter
    {
        /// <summary>
        /// Standart converter
        /// </summary>
        /// <param name="type">Type to convert</param>
        public LoopOperationModeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Maps each localized mode label to its LoopOperationMode. It is filled by
        /// GetStandardValues and is needed by both ConvertTo and ConvertFrom.
        /// </summary>
        private Dictionary<string, LoopOperationMode> list = new Dictionary<string, LoopOperationMode>();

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
                // Cleared first so that repeated calls do not throw on duplicate keys.
                list.Clear();

                // The resource key is "LoopOperationMode_Enum_" plus the enum name, for example
                // "LoopOperationMode_Enum_EnableMaster". Each of the three names must have a
                // distinct localized string.
                list.Add(ResourceManager.GetString("LoopOperationMode_Enum_" + LoopOperationMode.None), LoopOperationMode.None);
                list.Add(ResourceManager.GetString("LoopOperationMode_Enum_" + LoopOperationMode.EnableMaster), LoopOperationMode.EnableMaster);
                list.Add(ResourceManager.GetString("LoopOperationMode_Enum_" + LoopOperationMode.EnableSlave), LoopOperationMode.EnableSlave);

                // The drop-down shows None, EnableMaster and EnableSlave in that order.
                retVal = new StandardValuesCollection(list.Values);

            }
            catch (Exception ex)
            {
                // Errors are reported to the edited object's display provider. With a null context
                // they are swallowed and null is returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from LoopOperationMode is an exclusive list.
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
                if (destinationType == typeof(LoopOperationMode))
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
        /// <returns>LoopOperationMode, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string convertedValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is LoopOperationMode)
                {
                    // The lookup is filled lazily so a mode can be displayed before the list has
                    // been opened.
                    if (list.Count == 0) GetStandardValues(context);
                    // An unmatched value, such as an undefined numeric mode, yields the empty
                    // string.
                    foreach (KeyValuePair<string, LoopOperationMode> kv in list)
                    {
                        if (kv.Value == (LoopOperationMode)value)
                        {
                            convertedValue = kv.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // The base result is cast to string, so other destination types throw and fall
                    // into the catch.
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
        /// <returns>LoopOperationMode, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string str = value as string;
                if (str != null)
                {
                    if (list.Count == 0) GetStandardValues(context);
                    // Unknown or stale text throws KeyNotFoundException. This is reported, and
                    // null is returned instead of a mode.
                    retVal = list[str];
                }
                else
                {
                    // Non-string input, such as an integer, is handled by EnumConverter.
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
