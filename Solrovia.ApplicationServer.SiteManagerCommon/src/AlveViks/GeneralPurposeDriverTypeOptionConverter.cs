using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class       : GeneralPurposeDriverTypeOptionConverter
    /// Version     : v1.0.0
    /// State       : Developed / Tested
    /// Description : Used to define a converter used for formatting the options of the GeneralPurposeDriverTypeOption Enum 
    /// </summary>
    public class GeneralPurposeDriverTypeOptionConverter : EnumConverter
    {
        /// <summary>
        /// Maps each localized display name to its driver type. GetStandardValues fills it, and
        /// ConvertTo and ConvertFrom read it. All eleven resource texts must differ because they
        /// serve as keys.
        /// </summary>
        private Dictionary<string, GeneralPurposeDriverTypeOption> list = new Dictionary<string, GeneralPurposeDriverTypeOption>();

        /// <summary>
        /// Constructs and initializes a new instance of the <see cref="EnumConverter"/> class. 
        /// </summary>
        /// <param name="type"></param>
        public GeneralPurposeDriverTypeOptionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returns a value indicating whether standard value is supported
        /// Indicates whether this converter can provide a list of standard, applicable values that can be picked from a list. 
        /// Returns a value indicating whether standard value is supported
        /// If True, call GetStandardValues to fill the list, and show combobox, meaning that PropertyRow will 
        /// not use default EnumConverter
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>
        /// true since this converter's GetStandardValues method supports a standard set of 
        /// values that can be picked from a list. 
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The list is always offered, whatever instance is being edited.
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// Returns a collection of standard values for the data type that this converter is designed for when provided with a format context. 
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>
        /// A collection of standard values for the data type this validator is 
        /// designed for, or a null reference (Nothing in Visual Basic) if the 
        /// data type does not support a standard set of values.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection standardValues = null;

            try
            {
                // The list is cleared before it is refilled, because Add throws on a duplicate key
                // on repeated calls.
                list.Clear();
                // Each resource key is the prefix plus the member name, for example
                // "GeneralPurposeDriverTypeOption_Enum_NoDriver". If any two texts are equal, Add
                // throws partway through, the error is displayed and null is returned, leaving the
                // list only partly filled.
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.NoDriver.ToString()), GeneralPurposeDriverTypeOption.NoDriver);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.Challenger.ToString()), GeneralPurposeDriverTypeOption.Challenger);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.DialerInterface.ToString()), GeneralPurposeDriverTypeOption.DialerInterface);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.DscSerialInterface.ToString()), GeneralPurposeDriverTypeOption.DscSerialInterface);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.Europlex.ToString()), GeneralPurposeDriverTypeOption.Europlex);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.GalaxySerialInterface.ToString()), GeneralPurposeDriverTypeOption.GalaxySerialInterface);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.HisecThorGuard.ToString()), GeneralPurposeDriverTypeOption.HisecThorGuard);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.InstrotechClockDisplay.ToString()), GeneralPurposeDriverTypeOption.InstrotechClockDisplay);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.Sia.ToString()), GeneralPurposeDriverTypeOption.Sia);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.Stu.ToString()), GeneralPurposeDriverTypeOption.Stu);
                list.Add(ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_" + GeneralPurposeDriverTypeOption.TftpLoggingPort.ToString()), GeneralPurposeDriverTypeOption.TftpLoggingPort);

                // The collection holds enum values. The grid formats each one through ConvertTo.
                standardValues = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                // Context is checked before Instance is used. The handler requires that Instance
                // implements IPropertyObject.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return standardValues;
        }

        /// <summary>
        /// GetStandardValuesExclusive
        /// - Returns a value indicating whether the collection returned from GetStandardValues is an exclusive 
        /// list of possible values, using the specified context. 
        /// - If false, then combobox is editable, meaning that we can put value other than items from list
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The list is exclusive, so the combo box cannot be edited and ConvertFrom only sees
            // names from the list.
            return true;
        }

        /// <summary>
        /// Determines if this converter class can convert if to the General Purpose Driver Type Option Enum
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides the format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns>True if the class can convert to the general purpose driver type option enum, otherwise FALSE</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;
            try
            {
                // Converting to the enum type itself is always reported as possible. Other
                // destinations follow EnumConverter.
                if (destinationType == typeof(GeneralPurposeDriverTypeOption))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information. 
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The object to convert.</param>
        /// <param name="destinationType">The type to convert the object to.</param>
        /// <returns>An object that represents the converted value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string strValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is GeneralPurposeDriverTypeOption)
                {
                    // The list is filled on demand in case a value is formatted first. This check
                    // does not refill a list that is only partly filled.
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // The list is searched by value across eleven entries. If no entry matches,
                    // the empty string is returned.
                    foreach (KeyValuePair<string, GeneralPurposeDriverTypeOption> item in list)
                    {
                        //Check for the equivalent item in the list
                        if (item.Value == (GeneralPurposeDriverTypeOption)value)
                        {
                            strValue = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other requests go to EnumConverter. If its result is not a string, the cast
                    // throws, the catch reports it and the empty string is returned.
                    strValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return strValue;
        }

        /// <summary>
        /// Determines if this converter can convert from the given object value to a General Purpose Driver Type Option
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides the format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>True if this converter can convert to a General Purpose Driver Type Option, otherwise FALSE</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                // Strings are always accepted, since the list is always offered.
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given value to the GeneralPurposeDriverTypeOption
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo</param>
        /// <param name="value">The object you want to convert.</param>
        /// <returns>An object represents the converted value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object newValue = null;

            try
            {
                string strValue = value as string;

                if (strValue != null)
                {
                    // The indexer throws KeyNotFoundException for unknown text or an unfilled
                    // list. The error is then displayed and null is returned.
                    newValue = list[strValue];
                }
                else
                {
                    // Values that are not strings are left to EnumConverter.
                    newValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return newValue;
        }
    }
}
