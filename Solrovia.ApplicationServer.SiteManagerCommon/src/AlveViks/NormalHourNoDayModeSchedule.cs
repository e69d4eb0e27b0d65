/*
 * Holds the settings of one schedule variant: a permanent selection, two times of day and two
 * force flags. They are exposed as attributed properties for a property grid and a configuration
 * block, then written out and checked. GetPropertiesToSave turns each value into one row through
 * the inherited AddPropertyValue, storing times as tick counts. ValidateData reports at most one
 * error through the inherited ErrorMessage. The times are only required when the selection is
 * Default, so a new instance, whose selection is Restricted, validates even with both times at
 * zero.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class      : NormalHourNoDayModeSchedule - Extends BranchHour class and defines properties for configuring the NormalHourScheduleNoDayMode day mode object.
    /// </summary>
    [Serializable]
    public class NormalHourNoDayModeSchedule : BranchHour
    {
        /// <summary>
        /// Both time properties' DefaultValue attributes parse this into a zero TimeSpan, which
        /// matches the field initializers below. If the two disagree, a property grid treats the
        /// initial value as changed from its default.
        /// </summary>
        private const string defaultZeroMinutes = "00:00:00";

        /// <summary>
        /// Starts at Restricted to match the DefaultValue on PermanentSelection, which keeps a
        /// fresh object out of the time check in ValidateData.
        /// </summary>
        private PermanentNormalNoDayModeSelection permanentSelection = PermanentNormalNoDayModeSelection.Restricted;
        private TimeSpan areaNight = new TimeSpan(0, 0, 0);
        private TimeSpan areaRestricted = new TimeSpan(0, 0, 0);
        private bool forceEntry = false;
        private bool forceExit = false;

        /// <summary>
        /// PermanentSelection Property (GET/SET) - To set the permanent selection.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalNoDayModePermanentSelection")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(PermanentNormalNoDayModeSelectionConverter))]
        [DefaultValue(PermanentNormalNoDayModeSelection.Restricted)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BranchHourSchedule_Description_NormalNoDayModePermanentSelection")]
        [RtuConfigurationBlock("RA5", (uint)323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public PermanentNormalNoDayModeSelection PermanentSelection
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
        /// AreaNight Property (GET/SET) - To set the AreaNight of NormalHourScheduleNoDayMode in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalAreaNight")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalNoDayModeHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalAreaNight")]
        [RtuConfigurationBlock("RA5", (uint)3, 4)]
        public TimeSpan AreaNight
        {
            get
            {
                return areaNight;
            }
            set
            {
                areaNight = value;
            }
        }

        /// <summary>
        /// AreaRestricted Property (GET/SET) - To set the AreaRestricted of NormalHourScheduleNoDayMode in 'hh:mm' format.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalAreaRestricted")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalNoDayModeHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_NormalAreaRestricted")]
        [RtuConfigurationBlock("RA5", (uint)7, 6)]
        public TimeSpan AreaRestricted
        {
            get
            {
                return areaRestricted;
            }
            set
            {
                areaRestricted = value;
            }
        }

        /// <summary>
        /// ForceEntry Property (GET/SET) - To set flag for setting AccessMode to Entry when state is set to Unlocked.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("BranchHourSchedule_Display_ForceEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalNoDayModeForceEntryDependent))]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceEntry")]
        [RtuConfigurationBlock("RA5", (uint)323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public virtual bool ForceEntry
        {
            // Carries the same RtuConfigurationBlock arguments as PermanentSelection and ForceExit
            // ("RA5", 323, 1, 8-byte binary block), so the three declarations have to be kept in
            // step when one of them changes.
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
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(NormalNoDayModeForceExitDependent))]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceExit")]
        [RtuConfigurationBlock("RA5", (uint)323, 1, CheckOnceOnly = false, BinaryBlockLength = 8)]
        public virtual bool ForceExit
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
            // The first row records the runtime type's full name under "__ClassName"; because
            // GetType() returns the actual type, a subclass writes its own name here.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // The enum is stored as its member name through ToString, for example "Restricted",
            // not as its numeric value.
            AddPropertyValue(propertiesToFill, propertyPath, "PermanentSelection", PermanentSelection.ToString());
            // Times are saved as Ticks, a long count of 100-nanosecond units, so 08:30 becomes
            // 306,000,000,000.
            AddPropertyValue(propertiesToFill, propertyPath, "AreaNight", AreaNight.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "AreaRestricted", AreaRestricted.Ticks);
            // The flags are passed as bool values with no conversion.
            AddPropertyValue(propertiesToFill, propertyPath, "ForceEntry", ForceEntry);
            AddPropertyValue(propertiesToFill, propertyPath, "ForceExit", ForceExit);
        }

        /// <summary>
        /// Returns false with ErrorMessage filled when the settings break a rule; the only rule
        /// applies to the Default selection.
        /// </summary>
        public override bool ValidateData()
        {
            bool valid = true;
            // Cleared first so a message from an earlier failed call does not survive a passing
            // one.
            ErrorMessage = string.Empty;

            if (PermanentSelection == PermanentNormalNoDayModeSelection.Default)
            {
                // TotalMinutes is a double, so this holds only when both spans are exactly zero;
                // 00:00:30 gives 0.5 and counts as set. With AreaNight 00:00 and AreaRestricted
                // 00:45 the check passes.
                if (AreaNight.TotalMinutes == 0 && AreaRestricted.TotalMinutes == 0)
                {
                    ErrorMessage = ResourceManagement.ResourceManager.GetString("BranchHourSchedule_Error_NoScheduleSet");
                    valid = false;
                }
            }

            // One flag is returned rather than leaving early, so ErrorMessage ends either empty or
            // holding the single message set above.
            return valid;

        }
    }
}
