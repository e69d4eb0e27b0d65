using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class       : DialupTypeOptionConverter
    /// Version     : v1.0.0
    /// State       : Developed / Tested
    /// Description : Used to define a converter used for formatting the options of the DialupTypeOption Enum 
    /// </summary>
    public class DialupTypeOptionConverter : EnumConverter
    {
        /// <summary>
        /// Maps each localized display name to its enum value. GetStandardValues fills it, and
        /// ConvertTo and ConvertFrom read it. Keys must be unique, so each option's resource text
        /// must be different from the others.
        /// </summary>
        private Dictionary<string, DialupTypeOption> list = new Dictionary<string, DialupTypeOption>();

        /// <summary>
        /// Constructs and initializes a new instance of the <see cref="EnumConverter"/> class. 
        /// </summary>
        /// <param name="type"></param>
        public DialupTypeOptionConverter(Type type)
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
        /// true if the instance is a dialback parameter with dialback disabled, otherwise false. 
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // False is also the result when the check throws, so on an error the grid shows no
            // drop-down list.
            bool support = false;
            try
            {
                // The as-cast gives null for any other instance type, so the list is only ever
                // offered for a DialbackParameter.
                DialbackParameter param = context.Instance as DialbackParameter;
                if (param != null)
                {
                    // Choices are offered only while dialback is off. While it is on, CanConvertTo
                    // and CanConvertFrom for strings also return false, because both delegate to
                    // this method.
                    support = !param.EnableDialback;
                }
                else
                {
                    support = false;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return support;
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
                // The list is cleared before it is refilled, because Add would throw on a
                // duplicate key when the grid asks for the values a second time.
                list.Clear();
                // Each resource key is the prefix plus the enum member name, for example
                // "DialupTypeOption_Enum_DialupType1". If two keys resolve to the same text, Add
                // throws, the error is displayed and null is returned.
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType1.ToString()), DialupTypeOption.DialupType1);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType2.ToString()), DialupTypeOption.DialupType2);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType3.ToString()), DialupTypeOption.DialupType3);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType4.ToString()), DialupTypeOption.DialupType4);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType5.ToString()), DialupTypeOption.DialupType5);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType6.ToString()), DialupTypeOption.DialupType6);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType7.ToString()), DialupTypeOption.DialupType7);
                list.Add(ResourceManager.GetString("DialupTypeOption_Enum_" + DialupTypeOption.DialupType8.ToString()), DialupTypeOption.DialupType8);

                // The collection holds enum values rather than names. The grid turns each one into
                // text through ConvertTo.
                standardValues = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                // Context is checked before Instance is used in the handler. The handler also
                // requires that Instance implements IPropertyObject.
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
            // The list is exclusive, so the combo box cannot be edited. ConvertFrom only resolves
            // names that are already in the list.
            return true;
        }

        /// <summary>
        /// Determines if this converter class can convert the Dialup Type Option Enum
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides the format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns>True if standard values are supported for the given context, otherwise FALSE</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // This answer follows GetStandardValuesSupported for every destination type, so while
            // dialback is on the converter reports no conversion at all.
            return GetStandardValuesSupported(context);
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
                if (destinationType == typeof(string) && value is DialupTypeOption)
                {
                    // The list is filled on demand in case a value is formatted before the grid
                    // has asked for the standard values.
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // The list is searched by value. If no entry matches, for example an undefined
                    // numeric value, the empty string is returned.
                    foreach (KeyValuePair<string, DialupTypeOption> item in list)
                    {
                        //Check for the equivalent item in the list
                        if (item.Value == (DialupTypeOption)value)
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
        /// Determines if this converter can convert from the given object value to a Dialup Type Option
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides the format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>True if this converter can convert to a Dialup Type Option, otherwise FALSE</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    // String input is accepted only in the same state in which the drop-down list
                    // is offered.
                    canConvert = GetStandardValuesSupported(context);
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
        /// Converts the given value to the DialupTypeOption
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
                    // The indexer throws KeyNotFoundException for a name that is not in the list,
                    // including when the list has not been filled yet. The error is then displayed
                    // and null is returned.
                    newValue = list[strValue];
                }
                else
                {
                    // Values that are not strings, such as the enum itself, are left to
                    // EnumConverter.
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
