/*
 * Defines three branch-hour schedule types, all derived from BranchHour: normal vault hours,
 * temporary hours, and temporary hours without a day mode. Each holds a permanent-selection enum,
 * a set of TimeSpan times and force flags. Their properties carry localized display attributes and
 * System.ComponentModel attributes (TypeConverter, DefaultValue, RefreshProperties) for editing,
 * plus an RtuConfigurationBlock attribute. GetPropertiesToSave flattens an instance into DataTable
 * rows under a property path: the concrete class name first, then the selection as its enum name,
 * times as tick counts and flags as booleans. ValidateData checks the times only when the
 * selection is Default, and puts a localized message in ErrorMessage for the first rule that
 * fails.
 */
using System;
using System.Text;
using System.Design;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Solrovia.Diagnostics;
using Solrovia.ApplicationServer.Common;
using ResourceManager= Solrovia.ResourceManagement.ResourceManager;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    #region NormalHourVaultSchedule

    /// <summary>
    /// Normal vault-hour schedule with staff entry, vault open, vault close, staff exit and latest
    /// staff exit times, a permanent selection and separate force-entry and force-exit flags; its
    /// time rules apply only while the selection is Default.
    /// </summary>
    [Serializable]
    public class NormalHourVaultSchedule : BranchHour
    {
        /// <summary>
        /// Text form of TimeSpan.Zero used by the DefaultValue attributes below;
        /// DefaultValueAttribute with a type and a string converts the string through that type's
        /// converter, so it must stay parseable as a TimeSpan and equal to the field initializers
        /// for untouched values to count as default.
        /// </summary>
        const string defaultZeroMinutes = "00:00:00";

        /// <summary>
        /// Starts at Close to match the DefaultValue on PermanentSelection; while it is not
        /// Default, ValidateData accepts any times.
        /// </summary>
        private PermanentNormalVaultSelection permanentSelection = PermanentNormalVaultSelection.Close;
        /// <summary>
        /// All five times start at zero, matching defaultZeroMinutes; an instance left in this
        /// state fails ValidateData with NoScheduleSet once the selection is Default.
        /// </summary>
        private TimeSpan staffEntry = new TimeSpan(0, 0, 0);
        private TimeSpan staffExit = new TimeSpan(0, 0, 0);
        private TimeSpan vaultOpen = new TimeSpan(0, 0, 0);
        private TimeSpan vaultClose = new TimeSpan(0, 0, 0);
        private TimeSpan latestStaffExit = new TimeSpan(0, 0, 0);
        private bool forceEntry = false;
        private bool forceExit = false;

        /// <summary>
        /// RefreshProperties.All makes a property grid re-read every property after this value
        /// changes. The same RtuConfigurationBlock arguments (RA5, 323, 1, BinaryBlockLength 8)
        /// also appear on ForceEntry and ForceExit.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalVaultPermanentSelection")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(PermanentNormalVaultSelectionConverter))]
        [DefaultValue(PermanentNormalVaultSelection.Close)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BranchHourSchedule_Description_NormalVaultPermanentSelection")]
        [RtuConfigurationBlock("RA5", 323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public PermanentNormalVaultSelection PermanentSelection
        {
            get
            {
                return this.permanentSelection;
            }
            set
            {
                this.permanentSelection = value;
            }
        }

        /// <summary>
        /// Edited as a time field with mask "00:00" and ':' separator through
        /// NormalVaultHourMinConverter; PropertyOrder values 2 to 6 fix the order of the five times
        /// as entry, vault open, vault close, exit, latest exit.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalStaffEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalStaffEntry")]
        [RtuConfigurationBlock("RA5", 3, 2)]
        public TimeSpan StaffEntry
        {
            get
            {
                return this.staffEntry;
            }
            set
            {
                this.staffEntry = value;
            }
        }

        /// <summary>
        /// Vault opening time; ValidateData never compares it with the other times, it only counts
        /// towards the all-zero check.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalVaultOpen")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalVaultOpen")]
        [RtuConfigurationBlock("RA5", 5, 2)]
        public TimeSpan VaultOpen
        {
            get
            {
                return this.vaultOpen;
            }
            set
            {
                this.vaultOpen = value;
            }
        }

        /// <summary>
        /// Vault closing time; under Default it must not be later than StaffExit, or validation
        /// fails with InvalidVaultCloseTime.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalVaultClose")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalVaultClose")]
        [RtuConfigurationBlock("RA5", 7, 2)]
        public TimeSpan VaultClose
        {
            get
            {
                return this.vaultClose;
            }
            set
            {
                this.vaultClose = value;
            }
        }

        /// <summary>
        /// Staff exit time, the reference point for both ordering rules in ValidateData:
        /// LatestStaffExit may not be earlier and VaultClose may not be later.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalStaffExit")]
        [RtuConfigurationBlock("RA5", 9, 2)]
        public TimeSpan StaffExit
        {
            get
            {
                return this.staffExit;
            }
            set
            {
                this.staffExit = value;
            }
        }

        /// <summary>
        /// Latest staff exit time; under Default it must be at or after StaffExit, or validation
        /// fails with InvalidLatestStaffExitTime.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalLatestStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')] 
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalLatestStaffExit")]
        [RtuConfigurationBlock("RA5", 11, 2)]
        public TimeSpan LatestStaffExit
        {
            get
            {
                return this.latestStaffExit;
            }
            set
            {
                this.latestStaffExit = value;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can override how the flag is read or stored; shown through
        /// NormalVaultForceEntryDependent and not checked by ValidateData.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("BranchHourSchedule_Display_ForceEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultForceEntryDependent))]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceEntry")]
        [RtuConfigurationBlock("RA5", 323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public virtual bool ForceEntry
        {
            get
            {
                return this.forceEntry;
            }
            set
            {
                this.forceEntry = value;
            }
        }

        /// <summary>
        /// Force-exit flag shown through NormalVaultForceExitDependent; virtual like ForceEntry and
        /// saved as a boolean row.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("BranchHourSchedule_Display_ForceExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(8)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalVaultForceExitDependent))]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceExit")]
        [RtuConfigurationBlock("RA5", 323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public virtual bool ForceExit
        {
            get
            {
                return this.forceExit;
            }
            set
            {
                this.forceExit = value;
            }
        }

        /// <summary>
        /// Writes one row per setting through AddPropertyValue under the given path. Times go out
        /// as TimeSpan.Ticks, so 08:30 is saved as 306,000,000,000 ticks (8.5 h × 3,600 s ×
        /// 10,000,000), and any reader must turn ticks back into a TimeSpan. The row order differs
        /// from PropertyOrder: latest exit comes before the vault times.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // GetType() gives the runtime type, so an instance of a subclass records its own full
            // name, not NormalHourVaultSchedule.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // Stored as the enum member name, not its number, so reading it back needs an enum
            // parse by name.
            AddPropertyValue(propertiesToFill, propertyPath, "PermanentSelection", PermanentSelection.ToString());
            AddPropertyValue(propertiesToFill, propertyPath, "StaffEntry", StaffEntry.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "StaffExit", StaffExit.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "LatestStaffExit", LatestStaffExit.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "VaultOpen", VaultOpen.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "VaultClose", VaultClose.Ticks);
            // Read through the virtual property, not the field, so an overriding subclass saves
            // its own value.
            AddPropertyValue(propertiesToFill, propertyPath, "ForceEntry", this.ForceEntry);
			AddPropertyValue(propertiesToFill, propertyPath, "ForceExit", this.ForceExit);
        }

        /// <summary>
        /// Returns true unless the selection is Default and a time rule fails. The rules run as an
        /// else-if chain, so at most one message is set even when several rules are broken.
        /// </summary>
        public override bool ValidateData()
        {
            bool dataValid = true;

            // Cleared first so that a passing call, or a selection other than Default, leaves no
            // message from an earlier failed check.
            ErrorMessage = string.Empty;
            // Any other selection skips every time check, so, for example, Close with all times
            // zero is valid.
            if (PermanentSelection == PermanentNormalVaultSelection.Default)
            {
                // Times are compared as plain durations from midnight with no wrap past midnight.
                // StaffExit 17:00 with LatestStaffExit 16:30 fails here, and so does
                // LatestStaffExit 00:30 with StaffExit 23:00.
                if (LatestStaffExit.Ticks < StaffExit.Ticks)
                {
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_InvalidLatestStaffExitTime");
                    dataValid = false;
                }
                else if (VaultClose.Ticks > StaffExit.Ticks)
                {
                    // Reached only when the latest exit is in order. VaultClose 17:30 with
                    // StaffExit 17:00 fails; equal times pass.
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_InvalidVaultCloseTime");
                    dataValid = false;
                }
                else if(StaffEntry.TotalMinutes == 0 && StaffExit.TotalMinutes == 0 && LatestStaffExit.TotalMinutes == 0 && VaultOpen.TotalMinutes == 0 && VaultClose.TotalMinutes == 0)
                {
                    // Reached only when both ordering rules pass; all five times must be exactly
                    // zero, since TotalMinutes is a double and 00:00:30 already gives 0.5.
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_NoScheduleSet");
                    dataValid = false;                                         
                }
            }

            return dataValid;
        }
    }

    #endregion

    #region TemporaryHourSchedule

    /// <summary>
    /// Temporary-hour schedule: it has the same staff times as the normal vault schedule, with a
    /// day start and day end in place of the vault times, and only a force-exit flag.
    /// </summary>
    [Serializable]
    public class TemporaryHourSchedule : BranchHour
    {
        const string defaultZeroMinutes = "00:00:00";
        
        /// <summary>
        /// No initializer, so it holds the enum's zero value until set, while the property declares
        /// None as its DefaultValue.
        /// </summary>
        private PermanentTemporarySelection permanentSelection;
        /// <summary>
        /// All five times start at zero, matching defaultZeroMinutes, so a fresh instance with a
        /// Default selection fails validation with NoScheduleSet.
        /// </summary>
        private TimeSpan staffEntry = new TimeSpan(0, 0, 0);
        private TimeSpan staffExit = new TimeSpan(0, 0, 0);
        private TimeSpan dayStart = new TimeSpan(0, 0, 0);
        private TimeSpan dayEnd = new TimeSpan(0, 0, 0);
        private TimeSpan latestStaffExit = new TimeSpan(0, 0, 0);
        private bool forceExit = false;

        /// <summary>
        /// RefreshProperties.All makes a grid re-read all properties after a change; the
        /// RtuConfigurationBlock lists "Day,Night" in RangeOfValidEnums and shares its other
        /// arguments (RA5, 379, 1, BinaryBlockLength 8) with ForceExit.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryPermanentSelection")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(PermanentTemporarySelectionConverter))]
        [DefaultValue(PermanentTemporarySelection.None)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BranchHourSchedule_Description_TemporaryPermanentSelection")]
        [RtuConfigurationBlock("RA5", 379, 1, CheckOnceOnly = false, BinaryBlockLength = 8, RangeOfValidEnums = "Day,Night")]
        public PermanentTemporarySelection PermanentSelection
        {
            get
            {
                return this.permanentSelection;
            }
            set
            {
                this.permanentSelection = value;
            }
        }

        /// <summary>
        /// Uses TemporaryHourMinConverter and the same "00:00" time mask; the RtuConfigurationBlock
        /// arguments for the five times match those of the normal vault schedule.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryStaffEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryStaffEntry")]
        [RtuConfigurationBlock("RA5", 3, 2)]
        public TimeSpan StaffEntry
        {
            get
            {
                return this.staffEntry;
            }
            set
            {
                this.staffEntry = value;
            }
        }

        /// <summary>
        /// Day start time; like VaultOpen, it only takes part in the all-zero check.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryDayStart")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryDayStart")]
        [RtuConfigurationBlock("RA5", 5, 2)]
        public TimeSpan DayStart
        {
            get
            {
                return this.dayStart;
            }
            set
            {
                this.dayStart = value;
            }
        }
    
        /// <summary>
        /// Day end time; under Default it may not be later than StaffExit, or validation fails with
        /// InvalidDayEndTime.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryDayEnd")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryDayEnd")]
        [RtuConfigurationBlock("RA5", 7, 2)]
        public TimeSpan DayEnd
        {
            get
            {
                return this.dayEnd;
            }
            set
            {
                this.dayEnd = value;
            }
        }

        /// <summary>
        /// Staff exit time; it is the reference for the LatestStaffExit and DayEnd rules in
        /// ValidateData.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryStaffExit")]
        [RtuConfigurationBlock("RA5", 9, 2)]
        public TimeSpan StaffExit
        {
            get
            {
                return this.staffExit;
            }
            set
            {
                this.staffExit = value;
            }
        }

        /// <summary>
        /// Latest staff exit; under Default it must be at or after StaffExit.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryLatestStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryLatestStaffExit")]
        [RtuConfigurationBlock("RA5", 11, 2)]
        public TimeSpan LatestStaffExit
        {
            get
            {
                return this.latestStaffExit;
            }
            set
            {
                this.latestStaffExit = value;
            }
        }

        /// <summary>
        /// Unlike the normal vault schedule, it has no TypeConverter, so the grid edits it with the
        /// default boolean converter.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_ForceExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceExit")]
        [RtuConfigurationBlock("RA5", 379, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public virtual bool ForceExit
        {
            get
            {
                return this.forceExit;
            }
            set
            {
                this.forceExit = value;
            }
        }

        /// <summary>
        /// Same layout as the normal vault schedule: class name, selection name and tick counts,
        /// but with DayStart and DayEnd rows in place of the vault times and no ForceEntry row.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "PermanentSelection", PermanentSelection.ToString());
            AddPropertyValue(propertiesToFill, propertyPath, "StaffEntry", StaffEntry.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "StaffExit", StaffExit.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "LatestStaffExit", LatestStaffExit.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "DayStart", DayStart.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "DayEnd", DayEnd.Ticks);
			AddPropertyValue(propertiesToFill, propertyPath, "ForceExit", this.ForceExit);
        }

        /// <summary>
        /// Same else-if chain as the normal vault schedule, with DayEnd taking the place of
        /// VaultClose; only the first failing rule sets ErrorMessage.
        /// </summary>
        public override bool ValidateData()
        {
            bool dataValid = true;

            // Cleared before the checks so that a valid result never carries an old message.
            ErrorMessage = string.Empty;
            // Only Default is checked; any other selection returns true whatever the times are.
            if (PermanentSelection == PermanentTemporarySelection.Default)
            {
                if (LatestStaffExit.Ticks < StaffExit.Ticks)
                {
                    // Example: StaffExit 18:00 with LatestStaffExit 17:45 gives 17:45 < 18:00 in
                    // ticks, so this message is set and the other rules are not tried.
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_InvalidLatestStaffExitTime");
                    dataValid = false;
                }
                else if (DayEnd.Ticks > StaffExit.Ticks)
                {
                    // DayEnd 18:15 with StaffExit 18:00 fails; DayEnd equal to StaffExit passes.
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_InvalidDayEndTime");
                    dataValid = false;
                }
                else if(StaffEntry.TotalMinutes == 0 && StaffExit.TotalMinutes == 0 && LatestStaffExit.TotalMinutes == 0 && DayStart.TotalMinutes == 0 && DayEnd.TotalMinutes == 0)
                {
                    // Set only when StaffEntry, StaffExit, LatestStaffExit, DayStart and DayEnd
                    // are all exactly zero.
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_NoScheduleSet");
                    dataValid = false;
                }
            }

            return dataValid;
        }
    }
    
    #endregion

    #region TemporaryHourNoDayModeSchedule

    /// <summary>
    /// Temporary schedule without a day mode: it holds only two times, AreaNight and
    /// AreaRestricted, a permanent selection and a force-exit flag.
    /// </summary>
    [Serializable]
    public class TemporaryHourNoDayModeSchedule : BranchHour
    {
        const string defaultZeroMinutes = "00:00:00";
        
        /// <summary>
        /// No initializer, so it holds the enum's zero value until set; the property declares None
        /// as its DefaultValue.
        /// </summary>
        private PermanentTemporaryNoDayModeSelection permanentSelection;
        private TimeSpan areaNight = new TimeSpan(0, 0, 0);
        private TimeSpan areaRestricted = new TimeSpan(0, 0, 0);
        private bool forceExit = false;
        
        /// <summary>
        /// RefreshProperties.All makes a grid re-read all properties after a change; its
        /// RtuConfigurationBlock matches the one on TemporaryHourSchedule.PermanentSelection.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryNoDayModePermanentSelection")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(PermanentTemporaryNoDayModeSelectionConverter))]
        [DefaultValue(PermanentTemporaryNoDayModeSelection.None)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BranchHourSchedule_Description_TemporaryNoDayModePermanentSelection")]
        [RtuConfigurationBlock("RA5", 379, 1, CheckOnceOnly = false, BinaryBlockLength = 8, RangeOfValidEnums = "Day,Night")]
        public PermanentTemporaryNoDayModeSelection PermanentSelection
        {
            get
            {
                return this.permanentSelection;
            }
            set
            {
                this.permanentSelection = value;
            }
        }

        /// <summary>
        /// Edited through TemporaryNoDayModeHourMinConverter with the "00:00" time mask; its
        /// RtuConfigurationBlock arguments are 3 and 4, unlike the 3 and 2 used by the other
        /// classes.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryAreaNight")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryNoDayModeHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryAreaNight")]
        [RtuConfigurationBlock("RA5", 3, 4)]
        public TimeSpan AreaNight
        {
            get
            {
                return this.areaNight;
            }
            set
            {
                this.areaNight = value;
            }
        }

        /// <summary>
        /// Second time of this schedule; its RtuConfigurationBlock arguments are 7 and 6.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryAreaRestricted")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryNoDayModeHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryAreaRestricted")]
        [RtuConfigurationBlock("RA5", 7, 6)]
        public TimeSpan AreaRestricted
        {
            get
            {
                return this.areaRestricted;
            }
            set
            {
                this.areaRestricted = value;
            }
        }

        /// <summary>
        /// Shown with the default boolean converter, like the temporary schedule's flag;
        /// ValidateData does not read it.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_ForceExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceExit")]
        [RtuConfigurationBlock("RA5", 379, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public virtual bool ForceExit
        {
            get
            {
                return this.forceExit;
            }
            set
            {
                this.forceExit = value;
            }
        }

        /// <summary>
        /// Writes five rows: class name, selection name, both times as ticks, and the force-exit
        /// flag read through the virtual property.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "PermanentSelection", PermanentSelection.ToString());
            AddPropertyValue(propertiesToFill, propertyPath, "AreaNight", AreaNight.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "AreaRestricted", AreaRestricted.Ticks);
			AddPropertyValue(propertiesToFill, propertyPath, "ForceExit", this.ForceExit);
        }

        /// <summary>
        /// Only checks that at least one of the two times is set when the selection is Default; no
        /// ordering between AreaNight and AreaRestricted is enforced.
        /// </summary>
        public override bool ValidateData()
        {
            bool dataValid = true;

            // Selections other than Default return true without looking at the times.
            if (PermanentSelection == PermanentTemporaryNoDayModeSelection.Default)
            {
                // Exact comparison on the double TotalMinutes: both must be TimeSpan.Zero, so
                // AreaNight 00:00 with AreaRestricted 00:00 fails, and AreaNight 22:00 with
                // AreaRestricted 00:00 passes.
                if(AreaNight.TotalMinutes == 0 && AreaRestricted.TotalMinutes == 0)
                {
                    ErrorMessage = ResourceManager.GetString("BranchHourSchedule_Error_NoScheduleSet");
                    dataValid = false;                                         
                }
            }

            return dataValid;
        }
    }
    
    #endregion
}
