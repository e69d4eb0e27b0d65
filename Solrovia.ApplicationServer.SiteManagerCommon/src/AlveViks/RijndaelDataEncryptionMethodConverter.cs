using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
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
    /// Converts standard RijndaelDataEncryptionMethod list
    /// </summary>
    public class RijndaelDataEncryptionMethodConverter : EnumConverter
    {
        /// <summary>
        /// Standart converter
        /// </summary>
        /// <param name="type">Type to convert</param>
        public RijndaelDataEncryptionMethodConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Maps localized method labels to RijndaelDataEncryptionMethod. It is filled only by
        /// GetStandardValues.
        /// </summary>
        private Dictionary<string, RijndaelDataEncryptionMethod> list = new Dictionary<string, RijndaelDataEncryptionMethod>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <returns>True if Rijndael MAC is enabled</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool retVal = false;

            try
            {
                // The MAC rule applies only when the edited object is a
                // BaseStationParameterForUdpTcp. For any other instance, or a null context, the
                // list is not offered.
                if (context != null && context.Instance != null && context.Instance is BaseStationParameterForUdpTcp)
                {
                    // This getter also changes data. When MAC is off, the encryption is forced to
                    // None each time the grid queries it, so a disabled MAC never keeps a stale
                    // encryption method.
                    if ((context.Instance as BaseStationParameterForUdpTcp).EnableRijndaelMac) retVal = true;
                    else (context.Instance as BaseStationParameterForUdpTcp).RijndaelDataEncryption = RijndaelDataEncryptionMethod.None;
                }                
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // The result is false whenever MAC is disabled or the instance type does not match.
            return retVal;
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
                list.Clear();

                // The resource key is "RijndaelDataEncryptionMethod_Enum_" plus the enum name, for
                // example "RijndaelDataEncryptionMethod_Enum_Method1".
                list.Add(ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_" + RijndaelDataEncryptionMethod.None), RijndaelDataEncryptionMethod.None);
                list.Add(ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_" + RijndaelDataEncryptionMethod.Method1), RijndaelDataEncryptionMethod.Method1);
                list.Add(ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_" + RijndaelDataEncryptionMethod.Method2), RijndaelDataEncryptionMethod.Method2);
                list.Add(ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_" + RijndaelDataEncryptionMethod.Method3), RijndaelDataEncryptionMethod.Method3);

                // All four methods are listed regardless of the MAC state. Gating is done by
                // GetStandardValuesSupported.
                retVal = new StandardValuesCollection(list.Values);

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

        /// <summary>
        /// Returns whether the collection of standard values returned from RijndaelDataEncryptionMethod is an exclusive list.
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
                if (destinationType == typeof(RijndaelDataEncryptionMethod))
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
        /// <returns>RijndaelDataEncryptionMethod, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string convertedValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is RijndaelDataEncryptionMethod)
                {
                    // Lazy fill, so the value can be shown as text even when the list has never
                    // been offered because MAC is off.
                    if (list.Count == 0) GetStandardValues(context);
                    foreach (KeyValuePair<string, RijndaelDataEncryptionMethod> kv in list)
                    {
                        // An unmatched value shows as the empty string.
                        if (kv.Value == (RijndaelDataEncryptionMethod)value)
                        {
                            convertedValue = kv.Key;
                            break;
                        }
                    }
                }
                else
                {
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
            // Text input is accepted only while MAC is enabled. The call also resets encryption to
            // None when MAC is disabled. Unlike the other methods, this one has no try/catch.
            if (sourceType == typeof(string)) return GetStandardValuesSupported(context);
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">Overrided</param>
        /// <param name="culture">Input culture</param>
        /// <param name="value">Input value</param>
        /// <returns>RijndaelDataEncryptionMethod, otherwise exception rised</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string str = value as string;
                if (str != null)
                {
                    // Text must match a current localized key. Otherwise the lookup throws, the
                    // error is reported, and null is returned.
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
