namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;
    using Solrovia.Messaging;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Solrovia.Messaging.Enums;
    using System.Globalization;
    using HardwareType = Solrovia.Core.Contracts.HardwareType;

    /// <summary>
    /// This class is a container for Open protocol configuration objects
    /// </summary>
    [Serializable]
    [KnownType("GetTypes")]
    public class AlveVikGeneric : AlveVik, ISerializable
    {
        #region Fields

        /// <summary>
        /// The data object
        /// </summary>
        private ConfigurationBase _dataObject = null;

        /// <summary>
        /// A collection of controllerConnections
        /// </summary>
        private ControllerConnectionCollection controllerConnections;

        /// <summary>
        /// The controller port group id associated with a port
        /// </summary>
        private int controllerPortGroupId;

        /// <summary>
        /// Property that provides the orginal controller port group Id. The Refresh node must have this property to work.
        /// </summary>
        private int originalControllerPortGroupId = -1;

        /// <summary>
        /// The container
        /// </summary>
        private AlveVikGenericNodeContainer container = null;

        /// <summary>
        /// List of messages regarding incorrect settings
        /// </summary>
        private IList<string> complianceLevelWarningMessage = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlveVikGeneric" /> class.
        /// </summary>
        public AlveVikGeneric()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlveVikGeneric" /> class.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <param name="alveVikType">Type of the alvevik.</param>
        public AlveVikGeneric(ConfigurationBase dataObject, OpenAlveVikType alveVikType)
            : base(alveVikType)
        {
            _dataObject = dataObject;
            getObjectProperties(dataObject);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlveVikGeneric" /> class.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <param name="alveVikType">Type of the alvevik.</param>
        /// <param name="logicalId">The logical id.</param>
        public AlveVikGeneric(ConfigurationBase dataObject, OpenAlveVikType alveVikType, int logicalId)
            : base(alveVikType, logicalId)
        {
            _dataObject = dataObject;
            // The data object's Id is set before the properties are read, so the wrapper and its
            // rows carry logicalId.
            _dataObject.Id = logicalId;
            getObjectProperties(dataObject);
        }

        //Deserialization constructor. 

        /// <summary>
        /// Initializes a new instance of the <see cref="AlveVikGeneric" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        /// <exception cref="System.ArgumentNullException">info</exception>
        public AlveVikGeneric(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            // Keys and types must match GetObjectData exactly; a missing key throws. The data
            // object is restored before the properties that read through it, so LogicalId can
            // write into it.
            byte[] data = (byte[])info.GetValue("DataObject", typeof(byte[]));
            if (data != null)
                DataObject = ConfigurationSerializeHelper.Deserialize(data);
            ObjectName = info.GetString("ObjectName");
            PhysicalId = info.GetInt32("PhysicalId");
            Areas = info.GetString("Areas");
            // Written through the base class because the override here stores the value on the
            // data object.
            base.LogicalId = info.GetInt32("LogicalId");
            SiteId = info.GetInt32("SiteId");
            AlveVikType = (OpenAlveVikType)info.GetValue("AlveVikType", typeof(OpenAlveVikType));
            AlveVikAreaInfo = (DataTable)info.GetValue("AlveVikAreaInfo", typeof(DataTable));
            Id = info.GetInt64("Id");
            ParentId = info.GetInt64("ParentId");
            RtuType = (Solrovia.ApplicationServer.SiteManagerCommon.HardwareType)info.GetValue("RtuType", typeof(Solrovia.ApplicationServer.SiteManagerCommon.HardwareType));
            IsTranslatedObject = info.GetBoolean("IsTranslatedObject");
            UserDefined = (DataTable)info.GetValue("UserDefined", typeof(DataTable));
            SortByImportance = info.GetBoolean("SortByImportance");
            ErrorMessage = info.GetString("ErrorMessage");
            Version = info.GetInt32("Version");
            UseCustomPropertyGrid = info.GetBoolean("UseCustomPropertyGrid");
            HardwareType = (HardwareType?)info.GetValue("HardwareType", typeof(HardwareType?));
            // The saved container is restored as it was stored. Its getter then rebinds it to this
            // instance.
            Container = (AlveVikGenericNodeContainer)info.GetValue("Container", typeof(AlveVikGenericNodeContainer));
            ControllerConnectionsXml = info.GetString("ControllerConnectionsXml");
            // Goes through the setter, so the saved value becomes the original group id when Id is
            // greater than 0.
            ControllerPortGroupId = info.GetInt32("ControllerPortGroupId");
            SerialNumber = info.GetString("SerialNumber");
            EncryptedPassword = info.GetString("EncryptedPassword");
            EncryptedMasterKey = info.GetString("EncryptedMasterKey");
            IsCommissioned = info.GetBoolean("IsCommissioned");
            FirmwareVersion = info.GetString("FirmwareVersion");
            StandbyFirmwareVersion = info.GetString("StandbyFirmwareVersion");
            ActiveChip = (ControllerRestartType)info.GetValue("ActiveChip", typeof(ControllerRestartType));
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Populates a serialization info with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="System.ArgumentNullException">info</exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            // The data object is stored as bytes through the helper, not as an object graph.
            info.AddValue("DataObject", ConfigurationSerializeHelper.Serialize(DataObject));
            info.AddValue("ObjectName", ObjectName);
            info.AddValue("PhysicalId", PhysicalId);
            info.AddValue("Areas", Areas);
            info.AddValue("LogicalId", LogicalId);
            info.AddValue("SiteId", SiteId);
            info.AddValue("AlveVikType", AlveVikType);
            info.AddValue("AlveVikAreaInfo", AlveVikAreaInfo);
            info.AddValue("Id", Id);
            info.AddValue("ParentId", ParentId);
            info.AddValue("RtuType", RtuType);
            info.AddValue("IsTranslatedObject", IsTranslatedObject);
            info.AddValue("UserDefined", UserDefined);
            info.AddValue("SortByImportance", SortByImportance);
            info.AddValue("ErrorMessage", ErrorMessage);
            info.AddValue("Version", Version);
            info.AddValue("UseCustomPropertyGrid", UseCustomPropertyGrid);
            info.AddValue("HardwareType", HardwareType);
            info.AddValue("Container", Container);
            info.AddValue("ControllerConnectionsXml", ControllerConnectionsXml);
            info.AddValue("ControllerPortGroupId", ControllerPortGroupId);
            info.AddValue("SerialNumber", SerialNumber);
            info.AddValue("EncryptedPassword", EncryptedPassword);
            info.AddValue("EncryptedMasterKey", EncryptedMasterKey);
            info.AddValue("IsCommissioned", IsCommissioned);
            info.AddValue("FirmwareVersion", FirmwareVersion);
            info.AddValue("StandbyFirmwareVersion", StandbyFirmwareVersion);
            info.AddValue("ActiveChip", ActiveChip);
        }
        #endregion //ISerializable Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the data object.
        /// </summary>
        /// <value>
        /// The data object.
        /// </value>
        [Browsable(false)]
        public ConfigurationBase DataObject
        {
            get
            {
                return _dataObject;
            }

            set
            {
                _dataObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the logical id.
        /// </summary>
        /// <value>The logical id.</value>
        [TypeConverter(typeof(SolroviaGenericLogicalIdConverter))]
        public override int LogicalId
        {
            // Reads and writes the data object's Id, so it throws while no data object is set.
            get { return _dataObject.Id; }
            set { _dataObject.Id = value; }
        }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        [Browsable(false)]
        public override string ObjectName
        {
            get
            {
                return base.ObjectName;
            }
            set
            {
                base.ObjectName = value;
            }
        }

        /// <summary>
        /// Gets or sets the physical id.
        /// </summary>
        /// <value>The physical id.</value>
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

        /// <summary>
        /// Gets or sets the hardware type.
        /// </summary>
        /// <value>
        /// The hardware type.
        /// </value>
        [Browsable(false)]
        [LocDisplayName("Controller_Display_HardwareType")]
        [LocCategory("Controller_Category_HardwareType")]
        [MainProperty(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(HardwareType8003Converter))]
        public HardwareType? HardwareType { get; set; }

        #region Container

        /// <summary>
        /// Gets or sets the container.
        /// </summary>
        /// <value>The container.</value>
        [Browsable(false)]
        public AlveVikGenericNodeContainer Container
        {
            get
            {
                // The container is created lazily, and on every get it is re-pointed at this
                // wrapper and the current data object. A deserialized container is therefore
                // rebound before use.
                if (container == null)
                    container = new AlveVikGenericNodeContainer();
                container.ParentObject = this;
                container.DataObject = _dataObject;

                return container;
            }
            set
            {
                container = value;
            }
        }
        #endregion

        #region ControllerConnections

        /// <summary>
        /// Gets or sets the controller connections.
        /// </summary>
        /// <value>The controller connections.</value>
        [LocDisplayName("Controller_Display_Connections")]
        [LocCategory("Controller_Category_Connection")]
        [MainProperty(true)]
        [Editor(typeof(ControllerConnectionCollectionEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        public ControllerConnectionCollection ControllerConnections
        {
            get
            {
                if (this.controllerConnections == null)
                {
                    this.controllerConnections = new ControllerConnectionCollection();
                }

                return this.controllerConnections;
            }
        }

        /// <summary>
        /// Gets or sets the controller connections.
        /// </summary>
        /// <value>The controller connections.</value>
        [Browsable(false)]
        public string ControllerConnectionsXml
        {
            get
            {
                string result;
                // A null or empty collection is saved as an empty string, and the setter turns an
                // empty string back into an empty collection.
                if (controllerConnections == null || controllerConnections.Count == 0)
                {
                    result = string.Empty;
                }
                else
                {
                    result = this.ControllerConnections.ToXml();
                }

                return result;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    controllerConnections = new ControllerConnectionCollection();
                }
                else
                {
                    controllerConnections = ControllerConnectionCollection.FromXml(value);
                }
            }
        }
        #endregion

        #region ControllerPortGroupId

        /// <summary>
        /// Gets or sets the controller port group id.
        /// </summary>
        /// <value>The controller port group id.</value>
        [LocDisplayName("SolroviaPort_Display_PortGroup")]
        [LocCategory("AlveVik_Category_Identification")]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerPortGroupIdConverter))]
        [Browsable(false)]
        public int ControllerPortGroupId
        {
            get
            {
                return controllerPortGroupId;
            }

            set
            {
                // Records the port group id only once, on the first assignment, so
                // OriginalControllerPortGroupId later reports what the group was before any edit.
                // While Id <= 0 the object is new and the recorded value is the field's current
                // value, the default of 0 on a fresh instance. Otherwise the incoming value
                // becomes the original. Example: for a saved port (Id 12) whose first assignment
                // is 3, the original is 3, and a later assignment of 5 leaves it at 3.
                if (originalControllerPortGroupId == -1)
                {
                    // keep the initial value
                    originalControllerPortGroupId = Id <= 0 ? controllerPortGroupId : value;
                }

                controllerPortGroupId = value;
            }
        }

        /// <summary>
        /// Gets the original controller port group id.
        /// </summary>
        /// <value>The original controller port group id.</value>
        [Browsable(false)]
        public int OriginalControllerPortGroupId
        {
            get
            {
                return originalControllerPortGroupId;
            }
        }
        #endregion

        #region Controller properties

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        [Browsable(false)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the encrypted password.
        /// </summary>
        /// <value>The encrypted password.</value>
        [Browsable(false)]
        public string EncryptedPassword { get; set; }

        /// <summary>
        /// Gets or sets the encrypted master key.
        /// </summary>
        /// <value>The encrypted master key.</value>
        [Browsable(false)]
        public string EncryptedMasterKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is commissioned.
        /// </summary>
        /// <value><c>true</c> if this instance is commissioned; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool IsCommissioned { get; set; }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        /// <value>The firmware version.</value>
        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_FirmwareVersion")]
        [Browsable(false)]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        /// <value>The firmware version.</value>
        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_StandbyFirmwareVersion")]
        [Browsable(false)]
        public string StandbyFirmwareVersion{ get; set; }

        /// <summary>
        /// The active chipset flag. Is the controller running on the active chip or not?
        /// </summary>
        [Browsable(false)]
        public ControllerRestartType ActiveChip { get; set; }
        #endregion

        /// <summary>
        /// Gets the list of warning messages regarding incorrect settings.
        /// </summary>
        [Browsable(false)]
        public IList<string> ComplianceLevelWarningMessage
        {
            get 
            {
                if (complianceLevelWarningMessage == null)
                    complianceLevelWarningMessage = new List<string>();
                return complianceLevelWarningMessage;
            }
        }
        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// This method should be used to fill a table with the properties that need to be saved in the database
        /// </summary>
        /// <param name="propertiesToFill">Datatable to fill</param>
        /// <param name="addClassProperty">Fils whether class name and type will be added to the properties</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new System.ArgumentNullException("propertiesToFill");
            }

            // The class name row is added first and is built from the data object's runtime type,
            // so the object can be recreated from the saved rows. A null data object throws here.
            AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", _dataObject.GetType().FullName);

            base.GetPropertiesToSave(propertiesToFill, false);

            if (HardwareType != null)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", HardwareType.Value, "Enum");
            }

            // Device8003Configuration is tested before DeviceConfigurationBase, so controllers
            // save the full controller set rather than only the firmware pair.
            if (_dataObject is Solrovia.Configuration.ConfigurationCommon.Device8003Configuration)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "ControllerConnectionsXml", this.ControllerConnectionsXml);
                AddPropertyValue(propertiesToFill, string.Empty, "SerialNumber", this.SerialNumber);
                AddPropertyValue(propertiesToFill, string.Empty, "EncryptedPassword", this.EncryptedPassword);
                AddPropertyValue(propertiesToFill, string.Empty, "EncryptedMasterKey", this.EncryptedMasterKey);
                AddPropertyValue(propertiesToFill, string.Empty, "IsCommissioned", this.IsCommissioned);
                AddPropertyValue(propertiesToFill, string.Empty, "FirmwareVersion", this.FirmwareVersion);
                AddPropertyValue(propertiesToFill, string.Empty, "StandbyFirmwareVersion", this.StandbyFirmwareVersion);
                AddPropertyValue(propertiesToFill, string.Empty, "ActiveChip", this.ActiveChip);
                this.Container.GetPropertiesToSave("Container", propertiesToFill);
            }
            else if (_dataObject is Solrovia.Core.Contracts.DeviceConfigurationBase)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "FirmwareVersion", this.FirmwareVersion);
                AddPropertyValue(propertiesToFill, string.Empty, "StandbyFirmwareVersion", this.StandbyFirmwareVersion);
                this.Container.GetPropertiesToSave("Container", propertiesToFill);
            }
            else if (_dataObject is Port8003ConfigurationBase)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "ControllerPortGroupId", this.ControllerPortGroupId);
                this.Container.GetPropertiesToSave("Container", propertiesToFill);
            }

            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the solrovia objekt save parameters.
        /// </summary>
        /// <param name="alveVikId">The solrovia objekt id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name.</param>
        /// <param name="idOfParent">The id of parent.</param>
        /// <param name="id">The id.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(
            out long alveVikId,
            out string nodeType,
            out long? nodeId,
            out string name,
            out long? idOfParent,
            out int id,
            out int? regionId)
        {
            alveVikId = Id;
            // NONE is saved as "None"; every other type is saved under its enum name.
            nodeType = AlveVikType == OpenAlveVikType.NONE ? "None" : AlveVikType.ToString();
            nodeId = null;
            name = AlveVikType.ToString();
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            bool isValid = true;

            // Perform validation on base properties first.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_NoLogicalId");
                isValid = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                isValid = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                isValid = false;
            }
            // Perform validation according to attributes as defined.
            else if (!validateByAttribute())
            {
                isValid = false;
            }
            else
            {
                string error;
                // Node-level checks run only after the base and attribute checks pass, so at most
                // one error is reported.
                if (!AlveVikGenericValidator.ValidateNode(Container, SiteId, Id, Controller, out error))
                {
                    ErrorMessage = error;
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>True if validation is succeed, false otherwise</returns>
        public override bool ValidateData(string propName, object newValue)
        {
            bool isValid = true;

            // Clears the error first, so a call that passes leaves no stale message. propName is
            // not used, and every name runs the same base checks.
            this.ErrorMessage = string.Empty;
            switch (propName)
            {
            default:
                // Perform validation on base properties first.
                if (LogicalId <= 0)
                {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_NoLogicalId");
                    isValid = false;
                }
                else if (SiteId <= 0)
                {
                    ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                    isValid = false;
                }
                else if (ParentId <= 0)
                {
                    ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                    isValid = false;
                }
                break;
            }

            return isValid;
        }

        public bool ValidateDataToMeetComplianceLevel(ComplianceLevel complianceLevel)
        {
            bool isValid = true;
            // Clears the warnings before each run, so the list reflects only the latest check.
            ComplianceLevelWarningMessage.Clear();

            if (complianceLevel == ComplianceLevel.NONE)
                return isValid;

            // Special configuration for 8003 controllers
            if (AlveVikType == OpenAlveVikType.Device8003Configuration
                || AlveVikType == OpenAlveVikType.Port8003PacketizingGenericConfiguration)
            {
                // Perform validation according to attributes as defined.
                if (!validateByComplianceLevelAttribute())
                {
                    isValid = false;
                }
            }
            else if (AlveVikType == OpenAlveVikType.Port8003IPPortConfiguration)
            {
                // Perform validation according to attributes as defined.
                if (!validateByComplianceLevelAttribute())
                {
                    isValid = false;
                }
                if (this.Controller != null)
                {
                    // only legacy controller do not support security
                    var controllerWrapper = this.Controller.GetAlveVik(this.ParentId) as AlveVikGeneric;
                    var ctrl = controllerWrapper == null ? null : controllerWrapper.DataObject as Device8003Configuration;
                    if (ctrl != null && ctrl.AllowCommandsAndDtpWithoutKeypadUser == false)
                    {
                        string message;
                        if (!AlveVikGenericValidator.CheckUsersSetup(SiteId, this.Controller, out message))
                        {
                            ComplianceLevelWarningMessage.Add(message);
                            isValid = false;
                        }
                        else
                        {
                            ComplianceLevelWarningMessage.Add(ResourceManager.GetString("AlveVikGeneric_Warn_UsersDownloaded"));
                            // Returns false even when the user check passes, so the caller still
                            // shows the users-downloaded notice.
                            isValid = false; // still notice display for users downloaded.
                        }
                    }
                }
            }

            return isValid;
        }
        /// <summary>
        /// Serializes the object to a byte array
        /// </summary>
        /// <returns>The serialized object</returns>
        public byte[] SerializeObject()
        {
            // The grid edits go into the UserDefined rows, so they have to be copied onto the data
            // object before it is serialized. UserDefined is then cleared to null, which means it
            // must be rebuilt with InitUserDefinedProperties before it is used again after this
            // call.
            updateDataObject();
            UserDefined = null;
            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(this);
        }

        /// <summary>
        /// Gets the updated data object.
        /// </summary>
        /// <returns></returns>
        public ConfigurationBase GetUpdatedDataObject()
        {
            // Copies the edited UserDefined rows onto the data object first. Without that step the
            // caller would get the values as they were when the rows were built.
            updateDataObject();
            return _dataObject;
        }

        /// <summary>
        /// Inits the user defined properties.
        /// </summary>
        public void InitUserDefinedProperties()
        {
            getObjectProperties(_dataObject);
        }

        /// <summary>
        /// Re initializes the areas property from data object.
        /// </summary>
        public void InitAreasProperty()
        {
            // Throws if UserDefined is null. When there is no AreaId row, Areas is left unchanged.
            DataRow areaIdRow = UserDefined.AsEnumerable().FirstOrDefault(dr => dr["Name"].ToString() == "AreaId");
            if (areaIdRow != null)
                Areas = areaIdRow["Value"].ToString();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the object properties.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        private void getObjectProperties(ConfigurationBase dataObject)
        {
            foreach (PropertyInfo propertyInfo in dataObject.GetType().GetProperties())
            {
                string name = propertyInfo.Name;
                object propertyValue = propertyInfo.GetValue(dataObject, null);
                string typeName = propertyInfo.PropertyType.Name;

                // Special ignore for controller. The popup form edits this itself.
                if (name == "HardwareType")
                {
                    continue;
                }

                // NOTE: Following mapping of id and name set the ID and Name properties of the AlveVik
                if (name == "Id")
                {
                    // Mirrors the data object's Id and Name onto the wrapper, and still adds them
                    // as rows below.
                    base.LogicalId = (int)propertyValue;
                }
                else if (name == "Name")
                {
                    ObjectName = (propertyValue == null) ? null : propertyValue.ToString();
                }

                Dictionary<string, object> attributes = getPropertyAttributes(propertyInfo);
                object objCategory = null;
                // Category comes from any one-argument attribute named Category. When there is
                // none, the row falls under "General".
                if (attributes.ContainsKey("Category"))
                    attributes.TryGetValue("Category", out objCategory);
                string strCategory = (objCategory != null) ? objCategory.ToString() : "General";

                // Non-null array properties and class properties from the Solrovia namespace are
                // stored as XML without a declaration, so setPropertyValue can deserialize them
                // again.
                if ((propertyInfo.PropertyType.IsArray || (propertyInfo.PropertyType.IsClass
                    && propertyInfo.PropertyType.FullName.StartsWith("Solrovia."))) && propertyValue != null)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(propertyInfo.PropertyType);
                    StringBuilder sb = new StringBuilder();
                    XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { OmitXmlDeclaration = true };
                    using (XmlWriter xmlWriter = XmlWriter.Create(sb, xmlWriterSettings))
                    {
                        xmlSerializer.Serialize(xmlWriter, propertyValue);
                    }
                    propertyValue = sb.ToString();
                }
                else if (propertyInfo.PropertyType == typeof(DateTime))
                {
                    // Dates are stored in the round-trip "o" format that updateDataObject parses
                    // back.
                    propertyValue = ((DateTime)propertyValue).ToString("o");
                }
                else if (propertyInfo.PropertyType.BaseType == typeof(Enum))
                {
                    propertyValue = propertyValue.ToString();
                }

                AddUserDefinedPropertyWithValue(name, propertyValue, typeName, strCategory);
            }
        }

        /// <summary>
        /// Updates the data object.
        /// </summary>
        private void updateDataObject()
        {
            // Throws if UserDefined is null, for example after SerializeObject has cleared it.
            // Each row is written through setPropertyValue, and rows with no matching public
            // writable property on the data object are ignored.
            foreach (DataRow row in UserDefined.Rows)
            {
                string name = row["Name"].ToString();
                object value = row["Value"];
                setPropertyValue(name, value);
            }
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        private void setPropertyValue(string name, object value)
        {
            PropertyInfo propertyInfo = _dataObject.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (null != propertyInfo && propertyInfo.CanWrite)
            {
                // Also copies HardwareType onto the wrapper before the general assignment below.
                // The cast is a plain unbox, so the row value must already be a HardwareType.
                if (name == "HardwareType")
                {
                    HardwareType = (HardwareType)value;
                }

                // Strings for enum and TimeSpan properties are parsed by the type's TypeConverter,
                // which is the reverse of the enum ToString in getObjectProperties. A bad name
                // makes the converter throw.
                if ((propertyInfo.PropertyType.BaseType.Name == "Enum" || propertyInfo.PropertyType == typeof(TimeSpan)) && value is string)
                {
                    TypeConverter cvt = TypeDescriptor.GetConverter(propertyInfo.PropertyType);
                    object enumValue = cvt.ConvertFrom(value);
                    propertyInfo.SetValue(_dataObject, enumValue, null);
                }
                else if (propertyInfo.PropertyType == typeof(DateTime) && value is string)
                {
                    // Expects the round-trip "o" format written by getObjectProperties. Any other
                    // date text makes ParseExact throw.
                    DateTime dateValue = DateTime.ParseExact(value.ToString(), "o", null, DateTimeStyles.AssumeLocal);
                    propertyInfo.SetValue(_dataObject, dateValue, null);
                }
                else if (propertyInfo.PropertyType.IsArray || (propertyInfo.PropertyType.IsClass && propertyInfo.PropertyType.FullName.StartsWith("Solrovia.")))
                {
                    if (value != null && value is string && !string.IsNullOrEmpty((string)value))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(propertyInfo.PropertyType);
                        using (StringReader reader = new StringReader((string)value))
                        {
                            object obj = xmlSerializer.Deserialize(reader);
                            propertyInfo.SetValue(_dataObject, obj, null);
                            // AreaIds also rebuilds the comma-separated Areas string. Example: [4,
                            // 7] becomes "4,7". The cast assumes AreaIds is an int array.
                            if (name == "AreaIds")
                                Areas = string.Join(",", ((int[])obj).Select(p => p.ToString()).ToArray());
                        }
                    }
                }
                else
                {
                    // All other values are converted to the property type with Convert.ChangeType.
                    // A null value aimed at a value type, or text that cannot be converted, throws
                    // here.
                    object safeValue = Convert.ChangeType(value, propertyInfo.PropertyType);
                    propertyInfo.SetValue(_dataObject, safeValue, null);
                }
            }
        }

        /// <summary>
        /// Gets the property attributes.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        private static Dictionary<string, object> getPropertyAttributes(PropertyInfo property)
        {
            var dict = new Dictionary<string, object>();
            foreach (var attribute in property.GetCustomAttributesData())
            {
                // Only attributes with exactly one constructor argument are kept, keyed by the
                // type name with a trailing "Attribute" removed. Example: CategoryAttribute("X")
                // becomes Category => "X". When two attributes reduce to the same key, the later
                // one overwrites the earlier.
                if (attribute.ConstructorArguments.Count == 1)
                {
                    string typeName = attribute.Constructor.DeclaringType.Name;
                    // Nine is the length of "Attribute".
                    if (typeName.EndsWith("Attribute")) typeName = typeName.Substring(0, typeName.Length - 9);
                    dict[typeName] = attribute.ConstructorArguments[0].Value;
                }
            }
            return dict;
        }

        /// <summary>
        /// Validates the by attribute.
        /// </summary>
        /// <returns>Return true if validation is passed, false otherwise.</returns>
        private bool validateByAttribute()
        {
            bool isValid = true;

            // Each property stops at its first failing attribute, but the loop goes on to the next
            // property. ErrorMessage is overwritten each time, so only the last failure found is
            // reported.
            foreach (PropertyInfo propertyInfo in _dataObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var attributes = propertyInfo.GetCustomAttributes().OfType<ValidationAttribute>().ToList();
                foreach (ValidationAttribute attribute in attributes)
                {
                    if (!attribute.TryValidate(propertyInfo.GetValue(_dataObject)))
                    {
                        if (attribute.GetType() == typeof(RangeAttribute))
                        {
                            RangeAttribute rangeAttr = (RangeAttribute)attribute;
                            // For power supply values shown through IntegerToFloatConverter, the
                            // range bounds are stored in thousandths and are displayed divided by
                            // 1000. Example: 13500 becomes "13.50".
                            if (_dataObject is Device8303PowerSupplyConfiguration && isFloatingProperty(propertyInfo.Name))
                            {
                                string minString = ((decimal)rangeAttr.Minimum / 1000m).ToString("0.00", CultureInfo.InvariantCulture);
                                string maxStirng = ((decimal)rangeAttr.Maximum / 1000m).ToString("0.00", CultureInfo.InvariantCulture);
                                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_" + propertyInfo.Name + "OutOfRange"),
                                    minString, maxStirng);
                            }
                            else
                                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_" + propertyInfo.Name + "OutOfRange"),
                                    rangeAttr.Minimum, rangeAttr.Maximum);
                        }
                        else if (attribute.GetType() == typeof(StringLengthAttribute))
                        {
                            StringLengthAttribute strAttr = (StringLengthAttribute)attribute;
                            ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_" + propertyInfo.Name + "OutOfRange"),
                                strAttr.Minimum, strAttr.Maximum);
                        }
                        else if (attribute.GetType() == typeof(TimeSpanRangeAttribute))
                        {
                            TimeSpanRangeAttribute timeAttr = (TimeSpanRangeAttribute)attribute;
                            // The attribute bounds are in milliseconds and are formatted as
                            // TimeSpan values. Example: 1500 becomes 00:00:01.5000000.
                            ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_" + propertyInfo.Name + "OutOfRange"),
                                new TimeSpan(0, 0, 0, 0, timeAttr.Minimum), new TimeSpan(0, 0, 0, 0, timeAttr.Maximum));
                        }
                        else
                        {
                            ErrorMessage = ResourceManager.GetString("AlveVikGeneric_Error_" + propertyInfo.Name);
                        }

                        isValid = false;
                        break;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Validates the by compliance level attribute.
        /// </summary>
        /// <returns>Return true if validation is passed, false otherwise.</returns>
        private bool validateByComplianceLevelAttribute()
        {
            bool isValid = true;

            foreach (PropertyInfo propertyInfo in _dataObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var attributes = propertyInfo.GetCustomAttributes().OfType<ComplianceLevelValidationAttribute>().ToList();
                foreach (ComplianceLevelValidationAttribute attribute in attributes)
                {
                    // Failures here are added as warnings instead of being set as an error, so
                    // every failing property gets its own message in the list.
                    if (!attribute.TryValidate(propertyInfo.GetValue(_dataObject)))
                    {
                        if (attribute is ComplianceLevelRangeAttribute)
                        {
                            ComplianceLevelRangeAttribute rangeAttr = (ComplianceLevelRangeAttribute)attribute;
                            ComplianceLevelWarningMessage.Add(string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Warning_" + propertyInfo.Name + "OutOfRange"),
                                rangeAttr.Minimum, rangeAttr.Maximum));
                        }
                        else if (attribute is ComplianceLevelTimeSpanRangeAttribute)
                        {
                            ComplianceLevelTimeSpanRangeAttribute timeAttr = (ComplianceLevelTimeSpanRangeAttribute)attribute;
                            ComplianceLevelWarningMessage.Add(string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Warning_" + propertyInfo.Name + "OutOfRange"),
                                new TimeSpan(0, 0, 0, 0, timeAttr.Minimum), new TimeSpan(0, 0, 0, 0, timeAttr.Maximum)));
                        }
                        else
                        {
                            ComplianceLevelWarningMessage.Add(ResourceManager.GetString("AlveVikGeneric_Warning_" + propertyInfo.Name));
                        }

                        isValid = false;
                        break;
                    }
                }
            }

            return isValid;
        }

        // This function checks the type of property. If it is floating, returns true otherwise, false.
        // The purpose of this function is to handle the format issue on erroor message.
        private bool isFloatingProperty(string name)
        {
            bool isFloating = false;
            // Looks the property up by name on the container type, not on the data object. A
            // property with no counterpart there counts as not floating.
            PropertyInfo propertyInfo = Container.GetType().GetProperty(name);
            if (propertyInfo != null)
            {
                TypeConverterAttribute converter = propertyInfo.GetCustomAttribute(typeof(TypeConverterAttribute)) as TypeConverterAttribute;
                if (converter != null)
                {
                    isFloating = converter.ConverterTypeName == typeof(IntegerToFloatConverter).AssemblyQualifiedName;
                }
            }
            return isFloating;
        }
        #endregion
    }

    /// <summary>
    /// Class used to build the basic ports available on a processor.
    /// </summary>
    public sealed class AlveVikGenericCreator
    {
        private AlveVikGenericCreator()
        {
        }

        /// <summary>
        /// Create all of the ports for the specified controller.
        /// These ports are the ports that will be present on all controllers by default.
        /// </summary>
        /// <param name="controller">The controller</param>
        /// <returns>A list of ports for the specified controller.</returns>
        public static IList<AlveVikGeneric> CreateAllPorts(AlveVikGeneric controller)
        {
            List<AlveVikGeneric> dataObjects = new List<AlveVikGeneric>();
            Port8003IPPortConfiguration ethernetPort = new Port8003IPPortConfiguration();
            ethernetPort.SetDefaults();
            ethernetPort.Id = 1;
            AlveVikGeneric alveVikGenericEthernet = new AlveVikGeneric(ethernetPort, OpenAlveVikType.Port8003Configuration, ethernetPort.Id);

            // Before this assignment Id is still <= 0, so the original group id is recorded as 0,
            // not 1.
            alveVikGenericEthernet.ControllerPortGroupId = 1;      //Default is the only port group
            // The parent is controller.Id, the record id, while ParentDeviceId below takes the
            // controller's LogicalId.
            alveVikGenericEthernet.ParentId = controller.Id;   //Default parent to controller; this can be modified when saved

            alveVikGenericEthernet.SiteId = controller.SiteId;  //Default the site id to the controller's site id

            ethernetPort.Name = ResourceManager.GetString("DefaultPortNameConstants_OnboardEthernetPort");
            ethernetPort.ParentDeviceId = controller.LogicalId;

            // The rows are built only after Name and ParentDeviceId are set on the configuration,
            // so the rows carry those values.
            alveVikGenericEthernet.InitUserDefinedProperties();
            dataObjects.Add(alveVikGenericEthernet);

            //RS485 RD/DTP
            Port8003RS485DeviceLoopPortConfiguration RS485 = new Port8003RS485DeviceLoopPortConfiguration();
            RS485.SetDefaults();
            RS485.Id = 2;

            // RS485 sets no port group, so the original group id stays -1 until something first
            // assigns one.
            alveVikGenericEthernet = new AlveVikGeneric(RS485, OpenAlveVikType.Port8003Configuration, RS485.Id);
            alveVikGenericEthernet.ParentId = controller.Id;   //Default parent to controller; this can be modified when saved

            alveVikGenericEthernet.SiteId = controller.SiteId;  //Default the site id to the controller's site id

            RS485.Name = ResourceManager.GetString("DefaultPortNameConstants_RS485Port");
            RS485.ParentDeviceId = controller.LogicalId;

            alveVikGenericEthernet.InitUserDefinedProperties();
            dataObjects.Add(alveVikGenericEthernet);

            return dataObjects;
        }
    }
}
