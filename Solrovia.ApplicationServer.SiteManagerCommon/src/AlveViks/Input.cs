/*
 * Models one configurable alarm input as an AlveVik object. Its properties are edited in a
 * property grid, checked, written to a property table for storage, and tagged with
 * RtuConfigurationBlock attributes that name controller blocks such as RA1, RA4, RA16 and RA19.
 * Setters enforce ranges and links between fields; an out-of-range value is not stored, but sets
 * ErrorMessage and is shown through DisplayProvider when one is attached. Properties marked
 * CommonProperty are device-level: their setters raise a warning on change,
 * SyncCommonInputProperties pulls them from the controller, and GetCommonPropertiesToSave writes
 * them apart from GetPropertiesToSave. ValidateData runs an ordered list of checks and asks the
 * controller whether the PhysicalId clashes with objects on the same parent.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Linq;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Core.Attributes;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.ResourceManagement;

#endregion Using Directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// represents SOLROVIA Input object to be configured
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    //Message Id: 1
    [RtuConfigurationBlock("RA0")]
    //Message Id: 26
    [RtuConfigurationBlock("RA25")]
    public class Input : AlveVik, ICommonProperties
    {
        #region Constants

        /// <summary>
        /// Zero duration in TimeSpan text form, used as the DefaultValue of both self-test output
        /// times so that a zero time counts as the default value.
        /// </summary>
        private const string defaultZero = "00:00:00";
        /// <summary>
        /// Lowest day SelfTestOnDay accepts when the test type is TimedTamperTest.
        /// </summary>
        private const int minDay = 1;
        /// <summary>
        /// Highest day for SelfTestOnDay; InputTestCycle reuses it as its upper limit but starts
        /// its range at 0, so the cycle accepts 0 to 31.
        /// </summary>
        private const int maxDay = 31;
        /// <summary>
        /// Upper limit in whole seconds for both self-test output times, so 00:04:15 (255 s) is the
        /// longest accepted span; it is also passed as MaximumValue to their RA4 block tags.
        /// </summary>
        private const int maxSelfTestTime = 255;
        /// <summary>
        /// Upper limit in seconds for DayDelayAlarmTime: 3780 s is 01:03:00, so 01:03:00 is stored
        /// and 01:03:01 is rejected.
        /// </summary>
        private const int maxDayDelayAlarmTime = 3780;
        /// <summary>
        /// Highest DayDelayAlarmCount; the setter accepts 0 to 7 and the RA4 tag gets the same
        /// maximum.
        /// </summary>
        private const int maxDayDelayAlarmCount = 7;
        /// <summary>
        /// Highest MaxNoOfIsolatedInputs; the setter accepts 0 to 255 and the RA16 tag gets the
        /// same maximum.
        /// </summary>
        private const int maxIsolatedPoints = 255;
        /// <summary>
        /// Highest SuspectActivationCounter; the setter accepts 0 to 127.
        /// </summary>
        private const int maxSuspectActivationCounter = 127;
        /// <summary>
        /// Longest Vocab that ValidateData accepts; the Vocab setter stores text of any length, so
        /// the limit is only met at validation time.
        /// </summary>
        private const int maxVocabLength = 20;
        /// <summary>
        /// ContactIdEventCode must lie in 0 to 999 to pass ValidateData; its setter does no range
        /// check of its own.
        /// </summary>
        private const int maxContactIdEventCode = 999;

        #endregion Constants

        #region Private Fields

        /// <summary>
        /// Starts empty rather than null, so ValidateData's length and character checks run on an
        /// empty string until code assigns null.
        /// </summary>
        private string vocab = string.Empty;
        private HardwareType hardwareType;
        private long controllerId;
        /// <summary>
        /// Comma-separated names of ConfigurationAreaModes values; it starts as "Day", so a new
        /// input is isolated in day mode. IsolationModes parses this text into flags on demand.
        /// </summary>
        private string isolationMode = ConfigurationAreaModes.Day.ToString();
        /// <summary>
        /// New inputs start as burglar inputs; the InputCategory setter is bypassed here, so
        /// SubcategoryFire starts None by its own initializer.
        /// </summary>
        private MainCategory inputCategory = MainCategory.BurglarInput;
        private FireSubcategory subCategoryFire = FireSubcategory.None;
        /// <summary>
        /// Starts latched, matching the DefaultValue(true) shown in the grid.
        /// </summary>
        private bool latched = true;
        private bool reportTroubleAsNormal = false;
        private TestType selfTestType = TestType.None;
        /// <summary>
        /// 0 means no day chosen; only a TimedTamperTest input can hold 1 to 31, and SelfTestType
        /// clears it back to 0 for any other type.
        /// </summary>
        private int selfTestOnDay = 0;
        /// <summary>
        /// Id of the output that the ToggleUsingOutput self-test uses; 0 when none is chosen, and
        /// reset to 0 whenever another test type is set.
        /// </summary>
        private long selfTestUsingOutput = default(long);
        private InputEntryDelay entryDelay = InputEntryDelay.None;
        private bool enableAlarmReporting = true;
        private InputDebounceTime debounceTime = InputDebounceTime.ZeroSeconds;
        private bool enableAbortWindow = false;
        private bool reportDayLocal = false;
        private bool reportNightLocal = false;
        private bool delayBackupReporting = false;
        private bool reportChangeWhileInactive = false;
        private bool reportAsSupervisory = false;
        private bool reportDuringTestMode = false;
        private bool inversePolarity = false;
        private bool antiMaskingRangeReductionDetection = false;
        private ContactId contactIdCode;
        private int contactIdEventCode = 0;
        private Sia siaCode;
        private bool enableGroups = false;
        /// <summary>
        /// Group and subgroup numbers start at 0; turning EnableGroups off sets both to 1, and
        /// their setters only accept 1 to 32 and 1 to 8.
        /// </summary>
        private int groupNumber = 0;
        private int subGroupNumber = 0;
        private int inputTestCycle = 0;
        private bool reportOpenShortCircuit = false;
        private bool selfTestOnDayModeEntry = false;
        private bool selfTestOnNightModeEntry = false;
        private bool selfTestOnTestModeEntry = false;
        private bool cameraTestOnDayModeEntry = false;
        /// <summary>
        /// Self-test output on and off times start at zero, equal to defaultZero, and are held to 0
        /// to 255 seconds by their setters.
        /// </summary>
        private TimeSpan selfTestOutputOnTime = default(TimeSpan);
        private TimeSpan selfTestOutputOffTime = default(TimeSpan);
        private int dayDelayAlarmCount = 0;
        private TimeSpan dayDelayAlarmTime = default(TimeSpan);
        private bool enable7VoltReference = false;
        /// <summary>
        /// Voltage switching starts disabled (true), matching the DefaultValue(true) on its
        /// property.
        /// </summary>
        private bool disableVoltageSwitchingForInputs = true;
        private int maxNoOfIsolatedInputs = 0;
        private int suspectActivationCounter = 0;
        private bool latchTamperAlarms = false;
        private bool reportLatchTamperAlarms = false;
        /// <summary>
        /// Marked NonSerialized, so the viewer is not part of serialized state and a deserialized
        /// input has none until the property is set again.
        /// </summary>
        [NonSerialized]
        private IInputActivationViewer inputActivationsViewer = null;
        /// <summary>
        /// Cached parse of isolationMode, where null means it must be parsed again. The
        /// IsolationMode setter clears it, and because it is NonSerialized it is also null after
        /// deserialization, so IsolationModes re-reads the text then.
        /// </summary>
        [NonSerialized]
        private ConfigurationAreaModes? isolationModes = null;

        /// <summary>
        /// Byte lengths of the RA1, RA4, RA16 and RA19 binary blocks; the same numbers 5, 76, 64
        /// and 7 appear as BinaryBlockLength in the property attributes below.
        /// </summary>
        internal const int InputRA1BinaryBlockLength = 5;
        internal const int InputRA4BinaryBlockLength = 76;
        internal const int InputRA16BinaryBlockLength = 64;
        internal const int InputRA19BinaryBlockLength = 7;

        #endregion Private Fields

        #region Constructors
        /// <summary>
        /// Creates new instance of <see cref="Input "/> class.
        /// </summary>
        public Input()
            : base(OpenAlveVikType.Input)
        {
            ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_" + ConfigurationAreaModes.None.ToString());
        }
        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets Solrovia input logical identifier.
        /// </summary>
        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [RtuConfigurationBlock("RA1")]
        //Message Id: 23
        [RtuConfigurationBlock("RA19")]
        //Message Id: 10
        [RtuConfigurationBlock("RA12")]
        public override int LogicalId
        {
            // The override only delegates to the base, so this class can attach its own grid
            // category and RA1, RA19 and RA12 block tags to the logical id.
            get { return base.LogicalId; }
            set { base.LogicalId = value; }
        }

        /// <summary>
        /// Free text for the input, shown as a main property in the identification category and
        /// tagged for the RA12 block as LogicalId is.
        /// </summary>
        [LocDisplayName("Input_Display_Vocab")]
        [LocCategory("AlveVik_Category_Identification", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Input_Description_Vocab")]
        //Message Id: 10
        [RtuConfigurationBlock("RA12")]
        public string Vocab
        {
            // Stores any string, including null or text longer than maxVocabLength; the length and
            // control-character limits are enforced only by ValidateData.
            set { vocab = value; }
            get { return vocab; }
        }

        /// <summary>
        /// Gets or sets array of areas of Solrovia input.
        /// </summary>
        [LocDisplayName("AlveVik_Display_Area")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [LocDescription("AlveVik_Description_Area")]
        [PropertyOrder(3)]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 8, 1)]
        [RtuConfigurationBlock("RA19", 6, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
        public override string Areas
        {
            // Delegates to the base so the area list can carry the collection editor and its RA1
            // and RA19 tags here.
            get { return base.Areas; }
            set { base.Areas = value; }
        }

        /// <summary>
        /// Gets or sets unique physical identifier of Solrovia input device.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("Input_Display_DeviceId")]
        [LocCategory("Input_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(DeviceIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Input_Description_DeviceId")]
        [RtuConfigurationRelated]
        //Message Id 45
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            set
            {
                // The new parent is stored before IdentifyRtuType runs, so that call sees the new
                // device id; RefreshProperties.All then makes the grid re-read every property
                // after the change.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input device type.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Input_Display_DeviceType")]
        [LocCategory("Input_Category_Connection", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [LocDescription("Input_Description_DeviceType")]
        public HardwareType HardwareType
        {
            // ReadOnly limits editing in the grid only; the setter stays open to code.
            get { return hardwareType; }
            set { hardwareType = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input conroller identifier.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Input_Display_ControllerId")]
        [LocCategory("Input_Category_Connection", 2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("Input_Description_ControllerId")]
        public long ControllerId
        {
            // Also read-only in the grid only; ValidateData requires a positive controller id.
            get { return controllerId; }
            set { controllerId = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input physical identifier.
        /// </summary>
        [LocDisplayName("Input_Display_PhysicalId")]
        [LocCategory("Input_Category_Connection", 2)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(InputDeviceConverter))]
        [LocDescription("Input_Description_PhysicalId")]
        public override int PhysicalId
        {
            // Delegates to the base; ValidateData requires a positive value and
            // validateAnalogueInputPhysicalId checks it against objects on the same parent.
            get { return base.PhysicalId; }
            set { base.PhysicalId = value; }
        }

        /// <summary>
        /// Gets or sets isolated modes of Solrovia input.
        /// </summary>
        [LocDisplayName("Input_Display_IsolationMode")]
        [LocCategory("Input_Category_Settings", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [Editor(typeof(IsolationModeEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(IsolationModeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Input_Description_IsolationMode")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 7, 1, ValidValues = "Day,Atm", BinaryBlockLength = 5)]
        public string IsolationMode
        {
            get
            {
                return isolationMode;
            }
            set
            {
                // The cache is cleared before the text changes, so the next IsolationModes read
                // parses the new value instead of returning flags for the old one.
                isolationModes = null;
                isolationMode = value;
            }
        }

        /// <summary>
        /// Gets or sets isolated modes of Solrovia input.
        /// </summary>
        [Browsable(false)]
        public ConfigurationAreaModes IsolationModes
        {
            get
            {
                // Parses only when the cache is empty. Each mode name is matched as a substring,
                // not by splitting on commas: "Day,Night" gives Day | Night, while any text
                // containing "None" gives None even if other names also appear.
                if (!this.isolationModes.HasValue)
                {
                    // Starting from None means null or empty text yields None, and the |= steps
                    // below only add the names that are found.
                    this.isolationModes = ConfigurationAreaModes.None;

                    if (!string.IsNullOrEmpty(IsolationMode))
                    {
                        if (IsolationMode.Contains(ConfigurationAreaModes.None.ToString()))
                        {
                            this.isolationModes = ConfigurationAreaModes.None;
                        }
                        else
                        {
                            if (IsolationMode.Contains(ConfigurationAreaModes.Day.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Day;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.Night.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Night;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.Restricted.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Restricted;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.Emergency.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Emergency;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.FreeFlow.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.FreeFlow;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.Engineer.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Engineer;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.Secure.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Secure;
                            }
                            if (IsolationMode.Contains(ConfigurationAreaModes.Shutdown.ToString()))
                            {
                                this.isolationModes |= ConfigurationAreaModes.Shutdown;
                            }
                        }
                    }
                }

                // The cached value is returned on later reads until the IsolationMode setter
                // clears it.
                return this.isolationModes.Value;
            }
        }

        /// <summary>
        /// Gets whether isolated in disarm mode.
        /// </summary>
        [Browsable(false)]
        public bool IsolatedInDisarmMode { get { return (IsolationModes & ConfigurationAreaModes.Day) != ConfigurationAreaModes.None; } }

        /// <summary>
        /// Gets whether isolated in arm mode.
        /// </summary>
        [Browsable(false)]
        public bool IsolatedInArmMode { get { return (IsolationModes & ConfigurationAreaModes.Night) != ConfigurationAreaModes.None; } }

        /// <summary>
        /// Gets whether isolated in restricted mode.
        /// </summary>
        [Browsable(false)]
        public bool IsolatedInRestrictedMode { get { return (IsolationModes & ConfigurationAreaModes.Restricted) != ConfigurationAreaModes.None; } }

        /// <summary>
        /// Gets or sets Solrovia input category.
        /// </summary>
        [LocDisplayName("Input_Display_InputCategory")]
        [LocCategory("Input_Category_Settings", 3)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [DefaultValue(MainCategory.BurglarInput)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Input_Description_InputCategory")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_{1}_{0}")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 8, 1, BinaryBlockLength = 5)]
        public MainCategory InputCategory
        {
            get { return inputCategory; }
            set
            {
                // The field is stored first so the dependent resets below act on the new category.
                inputCategory = value;
                if (inputCategory == MainCategory.Tamper)
                {
                    // Choosing Tamper forces SelfTestType to None through its setter, which also
                    // clears SelfTestUsingOutput and the test day, so a Tamper input carries no
                    // self-test settings.
                    SelfTestType = TestType.None;
                }
                else
                {
                    // Any other category clears the fire sub-category, so changing a Tamper input
                    // to another category drops its sub-category.
                    SubcategoryFire = FireSubcategory.None;
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input subcategory fire.
        /// </summary>
        [LocDisplayName("Input_Display_SubcategoryFire")]
        [LocCategory("Input_Category_Settings", 3)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [DefaultValue(FireSubcategory.None)]
        [LocDescription("Input_Description_SubcategoryFire")]
        [TypeConverter(typeof(FireSubcategoryEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_FireSubCategory_{0}")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 9, 1, CheckRelevantBytesOnly = true, BinaryBlockLength = 5)]
        public FireSubcategory SubcategoryFire
        {
            get { return subCategoryFire; }
            // Plain setter; FireSubcategoryEnumConverter also resets this value to None whenever
            // the grid finds the field disabled.
            set { subCategoryFire = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input latch mode of reporting.
        /// </summary>
        [LocDisplayName("Input_Display_Latched")]
        [LocCategory("Input_Category_Settings", 3)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(true)]
        [LocDescription("Input_Description_Latched")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 11, 1, BinaryBlockLength = 5)]
        public bool Latched
        {
            get { return latched; }
            // Tagged with the same RA1 arguments (11, 1) as EnableAlarmReporting and EntryDelay.
            set { latched = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input reporting trouble as normal.
        /// </summary>
        [LocDisplayName("Input_Display_ReportTroubleAsNormal")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_ReportTroubleAsNormal")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 8, 1, BinaryBlockLength = 5)]
        public bool ReportTroubleAsNormal
        {
            get { return reportTroubleAsNormal; }
            // Tagged with the same RA1 arguments (8, 1) as InputCategory.
            set { reportTroubleAsNormal = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input enable reporting.
        /// </summary>
        [LocDisplayName("Input_Display_EnableAlarmReporting")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(2)]
        [DefaultValue(true)]
        [LocDescription("Input_Description_EnableAlarmReporting")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 11, 1, BinaryBlockLength = 5)]
        public bool EnableAlarmReporting
        {
            get { return enableAlarmReporting; }
            // Starts true, so a new input reports alarms unless this is turned off.
            set { enableAlarmReporting = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input reporting in day mode.
        /// </summary>
        [LocDisplayName("Input_Display_ReportDayLocal")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_ReportDayLocal")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool ReportDayLocal
        {
            get { return reportDayLocal; }
            // One of several reporting flags that share the RA19 arguments (7, 1) with a
            // seven-byte block length.
            set { reportDayLocal = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input reporting in night mode.
        /// </summary>
        [LocDisplayName("Input_Display_ReportNightLocal")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_ReportNightLocal")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool ReportNightLocal
        {
            get { return reportNightLocal; }
            set { reportNightLocal = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input reporting when inactive.
        /// </summary>
        [LocDisplayName("Input_Display_ReportChangeWhileInactive")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_ReportChangeWhileInactive")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool ReportChangeWhileInactive
        {
            get { return reportChangeWhileInactive; }
            set { reportChangeWhileInactive = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input to report as supervisory.
        /// </summary>
        [LocDisplayName("Input_Display_ReportAsSupervisory")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_ReportAsSupervisory")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool ReportAsSupervisory
        {
            get { return reportAsSupervisory; }
            set { reportAsSupervisory = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input to report during test mode.
        /// </summary>
        [LocDisplayName("Input_Display_ReportDuringTestMode")]
        [LocCategory("Input_Category_AlarmReporting", 4)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_ReportDuringTestMode")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool ReportDuringTestMode
        {
            get { return reportDuringTestMode; }
            set { reportDuringTestMode = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input entry delay.
        /// </summary>
        [LocDisplayName("Input_Display_EntryDelay")]
        [LocCategory("Input_Category_Delay", 5)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(InputEntryDelay.None)]
        [LocDescription("Input_Description_EntryDelay")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_InputEntryDelay_{0}")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 11, 1, BinaryBlockLength = 5)]
        public InputEntryDelay EntryDelay
        {
            get { return entryDelay; }
            // Stored as given; GetPropertiesToSave writes it by its enum name.
            set { entryDelay = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input delay backup reporting.
        /// </summary>
        [LocDisplayName("Input_Display_DelayBackupReporting")]
        [LocCategory("Input_Category_Delay", 5)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_DelayBackupReporting")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool DelayBackupReporting
        {
            get { return delayBackupReporting; }
            set { delayBackupReporting = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input options debounce time.
        /// </summary>
        [LocDisplayName("Input_Display_DebounceTime")]
        [LocCategory("Input_Category_Options", 6)]
        [PropertyOrder(1)]
        [DefaultValue(InputDebounceTime.ZeroSeconds)]
        [LocDescription("Input_Description_DebounceTime")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_InputDebounceTime_{0}")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 6, 1, BinaryBlockLength = 7)]
        public InputDebounceTime DebounceTime
        {
            get { return debounceTime; }
            // Debounce time is tagged with the RA19 arguments (6, 1), as are EnableAbortWindow and
            // Areas' RA19 tag.
            set { debounceTime = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input options enable abort window.
        /// </summary> 
        [LocDisplayName("Input_Display_EnableAbortWindow")]
        [LocCategory("Input_Category_Options", 6)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_EnableAbortWindow")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 6, 1, BinaryBlockLength = 7)]
        public bool EnableAbortWindow
        {
            get { return enableAbortWindow; }
            set { enableAbortWindow = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input options inverse polarity.
        /// </summary>
        [LocDisplayName("Input_Display_InversePolarity")]
        [LocCategory("Input_Category_Options", 6)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_InversePolarity")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool InversePolarity
        {
            get { return inversePolarity; }
            // Tagged with the same RA19 arguments (7, 1) as the reporting flags above.
            set { inversePolarity = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input options anti-masking range reduction detection.
        /// </summary>
        [LocDisplayName("Input_Display_AntiMaskingRangeReductionDetection")]
        [LocCategory("Input_Category_Options", 7)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Input_Description_AntiMaskingRangeReductionDetection")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 8, 1, BinaryBlockLength = 7)]
        public bool AntiMaskingRangeReductionDetection
        {
            get { return antiMaskingRangeReductionDetection; }
            // Tagged with the RA19 arguments (8, 1) shared by the group numbers and third-party
            // codes.
            set { antiMaskingRangeReductionDetection = value; }
        }
        
       /// <summary>
       /// Gets or sets Solrovia input self test type.
       /// </summary>
        [LocDisplayName("Input_Display_SelfTestType")]
        [LocCategory("Input_Category_SelfTest", 7)]
        [PropertyOrder(1)]
        [DefaultValue(TestType.None)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Input_Description_SelfTestType")]
        [TypeConverter(typeof(InputTestTypeEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_TestType_{0}")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 9, 1, BinaryBlockLength = 5)]
        public TestType SelfTestType
        {
            get { return selfTestType; }
            set
            {
                // The type is stored before the checks below so they compare against the new type.
                selfTestType = value;
                if (selfTestType != TestType.ToggleUsingOutput)
                {
                    // Any type other than ToggleUsingOutput zeroes the output reference through
                    // its setter; for example, switching from ToggleUsingOutput to TimedTamperTest
                    // clears the output but keeps the day.
                    SelfTestUsingOutput = 0;
                }
                // The backing field is cleared directly, because the SelfTestOnDay setter only
                // stores values while the type is TimedTamperTest.
                if (selfTestType != TestType.TimedTamperTest)
                {
                    selfTestOnDay = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test day.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestOnDay")]
        [LocCategory("Input_Category_SelfTest", 7)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(SelfTestOnDayDependent))]
        [DefaultValue(0)]
        [LocDescription("Input_Description_SelfTestOnDay")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 9, 1, BinaryBlockLength = 5)]
        public int SelfTestOnDay
        {
            get { return selfTestOnDay; }
            set
            {
                // Values are ignored without any message unless SelfTestType is already
                // TimedTamperTest, so set the type first: assigning 15 while the type is None
                // leaves the day at 0.
                if (SelfTestType == TestType.TimedTamperTest)
                {
                    if (value >= minDay && value <= maxDay)
                    {
                        // Inside TimedTamperTest, 1 to 31 is stored; for example 31 is kept while
                        // 0 or 32 falls to the error branch.
                        selfTestOnDay = value;
                    }
                    else
                    {
                        // A rejected day is not thrown: ErrorMessage is set and, when a
                        // DisplayProvider is attached, shown as a SolroviaException, while the
                        // previous day stays in place.
                        ErrorMessage = ResourceManager.GetString("Input_Error_InvalidDay");
                        if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test using output.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestUsingOutput")]
        [LocCategory("Input_Category_SelfTest", 7)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(SelfTestUsingOutputDependent))]
        [DefaultValue(0)]
        [LocDescription("Input_Description_SelfTestUsingOutput")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1", 9, 1, CheckRelevantBytesOnly = true, BinaryBlockLength = 5)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Output)]
        public long SelfTestUsingOutput
        {
            get { return selfTestUsingOutput; }
            // Stores any id; ValidateData requires a positive value when SelfTestType is
            // ToggleUsingOutput.
            set { selfTestUsingOutput = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input groups enable groups.
        /// </summary>
        [LocDisplayName("Input_Display_EnableGroups")]
        [LocCategory("Input_Category_InputGroups", 8)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Input_Description_EnableGroups")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 7, 1, BinaryBlockLength = 7)]
        public bool EnableGroups
        {
            get
            {
                return enableGroups;
            }
            set
            {
                // Turning groups on leaves the current numbers untouched; turning them off writes
                // the fields directly, bypassing the range checks of the number setters.
                enableGroups = value;
                if (!enableGroups)
                {
                    // Reset the group and subgroup numbers to default
                    this.groupNumber = 1;
                    this.subGroupNumber = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input groups group number.
        /// </summary>
        [LocDisplayName("Input_Display_GroupNumber")]
        [LocCategory("Input_Category_InputGroups", 8)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableGroupsDependent))]
        [DefaultValue(1)]
        [LocDescription("Input_Description_GroupNumber")]
        //Message Id: 2
        [RtuConfigurationBlock("RA19", 8, 1, BinaryBlockLength = 7)]
        public int GroupNumber
        {
            get { return groupNumber; }
            set
            {
                // Accepts 1 to 32; for example 33 or 0 reports Input_Error_InvalidGroupNumber and
                // keeps the previous number.
                if (value >= 1 && value <= 32)
                {
                    groupNumber = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidGroupNumber");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input groups subgroup number.
        /// </summary>
        [LocDisplayName("Input_Display_SubgroupNumber")]
        [LocCategory("Input_Category_InputGroups", 8)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableGroupsDependent))]
        [DefaultValue(1)]
        [LocDescription("Input_Description_SubgroupNumber")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 8, 1, BinaryBlockLength = 7)]
        public int SubgroupNumber
        {
            get { return subGroupNumber; }
            set
            {
                // Accepts 1 to 8; for example 9 reports Input_Error_InvalidSubgroupNumber and
                // keeps the previous subgroup.
                if (value >= 1 && value <= 8)
                {
                    subGroupNumber = value;
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidSubgroupNumber");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input third party contact Id code.
        /// </summary>
        [LocDisplayName("Input_Display_ContactIdCode")]
        [LocCategory("Input_Category_ThirdParty", 9)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(ContactIdCodeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0)]
        [LocDescription("Input_Description_ContactIdCode")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 8, 1, BinaryBlockLength = 7,  RangeOfValidEnums = "FireAlarm,Smoke")]
        public ContactId ContactIdCode
        {
            get { return contactIdCode; }
            // Stored as given; GetPropertiesToSave writes it by enum name and Equals compares it.
            set { contactIdCode = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input event code used with contact Id.
        /// </summary>
        [LocDisplayName("Input_Display_ContactIdEventCode")]
        [LocCategory("Input_Category_ThirdParty", 9)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(ContactIdEventCodeConverter))]
        [DefaultValue(0)]
        [LocDescription("Input_Description_ContactIdCode")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 8, 1, BinaryBlockLength = 7, RangeOfValidEnums = "FireAlarm,Smoke")]
        public int ContactIdEventCode
        {
            get { return contactIdEventCode; }
            // No range check here; ValidateData rejects values outside 0 to 999, and
            // GetPropertiesToSave writes the number as text.
            set { contactIdEventCode = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input sia code.
        /// </summary>
        [LocDisplayName("Input_Display_SiaCode")]
        [LocCategory("Input_Category_ThirdParty", 9)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(SiaCodeConverter))]
        [DefaultValue(0)]
        [LocDescription("Input_Description_SiaCode")]
        //Message Id: 25
        [RtuConfigurationBlock("RA19", 8, 1, BinaryBlockLength = 7)]
        public Sia SiaCode
        {
            get { return siaCode; }
            // Stored as given; saved by enum name like ContactIdCode.
            set { siaCode = value; }
        }

        /// <summary>
        /// Gets or sets Solrovia input test cycle.
        /// </summary>
        [LocDisplayName("Input_Display_InputTestCycle")]
        [LocCategory("Input_Category_Input", 10)]
        [PropertyOrder(1)]
        [DefaultValue(0)]
        [CommonProperty]
        [LocDescription("Input_Description_InputTestCycle")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 14, 1, MaximumValue = maxDay, BinaryBlockLength = 76)]
        public int InputTestCycle
        {
            get { return inputTestCycle; }
            set
            {
                // Accepts 0 to 31; a valid value different from the current one raises the
                // common-settings notice, while assigning the current value again stays silent.
                if (value >= 0 && value <= maxDay)
                {
                    // The comparison is taken before the field is overwritten, otherwise it would
                    // always see equal values and the notice would never show.
                    bool propChanged = (inputTestCycle != value);
                    inputTestCycle = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    // Out-of-range cycles keep the old value and report
                    // Input_Error_InvalidTestCycle through ErrorMessage and DisplayProvider.
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidTestCycle");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input device open/short circuit.
        /// </summary>
        [LocDisplayName("Input_Display_ReportOpenShortCircuit")]
        [LocCategory("Input_Category_Input", 10)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_ReportOpenShortCircuit")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 18, 1, BinaryBlockLength = 76)]
        public bool ReportOpenShortCircuit
        {
            get { return reportOpenShortCircuit; }
            set
            {
                // As in every CommonProperty setter here, the old value is compared first so the
                // device-level notice fires only on an actual change.
                bool propChanged = (reportOpenShortCircuit != value);
                reportOpenShortCircuit = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test on day mode entry.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestOnDayModeEntry")]
        [LocCategory("Input_Category_TestOptions", 11)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_SelfTestOnDayModeEntry")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 20, 1, CheckRelevantBytesOnly = true, BinaryBlockLength = 76)]
        public bool SelfTestOnDayModeEntry
        {
            get { return selfTestOnDayModeEntry; }
            set
            {
                // Tagged with the RA4 arguments (20, 1), shared with the other mode-entry test
                // flags.
                bool propChanged = (selfTestOnDayModeEntry != value);
                selfTestOnDayModeEntry = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test on night mode entry.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestOnNightModeEntry")]
        [LocCategory("Input_Category_TestOptions", 11)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_SelfTestOnNightModeEntry")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 20, 1, BinaryBlockLength = 76)]
        public bool SelfTestOnNightModeEntry
        {
            get { return selfTestOnNightModeEntry; }
            set
            {
                // Same change-then-notify pattern as the other device-level flags.
                bool propChanged = (selfTestOnNightModeEntry != value);
                selfTestOnNightModeEntry = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test on test mode entry.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestOnTestModeEntry")]
        [LocCategory("Input_Category_TestOptions", 11)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_SelfTestOnTestModeEntry")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 20, 1, BinaryBlockLength = 76)]
        public bool SelfTestOnTestModeEntry
        {
            get { return selfTestOnTestModeEntry; }
            set
            {
                // Same change-then-notify pattern as the other device-level flags.
                bool propChanged = (selfTestOnTestModeEntry != value);
                selfTestOnTestModeEntry = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input camera test on day mode entry.
        /// </summary>
        [LocDisplayName("Input_Display_CameraTestOnDayModeEntry")]
        [LocCategory("Input_Category_TestOptions", 11)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_CameraTestOnDayModeEntry")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 20, 1, BinaryBlockLength = 76)]
        public bool CameraTestOnDayModeEntry
        {
            get
            {
                return cameraTestOnDayModeEntry;
            }
            set
            {
                // Same change-then-notify pattern as the other device-level flags.
                bool propChanged = (cameraTestOnDayModeEntry != value);
                cameraTestOnDayModeEntry = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test output on time.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestOutputOnTime")]
        [LocCategory("Input_Category_TestOptions", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 11)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZero)]
        [CommonProperty]
        [LocDescription("Input_Description_SelfTestOutputOnTime")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 24, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = maxSelfTestTime, BinaryBlockLength = 76)]
        public TimeSpan SelfTestOutputOnTime
        {
            get { return selfTestOutputOnTime; }
            set
            {
                // The range is checked on TotalSeconds, so fractions count: 00:04:14.9 is
                // accepted, while 00:04:15.5 is 255.5 s and is rejected; negative spans fail the
                // first test.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= maxSelfTestTime)
                {
                    bool propChanged = (selfTestOutputOnTime != value);
                    selfTestOutputOnTime = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    // A rejected time keeps the previous value and reports
                    // Input_Error_InvalidOnTime.
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidOnTime");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input self test output off time.
        /// </summary>
        [LocDisplayName("Input_Display_SelfTestOutputOffTime")]
        [LocCategory("Input_Category_TestOptions", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 11)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZero)]
        [CommonProperty]
        [LocDescription("Input_Description_SelfTestOutputOffTime")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 25, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = maxSelfTestTime, BinaryBlockLength = 76)]
        public TimeSpan SelfTestOutputOffTime
        {
            get { return selfTestOutputOffTime; }
            set
            {
                // Same seconds range as the on time, 0 to 255 including fractions.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= maxSelfTestTime)
                {
                    bool propChanged = (selfTestOutputOffTime != value);
                    selfTestOutputOffTime = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    // A rejected time keeps the previous value and reports
                    // Input_Error_InvalidOffTime.
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidOffTime");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input activation.
        /// </summary>
        [LocDisplayName("Input_Display_Activation")]
        [LocCategory("Input_Category_Activation", 12)]
        [PropertyOrder(1)]
        [LocDescription("Input_Description_Activation")]
        //Message Id: 2
        [RtuConfigurationBlock("RA1")]
        [TypeConverter(typeof(InputActivationConverter))]
        [Editor(typeof(InputActivationEditor), typeof(UITypeEditor))]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.InputActivation)]
        public long Activation
        {
            // Holds the id of the linked InputActivation object; it has no backing field or range
            // check, and ValidateData does not examine it.
            get;
            set;
        }

        /// <summary>
        /// Hidden from the grid; the viewer lives in a NonSerialized field, so it is not included
        /// when the input is serialized.
        /// </summary>
        [Browsable(false)]
        public IInputActivationViewer InputActivationsViewer
        {
            get
            {
                return inputActivationsViewer;
            }

            set
            {
                inputActivationsViewer = value;
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input day delay alarm count.
        /// </summary>
        [LocDisplayName("Input_Display_DayDelayAlarmCount")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(1)]
        [DefaultValue(0)]
        [CommonProperty]
        [LocDescription("Input_Description_DayDelayAlarmCount")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 26, 1, MaximumValue = maxDayDelayAlarmCount, BinaryBlockLength = 76)]
        public int DayDelayAlarmCount
        {
            get { return dayDelayAlarmCount; }
            set
            {
                // Accepts 0 to 7; the notice fires only when the stored count changes.
                if (value >= 0 && value <= maxDayDelayAlarmCount)
                {
                    bool propChanged = (dayDelayAlarmCount != value);
                    dayDelayAlarmCount = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    // A rejected count keeps the previous value and reports
                    // Input_Error_InvalidAlarmCount.
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidAlarmCount");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input day delay alarm time.
        /// </summary>
        [LocDisplayName("Input_Display_DayDelayAlarmTime")]
        [LocCategory("Input_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00:00", ':', 12)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(HourMinSecConverter))]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        [CommonProperty]
        [LocDescription("Input_Description_DayDelayAlarmTime")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 76, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = maxDayDelayAlarmTime, BinaryBlockLength = 76)]
        public TimeSpan DayDelayAlarmTime
        {
            get { return dayDelayAlarmTime; }
            set
            {
                // Checked in seconds against 3780, shown by HourMinSecConverter in hours, minutes
                // and seconds: 01:03:00 is stored, 01:03:01 reports Input_Error_InvalidAlarmTime
                // and keeps the old time.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= maxDayDelayAlarmTime)
                {
                    bool propChanged = (dayDelayAlarmTime != value);
                    dayDelayAlarmTime = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidAlarmTime");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input 7-volt reference.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Input_Display_Enable7VoltReference")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(Enable7VoltReferenceConverter))]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_Enable7VoltReference")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 78, 1, BinaryBlockLength = 76)]
        public bool Enable7VoltReference
        {
            get { return enable7VoltReference; }
            // Tagged with the same RA4 arguments (78, 1) as DisableVoltageSwitchingForInputs.
            set
            {
                bool propChanged = (enable7VoltReference != value);
                enable7VoltReference = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Device-level flag that defaults to true; RefreshProperties.All makes the grid re-query
        /// every property after it changes.
        /// </summary>
        [LocDisplayName("Input_Display_DisableVoltageSwitchingForInputs")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(4)]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        [CommonProperty]
        [LocDescription("Input_Description_DisableVoltageSwitchingForInputs")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 78, 1, BinaryBlockLength = 76)]
        public bool DisableVoltageSwitchingForInputs
        {
            get
            {
                return disableVoltageSwitchingForInputs;
            }
            set
            {
                // Same change-then-notify pattern as the other device-level flags.
                bool propChanged = (disableVoltageSwitchingForInputs != value);
                disableVoltageSwitchingForInputs = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input maxiumum number of isolated inputs.
        /// </summary>
        [LocDisplayName("Input_Display_MaxNoOfIsolatedInputs")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(5)]
        [DefaultValue(0)]
        [CommonProperty]
        [LocDescription("Input_Description_MaxNoOfIsolatedInputs")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA16", 4, 1, MaximumValue = maxIsolatedPoints, BinaryBlockLength = 64)]
        public int MaxNoOfIsolatedInputs
        {
            get { return maxNoOfIsolatedInputs; }
            set
            {
                // Accepts 0 to 255; a rejected value keeps the old limit and reports
                // Input_Error_InvalidIsolatedPoints.
                if (value >= 0 && value <= maxIsolatedPoints)
                {
                    bool propChanged = (maxNoOfIsolatedInputs != value);
                    maxNoOfIsolatedInputs = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("Input_Error_InvalidIsolatedPoints");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input suspect activation counter.
        /// </summary>
        [LocDisplayName("Input_Display_SuspectActivationCounter")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(6)]
        [DefaultValue(0)]
        [CommonProperty]
        [LocDescription("Input_Description_SuspectActivationCounter")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA4", 28, 1)]
        public int SuspectActivationCounter
        {
            get
            {
                return suspectActivationCounter;
            }
            set
            {
                // Accepts 0 to 127; for example 128 reports Input_Error_SuspectActivationCounter
                // and keeps the old counter.
                if (value >= 0 && value <= maxSuspectActivationCounter)
                {
                    bool propChanged = (suspectActivationCounter != value);
                    suspectActivationCounter = value;
                    if (propChanged) displayCommonProperty();
                }
                else
                {
                    ErrorMessage = ResourceManager.GetString("Input_Error_SuspectActivationCounter");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input latching the tamper alarms.
        /// </summary>
        [LocDisplayName("Input_Display_LatchTamperAlarms")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_LatchTamperAlarms")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA16", 12, 1)]
        public bool LatchTamperAlarms
        {
            get
            {
                return latchTamperAlarms;
            }
            set
            {
                // Tagged with the same RA16 arguments (12, 1) as ReportLatchTamperAlarms.
                bool propChanged = (latchTamperAlarms != value);
                latchTamperAlarms = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets Solrovia input reporting the latched tamper alarm status.
        /// </summary>
        [LocDisplayName("Input_Display_ReportLatchTamperAlarms")]
        [LocCategory("Input_Category_Miscellaneous", 12)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Input_Description_ReportLatchTamperAlarms")]
        //Message Id: 26, 77
        [RtuConfigurationBlock("RA16", 12, 1)]
        public bool ReportLatchTamperAlarms
        {
            get
            {
                return reportLatchTamperAlarms;
            }
            set
            {
                // Same change-then-notify pattern as LatchTamperAlarms.
                bool propChanged = (reportLatchTamperAlarms != value);
                reportLatchTamperAlarms = value;
                if (propChanged) displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets parent type of Solrovia input.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationRelated]
        public OpenAlveVikType ParentType { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// return all properties which should be stored to database
        /// </summary>
        /// <param name="propertiesToFill">datatable where PropertyName and PropertyValue columns exist</param>
        /// <param name="addClassProperty">specifies whether to add name of the class (AlveVik) to save</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // A missing table is a caller error and is thrown, unlike the setters, which report
            // through ErrorMessage.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // The class-name row is written here once, before the base rows, so the base call
                // below is asked not to write it again.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false); // Changed to false since we do not want to save the class name again, in case already done

            // Enums are written by their names via ToString(), while bools and numbers are passed
            // as their own values.
            AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", this.HardwareType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "ControllerId", ControllerId);
            AddPropertyValue(propertiesToFill, string.Empty, "IsolationMode", IsolationMode);
            AddPropertyValue(propertiesToFill, string.Empty, "InputCategory", InputCategory.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "SubcategoryFire", SubcategoryFire.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "ReportTroubleAsNormal", ReportTroubleAsNormal);
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestType", SelfTestType.ToString());
            // Written even when 0, which is the normal value for every test type except
            // TimedTamperTest.
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestOnDay", SelfTestOnDay);
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestUsingOutput", SelfTestUsingOutput);
            AddPropertyValue(propertiesToFill, string.Empty, "Latched", Latched);
            AddPropertyValue(propertiesToFill, string.Empty, "EntryDelay", EntryDelay.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "EnableAlarmReporting", EnableAlarmReporting);
            AddPropertyValue(propertiesToFill, string.Empty, "DebounceTime", DebounceTime.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "EnableAbortWindow", EnableAbortWindow);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportDayLocal", ReportDayLocal);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportNightLocal", ReportNightLocal);
            AddPropertyValue(propertiesToFill, string.Empty, "DelayBackupReporting", DelayBackupReporting);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportChangeWhileInactive", ReportChangeWhileInactive);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportAsSupervisory", ReportAsSupervisory);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportDuringTestMode", ReportDuringTestMode);
            AddPropertyValue(propertiesToFill, string.Empty, "InversePolarity", InversePolarity);
            AddPropertyValue(propertiesToFill, string.Empty, "AntiMaskingRangeReductionDetection", AntiMaskingRangeReductionDetection);
            AddPropertyValue(propertiesToFill, string.Empty, "ContactIdCode", ContactIdCode.ToString());
            // Written as text, unlike the other numeric values in this list.
            AddPropertyValue(propertiesToFill, string.Empty, "ContactIdEventCode", ContactIdEventCode.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "SiaCode", SiaCode.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "EnableGroups", EnableGroups);
            AddPropertyValue(propertiesToFill, string.Empty, "GroupNumber", GroupNumber);
            AddPropertyValue(propertiesToFill, string.Empty, "SubgroupNumber", SubgroupNumber);
            // The activation link and the text come last among this class's own rows.
            AddPropertyValue(propertiesToFill, string.Empty, "Activation", Activation);
            AddPropertyValue(propertiesToFill, string.Empty, "Vocab", Vocab);
            // Custom rows are appended after all of this class's rows. The device-level
            // CommonProperty values are not in this list; GetCommonPropertiesToSave writes them.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Get current Input properties used at Alvevik saving to the controller configuration structure
        /// </summary>
        /// <param name="alveVikId">Id from the controller (from alvevik database) used to determine a position of the alvevik in the structure</param>
        /// <param name="nodeType">null</param>
        /// <param name="nodeId">null</param>
        /// <param name="name">Input</param>
        /// <param name="idOfParent">ParentId</param>
        /// <param name="id">Controller Id of the object</param>
        /// <param name="regionId">null</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // Node type, node id and region are null for an input; the parent is the device in
            // ParentId, and the controller-side id is LogicalId, not the database Id.
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "Input";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// validates data of the current instance
        /// </summary>
        /// <returns>true if all data are valid, otherwise false</returns>
        public override bool ValidateData()
        {
            // Checks run in a fixed order and stop at the first failure, so ErrorMessage holds one
            // message; for example an input with LogicalId 0 and an over-long Vocab reports only
            // Input_Error_NoLogicalId.
            bool isValid = true;
            // Cleared first so a passing call leaves ErrorMessage empty rather than carrying a
            // message from a setter or an earlier run.
            ErrorMessage = string.Empty;
            string resourceString = string.Empty;

            // Identity fields must all be positive, checked in the order logical id, site, device,
            // physical id, controller.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Input_Error_NoLogicalId");
                isValid = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Input_Error_NoSiteId");
                isValid = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Input_Error_NoDevice");
                isValid = false;
            }
            else if (PhysicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Input_Error_NoPhysicalId");
                isValid = false;
            }
            else if (ControllerId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Input_Error_NoControllerId");
                isValid = false;
            }
            else if (Vocab != null && Vocab.Length > maxVocabLength)
            {
                // Reached when Vocab is longer than 20 characters; null Vocab skips both text
                // checks.
                ErrorMessage = ResourceManager.GetString("Input_Error_InvalidVocabLength");
                isValid = false;
            }
            else if (ContactIdEventCode > maxContactIdEventCode || ContactIdEventCode < 0)
            {
                // Reached for event codes below 0 or above 999, values the setter let through.
                ErrorMessage = ResourceManager.GetString("Input_Error_InvalidContactIdEventCode");
                isValid = false;
            }
            else if (Vocab != null && Vocab.ToCharArray().Any(c => c >= '\x0' && c <= '\x1F' && c != '\x9' && c != '\xA' && c != '\xD'))
            {
            // Reached when Vocab contains a control character from 0x00 to 0x1F other than tab,
            // line feed or carriage return; for example 0x07 fails, while a newline passes.
            ErrorMessage = "Input_Error_InvalidVocabCharacters";
            isValid = false;
            }
            else if (SelfTestType == TestType.TimedTamperTest && (SelfTestOnDay < minDay || SelfTestOnDay > maxDay))
            {
                // Reached only for TimedTamperTest with a day outside 1 to 31, such as the 0 left
                // when the type is set but no valid day follows.
                ErrorMessage = ResourceManager.GetString("Input_Error_InvalidDay");
                isValid = false;
            }
            else if (this.SelfTestType == TestType.ToggleUsingOutput && SelfTestUsingOutput <= 0)
            {
                // ToggleUsingOutput needs a positive output id; the 0 set by the SelfTestType
                // setter fails here until an output is chosen.
                ErrorMessage = ResourceManager.GetString("Input_Error_NoOuput");
                isValid = false;
            }
            else if (!validateAnalogueInputPhysicalId(ref resourceString))
            {
                // The helper reports through its ref argument which resource key applies, so the
                // message depends on the clash or the device model.
                ErrorMessage = ResourceManager.GetString(resourceString);
                isValid = false;
            }

            // true only when every check above was skipped.
            return isValid;
        }

        /// <summary>
        /// Asks the controller for Device objects of this site attached to ParentId, sending the
        /// query as a BinaryFormatter-serialized object array and reading a serialized DataTable
        /// back. Returns false with a resource key in resourceString when the PhysicalId clashes or
        /// the parent model allows no further inputs, and true otherwise.
        /// </summary>
        private bool validateAnalogueInputPhysicalId(ref string resourceString)
        {
            object[] objectData = new object[] { OpenAlveVikType.Device, SiteId, ParentId };

            byte[] tmpData = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectData));
            // The table is copied after deserialization, and Select below runs on the copy.
            DataTable devices = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(tmpData).Copy();

            // The filter is built from the integer, e.g. "PhysicalId = 5"; any matching row is a
            // clash, whatever the parent model.
            DataRow[] rowsTmp = devices.Select("PhysicalId = " + PhysicalId.ToString());
            if (rowsTmp.Length >= 1)
            {
                resourceString = "Input_Error_PhysicalId";
                return false;
            }
            else
            {
                // No direct clash: the parent is fetched to apply per-model limits, and a parent
                // that is not a Device skips them and passes.
                Device dev = this.Controller.GetAlveVik(ParentId) as Device;
                if (dev == null) return true;

                switch (dev.HardwareType)
                {
                    // This model adds no further limit.
                    case HardwareType.Solrovia1068:
                        return true;
                    case HardwareType.Solrovia1065:
                    case HardwareType.Solrovia1076IO:
                        // These models fail as soon as the query returned any row; the key is
                        // built from the model name, e.g. Input_Error_Solrovia1065.
                        if (devices.Rows.Count >= 1)
                        {
                            resourceString = "Input_Error_" + dev.HardwareType.ToString();
                            return false;
                        }
                        break;
                    case HardwareType.Solrovia1064IO:
                        // On this model ids 1 to 4 act as one range: an input using id 1 to 4
                        // fails when any returned row already uses one of them; e.g. PhysicalId 3
                        // with a row at 2 fails, PhysicalId 6 passes.
                        DataRow[] rows = devices.Select("PhysicalId >= 1 and PhysicalId <= 4");
                        if (this.PhysicalId <= 4 && rows.Length >= 1)
                        {
                            resourceString = "Input_Error_Solrovia1064IO";
                            return false;
                        }
                        break;
                }
            }
            // Models not named in the switch, and cases that broke out of it, pass.
            return true;
        }

        /// <summary>
        /// Updates the input of the same device that shares this input's physical identifier.
        /// </summary>
        public void UpdateOtherInputs()
        {
            // update PhysicalId of all devices with the same ParentId
            if (ParentId > 0 && Controller != null)
            {
                // Looks up inputs of this site under the same ParentId through the same serialized
                // query, then keeps the rows sharing this PhysicalId; nothing happens without a
                // parent or a controller.
                object[] objectData = new object[] { OpenAlveVikType.Input, SiteId, ParentId };
                byte[] tmpData = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectData));
                DataTable inputs = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(tmpData).Copy();
                DataRow[] rows = inputs.Select("PhysicalId = " + PhysicalId.ToString());
                if (rows.Length != 0)
                {
                    // Only the first matching row is considered, and nothing changes when that row
                    // is this input itself.
                    if (Id != (long)rows[0]["Id"])
                    {
                        if (Id <= 0)
                        {
                            // An unsaved input (Id 0 or less) takes the id: the existing input
                            // holding it is deleted from the controller.
                            Controller.DeleteAlveVik((long)rows[0]["Id"]);
                        }
                        else
                        {
                            // For a saved input both objects are reloaded from the controller by
                            // id, so the values copied come from the controller's copy of this
                            // input rather than from this instance.
                            Input sourceInput = (Input)Controller.GetAlveVik(Id);
                            Input destInput = (Input)Controller.GetAlveVik((long)rows[0]["Id"]);

                            // Assigning ParentId runs the other input's IdentifyRtuType before its
                            // PhysicalId is set and the update is sent.
                            destInput.ParentId = sourceInput.ParentId;
                            destInput.PhysicalId = sourceInput.PhysicalId;

                            Controller.UpdateAlveVik(destInput);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Synchronizes the common properties from other inputs on the device.
        /// </summary>
        public void SyncCommonInputProperties()
        {
            // update common properties of all devices with the same ParentId
            if (this.Controller != null)
            {
                // The controller returns an Input carrying the device-level values for this
                // input's device; nothing happens when there is no controller.
                Input tmpInput = (Input)Controller.SyncCommonProperties(this);

                // Fields are written directly, bypassing the setters, so no common-settings notice
                // appears and no range checks run on the copied values.
                inputTestCycle = tmpInput.InputTestCycle;
                reportOpenShortCircuit = tmpInput.ReportOpenShortCircuit;
                selfTestOnDayModeEntry = tmpInput.SelfTestOnDayModeEntry;
                selfTestOnNightModeEntry = tmpInput.SelfTestOnNightModeEntry;
                selfTestOnTestModeEntry = tmpInput.SelfTestOnTestModeEntry;
                cameraTestOnDayModeEntry = tmpInput.CameraTestOnDayModeEntry;
                selfTestOutputOnTime = tmpInput.SelfTestOutputOnTime;
                selfTestOutputOffTime = tmpInput.SelfTestOutputOffTime;
                dayDelayAlarmCount = tmpInput.DayDelayAlarmCount;
                dayDelayAlarmTime = tmpInput.DayDelayAlarmTime;
                enable7VoltReference = tmpInput.Enable7VoltReference;
                disableVoltageSwitchingForInputs = tmpInput.DisableVoltageSwitchingForInputs;
                maxNoOfIsolatedInputs = tmpInput.MaxNoOfIsolatedInputs;
                suspectActivationCounter = tmpInput.SuspectActivationCounter;
                latchTamperAlarms = tmpInput.LatchTamperAlarms;
                reportLatchTamperAlarms = tmpInput.ReportLatchTamperAlarms;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="Input"/> is equal to
        /// the current <see cref="Input"/>.
        /// </summary>
        /// <param name="other">The other object to compare.</param>
        /// <returns><b>true</b> if the specified object is input object and
        /// has all the same data itens, <b>false</b> otherwise.</returns>
        public override bool Equals(AlveVik other)
        {
            // Stays false for null or for any object that is not an Input.
            bool result = false;

            if (other != null)
            {
                Input otherInput = other as Input;
                if (otherInput != null)
                {
                    // Requires the base comparison and each listed property to match; TimeSpans
                    // are compared by Ticks, and Vocab by string equality, so null and an empty
                    // string differ.
                    result = base.Equals(other)
                        && otherInput.HardwareType == this.HardwareType
                        && otherInput.ControllerId == this.ControllerId
                        && otherInput.IsolationMode == this.IsolationMode
                        && otherInput.InputCategory == this.InputCategory
                        && otherInput.SubcategoryFire == this.SubcategoryFire
                        && otherInput.ReportTroubleAsNormal == this.ReportTroubleAsNormal
                        && otherInput.SelfTestType == this.SelfTestType
                        && otherInput.SelfTestOnDay == this.SelfTestOnDay
                        && otherInput.SelfTestUsingOutput == this.SelfTestUsingOutput
                        && otherInput.Latched == this.Latched
                        && otherInput.EntryDelay == this.EntryDelay
                        && otherInput.EnableAlarmReporting == this.EnableAlarmReporting
                        && otherInput.DebounceTime == this.DebounceTime
                        && otherInput.EnableAbortWindow == this.EnableAbortWindow
                        && otherInput.ReportDayLocal == this.ReportDayLocal
                        && otherInput.ReportNightLocal == this.ReportNightLocal
                        && otherInput.DelayBackupReporting == this.DelayBackupReporting
                        && otherInput.ReportChangeWhileInactive == this.ReportChangeWhileInactive
                        && otherInput.ReportAsSupervisory == this.ReportAsSupervisory
                        && otherInput.ReportDuringTestMode == this.ReportDuringTestMode
                        && otherInput.InversePolarity == this.InversePolarity
                        && otherInput.ContactIdCode == this.ContactIdCode
                        && otherInput.SiaCode == this.SiaCode
                        && otherInput.EnableGroups == this.EnableGroups
                        && otherInput.GroupNumber == this.GroupNumber
                        && otherInput.SubgroupNumber == this.SubgroupNumber
                        && otherInput.InputTestCycle == this.InputTestCycle
                        && otherInput.ReportOpenShortCircuit == this.ReportOpenShortCircuit
                        && otherInput.SelfTestOnDayModeEntry == this.SelfTestOnDayModeEntry
                        && otherInput.SelfTestOnNightModeEntry == this.SelfTestOnNightModeEntry
                        && otherInput.SelfTestOnTestModeEntry == this.SelfTestOnTestModeEntry
                        && otherInput.CameraTestOnDayModeEntry == this.CameraTestOnDayModeEntry
                        && otherInput.SelfTestOutputOnTime.Ticks == this.SelfTestOutputOnTime.Ticks
                        && otherInput.SelfTestOutputOffTime.Ticks == this.SelfTestOutputOffTime.Ticks
                        && otherInput.DayDelayAlarmCount == this.DayDelayAlarmCount
                        && otherInput.DayDelayAlarmTime.Ticks == this.DayDelayAlarmTime.Ticks
                        && otherInput.Enable7VoltReference == this.Enable7VoltReference
                        && otherInput.DisableVoltageSwitchingForInputs == this.DisableVoltageSwitchingForInputs
                        && otherInput.MaxNoOfIsolatedInputs == this.MaxNoOfIsolatedInputs
                        && otherInput.SuspectActivationCounter == this.SuspectActivationCounter
                        && otherInput.LatchTamperAlarms == this.LatchTamperAlarms
                        && otherInput.ReportLatchTamperAlarms == this.ReportLatchTamperAlarms
                        && otherInput.Vocab == this.Vocab;
                }
            }

            return result;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Displays the warning if a device level property is changed.
        /// </summary>
        private void displayCommonProperty()
        {
            // Shows an informational notice, passed as resource keys, that a device-level setting
            // changed; it does nothing without a DisplayProvider.
            if (DisplayProvider != null) DisplayProvider.DisplayInfo("Input_Warning_CommonSettings", "Input_Warning_Caption");
        }

        /// <summary>
        /// return all common properties which should be stored to database
        /// </summary>
        /// <param name="propertiesToFill">datatable where PropertyName and PropertyValue columns exist</param>
        public void GetCommonPropertiesToSave(DataTable propertiesToFill)
        {
            // A missing table is thrown as in GetPropertiesToSave.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Writes the 16 device-level values; unlike GetPropertiesToSave there is no class-name
            // row, no base call and no custom rows.
            AddPropertyValue(propertiesToFill, string.Empty, "InputTestCycle", InputTestCycle);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportOpenShortCircuit", ReportOpenShortCircuit);
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestOnDayModeEntry", SelfTestOnDayModeEntry);
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestOnNightModeEntry", SelfTestOnNightModeEntry);
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestOnTestModeEntry", SelfTestOnTestModeEntry);
            AddPropertyValue(propertiesToFill, string.Empty, "CameraTestOnDayModeEntry", CameraTestOnDayModeEntry);
            // TimeSpans are written as ticks, 10,000,000 per second, so a 30-second on time is
            // stored as 300000000.
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestOutputOnTime", SelfTestOutputOnTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "SelfTestOutputOffTime", SelfTestOutputOffTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "DayDelayAlarmCount", DayDelayAlarmCount);
            AddPropertyValue(propertiesToFill, string.Empty, "DayDelayAlarmTime", DayDelayAlarmTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "Enable7VoltReference", Enable7VoltReference);
            AddPropertyValue(propertiesToFill, string.Empty, "DisableVoltageSwitchingForInputs", DisableVoltageSwitchingForInputs);
            AddPropertyValue(propertiesToFill, string.Empty, "MaxNoOfIsolatedInputs", MaxNoOfIsolatedInputs);
            AddPropertyValue(propertiesToFill, string.Empty, "SuspectActivationCounter", SuspectActivationCounter);
            AddPropertyValue(propertiesToFill, string.Empty, "LatchTamperAlarms", LatchTamperAlarms);
            AddPropertyValue(propertiesToFill, string.Empty, "ReportLatchTamperAlarms", ReportLatchTamperAlarms);
        }

        #endregion Private Methods
        #region Internal Classes
        /// <summary>
        /// Grid converter for SelfTestType that marks it read-only on Tamper inputs, in line with
        /// the InputCategory setter forcing the type to None for them.
        /// </summary>
        private class InputTestTypeEnumConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="T:System.ComponentModel.EnumConverter"/> class.
            /// </summary>
            /// <param name="type">A <see cref="T:System.Type"/> that represents the type of enumeration to associate with this enumeration converter.</param>
            /// <exception cref="T:System.ArgumentNullException">The <paramref name="type"/> parameter is null.</exception>
            /// <exception cref="T:System.ArgumentException">The <paramref name="type"/> parameter is not an <see cref="T:System.Enum"/>.</exception>
            public InputTestTypeEnumConverter(Type type)
                : base(type)
            { }

            /// <summary>
            /// <para>Gets a value indicating whether the specified test type should 
            /// be modifiable in UI based on the input category</para>
            /// </summary>
            /// <returns><code>true</code> if the property should be enabled
            /// <code>false</code> if the property should be read-only</returns>
            /// <seealso cref="ResourcedEnumConverter.IsEnabled"/>
            /// <seealso cref="ResourcedEnumConverter.GetStandardValues"/>
            /// <param name="context"><see cref="ITypeDescriptorContext"/></param>
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                // An instance that is not an Input, such as a selection of several objects, shows
                // the field disabled.
                Input input = context.Instance as Input;
                if (input == null) return false;

                if (input.InputCategory == MainCategory.Tamper)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Grid converter for SubcategoryFire: editable only on a Tamper input whose SelfTestType
        /// is None. Since choosing Tamper forces the type to None and the type is read-only on
        /// Tamper inputs, a Tamper input chosen through the grid shows the field editable.
        /// </summary>
        private class FireSubcategoryEnumConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="T:System.ComponentModel.EnumConverter"/> class.
            /// </summary>
            /// <param name="type">A <see cref="T:System.Type"/> that represents the type of enumeration to associate with this enumeration converter.</param>
            /// <exception cref="T:System.ArgumentNullException">The <paramref name="type"/> parameter is null.</exception>
            /// <exception cref="T:System.ArgumentException">The <paramref name="type"/> parameter is not an <see cref="T:System.Enum"/>.</exception>
            public FireSubcategoryEnumConverter(Type type)
                : base(type)
            { }

            /// <summary>
            /// <para>Gets a value indicating whether the specified test type should 
            /// be modifiable in UI based on the input category</para>
            /// </summary>
            /// <returns><code>true</code> if the property should be enabled
            /// <code>false</code> if the property should be read-only</returns>
            /// <seealso cref="ResourcedEnumConverter.IsEnabled"/>
            /// <seealso cref="ResourcedEnumConverter.GetStandardValues"/>
            /// <param name="context"><see cref="ITypeDescriptorContext"/></param>
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                Input input = context.Instance as Input;
                // An instance that is not an Input shows the field disabled without changing
                // anything.
                if (input == null) return false;

                if (input.InputCategory == MainCategory.Tamper && input.SelfTestType == TestType.None)
                {
                    return true;
                }
                // When the field is disabled the converter also resets the value to None, so
                // asking the grid whether it is enabled clears a sub-category left on an input
                // that no longer qualifies.
                input.SubcategoryFire = FireSubcategory.None;
                return false;
            }
        }
        #endregion Internal Classes
    }
}
