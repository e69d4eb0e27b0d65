using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Collections.Generic;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// provide extention for modem type option enum object in property grid
    /// </summary>
    #region ModemTypeOptionConverter
    public class ModemTypeOptionConverter : EnumConverter
    {
        /// <summary>
        /// Maps localized display text to the enum value; it is rebuilt on each GetStandardValues
        /// call and read by both conversion directions.
        /// </summary>
        private  Dictionary<string, ModemTypeOption> list = new Dictionary<string, ModemTypeOption>();
       
        /// <summary>
        /// Initializes a new instance of the ModemTypeOptionConverter class
        /// </summary>
        /// <param name="type">the property type</param>
        public ModemTypeOptionConverter(Type type) : base(type)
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
        /// returns the localized modem type options
        /// </summary>
        /// <param name="context">contextual information about the location in the hierarchy. This can be used to extract additional information about the environment from which this converter is invoked</param>
        /// <returns>the collection of standard values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection returnvalue = null;
            try
            {
                // The list is cleared first, so repeated calls do not throw on duplicate keys.
                list.Clear();
                // The order of the Add calls is the order shown in the drop-down, and every option
                // is always offered.
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.NoModem.ToString()), ModemTypeOption.NoModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.AsciiModem.ToString()), ModemTypeOption.AsciiModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.AusOptusModem.ToString()), ModemTypeOption.AusOptusModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.AusTelstraModem.ToString()), ModemTypeOption.AusTelstraModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.AusVirginModem.ToString()), ModemTypeOption.AusVirginModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.AusVodaModem.ToString()), ModemTypeOption.AusVodaModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.AutoModem.ToString()), ModemTypeOption.AutoModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.CidSiaOverSerialPort.ToString()), ModemTypeOption.CidSiaOverSerialPort);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.DataplexV23Modem.ToString()), ModemTypeOption.DataplexV23Modem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.DataplexV34Modem.ToString()), ModemTypeOption.DataplexV34Modem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.Dynalink.ToString()), ModemTypeOption.Dynalink);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.FalcomGsmModem.ToString()), ModemTypeOption.FalcomGsmModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.GenericModem.ToString()), ModemTypeOption.GenericModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.GsmData.ToString()), ModemTypeOption.GsmData);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.Modem1075.ToString()), ModemTypeOption.Modem1075);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.MultitechGprs.ToString()), ModemTypeOption.MultitechGprs);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.NetcommE7FandM7F.ToString()), ModemTypeOption.NetcommE7FandM7F);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.Quincraft.ToString()), ModemTypeOption.Quincraft);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.SmartModem.ToString()), ModemTypeOption.SmartModem);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.Tdk222V22ModemChipEia.ToString()), ModemTypeOption.Tdk222V22ModemChipEia);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.VcsIsdnVideoInterface.ToString()), ModemTypeOption.VcsIsdnVideoInterface);
                list.Add(ResourceManager.GetString("ModemTypeOption_Enum_" + ModemTypeOption.VirtualAccessIsdn.ToString()), ModemTypeOption.VirtualAccessIsdn);
                // If any resource lookup fails or two options resolve to the same text, the error
                // is shown and null is returned.
                returnvalue = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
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
                if (destinationType == typeof(ModemTypeOption))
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
        /// This method has been modified so that user can see the modem type in the grid based on the selected modem option provided.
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
                // Only an enum value converted to string is mapped to its localized text; other
                // pairs go through EnumConverter.
                if (destinationType == typeof(string) && value is ModemTypeOption)
                {
                    // The list is filled on first use, because the grid can draw a value before it
                    // ever opens the drop-down.
                    if(list.Count == 0)
                        GetStandardValues(context);
                    foreach (KeyValuePair<string, ModemTypeOption> kv in list)
                    {
                        if (kv.Value == (ModemTypeOption)value)
                        {
                            // An enum value that is not in the list shows as an empty string.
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
                // Text comes from the drop-down or from typing; it is resolved against the
                // localized keys in ConvertFrom.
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
                string s = value as string;
                if (s != null)
                {
                    // The lookup needs the exact localized text; an empty list or unknown text
                    // throws, the error is shown, and null is returned.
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
