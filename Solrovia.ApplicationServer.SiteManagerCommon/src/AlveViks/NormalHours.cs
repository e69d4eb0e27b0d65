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
    public class NormalHours : BranchHourSchedule
    {
        /// <summary>
        /// Each day starts with its own schedule instance, so no day is null unless a property
        /// setter assigns null. The day RTU blocks are consecutive 8-wide slots in RA5, from 323
        /// for Sunday up to 323 + 6 * 8 = 371 for Saturday.
        /// </summary>
        NormalHourSchedule sunday = new NormalHourSchedule();
        NormalHourSchedule monday = new NormalHourSchedule();
        NormalHourSchedule tuesday = new NormalHourSchedule();
        NormalHourSchedule wednesday = new NormalHourSchedule();
        NormalHourSchedule thursday = new NormalHourSchedule();
        NormalHourSchedule friday = new NormalHourSchedule();
        NormalHourSchedule saturday = new NormalHourSchedule();
        /// <summary>
        /// This field is not serialized, so a deserialized copy comes back without a provider. Its
        /// days get one through this object only when DisplayProvider is set again.
        /// </summary>
        [NonSerialized]
        IDisplayError displayProvider;
        /// <summary>
        /// This starts as an empty string, so ErrorMessage is not null until something assigns it.
        /// </summary>
        string errorMessage = string.Empty;

        #region Public Properties
        /// <summary>
        /// Gets or sets the normal schedule of sunday
        /// </summary>
        [LocDisplayName("BranchHourSchedule_Display_NormalSunday")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BranchHourSchedule_Description_NormalSunday")]
        [RtuConfigurationBlock("RA5", 323, 8)]
        public NormalHourSchedule Sunday
        {
            get { return this.sunday; }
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
        public NormalHourSchedule Monday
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
        public NormalHourSchedule Tuesday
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
        public NormalHourSchedule Wednesday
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
        public NormalHourSchedule Thursday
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
        public NormalHourSchedule Friday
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
        public NormalHourSchedule Saturday
        {
            get { return this.saturday; }
            set { this.saturday = value; }
        }

        #endregion Public Properties


        #region IBaseAlveVik Members

        /// <summary>
        /// Gets or sets the display error interface of the object.
        /// Use by the base class to raise display error to UI.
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
                // The provider is stored first and then pushed to all seven days. A day assigned
                // later through its property setter does not get it unless this setter runs again.
                // A null day throws NullReferenceException here, and also in GetPropertiesToSave
                // and ValidateData.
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
            // The class-name row is written first, at the object's own path, with the runtime
            // type's full name. NormalNoDayModeHours has the same day property names and RTU
            // blocks, so this row is what tells the two shapes apart in the saved table.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // Each child path is the parent path plus the property name. For example, "Site.Hours"
            // becomes "Site.Hours.Sunday".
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
            bool valid = true;
            // Days are checked from Sunday to Saturday in an else-if chain. Only the first failing
            // day is reported, and the days after it are not validated in that call, so their own
            // ErrorMessage keeps whatever it held before.
            if (!this.Sunday.ValidateData())
            {
                // Argument 0 of the format is the localized day name and argument 1 is the day's
                // own ErrorMessage. The day-name key is the same one used for the grid label, so
                // the message names the day as the user sees it.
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

            // ErrorMessage is written only when a day fails. A passing run returns true and leaves
            // any earlier message unchanged.
            return valid;
        }

        #endregion IBaseAlveVik Members
    }
}
