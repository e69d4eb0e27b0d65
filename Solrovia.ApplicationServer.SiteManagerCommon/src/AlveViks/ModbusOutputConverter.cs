using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Messaging;
using Solrovia.Configuration.ConfigurationCommon;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Provides a type descriptor for <see cref="ModbusOutput"/> objects.
    /// </summary>
    public class ModbusOutputConverter : Int32Converter
    {
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Specifies whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ModbusOutput instance = null;
            if (context != null)
                instance = context.Instance as ModbusOutput;
            if (instance != null && instance.ParentId > 0)
            {
                try
                {
                    var parent = (BmsDevice)instance.Controller.GetAlveVik(instance.ParentId);
                    var deviceSettings = (DeviceModbus)parent.DeviceHardware;
                    object[] deviceArguments = new object[] { OpenAlveVikType.ModbusOutput, instance.SiteId, instance.ParentId };
                    var data = instance.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(deviceArguments));
                    var dataDeserialized = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();
                    list.Clear();
                    for (int i = 1; i <= deviceSettings.MaxOutputPoints; i++)
                    {
                        var dr = from r in dataDeserialized.AsEnumerable()
                                 where r.Field<int>("PointNumberOnDevice") == i
                                 select r;
                        if (dr.Count() > 0)
                        {
                            var compoundText = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BmsOutput_FormatMessage_InternalIdUsed"), i, dr.ElementAt(0)["LogicalId"]);
                            list.Add(compoundText, i);
                        }
                        else
                            list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }
            StandardValuesCollection result = new StandardValuesCollection(list.Values);
            return result;
        }

        /// <summary>
        /// Specifies whether a drop-down list provided by <see cref="GetStandardValues"/> includes only the listed values.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <param name="destinationType">The <see cref="Type"/> of the destination object.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var result = false;
            try
            {
                if (destinationType == typeof(int))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> of the value to display.</param>
        /// <param name="value">The <see cref="object"/> being converted.</param>
        /// <param name="destinationType">The <see cref="Type"/> of the destination object.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    result = ((int)value).ToString(CultureInfo.InvariantCulture);
                    foreach (var obj in list)
                    {
                        if (obj.Value == (int)value)
                        {
                            result = obj.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to a point number.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <param name="sourceType">The <see cref="Type"/> of the source object.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var result = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        /// <summary>
        /// Converts the specified value object to a point number.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> of the value being converted.</param>
        /// <param name="value">The <see cref="object"/> being converted.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                if (value is string)
                {
                    result = list[(string)value];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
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
