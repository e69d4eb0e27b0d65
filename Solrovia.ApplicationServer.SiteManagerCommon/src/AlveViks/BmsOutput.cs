/*
 * Defines the editable configuration object for one output point on a building-management device,
 * together with the two type converters that fill its property-grid drop-downs. BmsOutput keeps
 * the output type, internal id and settings. It persists them into a name/value DataTable and
 * validates them before saving. For free internal ids and duplicate checks it queries the
 * Controller, sending request parameters and reading back DataTables, both as BinaryFormatter byte
 * arrays. The converters read the edited BmsOutput from the descriptor context's Instance and run
 * the same Controller queries. Their failures are passed to the instance's
 * DisplayProvider.DisplayError instead of being thrown.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Linq;
    using System.ComponentModel;

    using Solrovia.ApplicationServer.Common;
    using Solrovia.Attributes;
    using Solrovia.Core;
    using Solrovia.Messaging;
    using Solrovia.Serialization;
    using Solrovia.Core.Contracts;

    #region class BmsOutput

    /// <summary>
    /// Output point attached to a BMS device (ParentId). Its Settings object receives the output's
    /// Controller, DisplayProvider, ParentId and SiteId on every read, so the settings always
    /// reflect the owning output's current context.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class BmsOutput : AlveVik
    {
        #region fields
        /// <summary>
        /// Backing field for OutputType; the setter uses it to choose which settings class to keep.
        /// </summary>
        private BmsOutputType outputType;
        /// <summary>
        /// Zero means "not yet assigned"; the InternalId getter replaces zero with the next free id
        /// on first read.
        /// </summary>
        private int internalId;
        /// <summary>
        /// Starts as a ModbusOutput, so a new output already has settings that match the default
        /// output type.
        /// </summary>
        private BmsOutputSettings settings = new ModbusOutput();
        #endregion fields
        #region constructor
        /// <summary>
        /// Passes the BmsOutput kind to the base class.
        /// </summary>
        public BmsOutput()
            : base(OpenAlveVikType.BmsOutput)
        {
        }
        #endregion constructor
        #region properties

        #region BmsOutput - Connection

        /// <summary>
        /// Changing the output type can swap the Settings object, so RefreshProperties.All makes
        /// the grid reload every property, including the nested settings.
        /// </summary>
        [LocDisplayName("BmsOutput_Display_OutputType")]
        [LocCategory("BmsOutput_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [SolroviaResourceEnum("BmsOutput_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BmsOutput_Description_OutputType")]
        [RtuConfigurationBlock("BM3")]
        public BmsOutputType OutputType
        {
            get
            {
                return this.outputType;
            }

            set
            {
                // Stored before the switch, because the switch reads the field rather than the
                // incoming value.
                this.outputType = value;

                BmsOutputSettings newSetting = null;
                switch (this.outputType)
                {
                    case BmsOutputType.ModbusOutput:
                        // Settings are replaced only when missing or not exactly ModbusOutput; an
                        // existing ModbusOutput keeps its values. Other enum values leave
                        // newSetting null, so the current Settings stay as they are.
                        if (this.Settings == null || this.Settings.GetType() != typeof(ModbusOutput))
                            newSetting = new ModbusOutput();
                        break;
                }

                if (newSetting != null)
                {
                    // A fresh settings object gets the controller and display provider first, so
                    // it can be used before the Settings getter copies the context again.
                    newSetting.Controller = this.Controller;
                    newSetting.DisplayProvider = this.DisplayProvider;
                    this.Settings = newSetting;
                }
            }
        }

        /// <summary>
        /// The parent id is the BMS device this output belongs to; the drop-down comes from
        /// BmsOutputDeviceIdConverter.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("BmsOutput_Display_BmsDeviceId")]
        [LocCategory("BmsOutput_Category_Connection", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(BmsOutputDeviceIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BmsOutput_Description_BmsDeviceId")]
        [RtuConfigurationBlock("BM3")]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            set
            {
                base.ParentId = value;
                // Runs after the base assignment, once per change of device.
                this.IdentifyRtuType();
            }
        }

        [ReadOnly(true)]
        [LocDisplayName("BmsOutput_Display_DeviceType")]
        [LocCategory("BmsOutput_Category_Connection", 2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(BmsDeviceTypeConverter))]
        [LocDescription("BmsOutput_Description_DeviceType")]
        public string DeviceType { get; set; }

        /// <summary>
        /// Read-only in the grid; saved through GetPropertiesToSave.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("BmsOutput_Display_ControllerId")]
        [LocCategory("BmsOutput_Category_Connection", 2)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("BmsOutput_Description_ControllerId")]
        public long ControllerId { get; set; }

        /// <summary>
        /// The drop-down comes from BmsOutputInternalIdConverter, which marks ids already taken by
        /// other outputs.
        /// </summary>
        [LocDisplayName("BmsOutput_Display_InternalId")]
        [LocCategory("BmsOutput_Category_Connection", 2)]
        [PropertyOrder(5)]
        [MainProperty(false)]
        [TypeConverter(typeof(BmsOutputInternalIdConverter))]
        [LocDescription("BmsOutput_Description_InternalId")]
        [RtuConfigurationBlock("BM3")]
        public int InternalId
        {
            get
            {
                // Lazy allocation: getNextInternalId returns 0 when there is no Controller or no
                // parent device, so the id stays 0 and the next read tries again. Reading this
                // property can therefore cause server round trips.
                if (this.internalId == 0)
                {
                    this.internalId = this.getNextInternalId();
                }

                return this.internalId;
            }

            set
            {
                this.internalId = value;
            }
        }
        #endregion BmsOutput - Connection

        #region BmsOutput - Settings

        /// <summary>
        /// Nested settings for the selected output type; OutputType's setter replaces this object
        /// when the type changes.
        /// </summary>
        [LocDisplayName("BmsOutput_Display_Settings")]
        [LocCategory("BmsOutput_Category_Settings", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BmsOutput_Description_Settings")]
        [RtuConfigurationBlock("BM3")]
        public BmsOutputSettings Settings
        {
            get
            {
                if (this.settings != null)
                {
                    // The exact type is compared, so a subclass of ModbusOutput does not get the
                    // context copied here.
                    if (this.settings.GetType() == typeof(ModbusOutput))
                    {
                        ModbusOutput settings = this.settings as ModbusOutput;
                        if (settings != null)
                        {
                            // Pushes the current context down on every read, so the settings keep
                            // using the output's present controller, device and site even after
                            // ParentId or SiteId change.
                            settings.Controller = this.Controller;
                            settings.DisplayProvider = this.DisplayProvider;
                            settings.ParentId = this.ParentId;
                            settings.SiteId = this.SiteId;
                        }
                    }
                }

                return this.settings;
            }

            set
            {
                this.settings = value;
            }
        }
        #endregion BmsOutput - Settings

        /// <summary>
        /// Hidden in the property grid; only forwards to the base value.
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
        /// Hidden in the property grid; only forwards to the base value.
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

        #endregion properties

        #region public methods

        /// <summary>
        /// Writes the output's state as name/value rows. The class name comes first when requested,
        /// then the base properties, then this class's fields, the settings under the "Settings"
        /// prefix, and finally custom properties.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class-name row is written only here. The base is called with false, so the row
            // appears once even through the inheritance chain.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, string.Empty, "OutputType", this.OutputType);
            AddPropertyValue(propertiesToFill, string.Empty, "ControllerId", this.ControllerId);
            // Reading InternalId here may allocate a new id if it is still 0.
            AddPropertyValue(propertiesToFill, string.Empty, "InternalId", this.InternalId);

            // Settings may be null if set to null from outside; then no settings rows are written.
            if (this.Settings != null)
                this.Settings.GetPropertiesToSave("Settings", propertiesToFill);

            this.GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Supplies the values used to store the output node: its own Id, the fixed name
        /// "BmsOutput", the parent device id and the logical id. Node type, node id and region are
        /// always null.
        /// </summary>
        public override void GetAlveVikSaveParameters(
            out long alveVikId,
            out string nodeType,
            out long? nodeId,
            out string name,
            out long? idOfParent,
            out int id,
            out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "BmsOutput";
            idOfParent = ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, so ErrorMessage holds exactly
        /// one message. For example, an output with LogicalId 3, SiteId 1 and ParentId 0 fails with
        /// the no-device message, and the controller-backed checks never run.
        /// </summary>
        public override bool ValidateData()
        {
            bool result = true;
            // Cleared first, so a successful validation leaves no stale message from an earlier
            // run.
            this.ErrorMessage = string.Empty;

            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoLogicalId");
                result = false;
            }
            else if (this.SiteId <= 0)
            {
                this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoSiteId");
                result = false;
            }
            else if (this.ParentId <= 0)
            {
                this.ErrorMessage = ResourceManagement.ResourceManager.GetString("BmsOutput_Error_NoDevice");
                result = false;
            }
            else if (!this.checkInternalId())
            {
                // checkInternalId has already set its own ErrorMessage.
                result = false;
            }
            else if (!this.checkPointNumberOnDevice())
            {
                // checkPointNumberOnDevice has already set its own ErrorMessage.
                result = false;
            }

            return result;
        }
          #endregion public methods

        #region private methods

        /// <summary>
        /// Proposes an internal id one above the highest used by any output on the site, capped by
        /// the site's output limit. For example, if the highest existing id is 5, it returns 6.
        /// With a cap of 64 and a highest id of 64, the result 65 is capped back to 64.
        /// </summary>
        private int getNextInternalId()
        {
            int nextInternalId = 0;

            // Without a controller or a parent device, the method returns 0, which leaves
            // InternalId unassigned.
            if (this.Controller != null && this.ParentId > 0)
            {
                //Get all BmsOutputs
                object[] parameters = 
                {
                    OpenAlveVikType.BmsOutput,
                    this.SiteId
                };

                // Fetches the detail rows of every BmsOutput on this site, as a serialized
                // DataTable.
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                //Get max internalId
                object internalID = dataTable.Compute("Max(InternalId)", "");
                // Max over an empty table gives DBNull, so the first output on a site gets id 1.
                if (internalID != DBNull.Value)
                    nextInternalId = (int)internalID + 1;
                else
                    nextInternalId = 1;

                // Stays 0 unless the parent device's BmsType is Modbus, so for any other type the
                // id is capped to 0.
                int maxOutputs = 0;

                // The cast throws if the parent id does not resolve to a BmsDevice.
                BmsDevice bmsDevice = (BmsDevice)this.Controller.GetAlveVik(this.ParentId);
                switch (bmsDevice.BmsType)
                {
                    case BmsType.Modbus:
                        parameters = new object[]
                        {
                            this.SiteId 
                        };

                        buffer = this.Controller.GetBmsDeviceTypesOfOneSite(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                        dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                        // The cap is 64 only when the site has exactly one device type and it is
                        // Modbus; with mixed or several types it is 16.
                        maxOutputs = (dataTable.Rows.Count == 1 && (string)dataTable.Rows[0]["BmsType"] == BmsType.Modbus.ToString()) ? 64 : 16;
                        break;
                }

                if (nextInternalId > maxOutputs)
                    nextInternalId = maxOutputs;
            }

            return nextInternalId;
        }

        /// <summary>
        /// Checks that InternalId lies within the site's allowed range and is not used by another
        /// output on the same site. It sets ErrorMessage on failure and returns true when there is
        /// no controller.
        /// </summary>
        private bool checkInternalId()
        {
            bool result = true;
            if (this.Controller != null)
            {
                int maxInternalId = 0;

                // Same cap rule as getNextInternalId. maxInternalId stays 0 for non-Modbus
                // devices, so every id then fails the range check.
                BmsDevice bmsDevice = (BmsDevice)this.Controller.GetAlveVik(this.ParentId);
                switch (bmsDevice.BmsType)
                {
                    case BmsType.Modbus:
                        object[] parameters = 
                        {
                            this.SiteId 
                        };

                        byte[] buffer = this.Controller.GetBmsDeviceTypesOfOneSite(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                        DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                        maxInternalId = (dataTable.Rows.Count == 1 && (string)dataTable.Rows[0]["BmsType"] == BmsType.Modbus.ToString()) ? 64 : 16;
                        break;
                }

                // Reading InternalId may first allocate an id, which is then range-checked.
                if (this.InternalId <= 0 || this.InternalId > maxInternalId)
                {
                    // The message receives 1 and the cap, for example 1 and 16 on a site with
                    // several device types.
                    this.ErrorMessage = string.Format(
                        CultureInfo.InvariantCulture,
                        ResourceManagement.ResourceManager.GetString("BmsOutput_Error_InternalIdNotXToY"), 
                        1, 
                        maxInternalId);

                    result = false;
                }
                else
                {
                    //Get all BmsOutputs
                    object[] parameters =
                    {
                        OpenAlveVikType.BmsOutput,
                        this.SiteId
                    };

                    byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                    // Uniqueness is checked across the whole site, not per device. The output's
                    // own row is excluded by LogicalId, so saving an existing output does not
                    // conflict with itself.
                    var result2 = from f in dataTable.AsEnumerable()
                                  where f.Field<int>("LogicalId") != this.LogicalId &&
                                        f.Field<int>("InternalId") == this.InternalId
                                  select f;

                    // Only the first conflicting output is named in the message.
                    if (result2.Count() > 0)
                    {
                        string objectName = CommonUtilities.FormatObjectName(
                            (int)result2.ElementAt(0)["LogicalId"],
                            (string)result2.ElementAt(0)["ObjectName"]);

                        this.ErrorMessage = string.Format(
                            CultureInfo.InvariantCulture,
                            ResourceManagement.ResourceManager.GetString("BmsOutput_Error_InternalIdUsed"),
                            objectName);

                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the Modbus point number against the parent device's MaxOutputPoints and against
        /// other outputs on the same device. It returns true when there is no controller.
        /// </summary>
        private bool checkPointNumberOnDevice()
        {
            if (this.Controller == null)
                return true;

            bool result = true;

            int pointNumber = 0;
            int max = 0;
            int maxLimit = 0;

            // Reads the settings field directly, not the Settings property, so no context is
            // copied during validation.
            switch (this.OutputType)
            {
                case BmsOutputType.ModbusOutput:
                    ModbusOutput settings = this.settings as ModbusOutput;
                    if (settings != null)
                    {
                        pointNumber = settings.PointNumberOnDevice;

                        // If the parent is not a BmsDevice, or its hardware is not DeviceModbus,
                        // maxLimit stays 0 and every point number is rejected.
                        var question = this.Controller.GetAlveVik(this.ParentId) as BmsDevice;
                        if (question != null)
                        {
                            DeviceModbus deviceType = question.DeviceHardware as DeviceModbus;
                            if (deviceType != null)
                                maxLimit = deviceType.MaxOutputPoints;
                        }
                    }
                    break;
            }

            // Valid numbers run from 1 to maxLimit. For example, with MaxOutputPoints 8, point 9
            // fails and the message receives 1 and 8.
            if (pointNumber <= max || pointNumber > maxLimit)
            {
                this.ErrorMessage = string.Format(
                    CultureInfo.InvariantCulture,
                    ResourceManagement.ResourceManager.GetString("BmsOutput_Error_PointNumberNotXToY"), 
                    max + 1, 
                    maxLimit);

                result = false;
            }
            else
            {
                //Get all BmsOutputs
                object[] parameters =
                {
                    OpenAlveVikType.BmsOutput,
                    this.SiteId
                };

                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                // Unlike the internal id, point numbers only need to be unique among outputs on
                // the same parent device; this output's own row is excluded by LogicalId.
                var result2 = from f in dataTable.AsEnumerable()
                              where f.Field<int>("LogicalId") != this.LogicalId &&
                                    f.Field<long>("ParentId") == this.ParentId &&
                                    f.Field<int>("PointNumberOnDevice") == pointNumber
                              select f;

                if (result2.Count() > 0)
                {
                    string objectName = CommonUtilities.FormatObjectName(
                        (int)result2.ElementAt(0)["LogicalId"],
                        (string)result2.ElementAt(0)["ObjectName"]);

                    this.ErrorMessage = string.Format(
                        CultureInfo.InvariantCulture, 
                        ResourceManagement.ResourceManager.GetString("BmsOutput_Error_PointNumberUsed"), 
                        objectName);

                    result = false;
                }
            }

            return result;
        }
        #endregion private methods
    }
    #endregion class BmsOutput

    #region class BmsOutputDeviceIdConverter

    /// <summary>
    /// Builds the device drop-down for BmsOutput.ParentId. It lists the site's BMS devices whose
    /// BmsType matches the output type, leaving out devices that allow no outputs. The entries are
    /// display names mapped to device ids in the inherited List.
    /// </summary>
    public class BmsOutputDeviceIdConverter : BaseDatabaseIdConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            BmsOutput selectedBmsOutput = null;

            // Without a BmsOutput instance, no query runs and the inherited List is returned as it
            // was left by the previous call.
            if (context != null)
                selectedBmsOutput = context.Instance as BmsOutput;

            if (selectedBmsOutput != null)
            {
                try
                {
                    //Get Bms Device
                    object[] parameters =
                    {
                        OpenAlveVikType.BmsDevice,
                        selectedBmsOutput.SiteId
                    };

                    // Fetches the detail rows of every BmsDevice on the output's site.
                    byte[] buffer = selectedBmsOutput.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                    // Cleared only after a successful fetch. If the fetch throws, the entries from
                    // the previous call remain and are returned.
                    List.Clear();

                    // Non-Modbus output types filter on an empty string, so only devices with an
                    // empty BmsType would match.
                    string bmsType = (selectedBmsOutput.OutputType == BmsOutputType.ModbusOutput) ? BmsType.Modbus.ToString() : "";

                    foreach (DataRow dataRow in from f in dataTable.AsEnumerable() where f.Field<string>("BmsType") == bmsType select f)
                    {
                        // Each candidate device is loaded through the controller to inspect its
                        // hardware, one call per row.
                        var bmsDevice = selectedBmsOutput.Controller.GetAlveVik((long)dataRow["Id"]) as BmsDevice;
                        if (bmsDevice != null)
                        {
                            var deviceType = bmsDevice.DeviceHardware as DeviceModbus;
                            // A device whose Modbus hardware reports MaxOutputPoints of 0 can take
                            // no outputs, so it is left out of the list.
                            if (deviceType != null && deviceType.MaxOutputPoints == 0)
                            {
                                //The selected Bms Device does not allow Outputs.
                                //Therefore it cannot be included in the Standardvalues (Cannot select this device for the output).
                                continue;
                            }
                        }

                        string displayName = CommonUtilities.FormatObjectName((int)dataRow["LogicalId"], (string)dataRow["ObjectName"]);

                        // Display names combine logical id and object name. If two rows still
                        // produce the same name, only the first is kept.
                        if (!this.List.ContainsKey(displayName))
                            this.List.Add(
                                displayName,
                                (long)dataRow["Id"]);
                    }
                }
                catch (Exception exception)
                {
                    // Errors are reported through the edited object's display provider, and
                    // whatever the list holds is still returned.
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                    }
                }
            }

            // Only the device ids are returned as standard values; ConvertTo/ConvertFrom in the
            // base class presumably map them back to names.
            var standardValuesCollection = new System.ComponentModel.TypeConverter.StandardValuesCollection(this.List.Values);
            return standardValuesCollection;
        }
    }

    #endregion class BmsOutputDeviceIdConverter

    #region class BmsOutputInternalIdConverter

    /// <summary>
    /// Supplies the internal-id drop-down. It lists ids 1 to the site limit, labels ids already in
    /// use with the output holding them, and converts between those labels and the integer id.
    /// </summary>
    public class BmsOutputInternalIdConverter : Int32Converter
    {
        #region fields
        /// <summary>
        /// Map from display text to id. GetStandardValues fills it, and ConvertTo/ConvertFrom reuse
        /// it, so their results depend on the last time the list was built.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();
        /// <summary>
        /// Default limit, used unless the site has exactly one device type and it is Modbus, which
        /// raises the limit to 64.
        /// </summary>
        private const int MaxOutputs = 16;
        #endregion fields

        #region GUI Overridden methods

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // The list is rebuilt from scratch on each call. With no context or no BmsOutput
                // instance it stays empty.
                this.list.Clear();

                if (context != null)
                {
                    BmsOutput selectedBmsOutput = context.Instance as BmsOutput;
                    if (selectedBmsOutput != null)
                    {
                        //Get BMS device types
                        object[] parameters =
                        {
                            selectedBmsOutput.SiteId
                        };

                        byte[] buffer = selectedBmsOutput.Controller.GetBmsDeviceTypesOfOneSite(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                        DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                        int maxOutputs = MaxOutputs;

                        // Same 16/64 rule used by BmsOutput when it allocates and validates ids.
                        if (dataTable.Rows.Count == 1 && (string)dataTable.Rows[0]["BmsType"] == BmsType.Modbus.ToString())
                            maxOutputs = 64;

                        //Get all BmsOutputs
                        parameters = new object[]
                        {
                            OpenAlveVikType.BmsOutput,
                            selectedBmsOutput.SiteId
                        };

                        buffer = selectedBmsOutput.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                        dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                        // One entry per possible id. For example, on a 16-id site where outputs
                        // hold ids 1 and 3, ids 1 and 3 get the formatted "used" text with the
                        // first holder's logical id, and the other 14 are plain numbers.
                        for (int i = 1; i <= maxOutputs; i++)
                        {
                            var result = from f in dataTable.AsEnumerable()
                                         where f.Field<int>("InternalId") == i
                                         select f;

                            // The query runs over the whole table once for each id, including this
                            // output's own row, so its current id is shown as used too.
                            if (result.Count() > 0)
                            {
                                string displayName = string.Format(
                                    CultureInfo.CurrentCulture,
                                    ResourceManagement.ResourceManager.GetString("BmsOutput_FormatMessage_InternalIdUsed"),
                                    i,
                                    result.ElementAt(0)["LogicalId"]);

                                this.list.Add(displayName, i);
                            }
                            else
                            {
                                // Free ids are shown as their invariant-culture number.
                                list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                }
            }

            var standardValuesCollection = new System.ComponentModel.TypeConverter.StandardValuesCollection(this.list.Values);
            return standardValuesCollection;
        }

        #endregion GUI Overridden methods

        #region Conversion Overridden Methods

        /// <summary>
        /// Only the listed ids can be chosen; free text is not accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // Conversion to int is always reported as possible; other targets defer to
                // Int32Converter.
                if (destinationType == typeof(int))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            string result = string.Empty;

            try
            {
                // Only int-to-string goes through the label list; every other conversion defers to
                // the base converter.
                if (destinationType == typeof(string) && value is int)
                {
                    // Ids missing from the list rebuild it first, for example when the grid shows
                    // an output before its drop-down was ever opened. Zero and negative ids skip
                    // the rebuild and yield an empty string.
                    if ((int)value > 0 && !this.list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    // Reverse lookup from id to label; the first label with that id wins.
                    foreach (KeyValuePair<string, int> keyValuePair in this.list)
                    {
                        if (keyValuePair.Value == (int)value)
                        {
                            result = keyValuePair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception exception)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                }
            }

            // Empty when no label matched or an error was displayed.
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Strings are accepted, because the grid sends back the label text the user
                // picked.
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // Looks up the label built by GetStandardValues. A label that is not in the
                    // list throws KeyNotFoundException, which is reported, and the result stays
                    // null.
                    result = this.list[stringValue];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exception)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                }
            }

            return result;
        }

        #endregion Conversion Overridden Methods
    }

    #endregion class BmsOutputInternalIdConverter
}
