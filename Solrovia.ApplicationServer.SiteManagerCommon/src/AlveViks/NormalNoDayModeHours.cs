/*
 * Holds a branch's normal weekly hours as seven NormalHourNoDayModeSchedule objects, one for each
 * day from Sunday to Saturday, and passes each shared operation down to them. Setting
 * DisplayProvider hands the same provider to every day. GetPropertiesToSave writes one class-name
 * row for this object and then has each day write its own rows under a path that ends in the day's
 * name. ValidateData checks the days in week order and stops at the first one that fails, turning
 * that day's error into this object's ErrorMessage. Each day's RtuConfigurationBlock offset is 8
 * past the one before it, which matches the block length of 8, so Sunday at 323 is followed by
 * Monday at 331 and so on up to Saturday at 371.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Object which contains the normal hours of the branch
    /// </summary>
    [Serializable]
    public class NormalNoDayModeHours : BranchHourSchedule
    {
        #region Class Members

        /// <summary>
        /// Each day starts as a new instance, so the DisplayProvider setter, GetPropertiesToSave
        /// and ValidateData can use every day without a null check; a day property must therefore
        /// not be set to null, because all three of those members dereference each day.
        /// </summary>
        NormalHourNoDayModeSchedule sunday = new NormalHourNoDayModeSchedule();
        NormalHourNoDayModeSchedule monday = new NormalHourNoDayModeSchedule();
        NormalHourNoDayModeSchedule tuesday = new NormalHourNoDayModeSchedule();
        NormalHourNoDayModeSchedule wednesday = new NormalHourNoDayModeSchedule();
        NormalHourNoDayModeSchedule thursday = new NormalHourNoDayModeSchedule();
        NormalHourNoDayModeSchedule friday = new NormalHourNoDayModeSchedule();
        NormalHourNoDayModeSchedule saturday = new NormalHourNoDayModeSchedule();

        [NonSerialized]
        IDisplayError displayProvider;

        /// <summary>
        /// This field has no initializer, so ErrorMessage returns null until something sets it;
        /// ValidateData assigns it only when a day fails, so a passing validation keeps any message
        /// left from an earlier run.
        /// </summary>
        string errorMessage;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the normal schedule of sunday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalSunday")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalSunday")]
        [RtuConfigurationBlock("RA5", 323, 8)]
        public NormalHourNoDayModeSchedule Sunday
        {
            get { return this.sunday; }
            // The instance is stored exactly as given; days receive the display provider only when
            // DisplayProvider is set, so a day assigned after that point does not get the provider
            // from this object.
            set { this.sunday = value; }
        }

        /// <summary>
        /// Gets or sets the normal schedule of monday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalMonday")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalMonday")]
        [RtuConfigurationBlock("RA5", 331, 8)]
        public NormalHourNoDayModeSchedule Monday
        {
            get { return this.monday; }
            set { this.monday = value; }
        }

        /// <summary>
        /// Gets or sets the normal schedule of tuesday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalTuesday")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalTuesday")]
        [RtuConfigurationBlock("RA5", 339, 8)]
        public NormalHourNoDayModeSchedule Tuesday
        {
            get { return this.tuesday; }
            set { this.tuesday = value; }
        }

        /// <summary>
        /// Gets or sets the normal schedule of wednesday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalWednesday")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalWednesday")]
        [RtuConfigurationBlock("RA5", 347, 8)]
        public NormalHourNoDayModeSchedule Wednesday
        {
            get { return this.wednesday; }
            set { this.wednesday = value; }
        }

        /// <summary>
        /// Gets or sets the normal schedule of thursday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalThursday")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalThursday")]
        [RtuConfigurationBlock("RA5", 355, 8)]
        public NormalHourNoDayModeSchedule Thursday
        {
            get { return this.thursday; }
            set { this.thursday = value; }
        }

        /// <summary>
        /// Gets or sets the normal schedule of friday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalFriday")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalFriday")]
        [RtuConfigurationBlock("RA5", 363, 8)]
        public NormalHourNoDayModeSchedule Friday
        {
            get { return this.friday; }
            set { this.friday = value; }
        }

        /// <summary>
        /// Gets or sets the normal schedule of saturday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalSaturday")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalSaturday")]
        [RtuConfigurationBlock("RA5", 371, 8)]
        public NormalHourNoDayModeSchedule Saturday
        {
            get { return this.saturday; }
            set { this.saturday = value; }
        }

        #endregion Public Properties

        #region IBaseAlveVik Members

        /// <summary>
        /// Gets or sets the display provider interface for this object.
        /// </summary>
        [Browsable(false)]
        public override IDisplayError DisplayProvider
        {
            get
            {
                return this.displayProvider;
            }
            set
            {
                // The value is stored before it is passed down, and each day is reached through
                // its property, so the provider goes to whatever instances are current at this
                // moment, in week order; a null value is passed to every day just the same.
                this.displayProvider = value;
                this.Sunday.DisplayProvider = this.displayProvider;
                this.Monday.DisplayProvider = this.displayProvider;
                this.Tuesday.DisplayProvider = this.displayProvider;
                this.Wednesday.DisplayProvider = this.displayProvider;
                this.Thursday.DisplayProvider = this.displayProvider;
                this.Friday.DisplayProvider = this.displayProvider;
                this.Saturday.DisplayProvider = this.displayProvider;
            }
        }

        /// <summary>
        /// Gets or sets the error message for this object to be displayed in the error console.
        /// </summary>
        [Browsable(false)]
        public override string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Copy the required data of the object into the data table for saving purpose.
        /// </summary>
        /// <param name="propertyPath">The property path of the property in the form of System.Object.property</param>
        /// <param name="propertiesToFill">The output data table which contains the properties to save.</param>
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // The row is written under propertyPath itself, and GetType().FullName gives the
            // runtime type, so a subclass records its own name rather than this class's. Each day
            // then writes under a longer path; for example, a propertyPath of "Branch.Hours" gives
            // the Sunday rows the path "Branch.Hours.Sunday".
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            this.Sunday.GetPropertiesToSave(propertyPath + ".Sunday", propertiesToFill);
            this.Monday.GetPropertiesToSave(propertyPath + ".Monday", propertiesToFill);
            this.Tuesday.GetPropertiesToSave(propertyPath + ".Tuesday", propertiesToFill);
            this.Wednesday.GetPropertiesToSave(propertyPath + ".Wednesday", propertiesToFill);
            this.Thursday.GetPropertiesToSave(propertyPath + ".Thursday", propertiesToFill);
            this.Friday.GetPropertiesToSave(propertyPath + ".Friday", propertiesToFill);
            this.Saturday.GetPropertiesToSave(propertyPath + ".Saturday", propertiesToFill);
        }

        /// <summary>
        /// Validate the data of this object and all its children.  Validate as per its business rule.
        /// </summary>
        /// <returns>A bool indicates if it is valid</returns>
        public override bool ValidateData()
        {
            // The else-if chain makes validation stop at the first failing day, and the days after
            // it are not validated. For example, if Monday and Friday are both invalid, only
            // Sunday and Monday are checked and the message names Monday.
            bool valid = true;
            if (!this.Sunday.ValidateData())
            {
                // The ErrorDay format resource gets two arguments, in this order: the localized
                // display name of the day and that day's own ErrorMessage. CurrentCulture is used
                // to format them.
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalSunday"), this.Sunday.ErrorMessage);
                valid = false;
            }
            else if (!this.Monday.ValidateData())
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalMonday"), this.Monday.ErrorMessage);
                valid = false;
            }
            else if (!this.Tuesday.ValidateData())
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalTuesday"), this.Tuesday.ErrorMessage);
                valid = false;
            }
            else if (!this.Wednesday.ValidateData())
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalWednesday"), this.Wednesday.ErrorMessage);
                valid = false;
            }
            else if (!this.Thursday.ValidateData())
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalThursday"), this.Thursday.ErrorMessage);
                valid = false;
            }
            else if (!this.Friday.ValidateData())
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalFriday"), this.Friday.ErrorMessage);
                valid = false;
            }
            else if (!this.Saturday.ValidateData())
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BranchHourSchedule_FormatMessage_ErrorDay"), ResourceManager.GetString("BranchHourSchedule_Display_NormalSaturday"), this.Saturday.ErrorMessage);
                valid = false;
            }

            // Returns true only when all seven days passed, since any failure in the chain sets
            // valid to false and skips the remaining checks.
            return valid;

        }

        #endregion IBaseAlveVik Members

    }
}
