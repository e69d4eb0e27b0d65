/*
 * Holds a branch's temporary vault hours: staff entry, vault open, vault close, staff exit and
 * latest staff exit as TimeSpans, plus a force-exit flag and a permanent selection, each exposed
 * to a property grid through localized attributes and tied to an RA5 RTU configuration block.
 * GetPropertiesToSave writes every value as a row under the given property path, first recording
 * the concrete class name. ValidateData applies ordering checks only when the selection is Default
 * and reports the first failing rule through ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.Emcs.Configuration;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks {
    [Serializable()]
    public class TemporaryHourVaultSchedule : BranchHour {

        // constants

        private const string defaultZeroMinutes = "00:00:00";

        // private fields

        private TimeSpan staffEntry = new TimeSpan(0, 0, 0);
        /// <summary>
        /// Every time starts at zero, matching the "00:00:00" DefaultValue on each property, so an
        /// untouched schedule is all zeros.
        /// </summary>
        private TimeSpan staffExit = new TimeSpan(0, 0, 0);
        private TimeSpan vaultOpen = new TimeSpan(0, 0, 0);
        private TimeSpan vaultClose = new TimeSpan(0, 0, 0);
        private TimeSpan latestStaffExit = new TimeSpan(0, 0, 0);
        private Boolean forceExit = false;
        /// <summary>
        /// Starts as None, which ValidateData treats like any value other than Default, so no time
        /// checks run.
        /// </summary>
        private PermanentTemporaryVaultSelection permanentSelection = PermanentTemporaryVaultSelection.None;

        // properties

        [LocDisplayName("BranchHourSchedule_Display_TemporaryVaultPermanentSelection")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(PermanentTemporaryVaultSelectionConverter))]
        [DefaultValue(PermanentTemporaryVaultSelection.None)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("BranchHourSchedule_Description_TemporaryVaultPermanentSelection")]
        [RtuConfigurationBlock("RA5", 379, 0x1, CheckOnceOnly = false,
            BinaryBlockLength = 0x8, RangeOfValidEnums = "Day,Night")]
        public PermanentTemporaryVaultSelection PermanentSelection {
            // RefreshProperties.All makes a property grid re-read all properties when this one
            // changes. Its RTU block lists Day and Night as the accepted enum values and uses the
            // same 379 and 0x1 arguments as ForceExit.
            get { return this.permanentSelection; }
            set { this.permanentSelection = value; }
        }

        /// <summary>
        /// The five time properties are shown as "00:00" fields with ':' separators and converted
        /// by TemporaryVaultHourMinConverter. Their RTU block second arguments step by two (3, 5,
        /// 7, 9, 11), each with a third argument of 2.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_TemporaryStaffEntry")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryStaffEntry")]
        [RtuConfigurationBlock("RA5", 3, 2)]
        public TimeSpan StaffEntry {
            get { return this.staffEntry; }
            set { this.staffEntry = value; }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryVaultOpen")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryVaultOpen")]
        [RtuConfigurationBlock("RA5", 5, 2)]
        public TimeSpan VaultOpen {
            get { return this.vaultOpen; }
            set { this.vaultOpen = value; }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryVaultClose")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryVaultClose")]
        [RtuConfigurationBlock("RA5", 7, 2)]
        public TimeSpan VaultClose {
            get { return this.vaultClose; }
            set { this.vaultClose = value; }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryStaffExit")]
        [RtuConfigurationBlock("RA5", 9, 2)]
        public TimeSpan StaffExit {
            get { return this.staffExit; }
            set { this.staffExit = value; }
        }

        [LocDisplayName("BranchHourSchedule_Display_TemporaryLatestStaffExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00", ':')]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(TemporaryVaultHourMinConverter))]
        [DefaultValue(typeof(TimeSpan), defaultZeroMinutes)]
        [LocDescription("BranchHourSchedule_Description_TemporaryLatestStaffExit")]
        [RtuConfigurationBlock("RA5", 11, 2)]
        public TimeSpan LatestStaffExit {
            get { return this.latestStaffExit; }
            set { this.latestStaffExit = value; }
        }

        /// <summary>
        /// ForceExit is the only virtual property here, so a subclass may override how it is read
        /// or stored.
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_ForceExit")]
        [LocCategory("BranchHourSchedule_Category_Miscellaneous")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("BranchHourSchedule_Description_ForceExit")]
        [RtuConfigurationBlock("RA5", 379, 0x1, CheckOnceOnly = false,
            BinaryBlockLength = 0x8)]
        public virtual Boolean ForceExit {
            get { return this.forceExit; }
            set { this.forceExit = value; }
        }

        // functions

        public override void GetPropertiesToSave(string propertyPath,
            DataTable propertiesToFill) {
            // GetType() gives the runtime type, so a subclass instance records its own full class
            // name rather than this one.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName",
                this.GetType().FullName);
            // The selection is stored by enum name, not by numeric value.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PermanentSelection",
                this.PermanentSelection.ToString());
            // Times are stored as TimeSpan ticks of 100 nanoseconds; for example, 08:30 becomes
            // 306000000000.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "StaffEntry",
                this.StaffEntry.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "StaffExit",
                this.StaffExit.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LatestStaffExit",
                this.LatestStaffExit.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "VaultOpen",
                this.VaultOpen.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "VaultClose",
                this.VaultClose.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ForceExit",
                this.ForceExit);
        }


        // functions

        public override Boolean ValidateData() {
            Boolean valid = true;
            // ErrorMessage is cleared first so a message from an earlier failed validation does
            // not remain after a passing one.
            this.ErrorMessage = String.Empty;

            // check time for Temporary Vault Permanent Selection

            if (this.PermanentSelection == PermanentTemporaryVaultSelection.Default) {
                // Checks run only for the Default selection; None or any other value returns true
                // without looking at the times. Because the rules are chained with else if, only
                // the first failing rule sets ErrorMessage. For example, staff exit 17:00 with
                // latest staff exit 16:30 fails here.
                if (this.LatestStaffExit.Ticks < this.StaffExit.Ticks) {
                    this.ErrorMessage =
                        ResourceManager.GetString("BranchHourSchedule_Error_InvalidLatestStaffExitTime");
                    valid = false;
                }
                else if (this.VaultClose.Ticks > this.StaffExit.Ticks) {
                    // Reached when latest staff exit is at or after staff exit. A vault close
                    // later than staff exit fails, for example 17:30 against 17:00, while equal
                    // times pass.
                    this.ErrorMessage =
                        ResourceManager.GetString("BranchHourSchedule_Error_InvalidVaultCloseTime");
                    valid = false;
                }
                else if
                    (this.StaffEntry.TotalMinutes == 0 &&
                     this.StaffExit.TotalMinutes == 0 &&
                     this.LatestStaffExit.TotalMinutes == 0 &&
                     this.VaultOpen.TotalMinutes == 0 &&
                     this.VaultClose.TotalMinutes == 0
                    ) {
                    // An all-zero schedule passes both earlier rules because 0 is neither less nor
                    // greater than 0, so this rule catches it. TotalMinutes is zero only for a
                    // zero TimeSpan, since even one tick gives a nonzero fraction.
                    this.ErrorMessage =
                        ResourceManager.GetString("BranchHourSchedule_Error_NoScheduleSet");
                    valid = false;
                }
            }

            // True when the selection is not Default or when no rule failed.
            return valid;
        }

    }
}
