/*
 * Models one BMS input, an AlveVik object attached to a parent BMS device, with its type-specific
 * settings held in a BmsInputSettings subclass. Setting InputType swaps in a BACnetInput or
 * ModbusInput when the settings class must change. The Settings getter pushes Controller,
 * DisplayProvider, SiteId and ParentId into those settings on every read. InternalId is allocated
 * lazily from the site's existing inputs through the Controller. ValidateData runs ordered checks
 * that query the Controller to keep internal ids and point numbers within device limits and
 * unused. GetPropertiesToSave flattens the base, this object and its settings into one property
 * table.
 */
using System;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging;
using Solrovia.Serialization;
using ResourceManager = Solrovia.ResourceManagement.ResourceManager;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Represents a BMS input.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(Common.PropertySorter))]
    public class BmsInput : AlveVik
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BmsInput"/> class.
        /// </summary>
        public BmsInput()
            : base(OpenAlveVikType.BmsInput)
        {
        }

        private BmsInputType inputType;
        /// <summary>
        /// Gets or sets the input type.
        /// </summary>
        [LocDisplayName("BmsInput_Display_InputType")]
        [LocCategory("BmsInput_Category_Connection", 2)]
        [PropertyOrder(1)]
        [ApplicationServer.Common.MainProperty(true)]
        [Common.SolroviaResourceEnum("BmsInput_Enum_{1}_{0}")]
        [TypeConverter(typeof(Common.SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BmsInput_Description_InputType")]
        [RtuConfigurationBlock("BM2")]
        [RtuConfigurationBlock("BM3")]
        public BmsInputType InputType
        {
            get { return inputType; }
            // The new value is stored before the switch, so the type checks below see it. Settings
            // are replaced only when their class must change. Switching between Modbus digital and
            // analogue keeps the same ModbusInput, and re-selecting BACnet keeps the current
            // BACnetInput. None, or any type not listed, leaves the existing settings in place.
            set {
                BmsInputSettings newSettings = null;
                inputType = value;

                switch (inputType)
                {
                    case BmsInputType.BACnetInput:
                        if (Settings == null || Settings.GetType() != typeof (BACnetInput)) newSettings = new BACnetInput();
                        break;
                    case BmsInputType.ModbusDigitalInput:
                    case BmsInputType.ModbusAnalogueInput:
                        if (Settings == null || Settings.GetType() != typeof (ModbusInput)) newSettings = new ModbusInput();
                        break;    
                }

                // A fresh settings object starts with this input's controller, display provider,
                // site and parent, so it can reach the controller before the Settings getter is
                // first read.
                if(newSettings != null)
                {
                    newSettings.Controller = Controller;
                    newSettings.DisplayProvider = DisplayProvider;
                    newSettings.SiteId = SiteId;
                    newSettings.ParentId = ParentId;                    
                    Settings = newSettings;
                }
            }
        }

        /// <summary>
        /// Gets or sets the id of the parent BMS device.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocDisplayName("BmsInput_Display_BmsDeviceId")]
        [LocCategory("BmsInput_Category_Connection", 2)]
        [PropertyOrder(2)]
        [ApplicationServer.Common.MainProperty(true)]
        [TypeConverter(typeof(BmsDeviceIdConverter))]
        [LocDescription("BmsInput_Description_BmsDeviceId")]
        [RtuConfigurationBlock("BM2")]
        [RtuConfigurationBlock("BM3")]
        public override long ParentId
        {
            get { return base.ParentId; }
            // After the base stores the new parent, IdentifyRtuType is run again so it works from
            // the new device id.
            set {
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets the type of device.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("BmsOutput_Display_DeviceType")]
        [LocCategory("BmsOutput_Category_Connection", 2)]
        [PropertyOrder(3)]
        [ApplicationServer.Common.MainProperty(true)]
        [TypeConverter(typeof(BmsDeviceTypeConverter))]
        [LocDescription("BmsOutput_Description_DeviceType")]
        public string DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the controller Id.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("BmsInput_Display_ControllerId")]
        [LocCategory("BmsInput_Category_Connection", 2)]
        [PropertyOrder(3)]
        [ApplicationServer.Common.MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("BmsInput_Description_ControllerId")]
        public Int64 ControllerId { get; set; }       

        /// <summary>
        /// Zero means not yet allocated; the getter treats it as a request to allocate an id.
        /// </summary>
        private int internalId;
        /// <summary>
        /// Gets or sets the internal id.
        /// </summary>
        /// <value>The internal id.</value>
        [LocDisplayName("BmsInput_Display_InternalId")]
        [LocCategory("BmsInput_Category_Connection", 2)]
        [PropertyOrder(4)]
        [ApplicationServer.Common.MainProperty(false)]
        [TypeConverter(typeof(BmsInputInternalIdConverter))]
        [LocDescription("BmsInput_Description_InternalId")]
        [RtuConfigurationBlock("BM2")]
        [RtuConfigurationBlock("BM3")]
        public int InternalId
        {
            get 
            {      
                // Reading the property can call the Controller. getNextInternalId returns 0 when
                // there is no controller, no parent or no input type, so the value stays
                // unallocated and the next read tries again. Example: with digital inputs 1 to 5
                // already on the site, the first read yields 6.
                if (internalId == 0)
                {
                    internalId = getNextInternalId();
                }

                return internalId;
            }
            set 
            {
                // Storing 0 turns lazy allocation back on for the next read.
                internalId = value;
            }
        }

        /// <summary>
        /// checkBACnet reads this field directly and so bypasses the getter's context refresh.
        /// </summary>
        private BmsInputSettings settings;
        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>

        [LocDisplayName("BmsInput_Display_Settings")]
        [LocCategory("BmsInput_Category_Settings", 3)]
        [PropertyOrder(1)]
        [ApplicationServer.Common.MainProperty(true)]
        [LocDescription("BmsInput_Description_Settings")]
        [RtuConfigurationBlock("BM2")]
        [RtuConfigurationBlock("BM3")]
        public BmsInputSettings Settings
        {
            get
            {
                // Context is pushed on every read because the settings object does not serialize
                // its Controller and DisplayProvider fields, and it may have been created before
                // the owner's values were set.
                if (settings != null)
                {
                    // Only an exact ModbusInput gets this input's current digital or analogue type
                    // copied in, because one ModbusInput instance serves both types.
                    if (settings.GetType() == typeof (ModbusInput))
                    {
                        var mi = settings as ModbusInput;
                        if (mi != null) mi.InputType = inputType;
                    }
                    settings.Controller = Controller;
                    settings.DisplayProvider = DisplayProvider;
                    settings.SiteId = SiteId;
                    settings.ParentId = ParentId;
                }
                return settings;
            }
            set { settings = value; }
        }

        /// <summary>
        /// Gets or sets the physical id.
        /// </summary>
        /// <value>The physical id.</value>
        [Browsable(false)]
        public override int PhysicalId
        {
            // This override and the Areas override below only forward to the base. They add
            // Browsable(false), which hides both properties from property browsing.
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
        /// Gets or sets the areas.
        /// </summary>
        /// <value>The areas.</value>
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

        #region Public Methods


        /// <summary>
        /// Fills the table with the properties to save.
        /// </summary>        
        /// <param name="propertiesToFill">DataTable to be filled with the properties</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Only the outermost caller writes the class-name row. The base is called with false
            // so that it does not add the class name again, and its rows come before this type's
            // rows.
            if (addClassProperty) AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            base.GetPropertiesToSave(propertiesToFill, false);
            AddPropertyValue(propertiesToFill, string.Empty, "InputType", InputType);
            AddPropertyValue(propertiesToFill, string.Empty, "ControllerId", ControllerId);
            // Reading InternalId here can allocate a new id through the Controller if none is set
            // yet.
            AddPropertyValue(propertiesToFill, string.Empty, "InternalId", InternalId);
            // Reading Settings refreshes its context first, and its rows go under the path
            // "Settings".
            if (Settings != null) Settings.GetPropertiesToSave("Settings", propertiesToFill);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the AlveVik save parameters.
        /// </summary>
        /// <param name="alveVikId">out alveVikId</param>
        /// <param name="nodeType">out nodeType</param>
        /// <param name="nodeId">out nodeId</param>
        /// <param name="name">out name</param>
        /// <param name="idOfParent">out idOfParent</param>
        /// <param name="id">out id</param>
        /// <param name="regionId">out regionId</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // Only the object id, the parent id and the logical id vary. The name is the fixed
            // text "BmsInput", and the node type, node id and region are null.
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "BmsInput";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        #endregion Public Methods

        #region Validation
        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            bool valid = true;

            // ErrorMessage is cleared first, so a pass leaves no old text. The else-if chain stops
            // at the first failure, so later checks can rely on LogicalId, SiteId and ParentId
            // being positive.
            ErrorMessage = string.Empty;
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                valid = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                valid = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("BmsInput_Error_NoDevice");
                valid = false;
            }
            else if (!checkInternalId())
            {
                // checkInternalId writes its own ErrorMessage. It runs only once ParentId is known
                // to be positive, because it loads the parent device.
                valid = false;
            }
            else if (InputType == BmsInputType.BACnetInput)
            {
                // BACnet inputs are checked through checkBACnet and Modbus inputs through
                // checkPointNumberOnDevice. Input type None passes once the internal id check has
                // passed.
                if (!checkBACnet())
                {
                    valid = false;
                }
            }
            else if ((InputType == BmsInputType.ModbusAnalogueInput ||
                      InputType == BmsInputType.ModbusDigitalInput) && !checkPointNumberOnDevice())
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Proposes the next internal id for this input type across the whole site. The result is
        /// one more than the largest existing id of that type, or 1 if there is none, clamped to
        /// the parent device's limit. It returns 0 without a controller, a parent or an input type.
        /// </summary>
        private int getNextInternalId()
        {
            var nextId = 0;

            if (Controller != null && ParentId > 0 && InputType != BmsInputType.None)
            {                
                var objectsToGet = new object[] { OpenAlveVikType.BmsInput, SiteId };
                byte[] resultFromTpic = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectsToGet));
                var tableWithModuleIds = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(resultFromTpic).Copy();

                var rowsOfSameInputTypeConnected = from tblRow in tableWithModuleIds.AsEnumerable()
                    where tblRow.Field<string>("BmsInputType") == InputType.ToString()
                    select tblRow;

                if (rowsOfSameInputTypeConnected.Count() > 0)
                {
                    nextId = rowsOfSameInputTypeConnected.Max(f => f.Field<int>("InternalId")) + 1;
                }
                else
                {
                    nextId = 1;
                }

                var maxValue = 0;

                // The parent must be a BmsDevice and, for BACnet, its hardware a DeviceBACnet;
                // these are hard casts and throw otherwise. A device type with no case here leaves
                // maxValue 0, which clamps the result to 0.
                var device = (BmsDevice)Controller.GetAlveVik(ParentId);
                switch (device.BmsType)
                {
                    case BmsType.BACnet:
                        var deviceBACnet = (DeviceBACnet)device.DeviceHardware;
                        maxValue = deviceBACnet.MaxInputPoints;
                        break;
                    case BmsType.Modbus:
                        var bacnetExist =
                            tableWithModuleIds.AsEnumerable()
                                .Any(f => f.Field<string>("BmsInputType") == BmsInputType.BACnetInput.ToString());
                        // Modbus digital inputs allow 32 when any BACnet input exists on the site
                        // and 256 otherwise, and analogue inputs allow 16. Example: with digital
                        // ids up to 40 and a BACnet input present, nextId is 41 and is clamped to
                        // 32.
                        maxValue = (InputType == BmsInputType.ModbusDigitalInput)
                            ? (bacnetExist) ? 32 : 256
                            : 16;
                        break;
                }

                // The clamped value is not checked for uniqueness here; ValidateData does that
                // through checkInternalId.
                if (nextId > maxValue)
                {
                    nextId = maxValue;
                }
            }

            return nextId;
        }

        /// <summary>
        /// Rejects an internal id outside 1..limit, using the same limit rules as
        /// getNextInternalId. It also rejects an id already held by another input of the same type
        /// on the site, and it passes when there is no controller. Rows carrying this input's
        /// LogicalId are skipped, so the input does not clash with its own stored record.
        /// </summary>
        private bool checkInternalId()
        {
            bool valid = true;
            if (Controller != null)
            {
                var objectsToGet = new object[] { OpenAlveVikType.BmsInput, SiteId };
                byte[] resultFromTpic = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectsToGet));
                var tableWithModuleIds = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(resultFromTpic).Copy();

                var maxValue = 0;

                var device = (BmsDevice)Controller.GetAlveVik(ParentId);
                switch (device.BmsType)
                {
                    case BmsType.BACnet:
                        var deviceBACnet = (DeviceBACnet)device.DeviceHardware;
                        maxValue = deviceBACnet.MaxInputPoints;
                        break;
                    case BmsType.Modbus:
                        var bacnetExist =
                            tableWithModuleIds.AsEnumerable()
                                .Any(f => f.Field<string>("BmsInputType") == BmsInputType.BACnetInput.ToString());
                        maxValue = (InputType == BmsInputType.ModbusDigitalInput)
                            ? (bacnetExist) ? 32 : 256
                            : 16;
                        break;
                }

                if (InternalId <= 0 || InternalId > maxValue)
                {
                    // The message is filled with 1 and the limit, for example 1 and 32 for a
                    // Modbus digital input on a site that also has a BACnet input.
                    ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsInput_Error_InternalIdNotXToY"), 1, maxValue);
                    valid = false;
                }
                else
                {
                    var rowsWithSameLogicalId =
                       from tblRow in tableWithModuleIds.AsEnumerable()
                       where tblRow.Field<int>("LogicalId") != LogicalId
                            && tblRow.Field<string>("BmsInputType") == InputType.ToString()
                            && tblRow.Field<int>("InternalId") == InternalId
                       select tblRow;

                    if (rowsWithSameLogicalId.Count() > 0)
                    {
                        // Only the first clashing row is named, formatted from its logical id and
                        // object name.
                        string id = CommonUtilities.FormatObjectName((int)(rowsWithSameLogicalId.ElementAt(0)["LogicalId"]), (string)(rowsWithSameLogicalId.ElementAt(0)["ObjectName"]));

                        ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsInput_Error_InternalIdIdUsed"), id);
                        valid = false;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// The point number is taken only from Modbus settings, as ModbusInput.PointNumberOnDevice.
        /// It must lie in 1..the parent device's digital or analogue point count, and no other
        /// input of the same type on the same device may use it. With no controller the check
        /// passes.
        /// </summary>
        private bool checkPointNumberOnDevice()
        {
            if (this.Controller == null) return true;

            var valid = true;
            var pointNumber = 0;
            int minValue = 0;
            int maxValue = 0;

            switch (InputType)
            {
                case BmsInputType.ModbusDigitalInput:
                case BmsInputType.ModbusAnalogueInput:
                    var modbus = Settings as ModbusInput;
                    if (modbus != null)
                    {
                        pointNumber = modbus.PointNumberOnDevice;
                        var deviceModbus = this.Controller.GetAlveVik(this.ParentId) as BmsDevice;
                        if (deviceModbus != null)
                        {
                            var dModbus = deviceModbus.DeviceHardware as DeviceModbus;
                            if (dModbus != null) maxValue = (InputType == BmsInputType.ModbusDigitalInput) ? dModbus.MaxInputPoints : dModbus.MaxAnaloguePoints;
                        }
                    }
                    break;
            }

            // minValue is exclusive and maxValue inclusive, so with 8 analogue points 1 to 8 pass
            // and 0 or 9 fail. If the settings are not a ModbusInput, or the parent is not a
            // BmsDevice with DeviceModbus hardware, maxValue stays 0 and every number fails.
            if (pointNumber <= minValue || pointNumber > maxValue)
            {
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsInput_Error_PointNumberNotXToY"), (minValue + 1), maxValue);
                valid = false;
            }
            else
            {
                if (this.Controller != null)
                {
                    // This query is scoped to the parent device and the input type, unlike the
                    // site-wide lists used for internal ids. The same point number may therefore
                    // appear on another device or for the other Modbus type.
                    var objectsToGet = new object[] { SiteId, ParentId, InputType.ToString() };
                    byte[] resultFromTpic = Controller.GetBmsInputsConnectedToDevice(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectsToGet));
                    var tableWithModuleIds = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(resultFromTpic).Copy();

                    var rowsWithSamePointNumber =
                        from tblRow in tableWithModuleIds.AsEnumerable()
                        where tblRow.Field<int>("LogicalId") != LogicalId
                              && tblRow.Field<int>("PointNumberOnDevice") == pointNumber
                        select tblRow;

                    if (rowsWithSamePointNumber.Count() > 0)
                    {
                        string id = CommonUtilities.FormatObjectName((int)(rowsWithSamePointNumber.ElementAt(0)["LogicalId"]), (string)(rowsWithSamePointNumber.ElementAt(0)["ObjectName"]));

                        ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsInput_Error_PointNumberUsed"), id);
                        valid = false;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// With no controller this check passes without validating the settings. Otherwise it
        /// counts the site's Modbus digital inputs and fails above 32, then defers to
        /// BACnetInput.ValidateData and copies that message up.
        /// </summary>
        private bool checkBACnet()
        {
            if (this.Controller == null) return true;
            var valid = true;

            var objectsToGet = new object[] { OpenAlveVikType.BmsInput, SiteId };
            byte[] resultFromTpic = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectsToGet));
            var tableWithModuleIds = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(resultFromTpic).Copy();

            var rowsBacnet =
                from tblRow in tableWithModuleIds.AsEnumerable()
                where tblRow.Field<string>("BmsInputType") == BmsInputType.ModbusDigitalInput.ToString()
                select tblRow;

            // Example: 33 Modbus digital inputs on the site fail here, while 32 pass.
            if (rowsBacnet.Count() > 32)
            {
                ErrorMessage = ResourceManager.GetString("BmsInput_Error_ModbusDigitalInputExceeded");
                return false;
            }

            // Settings of any class other than BACnetInput are not validated here.
            var settingsBacnet = settings as BACnetInput;
            if (settingsBacnet != null && !settingsBacnet.ValidateData())
            {
                ErrorMessage = settingsBacnet.ErrorMessage;
                valid = false;
            }

            return valid;
        }
        #endregion //Validation
    }
}
