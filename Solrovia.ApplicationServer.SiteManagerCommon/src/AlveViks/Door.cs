/*
 * Holds the editable configuration of one door as an AlveVik of type Door, with each setting kept
 * in a private field behind a property. Attributes on each property give a property grid its
 * localized names, categories, order, converters and editors, plus RtuConfigurationBlock metadata
 * tied to a 44-byte block length. Some setters keep related settings consistent: turning a feature
 * off clears the ids tied to it, door warning and extended time switch each other, and reading
 * LockMode follows the magnetic-lock flag. Time setters range-check and report through
 * ErrorMessage and DisplayProvider instead of throwing. ValidateData then checks the whole object,
 * and GetPropertiesToSave and Equals walk the same property list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;

using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// DefaultProperty makes LogicalId the property a property grid selects first for a Door; the
    /// class-level TypeConverter applies to the object as a whole, not to single properties.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class Door : AlveVik
    {
        #region FIELDS AND CONSTANTS

        /// <summary>
        /// Serves as milliseconds in three places: the initial value of the three debounce
        /// TimeSpans, the IncreaseInterval of their RtuConfigurationBlock attributes, and the
        /// divisor ValidateData uses to turn a debounce time into a count of 100 ms steps.
        /// </summary>
        private const int defaultDebounceTime = 100;
        /// <summary>
        /// Seconds. Used for the initial IOExtendedTime and again by the IOEnableExtendedTime
        /// setter when extended time is re-enabled while the time is zero.
        /// </summary>
        private const int defaultExtendedTime = 30;
        /// <summary>
        /// Seconds for the initial StrikeOutputEmbarrassTime; 30 lies inside the setter's 0 to 7620
        /// range and is at most 127, so the whole-minute rule in ValidateData does not apply to it.
        /// </summary>
        private const int defaultEmbarrassmentTime = 30;
        /// <summary>
        /// Seconds for the initial StrikeOutputShuntTime; 60 is at most 127, so ValidateData
        /// accepts it even though it equals one whole minute.
        /// </summary>
        private const int defaultShuntTime = 60;

        /// <summary>
        /// Seconds for the initial StrikeOutputStrikeTime.
        /// </summary>
        private const int defaultStrikeTime = 5;            

        // MAXIMUM DEBOUNCE TIME
        
        private const int maxDoorInputDebounceTime = 15;
        /// <summary>
        /// Same limit as the door input, counted in defaultDebounceTime steps: 15 steps of 100 ms
        /// allow at most 1500 ms of egress debounce.
        /// </summary>
        private const int maxEgressInputDebounceTime = 15;
        /// <summary>
        /// Strike input limit, also 15 steps of 100 ms, so 1500 ms at most.
        /// </summary>
        private const int maxStrikeInputDebounceTime = 15;

        /// <summary>
        /// Passed as BinaryBlockLength to every RC0 attribute that sets a length; internal, so
        /// other code in the assembly can refer to the same value.
        /// </summary>
        internal const int doorBinaryBlockLength = 44;

        /// <summary>
        /// Boolean settings start false, which matches the DefaultValue(false) declared on their
        /// properties.
        /// </summary>
        private bool alarmEnableAjarAlarms;
        private bool alarmEnableTroubleAlarms;
        /// <summary>
        /// Some string fields start empty and others (egressInputCountOption, unlockDoorModes)
        /// start null; Equals compares strings with ==, so a fresh Door and one loaded with empty
        /// strings for those two are not equal.
        /// </summary>
        private string alarmInhibitAlarmModes = string.Empty;
        private long alarmInhibitTimeSchedule = 0;
        private bool alarmLatchDoorAlarms;
        private bool alarmReportAjarAsDayLocal;
        private bool alarmReportAjarAsNightLocal;
        private bool alarmReportDoorAlarmsAsSupervisory;
        private bool alarmReportExceptionsOnly;
        private bool alarmReportForcedAsDayLocal;
        private bool alarmReportForcedAsNightLocal;
        private bool doorInputInvertOperation;
        /// <summary>
        /// TimeSpan(days, hours, minutes, seconds, milliseconds), so each debounce time starts at
        /// 100 ms.
        /// </summary>
        private TimeSpan doorInputDebounceTime = new TimeSpan(0, 0, 0, 0, defaultDebounceTime);
        private bool egressInputActivateShuntTimerOnly;
        private bool egressInputEnableAutoEgressOnDoorActive;
        private bool egressInputInvertOperation;
        private bool egressInputKeepStrikePickedOnEgress;
        private bool egressInputProcessInInterface;
        private bool egressInputReportEgressMessages;
        private TimeSpan egressInputDebounceTime = new TimeSpan(0, 0, 0, 0, defaultDebounceTime);
        private bool egressInputDisableLedBuzzer;
        /// <summary>
        /// Starts null; GetPropertiesToSave passes that null on unchanged if it was never set.
        /// </summary>
        private string egressInputCountOption;
	    /// <summary>
	    /// When false, the EmergencyInputEnable setter resets emergencyInputId to 0, so a stale
	    /// input id is not kept for a disabled emergency input.
	    /// </summary>
	    private bool emergencyInputEnable;
	    private long emergencyInputId;
	    private bool emergencyResetInOutStatus;
        /// <summary>
        /// Output, interface and input ids use 0 for "none": the setters clear them to 0, and
        /// ValidateData treats a value of 0 or less as not set.
        /// </summary>
        private long ioDoorWarningOutputId;
	    private long ioRemoteInterfaceAddress;
	    private long ioDoorStrikeOutputId;
	    private bool ioEnableDoorWarning;
        /// <summary>
        /// Starts true while ioEnableDoorWarning starts false; this is the same opposite pairing
        /// the two enable setters keep.
        /// </summary>
        private bool ioEnableExtendedTime = true;
        /// <summary>
        /// Zero door warning time; the IOEnableDoorWarning setter also resets to this value when
        /// door warning is switched off.
        /// </summary>
        private TimeSpan ioDoorWarningTime = new TimeSpan(0, 0, 0);
        /// <summary>
        /// 30 seconds, within the 0 to 127 second range the IOExtendedTime setter enforces.
        /// </summary>
        private TimeSpan ioExtendedTime = new TimeSpan(0, 0, defaultExtendedTime);
	    private long inputAsDoorContact;
	    private long inputAsEgressInput;
	    private bool interlockEnableOperation;
        /// <summary>
        /// Kept empty while interlock is disabled: the InterlockEnableOperation setter clears it
        /// and the InterlockReaders setter ignores writes.
        /// </summary>
        private string interlockReaders = string.Empty;
	    private long lockDoorTimeSchedule;
        private string lockDoorModes = string.Empty;
        private SpareOutputActivationType spareOutputActivation;
	    private bool shuntOutput;
	    private bool strikeInputEnable;
	    private bool strikeInputInvertOperation;
	    private TimeSpan strikeInputDebounceTime = new TimeSpan(0, 0, 0, 0, defaultDebounceTime);
        private bool strikeOutputDisableOnGuardtour;
	    private bool strikeOutputInvertOperation;
        private bool strikeOutputNoActivationOnModeExit;
        private bool strikeOutputDualActivation;
        private bool strikeOutputMagneticLockType;
        /// <summary>
        /// Starts as default(DoorLockMode); the LockMode getter replaces it with MagneticLock
        /// whenever strikeOutputMagneticLockType is true.
        /// </summary>
        private DoorLockMode lockMode;
        private TimeSpan strikeOutputEmbarrassTime = new TimeSpan(0, 0, defaultEmbarrassmentTime);
	    private TimeSpan strikeOutputShuntTime = new TimeSpan(0, 0, defaultShuntTime);
	    private TimeSpan strikeOutputStrikeTime = new TimeSpan(0, 0, defaultStrikeTime);
	    /// <summary>
	    /// Starts null, unlike lockDoorModes, which starts empty.
	    /// </summary>
	    private string unlockDoorModes;
        private long unlockDoorTimeSchedule;

        // NON-CONFIGURATION FIELDS
        private LegacyReader legacyReader;
        /// <summary>
        /// Neither this field nor legacyReader is saved or compared by Equals; ValidateData reads
        /// DoorController.InterfaceType when door warning is enabled, so a controller must be
        /// assigned before validating such a door.
        /// </summary>
        private DoorController doorController;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Tells the base class this object is a Door; every other setting comes from the field
        /// initializers above.
        /// </summary>
        public Door()
            : base(OpenAlveVikType.Door)
        {

        }

        #endregion 

        #region ALVEVIK PROPERTIES

        /// <summary>
        /// Backed by the base class field _logicalId; ValidateData rejects 0, so a new Door fails
        /// validation until a logical id is assigned.
        /// </summary>
        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("Door_Description_LogicalId")]
        [TypeConverter(typeof(LogicalIdTypeConverter))]
        public override int LogicalId 
        {
            get { return _logicalId; }
            set { _logicalId = value; }
        }

        /// <summary>
        /// Backed by the base class field _objectName; ValidateData does not check it.
        /// </summary>
        [LocDisplayName("AlveVik_Display_ObjectName")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("Door_Description_ObjectName")]
        public override string ObjectName
        {
            get { return _objectName; }
            set { _objectName = value; }
        }

        #endregion 
    
        #region ALARM OPERATION

        /// <summary>
        /// Like most properties here, a plain get and set over its field; the attributes only
        /// control display and describe where the value sits in the RC0 block, and nothing in this
        /// class reads them.
        /// </summary>
        [LocDisplayName("Door_Display_AlarmEnableAjarAlarms")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmEnableAjarAlarms")]
        [RtuConfigurationBlock("RC0", 22, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmEnableAjarAlarms
        {
            get { return alarmEnableAjarAlarms; }
            set { alarmEnableAjarAlarms = value; }
        }

        [LocDisplayName("Door_Display_AlarmEnableTroubleAlarms")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmEnableTroubleAlarms")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmEnableTroubleAlarms
        {

            get { return alarmEnableTroubleAlarms; }
            set { alarmEnableTroubleAlarms = value; }
        }


        /// <summary>
        /// Edited in the grid through ConfigurationAreaModesEditor and shown through
        /// ConfigurationAreaModeStringConverter; the setter stores any string, including null,
        /// without checks.
        /// </summary>
        [LocDisplayName("Door_Display_AlarmInhibitAlarmModes")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(3)]
        [Editor(typeof(ConfigurationAreaModesEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ConfigurationAreaModeStringConverter))]
        [LocDescription("Door_Description_AlarmInhibitAlarmModes")]
        [RtuConfigurationBlock("RC0", 20, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public string AlarmInhibitAlarmModes
        {
            get { return alarmInhibitAlarmModes; }
            set 
            { 
                alarmInhibitAlarmModes = value;

            }
        }

        /// <summary>
        /// A time schedule id where 0 stands for none, matching DefaultValue(0) and the converter;
        /// it is the only alarm setting with a second RtuConfigurationBlock attribute, naming block
        /// RC12.
        /// </summary>
        [LocDisplayName("Door_Display_AlarmInhibitTimeSchedule")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(4)]
        [DefaultValue(0)]
        [TypeConverter(typeof(TimeScheduleWithNoneConverter))]
        [LocDescription("Door_Description_AlarmInhibitTimeSchedule")]
        [RtuConfigurationBlock("RC0", 22, 1, BinaryBlockLength = doorBinaryBlockLength)]
        [RtuConfigurationBlock("RC12")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule)]
        public long AlarmInhibitTimeSchedule
        {
            get { return alarmInhibitTimeSchedule; }
            set { alarmInhibitTimeSchedule = value; }
        }
        
        [LocDisplayName("Door_Display_AlarmLatchDoorAlarms")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmLatchDoorAlarms")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmLatchDoorAlarms
        {

            get { return alarmLatchDoorAlarms; }
            set { alarmLatchDoorAlarms = value; }
        }

        [LocDisplayName("Door_Display_AlarmReportAjarAsDayLocal")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmReportAjarAsDayLocal")]
        [RtuConfigurationBlock("RC0", 47, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmReportAjarAsDayLocal
        {
            get { return alarmReportAjarAsDayLocal; }
            set { alarmReportAjarAsDayLocal = value; }
        }

        [LocDisplayName("Door_Display_AlarmReportAjarAsNightLocal")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmReportAjarAsNightLocal")]
        [RtuConfigurationBlock("RC0", 47, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmReportAjarAsNightLocal
        {
            get { return alarmReportAjarAsNightLocal; }
            set { alarmReportAjarAsNightLocal = value; }
        }

        [LocDisplayName("Door_Display_AlarmReportDoorAlarmsAsSupervisory")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(8)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmReportDoorAlarmsAsSupervisory")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmReportDoorAlarmsAsSupervisory
        {
            get { return alarmReportDoorAlarmsAsSupervisory; }
            set { alarmReportDoorAlarmsAsSupervisory = value; }
        }

        [LocDisplayName("Door_Display_AlarmReportExceptionsOnly")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(9)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmReportExceptionsOnly")]
        [RtuConfigurationBlock("RC0", 8, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmReportExceptionsOnly
        {
            get { return alarmReportExceptionsOnly; }
            set { alarmReportExceptionsOnly = value; }
        }

        [LocDisplayName("Door_Display_AlarmReportForcedAsDayLocal")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(10)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmReportForcedAsDayLocal")]
        [RtuConfigurationBlock("RC0", 47, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmReportForcedAsDayLocal
        {
            get { return alarmReportForcedAsDayLocal; }
            set { alarmReportForcedAsDayLocal = value; }
        }

        [LocDisplayName("Door_Display_AlarmReportForcedAsNightLocal")]
        [LocCategory("Door_Category_AlarmOperation", 2)]
        [PropertyOrder(11)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_AlarmReportForcedAsNightLocal")]
        [RtuConfigurationBlock("RC0", 47, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool AlarmReportForcedAsNightLocal
        {
            get { return alarmReportForcedAsNightLocal; }
            set { alarmReportForcedAsNightLocal = value; }
        }

        #endregion

        #region DOOR INPUT

        /// <summary>
        /// ReadOnly(false) and the converter affect only how the grid presents the value; the
        /// setter itself accepts either value.
        /// </summary>
        [LocDisplayName("Door_Display_DoorInputInvertOperation")]
        [LocCategory("Door_Category_DoorInput", 3)]
        [PropertyOrder(1)]
        [ReadOnly(false)]
        [TypeConverter(typeof(BooleanInterfaceTypeDependent))]
        [DefaultValue(false)]
        [LocDescription("Door_Description_DoorInputInvertOperation")]
        [RtuConfigurationBlock("RC0", 18, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool DoorInputInvertOperation
        {
            get { return doorInputInvertOperation; }
            set { doorInputInvertOperation = value; }
        }

        /// <summary>
        /// The setter does not range-check; ValidateData limits the value to 0 through 1500 ms, for
        /// example 1200 ms passes and 1600 ms fails.
        /// </summary>
        [LocDisplayName("Door_Display_DoorInputDebounceTime")]
        [LocCategory("Door_Category_DoorInput", 3)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeSpanInterfaceTypeDependent))]
        [LocDescription("Door_Description_DoorInputDebounceTime")]
        [RtuConfigurationBlock("RC0", 17, 1, BinaryBlockLength = doorBinaryBlockLength, IncreaseInterval = defaultDebounceTime)]
        public TimeSpan DoorInputDebounceTime
        {
            get { return doorInputDebounceTime; }
            set { doorInputDebounceTime = value; }
        }

        #endregion

        #region EGRESS INPUT

        /// <summary>
        /// The egress input settings below are independent flags with no setter side effects; they
        /// are saved and compared one by one.
        /// </summary>
        [LocDisplayName("Door_Display_EgressInputActivateShuntTimerOnly")]
        [LocCategory("Door_Category_EgressInput", 4)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputActivateShuntTimerOnly")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputActivateShuntTimerOnly
        {
            get { return egressInputActivateShuntTimerOnly; }
            set { egressInputActivateShuntTimerOnly = value; }
        }
 
        [LocDisplayName("Door_Display_EgressInputEnableAutoEgressOnDoorActive")]
        [LocCategory("Door_Category_EgressInput", 4)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputEnableAutoEgressOnDoorActive")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputEnableAutoEgressOnDoorActive
        {
            get { return egressInputEnableAutoEgressOnDoorActive; }
            set { egressInputEnableAutoEgressOnDoorActive = value; }
        }

        [LocDisplayName("Door_Display_EgressInputInvertOperation")]
        [LocCategory("Door_Category_EgressInput", 4)]
        [PropertyOrder(3)]
        [ReadOnly(false)]
        [TypeConverter(typeof(BooleanInterfaceTypeDependent))]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputInvertOperation")]
        [RtuConfigurationBlock("RC0", 18, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputInvertOperation
        {
            get { return egressInputInvertOperation; }
            set { egressInputInvertOperation = value; }
        }

        [LocDisplayName("Door_Display_EgressInputKeepStrikePickedOnEgress")]
        [LocCategory("Door_Category_EgressInput", 4)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputKeepStrikePickedOnEgress")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputKeepStrikePickedOnEgress
        {
            get { return egressInputKeepStrikePickedOnEgress; }
            set { egressInputKeepStrikePickedOnEgress = value; }
        }

        [LocDisplayName("Door_Display_EgressInputProcessInInterface")]
        [LocCategory("Door_Category_EgressInput", 4)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputProcessInInterface")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputProcessInInterface
        {
            get { return egressInputProcessInInterface; }
            set { egressInputProcessInInterface = value; }
        }

        [LocDisplayName("Door_Display_EgressInputReportEgressMessages")]
        [LocCategory("Door_Category_EgressInput", 5)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputReportEgressMessages")]
        [RtuConfigurationBlock("RC0", 25, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputReportEgressMessages
        {
            get { return egressInputReportEgressMessages; }
            set { egressInputReportEgressMessages = value; }
        }

        /// <summary>
        /// Same rule as the door input: unchecked on set, and ValidateData allows 0 through 1500
        /// ms.
        /// </summary>
        [LocDisplayName("Door_Display_EgressInputDebounceTime")]
        [LocCategory("Door_Category_EgressInput", 5)]
        [PropertyOrder(7)]

        [TypeConverter(typeof(TimeSpanInterfaceTypeDependent))]
        [LocDescription("Door_Description_EgressInputDebounceTime")]
        [RtuConfigurationBlock("RC0", 17, 1, BinaryBlockLength = doorBinaryBlockLength, IncreaseInterval = defaultDebounceTime)]
        public TimeSpan EgressInputDebounceTime
        {
            get { return egressInputDebounceTime; }
            set { egressInputDebounceTime = value; }
        }

        [LocDisplayName("Door_Display_EgressInputDisableLedBuzzer")]
        [LocCategory("Door_Category_EgressInput", 5)]
        [PropertyOrder(8)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EgressInputDisableLedBuzzer")]
        [RtuConfigurationBlock("RC0", 23, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool EgressInputDisableLedBuzzer
        {
            get { return egressInputDisableLedBuzzer; }
            set { egressInputDisableLedBuzzer = value; }
        }

        /// <summary>
        /// A string edited through PeopleCountModeEditor; it starts null and the setter stores any
        /// value without checking it.
        /// </summary>
        [LocDisplayName("Door_Display_EgressInputCountOption")]
        [LocCategory("Door_Category_EgressInput", 5)]
        [PropertyOrder(9)]
        [Editor(typeof(PeopleCountModeEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PeopleCountModeStringConverter))]
        [LocDescription("Door_Description_EgressInputCountOption")]
        [RtuConfigurationBlock("RC0", 18, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public string EgressInputCountOption
        {
            get { return egressInputCountOption; }
            set { egressInputCountOption = value; }
        }

        #endregion

        #region EMERGENCY

        /// <summary>
        /// RefreshProperties.All makes a property grid query all properties again after a change,
        /// so the id cleared by this setter is shown at once.
        /// </summary>
        [LocDisplayName("Door_Display_EmergencyInputEnable")]
        [LocCategory("Door_Category_Emergency", 6)]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EmergencyInputEnable")]
        public bool EmergencyInputEnable 
        {
            get { return emergencyInputEnable; }
            set
            {
                emergencyInputEnable = value;
                // Turning the input off goes through the EmergencyInputId setter to store 0;
                // turning it on does not choose an id, so the id stays 0 until it is set.
                if (!emergencyInputEnable)
                    EmergencyInputId = 0;
            }
        }

        /// <summary>
        /// Carries no RtuConfigurationBlock attribute, unlike most settings, yet it is still saved
        /// and compared; the setter accepts an id even while the emergency input is disabled.
        /// </summary>
        [LocDisplayName("Door_Display_EmergencyInputId")]
        [LocCategory("Door_Category_Emergency", 6)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EmergencyInputIdConverter))]
        [DefaultValue(0)]
        [LocDescription("Door_Description_EmergencyInputId")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Input)]
        public long EmergencyInputId 
        {
            get { return emergencyInputId; }
            set { emergencyInputId = value; }
        }

        /// <summary>
        /// Not cleared when the emergency input is disabled, so its value survives toggling
        /// EmergencyInputEnable.
        /// </summary>
        [LocDisplayName("Door_Display_EmergencyResetInOutStatus")]
        [LocCategory("Door_Category_Emergency", 6)]
        [PropertyOrder(3)]
        [ReadOnly(false)]
        [TypeConverter(typeof(EmergencyInputEnableDependent))]
        [DefaultValue(false)]
        [LocDescription("Door_Description_EmergencyResetInOutStatus")]
        public bool EmergencyResetInOutStatus 
        {
            get { return emergencyResetInOutStatus; }
            set { emergencyResetInOutStatus = value; }
        }


        #endregion

        #region I/O PARAMETERS

        /// <summary>
        /// Required to be above 0 by ValidateData when door warning is enabled on any controller
        /// that is not EyelockAccess; cleared to 0 when door warning is switched off.
        /// </summary>
        [LocDisplayName("Door_Display_IOdoorWarningOutputId")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(IODoorWarningOutputIdConverter))]
        [DefaultValue(0)]
        [LocDescription("Door_Description_IOdoorWarningOutputId")]
        [RtuConfigurationBlock("RC0", 19, 11, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.OutputUnit)]
        public long IODoorWarningOutputId 
        {
            get { return ioDoorWarningOutputId; }
            set { ioDoorWarningOutputId = value; }
        }

        /// <summary>
        /// Cleared to 0 by the IOEnableDoorWarning setter when door warning is switched on, so a
        /// door uses either the warning settings or a remote interface address.
        /// </summary>
        [LocDisplayName("Door_Display_IOremoteInterfaceAddress")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(IORemoteInterfaceAddressDependent))]
        [DefaultValue(0)]
        [LocDescription("Door_Description_IOremoteInterfaceAddress")]
        [RtuConfigurationBlock("RC0", 19, 1, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.RemoteInterface)]
        public long IORemoteInterfaceAddress 
        {
            get { return ioRemoteInterfaceAddress; }
            set { ioRemoteInterfaceAddress = value; }
        }

        /// <summary>
        /// Required to be above 0 by ValidateData when door warning is enabled on an EyelockAccess
        /// controller; cleared to 0 when door warning is switched off.
        /// </summary>
        [LocDisplayName("Door_Display_IOdoorStrikeOutputId")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(IODoorStrikeOutputIdConverter))]
        [DefaultValue(0)]
        [LocDescription("Door_Description_IOdoorWarningOutputId")]
        [RtuConfigurationBlock("RC0", 19, 11, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.OutputUnit)]
        public long IODoorStrikeOutputId 
        {
            get { return ioDoorStrikeOutputId; }
            set { ioDoorStrikeOutputId = value; }
        }
        
        [LocDisplayName("Door_Display_IOenableDoorWarning")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(4)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_IOenableDoorWarning")]
        [RtuConfigurationBlock("RC0", 29, 1, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        public bool IOEnableDoorWarning 
        {
            get { return ioEnableDoorWarning; }

            // Door warning and extended time are kept opposite: this setter writes
            // ioEnableExtendedTime directly, and the IOEnableExtendedTime setter writes
            // ioEnableDoorWarning directly, so neither setter triggers the other's side effects.
            set
            {
                ioEnableDoorWarning = value;
                if (ioEnableDoorWarning)
                {
                    // Switching door warning on clears the remote interface address through its
                    // property.
                    IORemoteInterfaceAddress = 0;
                    // Writing the field rather than the property leaves IOExtendedTime as it was,
                    // for example 30 s, instead of zeroing it as the IOEnableExtendedTime setter
                    // would.
                    ioEnableExtendedTime = false;
                }
                else
                {
                    // Writing the field rather than the property means a zero IOExtendedTime is
                    // not restored to 30 s here.
                    ioEnableExtendedTime = true;
                    // Each warning-related value goes back to 0 through its property; a zero
                    // TimeSpan passes the 0 to 127 second check, so the reset cannot be rejected.
                    IODoorWarningOutputId = 0;
                    IODoorWarningTime = new TimeSpan(0, 0, 0);
                    IODoorStrikeOutputId = 0;
                }
            }
        }

        [LocDisplayName("Door_Display_IOenableExtendedTime")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        [LocDescription("Door_Description_IOenableExtendedTime")]
        [RtuConfigurationBlock("RC0", 29, 1, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        public bool IOEnableExtendedTime 
        {
            get { return ioEnableExtendedTime; }
            
            // Counterpart of IOEnableDoorWarning: clearing this flag turns door warning on, and
            // setting it turns door warning off.
            set
            {
                ioEnableExtendedTime = value;
                
                if (!ioEnableExtendedTime)
                {
                    // Zero passes the IOExtendedTime range check, so the time is reliably cleared.
                    IOExtendedTime = new TimeSpan(0, 0, 0);
                    // The field is written directly, so IORemoteInterfaceAddress is not cleared
                    // here as it would be by the IOEnableDoorWarning setter.
                    ioEnableDoorWarning = true;
                }
                else
                {
                    // Re-enabling with a zero time restores the 30 s default; a nonzero time such
                    // as 45 s is kept as it is.
                    if (IOExtendedTime.TotalSeconds == 0)
                        IOExtendedTime = new TimeSpan(0, 0, defaultExtendedTime);

                    // The field is written directly, so the warning output ids and warning time
                    // keep their values after extended time is turned back on.
                    ioEnableDoorWarning = false;
                }
            }
        }

        [LocDisplayName("Door_Display_IOdoorWarningTime")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(IOEnableDoorWarningDependent))]
        [DefaultValue(0)]
        [LocDescription("Door_Description_IOdoorWarningTime")]
        [RtuConfigurationBlock("RC0", 29, 1, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        public TimeSpan IODoorWarningTime 
        {
            get { return ioDoorWarningTime; }
            // Accepts 0 through 127 seconds inclusive; because TotalSeconds is fractional, 127.5 s
            // falls outside the range and is rejected.
            set 
            {
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 127)
                    ioDoorWarningTime = value;
                
                else
                {
                    // On rejection the field keeps its previous value and no exception is thrown;
                    // the caller learns of the failure only through ErrorMessage or the
                    // DisplayProvider popup.
                    ErrorMessage = ResourceManager.GetString("Door_Error_IOTimeSecSetting");
                    // Without a DisplayProvider the error is recorded in ErrorMessage but not
                    // shown.
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new Exceptions.SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Same 0 to 127 second rule and rejection handling as IODoorWarningTime; turning extended
        /// time off sets this to zero and turning it back on restores 30 s if it is zero.
        /// </summary>
        [LocDisplayName("Door_Display_IOextendedTime")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(IOEnableExtendedTimeDependent))]
        [DefaultValue(defaultExtendedTime)]
        [LocDescription("Door_Description_IOextendedTime")]
        [RtuConfigurationBlock("RC0", 29, 1, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        public TimeSpan IOExtendedTime 
        {
            get { return ioExtendedTime; }
            set 
            {
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 127)
                    ioExtendedTime = value;
                
                else
                {
                    ErrorMessage = ResourceManager.GetString("Door_Error_IOTimeSecSetting");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new Exceptions.SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// An input id with 0 for none; its RtuConfigurationBlock names block RC0 without an offset
        /// or length, and it has no LocDescription.
        /// </summary>
        [LocDisplayName("Door_Display_InputAsDoorContact")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(8)]
        [TypeConverter(typeof(InterfaceTypeInputIdConverter))]
        [DefaultValue(0)]
        [RtuConfigurationBlock("RC0")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Input)]
        public long InputAsDoorContact 
        {
            get { return inputAsDoorContact; }
            set { inputAsDoorContact = value; }
        }

        [LocDisplayName("Door_Display_InputAsEgressInput")]
        [LocCategory("Door_Category_IOparameters", 7)]
        [PropertyOrder(9)]
        [TypeConverter(typeof(InterfaceTypeInputIdConverter))]
        [DefaultValue(0)]
        [RtuConfigurationBlock("RC0")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Input)]
        public long InputAsEgressInput 
        {
            get { return inputAsEgressInput; }
            set { inputAsEgressInput = value; }
        }

        #endregion

        #region INTERLOCK

        /// <summary>
        /// RefreshProperties.All lets the grid redisplay InterlockReaders after this setter clears
        /// it.
        /// </summary>
        [LocDisplayName("Door_Display_InterlockEnableOperation")]
        [LocCategory("Door_Category_Interlock", 8)]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_InterlockEnableOperation")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        public bool InterlockEnableOperation 
        {
            get { return interlockEnableOperation; }
            set 
            { 
                interlockEnableOperation = value;
                // Turning interlock off drops the reader list; turning it back on does not restore
                // the previous list.
                if (!interlockEnableOperation)
                    interlockReaders = string.Empty;
            }
        }

        /// <summary>
        /// The setter depends on InterlockEnableOperation, so code that restores a Door must set
        /// InterlockEnableOperation true before InterlockReaders; GetPropertiesToSave writes them
        /// in that order.
        /// </summary>
        [LocDisplayName("Door_Display_InterlockReaders")]
        [LocCategory("Door_Category_Interlock", 8)]
        [PropertyOrder(2)]
        [Editor(typeof(InterlockReadersEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(InterlockReadersConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Door_Description_InterlockReaders")]
        [RtuConfigurationBlock("RC0", 35, 9, BinaryBlockLength = doorBinaryBlockLength, CheckRelevantBytesOnly = true)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Reader)]
        public string InterlockReaders 
        {
            get { return interlockReaders; }
            set 
            {
                // While interlock is disabled the new value is silently discarded, with no
                // ErrorMessage.
                if (InterlockEnableOperation)
                    interlockReaders = value;
            }
        }

        #endregion

        #region LOCK OPERATION

        /// <summary>
        /// Edited like AlarmInhibitAlarmModes through the configuration area modes editor; starts
        /// empty and is stored without checks.
        /// </summary>
        [LocDisplayName("Door_Display_LockDoorModes")]
        [LocCategory("Door_Category_LockOperation", 9)]
        [PropertyOrder(1)]
        [Editor(typeof(ConfigurationAreaModesEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ConfigurationAreaModeStringConverter))]
        [LocDescription("Door_Description_LockDoorModes")]
        [RtuConfigurationBlock("RC0", 30, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public string LockDoorModes 
        {
            get { return lockDoorModes; }
            set { lockDoorModes = value; }
        }

        /// <summary>
        /// Time schedule id with 0 for none; like the other schedule properties it also names block
        /// RC12.
        /// </summary>
        [LocDisplayName("Door_Display_LockDoorTimeSchedule")]
        [LocCategory("Door_Category_LockOperation", 9)]
        [PropertyOrder(2)]
        [DefaultValue(0)]
        [TypeConverter(typeof(TimeScheduleWithNoneConverter))]
        [LocDescription("Door_Description_LockDoorTimeSchedule")]
        [RtuConfigurationBlock("RC0", 23, 1, BinaryBlockLength = doorBinaryBlockLength)]
        [RtuConfigurationBlock("RC12")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule)]
        public long LockDoorTimeSchedule 
        {
            get { return lockDoorTimeSchedule; }
            set { lockDoorTimeSchedule = value; }
        }

        #endregion

        #region SPARE OUTPUT

        /// <summary>
        /// The attribute lists 0, 1 and 2 as valid enum values, but the setter stores any value;
        /// GetPropertiesToSave writes it as the enum member name, not its number.
        /// </summary>
        [LocDisplayName("Door_Display_SpareOutputActivation")]
        [LocCategory("Door_Category_SpareOutput", 10)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(SpareOutputActivationTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(SpareOutputActivationType.ActivateOnFirstSwipe)]
        [LocDescription("Door_Description_SpareOutputActivation")]
        [RtuConfigurationBlock("RC0", 23, 25, RangeOfValidEnums = "0,1,2", BinaryBlockLength = doorBinaryBlockLength)]
        public SpareOutputActivationType SpareOutputActivation 
        {
            get { return spareOutputActivation; }
            set { spareOutputActivation = value; }
        }

        /// <summary>
        /// A plain flag; its RtuConfigurationBlock gives a block and offsets but no
        /// BinaryBlockLength.
        /// </summary>
        [LocDisplayName("Door_Display_ShuntOutput")]
        [LocCategory("Door_Category_SpareOutput", 10)]
        [PropertyOrder(2)]
        [ReadOnly(false)]
        [TypeConverter(typeof(ShuntOutputDependentConverter))]
        [DefaultValue(false)]
        [RtuConfigurationBlock("RC0", 23, 25)]
        public bool ShuntOutput 
        {
            get { return shuntOutput; }
            set { shuntOutput = value; }
        }

        #endregion

        #region STRIKE INPUT

        /// <summary>
        /// The strike input settings are independent of each other; only the debounce time is
        /// checked, and that happens in ValidateData.
        /// </summary>
        [LocDisplayName("Door_Display_StrikeInputEnable")]
        [LocCategory("Door_Category_StrikeInput", 11)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeInputEnable")]
        [RtuConfigurationBlock("RC0", 8, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeInputEnable 
        {
            get { return strikeInputEnable; }
            set { strikeInputEnable = value; }
        }
        
        [LocDisplayName("Door_Display_StrikeInputInvertOperation")]
        [LocCategory("Door_Category_StrikeInput", 11)]
        [PropertyOrder(2)]
        [ReadOnly(false)]
        [TypeConverter(typeof(BooleanInterfaceTypeDependent))]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeInputInvertOperation")]
        [RtuConfigurationBlock("RC0", 18, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeInputInvertOperation 
        {
            get { return strikeInputInvertOperation; }
            set { strikeInputInvertOperation = value; }
        }

        /// <summary>
        /// Unchecked on set; ValidateData allows 0 through 1500 ms, the same as the other two
        /// debounce times.
        /// </summary>
        [LocDisplayName("Door_Display_StrikeInputDebounceTime")]
        [LocCategory("Door_Category_StrikeInput", 11)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInterfaceTypeDependent))]

        [LocDescription("Door_Description_StrikeInputDebounceTime")]
        [RtuConfigurationBlock("RC0", 18, 1, BinaryBlockLength = doorBinaryBlockLength, IncreaseInterval = defaultDebounceTime)]
        public TimeSpan StrikeInputDebounceTime 
        {
            get { return strikeInputDebounceTime; }
            set { strikeInputDebounceTime = value; }
        }

        #endregion

        #region STRIKE OUTPUT

        [LocDisplayName("Door_Display_StrikeOutputDisableOnGuardtour")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeOutputDisableOnGuardtour")]
        [RtuConfigurationBlock("RC0", 47, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeOutputDisableOnGuardTour 
        {
            get { return strikeOutputDisableOnGuardtour; }
            set { strikeOutputDisableOnGuardtour = value; }
        }

        [LocDisplayName("Door_Display_StrikeOutputInvertOperation")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(2)]
        [ReadOnly(false)]
        [TypeConverter(typeof(BooleanInterfaceTypeDependent))]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeOutputInvertOperation")]
        [RtuConfigurationBlock("RC0", 18, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeOutputInvertOperation 
        {
            get { return strikeOutputInvertOperation; }
            set { strikeOutputInvertOperation = value; }
        }

        [LocDisplayName("Door_Display_StrikeOutputNoActivationOnModeExit")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeOutputNoActivationOnModeExit")]
        [RtuConfigurationBlock("RC0", 26, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeOutputNoActivationOnModeExit 
        {
            get { return strikeOutputNoActivationOnModeExit; }
            set { strikeOutputNoActivationOnModeExit = value; }
        }

        [LocDisplayName("Door_Display_StrikeOutputDualActivation")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeOutputDualActivation")]
        [RtuConfigurationBlock("RC0", 8, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeOutputDualActivation 
        {
            get { return strikeOutputDualActivation; }
            set { strikeOutputDualActivation = value; }
        }

        /// <summary>
        /// Browsable(false) hides this flag from the property grid, so it changes only through code
        /// or through LockMode.
        /// </summary>
        [LocDisplayName("Door_Display_StrikeOutputMagneticLockType")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [LocDescription("Door_Description_StrikeOutputMagneticLockType")]
        [Browsable(false)]
        [RtuConfigurationBlock("RC0", 8, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public bool StrikeOutputMagneticLockType 
        {
            get { return strikeOutputMagneticLockType; }
            set { strikeOutputMagneticLockType = value; }
        }

        [LocDisplayName("Door_Display_LockMode")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(5)]
        [SolroviaResourceEnum("Door_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RC0")]
        public DoorLockMode LockMode {
            // Reading LockMode has a side effect: when the magnetic flag is set, the getter stores
            // MagneticLock through the setter before returning it.
            get {

                // Going through the setter with MagneticLock leaves the flag set, so there is no
                // loop; for example, with the flag true and lockMode holding another mode, a read
                // both changes and returns MagneticLock.
                if (StrikeOutputMagneticLockType)
                    LockMode = DoorLockMode.MagneticLock;

                return lockMode; 
            }

            set {

                lockMode = value;

                // Choosing any other mode clears the flag, so the next read returns that mode
                // instead of being forced back to MagneticLock; choosing MagneticLock does not set
                // the flag.
                if (lockMode != DoorLockMode.MagneticLock)
                    StrikeOutputMagneticLockType = false;
            }
        }

        /// <summary>
        /// Accepts 0 through 7620 seconds, which is 127 minutes; ValidateData further requires
        /// whole minutes once the value passes 127 seconds.
        /// </summary>
        [LocDisplayName("Door_Display_StrikeOutputEmbarrassTime")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(HourMinSecConverter))]
        [MainProperty(true)]
        [LocDescription("Door_Description_StrikeOutputEmbarrassTime")]
        [RtuConfigurationBlock("RC0", 15, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public TimeSpan StrikeOutputEmbarrassTime 
        {
            get { return strikeOutputEmbarrassTime; }
            set 
            {
                // Example: 7620 s (2 h 7 min) is accepted here, while 7621 s is rejected and
                // leaves the old value in place.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 7620)
                    strikeOutputEmbarrassTime = value;
                
                else
                {
                    // On rejection the old value stays and the message goes to ErrorMessage and,
                    // if present, DisplayProvider; this uses a different resource string from the
                    // IO time setters.
                    ErrorMessage = ResourceManager.GetString("Door_Error_IOTimeMinSetting");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new Exceptions.SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Same 0 to 7620 second range and rejection handling as StrikeOutputEmbarrassTime;
        /// defaults to 60 s.
        /// </summary>
        [LocDisplayName("Door_Display_StrikeOutputShuntTime")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(7)]
        [TypeConverter(typeof(HourMinSecConverter))]
        [MainProperty(true)]
        [LocDescription("Door_Description_StrikeOutputShuntTime")]
        [RtuConfigurationBlock("RC0", 14, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public TimeSpan StrikeOutputShuntTime 
        {
            get { return strikeOutputShuntTime; }
            set 
            {
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 7620)
                    strikeOutputShuntTime = value;
                
                else
                {
                    ErrorMessage = ResourceManager.GetString("Door_Error_IOTimeMinSetting");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new Exceptions.SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Same range and rejection handling as the other strike output times; defaults to 5 s.
        /// </summary>
        [LocDisplayName("Door_Display_StrikeOutputStrikeTime")]
        [LocCategory("Door_Category_StrikeOutput", 12)]
        [PropertyOrder(8)]
        [TypeConverter(typeof(HourMinSecConverter))]
        [MainProperty(true)]
        [LocDescription("Door_Description_StrikeOutputStrikeTime")]
        [RtuConfigurationBlock("RC0", 13, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public TimeSpan StrikeOutputStrikeTime 
        {
            get { return strikeOutputStrikeTime; }
            set 
            {
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 7620)
                    strikeOutputStrikeTime = value;
                
                else
                {
                    ErrorMessage = ResourceManager.GetString("Door_Error_IOTimeMinSetting");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new Exceptions.SolroviaException(ErrorMessage));
                }
            }
        }

        #endregion

        #region UNLOCK OPERATION

        /// <summary>
        /// Starts null, while LockDoorModes starts empty; the setter stores any string.
        /// </summary>
        [LocDisplayName("Door_Display_UnlockDoorModes")]
        [LocCategory("Door_Category_UnlockOperation", 13)]
        [PropertyOrder(1)]
        [Editor(typeof(ConfigurationAreaModesEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ConfigurationAreaModeStringConverter))]
        [LocDescription("Door_Description_UnlockDoorModes")]
        [RtuConfigurationBlock("RC0", 31, 1, BinaryBlockLength = doorBinaryBlockLength)]
        public string UnlockDoorModes 
        {
            get { return unlockDoorModes; }
            set { unlockDoorModes = value; }
        }

        /// <summary>
        /// Time schedule id with 0 for none, also declared for block RC12.
        /// </summary>
        [LocDisplayName("Door_Display_UnlockDoorTimeSchedule")]
        [LocCategory("Door_Category_UnlockOperation", 13)]
        [PropertyOrder(2)]
        [DefaultValue(0)]
        [TypeConverter(typeof(TimeScheduleWithNoneConverter))]
        [LocDescription("Door_Description_UnlockDoorTimeSchedule")]
        [RtuConfigurationBlock("RC0", 24, 1, BinaryBlockLength = doorBinaryBlockLength)]
        [RtuConfigurationBlock("RC12")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule)]
        public long UnlockDoorTimeSchedule 
        {
            get { return unlockDoorTimeSchedule; }
            set { unlockDoorTimeSchedule = value; }
        }

        #endregion

        #region NON-CONFIGURATION PROPERTIES

        /// <summary>
        /// Only hides the base PhysicalId from the property grid; reading and writing go straight
        /// to the base class.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            get {return base.PhysicalId; }
            set { base.PhysicalId = value; }
        }

        /// <summary>
        /// Runtime link only: not saved by GetPropertiesToSave and not compared by Equals.
        /// </summary>
        [Browsable(false)]
        public LegacyReader LegacyReader 
        {
            get { return legacyReader; }
            set { legacyReader = value; }
        }

        [Browsable(false)]
        public DoorController DoorController
        {
            get { return doorController; }
            set { doorController = value; }
        }

        #endregion

        #region METHODS

        #region SAVING 

        /// <summary>
        /// Appends one row per setting to the caller's table in a fixed order: the optional class
        /// name, then base properties, then Door properties, then custom properties.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // Fails before anything is written, so the table is left unchanged for a null
            // argument.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // The class name row is written only once: here when asked for, while the base
                // call below always passes false.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);


            // Each row uses an empty first argument and the property name as key; the names match
            // the property names, so they can be mapped back to properties.
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmEnableAjarAlarms", AlarmEnableAjarAlarms);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmEnableTroubleAlarms", AlarmEnableTroubleAlarms);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmInhibitAlarmModes", AlarmInhibitAlarmModes);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmInhibitTimeSchedule", AlarmInhibitTimeSchedule);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmLatchDoorAlarms", AlarmLatchDoorAlarms);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmReportAjarAsDayLocal", AlarmReportAjarAsDayLocal);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmReportAjarAsNightLocal", AlarmReportAjarAsNightLocal);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmReportDoorAlarmsAsSupervisory", AlarmReportDoorAlarmsAsSupervisory);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmReportExceptionsOnly", AlarmReportExceptionsOnly);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmReportForcedAsDayLocal", AlarmReportForcedAsDayLocal);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmReportForcedAsNightLocal", AlarmReportForcedAsNightLocal);

            AddPropertyValue(propertiesToFill, string.Empty, "DoorInputInvertOperation", DoorInputInvertOperation);
            // TimeSpans are stored as Ticks of 100 ns, for example 100 ms becomes 1,000,000 and 30
            // s becomes 300,000,000.
            AddPropertyValue(propertiesToFill, string.Empty, "DoorInputDebounceTime", DoorInputDebounceTime.Ticks);

            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputActivateShuntTimerOnly", EgressInputActivateShuntTimerOnly);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputEnableAutoEgressOnDoorActive", EgressInputEnableAutoEgressOnDoorActive);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputInvertOperation", EgressInputInvertOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputKeepStrikePickedOnEgress", EgressInputKeepStrikePickedOnEgress);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputProcessInInterface", EgressInputProcessInInterface);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputReportEgressMessages", EgressInputReportEgressMessages);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputDebounceTime", EgressInputDebounceTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputDisableLedBuzzer", EgressInputDisableLedBuzzer);
            AddPropertyValue(propertiesToFill, string.Empty, "EgressInputCountOption", EgressInputCountOption);

            AddPropertyValue(propertiesToFill, string.Empty, "EmergencyInputEnable", EmergencyInputEnable);
            AddPropertyValue(propertiesToFill, string.Empty, "EmergencyInputId", EmergencyInputId);
            AddPropertyValue(propertiesToFill, string.Empty, "EmergencyResetInOutStatus", EmergencyResetInOutStatus);

            AddPropertyValue(propertiesToFill, string.Empty, "IOEnableDoorWarning", IOEnableDoorWarning);
            AddPropertyValue(propertiesToFill, string.Empty, "IOEnableExtendedTime", IOEnableExtendedTime);
            AddPropertyValue(propertiesToFill, string.Empty, "IODoorWarningOutputId", IODoorWarningOutputId);
            AddPropertyValue(propertiesToFill, string.Empty, "IORemoteInterfaceAddress", IORemoteInterfaceAddress);
            AddPropertyValue(propertiesToFill, string.Empty, "IODoorStrikeOutputId", IODoorStrikeOutputId);
            AddPropertyValue(propertiesToFill, string.Empty, "IODoorWarningTime", IODoorWarningTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "IOExtendedTime", IOExtendedTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "InputAsDoorContact", InputAsDoorContact);
            AddPropertyValue(propertiesToFill, string.Empty, "InputAsEgressInput", InputAsEgressInput);

            // The enable flag is written before InterlockReaders because the InterlockReaders
            // setter drops values while interlock is disabled.
            AddPropertyValue(propertiesToFill, string.Empty, "InterlockEnableOperation", InterlockEnableOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "InterlockReaders", InterlockReaders);

            AddPropertyValue(propertiesToFill, string.Empty, "LockDoorModes", LockDoorModes);
            AddPropertyValue(propertiesToFill, string.Empty, "LockDoorTimeSchedule", LockDoorTimeSchedule);

            // Saved as the enum member name, while LockMode below is passed as the enum value
            // itself.
            AddPropertyValue(propertiesToFill, string.Empty, "SpareOutputActivation", SpareOutputActivation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "ShuntOutput", ShuntOutput);

            AddPropertyValue(propertiesToFill, string.Empty, "StrikeInputEnable", StrikeInputEnable);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeInputInvertOperation", StrikeInputInvertOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeInputDebounceTime", StrikeInputDebounceTime.Ticks);

            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputDisableOnGuardTour", StrikeOutputDisableOnGuardTour);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputInvertOperation", StrikeOutputInvertOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputNoActivationOnModeExit", StrikeOutputNoActivationOnModeExit);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputDualActivation", StrikeOutputDualActivation);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputMagneticLockType", StrikeOutputMagneticLockType);
            // Read through the getter, so a set magnetic flag first switches lockMode to
            // MagneticLock and that is the value saved.
            AddPropertyValue(propertiesToFill, string.Empty, "LockMode", LockMode);

            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputEmbarrassTime", StrikeOutputEmbarrassTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputShuntTime", StrikeOutputShuntTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "StrikeOutputStrikeTime", StrikeOutputStrikeTime.Ticks);

            AddPropertyValue(propertiesToFill, string.Empty, "UnlockDoorModes", UnlockDoorModes);
            AddPropertyValue(propertiesToFill, string.Empty, "UnlockDoorTimeSchedule", UnlockDoorTimeSchedule);

            // Custom properties come last, after every fixed Door property.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gives the identifiers used to store this object: its Id, the fixed name "Door", its
        /// parent and its LogicalId, with node type, node id and region left null.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "Door";
            // ParentId is wrapped in a Nullable, so idOfParent always has a value, even when
            // ParentId is 0.
            idOfParent = new Nullable<long>(this.ParentId);
            id = this.LogicalId;
            regionId = null;
        }

        #endregion

        #region VALIDATION METHODS

        /// <summary>
        /// Checks the door as a whole; the else-if chain stops at the first failure, so
        /// ErrorMessage holds only that one message and later checks are skipped.
        /// </summary>
        public override bool ValidateData()
        {
            bool valid = true;
            // Cleared first so a message from an earlier failed check or setter does not remain on
            // a door that now passes.
            this.ErrorMessage = string.Empty;

            // VALIDATION CANNOT CARE ABOUT DEVICE CONTRAINTS E.G.
            // IF DEVICE SUPPORTS 3 DOORS THEN YOU CANNOT HAVE A 4TH DOOR

            if (this.LogicalId == 0)
            {
                // A LogicalId of 0 fails first, before any other setting is looked at.
                ErrorMessage = ResourceManager.GetString("Door_Error_NoLogicalId");
                valid = false;

            }
            else if (this.SiteId == 0)
            {
                // Reached only with a nonzero LogicalId; a SiteId of 0 fails.
                ErrorMessage = ResourceManager.GetString("Door_Error_NoSiteId");
                valid = false;
            }
            else if (this.IOEnableDoorWarning && (this.DoorController.InterfaceType == DoorControllerType.EyelockAccess ? this.IODoorStrikeOutputId <= 0 : this.IODoorWarningOutputId <= 0))
            {
                // Reached only when door warning is on and the output its controller type needs is
                // 0 or less; DoorController is read only after IOEnableDoorWarning is true, so a
                // door without a controller and without warning passes this step.
                if (this.DoorController.InterfaceType == DoorControllerType.EyelockAccess && this.IODoorStrikeOutputId <= 0)
                {
                    // Example: an EyelockAccess controller with IODoorStrikeOutputId 0 fails here
                    // even if IODoorWarningOutputId is 5.
                    this.ErrorMessage = ResourceManager.GetString("Door_Error_IODoorStrikeOutputIdNotSet");
                    valid = false;
                }
                else if (this.DoorController.InterfaceType != DoorControllerType.EyelockAccess && this.IODoorWarningOutputId <= 0)
                {
                    // Other controller types need IODoorWarningOutputId above 0 instead;
                    // IODoorStrikeOutputId is not checked for them.
                    this.ErrorMessage = ResourceManager.GetString("Door_Error_IODoorWarningOutputIdNotSet");
                    valid = false;
                }
            }
            else if (this.DoorInputDebounceTime.TotalMilliseconds < 0 || ((this.DoorInputDebounceTime.TotalMilliseconds / defaultDebounceTime) > maxDoorInputDebounceTime))
            {
                // Counted in 100 ms steps: 1500 ms gives 15 and passes, 1550 ms gives 15.5 and
                // fails, and any negative time fails.
                this.ErrorMessage = ResourceManager.GetString("Door_Error_DoorInputDebounceTime");
                valid = false;
            }
            else if (this.EgressInputDebounceTime.TotalMilliseconds < 0 || ((this.EgressInputDebounceTime.TotalMilliseconds / defaultDebounceTime) > maxEgressInputDebounceTime))
            {
                // Same rule for egress: 0 through 1500 ms passes.
                this.ErrorMessage = ResourceManager.GetString("Door_Error_EgressInputDebounceTime");
                valid = false;
            }
            else if (this.StrikeInputDebounceTime.TotalMilliseconds < 0 || ((this.StrikeInputDebounceTime.TotalMilliseconds / defaultDebounceTime) > maxStrikeInputDebounceTime))
            {
                // Same rule for the strike input: 0 through 1500 ms passes.
                this.ErrorMessage = ResourceManager.GetString("Door_Error_StrikeInputDebounceTime");
                valid = false;
            }
            else if (this.StrikeOutputEmbarrassTime.TotalSeconds > 127 && this.StrikeOutputEmbarrassTime.Seconds != 0)
            {
                // Above 127 seconds only whole minutes pass, judged by the TimeSpan Seconds part
                // (0 to 59): 180 s (3 min 0 s) passes, 130 s (2 min 10 s) fails, and 127 s passes
                // because it is not above 127.
                this.ErrorMessage = ResourceManager.GetString("Door_Error_StrikeOutputEmbarrassTimeMinOnly");
                valid = false;
            }
            else if (this.StrikeOutputShuntTime.TotalSeconds > 127 && this.StrikeOutputShuntTime.Seconds != 0)
            {
                // Same whole-minute rule for the shunt time: 300 s passes, 301 s fails.
                this.ErrorMessage = ResourceManager.GetString("Door_Error_StrikeOutputShuntTimeMinOnly");
                valid = false;
            }
            else if (this.StrikeOutputStrikeTime.TotalSeconds > 127 && this.StrikeOutputStrikeTime.Seconds != 0)
            {
                // Same whole-minute rule for the strike time; together with the setter range,
                // valid values are 0 through 127 s, or whole minutes up to 127 minutes.
                this.ErrorMessage = ResourceManager.GetString("Door_Error_StrikeOutputStrikeTimeMinOnly");
                valid = false;
            }

            // True only if no branch of the chain above set valid to false.
            return valid;

        }

        /// <summary>
        /// Clears ErrorMessage and reports any single-property change as valid; range checks for
        /// single values happen in the setters, and whole-object checks in the parameterless
        /// overload.
        /// </summary>
        public override bool ValidateData(string propName, object newValue)
        {
            bool valid = true;

            this.ErrorMessage = string.Empty;

            return valid;

        }

        #endregion

        #region EQUALITY METHODS

        /// <summary>
        /// Only another Door can be equal. Null or another AlveVik type gives false. Strings are
        /// compared with ==, so two nulls are equal but a null and an empty string are not.
        /// LegacyReader and DoorController are not compared.
        /// </summary>
        public override bool Equals(AlveVik other)
        {
            bool equal = false;

            if (other != null)
            {
                // The as cast also accepts subclasses of Door.
                Door otherDoor = other as Door;

                if (otherDoor != null)
                {
                    // The base comparison runs first and short-circuits; TimeSpans compare by
                    // ticks, and reading LockMode on either door can switch its lockMode to
                    // MagneticLock while comparing.
                    equal = (base.Equals(other)
                        && otherDoor.AlarmEnableAjarAlarms.Equals(this.AlarmEnableAjarAlarms)
                        && otherDoor.AlarmEnableTroubleAlarms.Equals(this.AlarmEnableTroubleAlarms)
                        && otherDoor.AlarmInhibitAlarmModes == this.AlarmInhibitAlarmModes
                        && otherDoor.AlarmInhibitTimeSchedule.Equals(this.AlarmInhibitTimeSchedule)
                        && otherDoor.AlarmLatchDoorAlarms.Equals(this.AlarmLatchDoorAlarms)
                        && otherDoor.AlarmReportAjarAsDayLocal.Equals(this.AlarmReportAjarAsDayLocal)
                        && otherDoor.AlarmReportAjarAsNightLocal.Equals(this.AlarmReportAjarAsNightLocal)
                        && otherDoor.AlarmReportDoorAlarmsAsSupervisory.Equals(this.AlarmReportDoorAlarmsAsSupervisory)
                        && otherDoor.AlarmReportExceptionsOnly.Equals(this.AlarmReportExceptionsOnly)
                        && otherDoor.AlarmReportForcedAsDayLocal.Equals(this.AlarmReportForcedAsDayLocal)
                        && otherDoor.AlarmReportForcedAsNightLocal.Equals(this.AlarmReportForcedAsNightLocal)
                        && otherDoor.DoorInputInvertOperation.Equals(this.DoorInputInvertOperation)
                        && otherDoor.DoorInputDebounceTime.Equals(this.DoorInputDebounceTime)
                        && otherDoor.EgressInputActivateShuntTimerOnly.Equals(this.EgressInputActivateShuntTimerOnly)
                        && otherDoor.EgressInputEnableAutoEgressOnDoorActive.Equals(this.EgressInputEnableAutoEgressOnDoorActive)
                        && otherDoor.EgressInputInvertOperation.Equals(this.EgressInputInvertOperation)
                        && otherDoor.EgressInputKeepStrikePickedOnEgress.Equals(this.EgressInputKeepStrikePickedOnEgress)
                        && otherDoor.EgressInputProcessInInterface.Equals(this.EgressInputProcessInInterface)
                        && otherDoor.EgressInputReportEgressMessages.Equals(this.EgressInputReportEgressMessages)
                        && otherDoor.EgressInputDebounceTime.Equals(this.EgressInputDebounceTime)
                        && otherDoor.EgressInputDisableLedBuzzer.Equals(this.EgressInputDisableLedBuzzer)
                        && otherDoor.EgressInputCountOption == this.EgressInputCountOption
                        && otherDoor.EmergencyInputEnable.Equals(this.EmergencyInputEnable)
                        && otherDoor.EmergencyInputId.Equals(this.EmergencyInputId)
                        && otherDoor.EmergencyResetInOutStatus.Equals(this.EmergencyResetInOutStatus)
                        && otherDoor.IOEnableDoorWarning.Equals(this.IOEnableDoorWarning)
                        && otherDoor.IOEnableExtendedTime.Equals(this.IOEnableExtendedTime)
                        && otherDoor.IODoorWarningOutputId.Equals(this.IODoorWarningOutputId)
                        && otherDoor.IORemoteInterfaceAddress.Equals(this.IORemoteInterfaceAddress)
                        && otherDoor.IODoorStrikeOutputId.Equals(this.IODoorStrikeOutputId)
                        && otherDoor.IODoorWarningTime.Equals(this.IODoorWarningTime)
                        && otherDoor.IOExtendedTime.Equals(this.IOExtendedTime)
                        && otherDoor.InputAsDoorContact.Equals(this.InputAsDoorContact)
                        && otherDoor.InputAsEgressInput.Equals(this.InputAsEgressInput)
                        && otherDoor.InterlockEnableOperation.Equals(this.InterlockEnableOperation)
                        && otherDoor.InterlockReaders == this.InterlockReaders
                        && otherDoor.LockDoorModes == this.LockDoorModes
                        && otherDoor.LockDoorTimeSchedule.Equals(this.LockDoorTimeSchedule)
                        && otherDoor.SpareOutputActivation.Equals(this.SpareOutputActivation)
                        && otherDoor.ShuntOutput.Equals(this.ShuntOutput)
                        && otherDoor.StrikeInputEnable.Equals(this.StrikeInputEnable)
                        && otherDoor.StrikeInputInvertOperation.Equals(this.StrikeInputInvertOperation)
                        && otherDoor.StrikeInputDebounceTime.Equals(this.StrikeInputDebounceTime)
                        && otherDoor.StrikeOutputDisableOnGuardTour.Equals(this.StrikeOutputDisableOnGuardTour)
                        && otherDoor.StrikeOutputInvertOperation.Equals(this.StrikeOutputInvertOperation)
                        && otherDoor.StrikeOutputNoActivationOnModeExit.Equals(this.StrikeOutputNoActivationOnModeExit)
                        && otherDoor.StrikeOutputDualActivation.Equals(this.StrikeOutputDualActivation)
                        && otherDoor.LockMode.Equals(this.LockMode)
                        && otherDoor.StrikeOutputMagneticLockType.Equals(this.StrikeOutputMagneticLockType)
                        && otherDoor.StrikeOutputEmbarrassTime.Equals(this.StrikeOutputEmbarrassTime)
                        && otherDoor.StrikeOutputShuntTime.Equals(this.StrikeOutputShuntTime)
                        && otherDoor.StrikeOutputStrikeTime.Equals(this.StrikeOutputStrikeTime)
                        && otherDoor.UnlockDoorModes == this.UnlockDoorModes
                        && otherDoor.UnlockDoorTimeSchedule.Equals(this.UnlockDoorTimeSchedule));
                }
            }
            // Stays false for null, for a non-Door, or when any compared setting differs.
            return equal;
        }

        #endregion

        #endregion
    }
}
