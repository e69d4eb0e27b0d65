/*
 * Models a vault attached to a controller as an object that is edited in a property grid and saved
 * as property rows. Its settings fall into two groups. The per-vault settings are hardware,
 * address and access timing. The common settings are pre-open time, pre-alarm hasten time,
 * interlock mode and the interlock matrix; they are synced through the controller and written
 * separately by GetCommonPropertiesToSave. The interlock matrix is held twice: as a DataTable with
 * 16 boolean cells per row for editing, and as InterlockData, a comma-separated list with one
 * 16-bit number per row; constructComaSeparatedInterlockData and parseComaSeparatedInterlockData
 * convert between the two. Address assignment and validation query the controller for other vaults
 * and devices of the same site and record conflicts in ErrorMessage.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Cryptography;
using Solrovia.Attributes;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Globalization;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Serialization.Formatters.Asn1;
using System.IO;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Binary-serializable; among its own fields only vaultInterlockViewer is excluded from
    /// serialization.
    /// </summary>
    [Serializable()]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class Vault : AlveVik, ICommonProperties
    {
        #region Properties

        /// <summary>
        /// PhysicalId
        /// </summary>
        [LocDisplayName("Vault_Display_VaultControllerId")]
		[LocCategory("Vault_Category_Identification", 1)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(VaultDeviceConverter))]
        [ LocDescription("Vault_Description_VaultControllerId")]
        [RtuConfigurationBlock("RA0", 4, 1)]
        public override int PhysicalId
        {
            get
            {
                return base.PhysicalId;
            }
            set
            {
                // Asks for confirmation only when another vault under the same parent already uses
                // the value and a DisplayProvider exists. Without a DisplayProvider the value is
                // stored at once. Any answer other than Yes keeps the old value.
                if (!isPhysicalValueAvailable(value) && DisplayProvider != null)
                {
                    if (DisplayProvider.DisplayWarning("Vault_Warning_ReplacingPhysicalId", "Vault_Warning_EditVault") == System.Windows.Forms.DialogResult.Yes)
                    {
                        base.PhysicalId = value;
                    }
                }
                else
                {
                    base.PhysicalId = value;
                }
            }
        }

		/// <summary>
		/// Areas
		/// </summary>
		[LocDisplayName("AlveVik_Display_Area")]
		[LocCategory("AlveVik_Category_Identification", 1)]
		[Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
		[LocDescription("AlveVik_Description_Area")]
        [RtuConfigurationBlock("RA0", 5, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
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
        /// ParentId
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("Vault_Display_ControllerId")]
        [LocCategory("Vault_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [ LocDescription("Vault_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set 
            { 
                // The parent is stored before IdentifyRtuType runs, so the identification sees the
                // new controller.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// HardwareType
        /// </summary>
        [LocDisplayName("Device_Display_HardwareType")]
        [LocCategory("Device_Category_HardwareType", 3)]
        [ReadOnly(true)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [DefaultValue(HardwareType.Solrovia1076VC)]
        [ LocDescription("Device_Description_HardwareType")]
        public HardwareType HardwareType
        {
            get
            {
                // Each read hands the current Viewer and DisplayProvider to the hardware object.
                // This goes through the DeviceHardware getter, so a first read can also assign an
                // address and call the controller.
                if (DeviceHardware != null)
                {
                    DeviceHardware.Viewer = Viewer;
                    DeviceHardware.DisplayProvider = DisplayProvider;
                }
                return hardwareType;
            }
            set { hardwareType = value; }
        }
        private HardwareType hardwareType;

        /// <summary>
        /// DeviceHardware
        /// </summary>
        [LocDisplayName("Device_Display_DeviceHardware")]
        [LocCategory("Device_Category_HardwareType", 3)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [ LocDescription("Device_Description_DeviceHardware")]
        [RtuConfigurationBlock("RA0", 4, 1)]
        public DeviceSolrovia1076VC DeviceHardware
        {
            get
            {
                // An address of 0 means unassigned, and the first read picks one through
                // getNextAddress. Merely reading this property can therefore change the stored
                // address and query the controller.
                if (deviceHardware.Address == 0)
                    deviceHardware.Address = getNextAddress();
                return deviceHardware;
            }
            set { deviceHardware = value; }
        }
        private DeviceSolrovia1076VC deviceHardware;

        int waitTimeBeforeOpeningVault;
        [LocDisplayName("Vault_Display_WaitTimeBeforeOpeningVault")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [DefaultValue(true)]
        [PropertyOrder(1)]
		[ LocDescription("Vault_Description_WaitTimeBeforeOpeningVault")]
        [RtuConfigurationBlock("RA0", 6, 1)]
        /// <summary>
        /// WaitTimeBeforeOpeningVault
        /// </summary>
        public int WaitTimeBeforeOpeningVault
        {
            get { return waitTimeBeforeOpeningVault; }
            set { waitTimeBeforeOpeningVault = value; }
        }

        bool permanentAccess;
        [LocDisplayName("Vault_Display_PermanentAccess")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [PropertyOrder(2)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
		[ LocDescription("Vault_Description_PermanentAccess")]
        [RtuConfigurationBlock("RA0", 7, 1)]
        /// <summary>
        /// PermanentAccess
        /// </summary>
        public bool PermanentAccess
        {
            get { return permanentAccess; }
            set { permanentAccess = value; }
        }

        int vaultAccessDuration;
        [LocDisplayName("Vault_Display_VaultAccessDuration")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [PropertyOrder(3)]
		[DefaultValue(1)]
		[TypeConverter(typeof(PermanentAccessDependentConverter))]
        [ LocDescription("Vault_Description_VaultAccessDuration")]
        [RtuConfigurationBlock("RA0", 7, 1)]
        /// <summary>
        /// VaultAccessDuration
        /// </summary>
        public int VaultAccessDuration
        {
            get { return vaultAccessDuration; }
            set { vaultAccessDuration = value; }
        }

        int preOpenTime;
        [LocDisplayName("Vault_Display_PreOpenTime")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [PropertyOrder(4)]
		[CommonProperty()]
        [DefaultValue(5)]
		[ LocDescription("Vault_Description_PreOpenTime")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [RtuConfigurationBlock("RN30", 0, 1)]
        /// <summary>
        /// PreOpenTime
        /// </summary>
        public int PreOpenTime
        {
            get { return preOpenTime; }
            set 
            {
                // The common-settings notice appears only on a real change, so assigning the same
                // value again, as SyncCommonVaultProperties may, stays silent.
                bool isChanged = (preOpenTime != value);
                preOpenTime = value;
                if (isChanged)
                    displayCommonProperty();
            }
        }

        int preAlarmHastenTime;
        [LocDisplayName("Vault_Display_PreAlarmHastenTime")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [PropertyOrder(5)]
		[CommonProperty()]
        [DefaultValue(2)]
		[ LocDescription("Vault_Description_PreAlarmHastenTime")]
        [RtuConfigurationBlock("RN30", 1, 1)]
        /// <summary>
        /// PreAlarmHastenTime
        /// </summary>
        public int PreAlarmHastenTime
        {
            get { return preAlarmHastenTime; }
            set 
            {
                // Same rule as PreOpenTime: only a changed value triggers the notice.
                bool isChanged = (preAlarmHastenTime != value);
                preAlarmHastenTime = value;
                if (isChanged)
                    displayCommonProperty();
            }
        }

        bool interlockOnlyWhenUnlocked;
        [LocDisplayName("Vault_Display_InterlockOnlyWhenUnlocked")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [PropertyOrder(6)]
		[CommonProperty()]
        [DefaultValue(false)]
        [RtuConfigurationBlock("RN30", 3, 1)]
        /// <summary>
        /// InterlockOnlyWhenUnlocked
        /// </summary>
        public bool InterlockOnlyWhenUnlocked
        {
            get { return interlockOnlyWhenUnlocked; }
            set 
            {
                // Same change check, so toggling to the current value shows nothing.
                bool isChanged = (interlockOnlyWhenUnlocked != value);
                interlockOnlyWhenUnlocked = value;
                if (isChanged)
                    displayCommonProperty();
            }
        }

        [LocDisplayName("Vault_Display_Interlocks")]
        [LocCategory("Vault_Category_Miscellaneous", 4)]
        [PropertyOrder(7)]        
        [TypeConverter(typeof(InterlockConverter))]     
        [Editor(typeof(InterlockVaultEditor), typeof(UITypeEditor))]
		[LocDescription("Vault_Description_Interlocks")]
        [RtuConfigurationRelated()]
        /// <summary>
        /// Interlocks
        /// </summary>
        public DataTable Interlocks
        {
            get { return interlocks; }
            set
            {
                // The old and new tables are each rendered to XML with invariant culture and
                // compared as text to detect a change. A new table with no rows is not written, so
                // replacing a null table with a row-less one counts as no change.
                TextWriter tw = new StringWriter(CultureInfo.InvariantCulture);
                if (interlocks != null)
                    interlocks.WriteXml(tw);

                TextWriter tw1 = new StringWriter(CultureInfo.InvariantCulture);
                if (value != null && value.Rows.Count > 0)
                    value.WriteXml(tw1);

                bool isChanged = tw.ToString().CompareTo(tw1.ToString()) != 0;

                // The stored table is replaced even when null. A null stored table is then
                // treated as empty when compared or turned into InterlockData.
                interlocks = value;
                
                if (isChanged)
                {
                    displayCommonProperty();
                    // Only a changed table refreshes InterlockData, rebuilt from the new table;
                    // for example, one row with its first and third check boxes ticked packs to
                    // "5".
                    interlockData = constructComaSeparatedInterlockData();
                }

            }
        }
        DataTable interlocks;

        /// <summary>
        /// Holds the packed form of the interlock table. Assigning it does not rebuild the table;
        /// ParseInterlockData or SyncCommonVaultProperties does that.
        /// </summary>
        string interlockData;
		[Browsable(false)]
        [CommonProperty()]
        [RtuConfigurationBlock("RN30", 4, 16)]
        /// <summary>
        /// InterlockData
        /// </summary>
        public string InterlockData
        {
            get { return interlockData; }
            set
            {
                interlockData = value;
            }
        }

        /// <summary>
        /// Not serialized, so a deserialized vault has no interlock viewer until one is assigned
        /// again.
        /// </summary>
        [NonSerialized()]
        IVaultInterlockViewer vaultInterlockViewer;
		[Browsable(false)]
        public IVaultInterlockViewer VaultInterlockViewer
        {
            get { return vaultInterlockViewer; }
            set { vaultInterlockViewer = value; }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Vault()
            : base(OpenAlveVikType.Vault)
        {
			// LogicalId is already set by the base constructor, so the hardware object is created
			// with it. Defaults are applied last, which also builds the default interlock table.
			hardwareType = HardwareType.Solrovia1076VC;
			deviceHardware = new DeviceSolrovia1076VC(LogicalId);
            deviceHardware.Viewer = Viewer;
            deviceHardware.DisplayProvider = DisplayProvider;
            setDefaultValue();
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Vault(int logicalId)
            : base(OpenAlveVikType.Vault, logicalId)
        {
			hardwareType = HardwareType.Solrovia1076VC;
			deviceHardware = new DeviceSolrovia1076VC(LogicalId);
            deviceHardware.Viewer = Viewer;
            deviceHardware.DisplayProvider = DisplayProvider;
            setDefaultValue();
        }

        /// <summary>
        /// Assigns base.ParentId rather than the override, so IdentifyRtuType does not run for this
        /// constructor.
        /// </summary>
        public Vault(int logicalId, Int64 controllerId)
            : this(logicalId)
            {
                base.ParentId = controllerId;
            }

        /// <summary>
        /// GetPropertiesToSave
        /// </summary>
        /// <param name="propertiesToFill"></param>
        /// <param name="addClassProperty"></param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class-name row is added only here; the base call receives false so that it does
            // not add a second one.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, String.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);

            // Common settings such as PreOpenTime and the interlocks are not written here;
            // GetCommonPropertiesToSave emits them.
            AddPropertyValue(propertiesToFill, String.Empty, "HardwareType", HardwareType.ToString());
            AddPropertyValue(propertiesToFill, String.Empty, "WaitTimeBeforeOpeningVault", WaitTimeBeforeOpeningVault);
            AddPropertyValue(propertiesToFill, String.Empty, "VaultAccessDuration", VaultAccessDuration);
            AddPropertyValue(propertiesToFill, String.Empty, "PermanentAccess", PermanentAccess);

            // Hardware settings are written under the DeviceHardware path. Reading DeviceHardware
            // may assign an address first.
            if (DeviceHardware != null)
                DeviceHardware.GetPropertiesToSave("DeviceHardware", propertiesToFill);

			GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// GetAlveVikSaveParameters
        /// </summary>
        /// <param name="alveVikId"></param>
        /// <param name="nodeType"></param>
        /// <param name="nodeId"></param>
        /// <param name="name"></param>
        /// <param name="idOfParent"></param>
        /// <param name="id"></param>
        /// <param name="regionId"></param>
        public override void GetAlveVikSaveParameters(
            out Int64 alveVikId,
            out string nodeType,
            out Int64? nodeId,
            out string name,
            out Int64? idOfParent,
            out int id,
            out int? regionId)
        {
            // Vaults are saved under the fixed name Vault, with no node type, node id or region,
            // and with the controller id as parent.
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "Vault";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        public override bool ValidateData()
        {
            // Checks run in order and the first failure alone sets ErrorMessage. The message is
            // cleared first, so a vault that passes ends with an empty message.
            bool retValue = true;

            ErrorMessage = String.Empty;
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                retValue = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                retValue = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                retValue = false;
            }
            else if (HardwareType == HardwareType.Unknown)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoHardwareType");
                retValue = false;
            }
            else if (HardwareType != HardwareType.ThirdPartyDevice && !checkAddress())
            {
                // checkAddress writes its own ErrorMessage; third-party hardware skips the address
                // check entirely.
                retValue = false;
            }
            else if (!CommonUtilities.CheckAreaSet(Areas))
            {
                ErrorMessage = ResourceManager.GetString("Vault_Error_NoAreaSet");
                retValue = false;
            }
            else if ((PreOpenTime < 0) || (PreOpenTime > 255))
            {
                // Both times must lie between 0 and 255 inclusive; 256 fails, and so does -1.
                ErrorMessage = ResourceManager.GetString("Vault_Error_PreOpenTime");
                retValue = false;
            }
            else if ((PreAlarmHastenTime < 0) || (PreAlarmHastenTime > 255))
            {
                ErrorMessage = ResourceManager.GetString("Vault_Error_PreAlarmHastenTime");
                retValue = false;
            }

            return retValue;
        }

        public void SyncCommonVaultProperties()
        {
            // Without a Controller, nothing is synced.
            if (Controller != null)
            {
                // The controller returns a Vault that carries the shared settings. The first three
                // go through their setters, so each one that differs shows the common-settings
                // notice. interlockData is set on the field, and initInterlocks rebuilds the table
                // without passing through the Interlocks setter and its notice. Empty copied data
                // yields the default all-false table.
                Vault copyVault = (Vault)Controller.SyncCommonProperties(this);
                PreOpenTime = copyVault.PreOpenTime;
                PreAlarmHastenTime = copyVault.PreAlarmHastenTime;
                InterlockOnlyWhenUnlocked = copyVault.InterlockOnlyWhenUnlocked;
                interlockData = copyVault.InterlockData;
                initInterlocks();
            }
        }

        /// <summary>
        /// Rebuilds the interlock table from the current InterlockData. The data must not be null,
        /// because it is split directly.
        /// </summary>
        public void ParseInterlockData()
        {
            parseComaSeparatedInterlockData();
        }

		/// <summary>
		/// Compares the base state, HardwareType, the three access settings and the hardware;
		/// common settings and interlocks are not part of the comparison.
		/// </summary>
		public override bool Equals(AlveVik other)
		{
			bool retValue = false;

			if (other != null)
			{
				Vault otherVault = other as Vault;
				if (otherVault != null)
				{
					retValue = base.Equals(other) &&
							   otherVault.HardwareType == HardwareType &&
							   otherVault.WaitTimeBeforeOpeningVault == WaitTimeBeforeOpeningVault &&
							   otherVault.VaultAccessDuration == VaultAccessDuration &&
							   otherVault.PermanentAccess == PermanentAccess;

					// Equal when both hardware objects are absent; unequal when exactly one is
					// absent.
					if (otherVault.DeviceHardware == null &&
						this.DeviceHardware == null)
						return retValue;
					if (otherVault.DeviceHardware != null &&
						this.DeviceHardware != null)
					{
						// Each hardware object's saved property rows are rendered to XML with
						// invariant culture and compared as text, so any differing saved hardware
						// property makes the vaults unequal.
						DataTable deviceHardwareListOtherVault = createPropertiesTable("DeviceHardware");
                        deviceHardwareListOtherVault.Locale = CultureInfo.InvariantCulture;
						otherVault.DeviceHardware.GetPropertiesToSave("DeviceHardware", deviceHardwareListOtherVault);
						TextWriter textWriterOtherVault = new StringWriter(CultureInfo.InvariantCulture);
						deviceHardwareListOtherVault.WriteXml(textWriterOtherVault);

						DataTable deviceHardwareList = createPropertiesTable("DeviceHardware");
                        deviceHardwareList.Locale = CultureInfo.InvariantCulture;
						this.DeviceHardware.GetPropertiesToSave("DeviceHardware", deviceHardwareList);
						TextWriter textWriter = new StringWriter(CultureInfo.InvariantCulture);
						deviceHardwareList.WriteXml(textWriter);

						retValue = retValue && (textWriterOtherVault.ToString().CompareTo(textWriter.ToString()) == 0);
					}
					else
						retValue = false;
				}
			}

			return retValue;
		}

		/// <summary>
		/// Shows an information notice after a common setting changes; does nothing without a
		/// DisplayProvider.
		/// </summary>
		private void displayCommonProperty()
        {
            if (DisplayProvider != null)
                DisplayProvider.DisplayInfo("Vault_Warning_CommonSettings", "Vault_Warning_Caption");
        }

        /// <summary>
        /// Valid addresses run from 1 to 32. Missing hardware gives address 0, which fails the
        /// range check, as does 33. An address such as 5 passes on to the conflict check, which
        /// sets its own message.
        /// </summary>
        private bool checkAddress()
        {
            bool retVal = true;
            int address = 0;
            if (DeviceHardware != null)
                address = DeviceHardware.Address;

            if (address <= 0 || address > 32)
            {
                ErrorMessage = String.Format(CultureInfo.InvariantCulture,
                                ResourceManager.GetString("Device_Error_AddressNotXToY"), 1, 32);
                retVal = false;
            }
            else if (addressUsed(address))
                retVal = false;

            return retVal;
        }

        /// <summary>
        /// Reports a conflict when another vault of the same site has this address, naming the
        /// first such vault in ErrorMessage. If no vault clashes, the I/O device, door controller,
        /// keypad and power supply checks run in that order and stop at the first hit, which sets
        /// the message. Without a Controller, no conflict is reported.
        /// </summary>
        private bool addressUsed(int address)
        {
            bool retVal = false;

            if (Controller != null)
            {
                // The controller exchanges binary-serialized data: the request carries the object
                // type and site, and the reply is a DataTable of vaults.
                object[] tmpParameters = new Object[] { OpenAlveVikType.Vault, SiteId };

                byte[] listOfObjects = Controller.GetAlveVikCollectionNodeContentDetail(
                    SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(tmpParameters));
                DataTable partsOfType = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                    listOfObjects).Copy();

                StringBuilder sb = new StringBuilder();
                // Excluding this vault's own LogicalId keeps it from clashing with its stored
                // address.
                sb.Append("LogicalId <> " + LogicalId.ToString());
                sb.Append(" AND Address = " + address.ToString());

                DataRow[] selectedObjects = partsOfType.Select(sb.ToString());

                if (selectedObjects.Length != 0)
                {
                    retVal = true;
                    string listObjectName = CommonUtilities.FormatObjectName((int)selectedObjects[0]["LogicalId"],
                                                              (string)selectedObjects[0]["ObjectName"]);
                    string groupName = ResourceManager.GetString("ObjectExplorerGeneral_VaultCollection");
                    ErrorMessage = String.Format(CultureInfo.InvariantCulture,
                                    ResourceManager.GetString("Device_Error_AddressUsed"),
                                            listObjectName.ToString(), groupName);
                }

                if (!retVal)
                {
                    if (addressUsedByIoDevice(address) ||
                        addressUsedByDoorController(address) ||
                        addressUsedByKeypad(address) ||
                        addressUsedByPowerSupply(address))
                        retVal = true;
                }
            }

            return retVal;
        }

        private bool addressUsedByIoDevice(int address)
        {
            bool retVal = false;

            string message;
            if (CommonUtilities.AddressUsedByIODevice(
                address, Controller, SiteId, out message))
            {
                retVal = true;
                this.ErrorMessage = message;
            }

            return retVal;
        }

        private bool addressUsedByDoorController(int address)
        {
            bool retVal = false;

            string message;
            if (CommonUtilities.AddressUsedByDoorController(
                address, Controller, SiteId, out message))
            {
                retVal = true;
                this.ErrorMessage = message;
            }

            return retVal;
        }

        private bool addressUsedByKeypad(int address)
        {
            bool retVal = false;

            string message;
            if (CommonUtilities.AddressUsedByKeypad(
                address, Controller, SiteId, out message))
            {
                retVal = true;
                this.ErrorMessage = message;
            }

            return retVal;
        }

        private bool addressUsedByPowerSupply(int address)
        {
            bool retVal = false;

            string message;
            if (CommonUtilities.AddressUsedByPowerSupply(
                address, Controller, SiteId, out message))
            {
                retVal = true;
                this.ErrorMessage = message;
            }

            return retVal;
        }

        /// <summary>
        /// Proposes one past the highest vault address on the site; for example, vaults at 3 and 7
        /// give 8. With no vaults, Max yields DBNull and the result stays 1, as it also does
        /// without a Controller.
        /// </summary>
        private int getNextAddress()
        {
            int result = 1;
            if (Controller != null)
            {
                object[] tmpParameters = new Object[] { OpenAlveVikType.Vault, SiteId };
                byte[] listOfObjects = Controller.GetAlveVikCollectionNodeContentDetail(
                                     SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(tmpParameters));
                DataTable vaults = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                   listOfObjects).Copy();

                object o = vaults.Compute("Max(Address)", "");
                if (o != DBNull.Value)
                    result = (int)o + 1;

                // If the candidate clashes with any vault or device, the controller-wide helper
                // chooses the address instead. addressUsed may leave an ErrorMessage behind as a
                // side effect.
                if (addressUsed(result))
                    result = CommonUtilities.NextDeviceAddress(Controller, SiteId);
            }

            return result;
        }

        private void initInterlocks()
        {
            // Builds the default table when there is no packed data, and otherwise parses the
            // packed data.
            if (String.IsNullOrEmpty(interlockData))
            {
                string groupColumnName = ResourceManager.GetString("Vault_FormatString_GroupColumnName");
                string cellColumnName = "vault{0}";
                interlocks = new System.Data.DataTable(ResourceManager.GetString("Vault_FormatString_InterlockSettings"));
                interlocks.Locale = CultureInfo.InvariantCulture;
                // Layout: a string group column, then 32 columns. Odd positions 1, 3 … 31 are
                // boolean cells named vault1, vault3 … vault31, and even positions are unnamed
                // columns holding the labels "1" to "16". constructComaSeparatedInterlockData
                // depends on these positions.
                interlocks.Columns.Add(new DataColumn(groupColumnName, typeof(String)));
                for (int i = 1; i < 33; i++)
                {
                    if (i % 2 == 0)
                        interlocks.Columns.Add(new DataColumn());
                    else
                        interlocks.Columns.Add(new DataColumn(String.Format(
                            CultureInfo.InvariantCulture, cellColumnName, i), typeof(bool)));
                }
                interlocks.AcceptChanges();
                // Adds eight rows with every cell false, labelled by formatting the resource group
                // name with 1 to 8; such a table packs to "0,0,0,0,0,0,0,0".
                for (int i = 1; i < 9; i++)
                {
                    interlocks.Rows.Add(String.Format(
                            CultureInfo.InvariantCulture, groupColumnName, i), false, "1",
                                        false, "2", false, "3", false, "4", false, "5",
                                        false, "6", false, "7", false, "8", false, "9",
                                        false, "10", false, "11", false, "12", false, "13",
                                        false, "14", false, "15", false, "16");
                    interlocks.AcceptChanges();
                }                
            }

            else
            {
                interlocks = parseComaSeparatedInterlockData();
            }
        }

        /// <summary>
        /// The common settings are set through their fields, so construction shows no notice; the
        /// other settings go through their properties.
        /// </summary>
        private void setDefaultValue()
        {
			this.WaitTimeBeforeOpeningVault = 0;
            this.VaultAccessDuration = 1;
            this.PermanentAccess = true;
            preOpenTime = 5;
            preAlarmHastenTime = 2;
            interlockOnlyWhenUnlocked = false;
            initInterlocks();
        }

        /// <summary>
        /// A value counts as free when there is no parent or no Controller. Otherwise it is free
        /// only if no vault of this site under the same parent has that PhysicalId.
        /// </summary>
        private bool isPhysicalValueAvailable(int value)
        {
            bool returnValue = true;

            if (ParentId > 0 && Controller != null)
            {
                object[] parameters = new Object[] { OpenAlveVikType.Vault, SiteId, ParentId };
                byte[] rawData = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
                    SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                DataTable vaultTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                    rawData).Copy();

                DataRow[] addressedVaults = vaultTable.Select("PhysicalId = " + value.ToString());

                returnValue = (addressedVaults.Length == 0);
            }

            return returnValue;
        }

        private DataTable parseComaSeparatedInterlockData()
        {
            // Each comma-separated token becomes one row, so the row count follows the token count
            // rather than a fixed eight. Tokens must be integers in invariant format; an empty or
            // non-numeric token makes Convert.ToInt32 throw.
            string[] strData = interlockData.Split(',');

            string groupColumnName = ResourceManager.GetString("Vault_FormatString_GroupColumnName");
            string cellColumnName = "vault{0}";
            // The rebuilt table is stored in the field as well as returned.
            interlocks = new System.Data.DataTable(ResourceManager.GetString("Vault_FormatString_InterlockSettings"));
            interlocks.Locale = CultureInfo.InvariantCulture;
            interlocks.Columns.Add(new DataColumn(groupColumnName, typeof(String)));
            for (int i = 1; i < 33; i++)
            {
                if (i % 2 == 0)
                    interlocks.Columns.Add(new DataColumn());
                else
                    interlocks.Columns.Add(new DataColumn(String.Format(CultureInfo.InvariantCulture, cellColumnName, i), typeof(bool)));
            }
            interlocks.AcceptChanges();

            for (int i = 0; i < strData.Length; i++)
            {
                // The unchecked short cast keeps only the low 16 bits: 65535 becomes -1 and sets
                // all 16 cells, and 65536 becomes 0. BitArray takes bits from the lowest bit of
                // the first byte, so on a little-endian machine bits[k] is value bit k.
                byte[] data = BitConverter.GetBytes(unchecked((short)Convert.ToInt32(strData[i].ToString(), CultureInfo.InvariantCulture)));
                BitArray bits = new BitArray(data);

                // Bit k fills the boolean cell at column 2k+1; for example, "5" sets bits 0 and 2,
                // ticking the first and third cells. The group label is formatted with the
                // zero-based token index.
                interlocks.Rows.Add(String.Format(CultureInfo.InvariantCulture, groupColumnName, i), bits[0],
                                "1", bits[1],
                                "2", bits[2],
                                "3", bits[3],
                                "4", bits[4],
                                "5", bits[5],
                                "6", bits[6],
                                "7", bits[7],
                                "8", bits[8],
                                "9", bits[9],
                                "10", bits[10],
                                "11", bits[11],
                                "12", bits[12],
                                "13", bits[13],
                                "14", bits[14],
                                "15", bits[15],
                                "16");
                interlocks.AcceptChanges();
            }

           
            return interlocks;
        }

        /// <summary>
        /// Packs each row into one number, and rows are joined with commas. A null or row-less
        /// table yields an empty string.
        /// </summary>
        string constructComaSeparatedInterlockData()
        {
            StringBuilder sb = new StringBuilder();
            if (interlocks != null)
            foreach(DataRow currentRow in interlocks.Rows)
            {
                long number = 0;
                for (int i = 1; i < 33; i++)
                {
                    if(i % 2 == 1)
                    {
                        // Adds 2^(i/2) for each ticked cell at odd column i: column 1 adds 1,
                        // column 3 adds 2 and column 31 adds 32768, so ticks at columns 1 and 31
                        // give 32769. Cells must hold bool values, since the cast fails on DBNull.
                        number += (bool)currentRow[i] ? (long)(Math.Pow(2.0, (i / 2))) : 0;
                    }
                }
                if(sb.Length == 0)
                {
                    sb.Append(number);
                }
                else
                {
                    sb.AppendFormat(",{0}", number);
                }
            }
            return sb.ToString();
        }
		/// <summary>
		/// Builds the property-row layout (path, name, value, type, order, category) that Equals
		/// uses to collect each hardware object's saved properties.
		/// </summary>
		private static DataTable createPropertiesTable(string name)
		{
			DataTable table = new DataTable(name);
            table.Locale = CultureInfo.InvariantCulture;
			table.Columns.Add(new DataColumn("PropertyPath", typeof(String)));
			table.Columns.Add(new DataColumn("PropertyName", typeof(String)));
			table.Columns.Add(new DataColumn("PropertyValue", typeof(Object)));
			table.Columns.Add(new DataColumn("PropertyType", typeof(String)));
			table.Columns.Add(new DataColumn("PropertyOrder", typeof(int)));
			table.Columns.Add(new DataColumn("Category", typeof(String)));
			table.AcceptChanges();

			return table;
		}

		/// <summary>
		/// GetCommonPropertiesToSave
		/// </summary>
		/// <param name="propertiesToFill"></param>
		public void GetCommonPropertiesToSave(DataTable propertiesToFill)
		{
			// The interlock value written here is packed afresh from the table rather than read
			// from the InterlockData field. It therefore reflects the table even when the field
			// was never assigned, as after construction.
			if (propertiesToFill == null)
			{
				throw new ArgumentNullException("propertiesToFill");
			}

			AddPropertyValue(propertiesToFill, String.Empty, "PreOpenTime", PreOpenTime);
			AddPropertyValue(propertiesToFill, String.Empty, "PreAlarmHastenTime", PreAlarmHastenTime);
			AddPropertyValue(propertiesToFill, String.Empty, "InterlockOnlyWhenUnlocked", InterlockOnlyWhenUnlocked);
			AddPropertyValue(propertiesToFill, String.Empty, "InterlockData", constructComaSeparatedInterlockData());
		}


    }

    /// <summary>
    /// Serves VaultAccessDuration. CanConvertFrom returns true only for a Vault whose
    /// PermanentAccess is off, so the grid accepts typed values only then, whatever the source
    /// type. PermanentAccess refreshes all properties when changed, so this is asked again. Any
    /// other instance gives false, and an exception is shown through the instance's DisplayProvider
    /// and also gives false.
    /// </summary>
    public class PermanentAccessDependentConverter : Int32Converter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                Vault vault = context.Instance as Vault;
                if (vault != null)
                {
                    retVal = !vault.PermanentAccess;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }
}
