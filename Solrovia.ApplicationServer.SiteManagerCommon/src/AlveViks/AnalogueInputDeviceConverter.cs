using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// converter for AnalogueInput Device of a device action
    /// </summary>
    public class AnalogueInputDeviceConverter : System.ComponentModel.Int32Converter
    {
        /// <summary>
        /// collect device standard values
        /// </summary>
        private readonly Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Gets a value indicating whether this converter supports standard values
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <returns>return bool value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool retVal = true;

            try
            {
                AnalogueInput analogueInput = context.Instance as AnalogueInput;

                if (analogueInput != null && !(analogueInput.ParentId > NumericConstants.Zero))
                {
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets a collection of standard values that exist in a database
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <returns>return TypeConverter.StandardValuesCollection </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                this.list.Clear();
                if (context != null && context.Instance is AnalogueInput)
                {
                    AnalogueInput analogueInput = context.Instance as AnalogueInput;

                    if (analogueInput != null && analogueInput.ParentId > NumericConstants.Zero)
                    {
                        object[] parameters = { OpenAlveVikType.AnalogueInput, analogueInput.SiteId, analogueInput.ParentId };
                        var allAnalogueInput = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                                                   analogueInput.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
                                                   SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(parameters))).Copy();
                        var device = analogueInput.Controller.GetAlveVik(analogueInput.ParentId);
                        parameters = new object[] { OpenAlveVikType.AccessUnitDigitalOutput, analogueInput.SiteId, analogueInput.ParentId };
                        var allDOFromParentId = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                                                     analogueInput.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
                                                     SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(parameters))).Copy();
                        if (device is Device)
                        {
                            this.getDeviceInfo(device as Device, allAnalogueInput, allDOFromParentId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Gets a value indicating whether the collection of standard values returned from GetStandardValues is a fixed, or exclusive, list of possible values
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <returns>return bool value indicating whether the collection of standard values returned from GetStandardValues is a fixed, or exclusive, list of possible values</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Determines if this converter can convert an object to the given destination type using the context
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <param name="destinationType">the destination type to cast the data to</param>
        /// <returns>return bool value indicating whether this converter can convert an object to the given destination type using the context</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            bool returnValue = false;

            try
            {
                if (destinationType == typeof(int))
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
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <param name="culture">specified culture</param>
        /// <param name="value">value which will be converted</param>
        /// <param name="destinationType">the destination type to cast the data to</param>
        /// <returns>return the converted object</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            var returnString = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    if ((int)value > NumericConstants.Zero && !this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> pair in this.list)
                    {
                        if (pair.Value == (int)value)
                        {
                            returnString = pair.Key;
                            break;
                        }
                    }

                    var instance = context.Instance as AlveVik;
                    if (string.IsNullOrEmpty(returnString) && instance != null && instance.ParentId > NumericConstants.Zero)
                    {
                        foreach (KeyValuePair<string, int> pair in this.list)
                        {
                            if (pair.Key.IndexOf('-') < NumericConstants.Zero)
                            {
                                returnString = pair.Key;
                                var analogueInput = context.Instance as AnalogueInput;
                                analogueInput.PhysicalId = pair.Value;
                                break;
                            }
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
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnString;
        }

        /// <summary>
        /// Determines if the converter can convert an object from the source type to the type of integer using the context
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <param name="sourceType">the specified source type to convert from</param>
        /// <returns>return true or false</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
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
                ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given value  to the type of integer using the context
        /// </summary>
        /// <param name="context">specified current automation object</param>
        /// <param name="culture">specified culture</param>
        /// <param name="value">value which will be converted</param>
        /// <returns>object refrenced to integer value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string strVal = value as string;

                if (strVal != null)
                {
                    retVal = this.list[strVal];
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
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// collect device standard values
        /// </summary>
        /// <param name="device"> used to get access unit's info</param>
        /// <param name="table"> used to check which physical ids are already used by analogue inputs</param>
        /// <param name="inputTable">get digital output infomation from contact of output</param>
        private void getDeviceInfo(Device device, DataTable table, DataTable inputTable)
        {
            for (int i = NumericConstants.One; i <= device.DeviceHardware.MaxInputPoints; i++)
            {
                DataRow[] rows = table.Select("PhysicalId = " + i.ToString());

                if (rows.Length > 0)
                {
                    string message = string.Format(CultureInfo.CurrentCulture, Solrovia.ResourceManagement.ResourceManager.GetString("AnalogueInput_FormatMessage_PhysicalIdUsed"), i, rows[0]["LogicalId"]);

                    if (device.HardwareType == HardwareType.Solrovia1064IO)
                    {
                        if (this.list.Count >= 4)
                            {
                                    break;
                            }
                        else if (i == 5 || i == 6)
                        {
                            continue;
                        }
                    }

                    if (!this.list.ContainsKey(message))
                    {
                        this.list.Add(message, i);
                    }
                }
                else
                {
                    if (device.HardwareType == HardwareType.Solrovia1064IO)
                    {
                        if (this.list.Count >= 4)
                        {
                            break;
                        }
                        else if (i == 5 || i == 6)
                        {
                            continue;
                        }
                    }

                    var rowsValid = inputTable.Select("PhysicalId = " + i.ToString());
                    if (rowsValid.Length == NumericConstants.Zero)
                    {
                        if (!this.list.ContainsKey(i.ToString(CultureInfo.InvariantCulture)))
                        {
                            this.list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                        }
                    }
                    else if (rowsValid.Length >= NumericConstants.One)
                    {
                        switch (device.HardwareType)
                        {
                            case HardwareType.Solrovia1065:
                            case HardwareType.Solrovia1068:
                            case HardwareType.Solrovia1076IO:
                                this.list.Clear();
                                return;
                            case HardwareType.Solrovia1064IO:
                                if (i <= 4)
                                {
                                    this.list.Clear();
                                }

                                return;
                        }
                    }
                }
            }
        }
    }
}
