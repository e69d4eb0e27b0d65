/*
 * Holds the settings of a fuller schedule variant: a permanent selection, five times of day and
 * two force flags, exposed as attributed properties for a property grid and a configuration block.
 * GetPropertiesToSave emits a class-name row, then one row per setting, with times as tick counts.
 * ValidateData applies rules only when the selection is Default, in this order. LatestStaffExit
 * must not be earlier than StaffExit, DayEnd must not be later than StaffExit, and at least one
 * time must be non-zero. Only the first failure's message is kept, and a new instance, starting at
 * Night, passes.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class      : NormalHourSchedule - Extends BranchHour class and defines properties for configuring the NormalHourSchedule day mode object.
    /// </summary>
    [Serializable]
    public class NormalHourSchedule : BranchHour
    {
        /// <summary>
        /// Each time property's DefaultValue parses this into a zero TimeSpan, which matches the
        /// five field initializers. The string and the initializers must agree for the grid to show
        /// untouched values as defaults.
        /// </summary>
        private const string defaultZeroMinutes = "00:00:00";

        /// <summary>
        /// Night matches the DefaultValue on PermanentSelection. Because ValidateData tests only
        /// for Default, an object left at Night is accepted whatever its times.
        /// </summary>
        private PermanentNormalSelection permanentSelection = PermanentNormalSelection.Night;
        private TimeSpan staffEntry = new TimeSpan(0, 0, 0);
        private TimeSpan staffExit = new TimeSpan(0, 0, 0);
        private TimeSpan dayStart = new TimeSpan(0, 0, 0);
        private TimeSpan dayEnd = new TimeSpan(0, 0, 0);
        private TimeSpan latestStaffExit = new TimeSpan(0, 0, 0);
        private bool forceEntry = false;
        private bool forceExit = false;

        /// <summary>
        /// PermanentSelection Property (GET/SET) - To set the permanent selection.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalPermanentSelection")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(PermanentNormalSelectionConverter))]
        [DefaultValue(PermanentNormalSelection.Night)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BranchHourSchedule_Description_NormalPermanentSelection")]
        [RtuConfigurationBlock("RA5", (uint)323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public PermanentNormalSelection PermanentSelection
        {
            get
            {
                return permanentSelection;
            }
            set
            {
                permanentSelection = value;
            }
        }

        /// <summary>
        /// StaffEntry Property (GET/SET) - To set the StaffEntry of NormalHourSchedule in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalStaffEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalStaffEntry")]
        [RtuConfigurationBlock("RA5", (uint)3, 2)]
        public TimeSpan StaffEntry
        {
            // The five time properties carry RtuConfigurationBlock numbers 3, 5, 7, 9 and 11, each
            // followed by 2, in the same sequence as their PropertyOrder values.
            get
            {
                return staffEntry;
            }
            set
            {
                staffEntry = value;
            }
        }

        /// <summary>
        /// DayStart Property (GET/SET) - To set the DayStart in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalDayStart")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalDayStart")]
        [RtuConfigurationBlock("RA5", (uint)5, 2)]
        public TimeSpan DayStart
        {
            get
            {
                return dayStart;
            }
            set
            {
                dayStart = value;
            }
        }

        /// <summary>
        /// DayEnd Property (GET/SET) - To set the DayEnd in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalDayEnd")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalDayEnd")]
        [RtuConfigurationBlock("RA5", (uint)7, 2)]
        public TimeSpan DayEnd
        {
            get
            {
                return dayEnd;
            }
            set
            {
                dayEnd = value;
            }
        }

        /// <summary>
        /// StaffExit Property (GET/SET) - To set the StaffExit of NormalHourSchedule in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalStaffExit")]
        [RtuConfigurationBlock("RA5", (uint)9, 2)]
        public TimeSpan StaffExit
        {
            get
            {
                return staffExit;
            }
            set
            {
                staffExit = value;
            }
        }

        /// <summary>
        /// LatestStaffExit Property (GET/SET) - To set the LatestStaffExit of NormalHourSchedule in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalLatestStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalLatestStaffExit")]
        [RtuConfigurationBlock("RA5", (uint)11, 2)]
        public TimeSpan LatestStaffExit
        {
            get
            {
                return latestStaffExit;
            }
            set
            {
                latestStaffExit = value;
            }
        }

        /// <summary>
        /// ForceEntry Property (GET/SET) - To set flag for setting AccessMode to Entry when state is set to Unlocked.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("BranchHourSchedule_Display_ForceEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourForceEntryDependent))]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceEntry")]
        [RtuConfigurationBlock("RA5", (uint)323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public bool ForceEntry
        {
            // ForceEntry and ForceExit share PermanentSelection's RtuConfigurationBlock arguments
            // ("RA5", 323, 1, 8-byte block). Unlike the no-day-mode variant, these two properties
            // are not virtual.
            get
            {
                return forceEntry;
            }
            set
            {
                forceEntry = value;
            }
        }

        /// <summary>
        /// ForceExit Property (GET/SET) - To set flag for setting AccessMode to Exit when state is set to Unlocked.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("BranchHourSchedule_Display_ForceExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(8)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalHourForceExitDependent))]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceExit")]
        [RtuConfigurationBlock("RA5", (uint)323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public bool ForceExit
        {
            get
            {
                return forceExit;
            }
            set
            {
                forceExit = value;
            }
        }
        /// <summary>
        /// GetPropertiesToSave - This method will provide the properties to save/modify in the database for the branchstates object
        /// </summary>
        /// <param name="propertiesToFill">Destination Data Table</param>
        /// <param name="propertyPath">Property path in the Site Manager tree</param>
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // GetType() returns the runtime type, so a subclass records its own full name in the
            // "__ClassName" row.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Stored as the enum member name, for example "Night".
            AddPropertyValue(propertiesToFill, propertyPath, "PermanentSelection", PermanentSelection.ToString());
            // Each time becomes its Ticks count; 17:30 is stored as 630,000,000,000 (17.5 hours at
            // 36,000,000,000 ticks per hour).
            AddPropertyValue(propertiesToFill, propertyPath, "StaffEntry", StaffEntry.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "StaffExit", StaffExit.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "LatestStaffExit", LatestStaffExit.Ticks);
            // Rows are written in call order, which differs from the PropertyOrder display order:
            // StaffExit and LatestStaffExit come before DayStart and DayEnd.
            AddPropertyValue(propertiesToFill, propertyPath, "DayStart", DayStart.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "DayEnd", DayEnd.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "ForceEntry", ForceEntry);
            AddPropertyValue(propertiesToFill, propertyPath, "ForceExit", ForceExit);
        }

        /// <summary>
        /// Returns false and fills ErrorMessage at the first rule broken. Every rule sits under the
        /// Default selection, so any other selection always passes.
        /// </summary>
        public override bool ValidateData()
        {
            bool valid = true;
            // Reset so a stale message from an earlier failed call does not remain after a pass.
            ErrorMessage = string.Empty;

            if(PermanentSelection == PermanentNormalSelection.Default)
            {
                // Compares raw tick counts with no wrap past midnight. StaffExit 18:00 with
                // LatestStaffExit 17:30 fails here, and so does StaffExit 23:00 with
                // LatestStaffExit 00:30. Equal times pass.
                if (LatestStaffExit.Ticks < StaffExit.Ticks)
                {
                    ErrorMessage = ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Error_InvalidLatestStaffExitTime");
                    valid = false;

                }
                else if (DayEnd.Ticks > StaffExit.Ticks)
                {
                    // Reached only when LatestStaffExit is not before StaffExit. DayEnd 17:30 with
                    // StaffExit 17:00 and LatestStaffExit 19:00 fails here, while DayEnd equal to
                    // StaffExit passes.
                    ErrorMessage = ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Error_InvalidDayEndTime");
                    valid = false;
                }
                else
                {
                    // An all-zero schedule reaches here because 0 < 0 and 0 > 0 are both false
                    // above. StaffEntry and DayStart take part in no other check. TotalMinutes is
                    // a double, so only an exactly zero span counts, and one non-zero time, such
                    // as DayStart 07:00, is enough to pass.
                    if (StaffEntry.TotalMinutes == 0 && StaffExit.TotalMinutes == 0 && LatestStaffExit.TotalMinutes == 0 && DayStart.TotalMinutes == 0 && DayEnd.TotalMinutes == 0)
                    {
                        ErrorMessage = ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Error_NoScheduleSet");
                        valid = false;
                    }
                }
            }

            // One flag is returned so ErrorMessage ends either empty or holding the single message
            // chosen above.
            return valid;

        }
    }
}
