using System;
using System.Text;
using System.ComponentModel;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ResourceManagement;
using System.Collections.Generic;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// provide extention for modem string type enum object in property grid
    /// </summary>
    #region ModemStringTypeConverter
    public class ModemStringTypeConverter : EnumConverter
    {
        /// <summary>
        /// Maps localized display text to the enum value; it is rebuilt on each GetStandardValues
        /// call and read by both conversion directions.
        /// </summary>
        private  Dictionary<string, ModemStringType> list = new Dictionary<string, ModemStringType>();
       
        /// <summary>
        /// Initializes a new instance of the ModemStringTypeConverter class
        /// </summary>
        /// <param name="type">the property type</param>
        public ModemStringTypeConverter(Type type) : base(type)
        {
          
        }
        /// <summary>
        /// returns whether this object supports a standard set of values that can be picked from a list
        /// </summary>
        /// <param name="context">contextual information about the location in the hierarchy. This can be used to extract additional information about the environment from which this converter is invoked</param>
        /// <returns>true</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// returns the localized modem string types available for the modem's port protocol
        /// </summary>
        /// <param name="context">contextual information about the location in the hierarchy. This can be used to extract additional information about the environment from which this converter is invoked</param>
        /// <returns>the collection of standard values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection returnvalue = null;
            if (context != null)
            {
                try
                {
                    // The list is cleared first, so a second call with another port protocol does
                    // not keep stale entries or add duplicate keys.
                    list.Clear();
                    // If the instance is not a Modem, the property access throws and the catch
                    // reports the error, so null is returned.
                    Modem parentObject = context.Instance as Modem;
                    // Over the RTU dial-up protocol, None is left out of the choices.
                    if (parentObject.PortProtocol == PortProtocol.RtuDialupProtocol)
                    {
                        // The dictionary keys are the localized texts; two modes that resolve to
                        // the same text would throw on Add.
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.One.ToString()), ModemStringType.One);
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.Two.ToString()), ModemStringType.Two);
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.Default.ToString()), ModemStringType.Default);
                    }
                    else
                    {
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.None.ToString()), ModemStringType.None);
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.One.ToString()), ModemStringType.One);
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.Two.ToString()), ModemStringType.Two);
                        list.Add(ResourceManager.GetString("ModemStringType_Enum_" + ModemStringType.Default.ToString()), ModemStringType.Default);
                    }
                    // The collection holds enum values, and the grid shows each one through
                    // ConvertTo.
                    returnvalue = new StandardValuesCollection(list.Values);
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }

            }
            return returnvalue;
        }

        /// <summary>
        /// returns whether the collection of standard values returned from GetStandardValues is an exclusive list
        /// </summary>
        /// <param name="context">contextual information about the location in the hierarchy. This can be used to extract additional information about the environment from which this converter is invoked</param>
        /// <returns>true if the collection returned from TypeConverter.GetStandardValues(ITypeDescriptorContext) is an exclusive list of possible values;
        /// false if other values are possible.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// this method has been called to check whether the conversion is happen properly or not
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <param name="destinationType">The target type this converter is asked to convert to</param>
        /// <returns>The result of the check, which is true if the conversion can be made; otherwise, false</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;
            try
            {
                // The grid asks for the enum type too; all other checks are left to EnumConverter.
                if (destinationType == typeof(ModemStringType))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// this method has been call automatic and has been used to covert the value one type to another type.
        /// conversion logic has been modified so that ui can show the correct value from the available list.
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values.</param>
        /// <param name="culture">A CultureInfo that specifies the culture to use for purposes of conversion.</param>
        /// <param name="value">The Object to convert. </param>
        /// <param name="destinationType">The Type to convert the value parameter to. </param>
        /// <returns>converted string value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                // The display text is taken from the last list built, so it follows the port
                // protocol seen at the last GetStandardValues call.
                if (destinationType == typeof(string) && value is ModemStringType)
                {
                    // The list is filled on first use, because the grid can draw a value before it
                    // ever opens the drop-down.
                    if(list.Count == 0)
                        GetStandardValues(context);
                    foreach (KeyValuePair<string, ModemStringType> kv in list)
                    {
                        if (kv.Value == (ModemStringType)value)
                        {
                            // A value missing from the current list, such as None over RTU
                            // dial-up, is shown as an empty string.
                            returnValue = kv.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // The base result is cast to string, so a request for any other destination
                    // type throws and is reported through the catch.
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// indicates whether this converter can convert from the source type to the enumeration type
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <param name="sourceType">The source type this converter is asked to convert to</param>
        /// <returns>Returns true if the source type can be represented as string type</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// this method converts string to object.
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <param name="culture">A CultureInfo that specifies the culture to use for purposes of conversion</param>
        /// <param name="value">The Object to convert</param>
        /// <returns>converted object type</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                // Typed text must match a localized key exactly; unknown text throws
                // KeyNotFoundException, the error is shown, and null is returned.
                string s = value as string;
                if (s != null)
                {
                    returnValue = list[s];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }
    }
    #endregion
}
