namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;
    using System.Data;

    using System.Linq;

    using Messaging;

    /// <summary>
    /// Implementation of the Modbus device
    /// </summary>
    [Serializable]
    public class DeviceModbus : DeviceHardware
    {
        /// <summary>
        /// Modbus device type
        /// </summary>
        private ModbusDeviceType deviceType = ModbusDeviceType.HC6000;

        /// <summary>
        /// Address for the modbus device
        /// </summary>
        private int address;

        /// <summary>
        /// Max input points for the modbus device
        /// </summary>
        private int maxInputPoints;

        /// <summary>
        /// Max output points for the modbus device
        /// </summary>
        private int maxOutputPoints;

        /// <summary>
        /// Max analogue points for the modbus device
        /// </summary>
        private int maxAnaloguePoints;

        /// <summary>
        /// Minimum allowed modbus address
        /// </summary>
        private const int MinAddress = 1;

        /// <summary>
        /// Maximum allowed modbus address
        /// </summary>
        private const int MaxAddress = 247;

        /// <summary>
        /// Used by the serialization attribute to indicate that this property should not be serialized
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModbus"/> class
        /// </summary>
        public DeviceModbus()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModbus"/> class
        /// </summary>
        /// <param name="address">modbus address for the device</param>
        public DeviceModbus(int address)
        {
            // The address is not checked here. ValidateData enforces 1 to 247.
            this.address = address;
        }

        /// <summary>
        /// Gets or sets the maximum input points for the modbus device
        /// </summary>
        /// <value>The maximum input points for the modbus device</value>
        [ReadOnly(false)]
        [LocDisplayName("BmsDevice_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_MaxInputPoints")]
        public override int MaxInputPoints
        {
            get
            {
                // If not explicitly set, use the default for the device type
                if(maxInputPoints == 0)
                {
                    switch (DeviceType)
                    {
                        case ModbusDeviceType.M2000:
                        case ModbusDeviceType.M6000:
                            this.maxInputPoints = 8;
                            break;
                        case ModbusDeviceType.MC521:
                            this.maxInputPoints = 2;
                            break;
                    }
                }

                return this.maxInputPoints;
            }

            set
            {
                this.maxInputPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum output points for the modbus device
        /// </summary>
        /// <value>The maximum output points for the modbus device</value>
        [ReadOnly(false)]
        [LocDisplayName("BmsDevice_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_MaxOutputPoints")]
        public override int MaxOutputPoints
        {
            get
            {
                // HCci6000 gets an output default but no input default, so its input count stays 0
                // unless set.
                if(maxOutputPoints == 0)
                {
                    switch (DeviceType)
                    {
                        case ModbusDeviceType.M2000:
                        case ModbusDeviceType.M6000:
                        case ModbusDeviceType.HCci6000:
                            this.maxOutputPoints = 8;
                            break;
                        case ModbusDeviceType.MC521:
                            this.maxOutputPoints = 5;
                            break;
                    }
                }

                return this.maxOutputPoints;
            }

            set
            {
                this.maxOutputPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum analogue points for the modbus device
        /// </summary>
        /// <value>The maximum analogue points for the modbus device</value>
        [ReadOnly(false)]
        [LocDisplayName("BmsDevice_Display_MaxAnaloguePoints")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_MaxAnaloguePoints")]
        public int MaxAnaloguePoints
        {
            get
            {
                // If not explicitly set, use the default for the device type
                if(maxAnaloguePoints == 0)
                {
                    // Only HC6000 and Plc have an analogue default (1). All other types stay at 0
                    // unless set.
                    switch (DeviceType)
                    {
                        case ModbusDeviceType.HC6000:
                        case ModbusDeviceType.Plc:
                            this.maxAnaloguePoints = 1;
                            break;
                    }
                }

                return this.maxAnaloguePoints;
            }

            set
            {
                this.maxAnaloguePoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the port id for the modbus device
        /// </summary>
        /// <value>The port id for the modbus device</value>
        [LocDisplayName("BmsDevice_Display_PortNumber")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(ModbusPortIdConverter))]
        [LocDescription("BmsDevice_Description_PortNumber")]
        [RtuConfigurationBlock("BM3")]
        public long PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the device type for the modbus device
        /// </summary>
        /// <value>The device type for the modbus device</value>
        [LocDisplayName("BmsDevice_Display_DeviceType")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [SolroviaResourceEnum("Modbus_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BmsDevice_Description_DeviceType")]
        [RtuConfigurationBlock("BM3")]
        public ModbusDeviceType DeviceType
        {
            get
            {
                return this.deviceType;
            }

            set
            {
                // Overrides are cleared only on a real type change, so setting the same type keeps
                // them. The getters read DeviceType, so the next read yields the new type's
                // defaults. RefreshProperties.All makes the grid show them at once.
                if (this.deviceType != value)
                {
					// Reset the programmable values so that defaults are used in the getters above.
					this.maxInputPoints = 0;
					this.maxOutputPoints = 0;
					this.maxAnaloguePoints = 0;
                }

                this.deviceType = value;
            }
        }

        /// <summary>
        /// Gets or sets the device address for the modbus device
        /// </summary>
        /// <value>The device address for the modbus device</value>
        [LocDisplayName("BmsDevice_Display_Address")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_Address")]
        [RtuConfigurationBlock("BM3")]
        public int Address
        {
            get
            {
                return this.address;
            }

            set
            {
                this.address = value;
            }
        }

        /// <summary>
        /// Gets or sets the site id for the modbus device
        /// </summary>
        /// <value>The site id for the modbus device</value>
        [Browsable(false)]
        public long SiteId { get; set; }

        /// <summary>
        /// Gets or sets the controller for the modbus device
        /// </summary>
        /// <value>The controller for the modbus device</value>
        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return this.controller; }

            set { this.controller = value; }
        }

        /// <summary>
        /// Gets or sets the error message for the modbus device
        /// </summary>
        /// <value>The error message for the modbus device</value>
        [Browsable(false)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the PhysicalIdOfPort for the modbus device
        /// </summary>
        /// <value>The PhysicalIdOfPort for the modbus device</value>
        [Browsable(false)]
        public bool PhysicalIdOfPort { get; set; }

        /// <summary>
        /// Gets the details of this object for purpose of writing to database
        /// </summary>
        /// <param name="propertyPath">Path from root</param>
        /// <param name="propertiesToFill">The table to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // These getters fill in type defaults as a side effect, so the saved maximums hold the
            // effective values rather than 0 wherever the type has a default.
            AddPropertyValue(propertiesToFill, propertyPath, "DeviceType", this.DeviceType);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", this.MaxInputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxOutputPoints", this.MaxOutputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxAnaloguePoints", this.MaxAnaloguePoints);
            
            AddPropertyValue(propertiesToFill, propertyPath, "PortNumber", this.PortNumber);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", this.Address);
        }

        /// <summary>
        /// Validates the modbus device data
        /// </summary>
        /// <returns>true if data is valid, false otherwise</returns>
        public bool ValidateData()
        {
            // Checks stop at the first failure. A true result leaves ErrorMessage unchanged. Point
            // maximums and PhysicalIdOfPort are not checked.
            bool isValid = true;
            if (this.PortNumber <= 0)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_NoPortNumber");
                isValid = false;
            }
            else if (this.Address < MinAddress || this.Address > MaxAddress)
            {
                // The resource text takes the limits as {0} and {1}, giving 1 and 247.
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsDevice_Error_AddressNotXToY"), MinAddress, MaxAddress);
                isValid = false;
            }

            return isValid;
        }
    }

    /// <summary>
    /// ModbusPortIdConverter class
    /// </summary>
    /// <remarks>Used to convert the port id to friendly name</remarks>
    class ModbusPortIdConverter : BaseDatabaseIdConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            long siteID = 0;
            IAlveVikController controller = null;
            if (context != null)
            {
                // Both device and input objects can drive this list. Any other instance, or site
                // id 0, skips the query and returns the previous List contents.
                if(context.Instance is DeviceModbus)
                {
                    DeviceModbus parent = context.Instance as DeviceModbus;
                    siteID = parent.SiteId;
                    controller = parent.Controller;
                }
                else if(context.Instance is ModbusInput)
                {
                    ModbusInput parent = context.Instance as ModbusInput;
                    siteID = parent.SiteId;
                    controller = parent.Controller;
                }
            }

            if (siteID != 0 && controller != null)
            {
                try
                {
                    var paramsByte = new object[] { OpenAlveVikType.Port, siteID };
                    var serializedByte = controller.GetAlveVikCollectionNodeContentDetail(paramsByte.SerializeToByteArrayUsingBinaryFormatter());
                    var portsDataTable = serializedByte.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();

                    // Rebuilt on every call. Entry 0 is the "unknown port" choice that
                    // ValidateData rejects.
                    List.Clear();
                    List.Add(ResourceManager.GetString("DefaultPortNameConstants_UnknownPort"), (long)0);

                    // Only ports whose protocol name exactly matches the ModbusOverSerial enum
                    // name are offered.
                    foreach (var row in portsDataTable.AsEnumerable().Where(f => f.Field<string>("PortProtocolName") == PortProtocol.ModbusOverSerialProtocol.ToString()))
                    {
                        string validName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);

                        // Id goes through its string form and int.Parse, so any numeric column
                        // type works: "42" becomes 42L. Values outside the int range throw
                        // OverflowException, which the catch reports.
                        List.Add(validName, (long) int.Parse(row["Id"].ToString(), CultureInfo.InvariantCulture));
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown to the user, not thrown. A failure part-way through leaves
                    // a partly rebuilt list.
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            StandardValuesCollection collection = new StandardValuesCollection(List.Values);

            return collection;
        }
    }
}
