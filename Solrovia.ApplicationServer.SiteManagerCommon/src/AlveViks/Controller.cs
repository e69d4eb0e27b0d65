/*
 * Holds one controller's configuration for a site and moves it between three forms: a property
 * grid, a table of property rows, and a string dictionary. GetPropertiesToSave writes the saved
 * rows, and Construct reads a dictionary keyed by the same property names. The hardware type
 * drives most other behaviour, including the alarm panel operating mode, which license object is
 * attached, which ports CreateAllPorts builds and which grid fields the nested converters lock.
 * ValidateData checks ranges one at a time and stops at the first failure, reporting it through
 * ErrorMessage. The nested converters read the owning controller from the grid context, so
 * changing one property can enable or lock another.
 */
#pragma warning disable 1591

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Data;
    using System.Linq;
    using Solrovia.ApplicationServer.Common;
    using VisualHint.SmartPropertyGrid;
    using ResourceManager = Solrovia.ResourceManagement.ResourceManager;
    using Serialization = Solrovia.Serialization;
    // Utilities stands in the SiteManagerCommon namespace; this file calls it as Helpers.Utilities.
    using Helpers = Solrovia.ApplicationServer.SiteManagerCommon;

    /// <summary>
    /// A sealed AlveVik subclass that also builds itself from a dictionary through
    /// IAlveVikFactory.Construct. Most public properties carry two kinds of attributes. The
    /// LocCategory, PropertyOrder and display attributes place the property in the grid.
    /// RtuConfigurationBlock and RtuConfigurationRelated tag the property for other code that reads
    /// those attributes. Several properties share the same RtuConfigurationBlock arguments, so
    /// changing one tag can change how a whole group is treated.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Controller :
        AlveVik,
    IAlveVikFactory
    {
        private const string defaultPassword1 = "Solrovia";

        /// <summary>
        /// Backing store for ControllerConnections. It stays null until the getter first creates it
        /// or the ControllerConnectionsXml setter replaces it, and the XML getter treats null the
        /// same as an empty collection.
        /// </summary>
        private ControllerConnectionCollection controllerConnections;

        /// <summary>
        /// Guards CreateAllPorts so the port array is built only once for a hardware type. Every
        /// constructor clears it, and so does every HardwareType assignment that is stored, which
        /// lets the next CreateAllPorts call build ports for the new type.
        /// </summary>
        private bool isPortCreated;

        /// <summary>
        /// Starts as Unknown and stays Unknown for the parameterless constructor until something
        /// assigns a type. Reads through the HardwareType property also run CreateLicense, but
        /// reads of this field do not.
        /// </summary>
        private HardwareType hardwareType = HardwareType.Unknown;

        /// <summary>
        /// Opaque text that is stored, saved and restored as given. Equals treats a null value and
        /// an empty value as the same.
        /// </summary>
        private string encryptedPassword;

        private string encryptedMasterKey;

        private bool isCommissioned;

        private string serialNumber = "";

        /// <summary>
        /// InputEnhancedMemoryManagementAllowed uses the last four characters of this string, so a
        /// string shorter than four characters never allows that feature.
        /// </summary>
        private string firmwareVersion = "";

        private string standbyFirmwareVersion = "";

        private string targetFirmwareVersion = "";

        /// <summary>
        /// Becomes true the first time a known hardware type is replaced by another stored type,
        /// and nothing in this class sets it back to false. A change away from Unknown does not set
        /// it. Callers can read it only through the read-only IsHardwareTypeChangedWarned.
        /// </summary>
        private bool isHardwareTypeChangedWarned;

        /// <summary>
        /// This field and the two that follow are set to 12, 1 and 21 by setDefaultValue, matching
        /// their DefaultValue attributes. The grid edits them through ImportantAlarmFilterEditor.
        /// </summary>
        private int triggerRtuDialInternalAlarm;

        private int triggerRtuDialCardAccessAlarm;

        private int triggerRtuDialStatusAlarm;

        /// <summary>
        /// ValidateData accepts values from 0 to MaxBatteryRating inclusive; for example 10000
        /// fails with the battery-rating message.
        /// </summary>
        private int batteryRating;

        private bool disableACFailedMonitoring;

        private bool disableDCSupplyMonitoring;

        private bool disableBatteryMonitoring;

        /// <summary>
        /// Saved as TimeSpan ticks rather than text. ValidateData accepts a total of 0 to 255
        /// minutes.
        /// </summary>
        private TimeSpan acFailMessageDelay;

        private bool enablePinOnly;

        private bool requiredUserIdPinOnExit;

        private bool enableRandomRejectionOfPins;

        private bool enablePinErrorReporting;

        private bool staffCanChangeTheirPinOnly;

        private bool obfuscationOfAlarmUserPins;

        private bool duressOn3AscendingPinDigits;

        private bool duressOn3DescendingPinDigits;

        private bool duressOn3SamePinDigits;

        private bool duressOnPinPlus1;

        private bool duressOnPinPlus2;

        /// <summary>
        /// Cleared by the DuressOnPinPlus2 setter whenever that flag is set to true, and the grid
        /// locks this checkbox while DuressOnPinPlus2 is on.
        /// </summary>
        private bool duressOnSpecifiedLastPinDigit;

        /// <summary>
        /// Checked against the range 0 to 9 only while duressOnSpecifiedLastPinDigit is true. With
        /// the flag off, any stored number passes validation.
        /// </summary>
        private int lastPinDigitForDuress;

        private bool confirmDuress;

        /// <summary>
        /// The grid offers only SixtySixUsers and NinetyNineUsers for this field, and
        /// setDefaultValue starts it at NinetyNineUsers.
        /// </summary>
        private AlarmPanelUserLimitType alarmPanelMaxmimumUsers;

        /// <summary>
        /// Recomputed from the hardware type by setDefaultValue and by every stored HardwareType
        /// change: EnhancedMode for Solrovia8001 and Solrovia8002, StandardMode for any other type.
        /// A value set directly through the property lasts only until the next such change.
        /// </summary>
        private AlarmPanelOperatingMode alarmPanelOperatingMode;

        private int holidayProfile;

        /// <summary>
        /// ValidateData accepts 0 to MaxDisasterController inclusive.
        /// </summary>
        private int disasterController;

        /// <summary>
        /// ValidateData accepts 0 to MaxNumberOfUsers inclusive, and the default is 10.
        /// </summary>
        private int numberOfUsers;

        /// <summary>
        /// ValidateData requires at least 1 and at most MaxNumberOfEvents, so the default of 2
        /// passes and 0 fails.
        /// </summary>
        private int numberOfEvents;

        private bool separateCardAccessQ;

        private bool ignoreBaseStationTimeSet;

        private bool disableSpareAsync1PortTamper;

        private bool disableRapPortTamper;

        private bool enableLocalCctvSwitcher;

        private bool enableDateStampForEvents;

        /// <summary>
        /// A long that, per the ReferencingObject attribute on AlarmCalendar, refers to an
        /// IntervalCalendar object. Equals does not compare it.
        /// </summary>
        private long alarmCalendar;

        private long readerCalendar;

        /// <summary>
        /// ValidateData accepts -12.8 through 12.7 inclusive.
        /// </summary>
        private float rtcDriftAdjustment;

        private bool changeRequiresEngineer;

        private ThirdPartyReportingProtocol thirdPartyReportingProtocol;

        private bool enablingTransender;

        private bool enablingEnhancedTransender;

        /// <summary>
        /// Kept as one text value and defaulted to "101,102" by setDefaultValue. Equals treats null
        /// and empty as equal.
        /// </summary>
        private string messageTypeIds;

        private string thirdPartyReportAccountNo;

        private bool reportTrueAreaNo;

        private bool supervisoryCommand;

        private bool disableAccessTimeZone;

        /// <summary>
        /// This field, hliSetting and tftpParameter are created by setDefaultValue, or reset in
        /// place if they already exist. Construct replaces each one only when the dictionary has a
        /// matching "&lt;name&gt;.__ClassName" key.
        /// </summary>
        private PeerParameter peerToPeerSetting;

        private HighLevelInterfaceParameter hliSetting;

        private TftpDownloadParameter tftpParameter;

        /// <summary>
        /// This field and secureResistor are each limited to 0 through 25.5 by ValidateData,
        /// compared as floats against a double literal.
        /// </summary>
        private float alarmResistor;

        private float secureResistor;

        /// <summary>
        /// ValidateData accepts 0 to 255 inclusive.
        /// </summary>
        private int overrideHitCount;

        private bool wideTolerance;

        /// <summary>
        /// Read-only in the grid, set to Standard by setDefaultValue, saved as the enum name and
        /// restored by Construct.
        /// </summary>
        private Messaging.Enums.CustomCodeType customCode;

        /// <summary>
        /// MaxBatteryRating and the following limits are the upper bounds ValidateData checks. Each
        /// matching lower bound is 0, except NumberOfEvents, which must be at least 1.
        /// </summary>
        private const int MaxBatteryRating = 9999;

        private const int MaxNumberOfUsers = 250;

        private const int MaxNumberOfEvents = 128;

        private const int MaxDisasterController = 9999;

        /// <summary>
        /// Counted after carriage returns are removed, so a CRLF line break counts as one
        /// character.
        /// </summary>
        private const int MaxScratchpadLength = 240;

        /// <summary>
        /// ValidateData accepts OffsetBy from 0 to this value; for example, 128 fails with the
        /// OffsetBy message.
        /// </summary>
        private const int MaxOffsetBy = 127;

        /// <summary>
        /// Can only become true while InputEnhancedMemoryManagementAllowed returns true at the
        /// moment of assignment, because the setter clears it first.
        /// </summary>
        private bool useInputEnhancedMemoryManagement;

        /// <summary>
        /// Records the hardware type in force before the first stored change. Both the HardwareType
        /// setter and the OriginalHardwareType setter write to it only while it is still Unknown.
        /// </summary>
        private HardwareType originalHardwareType = HardwareType.Unknown;

        private bool isInUnitTest;

        /// <summary>
        /// Leaves hardwareType as Unknown, so setDefaultValue chooses StandardMode. RtuType is not
        /// assigned here, so CreateAllPorts builds nothing until RtuType is set elsewhere.
        /// </summary>
        public Controller()
            : base(Messaging.OpenAlveVikType.Controller)
        {
            // setDefaultValue runs last in every constructor, so the defaults it sets overwrite
            // any value the field initializers gave.
            this.isPortCreated = false;
            this.isHardwareTypeChangedWarned = false;
            this.setDefaultValue();
        }

        /// <summary>
        /// Assigns both hardwareType and RtuType before setDefaultValue, so the operating mode
        /// chosen there matches this type; for example, Solrovia8002 gives EnhancedMode.
        /// CreateAllPorts switches on RtuType, not on hardwareType.
        /// </summary>
        public Controller(HardwareType controllerType)
            : base(Messaging.OpenAlveVikType.Controller)
        {
            // Writes the field directly rather than through the HardwareType setter, so
            // originalHardwareType stays Unknown and the changed-warning flag stays false.
            this.hardwareType = controllerType;
            this.RtuType = controllerType;
            this.isPortCreated = false;
            this.isHardwareTypeChangedWarned = false;
            this.setDefaultValue();
        }

        /// <summary>
        /// Same as the single-argument constructor, except that logicalId is passed to the base
        /// AlveVik constructor.
        /// </summary>
        public Controller(HardwareType controllerType, int logicalId)
            : base(Messaging.OpenAlveVikType.Controller, logicalId)
        {
            this.hardwareType = controllerType;
            this.RtuType = controllerType;
            this.isPortCreated = false;
            this.isHardwareTypeChangedWarned = false;
            this.setDefaultValue();
        }

        /// <summary>
        /// Chains to the two-argument constructor, which runs setDefaultValue first, then records
        /// the site as both SiteId and ParentId. CreateLicense needs ParentId above 0, and
        /// ValidateData rejects a ParentId of 0, so a controller built this way with a real site id
        /// passes both of those checks.
        /// </summary>
        public Controller(HardwareType controllerType, int logicalId, long siteId) :
            this(controllerType, logicalId)
        {
            this.SiteId = siteId;
            this.ParentId = siteId;
        }

        internal bool IsInUnitTest
        {
            get
            {
                return this.isInUnitTest;
            }

            set
            {
                this.isInUnitTest = value;
            }
        }

        /// <summary>
        /// Overridden only to attach grid attributes and ControllerLogicalIdDependent. For hardware
        /// types that IsLegacyController reports as legacy, that converter forces the value to 1
        /// and blocks text entry.
        /// </summary>
        [LocDisplayName("Controller_Display_LogicalId")]
        [LocCategory("Controller_Category_Identification", 1)]
        [TypeConverter(typeof(ControllerLogicalIdDependent))]
        [LocDescription("Controller_Description_LogicalId")]
        public override int LogicalId
        {
            get
            {
                return base.LogicalId;
            }

            set
            {
                base.LogicalId = value;
            }
        }

        [LocDisplayName("Controller_Display_HardwareType")]
        [LocCategory("Controller_Category_HardwareType", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(HardwareType.Unknown)]
        [LocDescription("Controller_Description_HardwareType")]
        [PropertyValidator(typeof(SolroviaControllerHardwareTypePropertyValidator), "Controller_Warning_TypeChanged", "Controller_Warning_EditController")]
        public HardwareType HardwareType
        {
            // Every read calls CreateLicense, so reading HardwareType can create, replace or clear
            // License and update its Enabled flag. Equals, ValidateData, GetPropertiesToSave and
            // InputEnhancedMemoryManagementAllowed all read it, so they can trigger that work too.
            get
            {
                this.CreateLicense();
                return this.hardwareType;
            }

            // Example: a controller built with Solrovia1057 that is set to Solrovia8001 ends with
            // originalHardwareType 1057, hardwareType 8001, isPortCreated false,
            // isHardwareTypeChangedWarned true and EnhancedMode. A second change, to Solrovia1058,
            // keeps originalHardwareType at 1057 and switches the mode to StandardMode.
            set
            {
                // An assignment of Solrovia8003 is not stored. The whole body is skipped, so every
                // field keeps its previous value.
                if (value != HardwareType.Solrovia8003)
                {
                    // Captures the type in use before this change, but only the first time. If the
                    // previous type was itself Unknown, the field stays Unknown and the next
                    // change tries again.
                    if (this.originalHardwareType == HardwareType.Unknown)
                    {
                        this.originalHardwareType = this.hardwareType;
                    }

                    // Both branches store the value, clear isPortCreated so CreateAllPorts will
                    // rebuild, and call IdentifyRtuType. The only difference is that the first
                    // branch raises the changed-warning flag when a known type is being replaced.
                    if (!this.isHardwareTypeChangedWarned && this.hardwareType != HardwareType.Unknown)
                    {
                        this.hardwareType = value;
                        this.isPortCreated = false;
                        this.IdentifyRtuType();
                        this.isHardwareTypeChangedWarned = true;
                    }
                    else
                    {
                        this.hardwareType = value;
                        this.isPortCreated = false;
                        this.IdentifyRtuType();
                    }

                    // Runs after each stored change and overwrites any operating mode set earlier
                    // through the AlarmPanelOperatingMode property.
                    if (this.hardwareType == HardwareType.Solrovia8001 ||
                        this.hardwareType == HardwareType.Solrovia8002)
                    {
                        this.alarmPanelOperatingMode = AlarmPanelOperatingMode.EnhancedMode;
                    }
                    else
                    {
                        this.alarmPanelOperatingMode = AlarmPanelOperatingMode.StandardMode;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only in the grid, so only code sets it; Construct restores it from the dictionary.
        /// This value also gates UseInputEnhancedMemoryManagement.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_FirmwareVersion")]
        [LocCategory("Controller_Category_HardwareType", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        [LocDescription("Controller_Description_FirmwareVersion")]
        public string FirmwareVersion
        {
            get
            {
                return this.firmwareVersion;
            }

            set
            {
                this.firmwareVersion = value;
            }
        }

        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_StandbyFirmwareVersion")]
        [LocCategory("Controller_Category_HardwareType", 2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        [LocDescription("Controller_Description_StandbyFirmwareVersion")]
        public string StandbyFirmwareVersion
        {
            get
            {
                return this.standbyFirmwareVersion;
            }

            set
            {
                this.standbyFirmwareVersion = value;
            }
        }

        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_TargetFirmwareVersion")]
        [LocCategory("Controller_Category_HardwareType", 2)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        [LocDescription("Controller_Description_TargetFirmwareVersion")]
        public string TargetFirmwareVersion
        {
            get
            {
                return this.targetFirmwareVersion;
            }

            set
            {
                this.targetFirmwareVersion = value;
            }
        }

        /// <summary>
        /// Read-only in the grid. Equals compares it with ordinary string equality, so unlike the
        /// password fields a null value and an empty value differ.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_SerialNumber")]
        [LocCategory("Controller_Category_HardwareType")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        [LocDescription("Controller_Description_SerialNumber")]
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// The display text comes from a resource key pattern in which {0} is replaced by the enum
        /// value name.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_CustomCode")]
        [LocCategory("Controller_Category_HardwareType")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [SolroviaResourceEnum("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("Controller_Description_CustomCode")]
        public Messaging.Enums.CustomCodeType CustomCode
        {
            get
            {
                return this.customCode;
            }

            set
            {
                this.customCode = value;
            }
        }

        /// <summary>
        /// Hidden from the grid. The setter writes only while the stored value is Unknown, so once
        /// a type is recorded every later assignment is ignored.
        /// </summary>
        [Browsable(false)]
        public HardwareType OriginalHardwareType
        {
            get
            {
                return this.originalHardwareType;
            }

            set
            {
                if (this.originalHardwareType == HardwareType.Unknown)
                {
                    this.originalHardwareType = value;
                }
            }
        }

        /// <summary>
        /// This property and the two that follow hold alarm filter values edited through
        /// ImportantAlarmFilterEditor and shown by ImportantAlarmFilterConverter. Their
        /// DefaultValue attributes match setDefaultValue.
        /// </summary>
        [LocDisplayName("Controller_Display_TriggerRtuDialCardAccessAlarm")]
        [LocCategory("Controller_Category_AlarmsTriggerDialIn", 3)]
        [PropertyOrder(1)]
        [DefaultValue(1)]
        [Editor(typeof(ImportantAlarmFilterEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ImportantAlarmFilterConverter))]
        [LocDescription("Controller_Description_TriggerRtuDialCardAccessAlarm")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 31, 1)]
        public int TriggerRtuDialCardAccessAlarm
        {
            get
            {
                return this.triggerRtuDialCardAccessAlarm;
            }

            set
            {
                this.triggerRtuDialCardAccessAlarm = value;
            }
        }

        [LocDisplayName("Controller_Display_TriggerRtuDialInternalAlarm")]
        [LocCategory("Controller_Category_AlarmsTriggerDialIn", 3)]
        [PropertyOrder(2)]
        [DefaultValue(12)]
        [Editor(typeof(ImportantAlarmFilterEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ImportantAlarmFilterConverter))]
        [LocDescription("Controller_Description_TriggerRtuDialInternalAlarm")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 29, 1)]
        public int TriggerRtuDialInternalAlarm
        {
            get
            {
                return this.triggerRtuDialInternalAlarm;
            }

            set
            {
                this.triggerRtuDialInternalAlarm = value;
            }
        }

        [LocDisplayName("Controller_Display_TriggerRtuDialStatusAlarm")]
        [LocCategory("Controller_Category_AlarmsTriggerDialIn", 3)]
        [PropertyOrder(3)]
        [DefaultValue(21)]
        [Editor(typeof(ImportantAlarmFilterEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ImportantAlarmFilterConverter))]
        [LocDescription("Controller_Description_TriggerRtuDialStatusAlarm")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 30, 1)]
        public int TriggerRtuDialStatusAlarm
        {
            get
            {
                return this.triggerRtuDialStatusAlarm;
            }

            set
            {
                this.triggerRtuDialStatusAlarm = value;
            }
        }

        /// <summary>
        /// No setter check is made; the 0 to 9999 range is applied only in ValidateData.
        /// </summary>
        [LocDisplayName("Controller_Display_BatteryRating")]
        [LocCategory("Controller_Category_PowerMonitoring", 4)]
        [PropertyOrder(1)]
        [DefaultValue(0)]
        [LocDescription("Controller_Description_BatteryRating")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 33, 2)]
        public int BatteryRating
        {
            get
            {
                return this.batteryRating;
            }

            set
            {
                this.batteryRating = value;
            }
        }

        /// <summary>
        /// Carries the same RtuConfigurationBlock arguments as DisableDCSupplyMonitoring,
        /// DisableBatteryMonitoring, IgnoreBaseStationTimeSet, DisableSpareAsync1PortTamper,
        /// DisableRapPortTamper, EnableLocalCctvSwitcher and EnableDateStampForEvents.
        /// </summary>
        [LocDisplayName("Controller_Display_DisableACFailedMonitoring")]
        [LocCategory("Controller_Category_PowerMonitoring", 4)]
        [PropertyOrder(2)]
        [DefaultValue(true)]
        [LocDescription("Controller_Description_DisableACFailedMonitoring")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool DisableACFailedMonitoring
        {
            get
            {
                return this.disableACFailedMonitoring;
            }

            set
            {
                this.disableACFailedMonitoring = value;
            }
        }

        [LocDisplayName("Controller_Display_DisableDCSupplyMonitoring")]
        [LocCategory("Controller_Category_PowerMonitoring", 4)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_DisableDCSupplyMonitoring")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool DisableDCSupplyMonitoring
        {
            get
            {
                return this.disableDCSupplyMonitoring;
            }

            set
            {
                this.disableDCSupplyMonitoring = value;
            }
        }

        [LocDisplayName("Controller_Display_DisableBatteryMonitoring")]
        [LocCategory("Controller_Category_PowerMonitoring", 4)]
        [PropertyOrder(4)]
        [DefaultValue(true)]
        [LocDescription("Controller_Description_DisableBatteryMonitoring")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool DisableBatteryMonitoring
        {
            get
            {
                return this.disableBatteryMonitoring;
            }

            set
            {
                this.disableBatteryMonitoring = value;
            }
        }

        /// <summary>
        /// Has no DefaultValue attribute and starts at zero from setDefaultValue. Example: 4 h 15
        /// min is 255 total minutes and passes ValidateData, while 4 h 16 min is 256 and fails.
        /// </summary>
        [LocDisplayName("Controller_Display_ACFailMessageDelay")]
        [LocCategory("Controller_Category_PowerMonitoring", 4)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(HourMinConverter))]
        [RtuConfigurationBlock("RN32")]
        public TimeSpan ACFailMessageDelay
        {
            get
            {
                return this.acFailMessageDelay;
            }

            set
            {
                this.acFailMessageDelay = value;
            }
        }

        /// <summary>
        /// Shares its RtuConfigurationBlock arguments with EnableRandomRejectionOfPins and
        /// ConfirmDuress.
        /// </summary>
        [LocDisplayName("Controller_Display_EnablePinOnly")]
        [LocCategory("Controller_Category_PinSettings", 5)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_EnablePinOnly")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool EnablePinOnly
        {
            get
            {
                return this.enablePinOnly;
            }

            set
            {
                this.enablePinOnly = value;
            }
        }

        /// <summary>
        /// Defaults to true in setDefaultValue, matching the DefaultValue attribute.
        /// </summary>
        [LocDisplayName("Controller_Display_RequiredUserIdPinOnExit")]
        [LocCategory("Controller_Category_PinSettings", 5)]
        [PropertyOrder(2)]
        [DefaultValue(true)]
        [LocDescription("Controller_Description_RequiredUserIdPinOnExit")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool RequiredUserIdPinOnExit
        {
            get
            {
                return this.requiredUserIdPinOnExit;
            }

            set
            {
                this.requiredUserIdPinOnExit = value;
            }
        }

        [LocDisplayName("Controller_Display_EnableRandomRejectionOfPins")]
        [LocCategory("Controller_Category_PinSettings", 5)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_EnableRandomRejectionOfPins")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool EnableRandomRejectionOfPins
        {
            get
            {
                return this.enableRandomRejectionOfPins;
            }

            set
            {
                this.enableRandomRejectionOfPins = value;
            }
        }

        /// <summary>
        /// Shares its RtuConfigurationBlock arguments with StaffCanChangeTheirPinOnly.
        /// </summary>
        [LocDisplayName("Controller_Display_EnablePinErrorReporting")]
        [LocCategory("Controller_Category_PinSettings", 5)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_EnablePinErrorReporting")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool EnablePinErrorReporting
        {
            get
            {
                return this.enablePinErrorReporting;
            }

            set
            {
                this.enablePinErrorReporting = value;
            }
        }

        [LocDisplayName("Controller_Display_StaffCanChangeTheirPinOnly")]
        [LocCategory("Controller_Category_PinSettings", 5)]
        [PropertyOrder(5)]
        [DefaultValue(true)]
        [LocDescription("Controller_Description_StaffCanChangeTheirPinOnly")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool StaffCanChangeTheirPinOnly
        {
            get
            {
                return this.staffCanChangeTheirPinOnly;
            }

            set
            {
                this.staffCanChangeTheirPinOnly = value;
            }
        }

        /// <summary>
        /// Construct applies this value near the end, after the nested parameter objects, rather
        /// than with the other PIN settings.
        /// </summary>
        [LocDisplayName("Controller_Display_ObfuscationOfAlarmUserPins")]
        [LocCategory("Controller_Category_PinSettings", 5)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_ObfuscationOfAlarmUserPins")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 26, 1)]
        public bool ObfuscationOfAlarmUserPins
        {
            get
            {
                return this.obfuscationOfAlarmUserPins;
            }

            set
            {
                this.obfuscationOfAlarmUserPins = value;
            }
        }

        /// <summary>
        /// This property and the other duress properties in this category all carry the same
        /// RtuConfigurationBlock arguments.
        /// </summary>
        [LocDisplayName("Controller_Display_DuressOn3AscendingPinDigits")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_DuressOn3AscendingPinDigits")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1)]
        public bool DuressOn3AscendingPinDigits
        {
            get
            {
                return this.duressOn3AscendingPinDigits;
            }

            set
            {
                this.duressOn3AscendingPinDigits = value;
            }
        }

        [LocDisplayName("Controller_Display_DuressOn3DescendingPinDigits")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_DuressOn3DescendingPinDigits")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1)]
        public bool DuressOn3DescendingPinDigits
        {
            get
            {
                return this.duressOn3DescendingPinDigits;
            }

            set
            {
                this.duressOn3DescendingPinDigits = value;
            }
        }

        [LocDisplayName("Controller_Display_DuressOn3SamePinDigits")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_DuressOn3SamePinDigits")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1)]
        public bool DuressOn3SamePinDigits
        {
            get
            {
                return this.duressOn3SamePinDigits;
            }

            set
            {
                this.duressOn3SamePinDigits = value;
            }
        }

        [LocDisplayName("Controller_Display_DuressOnPinPlus1")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_DuressOnPinPlus1")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1)]
        public bool DuressOnPinPlus1
        {
            get
            {
                return this.duressOnPinPlus1;
            }

            set
            {
                this.duressOnPinPlus1 = value;
            }
        }

        /// <summary>
        /// RefreshProperties.All makes the grid re-read the other properties after this one
        /// changes. That lets DuressOnPinPlus2DependentConverter lock or unlock the
        /// specified-last-digit checkbox and show its cleared value.
        /// </summary>
        [LocDisplayName("Controller_Display_DuressOnPinPlus2")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Controller_Description_DuressOnPinPlus2")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1)]
        public bool DuressOnPinPlus2
        {
            get
            {
                return this.duressOnPinPlus2;
            }

            set
            {
                // Example: with DuressOnSpecifiedLastPinDigit true, setting this to true clears
                // that flag. Setting this to false leaves the other flag as it is, so the user
                // must turn it on again.
                this.duressOnPinPlus2 = value;
                if (this.duressOnPinPlus2)
                    this.duressOnSpecifiedLastPinDigit = false;
            }
        }

        /// <summary>
        /// The setter itself has no guard, so code can set this to true while DuressOnPinPlus2 is
        /// also true. Only the grid converter blocks that combination.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Controller_Display_DuressOnSpecifiedLastPinDigit")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [TypeConverter(typeof(DuressOnPinPlus2DependentConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Controller_Description_DuressOnSpecifiedLastPinDigit")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1)]
        public bool DuressOnSpecifiedLastPinDigit
        {
            get
            {
                return this.duressOnSpecifiedLastPinDigit;
            }

            set
            {
                this.duressOnSpecifiedLastPinDigit = value;
            }
        }

        /// <summary>
        /// The converter makes this value editable only while DuressOnSpecifiedLastPinDigit is
        /// true. MaximumValue in the attribute and the check in ValidateData both cap it at 9.
        /// </summary>
        [LocDisplayName("Controller_Display_LastPinDigitForDuress")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(7)]
        [DefaultValue(0)]
        [TypeConverter(typeof(DuressOnSpecifiedLastPinDigitDependentConverter))]
        [LocDescription("Controller_Description_LastPinDigitForDuress")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 21, 1, MaximumValue = 9.0)]
        public int LastPinDigitForDuress
        {
            get
            {
                return this.lastPinDigitForDuress;
            }

            set
            {
                this.lastPinDigitForDuress = value;
            }
        }

        [LocDisplayName("Controller_Display_ConfirmDuress")]
        [LocCategory("Controller_Category_Duress", 6)]
        [PropertyOrder(8)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_ConfirmDuress")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool ConfirmDuress
        {
            get
            {
                return this.confirmDuress;
            }

            set
            {
                this.confirmDuress = value;
            }
        }

        /// <summary>
        /// AllowedValues limits the grid choices to the two listed enum values. This property has
        /// no RtuConfigurationBlock attribute, only RtuConfigurationRelated.
        /// </summary>
        [LocDisplayName("Controller_Display_AlarmPanelMaximumUsers")]
        [LocCategory("Controller_Category_AlarmPanel", 7)]
        [PropertyOrder(1)]
        [DefaultValue(AlarmPanelUserLimitType.NinetyNineUsers)]
        [LocDescription("Controller_Description_AlarmPanelMaximumUsers")]
        [SolroviaResourceEnum("Controller_Enum_AlarmPanelUserLimitType_{0}",
            AllowedValues = new object[] { AlarmPanelUserLimitType.SixtySixUsers, AlarmPanelUserLimitType.NinetyNineUsers })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [ObjectExplorerViewMode]
        [RtuConfigurationRelated]
        public AlarmPanelUserLimitType AlarmPanelMaximumUsers
        {
            get
            {
                return this.alarmPanelMaxmimumUsers;
            }

            set
            {
                this.alarmPanelMaxmimumUsers = value;
            }
        }

        /// <summary>
        /// Read-only in the grid because the HardwareType setter and setDefaultValue derive it. The
        /// public setter lets Construct restore a saved value.
        /// </summary>
        [LocDisplayName("Controller_Display_AlarmPanelOperatingMode")]
        [LocCategory("Controller_Category_AlarmPanel", 7)]
        [PropertyOrder(2)]
        [ReadOnly(true)]
        [DefaultValue(AlarmPanelUserLimitType.NinetyNineUsers)]
        [LocDescription("Controller_Description_AlarmPanelOperatingMode")]
        [SolroviaResourceEnum("Controller_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [ObjectExplorerViewMode]
        [RtuConfigurationRelated]
        public AlarmPanelOperatingMode AlarmPanelOperatingMode
        {
            get
            {
                return this.alarmPanelOperatingMode;
            }

            set
            {
                this.alarmPanelOperatingMode = value;
            }
        }

        /// <summary>
        /// Shown through CalendarConverter. Saved as a long and restored by Construct.
        /// </summary>
        [LocDisplayName("Controller_Display_AlarmCalendar")]
        [LocCategory("Controller_Category_Calendar", 8)]
        [PropertyOrder(1)]
        [LocDescription("Controller_Description_AlarmCalendar")]
        [TypeConverter(typeof(CalendarConverter))]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA9", 3, 48)]
        [ReferencingObject(ReferencingObjectType = Messaging.OpenAlveVikType.IntervalCalendar)]
        public long AlarmCalendar
        {
            get
            {
                return this.alarmCalendar;
            }

            set
            {
                this.alarmCalendar = value;
            }
        }

        /// <summary>
        /// Carries two RtuConfigurationBlock attributes with different block names and sizes, so
        /// any code that reads these attributes sees this property twice.
        /// </summary>
        [LocDisplayName("Controller_Display_ReaderCalendar")]
        [LocCategory("Controller_Category_Calendar", 8)]
        [PropertyOrder(2)]
        [LocDescription("Controller_Description_ReaderCalendar")]
        [TypeConverter(typeof(CalendarConverter))]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RC4", 4, 48)]
        [RtuConfigurationBlock("RC11", 4, 96)]
        [ReferencingObject(ReferencingObjectType = Messaging.OpenAlveVikType.IntervalCalendar)]
        public long ReaderCalendar
        {
            get
            {
                return this.readerCalendar;
            }

            set
            {
                this.readerCalendar = value;
            }
        }

        /// <summary>
        /// Never returns null. There is no setter, so the collection object is replaced only
        /// through ControllerConnectionsXml.
        /// </summary>
        [LocDisplayName("Controller_Display_Connections")]
        [LocCategory("Controller_Category_Connection", 9)]
        [PropertyOrder(1)]
        [LocDescription("Controller_Description_Connections")]
        [MainProperty(true)]
        [Editor(typeof(ControllerConnectionCollectionEditor), typeof(UITypeEditor))]
        public ControllerConnectionCollection ControllerConnections
        {
            get
            {
                // Creates the collection on first access, so reading this property always leaves
                // the field non-null.
                if (this.controllerConnections == null)
                    this.controllerConnections = new ControllerConnectionCollection();
                return this.controllerConnections;
            }
        }

        /// <summary>
        /// Hidden from the grid. This is the form in which the connection list is saved and
        /// restored, because GetPropertiesToSave and Construct both use this property rather than
        /// the collection.
        /// </summary>
        [Browsable(false)]
        public string ControllerConnectionsXml
        {
            get
            {
                string controllerConnectionsXml;
                // Checks the field directly rather than the property, so reading the XML does not
                // create a collection. Null and zero entries both produce an empty string.
                if (this.controllerConnections == null ||
                        this.controllerConnections.Count == 0)
                {
                    controllerConnectionsXml = string.Empty;
                }
                else
                {
                    controllerConnectionsXml = this.ControllerConnections.ToXml();
                }

                return controllerConnectionsXml;
            }

            // Replaces the whole collection, so any collection reference obtained earlier from
            // ControllerConnections is no longer the one this controller holds.
            set
            {
                // An empty string maps back to an empty collection, so an empty list round-trips
                // through GetPropertiesToSave and Construct unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    this.controllerConnections = new ControllerConnectionCollection();
                }
                else
                {
                    this.controllerConnections = ControllerConnectionCollection.FromXml(value);
                }
            }
        }

        /// <summary>
        /// Read-only in the grid, defaults to 0, and is not range-checked by ValidateData.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Controller_Display_HolidayProfile")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(1)]
        [DefaultValue(0)]
        [LocDescription("Controller_Description_HolidayProfile")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 32, 1)]
        public int HolidayProfile
        {
            get
            {
                return this.holidayProfile;
            }

            set
            {
                this.holidayProfile = value;
            }
        }

        /// <summary>
        /// Stored as entered. ValidateData rejects values below 0 or above 9999.
        /// </summary>
        [LocDisplayName("Controller_Display_DisasterController")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(2)]
        [DefaultValue(0)]
        [LocDescription("Controller_Description_DisasterController")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 27, 2)]
        public int DisasterController
        {
            get
            {
                return this.disasterController;
            }

            set
            {
                this.disasterController = value;
            }
        }

        /// <summary>
        /// Default 10, valid range 0 to 250.
        /// </summary>
        [LocDisplayName("Controller_Display_NumberOfUsers")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(3)]
        [DefaultValue(10)]
        [LocDescription("Controller_Description_NumberOfUsers")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 35, 1)]
        public int NumberOfUsers
        {
            get
            {
                return this.numberOfUsers;
            }

            set
            {
                this.numberOfUsers = value;
            }
        }

        /// <summary>
        /// Default 2, valid range 1 to 128. Shares its RtuConfigurationBlock arguments with
        /// SeparateCardAccessQ.
        /// </summary>
        [LocDisplayName("Controller_Display_NumberOfEvents")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(4)]
        [DefaultValue(2)]
        [LocDescription("Controller_Description_NumberOfEvents")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 36, 1)]
        public int NumberOfEvents
        {
            get
            {
                return this.numberOfEvents;
            }

            set
            {
                this.numberOfEvents = value;
            }
        }

        [LocDisplayName("Controller_Display_SeparateCardAccessQ")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_SeparateCardAccessQ")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 36, 1)]
        public bool SeparateCardAccessQ
        {
            get
            {
                return this.separateCardAccessQ;
            }

            set
            {
                this.separateCardAccessQ = value;
            }
        }

        [LocDisplayName("Controller_Display_IgnoreBaseStationTimeSet")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_IgnoreBaseStationTimeSet")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool IgnoreBaseStationTimeSet
        {
            get
            {
                return this.ignoreBaseStationTimeSet;
            }

            set
            {
                this.ignoreBaseStationTimeSet = value;
            }
        }

        /// <summary>
        /// Has no LocDescription attribute, and its RtuConfigurationBlock names only a block, with
        /// no further numbers.
        /// </summary>
        [LocDisplayName("Controller_Display_DisableAccessTimeZone")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [RtuConfigurationBlock("RN14")]
        public bool DisableAccessTimeZone
        {
            get
            {
                return this.disableAccessTimeZone;
            }

            set
            {
                this.disableAccessTimeZone = value;
            }
        }

        [LocDisplayName("Controller_Display_DisableSpareAsync1PortTamper")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(8)]
        [DefaultValue(true)]
        [LocDescription("Controller_Description_DisableSpareAsync1PortTamper")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool DisableSpareAsync1PortTamper
        {
            get
            {
                return this.disableSpareAsync1PortTamper;
            }

            set
            {
                this.disableSpareAsync1PortTamper = value;
            }
        }

        [LocDisplayName("Controller_Display_DisableRapPortTamper")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(9)]
        [DefaultValue(true)]
        [LocDescription("Controller_Description_DisableRapPortTamper")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool DisableRapPortTamper
        {
            get
            {
                return this.disableRapPortTamper;
            }

            set
            {
                this.disableRapPortTamper = value;
            }
        }

        [LocDisplayName("Controller_Display_EnableLocalCctvSwitcher")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(10)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_EnableLocalCctvSwitcher")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool EnableLocalCctvSwitcher
        {
            get
            {
                return this.enableLocalCctvSwitcher;
            }

            set
            {
                this.enableLocalCctvSwitcher = value;
            }
        }

        [LocDisplayName("Controller_Display_EnableDateStampForEvents")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(11)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_EnableDateStampForEvents")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 25, 1)]
        public bool EnableDateStampForEvents
        {
            get
            {
                return this.enableDateStampForEvents;
            }

            set
            {
                this.enableDateStampForEvents = value;
            }
        }

        /// <summary>
        /// Hidden from the grid. setDefaultValue sets it to Hardware, and it is saved as the enum
        /// name.
        /// </summary>
        [Browsable(false)]
        [LocDisplayName("Controller_Display_PrimaryConfiguration")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(12)]
        [DefaultValue(ConfigPriority.Hardware)]
        [LocDescription("Controller_Description_PrimaryConfiguration")]
        [SolroviaResourceEnum("Controller_Enum_ConfigPriority_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [ObjectExplorerViewMode]
        public ConfigPriority PrimaryConfiguration
        {
            get; set;
        }

        /// <summary>
        /// Shown as a checkbox that InputFirmwareDependentConverter disables when the current
        /// firmware and hardware do not allow the feature.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Controller_Display_UseInputEnhancedMemoryManagement")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(13)]
        [DefaultValue(false)]
        [TypeConverter(typeof(InputFirmwareDependentConverter))]
        [RtuConfigurationBlock("RA0")]
        [RtuConfigurationBlock("RA25")]
        public bool UseInputEnhancedMemoryManagement
        {
            get
            {
                return this.useInputEnhancedMemoryManagement;
            }

            set
            {
                // Clearing first means a disallowed assignment also switches off a value that was
                // true before. Example: a Solrovia1057 with firmware ending "5.10" stays false
                // even when true is assigned.
                this.useInputEnhancedMemoryManagement = false;
                if (this.InputEnhancedMemoryManagementAllowed())
                    this.useInputEnhancedMemoryManagement = value;
            }
        }

        /// <summary>
        /// FloatSingleDecimalConverter formats the value in the grid. ValidateData accepts -12.8 to
        /// 12.7, so 12.75 fails.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Controller_Display_RtcDriftAdjustment")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(14)]
        [DefaultValue(0.0f)]
        [TypeConverter(typeof(FloatSingleDecimalConverter))]
        [RtuConfigurationBlock("RN32")]
        public float RtcDriftAdjustment
        {
            get
            {
                return this.rtcDriftAdjustment;
            }

            set
            {
                this.rtcDriftAdjustment = value;
            }
        }

        /// <summary>
        /// When true, ValidateDataToMeetComplianceLevel runs its alarm-user checks; when false,
        /// that method returns true at once.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Controller_Display_ChangeRequiresEngineer")]
        [LocCategory("Controller_Category_Miscellaneous", 10)]
        [PropertyOrder(15)]
        [DefaultValue(false)]
        [RtuConfigurationBlock("RA16")]
        public bool ChangeRequiresEngineer
        {
            get
            {
                return this.changeRequiresEngineer;
            }

            set
            {
                this.changeRequiresEngineer = value;
            }
        }

        /// <summary>
        /// The grid offers only ControllerInput and Reader, and setDefaultValue chooses
        /// ControllerInput. Shares its RtuConfigurationBlock arguments with OffsetBy.
        /// </summary>
        [LocDisplayName("Controller_Display_ObjectOffset")]
        [LocCategory("Controller_Category_Offsetting", 11)]
        [PropertyOrder(1)]
        [DefaultValue(Messaging.OpenAlveVikType.ControllerInput)]
        [LocDescription("Controller_Description_ObjectOffset")]
        [SolroviaResourceEnum("Controller_Enum_{1}_{0}",
            AllowedValues = new object[] { Messaging.OpenAlveVikType.ControllerInput, Messaging.OpenAlveVikType.Reader })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 24, 1)]
        public Messaging.OpenAlveVikType ObjectOffset
        {
            get; set;
        }

        /// <summary>
        /// ValidateData accepts 0 to MaxOffsetBy inclusive.
        /// </summary>
        [LocDisplayName("Controller_Display_OffsetBy")]
        [LocCategory("Controller_Category_Offsetting", 11)]
        [PropertyOrder(2)]
        [DefaultValue(0)]
        [LocDescription("Controller_Description_OffsetBy")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN14", 24, 1)]
        public int OffsetBy
        {
            get; set;
        }

        /// <summary>
        /// Set by CreateLicense according to the hardware type, or by Construct according to the
        /// saved class name. It can be null for hardware types that have no license class.
        /// </summary>
        [Browsable(false)]
        public License License
        {
            get; set;
        }

        /// <summary>
        /// This property, SecureResistor, OverrideHitCount and WideTolerance share one block name
        /// and the same second argument, with third arguments 1 to 4.
        /// </summary>
        [LocDisplayName("Controller_Display_AlarmResistor")]
        [LocCategory("Controller_Category_GlobalResistorSettings", 12)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(FloatValueConverter))]
        [DefaultValue(0.0)]
        [LocDescription("Controller_Description_AlarmResistor")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA24", 2, 1)]
        public float AlarmResistor
        {
            get
            {
                return this.alarmResistor;
            }

            set
            {
                this.alarmResistor = value;
            }
        }

        [LocDisplayName("Controller_Display_SecureResistor")]
        [LocCategory("Controller_Category_GlobalResistorSettings", 12)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(FloatValueConverter))]
        [DefaultValue(0.0)]
        [LocDescription("Controller_Description_SecureResistor")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA24", 2, 2)]
        public float SecureResistor
        {
            get
            {
                return this.secureResistor;
            }

            set
            {
                this.secureResistor = value;
            }
        }

        /// <summary>
        /// No setter check is made; ValidateData limits the value to 0 through 255.
        /// </summary>
        [LocDisplayName("Controller_Display_OverrideHitCount")]
        [LocCategory("Controller_Category_GlobalResistorSettings", 12)]
        [PropertyOrder(3)]
        [DefaultValue(0)]
        [LocDescription("Controller_Description_OverrideHitCount")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA24", 2, 3)]
        public int OverrideHitCount
        {
            get
            {
                return this.overrideHitCount;
            }

            set
            {
                this.overrideHitCount = value;
            }
        }

        [LocDisplayName("Controller_Display_WideTolerance")]
        [LocCategory("Controller_Category_GlobalResistorSettings", 12)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Controller_Description_WideTolerance")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RA24", 2, 4)]
        public bool WideTolerance
        {
            get
            {
                return this.wideTolerance;
            }

            set
            {
                this.wideTolerance = value;
            }
        }

        /// <summary>
        /// setDefaultValue does not initialize this value, so it stays null until something assigns
        /// it. ValidateData skips the length check for null or empty text.
        /// ScratchpadStringConverter normalizes line breaks for display.
        /// </summary>
        [LocDisplayName("Controller_Display_ScratchPad")]
        [LocCategory("Controller_Category_ScratchPad", 13)]
        [PropertyOrder(1)]
        [LocDescription("Controller_Description_ScratchPad")]
        [PropertyHeightMultiplier(4)]
        [PropertyFeel("multilineedit")]
        [PropertyLook(typeof(PropertyMultilineEditLook))]
        [TypeConverter(typeof(ScratchpadStringConverter))]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN27")]
        public string Scratchpad
        {
            get; set;
        }

        /// <summary>
        /// Overridden only to hide the inherited property from the grid; the value still lives in
        /// the base class.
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

        /// <summary>
        /// Hidden from the grid. Construct restores it from the dictionary, but GetPropertiesToSave
        /// here writes no PhysicalId row of its own; any such row would have to come from the base
        /// call.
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
        /// setDefaultValue stamps the current UTC time; Construct then overwrites it with the saved
        /// value.
        /// </summary>
        [Browsable(false)]
        public DateTime Timestamp
        {
            get; set;
        }

        /// <summary>
        /// Hidden from the grid, but saved, restored and compared in Equals.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationBlock("RN25")]
        public string EncryptedPassword
        {
            get
            {
                return this.encryptedPassword;
            }

            set
            {
                this.encryptedPassword = value;
            }
        }

        [Browsable(false)]
        public string EncryptedMasterKey
        {
            get
            {
                return this.encryptedMasterKey;
            }

            set
            {
                this.encryptedMasterKey = value;
            }
        }

        /// <summary>
        /// Saved, restored and compared in Equals.
        /// </summary>
        [Browsable(false)]
        public bool IsCommissioned
        {
            get
            {
                return this.isCommissioned;
            }

            set
            {
                this.isCommissioned = value;
            }
        }

        /// <summary>
        /// No setter, so only the HardwareType setter changes the backing field.
        /// </summary>
        [Browsable(false)]
        public bool IsHardwareTypeChangedWarned
        {
            get
            {
                return this.isHardwareTypeChangedWarned;
            }
        }

        /// <summary>
        /// PeerToPeerSetting, TftpParameter, HliSetting and EnablingTransender all carry the same
        /// RtuConfigurationBlock name.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationBlock("RN24")]
        public PeerParameter PeerToPeerSetting
        {
            get
            {
                return this.peerToPeerSetting;
            }

            set
            {
                this.peerToPeerSetting = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN24")]
        public TftpDownloadParameter TftpParameter
        {
            get
            {
                return this.tftpParameter;
            }

            set
            {
                this.tftpParameter = value;
            }
        }
        [Browsable(false)]
        [RtuConfigurationBlock("RN24")]
        public HighLevelInterfaceParameter HliSetting
        {
            get
            {
                return this.hliSetting;
            }

            set
            {
                this.hliSetting = value;
            }
        }

        /// <summary>
        /// setDefaultValue creates or resets this object but, unlike the other nested settings,
        /// does not give it SelectionListForDropDown.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationBlock("RN22")]
        public SnmpParameter SnmpParameter { get; set; }

        /// <summary>
        /// The third-party reporting properties from here to SupervisoryCommand, plus
        /// EnablingEnhancedTransender, share one RtuConfigurationBlock name.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationBlock("RN21")]
        public ThirdPartyReportingProtocol ThirdPartyReportingProtocol
        {
            get
            {
                return this.thirdPartyReportingProtocol;
            }

            set
            {
                this.thirdPartyReportingProtocol = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN24")]
        public bool EnablingTransender
        {
            get
            {
                return this.enablingTransender;
            }

            set
            {
                this.enablingTransender = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN21")]
        public bool EnablingEnhancedTransender
        {
            get
            {
                return this.enablingEnhancedTransender;
            }

            set
            {
                this.enablingEnhancedTransender = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN21")]
        public string MessageTypeIds
        {
            get
            {
                return this.messageTypeIds;
            }

            set
            {
                this.messageTypeIds = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN21")]
        public string ThirdPartyReportAccountNo
        {
            get
            {
                return this.thirdPartyReportAccountNo;
            }

            set
            {
                this.thirdPartyReportAccountNo = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN21")]
        public bool ReportTrueAreaNo
        {
            get
            {
                return this.reportTrueAreaNo;
            }

            set
            {
                this.reportTrueAreaNo = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationBlock("RN21")]
        public bool SupervisoryCommand
        {
            get
            {
                return this.supervisoryCommand;
            }

            set
            {
                this.supervisoryCommand = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationRelated]
        public bool DownloadAlarmCalendar { get; set; }

        [Browsable(false)]
        [RtuConfigurationRelated]
        public bool DownloadReaderCalendar { get; set; }

        /// <summary>
        /// Saved as the enum name by GetPropertiesToSave and restored by Construct.
        /// </summary>
        [Browsable(false)]
        public Messaging.Enums.ControllerRestartType ActiveChip { get; set; }

        /// <summary>
        /// Called as the last step of every constructor. It sets scalar defaults, then prepares the
        /// nested settings objects, then derives the operating mode from whatever hardwareType the
        /// constructor has already stored.
        /// </summary>
        private void setDefaultValue()
        {
            this.triggerRtuDialCardAccessAlarm = 1;
            this.triggerRtuDialInternalAlarm = 12;
            this.triggerRtuDialStatusAlarm = 21;
            this.batteryRating = 0;
            this.disableACFailedMonitoring = true;
            this.disableDCSupplyMonitoring = false;
            this.disableBatteryMonitoring = true;
            // A zero-tick span, so the default AC-fail message delay is 0 minutes, which is inside
            // the validated range.
            this.acFailMessageDelay = new TimeSpan(0);

            this.enablePinOnly = false;
            this.requiredUserIdPinOnExit = true;
            this.enableRandomRejectionOfPins = false;
            this.enablePinErrorReporting = false;
            this.staffCanChangeTheirPinOnly = true;
            this.obfuscationOfAlarmUserPins = false;
            this.holidayProfile = 0;
            this.disasterController = 0;
            this.numberOfUsers = 10;
            this.numberOfEvents = 2;
            this.separateCardAccessQ = false;
            this.ignoreBaseStationTimeSet = false;
            this.disableSpareAsync1PortTamper = true;
            this.disableRapPortTamper = true;
            this.enableLocalCctvSwitcher = false;
            this.enableDateStampForEvents = false;

            this.serialNumber = string.Empty;
            this.rtcDriftAdjustment = 0.0f;

            this.changeRequiresEngineer = false;

            this.alarmPanelMaxmimumUsers = AlarmPanelUserLimitType.NinetyNineUsers;

            this.thirdPartyReportingProtocol = ThirdPartyReportingProtocol.None;

            // Defaults for the third-party reporting fields, kept as text and compared in Equals
            // with null treated as empty.
            this.messageTypeIds = "101,102";
            this.thirdPartyReportAccountNo = "0";
            this.reportTrueAreaNo = true;
            this.supervisoryCommand = false;
            this.enablingTransender = false;
            this.enablingEnhancedTransender = false;
            this.disableAccessTimeZone = false;

            // The auto-property PrimaryConfiguration is set here because it has no field
            // initializer.
            this.PrimaryConfiguration = ConfigPriority.Hardware;
            // UTC avoids local time-zone shifts in the saved timestamp until Construct replaces
            // it.
            this.Timestamp = DateTime.UtcNow;

            // An existing object is reset in place with DefaultSetting, and a missing one is
            // created, so the property is non-null afterwards.
            if (this.PeerToPeerSetting != null)
                this.PeerToPeerSetting.DefaultSetting();
            else
                this.PeerToPeerSetting = new PeerParameter();
            // Copies the inherited SelectionListForDropDown into the nested object so its grid
            // drop-downs use the same list as the controller. TftpParameter and HliSetting get the
            // same copy below.
            this.PeerToPeerSetting.SelectionListForDropDown = this.SelectionListForDropDown;

            if (this.HliSetting != null)
                this.HliSetting.DefaultSetting();
            else
                this.HliSetting = new HighLevelInterfaceParameter();
            this.HliSetting.SelectionListForDropDown = this.SelectionListForDropDown;

            if (this.TftpParameter != null)
                this.TftpParameter.DefaultSetting();
            else
                this.TftpParameter = new TftpDownloadParameter();
            this.TftpParameter.SelectionListForDropDown = this.SelectionListForDropDown;

            // SnmpParameter follows the same create-or-reset rule but receives no drop-down list.
            if (this.SnmpParameter != null)
                this.SnmpParameter.DefaultSetting();
            else
                this.SnmpParameter = new SnmpParameter();

            // An existing license is reset rather than replaced. When License is null, nothing is
            // created here; CreateLicense does that on the next HardwareType read.
            if (this.License != null)
                this.License.ResetAllLicenses();

            // Same rule as the HardwareType setter. Because the constructors store hardwareType
            // before this call, a controller built with Solrovia8001 starts in EnhancedMode.
            if (this.hardwareType == HardwareType.Solrovia8001 ||
                this.hardwareType == HardwareType.Solrovia8002)
            {
                this.alarmPanelOperatingMode = AlarmPanelOperatingMode.EnhancedMode;
            }
            else
            {
                this.alarmPanelOperatingMode = AlarmPanelOperatingMode.StandardMode;
            }

            // The auto-property ObjectOffset needs an explicit default here to match its
            // DefaultValue attribute.
            this.ObjectOffset = Messaging.OpenAlveVikType.ControllerInput;
            this.customCode = Messaging.Enums.CustomCodeType.Standard;
        }

        /// <summary>
        /// Builds twelve ports numbered 1 to 12, each tagged with this controller's SiteId and the
        /// Solrovia1057 type.
        /// </summary>
        private SolroviaPort[] create1057Ports()
        {
            SolroviaPort[] pacomports =
            {   new SolroviaPort(1, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(2, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(3, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(4, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(5, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(6, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(7, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(8, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(9, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(10, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(11, this.SiteId, HardwareType.Solrovia1057),
                new SolroviaPort(12, this.SiteId, HardwareType.Solrovia1057) };

            return pacomports;
        }

        /// <summary>
        /// Builds six ports numbered 1 to 4, 9 and 10; numbers 5 to 8 are not created for this
        /// type.
        /// </summary>
        private SolroviaPort[] create1058Ports()
        {
            SolroviaPort[] pacomports =
            { new SolroviaPort(1, this.SiteId, HardwareType.Solrovia1058),
              new SolroviaPort(2, this.SiteId, HardwareType.Solrovia1058),
              new SolroviaPort(3, this.SiteId, HardwareType.Solrovia1058),
              new SolroviaPort(4, this.SiteId, HardwareType.Solrovia1058),

              new SolroviaPort(9, this.SiteId, HardwareType.Solrovia1058),
              new SolroviaPort(10, this.SiteId, HardwareType.Solrovia1058) };

            return pacomports;
        }

        /// <summary>
        /// Builds six ports numbered 1, 3, 4, 9, 10 and 11.
        /// </summary>
        private SolroviaPort[] create8001Ports()
        {
            SolroviaPort[] pacomports =
            { new SolroviaPort(1, this.SiteId, HardwareType.Solrovia8001),
              new SolroviaPort(3, this.SiteId, HardwareType.Solrovia8001),
              new SolroviaPort(4, this.SiteId, HardwareType.Solrovia8001),
              new SolroviaPort(9, this.SiteId, HardwareType.Solrovia8001),
              new SolroviaPort(10, this.SiteId, HardwareType.Solrovia8001),
              new SolroviaPort(11, this.SiteId, HardwareType.Solrovia8001) };

            return pacomports;
        }

        /// <summary>
        /// Builds seven ports, with the same numbers as the Solrovia8001 set plus 12.
        /// </summary>
        private SolroviaPort[] create8002Ports()
        {
            SolroviaPort[] pacomports =
            {
                new SolroviaPort(1, this.SiteId, HardwareType.Solrovia8002),
                new SolroviaPort(3, this.SiteId, HardwareType.Solrovia8002),
                new SolroviaPort(4, this.SiteId, HardwareType.Solrovia8002),
                new SolroviaPort(9, this.SiteId, HardwareType.Solrovia8002),
                new SolroviaPort(10, this.SiteId, HardwareType.Solrovia8002),
                new SolroviaPort(11, this.SiteId, HardwareType.Solrovia8002),
                new SolroviaPort(12, this.SiteId, HardwareType.Solrovia8002) };

            return pacomports;
        }

        /// <summary>
        /// Builds the same six port numbers as the Solrovia8001 set, tagged Solrovia8003.
        /// </summary>
        private SolroviaPort[] create8003Ports()
        {
            SolroviaPort[] pacomports =
            {
                new SolroviaPort(1, this.SiteId, HardwareType.Solrovia8003),
                new SolroviaPort(3, this.SiteId, HardwareType.Solrovia8003),
                new SolroviaPort(4, this.SiteId, HardwareType.Solrovia8003),
                new SolroviaPort(9, this.SiteId, HardwareType.Solrovia8003),
                new SolroviaPort(10, this.SiteId, HardwareType.Solrovia8003),
                new SolroviaPort(11, this.SiteId, HardwareType.Solrovia8003) };

            return pacomports;
        }

        /// <summary>
        /// Runs on every HardwareType read. It acts only when the inherited Controller member is
        /// non-null and ParentId is positive, so a controller not yet attached to a parent keeps
        /// whatever License it already has.
        /// </summary>
        private void CreateLicense()
        {
            // Both conditions are needed: Controller supplies the parent lookup below, and
            // ParentId is the id looked up.
            if (this.Controller != null && this.ParentId > 0)
            {
                if (this.hardwareType == HardwareType.Solrovia8001 ||
                    this.hardwareType == HardwareType.Solrovia8002 ||
                    this.hardwareType == HardwareType.Solrovia8003)
                {
                    // An existing License8001 is kept so its state survives repeated reads. A
                    // License105X left over from a type change is replaced with a new License8001.
                    if (this.License == null || !(this.License is License8001))
                        this.License = new License8001();
                }
                else if (this.hardwareType == HardwareType.Solrovia1057 ||
                         this.hardwareType == HardwareType.Solrovia1058)
                {
                    // The same keep-or-replace rule applies for the two 105X hardware types.
                    if (this.License == null || !(this.License is License105X))
                        this.License = new License105X();
                }
                else
                {
                    // Any other hardware type, including Unknown and ThirdPartyAlarmPanel, drops
                    // the license.
                    this.License = null;
                }

                if (this.License != null)
                {
                    // Uses as rather than a cast, so a parent that is not a Site gives null
                    // instead of an exception.
                    Site sr = (this.Controller.GetAlveVik(this.ParentId)) as Site;
                    // When the parent is a Site, Enabled follows that site's
                    // EnableAutomaticLicensing on every read; otherwise Enabled keeps its current
                    // value.
                    if (sr is Site)
                        this.License.Enabled = sr.EnableAutomaticLicensing;
                }
            }
        }

        /// <summary>
        /// Example: 238 characters plus three line breaks saved as CRLF is 244 characters raw and
        /// 241 after the carriage returns are removed, which is over 240, so the method returns
        /// false. The caller checks for null first, because Replace on a null Scratchpad would
        /// throw.
        /// </summary>
        private bool checkScratchpad()
        {
            bool isGood = true;
            if (this.Scratchpad.Replace("\r", "").Length > MaxScratchpadLength)
                isGood = false;

            return isGood;
        }

        /// <summary>
        /// Returns true without checking when there is no Controller to query. Otherwise it fetches
        /// the site's alarm users as a DataTable and requires three things: at least one user, at
        /// least one Engineer and at least one non-Engineer. The first rule that fails sets
        /// ErrorMessage and returns false.
        /// </summary>
        private bool checkUsersSetup(long siteId)
        {
            if (this.Controller != null)
            {
                // The direct cast throws if the id resolves to something other than a Site.
                Site omySite = (Site)this.Controller.GetAlveVik(siteId);
                // The request is an object array of the alarm-user object type and the site id. It
                // is serialized to bytes, and the reply is deserialized back into a DataTable,
                // both with the BinaryFormatter helpers.
                object[] param = new object[] { Messaging.OpenAlveVikType.AlarmUser, omySite.Id };

                byte[] bytesArray = this.Controller.GetAlveVikCollectionNodeContentDetail(
                    Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(param));
                DataTable tableContent = Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(bytesArray);

                // Look for an Engineer

                if (tableContent.AsEnumerable().Count() == 0)
                {
                    // This check must come first, because with no rows the Engineer test below
                    // would also fail but give a less exact message.
                    this.ErrorMessage = ResourceManager.GetString("Controller_Warn_NoUsersForEN");
                    return false;
                }

                // Compares the AlarmUserType column text with the enum name, so the column must
                // hold names rather than numbers. Example: rows Engineer and Engineer pass this
                // test but fail the next one.
                if (!tableContent.AsEnumerable().Any(f => f.Field<string>("AlarmUserType") == AlarmUserType.Engineer.ToString()))
                {
                    this.ErrorMessage = ResourceManager.GetString("Controller_Warn_NoEngineerForEN");
                    return false;
                }

                // Requires at least one row whose type is anything other than Engineer.
                if (!tableContent.AsEnumerable().Any(f => f.Field<string>("AlarmUserType") != AlarmUserType.Engineer.ToString()))
                {
                    this.ErrorMessage = ResourceManager.GetString("Controller_Warn_NoNonEngineerForEN");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Appends one property row per saved value, keyed by the same names Construct reads.
        /// Nested objects write their own rows under a prefix such as "HliSetting", and a missing
        /// nested object writes nothing.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // A null table is rejected before anything is written.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }
            else
            {
                if (addClassProperty)
                {
                    // The class name row is optional here, and the base call passes false, so the
                    // row appears at most once even when the caller asks for it.
                    AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
                }

                base.GetPropertiesToSave(propertiesToFill, false);
                // Reading HardwareType here runs CreateLicense, so the License rows written later
                // match the current hardware type.
                AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", this.HardwareType.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "FirmwareVersion", this.FirmwareVersion.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "StandbyFirmwareVersion", this.StandbyFirmwareVersion.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "TargetFirmwareVersion", this.TargetFirmwareVersion.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "SerialNumber", this.SerialNumber);
                AddPropertyValue(propertiesToFill, string.Empty, "CustomCode", this.CustomCode.ToString());

                AddPropertyValue(propertiesToFill, string.Empty, "ThirdPartyReportingProtocol", this.ThirdPartyReportingProtocol.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "EnablingEnhancedTransender", this.EnablingEnhancedTransender);
                AddPropertyValue(propertiesToFill, string.Empty, "EnablingTransender", this.EnablingTransender);
                // The encrypted strings are written as stored; this method does not decrypt them.
                AddPropertyValue(propertiesToFill, string.Empty, "EncryptedPassword", this.EncryptedPassword);
                AddPropertyValue(propertiesToFill, string.Empty, "MessageTypeIds", this.MessageTypeIds);
                AddPropertyValue(propertiesToFill, string.Empty, "ThirdPartyReportAccountNo", this.ThirdPartyReportAccountNo);
                AddPropertyValue(propertiesToFill, string.Empty, "ReportTrueAreaNo", this.ReportTrueAreaNo);
                AddPropertyValue(propertiesToFill, string.Empty, "SupervisoryCommand", this.SupervisoryCommand);

                // Construct rebuilds each nested object only if a "<prefix>.__ClassName" key
                // exists, so the prefix used here must match the one Construct looks for.
                if (this.PeerToPeerSetting != null)
                    this.PeerToPeerSetting.GetPropertiesToSave("PeerToPeerSetting", propertiesToFill);

                if (this.HliSetting != null)
                    this.HliSetting.GetPropertiesToSave("HliSetting", propertiesToFill);

                AddPropertyValue(propertiesToFill, string.Empty, "EncryptedMasterKey", this.EncryptedMasterKey);
                AddPropertyValue(propertiesToFill, string.Empty, "IsCommissioned", this.IsCommissioned);
                AddPropertyValue(propertiesToFill, string.Empty, "TriggerRtuDialCardAccessAlarm", this.TriggerRtuDialCardAccessAlarm);
                AddPropertyValue(propertiesToFill, string.Empty, "TriggerRtuDialInternalAlarm", this.TriggerRtuDialInternalAlarm);
                AddPropertyValue(propertiesToFill, string.Empty, "TriggerRtuDialStatusAlarm", this.TriggerRtuDialStatusAlarm);
                AddPropertyValue(propertiesToFill, string.Empty, "BatteryRating", this.BatteryRating);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableACFailedMonitoring", this.DisableACFailedMonitoring);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableDCSupplyMonitoring", this.DisableDCSupplyMonitoring);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableBatteryMonitoring", this.DisableBatteryMonitoring);
                AddPropertyValue(propertiesToFill, string.Empty, "EnablePinOnly", this.EnablePinOnly);
                AddPropertyValue(propertiesToFill, string.Empty, "RequiredUserIdPinOnExit", this.RequiredUserIdPinOnExit);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableRandomRejectionOfPins", this.EnableRandomRejectionOfPins);
                AddPropertyValue(propertiesToFill, string.Empty, "EnablePinErrorReporting", this.EnablePinErrorReporting);
                AddPropertyValue(propertiesToFill, string.Empty, "StaffCanChangeTheirPinOnly", this.StaffCanChangeTheirPinOnly);
                AddPropertyValue(propertiesToFill, string.Empty, "ObfuscationOfAlarmUserPins", this.ObfuscationOfAlarmUserPins);
                AddPropertyValue(propertiesToFill, string.Empty, "DuressOn3AscendingPinDigits", this.DuressOn3AscendingPinDigits);
                AddPropertyValue(propertiesToFill, string.Empty, "DuressOn3DescendingPinDigits", this.DuressOn3DescendingPinDigits);
                AddPropertyValue(propertiesToFill, string.Empty, "DuressOn3SamePinDigits", this.DuressOn3SamePinDigits);
                AddPropertyValue(propertiesToFill, string.Empty, "DuressOnPinPlus1", this.DuressOnPinPlus1);
                AddPropertyValue(propertiesToFill, string.Empty, "DuressOnSpecifiedLastPinDigit", this.DuressOnSpecifiedLastPinDigit);
                AddPropertyValue(propertiesToFill, string.Empty, "LastPinDigitForDuress", this.LastPinDigitForDuress);
                AddPropertyValue(propertiesToFill, string.Empty, "ConfirmDuress", this.ConfirmDuress);
                AddPropertyValue(propertiesToFill, string.Empty, "AlarmPanelMaximumUsers", this.AlarmPanelMaximumUsers);
                AddPropertyValue(propertiesToFill, string.Empty, "AlarmPanelOperatingMode", this.AlarmPanelOperatingMode);
                AddPropertyValue(propertiesToFill, string.Empty, "HolidayProfile", this.HolidayProfile);
                AddPropertyValue(propertiesToFill, string.Empty, "DisasterController", this.DisasterController);
                AddPropertyValue(propertiesToFill, string.Empty, "NumberOfUsers", this.NumberOfUsers);
                AddPropertyValue(propertiesToFill, string.Empty, "NumberOfEvents", this.NumberOfEvents);
                AddPropertyValue(propertiesToFill, string.Empty, "SeparateCardAccessQ", this.SeparateCardAccessQ);
                AddPropertyValue(propertiesToFill, string.Empty, "IgnoreBaseStationTimeSet", this.IgnoreBaseStationTimeSet);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableAccessTimeZone", this.DisableAccessTimeZone);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableSpareAsync1PortTamper", this.DisableSpareAsync1PortTamper);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableRapPortTamper", this.DisableRapPortTamper);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableLocalCctvSwitcher", this.EnableLocalCctvSwitcher);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableDateStampForEvents", this.EnableDateStampForEvents);
                AddPropertyValue(propertiesToFill, string.Empty, "PrimaryConfiguration", this.PrimaryConfiguration.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "Timestamp", this.Timestamp);
                AddPropertyValue(propertiesToFill, string.Empty, "AlarmCalendar", this.AlarmCalendar);
                AddPropertyValue(propertiesToFill, string.Empty, "ReaderCalendar", this.ReaderCalendar);

                // Written through the XML property, so an empty connection list becomes an empty
                // string and a null list never needs a collection.
                AddPropertyValue(propertiesToFill, string.Empty, "ControllerConnectionsXml", this.ControllerConnectionsXml);

                // The prefix must stay "License", because Construct picks the license class from
                // "License.__ClassName".
                if (this.License != null)
                    this.License.GetPropertiesToSave("License", propertiesToFill);

                AddPropertyValue(propertiesToFill, string.Empty, "ObjectOffset", this.ObjectOffset.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "OffsetBy", this.OffsetBy);
                AddPropertyValue(propertiesToFill, string.Empty, "DuressOnPinPlus2", this.DuressOnPinPlus2);
                AddPropertyValue(propertiesToFill, string.Empty, "AlarmResistor", this.AlarmResistor);
                AddPropertyValue(propertiesToFill, string.Empty, "SecureResistor", this.SecureResistor);
                AddPropertyValue(propertiesToFill, string.Empty, "OverrideHitCount", this.OverrideHitCount);
                AddPropertyValue(propertiesToFill, string.Empty, "WideTolerance", this.WideTolerance);

                if (this.TftpParameter != null)
                    this.TftpParameter.GetPropertiesToSave("TftpParameter", propertiesToFill);

                if (this.SnmpParameter != null)
                    this.SnmpParameter.GetPropertiesToSave("SnmpParameter", propertiesToFill);

                // Enum values are saved as their names, so renaming an enum member breaks loading
                // of earlier saves.
                AddPropertyValue(propertiesToFill, string.Empty, "ActiveChip", this.ActiveChip.ToString());

                AddPropertyValue(propertiesToFill, string.Empty, "Scratchpad", this.Scratchpad);
                AddPropertyValue(propertiesToFill, string.Empty, "UseInputEnhancedMemoryManagement", this.UseInputEnhancedMemoryManagement);

                // Saved as ticks; for example, 5 minutes is stored as 3,000,000,000.
                AddPropertyValue(propertiesToFill, string.Empty, "ACFailMessageDelay", this.ACFailMessageDelay.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "RtcDriftAdjustment", this.RtcDriftAdjustment);
                AddPropertyValue(propertiesToFill, string.Empty, "ChangeRequiresEngineer", this.ChangeRequiresEngineer);

                // Custom properties are appended after the fixed rows.
                this.GetCustomPropertiesToSave(propertiesToFill);
            }
        }

        /// <summary>
        /// Reports fixed save metadata. The name is always "Controller", the parent is ParentId,
        /// the id is LogicalId, and the node fields and region are always null.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "Controller";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is reported. Example: LogicalId
        /// 5, ParentId 3, a known hardware type and BatteryRating 12000 stop at the battery check,
        /// and the later ranges are not examined.
        /// </summary>
        public override bool ValidateData()
        {
            bool isDataValid = true;
            // Cleared first, so an empty message after a true result means every check passed.
            this.ErrorMessage = string.Empty;

            // A LogicalId of 0 is rejected before any other check.
            if (this.LogicalId == 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_NoLogicalId");
                isDataValid = false;
            }
            else if (this.ParentId == 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_NoParentIdOrSiteId");
                isDataValid = false;
            }
            else if (this.HardwareType == HardwareType.Unknown || this.HardwareType == HardwareType.Unknown)
            {
                // Reading HardwareType here also runs CreateLicense.
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoHardwareType");
                isDataValid = false;
            }
            else if (this.BatteryRating < 0 || this.BatteryRating > MaxBatteryRating)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_BatteryRatingOutOfRange");
                isDataValid = false;
            }
            else if (this.DuressOnSpecifiedLastPinDigit && (this.LastPinDigitForDuress < 0 || this.LastPinDigitForDuress > 9))
            {
                // Applies only while DuressOnSpecifiedLastPinDigit is set; a digit of 12 with the
                // flag off passes.
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_LastDigitOutOfRange");
                isDataValid = false;
            }
            else if (this.OffsetBy < 0 || this.OffsetBy > MaxOffsetBy)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_OffsetBy");
                isDataValid = false;
            }
            else if (this.DisasterController < 0 || this.DisasterController > MaxDisasterController)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_DisasterControllerOutOfRange");
                isDataValid = false;
            }
            else if (this.NumberOfUsers < 0 || this.NumberOfUsers > MaxNumberOfUsers)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_NumberOfUsersOutOfRange");
                isDataValid = false;
            }
            else if (this.NumberOfEvents <= 0 || this.NumberOfEvents > MaxNumberOfEvents)
            {
                // Unlike the other counts, 0 is also rejected here.
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_NumberOfEventsOutOfRange");
                isDataValid = false;
            }
            else if (!string.IsNullOrEmpty(this.Scratchpad) && !this.checkScratchpad())
            {
                // Uses checkScratchpad only for non-empty text, which also keeps Replace away from
                // null.
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_ScratchpadTooLong");
                isDataValid = false;
            }
            else if (this.AlarmResistor < 0 || this.AlarmResistor > 25.5)
            {
                // The upper limit 25.5 is a double literal, so the float is widened before
                // comparing; 25.5 itself passes.
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_AlarmResistorOutOfRange");
                isDataValid = false;
            }
            else if (this.SecureResistor < 0 || this.SecureResistor > 25.5)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_SecureResistorOutOfRange");
                isDataValid = false;
            }
            else if (this.OverrideHitCount < 0 || this.OverrideHitCount > 255)
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_OverrideHitCountOutOfRange");
                isDataValid = false;
            }
            else if (this.ACFailMessageDelay.TotalMinutes < 0 || this.ACFailMessageDelay.TotalMinutes > 255)
            {
                // Uses TotalMinutes, so seconds count too: 255 minutes 30 seconds is 255.5 and
                // fails.
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_ACFailMessageDelay");
                isDataValid = false;
            }
            else if (this.RtcDriftAdjustment < -12.8f || this.RtcDriftAdjustment > 12.7f)
            {
                // Example: -12.8f passes and -12.81f fails.
                this.ErrorMessage = ResourceManager.GetString("Controller_Error_RtcDriftAdjustment");
                isDataValid = false;
            }

            // False means ErrorMessage holds the resource text for the one check that failed.
            return isDataValid;
        }

        /// <summary>
        /// Returns true at once when ChangeRequiresEngineer is false. Otherwise it always returns
        /// false, with ErrorMessage holding either the checkUsersSetup message or, when those
        /// checks pass, the users-downloaded warning.
        /// </summary>
        public bool ValidateDataToMeetComplianceLevel()
        {
            bool isDataValid = true;

            if (!this.ChangeRequiresEngineer)
                return true;

            // Uses SiteId rather than ParentId to find the site whose alarm users are inspected.
            if (!this.checkUsersSetup(this.SiteId))
            {
                isDataValid = false;
            }
            else
            {
                this.ErrorMessage = ResourceManager.GetString("Controller_Warn_UsersDownloaded");
                isDataValid = false;
            }

            return isDataValid;
        }

        /// <summary>
        /// Returns the port array at most once per hardware type. A second call returns null until
        /// a stored HardwareType change clears isPortCreated.
        /// </summary>
        public SolroviaPort[] CreateAllPorts()
        {
            SolroviaPort[] pacomports = null;

            if (!this.isPortCreated)
            {
                // Switches on RtuType, which the constructors set and the HardwareType setter is
                // followed by IdentifyRtuType for, not on the hardwareType field.
                switch (this.RtuType)
                {
                    case HardwareType.Solrovia1057:
                        pacomports = this.create1057Ports();
                        this.isPortCreated = true;
                        break;
                    case HardwareType.Solrovia1058:
                        pacomports = this.create1058Ports();
                        this.isPortCreated = true;
                        break;
                    case HardwareType.Solrovia8001:
                        pacomports = this.create8001Ports();
                        this.isPortCreated = true;
                        break;
                    case HardwareType.Solrovia8002:
                        pacomports = this.create8002Ports();
                        this.isPortCreated = true;
                        break;
                    case HardwareType.Solrovia8003:
                        pacomports = this.create8003Ports();
                        this.isPortCreated = true;
                        break;
                    // ThirdPartyAlarmPanel builds no ports but still marks them created, so the
                    // result is null now and on every later call. Any type not listed leaves the
                    // flag false and also returns null.
                    case HardwareType.ThirdPartyAlarmPanel:
                        this.isPortCreated = true;
                        break;
                }
            }

            return pacomports;
        }

        /// <summary>
        /// Not an override of object.Equals. It returns false for null or for an AlveVik that is
        /// not a Controller, and otherwise requires base equality plus a long list of matching
        /// settings.
        /// </summary>
        public override bool Equals(AlveVik other)
        {
            bool isEqual = false;

            if (other != null)
            {
                // The as cast lets other AlveVik kinds compare unequal instead of throwing.
                Controller otherController = other as Controller;

                if (otherController != null)
                {
                    // The password, message id, account number and master key strings are compared
                    // after mapping null to empty, so null and "" match. SerialNumber uses plain
                    // equality. Reading HardwareType on both objects runs CreateLicense on each of
                    // them during the comparison.
                    if (base.Equals(other) &&
                    otherController.HardwareType == this.HardwareType &&
                    otherController.SerialNumber == this.SerialNumber &&
                    otherController.ThirdPartyReportingProtocol == this.ThirdPartyReportingProtocol &&
                    otherController.EnablingEnhancedTransender == this.EnablingEnhancedTransender &&
                    (!string.IsNullOrEmpty(otherController.EncryptedPassword) ? otherController.EncryptedPassword : string.Empty) == (!string.IsNullOrEmpty(this.EncryptedPassword) ? this.EncryptedPassword : string.Empty) &&
                    (!string.IsNullOrEmpty(otherController.MessageTypeIds) ? otherController.MessageTypeIds : string.Empty) == (!string.IsNullOrEmpty(this.MessageTypeIds) ? this.MessageTypeIds : string.Empty) &&
                    (!string.IsNullOrEmpty(otherController.thirdPartyReportAccountNo) ? otherController.thirdPartyReportAccountNo : string.Empty) == (!string.IsNullOrEmpty(this.thirdPartyReportAccountNo) ? this.thirdPartyReportAccountNo : string.Empty) &&
                    otherController.ReportTrueAreaNo == this.ReportTrueAreaNo &&
                    otherController.SupervisoryCommand == this.SupervisoryCommand &&
                    (!string.IsNullOrEmpty(otherController.EncryptedMasterKey) ? otherController.EncryptedMasterKey : string.Empty) == (!string.IsNullOrEmpty(this.EncryptedMasterKey) ? this.EncryptedMasterKey : string.Empty) &&
                    otherController.IsCommissioned == this.IsCommissioned &&
                    otherController.TriggerRtuDialCardAccessAlarm == this.TriggerRtuDialCardAccessAlarm &&
                    otherController.TriggerRtuDialInternalAlarm == this.TriggerRtuDialInternalAlarm &&
                    otherController.TriggerRtuDialStatusAlarm == this.TriggerRtuDialStatusAlarm &&
                    otherController.BatteryRating == this.BatteryRating &&
                    otherController.DisableACFailedMonitoring == this.DisableACFailedMonitoring &&
                    otherController.DisableDCSupplyMonitoring == this.DisableDCSupplyMonitoring &&
                    otherController.DisableBatteryMonitoring == this.DisableBatteryMonitoring &&
                    otherController.EnablePinOnly == this.EnablePinOnly &&
                    otherController.RequiredUserIdPinOnExit == this.RequiredUserIdPinOnExit &&
                    otherController.EnableRandomRejectionOfPins == this.EnableRandomRejectionOfPins &&
                    otherController.EnablePinErrorReporting == this.EnablePinErrorReporting &&
                    otherController.StaffCanChangeTheirPinOnly == this.StaffCanChangeTheirPinOnly &&
                    otherController.ObfuscationOfAlarmUserPins == this.ObfuscationOfAlarmUserPins &&
                    otherController.DuressOn3AscendingPinDigits == this.DuressOn3AscendingPinDigits &&
                    otherController.DuressOn3DescendingPinDigits == this.DuressOn3DescendingPinDigits &&
                    otherController.DuressOn3SamePinDigits == this.DuressOn3SamePinDigits &&
                    otherController.DuressOnPinPlus1 == this.DuressOnPinPlus1 &&
                    otherController.DuressOnPinPlus2 == this.DuressOnPinPlus2 &&
                    otherController.DuressOnSpecifiedLastPinDigit == this.DuressOnSpecifiedLastPinDigit &&
                    otherController.LastPinDigitForDuress == this.LastPinDigitForDuress &&
                    otherController.ConfirmDuress == this.ConfirmDuress &&
                    otherController.HolidayProfile == this.HolidayProfile &&
                    otherController.DisasterController == this.DisasterController &&
                    otherController.NumberOfUsers == this.NumberOfUsers &&
                    otherController.NumberOfEvents == this.NumberOfEvents &&
                    otherController.SeparateCardAccessQ == this.SeparateCardAccessQ &&
                    otherController.IgnoreBaseStationTimeSet == this.IgnoreBaseStationTimeSet &&
                    otherController.DisableSpareAsync1PortTamper == this.DisableSpareAsync1PortTamper &&
                    otherController.DisableRapPortTamper == this.DisableRapPortTamper &&
                    otherController.EnableLocalCctvSwitcher == this.EnableLocalCctvSwitcher &&
                    otherController.EnableDateStampForEvents == this.EnableDateStampForEvents &&
                    otherController.License == this.License &&
                    otherController.AlarmResistor == this.AlarmResistor &&
                    otherController.SecureResistor == this.SecureResistor &&
                    otherController.OverrideHitCount == this.OverrideHitCount &&
                    otherController.WideTolerance == this.WideTolerance &&
                    otherController.CustomCode == this.CustomCode &&
                    otherController.UseInputEnhancedMemoryManagement == this.UseInputEnhancedMemoryManagement &&
                    otherController.ACFailMessageDelay == this.ACFailMessageDelay &&
                    otherController.RtcDriftAdjustment == this.RtcDriftAdjustment &&
                    otherController.ChangeRequiresEngineer == this.ChangeRequiresEngineer &&
                    otherController.DisableAccessTimeZone == this.DisableAccessTimeZone)
                    {
                        isEqual = true;
                    }
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Returns true only when the firmware string has at least four characters and its last
        /// four pass the version threshold for the hardware family. The 105X types need at least
        /// "5.16", Solrovia8001 and Solrovia8002 need at least "1.16", and every other type returns
        /// false.
        /// </summary>
        public bool InputEnhancedMemoryManagementAllowed()
        {
            bool bAllowed = false;

            // The length check keeps Substring from throwing on short or empty version strings.
            if (!string.IsNullOrEmpty(this.FirmwareVersion) && this.FirmwareVersion.Length >= 4)
            {
                // Example: "V5.20" gives "5.20", and "R1.16" gives "1.16".
                string strVerTemp = this.FirmwareVersion.Substring(this.FirmwareVersion.Length - 4);

                // The comparison is a case-insensitive invariant-culture string comparison of four
                // characters, not a numeric one. For a Solrovia1058, "5.20" sorts after "5.16" and
                // is allowed, while "5.09" sorts before it and is not.
                if ((this.HardwareType == HardwareType.Solrovia1057 || this.HardwareType == HardwareType.Solrovia1058) &&
                    string.Compare(strVerTemp, "5.16", true, System.Globalization.CultureInfo.InvariantCulture) >= 0)
                {
                    bAllowed = true;
                }
                else if ((this.HardwareType == HardwareType.Solrovia8001 || this.HardwareType == HardwareType.Solrovia8002) &&
                         string.Compare(strVerTemp, "1.16", true, System.Globalization.CultureInfo.InvariantCulture) >= 0)
                {
                    // The same textual comparison with the lower threshold, for the two 800X types
                    // that this method allows.
                    bAllowed = true;
                }
            }

            return bAllowed;
        }

        /// <summary>
        /// Fills this controller from a dictionary of saved values, using the property names from
        /// GetPropertiesToSave as keys. Nested objects are rebuilt from keys under their own
        /// prefix. Order matters where setters depend on other properties, so values that a later
        /// setter reads are applied before that setter.
        /// </summary>
        public void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
        {
            // A null dictionary is rejected before anything is changed.
            if (propertiesValue == null)
                throw new ArgumentNullException("propertiesValue");
            else
            {
                // Resets AlveVikType, because a parameterless construction path passes the
                // Controller type to the base but this method may run on any instance.
                this.AlveVikType = Messaging.OpenAlveVikType.Controller;

                // Each ApplyValue call is keyed by the property named in its lambda expression.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.SiteId);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.PhysicalId);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ObjectName);
                // Applied early, so the HardwareType setter can record originalHardwareType, raise
                // the changed-warning flag and recompute the operating mode before the saved mode
                // is applied below.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.HardwareType);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.FirmwareVersion);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.StandbyFirmwareVersion);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.TargetFirmwareVersion);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.SerialNumber);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.CustomCode);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ThirdPartyReportingProtocol);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnablingEnhancedTransender);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnablingTransender);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EncryptedPassword);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.MessageTypeIds);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ThirdPartyReportAccountNo);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ReportTrueAreaNo);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.SupervisoryCommand);

                // With no class-name key the existing object, created by setDefaultValue, keeps
                // its default settings.
                if (propertiesValue.ContainsKey("PeerToPeerSetting.__ClassName"))
                {
                    this.PeerToPeerSetting = new PeerParameter();
                    this.PeerToPeerSetting.Construct(propertiesValue, "PeerToPeerSetting");
                }
                if (propertiesValue.ContainsKey("HliSetting.__ClassName"))
                {
                    this.HliSetting = new HighLevelInterfaceParameter();
                    this.HliSetting.Construct(propertiesValue, "HliSetting");
                }

                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EncryptedMasterKey);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.IsCommissioned);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.TriggerRtuDialCardAccessAlarm);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.TriggerRtuDialInternalAlarm);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.TriggerRtuDialStatusAlarm);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.BatteryRating);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisableACFailedMonitoring);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisableDCSupplyMonitoring);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisableBatteryMonitoring);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnablePinOnly);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.RequiredUserIdPinOnExit);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnableRandomRejectionOfPins);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnablePinErrorReporting);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.StaffCanChangeTheirPinOnly);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DuressOn3AscendingPinDigits);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DuressOn3DescendingPinDigits);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DuressOn3SamePinDigits);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DuressOnPinPlus1);
                // Applied before DuressOnPinPlus2; if that saved flag is true, its setter then
                // clears this one again.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DuressOnSpecifiedLastPinDigit);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.LastPinDigitForDuress);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ConfirmDuress);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.AlarmPanelMaximumUsers);
                // Comes after HardwareType, so the saved mode replaces the one the HardwareType
                // setter derived.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.AlarmPanelOperatingMode);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.HolidayProfile);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisasterController);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.NumberOfUsers);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.NumberOfEvents);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.SeparateCardAccessQ);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.IgnoreBaseStationTimeSet);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisableSpareAsync1PortTamper);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisableRapPortTamper);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnableLocalCctvSwitcher);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.EnableDateStampForEvents);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.PrimaryConfiguration);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.Timestamp);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.AlarmCalendar);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ReaderCalendar);
                // Goes through the XML setter, which builds a new collection or an empty one.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ControllerConnectionsXml);

                // The license class is chosen by a substring of the saved class name. A name that
                // matches neither class leaves the existing License in place.
                if (propertiesValue.ContainsKey("License.__ClassName"))
                {
                    if (propertiesValue["License.__ClassName"].Contains("License8001"))
                    {
                        this.License = new License8001();
                        this.License.Construct(propertiesValue, "License");
                    }
                    else if (propertiesValue["License.__ClassName"].Contains("License105X"))
                    {
                        this.License = new License105X();
                        this.License.Construct(propertiesValue, "License");
                    }
                }
                // Restores values that were saved after the License rows.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ObjectOffset);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.OffsetBy);
                // Setting this after DuressOnSpecifiedLastPinDigit lets its setter clear that flag
                // again when both were saved as true.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DuressOnPinPlus2);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.AlarmResistor);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.SecureResistor);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.OverrideHitCount);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.WideTolerance);

                // Rebuilt from prefixed keys only when the saved class name is present, the same
                // as for the other nested settings.
                if (propertiesValue.ContainsKey("TftpParameter.__ClassName"))
                {
                    this.TftpParameter = new TftpDownloadParameter();
                    this.TftpParameter.Construct(propertiesValue, "TftpParameter");
                }

                if (propertiesValue.ContainsKey("SnmpParameter.__ClassName"))
                {
                    this.SnmpParameter = new SnmpParameter();
                    this.SnmpParameter.Construct(propertiesValue, "SnmpParameter");
                }

                // Restores the fields that were saved last, including the scratchpad text and the
                // firmware-dependent flag.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ActiveChip);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ObfuscationOfAlarmUserPins);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.Scratchpad);
                // Applied after HardwareType and FirmwareVersion, because this setter checks them
                // and stores false unless the restored firmware allows the feature.
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.UseInputEnhancedMemoryManagement);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ACFailMessageDelay);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.RtcDriftAdjustment);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.ChangeRequiresEngineer);
                Helpers.Utilities.ApplyValue(this, propertiesValue, t => t.DisableAccessTimeZone);
            }
        }

        /// <summary>
        /// Makes LogicalId non-editable for hardware types that IsLegacyController reports as
        /// legacy, forcing the value to 1 as a side effect of the grid asking whether text can be
        /// converted.
        /// </summary>
        private class ControllerLogicalIdDependent : Int32Converter
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
            {
                // Starts true, so non-legacy controllers, non-Controller instances and failures
                // all leave text entry allowed.
                bool isGood = true;

                try
                {
                    // The grid passes the object being edited in context.Instance.
                    Controller ctrl = context.Instance as Controller;
                    if (ctrl != null)
                    {
                        if (IsLegacyController(ctrl.HardwareType))
                        {
                            // Legacy rtu so set CIU as 1 always (set silently)
                            ctrl.LogicalId = 1;
                            // Returning false reports that the property cannot be converted from
                            // the editor's input, so the grid does not accept typed values for
                            // legacy hardware.
                            isGood = false;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                // Any exception is passed to the instance's display provider, and the result then
                // stays true.
                return isGood;
            }
        }

        /// <summary>
        /// Allows text entry for LastPinDigitForDuress only while DuressOnSpecifiedLastPinDigit is
        /// true.
        /// </summary>
        private class DuressOnSpecifiedLastPinDigitDependentConverter : Int32Converter
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
            {
                // Starts false, so non-Controller instances and failures leave the digit
                // non-editable.
                bool isGood = false;

                try
                {
                    Controller ctrl = context.Instance as Controller;
                    if (ctrl != null)
                    {
                        // Reads the flag at the moment the grid asks, so the lock follows the
                        // checkbox after the grid refreshes.
                        isGood = ctrl.DuressOnSpecifiedLastPinDigit;
                    }
                }
                catch (System.Exception ex)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                return isGood;
            }
        }

        /// <summary>
        /// Locks the DuressOnSpecifiedLastPinDigit checkbox while DuressOnPinPlus2 is on. Together
        /// with the DuressOnPinPlus2 setter clearing that flag, this keeps both from being chosen
        /// in the grid.
        /// </summary>
        private class DuressOnPinPlus2DependentConverter : NoTextBooleanConverter
        {
            /// <summary>
            /// Both GetStandardValuesSupported and CanConvertFrom give the same answer, because
            /// CanConvertFrom delegates to this method.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                // This function overrides just because the CanConvertFrom function was not called!
                bool isGood = false;

                try
                {
                    Controller ctrl = context.Instance as Controller;
                    if (ctrl != null)
                    {
                        // Example: DuressOnPinPlus2 true gives false here, so the checkbox is
                        // disabled.
                        isGood = !ctrl.DuressOnPinPlus2;
                    }
                    // Runs on every query, so the checkbox follows the current DuressOnPinPlus2
                    // value.
                    TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !isGood);
                }
                catch (System.Exception ex)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                return isGood;
            }

            /// <summary>
            /// Routes through the method above so the checkbox state is refreshed whichever method
            /// the grid calls.
            /// </summary>
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
            {
                return this.GetStandardValuesSupported(context);
            }
        }

        /// <summary>
        /// Converts the scratchpad text for display with consistent CRLF line breaks.
        /// </summary>
        private class ScratchpadStringConverter : StringConverter
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // Starts empty, so an exception, or an instance that is not a saved AlveVik, shows
                // empty text.
                string retStr = string.Empty;
                try
                {
                    string strVal = value as string;
                    // A null string with a string destination falls to the base conversion, as
                    // does any non-string destination.
                    if (destinationType == typeof(string) && strVal != null)
                    {
                        AlveVik po = context.Instance as AlveVik;
                        // Only objects with a positive Id get their text shown. For an unsaved
                        // object the display stays empty.
                        if (po != null && po.Id > 0)
                        {
                            // Example: "a\r\nb\nc" becomes "a\nb\nc" after the carriage returns
                            // are removed, and "a\r\nb\r\nc" after the next step. A CRLF pair
                            // therefore never turns into two carriage returns.
                            retStr = strVal.Replace("\r", "");
                            retStr = retStr.Replace("\n", "\r\n");
                        }
                    }
                    else
                    {
                        // The base result is cast to string, so any non-string result goes to the
                        // catch block and the display stays empty.
                        retStr = (string)base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                catch (System.Exception ex)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                return retStr;
            }
        }

        /// <summary>
        /// Enables the UseInputEnhancedMemoryManagement checkbox only when the current firmware and
        /// hardware allow it.
        /// </summary>
        private class InputFirmwareDependentConverter : NoTextBooleanConverter
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                // This function overrides just because the CanConvertFrom function was not called!
                bool isGood = false;

                try
                {
                    Controller ctrl = context.Instance as Controller;
                    if (ctrl != null)
                    {
                        // Uses the same firmware-suffix test as the property setter, so the grid
                        // lock and the stored value follow one rule.
                        if (ctrl.InputEnhancedMemoryManagementAllowed())
                            isGood = true;
                    }
                    // Disables the checkbox when the feature is not allowed; the setter would
                    // store false anyway.
                    TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !isGood);
                }
                catch (System.Exception ex)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                return isGood;
            }

            /// <summary>
            /// Delegates for the same reason as DuressOnPinPlus2DependentConverter.CanConvertFrom.
            /// </summary>
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
            {
                return this.GetStandardValuesSupported(context);
            }
        }
    }
}

#pragma warning restore 1591
