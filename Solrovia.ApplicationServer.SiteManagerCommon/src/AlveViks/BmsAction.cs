/*
 * Models a building-management action tied to a BMS device, and handles how it is edited, saved
 * and validated. Changing ActionType can replace the Settings object, and every read of Settings
 * copies this action's Controller and SiteId into it. InternalId is given a value the first time
 * it is read: the code asks the Controller for every BmsAction row on the site and takes the next
 * free number. ValidateData checks the ids, then the InternalId's range and whether another action
 * already uses it, then the BACnet rules, and the first failure sets ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Solrovia.Diagnostics;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A class that represents a BmsAction instance.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class BmsAction : AlveVik
    {
        #region Fields

        /// <summary>
        /// Backing field for ActionType; its setter uses the new value to decide whether Settings
        /// must be replaced.
        /// </summary>
        private BmsActionType actionType;
        /// <summary>
        /// Zero means no internal id has been given yet, so the InternalId getter works one out
        /// when it is read.
        /// </summary>
        private int internalId;
        /// <summary>
        /// Starts as a BACnetAction so Settings is not null even before ActionType is ever set.
        /// </summary>
        private BmsActionSettings settings = new BACnetAction();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BmsAction"/> class.
        /// </summary>
        public BmsAction()
            : base(OpenAlveVikType.BmsAction)
        {
        }

        #endregion

        #region Properties

        #region Connection

        /// <summary>
        /// Gets or sets the type of BMS action
        /// </summary>
        /// <value>The type of BMS action.</value>
        [LocDisplayName("BmsAction_Display_ActionType")]
        [LocCategory("BmsAction_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [SolroviaResourceEnum("BmsAction_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BmsAction_Description_ActionType")]
        [RtuConfigurationBlock("BM2")]
        public BmsActionType ActionType
        {
            get
            {
                return actionType;
            }
            set
            {
                // Stays null unless the settings have to change, so the current settings and their
                // values are kept when the type is set again to the same value.
                BmsActionSettings newSettings = null;
                actionType = value;
                switch (actionType)
                {
                    case BmsActionType.BACnetAction:
                        // A new BACnetAction is made only when there are no settings or they are
                        // of another type; any other action type leaves Settings as it is.
                        if (Settings == null || Settings.GetType() != typeof(BACnetAction))
                            newSettings = new BACnetAction();
                        break;
                }

                if (newSettings != null)
                {
                    // The new settings get this action's current Controller and SiteId before they
                    // are stored.
                    newSettings.Controller = this.Controller;
                    newSettings.SiteId = this.SiteId;

                    Settings = newSettings;
                }
            }
        }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>The device id.</value>
        [Browsable(true)]
        [LocDisplayName("BmsAction_Display_BmsDeviceId")]
        [LocCategory("BmsAction_Category_Connection", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(BACnetDeviceIdConverter))]
        [LocDescription("BmsAction_Description_BmsDeviceId")]
        [RtuConfigurationBlock("BM2")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set
            {
                base.ParentId = value;
                // Runs after the base has stored the new parent, so it sees the updated ParentId.
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets the Id of Controller AlveVik.
        /// </summary>
        /// <value>The Id of Controller AlveVik.</value>
        [ReadOnly(true)]
        [LocDisplayName("BmsAction_Display_ControllerId")]
        [LocCategory("BmsAction_Category_Connection", 2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("BmsAction_Description_ControllerId")]
        public long ControllerId  { get; set; }

        /// <summary>
        /// Gets or sets the internal Id of the action
        /// </summary>
        /// <value>The internal Id of the action.</value>
        [LocDisplayName("BmsAction_Display_Internal")]
        [LocCategory("BmsAction_Category_Connection", 2)]
        [PropertyOrder(4)]
        [MainProperty(false)]
        [TypeConverter(typeof(BmsActionInernalIdConverter))]
        [LocDescription("BmsAction_Description_Internal")]
        [RtuConfigurationBlock("BM2")]
        public int InternalId
        {
            get
            {
                // The value is worked out when first read; getNextInternalId returns 0 when there
                // is no Controller or parent, so the field stays 0 and the lookup runs again on
                // the next read.
                if (this.internalId == 0)
                {
                    this.internalId = this.getNextInternalId();
                }
                return internalId;
            }
            set
            {
                internalId = value;
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Gets or sets the action settings.
        /// </summary>
        /// <value>The action settings.</value>
        [LocDisplayName("BmsAction_Display_Settings")]
        [LocCategory("BmsAction_Category_Settings", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BmsAction_Description_Settings")]
        [RtuConfigurationBlock("BM2")]
        public BmsActionSettings Settings
        {
            get
            {
                // Each read pushes the current Controller and SiteId into the settings, so they
                // follow any change to this action; null settings are returned as they are.
                if (settings != null)
                {
                    settings.Controller = this.Controller;
                    settings.SiteId = SiteId;
                }
                return settings;
            }
            set { settings = value; }
        }

        #endregion

        #region From AlveVik

        /// <summary>
        /// Gets or sets the physical Id.
        /// </summary>
        /// <value>The physical Id.</value>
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

        #endregion

        #endregion

        #region Methods

        #region GetPropertiesToSave, GetAlveVikSaveParameters, ValidateData

        /// <summary>
        /// Fills the given DataTable with properties of this AlveVik for saving purposes.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        /// <param name="addClassProperty">If set to true, the "__ClassName" property will added to "properties to save".</param>
        public override void GetPropertiesToSave(System.Data.DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // add property to see what this object fully type
            if (addClassProperty)
                AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);

            // The base is called with false so "__ClassName" is added at most once, by the check
            // above.
            base.GetPropertiesToSave(propertiesToFill, false);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ActionType", ActionType);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ControllerId", ControllerId);
            // Reading InternalId here can trigger the Controller lookup that gives it a value.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "InternalId", InternalId);
            // Settings write their own rows under the "Settings" prefix; nothing is written when
            // there are no settings.
            if (Settings != null ) Settings.GetPropertiesToSave("Settings", propertiesToFill);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the AlveVik save parameters.
        /// </summary>
        /// <param name="alveVikId">The AlveVik id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name.</param>
        /// <param name="idOfParent">The id of parent.</param>
        /// <param name="id">The id.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId
            , out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;

            nodeType = null;
            nodeId = null;
            name = "BmsAction";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the AlveVik data.
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        public override bool ValidateData()
        {
            bool valid = true;
            // Cleared first so a message left from an earlier failed run does not stay after a
            // valid one.
            this.ErrorMessage = string.Empty;

            // The checks run in order and the first failure stops the rest, so ErrorMessage only
            // ever holds one reason.
            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                valid = false;
            }
            else if (this.SiteId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                valid = false;
            }
            else if (this.ParentId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("BmsAction_Error_NoDevice");
                valid = false;
            }
            else if (!checkInternalId())
            {
                // checkInternalId has already set ErrorMessage, so only the result is recorded
                // here.
                valid = false;
            }
            else if (ActionType == BmsActionType.BACnetAction && !checkBACnet())
            {
                // Only BACnet actions get this extra check, which also writes its own
                // ErrorMessage.
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Works out the next internal id: the highest InternalId among the site's BmsAction rows
        /// plus one, then capped at the device limit. For example, existing ids 3 and 7 give 8,
        /// which becomes MaxActionPoints if that is smaller. Because of the cap, the result can be
        /// an id that is already used, and checkInternalId then rejects it.
        /// </summary>
        private int getNextInternalId()
        {
            int id = 0;
            if (Controller != null
                && this.ParentId > 0)
            {
                // Call Controller.GetAlveVikCollectionNodeContentDetail, which returns a byte array object that which deserializes to a DataTable
                object[] array = new object[] { OpenAlveVikType.BmsAction, this.SiteId };
                byte[] collectionDataArray = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(array));
                DataTable typeList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(collectionDataArray).Copy();
                // Max over an empty table gives DBNull, which is why the first action on a site
                // gets 1.
                object aggreegation = typeList.Compute("Max(InternalId)", "");
                if (aggreegation != DBNull.Value)
                    id = (int)aggreegation + 1; 
                else
                    id = 1;

                // Stays 0 for any BmsType other than BACnet, so the cap below turns the id into 0
                // and it counts as not yet given.
                int maxNumber = 0;

                // The parent device is looked up to choose the limit that fits its BMS type.
                BmsDevice device = (BmsDevice)Controller.GetAlveVik(this.ParentId) as BmsDevice;
                switch (device.BmsType)
                {
                    case BmsType.BACnet:
                        maxNumber = DeviceBACnet.MaxActionPoints;
                        break;
                }
                if (id > maxNumber) 
                    id = maxNumber;
            }
            return id;
        }

        /// <summary>
        /// Returns true only when InternalId is between 1 and the device limit and no other action
        /// on the site uses it; with no Controller the check passes without looking.
        /// </summary>
        private bool checkInternalId()
        {
            bool valid = true;
            if (Controller != null)
            {
                int max = 0;
                BmsDevice device = (BmsDevice)Controller.GetAlveVik(this.ParentId) as BmsDevice;
                switch (device.BmsType)
                {
                    case BmsType.BACnet:
                        DeviceBACnet deviceBacnet = device.DeviceHardware as DeviceBACnet;
                        if (deviceBacnet != null)
                            max = DeviceBACnet.MaxActionPoints;
                        break;
                }

                // Reading InternalId here can first give it a value through getNextInternalId.
                if (InternalId <= 0
                    || InternalId > max)
                {
                    // The message is filled with the allowed range, 1 to max, using invariant
                    // formatting.
                    this.ErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceManager.GetString("BmsAction_Error_InternalIdNotXToY"), 1, max);
                    valid = false;
                }
                else 
                {
                    // Call Controller.GetAlveVikCollectionNodeContentDetail, which returns a byte array object that which deserializes to a DataTable
                    object[] array = new object[] { OpenAlveVikType.BmsAction, this.SiteId };
                    byte[] collectionDataArray = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(array));
                    DataTable typeList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(collectionDataArray).Copy();
                    // Rows with this action's own LogicalId are left out, so an action that has
                    // already been saved is not reported as clashing with itself.
                    var result = from line in typeList.AsEnumerable()
                                 where line.Field<int>("LogicalId") != this.LogicalId
                                 && line.Field<int>("InternalId") == InternalId
                                 select line;
                    if (result.Count() > 0)
                    {
                        // Only the first clashing row is named, formatted from its LogicalId and
                        // ObjectName.
                        string AppObjectName = CommonUtilities.FormatObjectName((int)result.ElementAt(0)["LogicalId"], (string)result.ElementAt(0)["ObjectName"]);
                        this.ErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceManager.GetString("BmsAction_Error_InternalIdUsed"), AppObjectName);
                        valid = false;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Fails straight away when the site has more than 16 BmsPoint rows (17 rows fail, 16
        /// pass), then passes the rest of the check to the BACnetAction settings.
        /// </summary>
        private bool checkBACnet()
        {
            bool valid = true;
            if (Controller != null)
            {
                // Call Controller.GetAlveVikCollectionNodeContentDetail, which returns a byte array object that which deserializes to a DataTable
                object[] array = new object[] { OpenAlveVikType.BmsPoint, this.SiteId };
                byte[] collectionDataArray = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(array));
                DataTable typeList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(collectionDataArray).Copy();
                if (typeList.Rows.Count > 16)
                {
                    this.ErrorMessage = ResourceManager.GetString("BmsAction_Error_ModbusOutputExceeded");
                    return false;
                }
            }

            // Reads the field instead of the property, so the Controller and SiteId refresh in the
            // Settings getter is skipped here; settings that are not a BACnetAction pass.
            BACnetAction action = settings as BACnetAction;
            if (action != null)
            {
                if (!action.ValidateData())
                {
                    // The settings' own message is copied so the caller sees it on this action.
                    this.ErrorMessage = action.ErrorMessage;
                    valid = false;
                }
            }
            return valid;
        }

        #endregion

        #endregion
    }
}
