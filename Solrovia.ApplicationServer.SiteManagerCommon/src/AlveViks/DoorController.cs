/*
 * Models one door controller's configuration: its identity, parent controller, interface type, the
 * hardware settings object for that interface, and the tamper and IO flags. Setting InterfaceType
 * first stores the new type, then asks the parent Controller for a free address and swaps in a
 * hardware object of the matching class, updating hardwareType as it does. ValidateData runs its
 * checks in a fixed order and stops at the first failure, leaving the reason in the inherited
 * ErrorMessage. The address checks fetch site-wide collections from Controller as serialized
 * DataTables and filter them with DataTable.Select expressions built from enum names.
 * GetPropertiesToSave, GetAlveVikSaveParameters and Equals cover persistence and comparison.
 */
using System;
using System.Data;
using System.Text;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// DoorController. EAMS door controller (PLC) information.
    /// </summary>
    [Serializable()]
    [DefaultProperty("LogicalId")]       
    [TypeConverter(typeof(PropertySorter))]
    public class DoorController : AlveVik
    {
        #region Constructors

        /// <summary>
        /// ValidateData rejects a ShortName longer than this, so 16 characters pass and 17 fail.
        /// </summary>
        private const int maxShortName = 16;
        /// <summary>
        /// The same 44 is written literally in the RtuConfigurationBlock attributes on
        /// InterfaceType and SpareInputUseAsTamper, so changing this constant does not change them.
        /// </summary>
        internal const int doorControllerBinaryBlockLength = 44;
        /// <summary>
        /// Starts as Unknown. The InterfaceType setter changes it only when it replaces the
        /// hardware object, and the HardwareType setter can change it directly. The address and IO
        /// checks choose their filters from this value, not from InterfaceType.
        /// </summary>
        private HardwareType hardwareType = HardwareType.Unknown;

        /// <summary>
        /// Constructor. Default.
        /// </summary>
        public DoorController()
            : base(OpenAlveVikType.DoorController)
        {
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Hardware identifier, matches the EAMS front panel identifier, or the zone identifier in Prometheus.
        /// </summary>
        /// <value>
        /// LogicalId.
        /// </value>
        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("DoorController_Description_LogicalId")]
        [TypeConverter(typeof(LogicalIdTypeConverter))]
        public override int LogicalId
        {
            // Backed by the inherited field. ValidateData treats 0 as "not set", and addressUsed
            // uses this value to leave the controller's own row out of the clash search.
            get
            {
                return _logicalId;
            }
            set
            {
                _logicalId = value;
            }
        }

        /// <summary>
        /// Object name.
        /// </summary>
        /// <value>
        /// Object name.
        /// </value>
        [LocDisplayName("AlveVik_Display_ObjectName")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("DoorController_Description_ObjectName")]
        public override string ObjectName
        {
            get
            {
                return _objectName;
            }
            set
            {
                _objectName = value;
            }
        }

        /// <summary>
        /// Starts empty rather than null, so the length test in ValidateData has a string to
        /// measure. The setter stores any value as given; the 16-character limit is enforced only
        /// during validation.
        /// </summary>
        private string shortName = string.Empty;
        /// <summary>
        /// Short name.
        /// </summary>
        /// <value>
        /// Short name.
        /// </value>
        [LocDisplayName("DoorController_Display_ShortName")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(ShortNameDependent))]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [RtuConfigurationBlock("RC17")]
        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }

        /// <summary>
        /// Identifier of the controller this door controller is connected to.
        /// </summary>
        /// <value>
        /// Controller identifier.
        /// </value>
        [Browsable(true)]
        [LocDisplayName("DoorController_Display_ControllerId")]
        [LocCategory("DoorController_Category_Connection", 2)]  
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]  
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("DoorController_Description_ControllerId")]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            set
            {
                // The base value is stored before IdentifyRtuType runs, so that call sees the new
                // parent id.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// ValidateData rejects DoorControllerType.Unknown, so a controller cannot be saved until
        /// an interface has been chosen.
        /// </summary>
        private DoorControllerType interfaceType;
        /// <summary>
        /// Interface Options.
        /// </summary>
        /// <value>
        /// Interface Options for this door controller.
        /// </value>
        [LocDisplayName("DoorController_Display_Interface")]
        [LocCategory("DoorController_Category_Type", 3)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(DoorControllerTypeConverter))]  
        [DefaultValue(DoorControllerType.Unknown)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("DoorController_Description_Interface")]
        [RtuConfigurationBlock("RC0", 4, 1, BinaryBlockLength=44, RangeOfValidEnums="Solrovia1061,Solrovia1062Cri,Solrovia1062Keypad")]
        public DoorControllerType InterfaceType
        {
            get
            {
                return interfaceType;
            }
            set
            {
                // Stored before getNextAddress runs because that method, and the addressUsed call
                // inside it, build their filters from InterfaceType. The address is therefore
                // taken from the new type's address group, not the old one.
                interfaceType = value;
                // Computed on every set, including when the existing hardware object is kept and
                // the address is discarded. For example, if the shared group's largest Address at
                // this site is 5, the result is 6 unless addressUsed(6) reports a clash, in which
                // case CommonUtilities.NextDeviceAddress supplies it. addressUsed may also leave
                // text in ErrorMessage here.
                int address = getNextAddress();
                // Each case compares exact runtime types, so re-selecting the current type keeps
                // the existing settings and address. Switching between the two 1062 variants also
                // keeps the same DeviceSolrovia1062 instance, because both map to that class.
                switch (interfaceType)
                {
                    case DoorControllerType.Timecon:
                        {
                            // Reading DeviceHardware also stamps Viewer and DisplayProvider onto
                            // the current object through the getter.
                            if (DeviceHardware == null || DeviceHardware.GetType() != typeof(TimeconSettings))
                            {
                                // For this interface, and also for Likon, Wyreless, Aperio,
                                // VirtualDoor, AlarmAreas and EyelockAccess, hardwareType becomes
                                // Unknown. The IO-device and keypad-with-IO checks therefore never
                                // match these types.
                                hardwareType = HardwareType.Unknown;
                                DeviceHardware = new TimeconSettings(address);
                            }
                        }
                        break;
                    case DoorControllerType.Solrovia1061:
                        {
                            if(DeviceHardware == null || DeviceHardware.GetType() != typeof(DeviceSolrovia1061))
                            {
                                // hardwareType is changed only inside this block. If the hardware
                                // object is kept, hardwareType keeps whatever value it already
                                // had.
                                hardwareType = HardwareType.Solrovia1061;
                                DeviceHardware = new DeviceSolrovia1061(address); 
                            }
                        }
                        break;
                    // Both 1062 variants share one hardware class and one HardwareType value; only
                    // addressUsedByKeypad tells them apart.
                    case DoorControllerType.Solrovia1062Cri:
                    case DoorControllerType.Solrovia1062Keypad:
                        {
                            if(DeviceHardware == null || DeviceHardware.GetType() != typeof(DeviceSolrovia1062))
                            {  
                                hardwareType = HardwareType.Solrovia1062;
                                DeviceHardware = new DeviceSolrovia1062(address); 
                            }
                        }
                        break;
                    case DoorControllerType.Solrovia1064Cri:
                        {
                            if(DeviceHardware == null || DeviceHardware.GetType() != typeof(DeviceSolrovia1064Cri))
                            {  
                                hardwareType = HardwareType.Solrovia1064Cri;
                                DeviceHardware = new DeviceSolrovia1064Cri(address); 
                            }
                        }
                        break;
                    case DoorControllerType.Solrovia1067Cri:
                        {
                            if(DeviceHardware == null || DeviceHardware.GetType() != typeof(DeviceSolrovia1067))
                            {  
                                hardwareType = HardwareType.Solrovia1067;
                                DeviceHardware = new DeviceSolrovia1067(address); 
                            }
                        }
                        break;
                    case DoorControllerType.Solrovia1076Cri:
                        {
                            if(DeviceHardware == null || DeviceHardware.GetType() != typeof(DeviceSolrovia1076Cri))
                            {  
                                hardwareType = HardwareType.Solrovia1076Cri;
                                DeviceHardware = new DeviceSolrovia1076Cri(address); 
                            }
                        }
                        break;
                    case DoorControllerType.Solrovia8601Cri:
                        {
                            if (DeviceHardware == null || DeviceHardware.GetType() != typeof(DeviceSolrovia8601Cri))
                            {
                                hardwareType = HardwareType.Solrovia8601Cri;
                                DeviceHardware = new DeviceSolrovia8601Cri(address);
                            }
                        }
                        break;
                    case DoorControllerType.Likon:
                        {
                            if (DeviceHardware == null || deviceHardware.GetType() != typeof(DeviceSolroviaLikon))
                            {
                                hardwareType = HardwareType.Unknown;
                                DeviceHardware = new DeviceSolroviaLikon(address);
                            }
                        }
                        break;
                    case DoorControllerType.Wyreless:
                        {
                            if(DeviceHardware == null || DeviceHardware.GetType() != typeof(WyrelessSettings))
                            { 
                                hardwareType = HardwareType.Unknown;
                                DeviceHardware = new WyrelessSettings(address); 
                            }
                        }
                        break;
                    case DoorControllerType.Aperio:
                        {
                            if (DeviceHardware == null || deviceHardware.GetType() != typeof(DeviceSolroviaAperio))
                            {
                                hardwareType = HardwareType.Unknown;                                
                                DeviceHardware = new DeviceSolroviaAperio(address);
                            }
                        }
                        break;
                    case DoorControllerType.VirtualDoor:
                        {
                            if (DeviceHardware == null || deviceHardware.GetType() != typeof(VirtualDoorSettings))
                            {
                                hardwareType = HardwareType.Unknown;
                                DeviceHardware = new VirtualDoorSettings(address);
                            }
                        }
                        break;
                    case DoorControllerType.AlarmAreas:
                        {
                            if (DeviceHardware == null || deviceHardware.GetType() != typeof(AlarmAreasSettings))
                            {
                                hardwareType = HardwareType.Unknown;
                                DeviceHardware = new AlarmAreasSettings(address);
                            }
                        }
                        break;
                    case DoorControllerType.EyelockAccess:
                        {
                            if (DeviceHardware == null || deviceHardware.GetType() != typeof(EyelockAccessSettings))
                            {
                                hardwareType = HardwareType.Unknown;
                                DeviceHardware = new EyelockAccessSettings(address);
                            }
                        }
                        break;
                    case DoorControllerType.Solrovia8501:
                        {
                            if (DeviceHardware == null || deviceHardware.GetType() != typeof(DeviceSolrovia8501))
                            {
                                hardwareType = HardwareType.Solrovia8501;
                                DeviceHardware = new DeviceSolrovia8501(address);                               
                            }
                        }
                        break;
                    // Unknown, and any type without a case, clears the hardware object and resets
                    // hardwareType. getLegacyAddress then returns 0 for such a controller.
                    default:
                        {
                            hardwareType = HardwareType.Unknown;
                            DeviceHardware = null;
                        }
                        break;
                }
                // Runs whether the hardware was kept or replaced, so the current hardware always
                // receives the base display provider after a set.
                if (DeviceHardware != null)
                {
                    DeviceHardware.DisplayProvider = base.DisplayProvider;
                }
            }
        }

        /// <summary>
        /// Hardware type.
        /// </summary>
        /// <value>
        /// Hardware type of this door controller.
        /// </value>        
        [Browsable(false)]
        [RtuConfigurationRelated()]
        public HardwareType HardwareType
        {
            // Hidden from the property grid. The setter does not touch DeviceHardware or
            // InterfaceType, so the value set here can differ from what the InterfaceType setter
            // would have chosen.
            get
            {
                return hardwareType;
            }
            set
            {
                hardwareType = value;
            }
        }

        /// <summary>
        /// Holds the interface-specific settings, including the address read by getLegacyAddress
        /// and checkAddress. It is null when no interface, or an unhandled one, is selected.
        /// </summary>
        private DeviceHardware deviceHardware;
        /// <summary>
        /// Door Controller.
        /// </summary>
        /// <value>
        /// Device Hardware for this door controller.
        /// </value>
        [LocDisplayName("DoorController_Display_DoorControllerHardware")]
        [LocCategory("DoorController_Category_Type", 3)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("DoorController_Description_DoorControllerHardware")]
        [RtuConfigurationBlock("RC0")]
        public DeviceHardware DeviceHardware
        {
            get
            {
                // Every read copies this controller's current Viewer and DisplayProvider into the
                // hardware object, so callers get it wired to the present view. A null field is
                // returned as null.
                if (deviceHardware != null)
                {
                    deviceHardware.Viewer = this.Viewer;
                    deviceHardware.DisplayProvider = this.DisplayProvider;
                }
                return deviceHardware;
            }
            set
            {
                deviceHardware = value;
            }
        }   

        /// <summary>
        /// Defaults to true, matching the DefaultValue(true) attribute, so the grid shows it as
        /// non-default only when it has been switched off.
        /// </summary>
        private bool spareInputUseAsTamper = true;
        /// <summary>
        /// Controls whether or not the spare input is used for tamper. It is switched off when
        /// the spare input has to be used for a reader.
        /// </summary>
        /// <value>
        /// The use spare input as tamper.
        /// </value>
        [LocDisplayName("DoorController_Display_SpareInputUseAsTamper")]
        [LocCategory("DoorController_Category_SpareInput", 4)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(true)]
        [LocDescription("DoorController_Description_SpareInputUseAsTamper")]
        [RtuConfigurationBlock("RC0", 23, 1, BinaryBlockLength = 44)]
        public bool SpareInputUseAsTamper
        {
            get
            {
                return spareInputUseAsTamper;
            }
            set
            {
                spareInputUseAsTamper = value;
            }
        }

        /// <summary>
        /// Defaults to false. When it is true, ValidateData adds the IO-device and keypad-with-IO
        /// checks.
        /// </summary>
        private bool enableIO;
        /// <summary>
        /// Controls whether or Enable IO.
        /// </summary>
        /// <value>
        /// Enable IO.
        /// </value>
        [LocDisplayName("DoorController_Display_EnableIO")]
        [LocCategory("DoorController_Category_InputOutput", 5)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [LocDescription("DoorController_Description_EnableIO")]
        [RtuConfigurationBlock("RA0")]
        public bool EnableIO
        {
            get
            {
                return enableIO;
            }
            set
            {
                enableIO = value;
                // Removal happens only when the flag is cleared on an object that already has a
                // stored Id. Turning the flag on, or clearing it on an unsaved object, only stores
                // the value. Clearing it again on a saved object repeats the warning and the
                // removal.
                if((!enableIO) && (Id > 0))
                {
                    // The warning is optional; removeDependantInputOutputObject still runs when no
                    // DisplayProvider is attached.
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayInfo("DoorController_Warning_AllDependantsDeleted", "Area_Warning_Caption");
                    removeDependantInputOutputObject();
                }
            }
        }

        /// <summary>
        /// Physical Id.
        /// </summary>
        /// <value>
        /// Physical Id.
        /// </value>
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
        #endregion Properties

        #region Methods
        /// <summary>
        /// Gets the properties to save for a generic AlveVik.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        /// <param name="addClassProperty">if set to <c>true</c> [add class property].</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // Throws before any row is added, so a null table leaves nothing half-written.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class-name row is added only on request. The base call below is given false so
            // that row is not written a second time.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);
            
            // Enum values are stored by name through ToString, the same text that the Select
            // filters in the address checks compare against.
            AddPropertyValue(propertiesToFill, string.Empty, "InterfaceType", InterfaceType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "SpareInputUseAsTamper", SpareInputUseAsTamper);
            AddPropertyValue(propertiesToFill, string.Empty, "EnableIO", EnableIO);
            AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", HardwareType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "ShortName", ShortName);            
            // The hardware object writes its own rows under the "DeviceHardware" prefix. With no
            // hardware, no such rows are written.
            if(DeviceHardware != null)
                DeviceHardware.GetPropertiesToSave("DeviceHardware", propertiesToFill);
            
            // Custom properties are appended after all fixed fields.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Populates params with data from the object.
        /// </summary>
        /// <param name="alveVikId">The alvevik id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name.</param>
        /// <param name="idOfParent">The id of parent.</param>
        /// <param name="id">The id.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // The node, node type and region are left null, and the name is the constant
            // "DoorController" rather than ObjectName. The logical id is passed as the integer id
            // and ParentId as the parent.
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "DoorController";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the data fields of the given instance. Returns message in AlveVik.ErrorMessage if there is a problem.
        /// </summary>
        /// <returns>
        /// Returns true, if is valid.
        /// </returns>
        public override bool ValidateData()
        {
            // Checks run in order and the first failure ends the chain. For example, with
            // LogicalId 0 and SiteId 0, only the missing-logical-id message is reported.
            bool ret = true;
            // Cleared first so a successful validation leaves an empty message.
            ErrorMessage = string.Empty;

            if (LogicalId == 0)
            {
                ErrorMessage = (string)ResourceManagement.ResourceManager.GetString("DoorController_Error_NoLogicalId");
                ret = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = (string)ResourceManagement.ResourceManager.GetString("DoorController_Error_NoSiteId");
                ret = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = (string)ResourceManagement.ResourceManager.GetString("DoorController_Error_NoController");
                ret = false;
            }
            else if (InterfaceType == DoorControllerType.Unknown)
            {
                ErrorMessage = (string)ResourceManagement.ResourceManager.GetString("DoorController_Error_NoInterfaceType");
                ret = false;
            }
            else if (!checkAddress())
            {
                ret = false;
            }
            else if (EnableIO && (checkIoDeviceCreated() || checkKeypadCreatedWithIO()))            
            {
                ret = false;
            }
            else if (ShortName.Length > maxShortName)
            {
                ErrorMessage = (string)ResourceManagement.ResourceManager.GetString("DoorController_Error_ShortNameLength");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public override bool Equals(AlveVik other)
        {
            // Returns false for null or for any AlveVik that is not a DoorController. Otherwise
            // the base fields and the configuration fields below are compared.
            bool result = false;
            if(other != null)
            {
                DoorController temp = other as DoorController;
                if(temp != null)
                {
                    result =
                        base.Equals(other)
                        && temp.InterfaceType == InterfaceType
                        && temp.SpareInputUseAsTamper == SpareInputUseAsTamper
                        && temp.EnableIO == EnableIO
                        && temp.ShortName == ShortName;
                    // If both hardware objects are null, the field comparison decides. If exactly
                    // one is null, the result is false. If both exist, DeviceHardware.Equals must
                    // also agree.
                    if(temp.DeviceHardware == null && DeviceHardware == null)
                        return result;
                    if(temp.DeviceHardware != null && DeviceHardware != null)
                        result = result && DeviceHardware.Equals(temp.DeviceHardware);
                    else
                        result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing without a parent Controller or before the object has a stored Id, because
        /// the removal is requested by Id.
        /// </summary>
        private void removeDependantInputOutputObject()
        {
            if(Controller != null && Id > 0)
            {
                Controller.RemoveDependantInputsOutputs(Id);
            }
        }

        /// <summary>
        /// Timecon is validated on FirstLevelAddress in the range 1 to 64; every other type is
        /// validated on the hardware Address in the range 1 to 255. In either path a range failure
        /// sets its own message and skips the clash search.
        /// </summary>
        private bool checkAddress()
        {
            bool ret = true;
            if(InterfaceType == DoorControllerType.Timecon)                                   //check the 1st level address
            {
                // A direct cast: this relies on the InterfaceType setter having installed
                // TimeconSettings for this type.
                TimeconSettings device = (TimeconSettings)DeviceHardware;
                if(device.FirstLevelAddress < 1 || device.FirstLevelAddress > 64)
                {
                    ErrorMessage = (string)ResourceManagement.ResourceManager.GetString("DoorControllerSettings_Error_TimeconFirstLevelAddress");
                    ret = false;
                }
                else if(addressUsed(device.FirstLevelAddress))
                {
                    ret = false;
                }
            }
            else                                                                                      //check Address as usual
            {
                // getLegacyAddress returns 0 when there is no matching hardware object, so that
                // case fails this range test. The message is formatted with 1 and Byte.MaxValue,
                // so it reads as 1 to 255.
                int address = getLegacyAddress();
                if(address <= 0 || address > 255)
                {
                    ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressNotXToY"), 1, Byte.MaxValue);
                    ret = false;
                }
                else if(addressUsed(address))
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns true when another object at the same site already uses the address, and puts the
        /// clash in ErrorMessage. Without a parent Controller, nothing is checked and the result is
        /// false.
        /// </summary>
        private bool addressUsed(int address)
        {
            bool ret = false;
            if(Controller != null)
            {
                object[] query = new object[] { OpenAlveVikType.DoorController, SiteId };
                // The query, a pair of object type and site id, is serialized and sent through the
                // Controller, and the reply is deserialized into a DataTable. Copy gives a
                // separate table for Select.
                byte[] queryData = Controller.GetAlveVikCollectionNodeContentDetail(Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(query));
                DataTable dt = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(queryData).Copy();
                StringBuilder condition = new StringBuilder();
                // The eight types in the first case share one address space, so a 1061 at address
                // 4 clashes with a 1062Keypad at address 4. Each other listed type is checked only
                // against its own type. Unlisted types add no condition.
                switch(InterfaceType)
                {
                    case DoorControllerType.Solrovia1061:
                    case DoorControllerType.Solrovia1062Cri:
                    case DoorControllerType.Solrovia1062Keypad:
                    case DoorControllerType.Solrovia1064Cri:
                    case DoorControllerType.Solrovia1067Cri:
                    case DoorControllerType.Solrovia1076Cri:
                    case DoorControllerType.Solrovia8601Cri:
                    case DoorControllerType.Solrovia8501:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Solrovia1061.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1062Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1062Keypad.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1064Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1067Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1076Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia8601Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia8501.ToString() + "')");                            
                            // Rows with this controller's own LogicalId are excluded, so its own
                            // saved row does not count as a clash.
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.Wyreless:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Wyreless.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.Timecon:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Timecon.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.Aperio:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Aperio.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.VirtualDoor:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.VirtualDoor.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.AlarmAreas:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.AlarmAreas.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.EyelockAccess:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.EyelockAccess.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    case DoorControllerType.Likon:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Likon.ToString() + "')");
                            condition.Append(" AND LogicalId <> " + LogicalId.ToString());
                            condition.Append(" AND Address = " + address.ToString());
                        }
                        break;
                    default:
                        {
                        }
                        break;
                }
                if(condition.Length > 0)
                {
                    // Only the first matching row is named in the message, even when several
                    // match.
                    DataRow[] drs = dt.Select(condition.ToString());
                    if(drs.Length > 0)
                    {
                        ret = true;
                        string name = CommonUtilities.FormatObjectName((int)drs[0]["LogicalId"], (string)drs[0]["ObjectName"]);
                        string doorControllerCollection = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DoorControllerCollection");
                        ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressUsed"), name.ToString(), doorControllerCollection);
                    }
                }
                // Only for the shared eight-type group, and only when no door controller clashed,
                // the address is also checked against keypads, IO devices, vaults and power
                // supplies. The || stops at the first hit, so that helper's message is the one
                // left in ErrorMessage.
                if(!ret)
                {
                    switch(InterfaceType)
                    {
                        case DoorControllerType.Solrovia1061:
                        case DoorControllerType.Solrovia1062Cri:
                        case DoorControllerType.Solrovia1062Keypad:
                        case DoorControllerType.Solrovia1064Cri:
                        case DoorControllerType.Solrovia1067Cri:
                        case DoorControllerType.Solrovia1076Cri:
                        case DoorControllerType.Solrovia8601Cri:
                        case DoorControllerType.Solrovia8501:
                            {
                                if(addressUsedByIoDevice(address) || addressUsedByKeypad(address) || addressUsedByVault(address) || addressUsedByPowerSupply(address))
                                    ret = true;
                            }
                            break;                        
                        default:
                            {
                            }
                            break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks for keypads at this site of hardware type 1061 or 1062 at the same address,
        /// leaving out one model depending on the interface. A 1061 controller builds "HardwareType
        /// IN ('Solrovia1061')"... more exactly "HardwareType IN ('Solrovia1062') AND Address = n".
        /// A 1062Keypad controller checks only 1061 keypads, and every other type checks both.
        /// </summary>
        private bool addressUsedByKeypad(int address)
        {
            bool ret = false;
            if(Controller != null)
            {
                object[] query = new object[] { OpenAlveVikType.Keypad, SiteId };
                byte[] queryData = Controller.GetAlveVikCollectionNodeContentDetail(Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(query));
                DataTable dt = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(queryData).Copy();
                bool previous = false;
                StringBuilder condition = new StringBuilder();
                condition.Append("HardwareType IN ('");
                // previous records whether a name was already written, so the comma is added only
                // between two names. At least one name is always written, because InterfaceType
                // cannot equal both excluded types at once.
                if(InterfaceType != DoorControllerType.Solrovia1061)
                {
                    condition.Append(HardwareType.Solrovia1061.ToString() + "'");
                    previous = true;
                }
                if(InterfaceType != DoorControllerType.Solrovia1062Keypad)
                {
                    if(previous) condition.Append(",'");
                    condition.Append(HardwareType.Solrovia1062.ToString() + "'");
                }
                condition.Append(") AND Address = " + address.ToString());
                DataRow[] drs = dt.Select(condition.ToString());
                if(drs.Length > 0)
                {
                    ret = true;
                    string name = CommonUtilities.FormatObjectName((int)drs[0]["LogicalId"], (string)drs[0]["ObjectName"]);
                    string keypadCollection = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_KeypadCollection");
                    ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressUsed"), name.ToString(), keypadCollection);
                }
            }
            return ret;

        }

        /// <summary>
        /// Looks for IO devices at this site at the same address whose hardware type is in a fixed
        /// list. The controller's own model (1064Cri, 8501, 8601Cri, 1067 or 1076Cri) is left out,
        /// so a device of the same model at the same address does not count as an address clash
        /// here. checkIoDeviceCreated rejects that pairing only when EnableIO is set.
        /// </summary>
        private bool addressUsedByIoDevice(int address)
        {
            bool ret = false;
            if(Controller != null)
            {
                object[] query = new object[] { OpenAlveVikType.Device, SiteId };
                byte[] queryData = Controller.GetAlveVikCollectionNodeContentDetail(Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(query));
                DataTable dt = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(queryData).Copy();
                StringBuilder condition = new StringBuilder();
                condition.Append("HardwareType IN ('");
                // Each optional entry ends with "','", so the next name always starts inside
                // quotes.
                if(HardwareType != HardwareType.Solrovia1064Cri)
                    condition.Append(HardwareType.Solrovia1064Cri.ToString() + "','");

                condition.Append(HardwareType.Solrovia1064Efm.ToString() + "','");
                condition.Append(HardwareType.Solrovia1064IO.ToString() + "','");
                condition.Append(HardwareType.Solrovia1065EC.ToString() + "','");
                condition.Append(HardwareType.Solrovia1065Efm.ToString() + "','");
                condition.Append(HardwareType.Solrovia1065.ToString() + "','");


                condition.Append(HardwareType.Solrovia1076IO.ToString() + "','");
                if(HardwareType != HardwareType.Solrovia8501)
                    condition.Append(HardwareType.Solrovia8501.ToString() + "','");
                if(HardwareType != HardwareType.Solrovia8601Cri)
                    condition.Append(HardwareType.Solrovia8601Cri.ToString() + "','");
                if(HardwareType != HardwareType.Solrovia1067)
                    condition.Append(HardwareType.Solrovia1067.ToString() + "','");
                condition.Append(HardwareType.Solrovia1068.ToString() + "'");
                // The list must end with a closing quote and bracket. With hardware type 1076Cri
                // the text ends "...'Solrovia1068')"; otherwise ",'Solrovia1076Cri')" is added
                // after 1068.
                if(HardwareType != HardwareType.Solrovia1076Cri)
                    condition.Append(",'" + HardwareType.Solrovia1076Cri.ToString() + "')");
                else
                    condition.Append(")");
                condition.Append(" AND Address = " + address.ToString());
                DataRow[] drs = dt.Select(condition.ToString());
                if(drs.Length > 0)
                {
                    ret = true;
                    string name = CommonUtilities.FormatObjectName((int)drs[0]["LogicalId"], (string)drs[0]["ObjectName"]);
                    string deviceCollection = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");
                    ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressUsed"), name.ToString(), deviceCollection);
                }
            }
            return ret;
        }

        private bool addressUsedByVault(int address)
        {
            bool ret = false;
            string error;
            // The vault check is delegated; its error text replaces ErrorMessage only when the
            // address is taken.
            if(CommonUtilities.AddressUsedByVault(address, Controller, SiteId, out error))
            {
                ret = true;
                ErrorMessage = error;
            }
            return ret;
        }

        private bool addressUsedByPowerSupply(int address)
        {
            bool ret = false;
            string error;
            // Works like addressUsedByVault, but checks power supplies.
            if (CommonUtilities.AddressUsedByPowerSupply(address, Controller, SiteId, out error))
            {
                ret = true;
                ErrorMessage = error;
            }
            return ret;
        }

        /// <summary>
        /// Proposes an address for a newly chosen interface. Without a parent Controller it returns
        /// 1 without any check. Otherwise it takes the largest Address among door controllers at
        /// this site in the same group as addressUsed, plus one.
        /// </summary>
        private int getNextAddress()
        {
            int address = 1;
            if(Controller != null)
            {
                object[] query = new object[] { OpenAlveVikType.DoorController, SiteId };
                byte[] queryData = Controller.GetAlveVikCollectionNodeContentDetail(Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(query));
                DataTable dt = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(queryData).Copy();
                StringBuilder condition = new StringBuilder();
                switch(InterfaceType)
                {
                    case DoorControllerType.Solrovia1061:
                    case DoorControllerType.Solrovia1062Cri:
                    case DoorControllerType.Solrovia1062Keypad:
                    case DoorControllerType.Solrovia1064Cri:
                    case DoorControllerType.Solrovia1067Cri:
                    case DoorControllerType.Solrovia1076Cri:
                    case DoorControllerType.Solrovia8601Cri:
                    case DoorControllerType.Solrovia8501:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Solrovia1061.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1062Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1062Keypad.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1064Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1067Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia1076Cri.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia8501.ToString() + "','");
                            condition.Append(DoorControllerType.Solrovia8601Cri.ToString() + "')");
                        }
                        break;                    
                    case DoorControllerType.Wyreless:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Wyreless.ToString() + "')");
                        }
                        break;
                    case DoorControllerType.Timecon:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Timecon.ToString() + "')");
                        }
                        break;
                    case DoorControllerType.Aperio:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Aperio.ToString() + "')");
                        }
                        break;
                    case DoorControllerType.VirtualDoor:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.VirtualDoor.ToString() + "')");
                        }
                        break;
                    case DoorControllerType.AlarmAreas:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.AlarmAreas.ToString() + "')");
                        }
                        break;
                    case DoorControllerType.EyelockAccess:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.EyelockAccess.ToString() + "')");
                        }
                        break;
                    case DoorControllerType.Likon:
                        {
                            condition.Append("InterfaceType IN ('");
                            condition.Append(DoorControllerType.Likon.ToString() + "')");
                        }
                        break;
                    default:
                        {
                        }
                        break;
                }
                // Unlisted types produce no filter and keep address 1. For example, the default
                // case returns 1 after addressUsed(1) also finds nothing for that type.
                if(condition.Length > 0)
                {
                    object maxAddress = dt.Compute("Max(Address)", condition.ToString());
                    // Compute returns DBNull when no row matches, so the first controller of a
                    // group gets address 1. With a largest Address of 9, the result is 10. Nothing
                    // here caps the value; checkAddress rejects anything above 255 during
                    // validation.
                    if(maxAddress != DBNull.Value)
                        address = (int)maxAddress + 1;
                }
                // If the proposed address still clashes with some other object, the choice falls
                // back to CommonUtilities.NextDeviceAddress for this Controller and site.
                if(addressUsed(address))
                    address = CommonUtilities.NextDeviceAddress(Controller, SiteId);
            }
            return address;
        }

        /// <summary>
        /// Applies only to hardware types 1064Cri, 1067 and 1076Cri. It fails validation when an IO
        /// device of exactly the same hardware type already sits at this controller's address,
        /// which is the pairing addressUsedByIoDevice allows.
        /// </summary>
        private bool checkIoDeviceCreated()
        {
            bool ret = false;
            if(
                Controller != null 
                && ((HardwareType == HardwareType.Solrovia1064Cri)                
                || (HardwareType == HardwareType.Solrovia1067)
                || (HardwareType == HardwareType.Solrovia1076Cri))
                )
            {
                object[] query = new object[] { OpenAlveVikType.Device, SiteId };
                byte[] queryData = Controller.GetAlveVikCollectionNodeContentDetail(Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(query));
                DataTable dt = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(queryData).Copy();
                StringBuilder condition = new StringBuilder();
                // The filter compares the HardwareType column with the enum name and the Address
                // column with the legacy address. For a Timecon controller, that address is 0.
                condition.Append("HardwareType = '" + HardwareType.ToString() + "' ");
                condition.Append("AND Address = " + getLegacyAddress().ToString());
                DataRow[] drs = dt.Select(condition.ToString());
                if(drs.Length > 0)
                {
                    ret = true;
                    string name = CommonUtilities.FormatObjectName((int)drs[0]["LogicalId"], (string)drs[0]["ObjectName"]);
                    string deviceCollection = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");
                    ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("DoorController_Error_DeviceCreatedWithIO"), name.ToString(), deviceCollection);
                }
            }
            return ret;
        }

        /// <summary>
        /// Applies to 1061 and 1062 hardware. It finds keypads of the same hardware type at this
        /// controller's address and fails only if the first match has its own EnableIO set.
        /// </summary>
        private bool checkKeypadCreatedWithIO()
        {
            bool ret = false;
            if(Controller != null && (HardwareType == HardwareType.Solrovia1061 || HardwareType == HardwareType.Solrovia1062))
            {
                object[] query = new object[] { OpenAlveVikType.Keypad, SiteId };
                byte[] queryData = Controller.GetAlveVikCollectionNodeContentDetail(Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(query));
                DataTable dt = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(queryData).Copy();
                StringBuilder condition = new StringBuilder();
                condition.Append("HardwareType = '" + HardwareType.ToString() + "' ");
                condition.Append("AND Address = " + getLegacyAddress().ToString());
                DataRow[] drs = dt.Select(condition.ToString());
                if(drs.Length > 0)
                {
                    // Only the first matching row is loaded in full through Controller.GetAlveVik
                    // by its Id, because the DataTable does not carry the keypad's EnableIO flag.
                    Keypad keypad = (Keypad)Controller.GetAlveVik((long)drs[0]["Id"]);
                    if(keypad.EnableIO)
                    {
                        ret = true;
                        string name = CommonUtilities.FormatObjectName((int)drs[0]["LogicalId"], (string)drs[0]["ObjectName"]);
                        string keyupCollection = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_KeypadCollection");
                        ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("DoorController_Error_KeypadWithIO"), name.ToString(), keyupCollection);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the Address stored in the hardware object for the current interface. The as
        /// casts return 0 when the hardware is missing or of another class, and types without a
        /// case, such as Timecon and Unknown, also give 0.
        /// </summary>
        private int getLegacyAddress()
        {
            int ret = 0;
            switch(InterfaceType)
            {
                case DoorControllerType.Solrovia1061:
                    {
                        DeviceSolrovia1061 device = DeviceHardware as DeviceSolrovia1061;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Solrovia1062Cri:
                case DoorControllerType.Solrovia1062Keypad:
                    {
                        DeviceSolrovia1062 device = DeviceHardware as DeviceSolrovia1062;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Solrovia1064Cri:
                    {
                        DeviceSolrovia1064Cri device = DeviceHardware as DeviceSolrovia1064Cri;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Solrovia1067Cri:
                    {
                        DeviceSolrovia1067 device = DeviceHardware as DeviceSolrovia1067;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Solrovia1076Cri:
                    {
                        DeviceSolrovia1076Cri device = DeviceHardware as DeviceSolrovia1076Cri;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Wyreless:
                    {
                        WyrelessSettings device = DeviceHardware as WyrelessSettings;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Aperio:
                    {
                        DeviceSolroviaAperio device = deviceHardware as DeviceSolroviaAperio;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Solrovia8601Cri:
                    {
                        DeviceSolrovia8601Cri device = deviceHardware as DeviceSolrovia8601Cri;
                        if (device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Likon:
                    {
                        DeviceSolroviaLikon device = deviceHardware as DeviceSolroviaLikon;
                        if (device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.VirtualDoor:
                    {
                        VirtualDoorSettings device = DeviceHardware as VirtualDoorSettings;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.AlarmAreas:
                    {
                        AlarmAreasSettings device = DeviceHardware as AlarmAreasSettings;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.EyelockAccess:
                    {
                        EyelockAccessSettings device = DeviceHardware as EyelockAccessSettings;
                        if(device != null) ret = device.Address;
                    }
                    break;
                case DoorControllerType.Solrovia8501:
                    {
                        DeviceSolrovia8501 device = deviceHardware as DeviceSolrovia8501;
                        if (device != null) ret = device.Address;
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
            return ret;
        }

        #endregion Methods
    }
}
