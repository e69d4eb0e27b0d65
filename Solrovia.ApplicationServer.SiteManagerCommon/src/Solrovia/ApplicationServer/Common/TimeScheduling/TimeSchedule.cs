/*
 * Holds a named time schedule and the scope it applies to, either one region or one site. Setting
 * TimeScheduleType keeps TimeScheduleScopeObject in step. It creates a RegionSpecificTimeSchedule
 * or SiteSpecificTimeSchedule when the current scope object is missing or of another class, and
 * clears the scope for any other type. Each non-null scope object assigned gets a handler that
 * lends it this schedule's DisplayProvider when it raises its scope-change event. ValidateData
 * checks the name and scope, and Save can warn before saving a schedule that is in use, then
 * stores it through the controller and keeps the returned id.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    ///<summary>
    /// Defines a time Schedule object
    ///</summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class TimeSchedule : PropertyObjectBase
    {

        #region Private Fields
        private int timeScheduleId;
        private string timeScheduleName = String.Empty;
        private TimeScheduleTypes timeScheduleType;
        private TimeScheduleScope timeScheduleScopeObject;
        /// <summary>
        /// Set only by the constructors, because RegionId has no setter.
        /// </summary>
        private int regionId;

        /// <summary>
        /// Not serialized, so it is null after deserialization until Controller is set.
        /// </summary>
        [NonSerialized]
        private ITimeScheduleController controller;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TimeSchedule class.
        /// </summary>
        /// <param name="regionId"></param>
        public TimeSchedule(int regionId)
        {
            this.regionId = regionId;
        }

        ///<summary>
        /// Constructor
        ///</summary>
        ///<param  name="table">DataTable object</param>
        public TimeSchedule(DataTable table)
        {
            if (table != null && table.Rows.Count > 0)
            {
                if (table.Columns.Contains("Id"))
                    this.timeScheduleId = (int)table.Rows[0]["Id"];

                if (table.Columns.Contains("TimeScheduleName"))
                    this.timeScheduleName = table.Rows[0]["TimeScheduleName"].ToString();

                // RegionScopeId is read without a column check. When it is DBNull, the RegionId
                // column is used instead: a row with RegionScopeId null and RegionId 4 gives
                // regionId 4.
                this.regionId = table.Rows[0]["RegionScopeId"] == DBNull.Value ? (int)table.Rows[0]["RegionId"] : (int)table.Rows[0]["RegionScopeId"];

                //Checking for Time Schedule Type.
				
				if (table.Columns.Contains("TimeScheduleType"))
                {
                    // Assigning through the property runs its setter, which already creates a
                    // scope object of the matching class. The branches below replace that object
                    // with a new one that carries the id from the row.
                    this.TimeScheduleType = (TimeScheduleTypes)Convert.ToInt32(table.Rows[0]["TimeScheduleType"], CultureInfo.InvariantCulture);

                    // A site scope also needs the SiteId column, which is read as a long; without
                    // that column the object made by the setter is kept.
                    if (this.TimeScheduleType == TimeScheduleTypes.SiteSpecific && table.Columns.Contains("SiteId"))
                    {
                        this.TimeScheduleScopeObject = new SiteSpecificTimeSchedule(this.controller, this.DisplayProvider, this.RegionId);
                        SiteSpecificTimeSchedule siteSpecificTimeSchedule  = (SiteSpecificTimeSchedule)TimeScheduleScopeObject;
                        siteSpecificTimeSchedule.SiteId = (long)table.Rows[0]["SiteId"];
                    }
                    else if (this.TimeScheduleType == TimeScheduleTypes.RegionSpecific && table.Columns.Contains("RegionId"))
                    {
                        // The region scope object is built with this schedule's region id, then
                        // its own RegionId is overwritten from the RegionId column. That value can
                        // differ from regionId when RegionScopeId was set.
                        this.TimeScheduleScopeObject = new RegionSpecificTimeSchedule(this.controller, this.DisplayProvider, this.RegionId);

                        RegionSpecificTimeSchedule regionSpecificTimeSchedule = (RegionSpecificTimeSchedule)timeScheduleScopeObject;
                        regionSpecificTimeSchedule.RegionId = (int)table.Rows[0]["RegionId"];
                    }
                }

                if (table.Columns.Contains("Version"))
                    this.Version = (int)table.Rows[0]["Version"];
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Time Schedule Name
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeScheduleName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [LocDescription("TimeScheduling_Description_TimeScheduleName")]
        public string TimeScheduleName
        {
            get { return timeScheduleName; }
            set { timeScheduleName = value; }
        }

        /// <summary>
        /// Time Schedule Type
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeScheduleType")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeScheduleTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("TimeScheduling_Description_TimeScheduleType")]
        public TimeScheduleTypes TimeScheduleType
        {
            get { return this.timeScheduleType; }
			set 
			{
                // The field is set first so that the switch acts on the new type.
                this.timeScheduleType = value;

                switch (this.timeScheduleType)
				{
                    case TimeScheduleTypes.RegionSpecific:
                        // An existing scope object of the right class is kept, so setting the type
                        // already in place does not lose its region or site.
                        if (this.TimeScheduleScopeObject == null ||
							this.TimeScheduleScopeObject.GetType() != typeof(RegionSpecificTimeSchedule))
						{
                            this.TimeScheduleScopeObject = new RegionSpecificTimeSchedule(this.controller, this.DisplayProvider, this.RegionId);
						}
						break;

                    case TimeScheduleTypes.SiteSpecific:
                        if (this.TimeScheduleScopeObject == null || this.TimeScheduleScopeObject.GetType() != typeof(SiteSpecificTimeSchedule))
						{
                            this.TimeScheduleScopeObject = new SiteSpecificTimeSchedule(this.controller, this.DisplayProvider, this.RegionId);

                            SiteSpecificTimeSchedule siteSpecificTimeSchedule = (SiteSpecificTimeSchedule)this.TimeScheduleScopeObject;
                            // A newly created site scope starts with SiteNumber 0.
                            siteSpecificTimeSchedule.SiteNumber = 0;
						}
						break;

					default:
                        // Any other type clears the scope, and ValidateData then reports the type
                        // as invalid.
                        this.TimeScheduleScopeObject = null;
						break;
				}
            }
        }

        /// <summary>
        /// Site or Region Associated with this Time Schedule
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeScheduleScope")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(3)]
        [ReadOnly(false)]
        [LocDescription("TimeScheduling_Description_TimeScheduleScope")]
        public TimeScheduleScope TimeScheduleScopeObject
        {
            get { return this.timeScheduleScopeObject; }
            set 
            {
                // Each non-null assignment adds the handler to that object's event, so assigning
                // the same object again adds the handler again.
                this.timeScheduleScopeObject = value;
                if (this.timeScheduleScopeObject != null)
                    this.timeScheduleScopeObject.TimeScheduleScopeChange += new EventHandler<EventArgs>(timeScheduleScopeObject_TimeScheduleSiteScopeChange);
            }
        }

        /// <summary>
        /// Gives the current scope object this schedule's DisplayProvider if it has none. It acts
        /// on the field, not on the sender.
        /// </summary>
        void timeScheduleScopeObject_TimeScheduleSiteScopeChange(object sender, EventArgs e)
        {
            if (timeScheduleScopeObject.DisplayProvider == null)
                timeScheduleScopeObject.DisplayProvider = this.DisplayProvider;
        }

        /// <summary>
        /// Time Schedule Identification Number
        /// </summary>
        [Browsable(false)]
        public int TimeScheduleId
        {
            get { return timeScheduleId; }
            set { timeScheduleId = value; }
        }

        /// <summary>
        /// Region Identification Number
        /// </summary>
        [Browsable(false)]
        public int RegionId
        {
            get { return this.regionId; }
        }

        /// <summary>
        /// Controller 
        /// </summary>
        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        #endregion

        /// <summary>
        /// Saves the time schedule object.
        /// </summary>
        public override bool Save()
        {
            // The in-use warning applies only to a schedule that already has an id and a
            // controller; a new schedule goes straight to the save.
            if (this.TimeScheduleId > 0)
            {
                if (this.controller != null)
                {
                    // The warning is shown only when the schedule is in use and its scope object
                    // reports a scope change. Any answer other than Yes cancels the save and
                    // returns false.
                    if (this.controller.GetTimeScheduleUsedStatus(this.TimeScheduleId) &&
					    this.TimeScheduleScopeObject.IsScopeChange)
					{
						DialogResult dialogResult = this.DisplayProvider.DisplayWarning(
							"TimeSchedule_Warning_IsUsed", "TimeSchedule_Warning_EditTimeSchedule");

                        if (dialogResult != DialogResult.Yes)
                        {
                            return false; //No need to display the save error message. (Proper user cancellation)		
                        }
					}
                }
            }

            // The id from the controller's returned object replaces this one, and zero or less
            // means the save failed.
            TimeScheduleId = controller.SaveTimeSchedule(this).TimeScheduleId;
            return (TimeScheduleId > 0);
        }

        /// <summary>
        /// Validates the data for time schedule object.
        /// </summary>
        public override bool ValidateData()
        {
            // Messages from the name check and the scope check are appended with " \n " between
            // them, so all problems are reported together.
            ErrorMessage = string.Empty;

            if (timeScheduleName.Length == 0)
            {
                ErrorMessage = ResourceManager.GetString("TimeScheduling_Error_NoName");
            }

			// The casts need TimeScheduleScopeObject to be of the class that matches the type,
			// which the TimeScheduleType setter sets up.
			switch (this.TimeScheduleType)
			{
                case TimeScheduleTypes.RegionSpecific:
                    // A region id of zero or less means no region was chosen.
                    if (((RegionSpecificTimeSchedule)TimeScheduleScopeObject).RegionId <= 0)
					{
						//Error: Time schedule is not associated with a region.
                        ErrorMessage = ErrorMessage + " \n " + ResourceManager.GetString("TimeScheduling_Error_InvalidRegion");
					}
					break;
                
				case TimeScheduleTypes.SiteSpecific:
                    // A site id of zero or less means no site was chosen.
                    if (((SiteSpecificTimeSchedule)TimeScheduleScopeObject).SiteId <= 0)
					{
						//Error: Time schedule is not associated with a site.
                        ErrorMessage = ErrorMessage + " \n " + ResourceManager.GetString("TimeScheduling_Error_InvalidSite");
					}
					break;
				// Any type other than region-specific or site-specific fails validation.
				default:
					//Error: Time schedule does not have a valid type associated with it.
					//For example: Time Schedule Region, Site Specific
                    ErrorMessage = ErrorMessage + " \n " + ResourceManager.GetString("TimeScheduling_Error_InvalidTimeScheduleType");
					break;
			}

            return (ErrorMessage.Length == 0);
        }

        #region Abstract/Virtual Methods

        /// <summary>
        /// Validates the data for time schedule object.
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="newValue"></param>
        public override bool ValidateData(string propName, object newValue)
        {
            // Per-property checks always pass; all checking happens in the parameterless
            // ValidateData.
            return true;
        }
        #endregion

    }
}
