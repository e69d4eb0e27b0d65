using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using Solrovia.Diagnostics;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// A <see cref="HeartbeatTypeConverter"/> class that inherits from <see cref="Int32Converter"/>.
    /// </summary>
    public class HeartbeatTypeConverter : Int32Converter
    {
        /// <summary>
        /// Dictionary of heartbeat types.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">The type descriptor context.</param>
        /// <returns>Always True.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this converter is designed for 
        /// when provided with a format context (<see cref="ITypeDescriptorContext"/>).
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that indicates a format context.</param>
        /// <returns>A collection of standard values for the data type this converter is designed for
        /// when provided with a format context.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
          "Microsoft.Design",
          "CA1031:DoNotCatchGeneralExceptionTypes",
          Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ControllerPortGroupConnection port = context.Instance as ControllerPortGroupConnection;
            if (port != null)
            {
                try
                {
                    list.Clear();

                    ServerConfigurationSection startupConfiguration = port.Controller.GetConfigurationSection("HeartbeatTimes", typeof(HeartbeatTimesSection));
                    if (startupConfiguration is HeartbeatTimesSection)
                    {
                        HeartbeatTimesSection heartbeatSection = startupConfiguration as HeartbeatTimesSection;                        
                        string format = ResourceManager.GetString("ControllerPortGroupConnection_Display_HeartbeatType_Format");
                        bool isFormatMissing = true;
                        if (string.IsNullOrEmpty(format) || format == "ControllerPortGroupConnection_Display_HeartbeatType_Format")
                            isFormatMissing = false;

                        foreach (HeartbeatTimeRange range in heartbeatSection.HeartbeatTimes)
                        {
                            string name;
                            if (isFormatMissing)                            
                                name = string.Format(CultureInfo.CurrentCulture, format, range.Name, range.MinimumTime, range.MaximumTime);
                            else
                                name = range.Name;
                            
                            list.Add(name, (range.Id + 1));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from 
        /// <see cref="HeartbeatTypeConverter.GetStandardValues(ITypeDescriptorContext)"/> is an exclusive list of possible values, 
        /// using the specified context, or whether other values are possible.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that indicates a format context.</param>
        /// <returns>Always True.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        
        /// <summary>
        /// Returns whether this converter can convert an object of the given type 
        /// to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that indicates a format context.</param>
        /// <param name="destinationType"> A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(int))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvertTo;
        }
        
        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information( 
        /// a locale).
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that indicates a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/></param> object. If null is passed, 
        /// the current culture is assumed.</param>
        /// <param name="value">The System.Object to convert.</param>
        /// <param name="destinationType">The type to convert the value parameter to.</param>
        /// <returns> An object that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    if (!list.ContainsValue((int)value) && context != null)
                    {
                        GetStandardValues(context);                        
                    }

                    foreach (var item in list)
                    {
                        if (item.Value == (int)value)
                        {
                            result = item.Key;                            
                            break;
                        }
                    }
                }                
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that indicates a format context.</param>
        /// <param name="sourceType"> A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (System.NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvertFrom;
        }

        /// <summary>
        /// Converts the given value object to the type of this converter, using the specified context and 
        /// culture information (a locale).
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that indicates a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/></param> object. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The System.Object to convert.</param>
        /// <returns> An object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                string id = value as string;
                if (id != null && list.ContainsKey(id))
                {                    
                    result = list[id];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (System.NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }
    }
}
