namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Data;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    /// <summary>
    /// Creates a converter that decides how to return the physical id for the selected pulse counter when counter
    /// selected is a physical counter
    /// </summary>
    public class PulseCounterDeviceDependentConverter : Int32Converter
    {
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Gets a value indicating whether the control provides scope of selection for the
        /// property for which this converter is being used
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <returns>return false if not supported</returns>
        /// TRACKER #7578: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool supported = false;

            try
            {
                Counter counter = context.Instance as Counter;
                if (counter != null)
                {
                    supported = counter.Category == CounterCategory.NormalPulseCounter && counter.DeviceId > 0;
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return supported;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator
        /// is designed for.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <returns>The StandardValuesCollection type have been overriden to do a custom sort</returns>
        /// TRACKER #7578: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                this.list.Clear();

                if (context != null)
                {
                    Counter counter = context.Instance as Counter;

                    if ((counter != null) && (counter.DeviceId > 0))
                    {
                        object[] args = new object[] { counter.SiteId, counter.DeviceId };
                        byte[] result = counter.Controller.GetPulseCountersConnectedToDevice(args.SerializeToByteArrayUsingBinaryFormatter());
                        DataTable table = result.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();
                        HardwareType type = counter.HardwareType;

                        // specify the maximum number of pulse/status inputs
                        int maxPulseInput = 0;
                        if (type == HardwareType.Solrovia1064IO || type == HardwareType.Solrovia1064Cri)
                        {
                            maxPulseInput = 4;
                        }
                        else if (type == HardwareType.ThirdPartyDevice)
                        {
                            AlveVik alveVik = counter.Controller.GetAlveVik(counter.DeviceId);

                            if (alveVik is Device)
                            {
                                Device device = alveVik as Device;
                                if (device.DeviceHardware is DeviceThirdParty)
                                {
                                    DeviceThirdParty hardware = device.DeviceHardware as DeviceThirdParty;
                                    if (hardware.MaxInputPoints > 0)
                                    {
                                        maxPulseInput = (hardware.MaxInputPoints > 32) ? 32 : hardware.MaxInputPoints;
                                    }
                                }
                            }
                        }

                        // traverse through the data table append the already used logical ids along with the physical id
                        for (int id = 1; id <= maxPulseInput; id++)
                        {
                            DataRow[] rows = table.Select("PhysicalId = " + id.ToString());
                            if (rows.Length != 0)
                            {
                                string formatString = string.Format(
                                        CultureInfo.CurrentCulture,
                                        ResourceManager.GetString("Counter_FormatMessage_PhysicalIdUsed"),
                                        id,
                                        rows[0]["LogicalId"]);

                                this.list.Add(formatString, id);
                            }
                            else
                            {
                                this.list.Add(id.ToString(CultureInfo.InvariantCulture), id);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
            }

            return new StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Gets a value indicating whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)
        /// is an exclusive list of possible values
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides
        /// a formatting context</param>
        /// <returns>Returns dropdown exclusive list</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">Formatting context</param>
        /// <param name="destinationType">The destination type</param>
        /// <returns>Returns true if convertable else false</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                if (destinationType == typeof(int))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture
        /// information.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture being used</param>
        /// <param name="value">Value type</param>
        /// <param name="destinationType">The destination type</param>
        /// <returns>Returns coverted object</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // Check if the value is available in our dictionary list
                    if ((int)value > 0 && !this.list.ContainsValue((int)value))
                    {
                        // Retrieve the list values and populate the dictionary
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> item in this.list)
                    {
                        if (item.Value == (int)value)
                        {
                            returnValue = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">Formatting context</param>
        /// <param name="sourceType">Source type.</param>
        /// <returns>Returns true if convertable else false</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception e)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
            }

            return canConvert;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture
        /// information.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture being used</param>
        /// <param name="value">Value type</param>
        /// <returns>Returns converted object</returns>
        /// TRACKER #7570: introduced CA1031 message supression.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See method documentation.")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string pulse = value as string;
                if (pulse != null)
                {
                    returnValue = this.list[pulse];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(e);
                }
            }

            return returnValue;
        }
    }
}
