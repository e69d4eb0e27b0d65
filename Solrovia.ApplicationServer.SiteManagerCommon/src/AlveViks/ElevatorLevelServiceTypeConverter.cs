namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    /// <summary>
    /// Contains the elevator Service types levels to be converted
    /// </summary>
    public class ElevatorLevelServiceTypeConverter : EnumConverter
    {
        /// <summary>
        /// Maps each localized label to its level value. The labels are what the user sees and
        /// picks, so ConvertFrom depends on them matching exactly, including any used-by suffix.
        /// </summary>
        private Dictionary<string, ElevatorLevelServiceType> list = new Dictionary<string, ElevatorLevelServiceType>();

        /// <summary>
        /// Constructor of ElevatorLevelServiceTypeConverter class
        /// </summary>
        /// <param name="type">an ElevatorLevelServiceType variable</param>
        public ElevatorLevelServiceTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets all the possible Elevator service type levels in a combo box
        /// </summary>
        /// <param name="context">A context variable</param>
        /// <returns>a StandardValuesCollection object</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null if any step throws, so callers can receive null instead of a collection.
            StandardValuesCollection collection = null;
            // The query needs a DeviceSolrovia1065EC instance, because its SiteId, ElevatorId and
            // Controller are all read below.
            DeviceSolrovia1065EC deviceSolrovia1082Ec = null;
            if (context != null)
                deviceSolrovia1082Ec = context.Instance as DeviceSolrovia1065EC;

            try
            {
                // Emptied before the request, so a failure leaves no entries rather than the
                // previous ones.
                list.Clear();

                // Object[0] - To get which type of object
                // Object[1] - To get which site the Object belongs to
                // Object[2] - To get which network the Object belongs to which is our elevator only in this case
                object[] objectData = new object[] { OpenAlveVikType.DeviceSolrovia1065, deviceSolrovia1082Ec.SiteId, deviceSolrovia1082Ec.ElevatorId };

                // serialize query request
                byte[] dataRequest = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(objectData);

                byte[] serverResponse = deviceSolrovia1082Ec.Controller.GetAlveVikCollectionNode(dataRequest);

                // desirialize the data
                DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(serverResponse).Copy();

                // Level names already used by the devices the server returns for this elevator.
                List<string> keyValues = new List<string>();

                list.Clear();

                foreach (DataRow row in objectList.Rows)
                {
                    // A DBNull value passes this test and adds an empty string, which matches no
                    // enum name.
                    if (row["ElevatorLevel"] != null)
                    {
                        keyValues.Add(row["ElevatorLevel"].ToString());
                    }
                }

                DeviceSolrovia1065EC deviceSolrovia1082 = deviceSolrovia1082Ec;

                // An unused level is listed under its plain label. A level used by exactly one
                // device gets that device's LogicalId appended, and a level used by several
                // devices is left out.
                foreach (string name in Enum.GetNames(typeof(ElevatorLevelServiceType)))
                {
                    if (!keyValues.Contains(name))
                    {
                        list.Add(
                                ResourceManager.GetString("Elevator_Enum_LevelServiceType_" + name),
                                (ElevatorLevelServiceType)Enum.Parse(typeof(ElevatorLevelServiceType), name));
                    }
                    else
                    {
                        // name is an enum identifier and contains no quote character, so it can
                        // sit inside the quoted filter literal.
                        DataRow[] rows = objectList.Select("ElevatorLevel = '" + name + "'");
                        if (rows.Length == 1)
                            list.Add(
                                    ResourceManager.GetString("Elevator_Enum_LevelServiceType_" + name) + " " + string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Elevator_FormatMessage_LevelUsed"), rows[0]["LogicalId"].ToString()),
                                    (ElevatorLevelServiceType)Enum.Parse(typeof(ElevatorLevelServiceType), name));
                    }

                    // An existing device (ElevatorId not 0) always keeps its current level
                    // selectable. If that level was already added with the used-by suffix, the
                    // same value now appears under two labels.
                    if (deviceSolrovia1082.ElevatorLevelService.ToString().Equals(name) && (deviceSolrovia1082.ElevatorId != 0)
                        && !list.ContainsKey(ResourceManager.GetString("Elevator_Enum_LevelServiceType_" + name)))
                    {
                        list.Add(
                                ResourceManager.GetString("Elevator_Enum_LevelServiceType_" + name),
                                (ElevatorLevelServiceType)Enum.Parse(typeof(ElevatorLevelServiceType), name));
                    }
                }

                // A new device (ElevatorId 0) whose current level is taken has the property reset
                // to the first entry enumerated. If the list is empty, the value stays as it is.
                if ((deviceSolrovia1082.ElevatorId == 0) && keyValues.Contains(deviceSolrovia1082.ElevatorLevelService.ToString()))
                {
                    // this loop is needed inorder to default to the first one in the dropdown
                    // when useing exsisting ELID, in this way we assume there are available
                    // levelservice types and not used by any other elevator
                    foreach (KeyValuePair<string, ElevatorLevelServiceType> item in list)
                    {
                        deviceSolrovia1082.ElevatorLevelService = item.Value;
                        break;
                    }
                }

                // The values are enum members; their labels come back through ConvertTo.
                collection = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            return collection;
        }

        /// <summary>
        /// Returns a value which indicates whether the a ElevatorLevelServiceTypeConverter supports standard values. This function always returns true.
        /// </summary>
        /// <param name="context">An object which defines the display name of the object the value belongs to.</param>
        /// <returns>returns a value and always returns true.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a value which indicates whether the collection of available values from this converter is an exclusive list. 
        /// This implementation always returns true.
        /// </summary>
        /// <param name="context">An object which defines the display name of the object the value belongs to.</param>
        /// <returns>returns a value and always returns true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the listed levels may be chosen, which excludes levels used by several devices.
            return true;
        }

        /// <summary>
        /// Returns a whether the converter can convert an object to the given destination type.
        /// </summary>
        /// <param name="context">An object which defines the display name of the object the value belongs to.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>returns a bool if successful and false if unsuccessful.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool b = false;
            try
            {
                if (destinationType == typeof(ElevatorLevelServiceTypeConverter))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Returns the converted object.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">The CultureInfo used as the current culture.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>returns an object if successful and null if unsuccessful.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
                    ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string deviceName = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is ElevatorLevelServiceType)
                {
                    // Any value not in the cache triggers a server query, with no check on the
                    // value first, so every miss costs a round trip.
                    if (!list.ContainsValue((ElevatorLevelServiceType)value))
                    {
                        GetStandardValues(context);
                    }

                    // A level still absent after the refresh yields an empty string.
                    foreach (KeyValuePair<string, ElevatorLevelServiceType> keyValuePair in list)
                    {
                        if (keyValuePair.Value == (ElevatorLevelServiceType)value)
                        {
                            deviceName = keyValuePair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other conversions follow EnumConverter.
                    deviceName = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
                }
            }

            return deviceName;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">Provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>returns true if successfully converted and false if unsuccessfully converted</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool b = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">The CultureInfo used as the current culture.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>returns an object if successfully converted and returns null if not</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object deviceId = null;

            try
            {
                string objectId = value as string;
                if (objectId != null)
                {
                    // The label must match a key exactly, suffix included. An unknown label throws
                    // KeyNotFoundException, and the result stays null.
                    deviceId = list[objectId];
                }
                else
                {
                    deviceId = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
                }
            }

            // Null after a failed conversion.
            return deviceId;
        }
    }
}
