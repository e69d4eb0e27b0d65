/*
 * Models a power supply attached to a controller as an editable, serializable object for a
 * property grid, where each setting carries display, category, ordering and RTU configuration
 * block attributes. The numeric setters range-check their input: on bad input they keep the old
 * value, set ErrorMessage and, if a DisplayProvider is attached, show the error. ValidateData runs
 * an ordered chain of checks that stops at the first failure. One of those checks asks the parent
 * controller whether the device address is already taken by another power supply or by another
 * kind of device on the same site. The device address is assigned lazily on first read, and
 * GetPropertiesToSave flattens all settings into a DataTable.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using System.Globalization;
using System.Xml.Serialization;
using System.Data;
using System.Text;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Passes OpenAlveVikType.PowerSupply to the base constructor, which is the same type value
    /// sent to the controller when addressUsed and getNextAddress query sibling power supplies.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class PowerSupply : AlveVik
    {
        #region members
        /// <summary>
        /// Zero means no address has been assigned yet, and the DeviceAddress getter replaces zero
        /// with a computed address on first read.
        /// </summary>
        private int deviceAddress;
        /// <summary>
        /// No setter check applies; ValidateData accepts 0 to MaxBatteryTestTime minutes, in whole
        /// multiples of ten minutes.
        /// </summary>
        private TimeSpan batteryTestTime;
        /// <summary>
        /// No setter check applies; ValidateData accepts 0 to MaxBatteryTestPeriod seconds, in
        /// whole multiples of ten seconds.
        /// </summary>
        private TimeSpan batteryTestPeriod;
        /// <summary>
        /// Both battery bounds are accepted by their setters only from 0 to 16 inclusive, and
        /// ValidateData also requires the lower bound not to exceed the upper.
        /// </summary>
        private float batteryUpperRange;
        private float batteryLowerRange;
        /// <summary>
        /// Supply bounds are accepted from 0 to 24.5 inclusive, and ValidateData also requires
        /// lower not above upper.
        /// </summary>
        private float supplyUpperRange;
        private float supplyLowerRange;
        /// <summary>
        /// Temperature bounds are accepted from 0 to 100 inclusive, so negative values are never
        /// stored.
        /// </summary>
        private float temperatureUpperRange;
        private float temperatureLowerRange;
        /// <summary>
        /// Limited by its setter to 0 through byte.MaxValue (255), so the value fits in one byte.
        /// </summary>
        private int ampereHours;
        /// <summary>
        /// Limited to 1 through 16, and set to 1 by setDefaultValue, so a newly built object never
        /// holds zero here.
        /// </summary>
        private int nominalCurrentDrain;
        /// <summary>
        /// The setter accepts 1 to 16 hours, and ValidateData additionally requires a whole number
        /// of hours.
        /// </summary>
        private TimeSpan prewarningTime;
        private bool reportAsMainUnit;
        private bool notToUseControllerOnboardCharger;

        /// <summary>
        /// Combined with the multiple-of-ten rule in ValidateData, the largest accepted test time
        /// is 1430 minutes, that is 23 h 50 min.
        /// </summary>
        private const int MaxBatteryTestTime = 1430; // minutes
        /// <summary>
        /// Combined with the multiple-of-ten rule, the largest accepted test period is 1270
        /// seconds, that is 21 min 10 s.
        /// </summary>
        private const int MaxBatteryTestPeriod = 1270; // Seconds

        /// <summary>
        /// Starts as Solrovia8303; the grid shows it read-only, but code can still assign it
        /// through the public setter.
        /// </summary>
        private HardwareType hardwareType = HardwareType.Solrovia8303;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public PowerSupply()
            : base(OpenAlveVikType.PowerSupply)
        {
            // Goes through the validating setters; both values lie inside their ranges, so
            // construction never sets ErrorMessage or calls DisplayProvider.
            setDefaultValue();
        }

        #region properties

        /// <summary>
        /// Overridden only to attach grid attributes, while storage stays in the base class.
        /// RefreshProperties.All makes the grid re-read every property after the controller
        /// changes. This id is returned as the parent in GetAlveVikSaveParameters and must be
        /// positive for ValidateData to pass.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("PowerSupply_Display_ControllerId")]
        [LocCategory("PowerSupply_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("PowerSupply_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set { base.ParentId = value; }
        }

        [ReadOnly(true)]
        [LocDisplayName("Device_Display_HardwareType")]
        [LocCategory("PowerSupply_Category_Connection", 2)]
        [PropertyOrder(2)]
        [LocDescription("PowerSupply_Description_HardwareType")]
        [MainProperty(true)]
        public HardwareType HardwareType
        {
            get { return this.hardwareType; }
            set { this.hardwareType = value; }
        }

        [LocDisplayName("PowerSupply_Display_DeviceAddress")]
        [LocCategory("Common_Category_Connection", 2)]
        [MainProperty(true)]
        [LocDescription("PowerSupply_Description_DeviceAddress")]
        [PropertyOrder(3)]
        [RtuConfigurationBlock("RN26", 1, 1)]
        public int DeviceAddress
        {
            get
            {
                // The first read of a zero address calls getNextAddress, which may query the
                // controller. The result is stored, so the controller is queried again only while
                // the address is still zero. ValidateData and GetPropertiesToSave both read this
                // property and can therefore trigger the assignment.
                if (deviceAddress == 0)
                    deviceAddress = getNextAddress();
                return deviceAddress;
            }
            set { deviceAddress = value; }
        }

        [LocDisplayName("PowerSupply_Display_BatteryTestTime")]
        [LocCategory("AlveVik_Category_Testing", 3)]
        [MainProperty(true)]
        [TypeConverter(typeof(HourMinConverter))]
        [LocDescription("PowerSupply_Description_BatteryTestTime")]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RN26", 2, 1)]
        public TimeSpan BatteryTestTime
        {
            // The setter stores any value; range and ten-minute steps are checked only in
            // ValidateData.
            get { return batteryTestTime; }
            set { batteryTestTime = value; }
        }

        [LocDisplayName("PowerSupply_Display_BatteryTestPeriod")]
        [LocCategory("AlveVik_Category_Testing", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 3)]
        [MainProperty(true)]
        [TypeConverter(typeof(MinSecConverter))]
        [LocDescription("PowerSupply_Description_BatteryTestPeriod")]
        [PropertyOrder(3)]
        [RtuConfigurationBlock("RN26", 3, 1)]
        public TimeSpan BatteryTestPeriod
        {
            // Any value is stored, including a negative one; the seconds range and ten-second
            // steps are enforced only by ValidateData.
            get { return batteryTestPeriod; }
            set { batteryTestPeriod = value; }
        }
        [LocDisplayName("PowerSupply_Display_BatteryLowerRange")]
        [LocCategory("AlveVik_Category_Battery", 4)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("PowerSupply_Description_BatteryLowerRange")]
        [PropertyOrder(1)]
        [RtuConfigurationBlock("RN26", 5, 1)]
        public float BatteryLowerRange
        {
            get { return batteryLowerRange; }
            set
            {
                // An out-of-range value is discarded and the field keeps its previous value; no
                // exception is thrown. For example, setting 17 leaves the old value and records
                // the localized error in ErrorMessage.
                if (value >= 0 && value <= 16)
                    batteryLowerRange = value;
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_BatteryLowerRange");
                    // When no DisplayProvider is attached, the error is recorded only in
                    // ErrorMessage.
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_BatteryUpperRange")]
        [LocCategory("AlveVik_Category_Battery", 4)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("PowerSupply_Description_BatteryUpperRange")]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RN26", 6, 1)]
        public float BatteryUpperRange
        {
            get { return batteryUpperRange; }
            set
            {
                // Each bound is checked only against the fixed 0 to 16 range, so setting upper
                // below lower is accepted here and is caught later by ValidateData.
                if (value >= 0 && value <= 16)
                {
                    batteryUpperRange = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_BatteryUpperRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_SupplyLowerRange")]
        [LocCategory("AlveVik_Category_InputSupply", 5)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("PowerSupply_Description_SupplyLowerRange")]
        [PropertyOrder(1)]
        [RtuConfigurationBlock("RN26", 7, 1)]
        public float SupplyLowerRange
        {
            get { return supplyLowerRange; }
            set
            {
                // The float value is compared against 24.5 as a double; 24.5 itself is accepted
                // and 24.6 is rejected.
                if (value >= 0 && value <= 24.5)
                {
                    supplyLowerRange = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_SupplyLowerRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_SupplyUpperRange")]
        [LocCategory("AlveVik_Category_InputSupply", 5)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("PowerSupply_Description_SupplyUpperRange")]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RN26", 8, 1)]
        public float SupplyUpperRange
        {
            get { return supplyUpperRange; }
            set
            {
                // The upper supply bound uses the same inclusive 0 to 24.5 range as the lower one,
                // independently of it.
                if (value >= 0 && value <= 24.5)
                {
                    supplyUpperRange = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_SupplyUpperRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_TemperatureLowerRange")]
        [LocCategory("AlveVik_Category_Temperature", 6)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("PowerSupply_Description_TemperatureLowerRange")]
        [PropertyOrder(1)]
        [RtuConfigurationBlock("RN26", 9, 1)]
        public float TemperatureLowerRange
        {
            get { return temperatureLowerRange; }
            set
            {
                // Negative temperatures fall outside this range; for example, -5 is rejected and
                // the previous value kept.
                if (value >= 0 && value <= 100)
                {
                    temperatureLowerRange = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_TemperatureLowerRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_TemperatureUpperRange")]
        [LocCategory("AlveVik_Category_Temperature", 6)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("PowerSupply_Description_TemperatureUpperRange")]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RN26", 10, 1)]
        public float TemperatureUpperRange
        {
            get { return temperatureUpperRange; }
            set
            {
                // The upper temperature bound shares the 0 to 100 range, and its ordering against
                // the lower bound is left to ValidateData.
                if (value >= 0 && value <= 100)
                {
                    temperatureUpperRange = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_TemperatureUpperRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_AmpereHours")]
        [LocCategory("AlveVik_Category_General", 7)]
        [MainProperty(true)]
        [LocDescription("PowerSupply_Description_AmpereHours")]
        [PropertyOrder(1)]
        [RtuConfigurationBlock("RN26", 12, 1)]
        public int AmpereHours
        {
            get { return ampereHours; }
            set
            {
                // byte.MaxValue is 255, so 255 is stored while 300 or -1 is rejected.
                if (value >= 0 && value <= byte.MaxValue)
                {
                    ampereHours = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_AmpereHours");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_NominalCurrentDrain")]
        [LocCategory("AlveVik_Category_General", 7)]
        [MainProperty(true)]
        [LocDescription("PowerSupply_Description_NominalCurrentDrain")]
        [DefaultValue(1)]
        [PropertyOrder(2)]
        [RtuConfigurationBlock("RN26", 13, 1)]
        public int NominalCurrentDrain
        {
            get { return nominalCurrentDrain; }
            set
            {
                // The lower limit is 1, not 0, so setting zero is rejected and leaves the current
                // drain, which is 1 after construction.
                if (value >= 1 && value <= 16)
                {
                    nominalCurrentDrain = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_NominalCurrentDrain");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_PrewarningTime")]
        [LocCategory("AlveVik_Category_General", 7)]
        [MainProperty(true)]
        [TypeConverter(typeof(HourMinConverter))]
        [LocDescription("PowerSupply_Description_PrewarningTime")]
        [DefaultValue(1)]
        [PropertyOrder(3)]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Prewarning")]
        [RtuConfigurationBlock("RN26", 13, 1)]
        public TimeSpan PrewarningTime
        {
            get { return prewarningTime; }
            set
            {
                // TotalHours can be fractional: 30 minutes (0.5) is rejected here, while 90
                // minutes (1.5) passes here but later fails the whole-hour check in ValidateData.
                if (value.TotalHours >= 1 && value.TotalHours <= 16)
                {
                    prewarningTime = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("PowerSupply_Error_PrewarningTime");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        [LocDisplayName("PowerSupply_Display_ReportAsMainUnit")]
        [LocCategory("AlveVik_Category_General", 7)]
        [MainProperty(true)]
        [LocDescription("PowerSupply_Description_ReportAsMainUnit")]
        [PropertyOrder(4)]
        [RtuConfigurationBlock("RN26", 14, 1)]
        public bool ReportAsMainUnit
        {
            get { return reportAsMainUnit; }
            set { reportAsMainUnit = value; }
        }

        [LocDisplayName("PowerSupply_Display_NotToUseControllerOnboardCharger")]
        [LocCategory("AlveVik_Category_General", 7)]
        [MainProperty(true)]
        [LocDescription("PowerSupply_Description_NotToUseControllerOnboardCharger")]
        [PropertyOrder(5)]
        [RtuConfigurationBlock("RN26", 3, 1)]
        public bool NotToUseControllerOnboardCharger
        {
            get { return notToUseControllerOnboardCharger; }
            set { notToUseControllerOnboardCharger = value; }
        }

        /// <summary>
        /// Not in use
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            get { return base.PhysicalId; }
            set { base.PhysicalId = value; }
        }

        /// <summary>
        /// Not in use
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get { return base.Areas; }
            set { base.Areas = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// Returns params required for saving data
        /// </summary>
        /// <param name="alveVikId"></param>
        /// <param name="nodeType"></param>
        /// <param name="nodeId"></param>
        /// <param name="name"></param>
        /// <param name="idOfParent"></param>
        /// <param name="id"></param>
        /// <param name="regionId"></param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType,
            out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // The name is always the fixed text "PowerSupply", the parent is the controller held
            // in ParentId and the id is LogicalId, while the node fields and region are left null.
            alveVikId = Id; //All
            nodeType = null;
            nodeId = null;
            name = "PowerSupply";
            idOfParent = ParentId; //Find Controller Id
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates data
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            // ErrorMessage is cleared first so a stale message from an earlier setter or check
            // does not survive a passing run. The else-if chain stops at the first failing check,
            // so at most one message is left.
            bool isValid = true;
            ErrorMessage = String.Empty;

            // A positive LogicalId is required before the address check, because addressUsed
            // excludes rows carrying this object's own LogicalId.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_NoLogicalId");
                isValid = false;
            }
            else if (!checkAddress())
            {
                // checkAddress writes its own ErrorMessage, covering both the range failure and
                // the conflict, so nothing is set here.
                isValid = false;
            }
            else if (LogicalId > 12)
            {
                // At most 12 power supplies are numbered; for example, LogicalId 13 fails here
                // even if its address is free.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_MaxPowerSupplyNo");
                isValid = false;
            }
            else if (BatteryLowerRange > BatteryUpperRange)
            {
                // Equal bounds pass; for example, lower 12 with upper 10 stops validation here.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_BatteryLowerRange");
                isValid = false;
            }
            else if (BatteryUpperRange < BatteryLowerRange)
            {
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_BatteryUpperRange");
                isValid = false;
            }
            else if (SupplyLowerRange > SupplyUpperRange)
            {
                // For example, a lower supply bound of 20 with an upper bound of 18 fails here.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_SupplyLowerRange");
                isValid = false;
            }
            else if (SupplyUpperRange < SupplyLowerRange)
            {
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_SupplyLowerRange");
                isValid = false;
            }
            else if (TemperatureLowerRange > TemperatureUpperRange)
            {
                // Equal temperature bounds pass this check.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_TemperatureLowerRange");
                isValid = false;
            }
            else if (TemperatureLowerRange > TemperatureUpperRange)
            {
                ErrorMessage = ResourceManager.GetString("PowerSupply_Validate_TemperatureUpperRange");
                isValid = false;
            }
            else if (SiteId <= 0)
            {
                // A site is required here, and the same SiteId is the one used when the address
                // check queries the controller.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_NoSiteId");
                isValid = false;
            }
            else if (ParentId <= 0)
            {
                // A controller must be chosen, and it is ParentId that GetAlveVikSaveParameters
                // reports as the parent.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_NoController");
                isValid = false;
            }
            else if (BatteryTestTime.TotalMinutes < 0 ||
                     BatteryTestTime.TotalMinutes > MaxBatteryTestTime)
            {
                // A negative TimeSpan fails here, as does any time above 1430 minutes.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_BatteryTestTime");
                isValid = false;
            }
            else if (BatteryTestTime.TotalMinutes%10 != 0)
            {
                // TotalMinutes is a double, so both 125 minutes (remainder 5) and 10.5 minutes
                // fail, while 150 minutes (2 h 30 min) passes.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_BatteryTestTimeNotMultipleOfTen");
                isValid = false;
            }
            else if (BatteryTestPeriod.TotalSeconds < 0 ||
                     BatteryTestPeriod.TotalSeconds > MaxBatteryTestPeriod)
            {
                // A negative period fails here, as does any period above 1270 seconds.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_BatteryTestPeriod");
                isValid = false;
            }
            else if (BatteryTestPeriod.TotalSeconds%10 != 0)
            {
                // For example, 95 seconds fails with remainder 5, while 90 seconds passes.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_BatteryTestPeriodNotMultipleOfTen");
                isValid = false;
            }
            else if (PrewarningTime.TotalMinutes % 60 != 0)
            {
                // Requires whole hours: 90 minutes leaves remainder 30 and fails, while 120
                // minutes passes.
                ErrorMessage = ResourceManager.GetString("PowerSupply_Error_PrewarningTimeNotMultipleOf1");
                isValid = false;
            }

            // True only when every check in the chain passed.
            return isValid;
        }

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                // A null table is rejected before any rows are added.
                throw new System.ArgumentNullException("propertiesToFill");
            }
            if (addClassProperty)
            {
                // When requested, the concrete type's full name is written as the first row under
                // the key __ClassName.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            // The base is called with false so it does not add a second class-name row, and its
            // properties land before this type's own rows.
            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, String.Empty, "HardwareType", HardwareType);
            // Reading DeviceAddress here may assign an address and query the controller if none is
            // set yet.
            AddPropertyValue(propertiesToFill, String.Empty, "DeviceAddress", DeviceAddress);
            // TimeSpan values are stored as Ticks, a long counting 100-nanosecond units, so one
            // hour is written as 36,000,000,000.
            AddPropertyValue(propertiesToFill, String.Empty, "BatteryTestTime", BatteryTestTime.Ticks);
            AddPropertyValue(propertiesToFill, String.Empty, "BatteryTestPeriod", BatteryTestPeriod.Ticks);
            AddPropertyValue(propertiesToFill, String.Empty, "BatteryUpperRange", BatteryUpperRange);
            AddPropertyValue(propertiesToFill, String.Empty, "BatteryLowerRange", BatteryLowerRange);
            AddPropertyValue(propertiesToFill, String.Empty, "SupplyUpperRange", SupplyUpperRange);
            AddPropertyValue(propertiesToFill, String.Empty, "SupplyLowerRange", SupplyLowerRange);
            AddPropertyValue(propertiesToFill, String.Empty, "TemperatureUpperRange", TemperatureUpperRange);
            AddPropertyValue(propertiesToFill, String.Empty, "TemperatureLowerRange", TemperatureLowerRange);
            AddPropertyValue(propertiesToFill, String.Empty, "AmpereHours", AmpereHours);
            AddPropertyValue(propertiesToFill, String.Empty, "NominalCurrentDrain", NominalCurrentDrain);
            // PrewarningTime is stored as ticks like the other TimeSpan settings.
            AddPropertyValue(propertiesToFill, String.Empty, "PrewarningTime", PrewarningTime.Ticks);
            AddPropertyValue(propertiesToFill, String.Empty, "ReportAsMainUnit", ReportAsMainUnit);
            AddPropertyValue(propertiesToFill, String.Empty, "NotToUseControllerOnboardCharger", NotToUseControllerOnboardCharger);

            // Custom properties are appended after all fixed properties.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        private void setDefaultValue()
        {
            // Assigned through the property setters, so the same range rules apply as for any
            // later edit.
            NominalCurrentDrain = 1;
            PrewarningTime = new TimeSpan(1, 0, 0); // One Hour
        }

        private bool checkAddress()
        {
            var valid = true;

            // Accepts 1 through 256 inclusive; for example, 0 or 257 fails, and the message is
            // filled with the bounds 1 and 256.
            if (DeviceAddress <= 0 || DeviceAddress > 256)
            {
                ErrorMessage = String.Format(CultureInfo.InvariantCulture,
                    ResourceManager.GetString("Device_Error_AddressNotXToY"), 1, 256);
                valid = false;
            }
            else if (addressUsed(DeviceAddress))
            {
                // addressUsed has already set ErrorMessage to describe the conflicting device.
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Reports whether another device on this controller and site already holds the address,
        /// setting ErrorMessage to the first conflict found.
        /// </summary>
        private bool addressUsed(int address)
        {
            bool used = false;

            // Without a Controller, no query is made and the address counts as free.
            if (Controller != null)
            {
                object[] uiParams = { OpenAlveVikType.PowerSupply, SiteId };
                // The type and site parameters are serialized with BinaryFormatter and sent to the
                // controller, and the reply is deserialized into a DataTable of power supplies.
                byte[] psData = Controller.GetAlveVikCollectionNodeContentDetail(uiParams.SerializeToByteArrayUsingBinaryFormatter());
                // Copy gives this method its own table to filter.
                DataTable controllerCollection = psData.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();
                var conditions = new StringBuilder();
                // Excludes this object's own row, so re-validating a saved power supply does not
                // conflict with itself. For example, LogicalId 3 and address 5 build the filter
                // "LogicalId <> 3 AND Address = 5".
                conditions.Append("LogicalId <> " + LogicalId.ToString(CultureInfo.InvariantCulture));
                conditions.Append(" AND Address = " + address.ToString(CultureInfo.InvariantCulture));

                DataRow[] rows = controllerCollection.Select(conditions.ToString());
                if (rows.Length > 0)
                {
                    used = true;
                    // Only the first matching row is named in the message.
                    string objectName = CommonUtilities.FormatObjectName((int)rows[0]["LogicalId"], (string)rows[0]["ObjectName"]);
                    string conflictingObject = ResourceManager.GetString("ObjectExplorerGeneral_PowerSupplyCollection");
                    ErrorMessage = String.Format(CultureInfo.InvariantCulture,
                                                        ResourceManager.GetString("Device_Error_AddressUsed"), objectName.ToString(), conflictingObject);
                }

                // Other device kinds are consulted only when no power supply conflicts. The ||
                // chain short-circuits in the order IO device, door controller, keypad, vault, so
                // the first kind reporting a conflict supplies ErrorMessage and the later ones are
                // not queried.
                if (!used &&
                    (addressUsedByIoDevice(address) ||
                     addressUsedByDoorController(address) ||
                     addressUsedByKeypad(address) ||
                     addressUsedByVault(address)))
                    used = true;
            }
            return used;
        }

        /// <summary>
        /// Asks CommonUtilities whether an IO device uses the address, and copies its message into
        /// ErrorMessage only on a conflict.
        /// </summary>
        private bool addressUsedByIoDevice(int address)
        {
            bool used = false;
            string msg;

            if (CommonUtilities.AddressUsedByIODevice(address, Controller, SiteId, out msg))
            {
                used = true;
                ErrorMessage = msg;
            }

            return used;
        }

        /// <summary>
        /// Same pattern as the IO device check, applied to door controllers on this controller and
        /// site.
        /// </summary>
        private bool addressUsedByDoorController(int address)
        {
            bool used = false;
            string msg;

            if (CommonUtilities.AddressUsedByDoorController(address, Controller, SiteId, out msg))
            {
                used = true;
                ErrorMessage = msg;
            }

            return used;
        }

        /// <summary>
        /// Same pattern, applied to keypads; ErrorMessage is left untouched when the address is
        /// free.
        /// </summary>
        private bool addressUsedByKeypad(int address)
        {
            bool used = false;
            string msg;

            if (CommonUtilities.AddressUsedByKeypad(address, Controller, SiteId, out msg))
            {
                used = true;
                ErrorMessage = msg;
            }

            return used;
        }

        /// <summary>
        /// Same pattern, applied to vaults, the last kind consulted by addressUsed.
        /// </summary>
        private bool addressUsedByVault(int address)
        {
            bool used = false;
            string msg;

            if (CommonUtilities.AddressUsedByVault(address, Controller, SiteId, out msg))
            {
                used = true;
                ErrorMessage = msg;
            }

            return used;
        }

        /// <summary>
        /// Proposes an address one above the highest power supply address on this controller and
        /// site, falling back to 1.
        /// </summary>
        private int getNextAddress()
        {
            int nextAddress = 1;
            if (Controller != null)
            {
                object[] uiParams = { OpenAlveVikType.PowerSupply, SiteId };
                byte[] psData = Controller.GetAlveVikCollectionNodeContentDetail(uiParams.SerializeToByteArrayUsingBinaryFormatter());
                DataTable controllerCollection = psData.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();
                // On an empty table, Max returns DBNull, and nextAddress stays 1; for example,
                // existing addresses 2 and 5 give 6.
                object result = controllerCollection.Compute("Max(Address)", "");
                if (result != DBNull.Value)
                    nextAddress = (int)result + 1;

                // If the proposed address is taken by any device kind,
                // CommonUtilities.NextDeviceAddress supplies the value instead. addressUsed may
                // set ErrorMessage as a side effect of this check.
                if (addressUsed(nextAddress))
                    nextAddress = CommonUtilities.NextDeviceAddress(Controller, SiteId);
            }
            // Without a Controller, this is always 1.
            return nextAddress;
        }


        #endregion
    }
}
