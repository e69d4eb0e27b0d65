/*
 * Models one BMS device in a site's configuration and lets a property grid edit it. The device
 * uses either BACnet or Modbus hardware. Setting BmsType creates a matching hardware object, and
 * every read of DeviceHardware pushes the device's Controller, SiteId, Viewer and DisplayProvider
 * into that object. ValidateData checks the fields in a fixed order and then asks the controller
 * for other objects of the same site, to catch duplicate BACnet devices, clashing Modbus addresses
 * or too few third-party points. The two converters at the end decide when the update period and
 * the BMS type can be edited in the grid.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Serialization;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Attributes;
    using Solrovia.Configuration;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    /// <summary>
    /// Serializable BMS Device
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class BmsDevice : AlveVik, ICommonProperties
    {
        #region Private Fields

        /// <summary>
        /// Backing field for BmsType; the setter also replaces deviceHardware when the type
        /// changes.
        /// </summary>
        private BmsType bmsType;
        private DeviceHardware deviceHardware;
        /// <summary>
        /// Shared with other devices through SyncCommonInputProperties and saved as ticks by
        /// GetCommonPropertiesToSave, not by GetPropertiesToSave.
        /// </summary>
        private TimeSpan updatePeriod;
        private bool atMidnight;
        private bool autoCreateIOs;

        /// <summary>
        /// Limit in minutes, compared against UpdatePeriod.TotalMinutes in ValidateData: 4h14m (254
        /// minutes) passes, while 4h15m (255 minutes) fails.
        /// </summary>
        private const int MaxUpdatePeriod = 254;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// AutoCreateIOs starts as true, so a new device (Id 0) goes through the third-party point
        /// check in ValidateData unless the user clears it.
        /// </summary>
        public BmsDevice()
            : base(OpenAlveVikType.BmsDevice)
        {
            this.autoCreateIOs = true;
        }

        #endregion Public Constructors

        #region Public Properties

        [LocDisplayName("BmsDevice_Display_ControllerId")]
        [LocCategory("BmsDevice_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("BmsDevice_Description_ControllerId")]
        [Browsable(true)]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }

            set
            {
                // The base value is stored before IdentifyRtuType runs, so that call works with
                // the new controller id.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        [LocDisplayName("BmsDevice_Display_BmsType")]
        [LocCategory("BmsDevice_Category_HardwareType", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [SolroviaResourceEnum("BmsDevice_Enum_{1}_{0}")]
        [TypeConverter(typeof(BmsTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("BM0")]
        [LocDescription("BmsDevice_Description_BmsType")]
        public BmsType BmsType
        {
            get
            {
                return this.bmsType;
            }

            set
            {
                DeviceHardware newDevice = null;
                // The new type is stored first. Hardware is only replaced when the current object
                // is missing or of a different class, so setting the same type again keeps the
                // existing BACnet or Modbus settings. Any other value, such as None, leaves the
                // current hardware in place.
                this.bmsType = value;
                switch (this.bmsType)
                {
                    case BmsType.BACnet:
                        if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceBACnet)))
                        {
                            // The device instance defaults to the site number when the controller
                            // can resolve the site, and stays 0 otherwise.
                            long deviceInst = 0;
                            if (this.Controller != null)
                            {
                                var site = this.Controller.GetAlveVik(this.SiteId) as Site;
                                if (site != null)
                                {
                                    deviceInst = site.SiteNumber;
                                }
                            }

                            newDevice = new DeviceBACnet() { DeviceInstance = deviceInst };
                        }

                        break;
                    case BmsType.Modbus:
                        if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceModbus)))
                        {
                            // A new Modbus device gets the next free Modbus address in the site,
                            // one above the highest in use.
                            newDevice = new DeviceModbus(this.getNextAddress());
                        }

                        break;
                }

                if (newDevice != null)
                {
                    // The new hardware gets the same viewer and display provider before it is
                    // assigned, so it can show messages right away.
                    newDevice.Viewer = this.Viewer;
                    newDevice.DisplayProvider = this.DisplayProvider;
                    this.DeviceHardware = newDevice;
                }
            }
        }

        [LocDisplayName("BmsDevice_Display_DeviceHardware")]
        [LocCategory("BmsDevice_Category_HardwareType", 3)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("BM2")]
        [RtuConfigurationBlock("BM3")]
        [LocDescription("BmsDevice_Description_DeviceHardware")]
        public DeviceHardware DeviceHardware
        {
            get
            {
                // Context is pushed into the hardware on every read rather than when it is set, so
                // a hardware object assigned directly or deserialized picks up the current
                // Controller and SiteId the first time it is read. The type checks are exact, so a
                // subclass gets only Viewer and DisplayProvider.
                if (this.deviceHardware != null)
                {
                    if (this.deviceHardware.GetType() == typeof(DeviceBACnet))
                    {
                        var deviceBACnet = this.deviceHardware as DeviceBACnet;
                        if (deviceBACnet != null)
                        {
                            deviceBACnet.Controller = this.Controller;
                            deviceBACnet.SiteId = this.SiteId;
                        }
                    }
                    else if (this.deviceHardware.GetType() == typeof(DeviceModbus))
                    {
                        var deviceModbus = this.deviceHardware as DeviceModbus;
                        if (deviceModbus != null)
                        {
                            deviceModbus.Controller = this.Controller;
                            deviceModbus.SiteId = this.SiteId;
                        }
                    }

                    this.deviceHardware.Viewer = this.Viewer;
                    this.deviceHardware.DisplayProvider = this.DisplayProvider;
                }

                return this.deviceHardware;
            }

            set
            {
                // Stores the object as given. Controller, SiteId and display context are filled in
                // by the next read of the getter.
                this.deviceHardware = value;
            }
        }

        [LocDisplayName("BmsDevice_Display_UpdatePeriod")]
        [LocCategory("BmsDevice_Category_Tftp", 4)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(AtMidnightDependantAndHourMinConverter))]
        [CommonProperty]
        [RtuConfigurationBlock("BM0")]
        [LocDescription("BmsDevice_Description_UpdatePeriod")]
        public TimeSpan UpdatePeriod
        {
            get
            {
                return this.updatePeriod;
            }

            set
            {
                // The common-settings warning only appears on a real change.
                // SyncCommonInputProperties writes the field directly and so never shows it.
                bool displayInfo = this.updatePeriod != value;
                this.updatePeriod = value;
                if (displayInfo)
                {
                    this.displayCommonProperty();
                }
            }
        }

        [LocDisplayName("BmsDevice_Display_AtMidnight")]
        [LocCategory("BmsDevice_Category_Tftp", 4)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [CommonProperty]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("BM0")]
        [LocDescription("BmsDevice_Description_AtMidnight")]
        public bool AtMidnight
        {
            get
            {
                return this.atMidnight;
            }

            set
            {
                // Same change-only warning as UpdatePeriod. RefreshProperties.All makes the grid
                // re-query the UpdatePeriod converter, which locks that field while this is true.
                bool displayInfo = this.atMidnight != value;
                this.atMidnight = value;
                if (displayInfo)
                {
                    this.displayCommonProperty();
                }
            }
        }

        [LocDisplayName("BmsDevice_Display_AutoCreateIOs")]
        [LocCategory("BmsDevice_Category_Miscellaneous", 5)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_AutoCreateIOs")]
        public bool AutoCreateIOs
        {
            get
            {
                return this.autoCreateIOs;
            }

            set
            {
                this.autoCreateIOs = value;
            }
        }

        /// <summary>
        /// Overridden only to hide the inherited value from the property grid; get and set pass
        /// straight to the base.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            get
            {
                return base.PhysicalId;
            }

            set
            {
                base.PhysicalId = value;
            }
        }
        
        /// <summary>
        /// Also hidden from the grid, with no change to the base behaviour.
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get
            {
                return base.Areas;
            }

            set
            {
                base.Areas = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        /// <param name="addClassProperty">if set to true Adds the class property</param>
        /// <exception cref="System.ArgumentNullException">propertiesToFill is null</exception>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class-name row is written before any other row.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            }

            // The base call passes false so the class name is not added a second time.
            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, string.Empty, "BmsType", this.BmsType);
            AddPropertyValue(propertiesToFill, string.Empty, "AutoCreateIOs", this.AutoCreateIOs);

            // Hardware settings are written under the "DeviceHardware" prefix. With no hardware,
            // no such rows are written.
            if (this.DeviceHardware != null)
            {
                this.DeviceHardware.GetPropertiesToSave("DeviceHardware", propertiesToFill);
            }

            this.GetCustomPropertiesToSave(propertiesToFill);
        }

        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // A fixed name "BmsDevice" with no node type, node id or region. The parent is the
            // controller id and the id is the logical id.
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "BmsDevice";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns>True if the data is valid</returns>        
        public override bool ValidateData()
        {
            bool validationResult = true;
            // The message is cleared first so an earlier failure does not carry over. The checks
            // below stop at the first failure, so ErrorMessage holds one reason only.
            this.ErrorMessage = string.Empty;
            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                validationResult = false;
            }
            else if (this.SiteId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                validationResult = false;
            }
            else if (this.ParentId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                validationResult = false;
            }
            else if (this.BmsType == BmsType.None)
            {
                this.ErrorMessage = ResourceManager.GetString("BmsDevice_Error_NoBmsType");
                validationResult = false;
            }
            else if ((this.BmsType == BmsType.BACnet) && (!this.checkBACnet()))
            {
                validationResult = false;
            }
            else if ((this.BmsType == BmsType.Modbus) && (!this.checkModbus()))
            {
                validationResult = false;
            }
            else if ((this.Id == 0) && this.AutoCreateIOs && (!this.checkThirdPartyDevice()))
            {
                validationResult = false;
            }
            else if (this.UpdatePeriod.TotalMinutes > MaxUpdatePeriod)
            {
                this.ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidUpdatePeriod");
                validationResult = false;
            }

            return validationResult;
        }

        public void SyncCommonInputProperties()
        {
            if (this.Controller != null)
            {
                // The controller's result is cast to BmsDevice. Both fields are written directly,
                // which skips the setters and their warning. Without a controller nothing changes.
                BmsDevice common = (BmsDevice)this.Controller.SyncCommonProperties(this);
                this.updatePeriod = common.UpdatePeriod;
                this.atMidnight = common.AtMidnight;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private int getNextAddress()
        {
            // Returns 1 when there is no controller or no Modbus device in the site. For example,
            // if the site's Modbus devices use addresses 1 and 3, the result is 4.
            int address = 1;
            if (this.Controller != null)
            {
                // The query key is the object type plus the site id, sent to the controller as a
                // BinaryFormatter byte array. The reply is a serialized DataTable with one row per
                // object.
                object[] find = { OpenAlveVikType.BmsDevice, this.SiteId };
                var rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                var query = from result in objectList.AsEnumerable()
                            where result.Field<string>("BmsType") == BmsType.Modbus.ToString()
                            select result;

                if (query.Count() > 0)
                {
                    address = query.Max(f => f.Field<int>("Address")) + 1;
                }
            }

            return address;
        }

        private void displayCommonProperty()
        {
            // Nothing is shown when no display provider is attached.
            if (this.DisplayProvider != null)
            {
                this.DisplayProvider.DisplayInfo("Area_Warning_CommonSettings", "Area_Warning_Caption");
            }
        }

        private bool checkBACnet()
        {
            bool result = true;

            // If the hardware is not a DeviceBACnet, including when it is null, the check passes.
            DeviceBACnet deviceBACnet = this.DeviceHardware as DeviceBACnet;
            if (deviceBACnet != null)
            {
                // The hardware's own validation runs first, and its message is copied up
                // unchanged.
                if (!deviceBACnet.ValidateData())
                {
                    this.ErrorMessage = deviceBACnet.ErrorMessage;
                    result = false;
                }
                else
                {
                    if (this.Controller != null)
                    {
                        object[] find = { OpenAlveVikType.BmsDevice, this.SiteId };
                        var rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                        DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                        // Only one BACnet device per site is accepted. Any BACnet row with a
                        // different LogicalId is a conflict, and the error names the first row
                        // found.
                        var query = from result1 in objectList.AsEnumerable()
                                    where result1.Field<string>("BmsType") == BmsType.BACnet.ToString() && (result1.Field<int>("LogicalId") != this.LogicalId)
                                    select result1;

                        if (query.Count() > 0)
                        {
                            string objectName = CommonUtilities.FormatObjectName((int)query.ElementAt(0)["LogicalId"], (string)query.ElementAt(0)["ObjectName"]);
                            this.ErrorMessage = string.Format(
                                CultureInfo.InvariantCulture,
                                ResourceManager.GetString("BmsDevice_Error_BACnetDeviceExists"),
                                objectName);
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        private bool checkModbus()
        {
            bool result = true;

            // If the hardware is not a DeviceModbus, including when it is null, the check passes.
            DeviceModbus modbus = this.DeviceHardware as DeviceModbus;
            if (modbus != null)
            {
                if (!modbus.ValidateData())
                {
                    this.ErrorMessage = modbus.ErrorMessage;
                    result = false;
                }
                else
                {
                    if (this.Controller != null)
                    {
                        object[] find = { OpenAlveVikType.BmsDevice, this.SiteId };
                        var rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                        DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                        // A conflict needs another Modbus device on the same port and the same
                        // address. For example, port 2 address 5 clashes with another port 2
                        // address 5, but not with port 3 address 5.
                        var query = from result1 in objectList.AsEnumerable()
                                    where result1.Field<string>("BmsType") == BmsType.Modbus.ToString()
                                    && result1.Field<int>("LogicalId") != this.LogicalId
                                    && result1.Field<long>("PortNumber") == modbus.PortNumber
                                    && result1.Field<int>("Address") == modbus.Address
                                    select result1;

                        if (query.Count() > 0)
                        {
                            string objectName = CommonUtilities.FormatObjectName((int)query.ElementAt(0)["LogicalId"], (string)query.ElementAt(0)["ObjectName"]);
                            this.ErrorMessage = string.Format(
                                CultureInfo.InvariantCulture,
                                ResourceManager.GetString("BmsDevice_Error_AddressUsed"),
                                objectName);
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        private bool checkThirdPartyDevice()
        {
            bool result = true;

            // Without a controller no counts can be fetched, and the check passes.
            if (this.Controller != null)
            {
                if (this.BmsType == BmsType.BACnet)
                {
                    object[] find = { OpenAlveVikType.Input, this.SiteId };
                    var rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));
                    DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                    // Counts the site's inputs whose third-party device type is BACnet.
                    int bacnetInput = objectList.AsEnumerable().Where(
                       f => f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.BACnet.ToString()).Count();

                    find = new object[2] { OpenAlveVikType.Output, this.SiteId };
                    rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                    DataTable objectListOutput = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                    int bacnetOutput = objectListOutput.AsEnumerable().Where(
                        f => f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.BACnet.ToString()).Count();

                    // BACnet needs at least 16 third-party BACnet inputs and 16 outputs in the
                    // site. Inputs are checked first, so with both short only the input message is
                    // set.
                    if (bacnetInput < 16)
                    {
                        result = false;
                        this.ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InsufficientInputsForBACnet");
                    }
                    else if (bacnetOutput < 16)
                    {
                        result = false;
                        this.ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InsufficientOutputsForBACnet");
                    }
                }
                else if (this.BmsType == BmsType.Modbus)
                {
                    // This device's MaxInputPoints and MaxOutputPoints set how many more points it
                    // needs on top of those already in use.
                    DeviceModbus device = (DeviceModbus)this.DeviceHardware;
                    object[] find = { OpenAlveVikType.Input, this.SiteId };
                    var rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                    DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                    int modbusInput = objectList.AsEnumerable().Where(
                        f => f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.Modbus.ToString()).Count();

                    find = new object[2] { OpenAlveVikType.Output, this.SiteId };
                    rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                    DataTable objectListOutput = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                    int modbusOutput = objectListOutput.AsEnumerable().Where(
                        f => f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.Modbus.ToString()).Count();

                    // Counts BMS inputs already of type ModbusDigitalInput, that is, third-party
                    // Modbus inputs already taken by BMS points.
                    find = new object[2] { OpenAlveVikType.BmsInput, this.SiteId };
                    rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                    objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                    int bmsInputType = objectList.AsEnumerable().Where(
                        f => f.Field<string>("BmsInputType") == BmsInputType.ModbusDigitalInput.ToString()).Count();

                    find = new object[2] { OpenAlveVikType.BmsOutput, this.SiteId };
                    rawData = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(find));

                    DataTable objectListOutputType = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData).Copy();

                    int bmsOutputType = objectListOutputType.AsEnumerable().Where(
                        f => f.Field<string>("BmsOutputType") == BmsOutputType.ModbusOutput.ToString()).Count();

                    // Required = BMS points in use + this device's maximum. For example, 10 used
                    // and MaxInputPoints 32 need at least 42 third-party Modbus inputs, and the
                    // message shows 42.
                    if (modbusInput < bmsInputType + device.MaxInputPoints)
                    {
                        result = false;
                        this.ErrorMessage = string.Format(
                            CultureInfo.InvariantCulture,
                            ResourceManager.GetString("BmsDevice_Error_InsufficientInputsForModbus"),
                            bmsInputType + device.MaxInputPoints);
                    }
                    else if (modbusOutput < bmsOutputType + device.MaxOutputPoints)
                    {
                        result = false;
                        this.ErrorMessage = string.Format(
                            CultureInfo.InvariantCulture,
                            ResourceManager.GetString("BmsDevice_Error_InsufficientOutputsForModbus"),
                            bmsOutputType + device.MaxOutputPoints);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the settings that devices share, kept apart from GetPropertiesToSave.
        /// </summary>
        public void GetCommonPropertiesToSave(DataTable propertiesToFill)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Stored as ticks; 15 minutes is saved as 9,000,000,000.
            AddPropertyValue(propertiesToFill, string.Empty, "UpdatePeriod", this.UpdatePeriod.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "AtMidnight", this.AtMidnight);
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Text input for UpdatePeriod is accepted only while AtMidnight is false. It is also refused
    /// when the grid instance is not a BmsDevice.
    /// </summary>
    internal class AtMidnightDependantAndHourMinConverter : HourMinConverter
    {
        /// <summary>
        /// Any exception is reported through the instance's display provider, and conversion is
        /// then refused.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The method will catch all the exception")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool isValid = false;

            try
            {
                BmsDevice bmsDev = context.Instance as BmsDevice;
                if (bmsDev != null)
                {
                    isValid = !bmsDev.AtMidnight;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return isValid;
        }
    }

    /// <summary>
    /// Lets the BMS type be picked only while the device's Id is zero or less. After that the list
    /// is disabled, so the hardware is not swapped by changing the type.
    /// </summary>
    internal class BmsTypeConverter : SolroviaResourceEnumConverter
    {
        public BmsTypeConverter(Type type)
            : base(type)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The method will catch all the exception")]
        public override bool IsEnabled(ITypeDescriptorContext context)
        {
            bool isValid = false;

            try
            {
                BmsDevice bmsDev = context.Instance as BmsDevice;
                if (bmsDev != null)
                {
                    // Also false when the grid instance is not a BmsDevice. Exceptions go to the
                    // instance's display provider, and the list stays disabled.
                    isValid = bmsDev.Id <= 0;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return isValid;
        }
    }
}
