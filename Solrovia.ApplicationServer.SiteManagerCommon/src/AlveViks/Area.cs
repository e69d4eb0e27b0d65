/*
 * Holds the whole configuration of one alarm area as an editable object. Each setting is a
 * property whose attributes drive a property-grid display and map it to an RTU configuration
 * block. Range-checked setters refuse bad values without throwing: they keep the old value, store
 * a localized message in ErrorMessage and show it through DisplayProvider if one is attached.
 * CommonProperty settings are shared by all areas of a controller: their setters raise a notice on
 * change, GetCommonPropertiesToSave writes them and SyncCommonAreaProperties reloads them, while
 * GetPropertiesToSave writes the per-area settings and four schedules. ValidateData runs ordered
 * checks, the last two counting distinct day schedules across the site against a limit of 32. The
 * CODE_ANALYSIS symbol keeps the SuppressMessage attributes, which are conditional on it, in the
 * compiled assembly.
 */
#define CODE_ANALYSIS

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;

    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Serialization;
    using Solrovia.Exceptions;
    using Solrovia.Messaging;
    using Solrovia.Serialization.Formatters.Asn1;
    using ResourceManager = Solrovia.ResourceManagement.ResourceManager;
    using CodeAnalysisSuppression = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;
    using System.Drawing.Design;

    /// <summary>
    /// The area object.
    /// </summary>
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(Common.PropertySorter))]
    [Serializable]
    public class Area : AlveVik, ICommonProperties
    {
        #region Constants

        /// <summary>
        /// Default 30s duration (format: HH:MM:SS)
        /// </summary>
        private const string default30Seconds = "00:00:30";
        
        /// <summary>
        /// Default 30min duration (format: HH:MM:SS)
        /// </summary>
        private const string default30Minutes = "00:30:00";
        
        /// <summary>
        /// Default 15min duration (format: HH:MM:SS)
        /// </summary>
        private const string default15Minutes = "00:15:00";

        /// <summary>
        /// Default 1min duration (format: HH:MM:SS)
        /// </summary>
        private const string default1Minutes = "00:01:00";
        
        /// <summary>
        /// Default 5min duration (format: HH:MM:SS)
        /// </summary>
        private const string default5Minutes = "00:05:00";
        
        /// <summary>
        /// Default 10min duration (format: HH:MM:SS)
        /// </summary>
        private const string default10Minutes = "00:10:00";
        
        /// <summary>
        /// Default abort time of 0min duration (format: HH:MM:SS)
        /// </summary>
        private const string default0AbortWindowTime = "00:00:00";

        #region RA5 Block lengths
        /// <summary>
        /// Has the value 10. Its only use in this class is in setDefaultValue, which passes it as
        /// the minutes argument of the initial reminder timer, giving 00:10:00. That is the same
        /// value the ReminderTimer DefaultValue attribute names through default10Minutes.
        /// </summary>
        private const int areaRA5BlockLength = 10;
        #endregion RA5 Block Lengths

        #endregion Constants

        #region Private Members

        /// <summary>
        /// Atm hours (will be displayed in inline popup).
        /// </summary>
        private AccessSchedule atmHours;

        /// <summary>
        /// Cleaner hours (will be displayed in inline popup).
        /// </summary>
        private AccessSchedule cleanerHours;

        /// <summary>
        /// Guard hours (will be displayed in inline popup).
        /// </summary>
        private FixedAccessSchedule guardHours;

        /// <summary>
        /// Contains the string of the IDs of linked areas (separated with spaces).
        /// </summary>
        private string linkedAreasString;

        /// <summary>
        /// Normal hours (will be displayed in inline popup).
        /// </summary>
        private BranchHourSchedule normalHours;

        /// <summary>
        /// Service access hours.
        /// </summary>
        private ServiceAccessHours serviceAccessHours;

        /// <summary>
        /// Logical identifier (will be displayed in tree).
        /// </summary>
        private string shortName;

        /// <summary>
        /// Temporary hours (will be displayed in inline popup).
        /// </summary>
        private BranchHourSchedule temporaryHours;

        /// <summary>
        /// Defines whether the area can beset outside the defined hours.
        /// </summary>
        private bool allowOutsideHours;

        /// <summary>
        /// Defines whether exiting staff would be force exited from the area.
        /// </summary>
        private bool autoForceExit;

        /// <summary>
        /// Defines whether a beep is triggered when an entry to this area is granted.
        /// </summary>
        private bool beepOnEntry;

        /// <summary>
        /// Defines whether a beep is triggered when an exit from this area is granted.
        /// </summary>
        private bool beepOnExit;

        /// <summary>
        /// Defines whether a beep is triggered when a warning message is displayed.
        /// </summary>
        private bool beepOnWarningMessage;

        /// <summary>
        /// Defines whether the briefcase window is active.
        /// If so, users with the briefcase attribut will have the possibility to open an inactive area one more time after normal open.
        /// </summary>
        private bool briefcaseWindowActive;

        /// <summary>
        /// Defines whether CID/SIA is true or not.
        /// </summary>
        private bool cidSiaReporting;

        /// <summary>
        /// Defines whether multiple shifts are used for staff entries.
        /// </summary>
        private bool multipleShifts;

        /// <summary>
        /// Defines whether late to close alarms should be generated.
        /// </summary>
        private bool disableLateToClose;

        /// <summary>
        /// Defines whether late to open alarms should be generated.
        /// </summary>
        private bool disableLateToOpen;

        /// <summary>
        /// Defines whether to disable the 'test for linked relative of this area' property.
        /// </summary>
        private bool disableTestForLinkedAreas;

        /// <summary>
        /// Defines whether to disable the softkeys.
        /// </summary>
        private bool disableSoftkeys;

        /// <summary>
        /// Defines whether to disable the vault warnings.
        /// </summary>
        private bool disableVaultWarnings;

        /// <summary>
        /// Defines whether the test result should be displayed.
        /// </summary>
        private bool displayTestResult;

        /// <summary>
        /// Defines whether to enable the alarm confirmation.
        /// </summary>
        private bool enableAlarmConfirmation;

        /// <summary>
        /// Defines whether the ambush area should be enable.
        /// </summary>
        private bool enableAmbushArea;

        /// <summary>
        /// Defines whether automatic lockout should be enable.
        /// </summary>
        private bool enableAutoLockout;

        /// <summary>
        /// Defines whether custom night mode description should be used.
        /// </summary>
        private bool enableCustomNightModeDesc;

        /// <summary>
        /// Defines whether custom day mode description should be used.
        /// </summary>
        private bool enableCustomDayModeDesc;

        /// <summary>
        /// Defines whether custom restricted access mode description should be used.
        /// </summary>
        private bool enableCustomRestrictedModeDesc;

        /// <summary>
        /// Defines whether custom staff type description should be used.
        /// </summary>
        private bool enableCustomStaffTypeDesc;

        /// <summary>
        /// Defines whether late working is enabled for relatives for this area.
        /// </summary>
        private bool enableLateWorkForLinkedAreas;

        /// <summary>
        /// Defines whether night delay should be used when exiting.
        /// </summary>
        private bool enableNightDelay;

        /// <summary>
        /// Defines whether area may be unset past the original end time if staff has exited via exit reader.
        /// </summary>
        private bool enablePartialDuringExit;

        /// <summary>
        /// Defines whether alarms are accepted without the use of RAS.
        /// </summary>
        private bool enablePendingAlarms;

        /// <summary>
        /// Defines whether user should be permitted to extend the late work for the area.
        /// </summary>
        private bool enableExtendedLateWork;

        /// <summary>
        /// Defines whether the area is a master area.
        /// </summary>
        private bool enableMasterArea;

        /// <summary>
        /// Defines whether the area supports subareas.
        /// </summary>
        private bool enableSubareas;

        /// <summary>
        /// Defines whether a welcome message is given to staff entering this area.
        /// </summary>
        private bool enableWelcomeMessage;

        /// <summary>
        /// Defines whether engineering mode requires staff to login first.
        /// </summary>
        private bool engineeringModeRequiresStaffToLogOnFirst;

        /// <summary>
        /// Defines whether user should be permitted to extend the late work time for the area.
        /// </summary>
        private bool extendedLateWorkForArea1Only;

        /// <summary>
        /// Defines whether the F3 input shall be used to trigger.
        /// </summary>
        private bool f3ToTrigger;

        /// <summary>
        /// Defines whether the F4 input shall be used as trigger.
        /// </summary>
        private bool f4ToTrigger;

        /// <summary>
        /// Defines whether the softkeys shall be ignored for unsealding of inputs.
        /// </summary>
        private bool ignoreSoftkeyForUnsealedInputs;

        /// <summary>
        /// Defines if local reporting only possible.
        /// </summary>
        private bool localReportingOnly;

        /// <summary>
        /// Defines if we are using day mode.
        /// </summary>
        private bool noDayMode;

        /// <summary>
        /// Defines whether power/comms alarms as a tamper.
        /// </summary>
        private bool powerCommAlarmsAsTamper;

        /// <summary>
        /// Defines whether power alarms as a tamper.
        /// </summary>
        private bool powerAlarmsAsTamper;

        /// <summary>
        /// Defines whether alarms should prevent the auto isolation.
        /// </summary>
        private bool preventAutoIsolation;

        /// <summary>
        /// Defines whether to prevent the setting alarms should prevent the autoset.
        /// </summary>
        private bool preventSetAutosetWhenInAlarm;

        /// <summary>
        /// Defines whether to report raids in engineering mode.
        /// </summary>
        private bool reportRaidInEngineeringMode;

        /// <summary>
        /// Defines whether restricted access duration is used.
        /// </summary>
        private bool restrictedAccessDuration;

        /// <summary>
        /// Defines whether a warning about the state of subareas shall be shown.
        /// </summary>
        private bool showWarningAreas;

        /// <summary>
        /// Defines whether softkeys follow day/night keys.
        /// </summary>
        private bool softkeysFollowsDayNightKeys;

        /// <summary>
        /// Defines whether the exit delay timer has to be restarted every time the staff exit door gets unsealed or not.
        /// </summary>
        private bool subModeExitDelay;

        /// <summary>
        /// Alarm confirm count.
        /// </summary>
        private long alarmConfirmOutput;

        /// <summary>
        /// Exit and Entry Delay 2 beep frequency
        /// </summary>
        private int entryExit2BeepFrequency;

        /// <summary>
        /// Pending delay count.
        /// </summary>
        private int pendingDelayCount;

        /// <summary>
        /// Alarm confirm time TimeSpan.
        /// </summary>
        private TimeSpan alarmConfirmTime;

        /// <summary>
        /// Abort time window TimeSpan.
        /// </summary>
        private TimeSpan abortWindowTime;

        /// <summary>
        /// Ambush time TimeSpan.
        /// </summary>
        private TimeSpan ambushTime;

        /// <summary>
        /// Entry delay 1 TimeSpan.
        /// </summary>
        private TimeSpan entryDelayTime1;

        /// <summary>
        /// Entry delay 2 TimeSpan.
        /// </summary>
        private TimeSpan entryDelayTime2;

        /// <summary>
        /// Defines the exist delay 1 time.
        /// </summary>
        private TimeSpan exitDelayTime1;

        /// <summary>
        /// Exist delay 2 TimeSpan.
        /// </summary>
        private TimeSpan exitDelayTime2;

        /// <summary>
        /// Holdoff timer TimeSpan.
        /// </summary>
        private TimeSpan holdoffTimer;

        /// <summary>
        /// Holdon timer TimeSpan.
        /// </summary>
        private TimeSpan holdonTimer;

        /// <summary>
        /// Pending delay time TimeSpan.
        /// </summary>
        private TimeSpan pendingDelayTime;

        /// <summary>
        /// Reminder timer TimeSpan.
        /// </summary>
        private TimeSpan reminderTimer;

        /// <summary>
        /// Anti false timer TimeSpan.
        /// </summary>
        private TimeSpan antiFalseTimer;

        /// <summary>
        /// TimeSpan for lock de-bounce time.
        /// </summary>
        private TimeSpan lockDebounceTime;

        /// <summary>
        /// TimeSpan for final lock de-bounce time.
        /// </summary>
        private TimeSpan finalLockDebounceTime;

        /// <summary>
        /// List that contains the Ids of linked areas.
        /// </summary>
        [NonSerialized]
        private System.Collections.ArrayList linkedAreaIds;

        /// <summary>
        /// Log-on description.
        /// </summary>
        private LogOnDesc alternateLogOnDesc;

        /// <summary>
        /// Description of the area type.
        /// </summary>
        private AreaType areaType;

        /// <summary>
        /// Specifies which staff can from where the alarms can be restored.
        /// </summary>
        private AlarmRestoreUserType alarmRestoreUserTypes;

        /// <summary>
        /// Inline object for area objects (e.g. readers that belongs to this area).
        /// </summary>
        private AreaContent areaObjects;

        /// <summary>
        /// Defines whether the reminder should be send only to users or also to enabled ATMs.
        /// </summary>
        private ReminderUserType reminderUserType;

        /// <summary>
        /// Custom night mode description.
        /// </summary>
        private string customNightModeDesc;

        /// <summary>
        /// Custom day mode description.
        /// </summary>
        private string customDayModeDesc;

        /// <summary>
        /// Custom restricted access mode description.
        /// </summary>
        private string customRestrictedModeDesc;

        /// <summary>
        /// Custom staff type description.
        /// </summary>
        private string customStaffTypeDesc;

        /// <summary>
        /// Time for which the staff is allowed to open the area one more time after the normal open time has gone.
        /// </summary>
        private TimeSpan briefcaseWindowDuration;

        /// <summary>
        /// Defines how long the exit message should be displayed before the staff exit door gets unsealed.
        /// </summary>
        private TimeSpan exitMessageBeforeExitTime;

        /// <summary>
        /// Access time for outside normal hours.
        /// </summary>
        private TimeSpan outsideHourDuration;

        /// <summary>
        /// Remote ATM duration.
        /// </summary>
        private TimeSpan remoteAtmDuration;

        /// <summary>
        /// The area's late open warning time.
        /// </summary>
        private TimeSpan lateOpenWarningTime;

        /// <summary>
        /// Remote mode duration.
        /// </summary>
        private TimeSpan remoteModeDuration;

        /// <summary>
        /// Test mode duration.
        /// </summary>
        private TimeSpan testModeDuration;

        /// <summary>
        /// Defines how the briefcase window should be limited.
        /// </summary>
        private BriefcaseType briefcaseWindowType;

        /// <summary>
        /// How to treat outside hours access.
        /// </summary>
        private AccessType outsideHourAccessType;

        /// <summary>
        /// Defines whether the yearly alarm calendar is applied to the area.
        /// </summary>
        private bool applyAlarmYearlyCalendar;

        // memberVars for property ResetLatchByUser
        private bool resetLatchByUser;

        /// <summary>
        /// Backing value for AtmAccessed. Its setter keeps it in the whole-number range 0 to 15. It
        /// is one of the common settings, so SyncCommonAreaProperties, GetCommonPropertiesToSave
        /// and Equals all carry it, and setDefaultValue starts it at zero.
        /// </summary>
        private int atmAccessed;
        /// <summary>
        /// Backing value for AtmPredelay. Its setter accepts zero up to 255 minutes. Like
        /// atmAccessed it starts at zero in setDefaultValue and travels with the common settings
        /// rather than the per-area ones.
        /// </summary>
        private TimeSpan atmPredelay;

        #endregion Private Members

        /// <summary>
        /// Initializes a new instance of the Area class.
        /// </summary>
        public Area()
            : base(OpenAlveVikType.Area)
        {
            // Sets a flag inherited from the base class before any defaults are seeded, so the
            // flag holds from the first moment the object exists.
            UseCustomPropertyGrid = true;

            // This call must stay in the constructor. Besides seeding every field, it assigns
            // AreaType and NoDayMode through their setters, and those setters create the
            // NormalHours and TemporaryHours objects. The AreaType and NoDayMode getters,
            // ValidateData, GetPropertiesToSave, Equals and the schedule count all dereference
            // those two without a null check, so an Area built without this call would throw on
            // first use.
            this.setDefaultValue();
        }

        #region Properties
        /// <summary>
        /// Gets or sets the logical identifier (shortname) of the area.
        /// </summary>
        [LocDisplayName("Area_Display_ShortName")]
        [LocCategory("AlveVik_Category_Identification", PropertyViewAttributes.LimitedLengthField, 8, 1)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(UnicodeStringConverter))]
        [LocDescription("Area_Description_ShortName")]
        [RtuConfigurationBlock("RA3", 3, 8, OffsetChangedById = true)]
        public string ShortName
        {
            get
            {
                return this.shortName;
            }

            // Stores the value without checks. The limit of 8 characters is enforced only later,
            // when ValidateData reads ShortName.Length, so the value must also be non-null there.
            // setDefaultValue starts it as an empty string.
            set
            {
                this.shortName = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the area type.
        /// </summary>
        [LocDisplayName("Area_Display_AreaType")]
        [LocCategory("Area_Category_AreaSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(AreaTypeConverter))]
        [DefaultValue(AreaType.Normal)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Area_Description_AreaType")]
        [RtuConfigurationBlock("RA3", 214, 1)]
        public AreaType AreaType
        {
            get
            {
                // Reading AreaType also pushes the current DisplayProvider into both hour
                // schedules. A schedule assigned earlier without a provider therefore picks it up
                // again whenever the grid or Equals reads this property. Both schedules are
                // dereferenced, which relies on the constructor having created them.
                if (this.DisplayProvider != null)
                {
                    this.NormalHours.DisplayProvider = this.DisplayProvider;
                    this.TemporaryHours.DisplayProvider = this.DisplayProvider;
                }

                // Returns the stored type unchanged. The provider refresh above is a side effect
                // of every read, including the reads made by GetPropertiesToSave and Equals.
                return this.areaType;
            }

            set
            {
                // The new type is stored first because the branches below read it, together with
                // noDayMode, to decide which concrete schedule classes must back NormalHours and
                // TemporaryHours.
                this.areaType = value;

                // A Vault area always gets brand-new vault schedule objects, even when vault
                // schedules were already present. Any times held in the previous NormalHours and
                // TemporaryHours are therefore dropped. Example: assigning Vault twice in a row
                // replaces the first pair of new NormalVaultHours and TemporaryVaultHours with a
                // second pair.
                if (this.areaType == AlveViks.AreaType.Vault)
                {
                    this.NormalHours = new NormalVaultHours();
                    this.TemporaryHours = new TemporaryVaultHours();
                }
                else
                {
                    // Every other type follows noDayMode. False selects NormalHours and
                    // TemporaryHours; true selects the NoDayMode classes. An existing schedule
                    // whose exact class already matches is kept, times included. GetType is
                    // compared for equality, so an instance of a derived class would be replaced.
                    if (!this.noDayMode)
                    {
                        // A null schedule also counts as a mismatch. This is how the constructor's
                        // first assignment creates the objects from nothing.
                        if ((this.NormalHours == null) || (this.NormalHours.GetType() != typeof(NormalHours)))
                        {
                            this.NormalHours = new NormalHours();
                        }

                        if ((this.TemporaryHours == null) || (this.TemporaryHours.GetType() != typeof(TemporaryHours)))
                        {
                            this.TemporaryHours = new TemporaryHours();
                        }
                    }
                    else
                    {
                        if ((this.NormalHours == null) || (this.NormalHours.GetType() != typeof(NormalNoDayModeHours)))
                        {
                            this.NormalHours = new NormalNoDayModeHours();
                        }

                        if ((this.TemporaryHours == null) || (this.TemporaryHours.GetType() != typeof(TemporaryNoDayModeHours)))
                        {
                            this.TemporaryHours = new TemporaryNoDayModeHours();
                        }
                    }
                }

                // Every branch above leaves both schedules non-null, so the provider can be
                // assigned without a check. This lets validation errors raised inside a freshly
                // created schedule reach the user.
                this.NormalHours.DisplayProvider = this.DisplayProvider;
                this.TemporaryHours.DisplayProvider = this.DisplayProvider;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether no day mode can be used for this area.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Area_Display_NoDayMode")]
        [LocCategory("Area_Category_AreaSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(AreaTypeDependentConverter))]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Area_Description_NoDayMode")]
        [RtuConfigurationBlock("RA3", 150, 1, CheckRelevantBytesOnly = true)]
        public bool NoDayMode
        {
            get
            {
                // Only NormalHours gets the provider on this read. The schedule is dereferenced
                // whenever a provider exists, so this getter also depends on the constructor
                // having created it.
                if (DisplayProvider != null)
                    this.NormalHours.DisplayProvider = this.DisplayProvider;

                return this.noDayMode;
            }

            set
            {
                // Stored before the branch so that a later AreaType assignment also sees the new
                // flag when it selects schedule classes.
                this.noDayMode = value;

                // Schedules are swapped only when the area type is Normal. For a Vault area or any
                // other type the flag is stored but the schedules are left alone. The AreaType
                // setter then applies the flag the next time the type is set to a non-Vault value.
                if (this.areaType == AlveViks.AreaType.Normal)
                {
                    // Uses the same selection as the AreaType setter: keep a schedule whose exact
                    // class already matches, otherwise create one of the class for the chosen
                    // mode. Example: turning NoDayMode on for a Normal area replaces NormalHours
                    // with a new NormalNoDayModeHours. Turning it off again creates a new
                    // NormalHours, so the earlier times are not restored.
                    if (!this.noDayMode)
                    {
                        if ((this.NormalHours == null) || (this.NormalHours.GetType() != typeof(NormalHours)))
                        {
                            this.NormalHours = new NormalHours();
                        }

                        if ((this.TemporaryHours == null) || (this.TemporaryHours.GetType() != typeof(TemporaryHours)))
                        {
                            this.TemporaryHours = new TemporaryHours();
                        }
                    }
                    else
                    {
                        if ((this.NormalHours == null) || (this.NormalHours.GetType() != typeof(NormalNoDayModeHours)))
                        {
                            this.NormalHours = new NormalNoDayModeHours();
                        }

                        if ((this.TemporaryHours == null) || (this.TemporaryHours.GetType() != typeof(TemporaryNoDayModeHours)))
                        {
                            this.TemporaryHours = new TemporaryNoDayModeHours();
                        }
                    }

                    // Refreshes the provider on NormalHours after a possible replacement, so its
                    // own validation messages can still be displayed.
                    this.NormalHours.DisplayProvider = this.DisplayProvider;
                }
            }
        }

        /// <summary>
        /// Gets or sets OnlyInAreaEnabledUsersCanRestoreAlarms.
        /// Specifies which staff can restore the alarms and from where.
        /// </summary>
        [LocDisplayName("Area_Display_AlarmRestoreUserTypes")]
        [LocCategory("Area_Category_AreaSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(AlarmRestoreUserTypeConverter))]
        [DefaultValue(AlarmRestoreUserType.AllAlarmUsers)]
        [LocDescription("Area_Description_AlarmRestoreUserTypes")]
        [RtuConfigurationBlock("RA3", 99, 1, OffsetChangedById = true)]
        public AlarmRestoreUserType AlarmRestoreUserTypes
        {
            get
            {
                // Plain per-area value with no range check. GetPropertiesToSave writes it by enum
                // name, and Equals compares it. setDefaultValue does not assign it, so a new area
                // keeps the enum's zero value.
                return this.alarmRestoreUserTypes;
            }

            set
            {
                this.alarmRestoreUserTypes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reminder timer TimeSpan.
        /// </summary>
        [LocDisplayName("Area_Display_ReminderTimer")]
        [LocCategory("Area_Category_AreaSettings", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 9)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(ReminderUserTypeDependantAndHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default10Minutes)]
        [LocDescription("Area_Description_ReminderTimer")]
        [RtuConfigurationBlock("RA3", 131, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 310, IncreaseInterval = 10, OffsetChangedById = true)]
        public TimeSpan ReminderTimer
        {
            get
            {
                return this.reminderTimer;
            }

            set
            {
                // Accepts 0 to 310 minutes inclusive, fractional minutes included. A value outside
                // that range leaves the previous timer in place, records the localized message in
                // ErrorMessage and shows it if a DisplayProvider is attached; nothing is thrown.
                // ValidateData is stricter: when ReminderUserType is neither None nor Atm, it also
                // needs a non-zero multiple of 10. So 25 minutes is stored here but fails
                // validation later.
                if ((value.TotalMinutes >= 0) && (value.TotalMinutes <= 310))
                {
                    this.reminderTimer = value;
                }
                else
                {
                    // This reject path recurs in every range-checked setter of the class.
                    // ErrorMessage keeps the last rejection until another failing setter replaces
                    // it or ValidateData clears it at its start.
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_RemindTimer");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets ReminderUserType.
        /// Defines whether the reminder should be send only to users or also to enabled ATMs.
        /// </summary>
        [LocDisplayName("Area_Display_ReminderUserType")]
        [LocCategory("Area_Category_AreaSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(ReminderUserTypeConverter))]
        [DefaultValue(ReminderUserType.None)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Area_Description_ReminderUserType")]
        [RtuConfigurationBlock("RA3", 131, 1, OffsetChangedById = true)]
        public ReminderUserType ReminderUserType
        {
            get
            {
                return this.reminderUserType;
            }

            // Stored without checks. In ValidateData this value decides whether ReminderTimer must
            // be a non-zero multiple of ten. RefreshProperties.All makes a property grid re-query
            // every property after this one changes.
            set
            {
                this.reminderUserType = value;
            }
        }

        /// <summary>
        /// Gets or sets applyAlarmYearlyCalendar.
        /// Defines whether the yearly alarm calendar is applied to the area.
        /// </summary>
        [LocDisplayName("Area_Display_ApplyAlarmYearlyCalendar")]
        [LocCategory("Area_Category_AreaSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_ApplyAlarmYearlyCalendar")]
        [RtuConfigurationBlock("RA9")]
        public bool ApplyAlarmYearlyCalendar
        {
            get
            {
                return this.applyAlarmYearlyCalendar;
            }

            // Per-area flag that is saved by GetPropertiesToSave and compared by Equals. It is not
            // among the common settings, so SyncCommonAreaProperties leaves it alone.
            set
            {
                this.applyAlarmYearlyCalendar = value;
            }
        }

        /// <summary>
        /// Gets or sets ResetLatchByUser.
        /// Defines whether to the Area latching alarm can be reset only by a user or new alarms are overridden automatically.
        /// </summary>
        [LocDisplayName("Area_Display_ResetLatchByUser")]
        [LocCategory("Area_Category_AreaSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_ResetLatchByUser")]
        [RtuConfigurationBlock("RA4")]
        public bool ResetLatchByUser
        {
            get
            {
                return this.resetLatchByUser;
            }
            set
            {
                // The comparison is taken before the store, so the common-settings notice appears
                // only on a real change; assigning the current value again stays silent. This
                // before-and-after check is repeated in every CommonProperty setter of the class.
                bool updated = resetLatchByUser != value;
                this.resetLatchByUser = value;

                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets DisableVaultWarnings.
        /// Defines whether to disable the vault warnings.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Area_Display_DisableVaultWarnings")]
        [LocCategory("Area_Category_AreaOpenClose", 8)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(AreaTypeDependentConverter))]
        [DefaultValue(false)]
        [LocDescription("Area_Description_DisableVaultWarnings")]
        [RtuConfigurationBlock("RA3", 215, 1)]
        public bool DisableVaultWarnings
        {
            get
            {
                return this.disableVaultWarnings;
            }

            // Per-area flag written by GetPropertiesToSave. It starts false and, unlike the common
            // flags below, raises no notice when changed.
            set
            {
                this.disableVaultWarnings = value;
            }
        }

        /// <summary>
        /// Gets or sets LateOpenWarningTime.
        /// The area's late open warning time.
        /// </summary>
        [LocDisplayName("Area_Display_LateOpenWarningTime")]
        [LocCategory("Area_Category_AreaOpenClose", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 8)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes)]
        [CommonProperty]
        [LocDescription("Area_Description_LateOpenWarningTime")]
        [RtuConfigurationBlock("RA4", 17, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan LateOpenWarningTime
        {
            get
            {
                return this.lateOpenWarningTime;
            }

            set
            {
                // Zero is rejected here: the accepted range is above 0 up to 255 minutes. Example:
                // 00:00 triggers Area_Error_MinutesDuration and keeps the old value, while 04:15,
                // which is exactly 255 minutes, is accepted.
                if ((value.TotalMinutes > 0) && (value.TotalMinutes <= 255))
                {
                    // The change test sits inside the accepted branch, so a rejected value never
                    // raises the common-settings notice.
                    bool updated = lateOpenWarningTime != value;
                    this.lateOpenWarningTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_MinutesDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets EnabletoAutoLockout.
        /// Defines whether automatic lockout is enabled.
        /// </summary>
        [LocDisplayName("Area_Display_EnableAutoLockout")]
        [LocCategory("Area_Category_AreaOpenClose", 8)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnableAutoLockout")]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool EnableAutoLockout
        {
            get
            {
                return this.enableAutoLockout;
            }

            // Common setting: a change shows the shared-settings notice. SyncCommonAreaProperties
            // later overwrites it with the controller's shared value.
            set
            {
                bool updated = enableAutoLockout != value;
                this.enableAutoLockout = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets DisableLateToClose.
        /// Defines whether late to close alarms should be generated.
        /// </summary>
        [LocDisplayName("Area_Display_DisableLateToClose")]
        [LocCategory("Area_Category_AreaOpenClose", 8)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [DefaultValue(true)]
        [LocDescription("Area_Description_DisableLateToClose")]
        [RtuConfigurationBlock("RA5", 246, 1, BinaryBlockLength = 10)]
        public bool DisableLateToClose
        {
            get
            {
                return this.disableLateToClose;
            }

            // Stored as given. Both late-to-open and late-to-close flags start as true in
            // setDefaultValue and are written per area by GetPropertiesToSave.
            set
            {
                this.disableLateToClose = value;
            }
        }

        /// <summary>
        /// Gets or sets DisableLateToOpen.
        /// Defines whether late to open alarms should be generated.
        /// </summary>
        [LocDisplayName("Area_Display_DisableLateToOpen")]
        [LocCategory("Area_Category_AreaOpenClose", 8)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(true)]
        [LocDescription("Area_Description_DisableLateToOpen")]
        [RtuConfigurationBlock("RA5", 246, 1, BinaryBlockLength = 10)]
        public bool DisableLateToOpen
        {
            get
            {
                return this.disableLateToOpen;
            }

            set
            {
                this.disableLateToOpen = value;
            }
        }

        /// <summary>
        /// Gets or sets PreventSetAutosetWhenInAlarm.
        /// Defines whether to prevent the setting alarms should prevent the autoset.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Autoset")]
        [LocDisplayName("Area_Display_PreventSetAutosetWhenInAlarm")]
        [LocCategory("Area_Category_AreaOpenClose", 8)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [DefaultValue(true)]
        [CommonProperty]
        [LocDescription("Area_Description_PreventSetAutosetWhenInAlarm")]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool PreventSetAutosetWhenInAlarm
        {
            get
            {
                return this.preventSetAutosetWhenInAlarm;
            }

            // Common setting, so the notice appears on change. setDefaultValue starts the backing
            // field at false directly, without going through this setter.
            set
            {
                bool updated = preventSetAutosetWhenInAlarm != value;
                this.preventSetAutosetWhenInAlarm = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the area objects (e.g. readers of this area).
        /// </summary>
        [LocDisplayName("Area_Display_AreaObjects")]
        [LocCategory("Area_Category_AreaContent", 2)]
        [MainProperty(true)]
        [LocDescription("Area_Description_AreaObjects")]
        public AreaContent AreaObjects
        {
            get
            {
                // The content is created lazily from SiteId, Controller and Id as they are at the
                // first read. Reading AreaObjects, directly or through AlveVikAreaInfo,
                // SelectionListForDropDown, GuardHours or ServiceAccessHours, before those
                // identifiers are set binds the content to the earlier values.
                if (this.areaObjects == null)
                {
                    this.areaObjects = new AreaContent(this.SiteId, this.Controller, this.Id);
                }

                return this.areaObjects;
            }

            // Replacing the content does not dispose the previous instance. Dispose only disposes
            // whatever instance is held at that time.
            set
            {
                this.areaObjects = value;
            }
        }

        /// <summary>
        /// Gets or sets the IDs of areas that are relatives to this area (separated by spaces).
        /// </summary>
        [LocDisplayName("Area_Display_LinkedAreas")]
        [LocCategory("Area_Category_AreaLinkage", 7)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [Editor(typeof(LinkedAreaCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LinkedAreaCollectionConverter))]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Area_Description_LinkedAreas")]
        [RtuConfigurationBlock("RA3", 139, 1, OffsetChangedById = true)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
        public override string Areas
        {
            get
            {
                return this.linkedAreasString;
            }

            // The space-separated string is stored as given and is not parsed into LinkedAreaIds.
            // The two are kept separately, and LinkedAreaIds is what ValidateData,
            // LinkedAreaEnable and GetLinkedAreas read.
            set
            {
                this.linkedAreasString = value;
            }
        }

        /// <summary>
        /// Gets or sets AutoForceExit.
        /// Defines whether exiting staff would be force exited from the area.
        /// </summary>
        [LocDisplayName("Area_Display_AutoForceExit")]
        [LocCategory("Area_Category_AreaLinkage", 7)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_AutoForceExit")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool AutoForceExit
        {
            get
            {
                return this.autoForceExit;
            }

            // AutoForceExit is a common setting. Equals, SyncCommonAreaProperties and
            // GetCommonPropertiesToSave each list it by name, so adding or removing a common
            // property means changing all three places together with the setter.
            set
            {
                bool updated = this.autoForceExit != value;
                this.autoForceExit = value;

                if (updated)
                {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// Gets or sets DisableTestForLinkedAreas.
        /// Defines whether to disable the test for linked areas.
        /// </summary>
        [LocDisplayName("Area_Display_DisableTestForLinkedAreas")]
        [LocCategory("Area_Category_AreaLinkage", 7)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_DisableTestForLinkedAreas")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool DisableTestForLinkedAreas
        {
            get
            {
                return this.disableTestForLinkedAreas;
            }

            // Common setting with the usual notice on change; it is written by
            // GetCommonPropertiesToSave rather than GetPropertiesToSave.
            set
            {
                bool updated = disableTestForLinkedAreas != value;
                this.disableTestForLinkedAreas = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets EnableLateWorkForLinkedAreas.
        /// Defines whether late work should be permitted for linked relatives of this area.
        /// </summary>
        [LocDisplayName("Area_Display_EnableLateWorkForLinkedAreas")]
        [LocCategory("Area_Category_AreaLinkage", 7)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnableLateWorkForLinkedAreas")]
        [RtuConfigurationBlock("RA4", 78, 1)]
        public bool EnableLateWorkForLinkedAreas
        {
            get
            {
                return this.enableLateWorkForLinkedAreas;
            }

            // Common setting; like the other linkage options it is copied back from the controller
            // by SyncCommonAreaProperties.
            set
            {
                bool updated = enableLateWorkForLinkedAreas != value;
                this.enableLateWorkForLinkedAreas = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the alarm confirm output on the area.
        /// </summary>
        [LocDisplayName("Area_Display_AlarmConfirmOutput")]
        [LocCategory("Area_Category_AlarmConfirmation", 4)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(OutputIdConverter))]
        [DefaultValue(0)]
        [CommonProperty]
        [LocDescription("Area_Description_AlarmConfirmOutput")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Input)]
        [RtuConfigurationBlock("RA16", 9, 1, MaximumValue = 64)]
        public long AlarmConfirmOutput
        {
            get
            {
                return this.alarmConfirmOutput;
            }

            set
            {
                // The output number gets no range check: any long is stored, and only the notice
                // on change is raised. setDefaultValue starts it at zero.
                bool updated = alarmConfirmOutput != value;
                this.alarmConfirmOutput = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the alarm confirm time.
        /// </summary>
        [LocDisplayName("Area_Display_AlarmConfirmTime")]
        [LocCategory("Area_Category_AlarmConfirmation", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 4)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default1Minutes)]
        [CommonProperty]
        [LocDescription("Area_Display_AlarmConfirmTime")]
        [RtuConfigurationBlock("RA16", 8, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan AlarmConfirmTime
        {
            get
            {
                return this.alarmConfirmTime;
            }

            set
            {
                // Accepts 0 to 255 minutes inclusive. Fractional minutes such as 1.5 pass, because
                // TotalMinutes is a double.
                if ((value.TotalMinutes >= 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = alarmConfirmTime != value;
                    this.alarmConfirmTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_AlarmConfirmTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the alarm confirmation should be enabled.
        /// </summary>
        [LocDisplayName("Area_Display_EnableAlarmConfirmation")]
        [LocCategory("Area_Category_AlarmConfirmation", 4)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_EnableAlarmConfirmation")]
        [RtuConfigurationBlock("RA16", 10, 1)]
        public bool EnableAlarmConfirmation
        {
            get
            {
                return this.enableAlarmConfirmation;
            }

            // Per-area flag written by GetPropertiesToSave, while the related output, time and
            // abort window are common settings.
            set
            {
                this.enableAlarmConfirmation = value;
            }
        }

        /// <summary>
        /// Gets or sets the abort time window.
        /// </summary>
        [LocDisplayName("Area_Display_AbortWindowTime")]
        [LocCategory("Area_Category_AlarmConfirmation", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 4)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default0AbortWindowTime)]
        [CommonProperty]
        [LocDescription("Area_Display_AbortWindowTime")]
        [RtuConfigurationBlock("RA16", 35, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255)]
        public TimeSpan AbortWindowTime
        {
            get
            {
                return this.abortWindowTime;
            }

            set
            {
                // This check is in seconds, not minutes: above 0 up to 255 seconds. Example:
                // 00:04:15 (255 s) is accepted, while 00:04:16 and 00:00:00 are both rejected with
                // Area_Error_AbortWindowTime.
                if ((value.TotalSeconds > 0) && (value.TotalSeconds <= 255))
                {
                    bool updated = abortWindowTime != value;
                    this.abortWindowTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_AbortWindowTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether power/comms alarms as a tamper.
        /// </summary>
        [LocDisplayName("Area_Display_PowerCommAlarmsAsTamper")]
        [LocCategory("Area_Category_AlarmConfirmation", 4)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_PowerCommAlarmsAsTamper")]
        [RtuConfigurationBlock("RA16", 14, 1)]
        public bool PowerCommAlarmsAsTamper
        {
            get
            {
                return this.powerCommAlarmsAsTamper;
            }

            set
            {
                // Common setting; its notice follows the same change test as the other tamper flag
                // below.
                bool updated = powerCommAlarmsAsTamper != value;
                this.powerCommAlarmsAsTamper = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether power alarms as a tamper.
        /// </summary>
        [LocDisplayName("Area_Display_PowerAlarmsAsTamper")]
        [LocCategory("Area_Category_AlarmConfirmation", 4)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [CommonProperty]
        [RtuConfigurationBlock("RA16")]
        public bool PowerAlarmsAsTamper
        {
            get
            {
                return this.powerAlarmsAsTamper;
            }

            set
            {
                // Common setting; GetCommonPropertiesToSave writes it and Equals compares it.
                bool updated = powerAlarmsAsTamper != value;
                this.powerAlarmsAsTamper = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether local reporting only possible.
        /// </summary>
        [LocDisplayName("Area_Display_LocalReportingOnly")]
        [LocCategory("Area_Category_AlarmReporting", 5)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_LocalReportingOnly")]
        [RtuConfigurationBlock("RA3", 216, 1)]
        public bool LocalReportingOnly
        {
            get
            {
                return this.localReportingOnly;
            }

            // Per-area flag saved by GetPropertiesToSave; no notice is raised.
            set
            {
                this.localReportingOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ambush area should be enable.
        /// </summary>
        [LocDisplayName("Area_Display_EnableAmbushArea")]
        [LocCategory("Area_Category_Ambush", 6)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_EnableAmbushArea")]
        [RtuConfigurationBlock("RA16", 7, 1)]
        public bool EnableAmbushArea
        {
            get
            {
                return this.enableAmbushArea;
            }

            // Per-area flag, while the related AmbushTime is a common setting shared across areas.
            set
            {
                this.enableAmbushArea = value;
            }
        }

        /// <summary>
        /// Gets or sets the ambush time.
        /// </summary>
        [LocDisplayName("Area_Display_AmbushTime")]
        [LocCategory("Area_Category_Ambush", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 6)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes)]
        [CommonProperty]
        [LocDescription("Area_Description_AmbushTime")]
        [RtuConfigurationBlock("RA4", 75, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan AmbushTime
        {
            get
            {
                return this.ambushTime;
            }

            set
            {
                // Accepts 0 to 255 minutes inclusive, so zero is allowed here, unlike
                // LateOpenWarningTime. It shares the minutes error message with the other duration
                // setters.
                if ((value.TotalMinutes >= 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = ambushTime != value;
                    this.ambushTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_MinutesDuration");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets SubModeExitDelay.
        /// Defines whether the exit delay timer has to be restarted every time the staff exit door gets unsealed or not.
        /// </summary>
        [LocDisplayName("Area_Display_SubModeExitDelay")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_SubModeExitDelay")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool SubModeExitDelay
        {
            get
            {
                return this.subModeExitDelay;
            }

            set
            {
                // Common setting; the usual change test decides whether the notice appears.
                bool updated = subModeExitDelay != value;
                this.subModeExitDelay = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the area supports subareas.
        /// </summary>
        [LocDisplayName("Area_Display_EnableSubareas")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnableSubareas")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool EnableSubareas
        {
            get
            {
                return this.enableSubareas;
            }

            set
            {
                // Common setting; like EnableMasterArea it is copied from the controller on sync.
                bool updated = enableSubareas != value;
                this.enableSubareas = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the area is a master area.
        /// </summary>
        [LocDisplayName("Area_Display_EnableMasterArea")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnableMasterArea")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool EnableMasterArea
        {
            get
            {
                return this.enableMasterArea;
            }

            set
            {
                // Common setting; the notice is raised only when the stored value actually
                // changes.
                bool updated = enableMasterArea != value;
                this.enableMasterArea = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the unset can be continued if staff left are exited from the exit reader.
        /// </summary>
        [LocDisplayName("Area_Display_EnablePartialDuringExit")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnablePartialDuringExit")]
        [RtuConfigurationBlock("RA4", 78, 1)]
        public bool EnablePartialDuringExit
        {
            get
            {
                return this.enablePartialDuringExit;
            }

            set
            {
                // Common setting carried by GetCommonPropertiesToSave and
                // SyncCommonAreaProperties.
                bool updated = enablePartialDuringExit != value;
                this.enablePartialDuringExit = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the night delay feature shall be used when exiting.
        /// </summary>
        [LocDisplayName("Area_Display_EnableNightDelay")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnableNightDelay")]
        [RtuConfigurationBlock("RA4", 74, 1)]
        public bool EnableNightDelay
        {
            get
            {
                return this.enableNightDelay;
            }

            set
            {
                // Common setting; it is compared in Equals along with the other advanced options.
                bool updated = enableNightDelay != value;
                this.enableNightDelay = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether warning about the state of subareas before unsetting into this
        /// area  shall be given if the area is supporting subareas.
        /// </summary>
        [LocDisplayName("Area_Display_ShowWarningAreas")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_ShowWarningAreas")]
        [RtuConfigurationBlock("RA4", 74, 1)]
        public bool ShowWarningAreas
        {
            get
            {
                return this.showWarningAreas;
            }

            set
            {
                // Common setting; its notice depends on a real change, as in the sibling setters.
                bool updated = showWarningAreas != value;
                this.showWarningAreas = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the test result should be displayed.
        /// </summary>
        [LocDisplayName("Area_Display_DisplayTestResult")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_DisplayTestResult")]
        [RtuConfigurationBlock("RA16", 12, 1)]
        public bool DisplayTestResult
        {
            get
            {
                return this.displayTestResult;
            }

            set
            {
                // Common setting. setDefaultValue starts its field at true directly, without
                // raising the notice.
                bool updated = displayTestResult != value;
                this.displayTestResult = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the alarms needs to be prevented in order to prevent the auto isolation.
        /// </summary>
        [LocDisplayName("Area_Display_PreventAutoIsolation")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(8)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_PreventAutoIsolation")]
        [RtuConfigurationBlock("RA16", 12, 1)]
        public bool PreventAutoIsolation
        {
            get
            {
                return this.preventAutoIsolation;
            }

            set
            {
                // Common setting with the standard notice on change.
                bool updated = preventAutoIsolation != value;
                this.preventAutoIsolation = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether CID/SIA is true or not.
        /// </summary>
        [LocDisplayName("Area_Display_CidSiaReporting")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(9)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_CidSiaReporting")]
        [RtuConfigurationBlock("RA16", 36, 1)]
        public bool CidSiaReporting
        {
            get
            {
                return this.cidSiaReporting;
            }

            // Per-area flag saved by GetPropertiesToSave; no notice is raised.
            set
            {
                this.cidSiaReporting = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether multiple shifts are used for staff entry.
        /// </summary>
        [LocDisplayName("Area_Display_MultipleShifts")]
        [LocCategory("Area_Category_AdvancedAreaOptions", 3)]
        [MainProperty(false)]
        [PropertyOrder(10)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_MultipleShifts")]
        [RtuConfigurationBlock("RA16", 36, 1)]
        public bool MultipleShifts
        {
            get
            {
                return this.multipleShifts;
            }

            // Per-area flag, stored as given.
            set
            {
                this.multipleShifts = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a custom day description.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Desc")]
        [LocDisplayName("Area_Display_EnableCustomDayModeDesc")]
        [LocCategory("Area_Category_CustomTexts", 10)]
        [PropertyOrder(1)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_EnableCustomDayModeDesc")]
        [RtuConfigurationBlock("RA3", 148, 1)]
        public bool EnableCustomDayModeDesc
        {
            get
            {
                return this.enableCustomDayModeDesc;
            }

            // Per-area switch, while the text it enables is a common setting shared with the other
            // areas.
            set
            {
                this.enableCustomDayModeDesc = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom day description.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Desc")]
        [LocDisplayName("Area_Display_CustomDayModeDesc")]
        [LocCategory("Area_Category_CustomTexts", PropertyViewAttributes.LimitedLengthField, 10)]
        [PropertyOrder(2)]
        [MainProperty(false)]
        [DefaultValue("Day")]
        [CommonProperty]
        [LocDescription("Area_Description_CustomDayModeDesc")]
        [RtuConfigurationBlock("RA3", 161, 10)]
        public string CustomDayModeDesc
        {
            get
            {
                return this.customDayModeDesc;
            }

            set
            {
                // The != test on strings is ordinal, so a change only in letter case still counts
                // and shows the notice. The setter enforces no length and makes no null check.
                bool updated = customDayModeDesc != value;
                this.customDayModeDesc = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a custom night description.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Desc")]
        [LocDisplayName("Area_Display_EnableCustomNightModeDesc")]
        [LocCategory("Area_Category_CustomTexts", 10)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_EnableCustomNightModeDesc")]
        [RtuConfigurationBlock("RA3", 147, 1)]
        public bool EnableCustomNightModeDesc
        {
            get
            {
                return this.enableCustomNightModeDesc;
            }

            // Per-area switch for the night text, which is itself a common setting.
            set
            {
                this.enableCustomNightModeDesc = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom night description.
        /// </summary>
        [LocDisplayName("Area_Display_CustomNightModeDesc")]
        [LocCategory("Area_Category_CustomTexts", PropertyViewAttributes.LimitedLengthField, 10)]
        [PropertyOrder(4)]
        [MainProperty(false)]
        [DefaultValue("Night")]
        [CommonProperty]
        [LocDescription("Area_Description_CustomNightModeDesc")]
        [RtuConfigurationBlock("RA3", 151, 40)]
        public string CustomNightModeDesc
        {
            get
            {
                return this.customNightModeDesc;
            }

            set
            {
                // Same pattern as CustomDayModeDesc. The four text settings are common, so
                // SyncCommonAreaProperties replaces them with the controller's shared values.
                bool updated = this.customNightModeDesc != value;
                this.customNightModeDesc = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a custom restricted mode description.
        /// </summary>
        [LocDisplayName("Area_Display_EnableCustomRestrictedModeDesc")]
        [LocCategory("Area_Category_CustomTexts", 10)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_EnableCustomRestrictedModeDesc")]
        [RtuConfigurationBlock("RA3", 149, 1)]
        public bool EnableCustomRestrictedModeDesc
        {
            get
            {
                return this.enableCustomRestrictedModeDesc;
            }

            // Per-area switch; no notice is raised.
            set
            {
                this.enableCustomRestrictedModeDesc = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom restricted mode description.
        /// </summary>
        [LocDisplayName("Area_Display_CustomRestrictedModeDesc")]
        [LocCategory("Area_Category_CustomTexts", PropertyViewAttributes.LimitedLengthField, 10)]
        [PropertyOrder(6)]
        [MainProperty(false)]
        [DefaultValue("Restricted")]
        [CommonProperty]
        [LocDescription("Area_Description_CustomRestrictedModeDesc")]
        [RtuConfigurationBlock("RA3", 171, 30)]
        public string CustomRestrictedModeDesc
        {
            get
            {
                return this.customRestrictedModeDesc;
            }

            set
            {
                // Common text; the change test is ordinal and the value is stored unchecked.
                bool updated = customRestrictedModeDesc != value;
                this.customRestrictedModeDesc = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a custom staff type description.
        /// </summary>
        [LocDisplayName("Area_Display_EnableCustomStaffTypeDesc")]
        [LocCategory("Area_Category_CustomTexts", 10)]
        [MainProperty(false)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_EnableCustomStaffTypeDesc")]
        [RtuConfigurationBlock("RA3", 201, 1)]
        public bool EnableCustomStaffTypeDesc
        {
            get
            {
                return this.enableCustomStaffTypeDesc;
            }

            // Per-area switch, saved with the other custom-text switches.
            set
            {
                this.enableCustomStaffTypeDesc = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom staff type description.
        /// </summary>
        [LocDisplayName("Area_Display_CustomStaffTypeDesc")]
        [LocCategory("Area_Category_CustomTexts", PropertyViewAttributes.LimitedLengthField, 8, 10)]
        [PropertyOrder(8)]
        [MainProperty(false)]
        [DefaultValue("StaffTyp")]
        [CommonProperty]
        [LocDescription("Area_Description_CustomStaffTypeDesc")]
        [RtuConfigurationBlock("RA3", 202, 8)]
        public string CustomStaffTypeDesc
        {
            get
            {
                return this.customStaffTypeDesc;
            }

            set
            {
                // Common text; any string, including null, is accepted.
                bool updated = customStaffTypeDesc != value;
                this.customStaffTypeDesc = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the entry/exit beep 2 frequency.
        /// </summary>
        [LocDisplayName("Area_Display_EntryExit2BeepFrequency")]
        [LocCategory("Area_Category_EntryExitBeep", 11)]
        [MainProperty(false)]
        [DefaultValue(400)]
        [CommonProperty]
        [LocDescription("Area_Description_EntryExit2BeepFrequency")]
        // Range is 100..25500 and step is 200
        [RtuConfigurationBlock("RA4", 23, 1, MaximumValue = 25500, IncreaseInterval = 200)]
        public int EntryExit2BeepFrequency
        {
            get
            {
                return this.entryExit2BeepFrequency;
            }

            set
            {
                // The range 100 to 25500 is checked on the raw value before rounding. So 99 is
                // rejected, while 149 is accepted and rounds down to 100.
                if ((value >= 100) && (value <= 25500))
                {
                    // The rounding expression appears twice, once to detect a change and once to
                    // store the value. Both round to the nearest hundred, halves going up, using
                    // integer division. Example: 449 gives 449 % 100 = 49, below 50, so (449 /
                    // 100) * 100 = 400. 450 gives 50, so (4 + 1) * 100 = 500, and 25450 becomes
                    // 25500.
                    bool updated = entryExit2BeepFrequency != ((value % 100) >= 50 ? (value / 100 + 1) * 100 : (value / 100) * 100);
                    // Stored values are always multiples of 100, so the notice appears only when
                    // the rounded result differs. Typing 420 over a stored 400 stores 400 again
                    // and stays silent.
                    this.entryExit2BeepFrequency = (value % 100) >= 50 ? (value / 100 + 1) * 100 : (value / 100) * 100;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_EntryExit2BeepFrequency");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to report raids in engineering mode.
        /// </summary>
        [LocDisplayName("Area_Display_ReportRaidInEngineeringMode")]
        [LocCategory("Area_Category_ModeOperations", 16)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_ReportRaidInEngineeringMode")]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool ReportRaidInEngineeringMode
        {
            get
            {
                return this.reportRaidInEngineeringMode;
            }

            set
            {
                // Common setting; the notice appears on change.
                bool updated = reportRaidInEngineeringMode != value;
                this.reportRaidInEngineeringMode = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets EngineeringModeRequiresStaffToLogOnFirst.
        /// Defines whether the staff need to login before going into different modes.
        /// </summary>
        [LocDisplayName("Area_Display_EngineeringModeRequiresStaffToLogonFirst")]
        [LocCategory("Area_Category_ModeOperations", 16)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EngineeringModeRequiresStaffToLogonFirst")]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool EngineeringModeRequiresStaffToLogOnFirst
        {
            get
            {
                return this.engineeringModeRequiresStaffToLogOnFirst;
            }

            set
            {
                // Common setting, copied back by SyncCommonAreaProperties together with
                // ReportRaidInEngineeringMode.
                bool updated = engineeringModeRequiresStaffToLogOnFirst != value;
                this.engineeringModeRequiresStaffToLogOnFirst = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the remote atm duration.
        /// </summary>
        [LocDisplayName("Area_Display_RemoteAtmDuration")]
        [LocCategory("Area_Category_ModeDurations", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 15)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default15Minutes)]
        [CommonProperty]
        [LocDescription("Area_Description_RemoteAtmDuration")]
        [RtuConfigurationBlock("RA4", 5, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan RemoteAtmDuration
        {
            get
            {
                return this.remoteAtmDuration;
            }

            set
            {
                // Accepts above 0 up to 255 minutes. The same rule and Area_Error_MinutesDuration
                // message apply to RemoteModeDuration, ExitMessageBeforeExitTime and
                // TestModeDuration.
                if ((value.TotalMinutes > 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = remoteAtmDuration != value;
                    this.remoteAtmDuration = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_MinutesDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the remote mode duration.
        /// </summary>
        [LocDisplayName("Area_Display_RemoteModeDuration")]
        [LocCategory("Area_Category_ModeDurations", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 15)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default15Minutes)]
        [CommonProperty]
        [LocDescription("Area_Description_RemoteModeDuration")]
        [RtuConfigurationBlock("RA4", 6, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan RemoteModeDuration
        {
            get
            {
                return this.remoteModeDuration;
            }

            set
            {
                // Same rule as RemoteAtmDuration: zero and anything past 255 minutes are rejected
                // without changing the stored value.
                if ((value.TotalMinutes > 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = remoteModeDuration != value;
                    this.remoteModeDuration = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_MinutesDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating restricted access duration.
        /// </summary>
        [LocDisplayName("Area_Display_RestrictedAccessDuration")]
        [LocCategory("Area_Category_ModeDurations", 15)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_RestrictedAccessDuration")]
        [RtuConfigurationBlock("RA5", 244, 1, BinaryBlockLength = 10)]
        public bool RestrictedAccessDuration
        {
            get
            {
                return this.restrictedAccessDuration;
            }

            // Per-area flag stored as given.
            set
            {
                this.restrictedAccessDuration = value;
            }
        }

        /// <summary>
        /// Gets or sets the outside hour duration type.
        /// </summary>
        [LocDisplayName("Area_Display_OutsideHourDurationType")]
        [LocCategory("Area_Category_OutsideHoursAccess", 18)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(AccessTypeConverter))]
        [DefaultValue(AccessType.Duration)]
        [RefreshProperties(RefreshProperties.All)]
        [CommonProperty]
        [LocDescription("Area_Description_OutsideHourDurationType")]
        [RtuConfigurationBlock("RA4", 4, 1)]
        public AccessType OutsideHourDurationType
        {
            get
            {
                return this.outsideHourAccessType;
            }

            // Changing the type does not re-check OutsideHourDuration, but the duration setter
            // reads this type. To store 0 or 255 minutes, set the type to NoAccess or Permanent
            // first. Example: with type Duration, assigning 255 minutes is rejected; after
            // switching to Permanent the same assignment succeeds.
            set
            {
                bool updated = outsideHourAccessType != value;
                this.outsideHourAccessType = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the outside hour duration.
        /// </summary>
        [LocDisplayName("Area_Display_OutsideHourDuration")]
        [LocCategory("Area_Category_OutsideHoursAccess", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 18)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(AccessTypeDependantAndHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default15Minutes)]
        [CommonProperty]
        [LocDescription("Area_Description_OutsideHourDuration")]
        [RtuConfigurationBlock("RA4", 4, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 254)]
        public TimeSpan OutsideHourDuration
        {
            get
            {
                return this.outsideHourDuration;
            }

            set
            {
                // Accepted values: any duration above 0 and below 255 minutes whatever the type,
                // exactly 0 only when the type is NoAccess, and exactly 255 only when it is
                // Permanent. Example: 254 minutes with Permanent is accepted, while 0 with
                // Duration is rejected with Area_Error_OutsideHourDuration.
                if (((value.TotalMinutes > 0) && (value.TotalMinutes < 255))
                    || (value.TotalMinutes == 0 && this.OutsideHourDurationType == AccessType.NoAccess)
                    || (value.TotalMinutes == 255 && this.OutsideHourDurationType == AccessType.Permanent))
                {
                    // The change is detected before the store, as in the other common setters, but
                    // the notice below has extra conditions.
                    bool updated = outsideHourDuration != value;
                    this.outsideHourDuration = value;
                    // The notice is suppressed for three type and value pairs even when the value
                    // changed: 15 minutes with Duration, 0 with NoAccess, and 255 with Permanent.
                    // Example: changing from 30 to 15 minutes under Duration stores 15 silently,
                    // while changing to 16 shows the notice.
                    if (updated && (value.TotalMinutes != 15 || this.OutsideHourDurationType != AccessType.Duration)
                        && (value.TotalMinutes != 0 || this.OutsideHourDurationType != AccessType.NoAccess)
                        && (value.TotalMinutes != 255 || this.OutsideHourDurationType != AccessType.Permanent))
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_OutsideHourDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the area can be set outside the regular opening hours.
        /// </summary>
        [LocDisplayName("Area_Display_AllowOutsideHours")]
        [LocCategory("Area_Category_OutsideHoursAccess", 18)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_AllowOutsideHours")]
        [RtuConfigurationBlock("RA5", 244, 1, BinaryBlockLength = 10)]
        public bool AllowOutsideHours
        {
            get
            {
                return this.allowOutsideHours;
            }

            // Per-area flag, saved by GetPropertiesToSave.
            set
            {
                this.allowOutsideHours = value;
            }
        }

        /// <summary>
        /// Gets or sets the access control time for ATM staff.
        /// </summary>
        [LocDisplayName("Area_Display_AtmHours")]
        [LocCategory("Area_Category_OperationalHours", 17)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [LocDescription("Area_Description_AtmHours")]
        [RtuConfigurationBlock("RA6")]
        public AccessSchedule AtmHours
        {
            get
            {
                // Created on first read, so this getter never returns null. Every read also
                // refreshes the schedule's DisplayProvider from this area.
                if (this.atmHours == null)
                {
                    this.atmHours = new AccessSchedule();
                }

                this.atmHours.DisplayProvider = this.DisplayProvider;
                return this.atmHours;
            }

            set
            {
                // The assigned schedule is dereferenced immediately, so the value must not be
                // null.
                this.atmHours = value;
                this.atmHours.DisplayProvider = this.DisplayProvider;
            }
        }

        /// <summary>
        /// Gets or sets the access control schedule for cleaning staff.
        /// </summary>
        [LocDisplayName("Area_Display_CleanerHours")]
        [LocCategory("Area_Category_OperationalHours", 17)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [LocDescription("Area_Description_CleanerHours")]
        [RtuConfigurationBlock("RA6")]
        public AccessSchedule CleanerHours
        {
            get
            {
                if (this.cleanerHours == null)
                {
                    this.cleanerHours = new AccessSchedule();
                }

                this.cleanerHours.DisplayProvider = this.DisplayProvider;
                return this.cleanerHours;
            }

            set
            {
                this.cleanerHours = value;
                this.cleanerHours.DisplayProvider = this.DisplayProvider;
            }
        }

        /// <summary>
        /// Gets or sets the access control time for guard staff.
        /// </summary>
        [LocDisplayName("Area_Display_GuardHours")]
        [LocCategory("Area_Category_OperationalHours", 17)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [CommonProperty]
        [LocDescription("Area_Description_GuardHours")]
        [RtuConfigurationBlock("RA7")]
        public FixedAccessSchedule GuardHours
        {
            get
            {
                // Same lazy creation as AtmHours. The getter also copies the drop-down selection
                // list, which comes from AreaObjects and so creates the area content if it does
                // not exist yet.
                if (this.guardHours == null)
                {
                    this.guardHours = new FixedAccessSchedule();
                }

                this.guardHours.DisplayProvider = this.DisplayProvider;
                this.guardHours.SelectionListForDropdown = this.SelectionListForDropDown;
                return this.guardHours;
            }

            set
            {
                // The provider and the selection list are pushed on assignment too, so a schedule
                // taken from another area is wired to this one. A null value would be dereferenced
                // here.
                this.guardHours = value;
                this.guardHours.DisplayProvider = this.DisplayProvider;
                this.guardHours.SelectionListForDropdown = this.SelectionListForDropDown;
            }
        }

        /// <summary>
        /// Gets or sets the normal hours schedule.
        /// </summary>
        [LocDisplayName("Area_Display_NormalHours")]
        [LocCategory("Area_Category_OperationalHours", 17)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [LocDescription("Area_Description_NormalHours")]
        [RtuConfigurationBlock("RA5")]
        public BranchHourSchedule NormalHours
        {
            get
            {
                // Unlike the access schedules, this getter creates nothing. The object is chosen
                // by the AreaType and NoDayMode setters, and the schedule count recognises only
                // the Normal, NormalNoDayMode and NormalVault classes; a schedule of any other
                // class contributes no keys.
                return this.normalHours;
            }

            set
            {
                // Assigning directly bypasses the class selection in AreaType and NoDayMode and
                // does not set a DisplayProvider.
                this.normalHours = value;
            }
        }

        /// <summary>
        /// Gets or sets the service access hours.
        /// </summary>
        [LocDisplayName("Area_Display_ServiceAccessHours")]
        [LocCategory("Area_Category_OperationalHours", 17)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [CommonProperty]
        [LocDescription("Area_Description_ServiceAccessHours")]
        [RtuConfigurationBlock("RA7")]
        public ServiceAccessHours ServiceAccessHours
        {
            get
            {
                // Created on demand like GuardHours, including the selection list pulled through
                // AreaObjects.
                if (this.serviceAccessHours == null)
                {
                    this.serviceAccessHours = new ServiceAccessHours();
                }

                this.serviceAccessHours.DisplayProvider = this.DisplayProvider;
                this.serviceAccessHours.SelectionListForDropdown = this.SelectionListForDropDown;
                return this.serviceAccessHours;
            }

            set
            {
                // The value is dereferenced right away, so it must not be null.
                this.serviceAccessHours = value;
                this.serviceAccessHours.DisplayProvider = this.DisplayProvider;
                this.serviceAccessHours.SelectionListForDropdown = this.SelectionListForDropDown;
            }
        }

        /// <summary>
        /// Gets or sets the temporary hours schedule.
        /// </summary>
        [LocDisplayName("Area_Display_TemporaryHours")]
        [LocCategory("Area_Category_OperationalHours", 17)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [LocDescription("Area_Description_TemporaryHours")]
        [RtuConfigurationBlock("RA5")]
        public BranchHourSchedule TemporaryHours
        {
            get
            {
                return this.temporaryHours;
            }

            set
            {
                // Like NormalHours, this setter performs no class selection and sets no provider.
                // The schedule count recognises only the Temporary, TemporaryNoDayMode and
                // TemporaryVault classes.
                this.temporaryHours = value;
            }
        }

        /// <summary>
        /// Gets or sets the time that specifies how long the exit message should be displayed
        /// before unsealing the staff exit door.
        /// </summary>
        [LocDisplayName("Area_Display_ExitMessageBeforeExitTime")]
        [LocCategory("Area_Category_KeypadSettings", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 13)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes )]
        [CommonProperty]
        [LocDescription("Area_Description_ExitMessageBeforeExitTime")]
        [RtuConfigurationBlock("RA4", 16, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan ExitMessageBeforeExitTime
        {
            get
            {
                return this.exitMessageBeforeExitTime;
            }

            set
            {
                // Above 0 up to 255 minutes, with the same rule and message as the other mode
                // durations.
                if ((value.TotalMinutes > 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = exitMessageBeforeExitTime != value;
                    this.exitMessageBeforeExitTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_MinutesDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the beep on entry is enabled or not.
        /// </summary>
        [LocDisplayName("Area_Display_BeepOnEntry")]
        [LocCategory("Area_Category_KeypadSettings", 13)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(true)]
        [LocDescription("Area_Description_BeepOnEntry")]
        [RtuConfigurationBlock("RA3", 99, 1, OffsetChangedById = true)]
        public bool BeepOnEntry
        {
            get
            {
                return this.beepOnEntry;
            }

            // BeepOnEntry, BeepOnExit, BeepOnWarningMessage and EnableWelcomeMessage all start
            // true in setDefaultValue. They are per-area settings written by GetPropertiesToSave.
            set
            {
                this.beepOnEntry = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the beep on exit is enabled or not.
        /// </summary>
        [LocDisplayName("Area_Display_BeepOnExit")]
        [LocCategory("Area_Category_KeypadSettings", 13)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [DefaultValue(true)]
        [LocDescription("Area_Description_BeepOnExit")]
        [RtuConfigurationBlock("RA3", 99, 1, OffsetChangedById = true)]
        public bool BeepOnExit
        {
            get
            {
                return this.beepOnExit;
            }

            set
            {
                this.beepOnExit = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the beep on warning message is enabled or not.
        /// </summary>
        [LocDisplayName("Area_Display_BeepOnWarningMessage")]
        [LocCategory("Area_Category_KeypadSettings", 13)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [DefaultValue(true)]
        [LocDescription("Area_Description_BeepOnWarningMessage")]
        [RtuConfigurationBlock("RA3", 99, 1, OffsetChangedById = true)]
        public bool BeepOnWarningMessage
        {
            get
            {
                return this.beepOnWarningMessage;
            }

            set
            {
                this.beepOnWarningMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the welcome message is enabled or not.
        /// </summary>
        [LocDisplayName("Area_Display_EnableWelcomeMessage")]
        [LocCategory("Area_Category_KeypadSettings", 13)]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [DefaultValue(true)]
        [LocDescription("Area_Description_EnableWelcomeMessage")]
        [RtuConfigurationBlock("RA3", 99, 1, OffsetChangedById = true)]
        public bool EnableWelcomeMessage
        {
            get
            {
                return this.enableWelcomeMessage;
            }

            set
            {
                this.enableWelcomeMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the F3 input shall be used to trigger.
        /// </summary>
        [LocDisplayName("Area_Display_F3ToTrigger")]
        [LocCategory("Area_Category_KeypadSettings", 13)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_F3ToTrigger")]
        [RtuConfigurationBlock("RA16", 15, 1)]
        public bool F3ToTrigger
        {
            get
            {
                return this.f3ToTrigger;
            }

            // Per-area flag that starts false; F4ToTrigger below is handled the same way.
            set
            {
                this.f3ToTrigger = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the F4 input shall be used to trigger.
        /// </summary>
        [LocDisplayName("Area_Display_F4ToTrigger")]
        [LocCategory("Area_Category_KeypadSettings", 13)]
        [PropertyOrder(7)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_F4ToTrigger")]
        [RtuConfigurationBlock("RA16", 15, 1)]
        public bool F4ToTrigger
        {
            get
            {
                return this.f4ToTrigger;
            }

            set
            {
                this.f4ToTrigger = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the briefcase window shall be activated or not.
        /// </summary>
        [LocDisplayName("Area_Display_BriefcaseWindowActive")]
        [LocCategory("Area_Category_LateWorkOrBriefcase", 14)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("Area_Description_BriefcaseWindowActive")]
        [RtuConfigurationBlock("RA4", 77, 1)]
        public bool BriefcaseWindowActive
        {
            get
            {
                return this.briefcaseWindowActive;
            }

            // Per-area flag, while the briefcase type and duration it governs are common settings.
            set
            {
                this.briefcaseWindowActive = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the briefcase window.
        /// </summary>
        [LocDisplayName("Area_Display_BriefcaseWindowType")]
        [LocCategory("Area_Category_LateWorkOrBriefcase", 14)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(BriefcaseTypeConverter))]
        [DefaultValue(BriefcaseType.Duration)]
        [RefreshProperties(RefreshProperties.All)]
        [CommonProperty]
        [LocDescription("Area_Description_BriefcaseWindowType")]
        [RtuConfigurationBlock("RA4", 15, 1)]
        public BriefcaseType BriefcaseWindowType
        {
            get
            {
                return this.briefcaseWindowType;
            }

            set
            {
                // As with OutsideHourDurationType, the duration setter reads this type, so set
                // Unlimited before assigning 255 minutes to BriefcaseWindowDuration.
                bool updated = briefcaseWindowType != value;
                this.briefcaseWindowType = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the briefcase window duration.
        /// </summary>
        [LocDisplayName("Area_Display_BriefcaseWindowDuration")]
        [LocCategory("Area_Category_LateWorkOrBriefcase", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 14)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(BriefcaseTypeDependantAndHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes)]
        [CommonProperty]
        [LocDescription("Area_Description_BriefcaseWindowDuration")]
        [RtuConfigurationBlock("RA4", 15, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 254)]
        public TimeSpan BriefcaseWindowDuration
        {
            get
            {
                return this.briefcaseWindowDuration;
            }

            set
            {
                // Accepts above 0 and below 255 minutes for any type, and exactly 255 only when
                // BriefcaseWindowType is Unlimited. Zero is always rejected.
                if (((value.TotalMinutes > 0) && (value.TotalMinutes < 255))
                    || (value.TotalMinutes == 255 && this.BriefcaseWindowType == BriefcaseType.Unlimited))
                    {
                    bool updated = briefcaseWindowDuration != value;
                    this.briefcaseWindowDuration = value;
                    // The notice is suppressed for 5 minutes with type Duration and for 255
                    // minutes with Unlimited. Example: changing from 10 to 5 minutes under
                    // Duration is silent, while 10 to 6 shows the notice.
                    if (updated && (value.TotalMinutes != 5 || this.BriefcaseWindowType != BriefcaseType.Duration)
                        && (value.TotalMinutes != 255 || this.BriefcaseWindowType != BriefcaseType.Unlimited))
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_BriefcaseWindowDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether late work shall be extended or not.
        /// </summary>
        [LocDisplayName("Area_Display_EnableExtendedLateWork")]
        [LocCategory("Area_Category_LateWorkOrBriefcase", 14)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnableExtendedLateWork")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool EnableExtendedLateWork
        {
            get
            {
                return this.enableExtendedLateWork;
            }

            set
            {
                // Common setting; SyncCommonAreaProperties copies it from the controller.
                bool updated = enableExtendedLateWork != value;
                this.enableExtendedLateWork = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only user of area 1 can extend late work, or not.
        /// </summary>
        [LocDisplayName("Area_Display_ExtendedLateWorkForArea1Only")]
        [LocCategory("Area_Category_LateWorkOrBriefcase", 14)]
        [MainProperty(false)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_ExtendedLateWorkForArea1Only")]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool ExtendedLateWorkForArea1Only
        {
            get
            {
                return this.extendedLateWorkForArea1Only;
            }

            set
            {
                // Common setting, compared in Equals and written by GetCommonPropertiesToSave.
                bool updated = extendedLateWorkForArea1Only != value;
                this.extendedLateWorkForArea1Only = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether pending alarms are enabled or not.
        /// </summary>
        [LocDisplayName("Area_Display_EnablePendingAlarms")]
        [LocCategory("Area_Category_PendingAlarms", 19)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_EnablePendingAlarms")]
        [RtuConfigurationBlock("RA4", 20, 1)]
        public bool EnablePendingAlarms
        {
            get
            {
                return this.enablePendingAlarms;
            }

            set
            {
                // Common setting, while the pending count and time below are per-area values.
                bool updated = enablePendingAlarms != value;
                this.enablePendingAlarms = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating amount of pending delays.
        /// </summary>
        [LocDisplayName("Area_Display_PendingDelayCount")]
        [LocCategory("Area_Category_PendingAlarms", 19)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(0)]
        [LocDescription("Area_Description_PendingDelayCount")]
        [RtuConfigurationBlock("RA3", 99, 1, MaximumValue = 3, OffsetChangedById = true)]
        public int PendingDelayCount
        {
            get
            {
                return this.pendingDelayCount;
            }

            set
            {
                // Accepts 0 to 3 inclusive. No notice is raised because this is a per-area
                // setting.
                if ((value >= 0) && (value <= 3))
                {
                    this.pendingDelayCount = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_PendingDelayCount");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pending delay time.
        /// </summary>
        [LocDisplayName("Area_Display_PendingDelayTime")]
        [LocCategory("Area_Category_PendingAlarms", PropertyViewAttributes.TimeFormattedField, "00:00:00", ':', 19)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(Common.HourMinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default30Seconds)]
        [LocDescription("Area_Description_PendingDelayTime")]
        [RtuConfigurationBlock("RA3", 107, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 7620, OffsetChangedById = true)]
        public TimeSpan PendingDelayTime
        {
            get
            {
                return this.pendingDelayTime;
            }

            set
            {
                // Checked in seconds: above 0 up to 7620 seconds, which is 2 hours 7 minutes.
                // Example: the default 00:00:30 is accepted, while 02:07:01 and zero are rejected.
                if ((value.TotalSeconds > 0) && (value.TotalSeconds <= 7620))
                {
                    this.pendingDelayTime = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_PendingDelayTime");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the alternative log-on description.
        /// </summary>
        [LocDisplayName("Area_Display_AlternateLogonDesc")]
        [LocCategory("Area_Category_Softkeys", 20)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(LogOnDescConverter))]
        [DefaultValue(LogOnDesc.None)]
        [LocDescription("Area_Description_AlternateLogonDesc")]
        [RtuConfigurationBlock("RA3", 210, 1)]
        public LogOnDesc AlternateLogOnDesc
        {
            get
            {
                return this.alternateLogOnDesc;
            }

            // Per-area value written by enum name; it starts as LogOnDesc.None.
            set
            {
                this.alternateLogOnDesc = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether soft keys are disabled or not.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Softkeys")]
        [LocDisplayName("Area_Display_DisableSoftkeys")]
        [LocCategory("Area_Category_Softkeys", 20)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_DisableSoftkeys")]
        [RtuConfigurationBlock("RA4", 20, 1)]
        public bool DisableSoftkeys
        {
            get
            {
                return this.disableSoftkeys;
            }

            set
            {
                // Common setting with the usual notice on change.
                bool updated = disableSoftkeys != value;
                this.disableSoftkeys = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether soft keys shall be ignored for unsealing inputs.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Softkey")]
        [LocDisplayName("Area_Display_IgnoreSoftkeyForUnsealedInputs")]
        [LocCategory("Area_Category_Softkeys", 20)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_IgnoreSoftkeyForUnsealedInputs")]
        [RtuConfigurationBlock("RA4", 78, 1)]
        public bool IgnoreSoftkeyForUnsealedInputs
        {
            get
            {
                return this.ignoreSoftkeyForUnsealedInputs;
            }

            set
            {
                // Common setting; the softkey options are all carried by the common save and sync
                // paths.
                bool updated = ignoreSoftkeyForUnsealedInputs != value;
                this.ignoreSoftkeyForUnsealedInputs = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether soft keys follow day/night keys.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Softkeys")]
        [LocDisplayName("Area_Display_SoftkeysFollowsDayNightKeys")]
        [LocCategory("Area_Category_Softkeys", 20)]
        [MainProperty(false)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Area_Description_SoftkeysFollowsDayNightKeys")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool SoftkeysFollowsDayNightKeys
        {
            get
            {
                return this.softkeysFollowsDayNightKeys;
            }

            set
            {
                // Common setting; a real change shows the notice.
                bool updated = softkeysFollowsDayNightKeys != value;
                this.softkeysFollowsDayNightKeys = value;
                if (updated)
                    this.displayCommonProperty();
            }
        }

        /// <summary>
        /// Gets or sets the test mode duration.
        /// </summary>
        [LocDisplayName("Area_Display_TestModeDuration")]
        [LocCategory("Area_Category_TestOptions", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 21)]
        [MainProperty(false)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default30Minutes )]
        [CommonProperty]
        [LocDescription("Area_Description_TestModeDuration")]
        [RtuConfigurationBlock("RA4", 3, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan TestModeDuration
        {
            get
            {
                return this.testModeDuration;
            }

            set
            {
                // Above 0 up to 255 minutes. setDefaultValue starts it at 30 minutes.
                if ((value.TotalMinutes > 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = testModeDuration != value;
                    this.testModeDuration = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_MinutesDuration");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the entry delay timespan value (3 : 0 to 255 seconds).
        /// </summary>
        [LocDisplayName("Area_Display_EntryDelayTime1")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default30Seconds)]
        [LocDescription("Area_Description_EntryDelayTime1")]
        [RtuConfigurationBlock("RA3", 83, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255, OffsetChangedById = true)]
        public TimeSpan EntryDelayTime1
        {
            get
            {
                return this.entryDelayTime1;
            }

            set
            {
                // The setter accepts 0 to 255 seconds inclusive. ValidateData(propName, newValue)
                // uses a narrower range for these four delays, above 0 up to 255 seconds, so zero
                // passes here but fails there.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 255))
                {
                    this.entryDelayTime1 = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_DelayTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the entry delay time span value (7 : 0 to 255 seconds).
        /// </summary>
        [LocDisplayName("Area_Display_EntryDelayTime2")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default30Seconds)]
        [LocDescription("Area_Description_EntryDelayTime2")]
        [RtuConfigurationBlock("RA3", 91, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255, OffsetChangedById = true)]
        public TimeSpan EntryDelayTime2
        {
            get
            {
                return this.entryDelayTime2;
            }

            set
            {
                // Same 0 to 255 second rule and Area_Error_DelayTime message as EntryDelayTime1.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 255))
                {
                    this.entryDelayTime2 = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_DelayTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the exit delay time span value (1 : 0 to 255 seconds).
        /// </summary>
        [LocDisplayName("Area_Display_ExitDelayTime1")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default30Seconds)]
        [LocDescription("Area_Description_ExitDelayTime1")]
        [RtuConfigurationBlock("RA3", 67, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255, OffsetChangedById = true)]
        public TimeSpan ExitDelayTime1
        {
            get
            {
                return this.exitDelayTime1;
            }

            set
            {
                // Same bounds as the entry delays; a rejected value keeps the previous exit delay.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 255))
                {
                    this.exitDelayTime1 = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_DelayTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the exit delay time span value (2 : 0 to 255 seconds).
        /// </summary>
        [LocDisplayName("Area_Display_ExitDelayTime2")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default30Seconds)]
        [LocDescription("Area_Description_ExitDelayTime2")]
        [RtuConfigurationBlock("RA3", 75, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255, OffsetChangedById = true)]
        public TimeSpan ExitDelayTime2
        {
            get
            {
                return this.exitDelayTime2;
            }

            set
            {
                // Same 0 to 255 second window as the other three delay timers.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 255))
                {
                    this.exitDelayTime2 = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_DelayTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the holdoff timer.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Holdoff")]
        [LocDisplayName("Area_Display_HoldoffTimer")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(false)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default1Minutes)]
        [LocDescription("Area_Description_HoldoffTimer")]
        [RtuConfigurationBlock("RA3", 115, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 1275, IncreaseInterval = 10, OffsetChangedById = true)]
        public TimeSpan HoldoffTimer
        {
            get
            {
                return this.holdoffTimer;
            }

            set
            {
                // The setter accepts 0 to 1275 seconds inclusive, and ValidateData also requires a
                // whole multiple of 5 seconds. Example: 00:01:02 (62 s) is stored here, but
                // ValidateData then reports Area_Error_HoldoffTimerNotMultipleOfFive. 00:21:15
                // (1275 s) passes both.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 1275))
                {
                    this.holdoffTimer = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_HoldTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the holdon timer.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Holdon")]
        [LocDisplayName("Area_Display_HoldonTimer")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(false)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default1Minutes)]
        [LocDescription("Area_Description_HoldonTimer")]
        [RtuConfigurationBlock("RA3", 123, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 1275, IncreaseInterval = 10, OffsetChangedById = true)]
        public TimeSpan HoldonTimer
        {
            get
            {
                return this.holdonTimer;
            }

            set
            {
                // Same bounds as HoldoffTimer. ValidateData applies its multiple-of-5 check to
                // this value right after the holdoff check.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 1275))
                {
                    this.holdonTimer = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_HoldTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the anti false timer.
        /// </summary>
        [LocDisplayName("Area_Display_AntiFalseTimer")]
        [LocCategory("Area_Category_GeneralTimers", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 12)]
        [MainProperty(false)]
        [PropertyOrder(7)]
        [TypeConverter(typeof(Common.MinSecConverter))]
        [CommonProperty]
        [LocDescription("Area_Description_AntiFalseTimer")]
        [RtuConfigurationBlock("RA4", 73, 1)]
        public TimeSpan AntiFalseTimer
        {
            get
            {
                return this.antiFalseTimer;
            }

            set
            {
                // Accepts 0 to 255 seconds inclusive. This is a common setting, so the notice
                // shows on change.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 255))
                {
                    bool updated = antiFalseTimer != value;
                    this.antiFalseTimer = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_AntiFalseTimer");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the lock de-bounce timespan value (3 : 0 to 15 seconds).
        /// </summary>
        [LocDisplayName("Area_Display_LockDebounceTime")]
        [LocCategory("Area_Category_LockSettings", 22)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [CommonProperty]
        [LocDescription("Area_Description_LockDebounceTime")]
        [RtuConfigurationBlock("RA4", 72, 1)]
        public TimeSpan LockDebounceTime
        {
            get
            {
                return this.lockDebounceTime;
            }

            set
            {
                // Accepts 0 to 15 seconds inclusive. Fractional seconds pass because TotalSeconds
                // is a double.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 15))
                {
                    bool updated = lockDebounceTime != value;
                    this.lockDebounceTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_LockDebounceTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the final lock de-bounce timespan value (4 : 0 to 15 seconds).
        /// </summary>
        [LocDisplayName("Area_Display_FinalLockDebounceTime")]
        [LocCategory("Area_Category_LockSettings", 22)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [CommonProperty]
        [LocDescription("Area_Description_FinalLockDebounceTime")]
        [RtuConfigurationBlock("RA4", 72, 1)]
        public TimeSpan FinalLockDebounceTime
        {
            get
            {
                return this.finalLockDebounceTime;
            }

            set
            {
                // Same 0 to 15 second window as LockDebounceTime, with its own error message.
                if ((value.TotalSeconds >= 0) && (value.TotalSeconds <= 15))
                {
                    bool updated = finalLockDebounceTime != value;
                    this.finalLockDebounceTime = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_FinalLockDebounceTime");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ATM Accessed.
        /// </summary>
        [LocDisplayName("Area_Display_AtmAccessed")]
        [LocCategory("Area_Category_AtmSettings", 23)]
        [MainProperty(false)]
        [PropertyOrder(1)]
        [CommonProperty]
        [LocDescription("Area_Description_AtmAccessed")]
        [RtuConfigurationBlock("RA4", 74, 1)]
        public int AtmAccessed
        {
            get
            {
                return this.atmAccessed;
            }

            set
            {
                // Integer range 0 to 15 inclusive; 16 or -1 are rejected with
                // Area_Error_AtmAccessed.
                if ((value >= 0) && (value <= 15))
                {
                    bool updated = atmAccessed != value;
                    this.atmAccessed = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_AtmAccessed");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ATM Predelay.
        /// </summary>
        [CodeAnalysisSuppression("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Predelay")]
        [LocDisplayName("Area_Display_AtmPredelay")]
        [LocCategory("Area_Category_AtmSettings", PropertyViewAttributes.TimeFormattedField, "00:00", ':', 23)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(Common.HourMinConverter))]
        [CommonProperty]
        [LocDescription("Area_Description_AtmPredelay")]
        [RtuConfigurationBlock("RA16", 3, 1)]
        public TimeSpan AtmPredelay
        {
            get
            {
                return this.atmPredelay;
            }

            set
            {
                // The lower bound is tested in seconds and the upper bound in minutes, giving 0 up
                // to 255 minutes inclusive. Example: 04:15 (255 min) is accepted, while 04:15:01
                // is rejected because TotalMinutes is then slightly above 255.
                if ((value.TotalSeconds >= 0) && (value.TotalMinutes <= 255))
                {
                    bool updated = atmPredelay != value;
                    this.atmPredelay = value;
                    if (updated)
                        this.displayCommonProperty();
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("Area_Error_AtmPredelay");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets site management interface to get all connected area objects with nessesary information.
        /// </summary>
        [Browsable(false)]
        public override DataTable AlveVikAreaInfo
        {
            get
            {
                // Goes through AreaObjects, so the first read creates the area content.
                return this.AreaObjects.AlveVikAreaInfo;
            }
        }

        /// <summary>
        /// Gets or sets site management interface to get all object types to show them in drop downs.
        /// </summary>
        [Browsable(false)]
        public override IDisplayCheckedListBox SelectionListForDropDown
        {
            get
            {
                // Both directions go through AreaObjects. The GuardHours and ServiceAccessHours
                // getters read this list and hand it to their schedules.
                return this.AreaObjects.SelectionListForDropDown;
            }

            set
            {
                this.AreaObjects.SelectionListForDropDown = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object has relatives.
        /// </summary>
        [Browsable(false)]
        public bool LinkedAreaEnable
        {
            get
            {
                // LinkedAreaIds is never null, so an area without links reports false instead of
                // failing.
                return this.LinkedAreaIds.Count > 0;
            }
        }

        /// <summary>
        /// Gets the list of linked area Ids.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ArrayList LinkedAreaIds
        {
            get
            {
                // The list field is NonSerialized, so after binary deserialization it is null. The
                // getter then recreates an empty list; ids held before serialization are not
                // restored.
                if (this.linkedAreaIds == null)
                {
                    this.linkedAreaIds = new System.Collections.ArrayList();
                }

                return this.linkedAreaIds;
            }

            set
            {
                this.linkedAreaIds = value;
            }
        }

        /// <summary>
        /// Gets or sets areas have no physical id.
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
                // The incoming value is discarded, and -1 is passed to the base instead.
                base.PhysicalId = -1;
            }
        }

        #endregion Properties

        /// <summary>
        /// Adds all attributes to collection where the data can be saved from.
        /// </summary>
        /// <param name="propertiesToFill">
        /// Datatable where the properties of the object will be added.
        /// </param>
        /// <param name="addClassProperty">
        /// Needed to say if the _ClassName property should be added.
        /// </param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // Throws before anything is written, so a null table leaves no partial output.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // When requested, the concrete type name is written first, under the key
                // __ClassName with an empty prefix.
                AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            }

            // Passing false stops the base from adding the class name a second time. The base
            // properties are written before the area-specific ones.
            base.GetPropertiesToSave(propertiesToFill, false);

            // Only per-area settings are written here. The CommonProperty settings go out through
            // GetCommonPropertiesToSave instead. Enums are written by name through ToString.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ShortName", this.ShortName);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AreaType", this.AreaType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DisableVaultWarnings", this.DisableVaultWarnings);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "NoDayMode", this.NoDayMode);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableCustomNightModeDesc", this.EnableCustomNightModeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableCustomDayModeDesc", this.EnableCustomDayModeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableCustomRestrictedModeDesc", this.EnableCustomRestrictedModeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableCustomStaffTypeDesc", this.EnableCustomStaffTypeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "BeepOnEntry", this.BeepOnEntry);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "BeepOnExit", this.BeepOnExit);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "BeepOnWarningMessage", this.BeepOnWarningMessage);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableWelcomeMessage", this.EnableWelcomeMessage);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "F3ToTrigger", this.F3ToTrigger);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "F4ToTrigger", this.F4ToTrigger);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "PendingDelayCount", this.PendingDelayCount);
            // TimeSpans are stored as Ticks, counts of 100-nanosecond units. Example: the default
            // 30-second pending delay is written as 300000000.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "PendingDelayTime", this.PendingDelayTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AlternateLogOnDesc", this.AlternateLogOnDesc.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableAmbushArea", this.EnableAmbushArea);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "CidSiaReporting", this.CidSiaReporting);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "MultipleShifts", this.MultipleShifts);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AlarmRestoreUserTypes", this.AlarmRestoreUserTypes.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EntryDelayTime1", this.EntryDelayTime1.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EntryDelayTime2", this.EntryDelayTime2.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ExitDelayTime1", this.ExitDelayTime1.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ExitDelayTime2", this.ExitDelayTime2.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "HoldoffTimer", this.HoldoffTimer.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "HoldonTimer", this.HoldonTimer.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "LocalReportingOnly", this.LocalReportingOnly);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ReminderTimer", this.ReminderTimer.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ReminderUserType", this.ReminderUserType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ApplyAlarmYearlyCalendar", this.ApplyAlarmYearlyCalendar);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AllowOutsideHours", this.AllowOutsideHours);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "RestrictedAccessDuration", this.RestrictedAccessDuration);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DisableLateToOpen", this.DisableLateToOpen);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DisableLateToClose", this.DisableLateToClose);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableAlarmConfirmation", this.EnableAlarmConfirmation);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "BriefcaseWindowActive", this.BriefcaseWindowActive);

            // Each schedule writes its own rows under a name prefix. NormalHours and
            // TemporaryHours must be non-null, which the constructor ensures; AtmHours and
            // CleanerHours are created on demand by their getters. GuardHours and
            // ServiceAccessHours are not written here because they belong to the common settings.
            this.NormalHours.GetPropertiesToSave("NormalHours", propertiesToFill);
            this.TemporaryHours.GetPropertiesToSave("TemporaryHours", propertiesToFill);
            this.AtmHours.GetPropertiesToSave("AtmHours", propertiesToFill);
            this.CleanerHours.GetPropertiesToSave("CleanerHours", propertiesToFill);

            // The rows from GetCustomPropertiesToSave are appended after all built-in properties
            // and schedules.
            this.GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the parameters the data shoul be saved with.
        /// </summary>
        /// <param name="alveVikId">
        /// Get the alveVikId.
        /// </param>
        /// <param name="nodeType">
        /// Get the nodeType.
        /// </param>
        /// <param name="nodeId">
        /// Get the nodeId.
        /// </param>
        /// <param name="name">
        /// Get the name.
        /// </param>
        /// <param name="idOfParent">
        /// Get the idOfParent.
        /// </param>
        /// <param name="id">
        /// Get the id.
        /// </param>
        /// <param name="regionId">
        /// Get the regionId.
        /// </param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // The save key is the object Id, while the number returned as id is the LogicalId, so
            // the two must not be confused when reading saved rows.
            alveVikId = this.Id;
            // Areas report no node type, node id or region. The name is always the fixed text
            // Area, not ShortName.
            nodeType = null;
            nodeId = null;
            name = "Area";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Checks all properties if valid.
        /// </summary>
        /// <returns>
        /// Returns a value indicating if the data is valid or not.
        /// </returns>
        public override bool ValidateData()
        {
            bool validData = true;
            // Cleared first, so a message left by an earlier rejected setter does not survive
            // validation that passes.
            this.ErrorMessage = string.Empty;

            // The checks form one else-if chain, so only the first failing rule is reported. The
            // later rules, including the schedule counts that load other areas from the
            // controller, run only when everything before them passed.
            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Area_Error_NoLogicalId");
                validData = false;
            }
            else if (this.ParentId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Area_Error_NoSiteId");
                validData = false;
            }
            else if (this.SiteId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Area_Error_NoSiteId");
                validData = false;
            }
            else if (this.SiteId != this.ParentId)
            {
                // Requires SiteId and ParentId to be the same positive number. Example: SiteId 7
                // with ParentId 9 fails here.
                this.ErrorMessage = ResourceManager.GetString("Area_Error_ParentIdAndSiteIdMustNotEqual");
                validData = false;
            }
            else if (this.ShortName.Length > 8)
            {
                // ShortName may have at most 8 characters; 9 fails. A null ShortName would throw
                // here rather than fail validation.
                this.ErrorMessage = ResourceManager.GetString("Area_Error_ShortNameLength");
                validData = false;
            }
            else if (this.ReminderUserType != ReminderUserType.None && this.ReminderUserType != ReminderUserType.Atm && this.ReminderTimer.TotalMinutes == 0)
            {
                // Reminders for user types other than None and Atm need a timer: 0 minutes fails
                // with Area_Error_ReminderTimerNotSet. The next rule then requires a multiple of
                // ten, so 20 minutes passes both rules and 25 fails the second.
                this.ErrorMessage = ResourceManager.GetString("Area_Error_ReminderTimerNotSet");
                validData = false;
            }
            else if (this.ReminderUserType != ReminderUserType.None && this.ReminderUserType != ReminderUserType.Atm && this.ReminderTimer.TotalMinutes % 10 != 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Area_Error_ReminderTimerNotMultipleOfTen");
                validData = false;
            }
            else if ((this.HoldoffTimer.TotalSeconds % 5) != 0)
            {
                // TotalSeconds is a double, so the remainder also catches fractions: 62.5 seconds
                // fails and 60 passes.
                this.ErrorMessage = ResourceManager.GetString("Area_Error_HoldoffTimerNotMultipleOfFive");
                validData = false;
            }
            else if ((this.HoldonTimer.TotalSeconds % 5) != 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Area_Error_HoldonTimerNotMultipleOfFive");
                validData = false;
            }
            else if (this.LinkedAreaIds.Contains(this.Id))
            {
                // Rejects an area listed among its own linked areas. ArrayList.Contains uses
                // Equals on the boxed values, so a stored id matches only if it is boxed as the
                // same numeric type as Id.
                this.ErrorMessage = ResourceManager.GetString("Area_Error_SelfLink");
                validData = false;
            }
            else if (!this.NormalHours.ValidateData())
            {
                // Errors from a nested schedule are wrapped with that schedule's display name,
                // formatted in the current culture, so the message says which schedule failed.
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorProperty"), ResourceManager.GetString("Area_Display_NormalHours"), this.NormalHours.ErrorMessage);
                validData = false;
            }
            else if (!this.TemporaryHours.ValidateData())
            {
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorProperty"), ResourceManager.GetString("Area_Display_TemporaryHours"), this.TemporaryHours.ErrorMessage);
                validData = false;
            }
            else if (!this.checkTimesUsedByNormalAndTemporayHours())
            {
                // The counting method sets ErrorMessage itself, so this branch only records the
                // failure.
                validData = false;
            }
            else if (!this.AtmHours.ValidateData())
            {
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorProperty"), ResourceManager.GetString("Area_Display_AtmHours"), this.AtmHours.ErrorMessage);
                validData = false;
            }
            else if (!this.CleanerHours.ValidateData())
            {
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorProperty"), ResourceManager.GetString("Area_Display_CleanerHours"), this.CleanerHours.ErrorMessage);
                validData = false;
            }
            else if (!this.checkTimesUsedByAtmAndCleanerHours())
            {
                validData = false;
            }
            // When false, ErrorMessage holds the single message of the rule that failed.
            return validData;
        }

        /// <summary>
        /// Checks if changed a property is valid or not.
        /// </summary>
        /// <param name="propName">
        /// The propName.
        /// </param>
        /// <param name="newValue">
        /// The newValue.
        /// </param>
        /// <returns>
        /// Returns a value indicating if the new value is valid or not.
        /// </returns>
        public override bool ValidateData(string propName, object newValue)
        {
            bool isValid = true;
            // Only the property names listed below are checked; any other name is reported as
            // valid.
            this.ErrorMessage = string.Empty;
            switch (propName)
            {
                case "EntryDelayTime1":
                case "EntryDelayTime2":
                case "ExitDelayTime1":
                case "ExitDelayTime2":
                    // For these names newValue must be a TimeSpan, or the cast throws. The
                    // accepted range here is above 0 up to 255 seconds.
                    if (((TimeSpan)newValue).TotalSeconds > 0 && ((TimeSpan)newValue).TotalSeconds <= 255)
                    {
                        isValid = true;
                    }
                    else
                    {
                        this.ErrorMessage = ResourceManager.GetString("Area_Error_DelayTime");
                        isValid = false;
                    }

                    break;

                case "LogicalId":
                    // newValue must be a boxed int; a boxed long would throw InvalidCastException
                    // on this unboxing.
                    if ((int)newValue <= 0)
                    {
                        this.ErrorMessage = ResourceManager.GetString("Area_Error_NoLogicalId");
                        isValid = false;
                    }

                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Gets area datatable for this item.
        /// </summary>
        /// <param name="alveVikAreaData">
        /// Datatable with the field structure to fill with new data.
        /// </param>
        /// <param name="siteAreas">
        /// Datatable with the areas to get the data from.
        /// </param>
        public override void GetAlveVikAreaRelation(DataTable alveVikAreaData, DataTable siteAreas)
        {
            if (alveVikAreaData == null)
            {
                throw new ArgumentNullException("alveVikAreaData");
            }

            // Adds one relation row per row of the area content table, pairing this area's Id with
            // that row's SelectedId. AreaObjects is created on demand if needed. The siteAreas
            // argument is not read.
            foreach (DataRow row in this.AreaObjects.AlveVikAreaInfo.Rows)
            {
                DataRow relation = alveVikAreaData.NewRow();
                relation["AreaId"] = this.Id;
                relation["AlveVikId"] = row["SelectedId"];
                alveVikAreaData.Rows.Add(relation);
                // AcceptChanges after each Add marks the new rows Unchanged, so the table shows no
                // pending inserts once this loop ends.
                alveVikAreaData.AcceptChanges();
            }
        }

        /// <summary>
        /// Gets linked area datatable for this item. This datatable is getting saved in the inlineobject table.
        /// </summary>
        /// <param name="linkedAreaInfoData">
        /// Datatable with the field structure to fill with new data.
        /// </param>
        public void GetLinkedAreas(DataTable linkedAreaInfoData)
        {
            // Rejects a null table before LinkedAreaIds is touched.
            if (linkedAreaInfoData == null)
                throw new ArgumentNullException("linkedAreaInfoData");

            // Writes one row per linked id, in list order; an empty list writes nothing. As in
            // GetAlveVikAreaRelation, changes are accepted after every row.
            for (int i = 0; i < LinkedAreaIds.Count; i++)
            {
                DataRow relation = linkedAreaInfoData.NewRow();

                relation["AreaId"] = this.Id;
                relation["LinkedAreaId"] = LinkedAreaIds[i];

                linkedAreaInfoData.Rows.Add(relation);
                linkedAreaInfoData.AcceptChanges();
            }
        }

        /// <summary>
        /// Sync all common area properties if any was changed at any area.
        /// </summary>
        public void SyncCommonAreaProperties()
        {
            // Without a Controller nothing happens, and the area keeps its own common values.
            if (this.Controller != null)
            {
                // The controller returns an Area carrying the shared common values. They are
                // written straight into the fields, bypassing the setters, so no range check runs
                // and no notice is raised while syncing.
                Area tmp = this.Controller.SyncCommonAreaProperties(this);
                // The fields copied here must match the set written by GetCommonPropertiesToSave.
                // A common setting missing from this list would keep its local value after a sync.
                this.customNightModeDesc = tmp.CustomNightModeDesc;
                this.customDayModeDesc = tmp.CustomDayModeDesc;
                this.customRestrictedModeDesc = tmp.CustomRestrictedModeDesc;
                this.customStaffTypeDesc = tmp.CustomStaffTypeDesc;
                this.briefcaseWindowDuration = tmp.BriefcaseWindowDuration;
                this.exitMessageBeforeExitTime = tmp.ExitMessageBeforeExitTime;
                this.lateOpenWarningTime = tmp.LateOpenWarningTime;
                this.outsideHourDuration = tmp.OutsideHourDuration;
                this.remoteAtmDuration = tmp.RemoteAtmDuration;
                this.remoteModeDuration = tmp.RemoteModeDuration;
                this.testModeDuration = tmp.TestModeDuration;
                this.engineeringModeRequiresStaffToLogOnFirst = tmp.EngineeringModeRequiresStaffToLogOnFirst;
                this.reportRaidInEngineeringMode = tmp.ReportRaidInEngineeringMode;
                this.briefcaseWindowType = tmp.BriefcaseWindowType;
                this.enableExtendedLateWork = tmp.EnableExtendedLateWork;
                this.extendedLateWorkForArea1Only = tmp.ExtendedLateWorkForArea1Only;
                this.outsideHourAccessType = tmp.OutsideHourDurationType;
                this.preventSetAutosetWhenInAlarm = tmp.PreventSetAutosetWhenInAlarm;
                // The guard and service schedules are read through the returned area's getters,
                // which create them when absent, so these two fields end up non-null.
                this.guardHours = tmp.GuardHours;
                this.serviceAccessHours = tmp.ServiceAccessHours;
                this.enableAutoLockout = tmp.EnableAutoLockout;
                this.enableMasterArea = tmp.EnableMasterArea;
                this.enableSubareas = tmp.EnableSubareas;
                this.subModeExitDelay = tmp.SubModeExitDelay;
                this.enablePartialDuringExit = tmp.EnablePartialDuringExit;
                this.enableNightDelay = tmp.EnableNightDelay;
                this.showWarningAreas = tmp.ShowWarningAreas;
                this.displayTestResult = tmp.DisplayTestResult;
                this.preventAutoIsolation = tmp.PreventAutoIsolation;
                this.alarmConfirmOutput = tmp.AlarmConfirmOutput;
                this.alarmConfirmTime = tmp.AlarmConfirmTime;
                this.abortWindowTime = tmp.AbortWindowTime;
                this.powerCommAlarmsAsTamper = tmp.PowerCommAlarmsAsTamper;
                this.powerAlarmsAsTamper = tmp.PowerAlarmsAsTamper;
                this.ambushTime = tmp.AmbushTime;
                this.autoForceExit = tmp.AutoForceExit;
                this.disableTestForLinkedAreas = tmp.DisableTestForLinkedAreas;
                this.enableLateWorkForLinkedAreas = tmp.EnableLateWorkForLinkedAreas;
                this.entryExit2BeepFrequency = tmp.EntryExit2BeepFrequency;
                this.enablePendingAlarms = tmp.EnablePendingAlarms;
                this.disableSoftkeys = tmp.DisableSoftkeys;
                this.ignoreSoftkeyForUnsealedInputs = tmp.IgnoreSoftkeyForUnsealedInputs;
                this.softkeysFollowsDayNightKeys = tmp.SoftkeysFollowsDayNightKeys;
                this.antiFalseTimer = tmp.AntiFalseTimer;
                // These two read the other object's private fields directly, which C# allows
                // within the same class.
                this.lockDebounceTime = tmp.lockDebounceTime;
                this.finalLockDebounceTime = tmp.finalLockDebounceTime;
                this.atmAccessed = tmp.AtmAccessed;
                this.atmPredelay = tmp.AtmPredelay;
                this.resetLatchByUser = tmp.ResetLatchByUser;
            }
        }

        /// <summary>
        /// Returns whether this object is equal to another or not.
        /// </summary>
        /// <param name="other">
        /// The object to compare to.
        /// </param>
        /// <returns>
        /// Returns true if the given object is equal to this. Otherwise false is returned.
        /// </returns>
        public override bool Equals(AlveVik other)
        {
            // Stays false for a null argument, for an object that is not an Area, and for any
            // difference in base properties or in the settings compared below.
            bool equal = false;

            if (other != null)
            {
                Area area = other as Area;
                if (area != null)
                {
                    // Compares the base fields, then every per-area and common setting, with
                    // TimeSpans compared by Ticks. Reading AreaType on both objects also refreshes
                    // their schedules' DisplayProvider. LinkedAreaIds and AreaObjects are not part
                    // of this comparison.
                    if (base.Equals(other) && area.ShortName == this.ShortName && area.AreaType == this.AreaType && area.DisableVaultWarnings == this.DisableVaultWarnings && area.NoDayMode == this.NoDayMode && area.EnableCustomNightModeDesc == this.EnableCustomNightModeDesc && area.EnableCustomDayModeDesc == this.EnableCustomDayModeDesc && area.EnableCustomRestrictedModeDesc == this.EnableCustomRestrictedModeDesc && area.EnableCustomStaffTypeDesc == this.EnableCustomStaffTypeDesc
                     && area.BeepOnEntry == this.BeepOnEntry && area.BeepOnExit == this.BeepOnExit && area.BeepOnWarningMessage == this.BeepOnWarningMessage && area.EnableWelcomeMessage == this.EnableWelcomeMessage && area.F3ToTrigger == this.F3ToTrigger && area.F4ToTrigger == this.F4ToTrigger && area.PendingDelayCount == this.PendingDelayCount && area.PendingDelayTime.Ticks == this.PendingDelayTime.Ticks
                     && area.AlternateLogOnDesc == this.AlternateLogOnDesc && area.EnableAmbushArea == this.EnableAmbushArea && area.CidSiaReporting == this.CidSiaReporting && area.MultipleShifts == this.MultipleShifts && area.AlarmRestoreUserTypes == this.AlarmRestoreUserTypes && area.EntryDelayTime1.Ticks == this.EntryDelayTime1.Ticks && area.EntryDelayTime2.Ticks == this.EntryDelayTime2.Ticks && area.ExitDelayTime1.Ticks == this.ExitDelayTime1.Ticks && area.ExitDelayTime2.Ticks == this.ExitDelayTime2.Ticks
                     && area.HoldoffTimer.Ticks == this.HoldoffTimer.Ticks && area.HoldonTimer.Ticks == this.HoldonTimer.Ticks && area.AntiFalseTimer.Ticks == this.AntiFalseTimer.Ticks && area.LocalReportingOnly == this.LocalReportingOnly && area.ReminderTimer.Ticks == this.ReminderTimer.Ticks && area.ReminderUserType == this.ReminderUserType && area.ApplyAlarmYearlyCalendar == this.ApplyAlarmYearlyCalendar
                     && area.AllowOutsideHours == this.AllowOutsideHours && area.RestrictedAccessDuration == this.RestrictedAccessDuration && area.DisableLateToOpen == this.DisableLateToOpen && area.DisableLateToClose == this.DisableLateToClose && area.EnableAlarmConfirmation == this.EnableAlarmConfirmation && area.BriefcaseWindowActive == this.BriefcaseWindowActive && area.CustomDayModeDesc == this.CustomDayModeDesc && area.CustomNightModeDesc == this.CustomNightModeDesc && area.CustomRestrictedModeDesc == this.CustomRestrictedModeDesc && area.CustomStaffTypeDesc == this.CustomStaffTypeDesc
                     && area.BriefcaseWindowDuration.Ticks == this.BriefcaseWindowDuration.Ticks && area.ExitMessageBeforeExitTime.Ticks == this.ExitMessageBeforeExitTime.Ticks && area.LateOpenWarningTime.Ticks == this.LateOpenWarningTime.Ticks && area.OutsideHourDuration.Ticks == this.OutsideHourDuration.Ticks && area.RemoteAtmDuration.Ticks == this.RemoteAtmDuration.Ticks && area.RemoteModeDuration.Ticks == this.RemoteModeDuration.Ticks && area.TestModeDuration.Ticks == this.TestModeDuration.Ticks && area.EngineeringModeRequiresStaffToLogOnFirst == this.EngineeringModeRequiresStaffToLogOnFirst && area.ReportRaidInEngineeringMode == this.ReportRaidInEngineeringMode && area.BriefcaseWindowType == this.BriefcaseWindowType && area.EnableExtendedLateWork == this.EnableExtendedLateWork && area.ExtendedLateWorkForArea1Only == this.ExtendedLateWorkForArea1Only && area.OutsideHourDurationType == this.OutsideHourDurationType && area.PreventSetAutosetWhenInAlarm == this.PreventSetAutosetWhenInAlarm
                     && area.EnableAutoLockout == this.EnableAutoLockout && area.EnableMasterArea == this.EnableMasterArea && area.EnableSubareas == this.EnableSubareas && area.SubModeExitDelay == this.SubModeExitDelay && area.EnablePartialDuringExit == this.EnablePartialDuringExit && area.EnableNightDelay == this.EnableNightDelay && area.ShowWarningAreas == this.ShowWarningAreas && area.DisplayTestResult == this.DisplayTestResult && area.PreventAutoIsolation == this.PreventAutoIsolation && area.AlarmConfirmOutput == this.AlarmConfirmOutput
                     && area.AlarmConfirmTime.Ticks == this.AlarmConfirmTime.Ticks && area.AbortWindowTime.Ticks == this.AbortWindowTime.Ticks && area.PowerCommAlarmsAsTamper == this.PowerCommAlarmsAsTamper && area.PowerAlarmsAsTamper == this.PowerAlarmsAsTamper && area.AmbushTime.Ticks == this.AmbushTime.Ticks && area.AutoForceExit == this.AutoForceExit && area.DisableTestForLinkedAreas == this.DisableTestForLinkedAreas && area.EnableLateWorkForLinkedAreas == this.EnableLateWorkForLinkedAreas && area.EntryExit2BeepFrequency == this.EntryExit2BeepFrequency && area.EnablePendingAlarms == this.EnablePendingAlarms && area.DisableSoftkeys == this.DisableSoftkeys && area.IgnoreSoftkeyForUnsealedInputs == this.IgnoreSoftkeyForUnsealedInputs && area.SoftkeysFollowsDayNightKeys == this.SoftkeysFollowsDayNightKeys
                     && area.lockDebounceTime.Ticks == this.LockDebounceTime.Ticks && area.FinalLockDebounceTime.Ticks == this.FinalLockDebounceTime.Ticks && area.AtmAccessed == this.AtmAccessed && area.AtmPredelay.Ticks == this.AtmPredelay.Ticks && area.ResetLatchByUser == this.ResetLatchByUser)
                    {
                        equal = true;
                        // Schedules are compared by saving each side into an invariant-culture
                        // DataTable and comparing the XML text. When both NormalHours are null the
                        // result returns at once and the later schedules are not compared. One
                        // null and one non-null means not equal.
                        if (area.NormalHours == null && this.NormalHours == null)
                            return equal;
                        else if (area.NormalHours != null && this.NormalHours != null)
                        {
                            // Both tables share the same name and prefix, so the two XML texts can
                            // differ only in schedule content. Example: two areas whose normal
                            // Monday times differ produce different XML, and equal becomes false.
                            DataTable tmpTable = new DataTable("NormalHours");
                            tmpTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            area.NormalHours.GetPropertiesToSave("NormalHours", tmpTable);
                            System.IO.TextWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            tmpTable.WriteXml(writer);

                            DataTable thisTable = new DataTable("NormalHours");
                            thisTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            this.NormalHours.GetPropertiesToSave("NormalHours", thisTable);
                            System.IO.TextWriter writer1 = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            thisTable.WriteXml(writer1);

                            // CompareTo returns 0 only for texts that compare equal, so any
                            // difference in the saved rows makes the areas unequal. equal stays
                            // true only if every comparison matched.
                            equal = equal && writer.ToString().CompareTo(writer1.ToString()) == 0;
                        }
                        else return false;

                        // Same serialize-and-compare step for the temporary schedules, with the
                        // same early return when both are null.
                        if (area.TemporaryHours == null && this.TemporaryHours == null)
                            return equal;
                        else if (area.TemporaryHours != null && this.TemporaryHours != null)
                        {
                            DataTable tmpTable = new DataTable("TemporaryHours");
                            tmpTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            area.TemporaryHours.GetPropertiesToSave("TemporaryHours", tmpTable);
                            System.IO.TextWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            tmpTable.WriteXml(writer);

                            DataTable thisTable = new DataTable("TemporaryHours");
                            thisTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            this.TemporaryHours.GetPropertiesToSave("TemporaryHours", thisTable);
                            System.IO.TextWriter writer1 = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            thisTable.WriteXml(writer1);

                            equal = equal && writer.ToString().CompareTo(writer1.ToString()) == 0;
                        }
                        else return false;

                        // The AtmHours and CleanerHours getters create their schedules on first
                        // read, so neither side is null here and these comparisons always
                        // serialize both objects.
                        if (area.AtmHours == null && this.AtmHours == null)
                            return equal;
                        else if (area.AtmHours != null && this.AtmHours != null)
                        {
                            DataTable tmpTable = new DataTable("AtmHours");
                            tmpTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            area.AtmHours.GetPropertiesToSave("AtmHours", tmpTable);
                            System.IO.TextWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            tmpTable.WriteXml(writer);

                            DataTable thisTable = new DataTable("AtmHours");
                            thisTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            this.AtmHours.GetPropertiesToSave("AtmHours", thisTable);
                            System.IO.TextWriter writer1 = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            thisTable.WriteXml(writer1);

                            equal = equal && writer.ToString().CompareTo(writer1.ToString()) == 0;
                        }
                        else return false;

                        if (area.CleanerHours == null && this.CleanerHours == null)
                            return equal;
                        else if (area.CleanerHours != null && this.CleanerHours != null)
                        {
                            DataTable tmpTable = new DataTable("CleanerHours");
                            tmpTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            area.CleanerHours.GetPropertiesToSave("CleanerHours", tmpTable);
                            System.IO.TextWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            tmpTable.WriteXml(writer);

                            DataTable thisTable = new DataTable("CleanerHours");
                            thisTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            this.CleanerHours.GetPropertiesToSave("CleanerHours", thisTable);
                            System.IO.TextWriter writer1 = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            thisTable.WriteXml(writer1);

                            equal = equal && writer.ToString().CompareTo(writer1.ToString()) == 0;
                        }
                        else return false;

                        // GuardHours and ServiceAccessHours also create their schedules on demand.
                        // Their getters read SelectionListForDropDown, so comparing them creates
                        // AreaObjects on both areas.
                        if (area.GuardHours == null && this.GuardHours == null)
                            return equal;
                        else if (area.GuardHours != null && this.GuardHours != null)
                        {
                            DataTable tmpTable = new DataTable("GuardHours");
                            tmpTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            area.GuardHours.GetPropertiesToSave("GuardHours", tmpTable);
                            System.IO.TextWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            tmpTable.WriteXml(writer);

                            DataTable thisTable = new DataTable("GuardHours");
                            thisTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            this.GuardHours.GetPropertiesToSave("GuardHours", thisTable);
                            System.IO.TextWriter writer1 = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            thisTable.WriteXml(writer1);

                            equal = equal && writer.ToString().CompareTo(writer1.ToString()) == 0;
                        }
                        else return false;

                        if (area.ServiceAccessHours == null && this.ServiceAccessHours == null)
                            return equal;
                        else if (area.ServiceAccessHours != null && this.ServiceAccessHours != null)
                        {
                            DataTable tmpTable = new DataTable("ServiceAccessHours");
                            tmpTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            area.ServiceAccessHours.GetPropertiesToSave("ServiceAccessHours", tmpTable);
                            System.IO.TextWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            tmpTable.WriteXml(writer);

                            DataTable thisTable = new DataTable("ServiceAccessHours");
                            thisTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            this.ServiceAccessHours.GetPropertiesToSave("ServiceAccessHours", thisTable);
                            System.IO.TextWriter writer1 = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                            thisTable.WriteXml(writer1);

                            equal = equal && writer.ToString().CompareTo(writer1.ToString()) == 0;
                        }
                        else return false;
                    }
                }
            }

            // Reached with false when other is null, is not an Area, or failed the scalar
            // comparison. Otherwise it carries the combined result of all six schedule
            // comparisons.
            return equal;
        }

        /// <summary>
        /// Gets common attribute collection where the data can be saved from.
        /// </summary>
        /// <param name="propertiesToFill">
        /// Datatable where the properties of the object will be added.
        /// </param>
        public void GetCommonPropertiesToSave(DataTable propertiesToFill)
        {
            // Rejects a null table before anything is written.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Writes exactly the CommonProperty settings, the same set that
            // SyncCommonAreaProperties copies back and Equals compares. TimeSpans are written as
            // Ticks and enums by name.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "CustomDayModeDesc", this.CustomDayModeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "CustomNightModeDesc", this.CustomNightModeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "CustomRestrictedModeDesc", this.CustomRestrictedModeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "CustomStaffTypeDesc", this.CustomStaffTypeDesc);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "BriefcaseWindowDuration", this.BriefcaseWindowDuration.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ExitMessageBeforeExitTime", this.ExitMessageBeforeExitTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "LateOpenWarningTime", this.LateOpenWarningTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "OutsideHourDuration", this.OutsideHourDuration.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "RemoteAtmDuration", this.RemoteAtmDuration.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "RemoteModeDuration", this.RemoteModeDuration.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "TestModeDuration", this.TestModeDuration.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EngineeringModeRequiresStaffToLogOnFirst", this.EngineeringModeRequiresStaffToLogOnFirst);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ReportRaidInEngineeringMode", this.ReportRaidInEngineeringMode);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "BriefcaseWindowType", this.BriefcaseWindowType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableExtendedLateWork", this.EnableExtendedLateWork);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ExtendedLateWorkForArea1Only", this.ExtendedLateWorkForArea1Only);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "OutsideHourDurationType", this.OutsideHourDurationType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "PreventSetAutosetWhenInAlarm", this.PreventSetAutosetWhenInAlarm);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableAutoLockout", this.EnableAutoLockout);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableMasterArea", this.EnableMasterArea);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableSubareas", this.EnableSubareas);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "SubModeExitDelay", this.SubModeExitDelay);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnablePartialDuringExit", this.EnablePartialDuringExit);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableNightDelay", this.EnableNightDelay);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ShowWarningAreas", this.ShowWarningAreas);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DisplayTestResult", this.DisplayTestResult);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "PreventAutoIsolation", this.PreventAutoIsolation);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AlarmConfirmOutput", this.AlarmConfirmOutput);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AlarmConfirmTime", this.AlarmConfirmTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AbortWindowTime", this.AbortWindowTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "PowerCommAlarmsAsTamper", this.PowerCommAlarmsAsTamper);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "PowerAlarmsAsTamper", this.PowerAlarmsAsTamper);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AmbushTime", this.AmbushTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AutoForceExit", this.AutoForceExit);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DisableTestForLinkedAreas", this.DisableTestForLinkedAreas);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnableLateWorkForLinkedAreas", this.EnableLateWorkForLinkedAreas);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EntryExit2BeepFrequency", this.EntryExit2BeepFrequency);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "EnablePendingAlarms", this.EnablePendingAlarms);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "DisableSoftkeys", this.DisableSoftkeys);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "IgnoreSoftkeyForUnsealedInputs", this.IgnoreSoftkeyForUnsealedInputs);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "SoftkeysFollowsDayNightKeys", this.SoftkeysFollowsDayNightKeys);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AntiFalseTimer", this.AntiFalseTimer.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "LockDebounceTime", this.LockDebounceTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "FinalLockDebounceTime", this.FinalLockDebounceTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AtmAccessed", this.AtmAccessed);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "AtmPredelay", this.AtmPredelay.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "ResetLatchByUser", this.ResetLatchByUser);

            // The guard and service schedules are common too and are written under their own
            // prefixes. Both getters create the schedule on demand and read
            // SelectionListForDropDown, which creates AreaObjects.
            this.GuardHours.GetPropertiesToSave("GuardHours", propertiesToFill);
            this.ServiceAccessHours.GetPropertiesToSave("ServiceAccessHours", propertiesToFill);
        }

        /// <summary>
        /// Plain fields are assigned directly, so no setter range check or common-settings notice
        /// runs while defaults are seeded.
        /// </summary>
        private void setDefaultValue()
        {
            this.shortName = string.Empty;
            this.linkedAreasString = string.Empty;
            this.allowOutsideHours = false;
            this.autoForceExit = false;
            this.beepOnEntry = true;
            this.beepOnExit = true;
            this.beepOnWarningMessage = true;
            this.briefcaseWindowActive = false;
            this.cidSiaReporting = false;
            this.multipleShifts = false;
            this.disableLateToClose = true;
            this.disableLateToOpen = true;
            this.disableTestForLinkedAreas = false;
            this.disableSoftkeys = false;
            this.disableVaultWarnings = false;
            this.displayTestResult = true;
            this.enableAlarmConfirmation = false;
            this.enableAmbushArea = false;
            this.enableAutoLockout = false;
            this.enableExtendedLateWork = false;
            this.enableCustomNightModeDesc = false;
            this.enableCustomDayModeDesc = false;
            this.enableCustomRestrictedModeDesc = false;
            this.enableCustomStaffTypeDesc = false;
            this.enableLateWorkForLinkedAreas = false;
            this.enableMasterArea = false;
            this.enablePartialDuringExit = false;
            this.enableNightDelay = false;
            this.enablePendingAlarms = false;
            this.enableSubareas = false;
            this.enableWelcomeMessage = true;
            this.engineeringModeRequiresStaffToLogOnFirst = false;
            this.extendedLateWorkForArea1Only = false;
            this.f3ToTrigger = false;
            this.f4ToTrigger = false;
            this.ignoreSoftkeyForUnsealedInputs = false;
            this.localReportingOnly = false;
            this.powerCommAlarmsAsTamper = false;
            this.powerAlarmsAsTamper = false;
            this.preventAutoIsolation = false;
            this.preventSetAutosetWhenInAlarm = false;
            this.reportRaidInEngineeringMode = false;
            this.restrictedAccessDuration = false;
            this.showWarningAreas = false;
            this.softkeysFollowsDayNightKeys = false;
            this.subModeExitDelay = false;
            this.alarmConfirmOutput = 0;
            // Starts at 400, already a multiple of 100, which is the kind of value the rounding
            // setter stores.
            this.entryExit2BeepFrequency = 400;
            this.pendingDelayCount = 0;
            // The TimeSpan constructor takes hours, minutes and seconds here, so (0, 0, 30) is 30
            // seconds and (0, 5, 0) is five minutes.
            this.alarmConfirmTime = new TimeSpan(0, 0, 0);
            this.abortWindowTime = new TimeSpan(0, 0, 0);
            this.ambushTime = new TimeSpan(0, 5, 0);
            this.entryDelayTime1 = new TimeSpan(0, 0, 30);
            this.entryDelayTime2 = new TimeSpan(0, 0, 30);
            this.exitDelayTime1 = new TimeSpan(0, 0, 30);
            this.exitDelayTime2 = new TimeSpan(0, 0, 30);
            this.holdoffTimer = new TimeSpan(0, 1, 0);
            this.holdonTimer = new TimeSpan(0, 1, 0);
            this.antiFalseTimer = new TimeSpan(0, 0, 0);
            this.pendingDelayTime = new TimeSpan(0, 0, 30);
            // areaRA5BlockLength (10) is used as the minute count, so the reminder starts at 10
            // minutes, a non-zero multiple of ten as ValidateData requires for reminders.
            this.reminderTimer = new TimeSpan(0, areaRA5BlockLength, 0);
            this.alternateLogOnDesc = LogOnDesc.None;
            this.reminderUserType = ReminderUserType.None;
            // AreaType and NoDayMode go through their setters because those setters create the
            // schedule objects. AreaType runs first, so both schedules exist before the NoDayMode
            // setter dereferences NormalHours for a Normal area.
            this.AreaType = AreaType.Normal;
            // With type Normal and the flag false, the schedules created just above already have
            // the matching classes, so this call keeps them and only refreshes the provider.
            this.NoDayMode = false;
            this.outsideHourAccessType = AccessType.Duration;
            this.briefcaseWindowType = BriefcaseType.Duration;
            this.briefcaseWindowDuration = new TimeSpan(0, 5, 0);
            this.exitMessageBeforeExitTime = new TimeSpan(0, 5, 0);
            this.lateOpenWarningTime = new TimeSpan(0, 5, 0);
            this.outsideHourDuration = new TimeSpan(0, 15, 0);
            this.remoteAtmDuration = new TimeSpan(0, 15, 0);
            this.remoteModeDuration = new TimeSpan(0, 15, 0);
            this.testModeDuration = new TimeSpan(0, 30, 0);
            this.lockDebounceTime = new TimeSpan(0, 0, 0);
            this.finalLockDebounceTime = new TimeSpan(0, 0, 0);
            this.atmAccessed = 0;
            this.atmPredelay = new TimeSpan(0, 0, 0);
            this.resetLatchByUser = false;

            // The custom mode texts come from localized resources at construction time, not from
            // the DefaultValue attribute strings.
            this.customNightModeDesc = ResourceManager.GetString("Area_Default_CustomNightModeDesc");
            this.customDayModeDesc = ResourceManager.GetString("Area_Default_CustomDayModeDesc");
            this.customRestrictedModeDesc = ResourceManager.GetString("Area_Default_CustomRestrictedModeDesc");
            this.customStaffTypeDesc = ResourceManager.GetString("Area_Default_CustomStaffTypeDesc");
        }

        /// <summary>
        /// Shows the shared-settings notice through the DisplayProvider, passing resource keys for
        /// the text and the caption. Without a provider it does nothing.
        /// </summary>
        private void displayCommonProperty()
        {
            if (this.DisplayProvider != null)
                this.DisplayProvider.DisplayInfo("Area_Warning_CommonSettings", "Area_Warning_Caption");
        }

        #region BranchSchedule Overlap

        /// <summary>
        /// Check if Times  used by Normal and Temporary Hours match.
        /// </summary>
        /// <returns>False if the site uses more distinct normal and temporary schedules than allowed.</returns>
        private bool checkTimesUsedByNormalAndTemporayHours()
        {
            bool valid = true;
            // One list gathers distinct day-schedule keys from this area's normal and temporary
            // hours and from every other area of the site. Duplicates are not added, so the count
            // is the number of different day schedules in use.
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // The exact runtime class picks the matching collector; a schedule of any other class
            // adds nothing. This area's in-memory schedules are used, so edits not yet saved are
            // counted.
            if (this.NormalHours.GetType() == typeof(NormalHours))
            {
                getNormalSchedule((NormalHours)this.NormalHours, list);
            }
            else if (this.NormalHours.GetType() == typeof(NormalNoDayModeHours))
            {
                getNormalNoDayModeSchedule((NormalNoDayModeHours)this.NormalHours, list);
            }
            else if (this.NormalHours.GetType() == typeof(NormalVaultHours))
            {
                getNormalVaultDaySchedule((NormalVaultHours)this.NormalHours, list);
            }

            // Temporary keys go into the same list as normal keys, so a temporary day equal to a
            // normal day counts once.
            if (this.TemporaryHours.GetType() == typeof(TemporaryHours))
            {
                getTemporarySchedule((TemporaryHours)this.TemporaryHours, list);
            }
            else if (this.TemporaryHours.GetType() == typeof(TemporaryNoDayModeHours))
            {
                getTemporaryNoDayModeSchedule((TemporaryNoDayModeHours)this.TemporaryHours, list);
            }
            else if (this.TemporaryHours.GetType() == typeof(TemporaryVaultHours))
            {
                getTemporaryVaultDaySchedule((TemporaryVaultHours)this.TemporaryHours, list);
            }

            // Without a Controller only this area's own schedules are counted.
            if (this.Controller != null)
            {
                // The request is an object array holding the object type and site id, serialized
                // with BinaryFormatter. The reply is a BinaryFormatter-serialized DataTable, and
                // Copy gives an independent table to iterate.
                object[] parameters = new object[] { OpenAlveVikType.Area, this.SiteId };
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(
                                               SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(
                                               parameters));
                DataTable info = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();

                foreach (DataRow row in info.Rows)
                {                    
                    // Skips the row whose LogicalId equals this area's, because this area was
                    // already counted from its current values. The column is unboxed as int and Id
                    // as long, so the table must hold exactly those types.
                    if ((int)row["LogicalId"] != this.LogicalId)
                    {
                        // Each other area is fetched from the controller one at a time. The cast
                        // throws InvalidCastException if the returned object is not an Area.
                        Area area = (Area)this.Controller.GetAlveVik((long)row["Id"]);

                        if (area.NormalHours.GetType() == typeof(NormalHours))
                        {
                            getNormalSchedule((NormalHours)area.NormalHours, list);
                        }
                        else if (area.NormalHours.GetType() == typeof(NormalNoDayModeHours))
                        {
                            getNormalNoDayModeSchedule((NormalNoDayModeHours)area.NormalHours, list);
                        }
                        else if (area.NormalHours.GetType() == typeof(NormalVaultHours))
                        {
                            getNormalVaultDaySchedule((NormalVaultHours)area.NormalHours, list);
                        }

                        if (area.TemporaryHours.GetType() == typeof(TemporaryHours))
                        {
                            getTemporarySchedule((TemporaryHours)area.TemporaryHours, list);
                        }
                        else if (area.TemporaryHours.GetType() == typeof(TemporaryNoDayModeHours))
                        {
                            getTemporaryNoDayModeSchedule((TemporaryNoDayModeHours)area.TemporaryHours, list);
                        }
                        else if (area.TemporaryHours.GetType() == typeof(TemporaryVaultHours))
                        {
                            getTemporaryVaultDaySchedule((TemporaryVaultHours)area.TemporaryHours, list);
                        }
                    }
                }
            }

            // The limit is 32 distinct keys for the whole site: 32 passes and 33 fails. Example:
            // three areas each using two different weekday schedules plus one weekend schedule
            // they share give 7 keys, if none of the weekday schedules coincide.
            if (list.Count > 32)
            {
                // The message receives the limit and the actual count as its two format arguments.
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                  ResourceManager.GetString(
                                                      "BranchHourSchedule_Error_TooManyNormalTemporarySchedules"),
                                                  32,
                                                  list.Count);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Prepare NormalHours for get times
        /// </summary>
        /// <param name="hours">
        /// normal hours
        /// </param>
        private static void getNormalSchedule(NormalHours hours, System.Collections.ArrayList list)
        {
            // Passes the seven days, Sunday to Saturday, to the day collector; identical days
            // across the week collapse into one key.
            getNormalDaySchedule(hours.Sunday, list);
            getNormalDaySchedule(hours.Monday, list);
            getNormalDaySchedule(hours.Tuesday, list);
            getNormalDaySchedule(hours.Wednesday, list);
            getNormalDaySchedule(hours.Thursday, list);
            getNormalDaySchedule(hours.Friday, list);
            getNormalDaySchedule(hours.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="schedule">
        /// schedule to get times from
        /// </param>       
        private static void getNormalDaySchedule(NormalHourSchedule schedule, System.Collections.ArrayList list)
        {
            // A day whose five times are all zero is treated as unused and adds no key.
            if (schedule.StaffEntry.Ticks != 0
             || schedule.StaffExit.Ticks != 0
             || schedule.LatestStaffExit.Ticks != 0
             || schedule.DayStart.Ticks != 0
             || schedule.DayEnd.Ticks != 0)
            {
                // The key is five Ticks values in the order StaffEntry, DayStart, DayEnd,
                // StaffExit, LatestStaffExit, joined by commas with invariant formatting. Example:
                // a staff entry of 07:00 gives 252000000000 as the first field.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayStart.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayEnd.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                // ArrayList.Contains compares strings by value, so a day already seen in any area
                // is not added again. The check scans the list linearly.
                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        /// <summary>
        /// Prepare NormalHours without day mode for get times
        /// </summary>
        /// <param name="normalHours">
        /// normal nodaymode hours
        /// </param>
        private static void getNormalNoDayModeSchedule(NormalNoDayModeHours normalHours, System.Collections.ArrayList list)
        {
            // Same seven-day walk for the no-day-mode schedule.
            getNormalNoDayModeDaySchedule(normalHours.Sunday, list);
            getNormalNoDayModeDaySchedule(normalHours.Monday, list);
            getNormalNoDayModeDaySchedule(normalHours.Tuesday, list);
            getNormalNoDayModeDaySchedule(normalHours.Wednesday, list);
            getNormalNoDayModeDaySchedule(normalHours.Thursday, list);
            getNormalNoDayModeDaySchedule(normalHours.Friday, list);
            getNormalNoDayModeDaySchedule(normalHours.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="schedule">
        /// schedule to get times from
        /// </param>
        private static void getNormalNoDayModeDaySchedule(NormalHourNoDayModeSchedule schedule, System.Collections.ArrayList list)
        {
            // Only AreaNight and AreaRestricted exist here; a day with both at zero adds no key.
            if (schedule.AreaNight.Ticks != 0
             || schedule.AreaRestricted.Ticks != 0)
            {
                // The key has five fields like the other branch keys: AreaNight twice, then
                // AreaRestricted three times. All branch keys share one list, so such a day
                // matches a normal day only if all five fields coincide.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        /// <summary>
        /// Prepare Normal Vault Hours for get times
        /// </summary>
        /// <param name="normalHours">
        /// normal vault hours
        /// </param>
        private static void getNormalVaultDaySchedule(NormalVaultHours normalHours, System.Collections.ArrayList list)
        {
            // Calls the day-level overload of the same name; overload resolution selects it by the
            // NormalHourVaultSchedule argument type.
            getNormalVaultDaySchedule(normalHours.Sunday, list);
            getNormalVaultDaySchedule(normalHours.Monday, list);
            getNormalVaultDaySchedule(normalHours.Tuesday, list);
            getNormalVaultDaySchedule(normalHours.Wednesday, list);
            getNormalVaultDaySchedule(normalHours.Thursday, list);
            getNormalVaultDaySchedule(normalHours.Friday, list);
            getNormalVaultDaySchedule(normalHours.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="schedule">
        /// schedule to get times from
        /// </param>
        private static void getNormalVaultDaySchedule(NormalHourVaultSchedule schedule, System.Collections.ArrayList list)
        {
            // Vault days put VaultOpen and VaultClose where normal days put DayStart and DayEnd. A
            // day with all five values at zero is skipped.
            if (schedule.StaffEntry.Ticks != 0
             || schedule.StaffExit.Ticks != 0
             || schedule.LatestStaffExit.Ticks != 0
             || schedule.VaultOpen.Ticks != 0
             || schedule.VaultClose.Ticks != 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultOpen.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultClose.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        /// <summary>
        /// Prepare TemporaryHours for get times
        /// </summary>
        /// <param name="temporaryHours">
        /// temporary hours
        /// </param>
        private static void getTemporarySchedule(TemporaryHours temporaryHours, System.Collections.ArrayList list)
        {
            // Seven-day walk for the standard temporary schedule.
            getTemporaryDaySchedule(temporaryHours.Sunday, list);
            getTemporaryDaySchedule(temporaryHours.Monday, list);
            getTemporaryDaySchedule(temporaryHours.Tuesday, list);
            getTemporaryDaySchedule(temporaryHours.Wednesday, list);
            getTemporaryDaySchedule(temporaryHours.Thursday, list);
            getTemporaryDaySchedule(temporaryHours.Friday, list);
            getTemporaryDaySchedule(temporaryHours.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="schedule">
        /// schedule to get times from
        /// </param>
        private static void getTemporaryDaySchedule(TemporaryHourSchedule schedule, System.Collections.ArrayList list)
        {
            // Temporary days produce keys in the same layout as normal days, so a temporary day
            // with the same five times as a normal day counts once.
            if (schedule.StaffEntry.Ticks != 0
             || schedule.StaffExit.Ticks != 0
             || schedule.LatestStaffExit.Ticks != 0
             || schedule.DayStart.Ticks != 0
             || schedule.DayEnd.Ticks != 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayStart.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayEnd.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        /// <summary>
        /// Prepare TemporaryHours for get times
        /// </summary>
        /// <param name="temporaryHours">
        /// temporary nodaymode hours
        /// </param>
        private static void getTemporaryNoDayModeSchedule(TemporaryNoDayModeHours temporaryHours, System.Collections.ArrayList list)
        {
            // Seven-day walk for the temporary no-day-mode schedule.
            getTemporaryNoDayModeDaySchedule(temporaryHours.Sunday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Monday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Tuesday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Wednesday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Thursday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Friday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="schedule">
        /// schedule to get times from
        /// </param>
        private static void getTemporaryNoDayModeDaySchedule(TemporaryHourNoDayModeSchedule schedule, System.Collections.ArrayList list)
        {
            // Same two-time test and five-field key layout as the normal no-day-mode collector.
            if (schedule.AreaNight.Ticks != 0
             || schedule.AreaRestricted.Ticks != 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        /// <summary>
        /// Prepare Temporary Vault Hours for get times
        /// </summary>
        /// <param name="hours">
        /// temporary vault hours
        /// </param>
        private static void getTemporaryVaultDaySchedule(TemporaryVaultHours hours, System.Collections.ArrayList list)
        {
            // Calls the day-level overload of the same name, selected by the
            // TemporaryHourVaultSchedule argument type.
            getTemporaryVaultDaySchedule(hours.Sunday, list);
            getTemporaryVaultDaySchedule(hours.Monday, list);
            getTemporaryVaultDaySchedule(hours.Tuesday, list);
            getTemporaryVaultDaySchedule(hours.Wednesday, list);
            getTemporaryVaultDaySchedule(hours.Thursday, list);
            getTemporaryVaultDaySchedule(hours.Friday, list);
            getTemporaryVaultDaySchedule(hours.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="schedule">
        /// schedule to get times from
        /// </param>
        private static void getTemporaryVaultDaySchedule(TemporaryHourVaultSchedule schedule, System.Collections.ArrayList list)
        {
            // Same vault key layout as the normal vault collector, so equal vault days from either
            // schedule count once.
            if (schedule.StaffEntry.Ticks != 0
             || schedule.StaffExit.Ticks != 0
             || schedule.LatestStaffExit.Ticks != 0
             || schedule.VaultOpen.Ticks != 0
             || schedule.VaultClose.Ticks != 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultOpen.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultClose.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        /// <summary>
        /// Prepare AccessSchedule for get times
        /// </summary>
        /// <param name="schedule">
        /// access schedule
        /// </param>
        private static void getAccessSchedule(AccessSchedule schedule, System.Collections.ArrayList list)
        {
            // Walks the seven days of an access schedule. Only the ATM and cleaner count uses it,
            // and its keys go into a list separate from the branch keys.
            getAccessDaySchedule(schedule.Sunday, list);
            getAccessDaySchedule(schedule.Monday, list);
            getAccessDaySchedule(schedule.Tuesday, list);
            getAccessDaySchedule(schedule.Wednesday, list);
            getAccessDaySchedule(schedule.Thursday, list);
            getAccessDaySchedule(schedule.Friday, list);
            getAccessDaySchedule(schedule.Saturday, list);
        }

        /// <summary>
        /// Creates string of given day times
        /// </summary>
        /// <param name="day">
        /// day to get times from
        /// </param>
        private static void getAccessDaySchedule(AccessHour day, System.Collections.ArrayList list)
        {
            // A day with start, end and duration all at zero is skipped.
            if (day.StartTime.Ticks != 0
             || day.EndTime.Ticks != 0
             || day.Duration.Ticks != 0)
            {
                // The key is three Ticks values, StartTime, EndTime and Duration, joined by commas
                // with invariant formatting.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(day.StartTime.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(day.EndTime.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(day.Duration.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string val = sb.ToString();

                // Value comparison of strings keeps each distinct access day once across all
                // areas.
                if (!list.Contains(val))
                    list.Add(val);
            }
        }

        #endregion BranchSchedule Overlap

        #region AtmCleaner Hours Overlap

        /// <summary>
        /// Check if Times used by Atm and Cleaner Hours match
        /// </summary>
        private bool checkTimesUsedByAtmAndCleanerHours()
        {
            bool valid = true;
            // Applies the branch-hour counting scheme to ATM and cleaner access schedules: one
            // list of distinct three-field keys for the whole site.
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // The getters create schedules when none exist, so these calls never receive null.
            getAccessSchedule(this.AtmHours, list);
            getAccessSchedule(this.CleanerHours, list);

            // Without a Controller only this area's two schedules are counted.
            if (this.Controller != null)
            {
                object[] parameters = new object[] { OpenAlveVikType.Area, this.SiteId };
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(
                                               SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(
                                               parameters));
                DataTable info = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();
                foreach (DataRow row in info.Rows)
                {                    
                    // Skips this area's own row as in the branch-hour check; every other area is
                    // loaded and cast to Area.
                    if ((int)row["LogicalId"] != this.LogicalId)
                    {
                        Area area = (Area)this.Controller.GetAlveVik((long)row["Id"]);

                        getAccessSchedule(area.AtmHours, list);
                        getAccessSchedule(area.CleanerHours, list);
                    }
                }
            }

            // More than 32 distinct ATM and cleaner day schedules across the site fails
            // validation, with the limit and the count in the message.
            if (list.Count > 32)
            {
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                  ResourceManager.GetString(
                                                      "AccessSchedule_Error_TooManyAtmCleanerSchedules"),
                                                  32,
                                                  list.Count);
                valid = false;
            }

            return valid;
        }
        #endregion AtmCleaner Hours Overlap

        /// <summary>
        /// Acts only when disposing is true: it disposes the area content and then passes true to
        /// the base. A call with false does nothing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The field is read instead of the getter, so no content is created just to be
                // disposed.
                if (this.areaObjects != null)
                {
                    this.areaObjects.Dispose();
                }
                base.Dispose(true);
            }
        }
    }
}
