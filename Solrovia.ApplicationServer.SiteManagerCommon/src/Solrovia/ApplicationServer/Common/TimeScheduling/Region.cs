using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// This class is the region business object, it is used to represent a region of the time scheduling feature.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(PropertySorter))]
    public class Region : PropertyObjectBase
    {
        #region Private Properties

        /// <summary>
        /// Fields are read and written directly inside this class, so only the property setters
        /// mark the region as modified.
        /// </summary>
        private Int32 regionId;
        private String regionName;
        private String timeZoneName;
        [NonSerialized()]
        private ITimeScheduleController controller;

        private Boolean isModified;

        /// <summary>
        /// Starts at -1 so the first read of StandardWeekId picks a week. Any value of zero or
        /// below counts as unassigned.
        /// </summary>
        private Int32 standardWeekId = -1;

        private Int32 systemId = 0;
        #endregion

        /// <summary>
        /// The parameterless constructor.
        /// </summary>
        public Region()
        {
        }

        /// <summary>
        /// Construct a region object by its existing id.
        /// </summary>
        /// <param name="controller">The time scheduling controller.</param>
        /// <param name="regionId">The region id.</param>
        public Region(ITimeScheduleController controller, Int32 regionId)
        {
            // Copies each field from the region the controller returns rather than keeping that
            // object. The controller is attached last.
            Region region = controller.GetRegion(regionId);
            regionName = region.RegionName;
            this.regionId = region.RegionId;
            standardWeekId = region.StandardWeekId;
            timeZoneName = region.TimeZoneName;
            Version = region.Version;
            systemId = region.SystemId;
            Controller = controller;
        }

        /// <summary>
        /// Construct a region object by one row of a region list table which is fetched from database.
        /// </summary>
        /// <param name="table">The region list table.</param>
        public Region(DataTable table)
        {
            // A null or empty table leaves every field at its default, so StandardWeekId stays -1
            // and the first read of it assigns a week. Only the first row is read.
            if ((table != null) && (table.Rows.Count > 0))
            {
                regionId = (Int32)table.Rows[0]["Id"];
                regionName = table.Rows[0]["RegionName"].ToString();
                timeZoneName = table.Rows[0]["TimeZoneName"].ToString();
                standardWeekId = (Int32)table.Rows[0]["StandardWeekId"];
                // The SystemId column holds a byte. Unboxing it straight to Int32 would throw, so
                // it is unboxed as Byte and widened.
                systemId = (Byte)table.Rows[0]["SystemId"];
                Version = (Int32)table.Rows[0]["Version"];
            }
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets region ID.
        /// </summary>
        [Browsable(false)]
        public Int32 RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }

        /// <summary>
        /// Gets or sets region name.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_RegionName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("TimeScheduling_Description_RegionName")]
        public String RegionName
        {
            get { return regionName; }
            set 
            { 
                // Assigning the current value leaves IsModified as it was, so Save makes no call
                // for an edit that changes nothing.
                if (regionName != value)
                    isModified = true;
                regionName = value;
            }
        }

        /// <summary>
        /// Gets or sets time zone name.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeZoneName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(TimeZoneConverter))]
        [LocDescription("TimeScheduling_Description_TimeZoneName")]   
        public String TimeZoneName
        {
            get { return timeZoneName; }
            set 
            {
                if (timeZoneName != value)
                    isModified = true;
                timeZoneName = value;
            }
        }

        /// <summary>
        /// Gets or sets standard week ID.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_StandardWeekId")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(StandardWeekNameConverter))]
        [Browsable(false)]
        [LocDescription("TimeScheduling_Description_StandardWeekId")]
        public Int32 StandardWeekId
        {
            get
            {
                // This getter has side effects. Reading an id of zero or below queries Controller,
                // stores the result and flags the region as modified, so even ValidateData can
                // mark it for saving. Controller must be set before the first read.
                if (standardWeekId <= 0)
                {
                    standardWeekId = autoAssignStandardWeek();
                    isModified = true;
                }

                return standardWeekId;
            }
            set 
            {
                if (standardWeekId != value)
                    isModified = true;
                standardWeekId = value; 
            }
        }

        /// <summary>
        /// Gets or sets the ID of the system containing this region.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_SystemId")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("TimeScheduling_Description_SystemId")]
        public Int32 SystemId
        {
            get
            {
                return systemId;
            }
            set
            {
                if (value != systemId)
                {
                    systemId = value;
                    isModified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the time scheduling controller.
        /// </summary>
        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        /// <summary>
        /// Gets or sets the flag that indicates there're some modification to the object.
        /// </summary>
        [Browsable(false)]
        public Boolean IsModified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Overrided from <see cref="Solrovia.Common.PropertyObjectBase.Save"/>
        /// </summary>
        /// <returns>true if success else false</returns>
        public override Boolean Save()
        {
            // An unmodified region is not sent. It still reports success as long as it already has
            // an id above zero.
            if (IsModified)
            {
                Region savedRegion = controller.SaveRegion(this);
                regionId = savedRegion.RegionId;
                Version = savedRegion.Version;
                // This goes through the SystemId setter, so IsModified is set again only when the
                // saved system id differs from the current one.
                SystemId = savedRegion.SystemId;
            }

            // A region that was neither saved nor loaded has id 0 and returns false.
            return (regionId > 0);
        }

        /// <summary>
        /// Overrided from <see cref="Solrovia.Common.PropertyObjectBase.ValidateData()"/>
        /// </summary>
        /// <returns>true if success else false</returns>
        public override Boolean ValidateData()
        {
            // Cleared first, so a passing validation leaves no message from an earlier run.
            ErrorMessage = String.Empty;

            if (String.IsNullOrEmpty(regionName))
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_RegionError_RegionName");
                return false;
            }

            if (String.IsNullOrEmpty(timeZoneName))
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_RegionError_TimeZoneName");
                return false;
            }

            if (timeZoneName.Length == 0)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_RegionError_TimeZoneName");
                return false;
            }

            // Reads the property, not the field, so an unassigned week is assigned here before it
            // is checked.
            if (StandardWeekId <= 0)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_RegionError_StandardWeekId");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Overrided from <see cref="Solrovia.Common.PropertyObjectBase.ValidateData(String, Object)"/>
        /// </summary>
        /// <param name="propName">The property name to be validated</param>
        /// <param name="newValue">The new value to be set to the property.</param>
        /// <returns>True if success else false</returns>
        public override Boolean ValidateData(String propName, Object newValue)
        {
            
            // No per-property checks are made, so every single edit is accepted.
            return true;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Takes the first row of GetStandardWeeks. When there are no weeks, it falls back to the
        /// StandardWeekId of a week built by CreateDefaultWeek.
        /// </summary>
        private Int32 autoAssignStandardWeek()
        {
            Int32 standardWeekId;

            DataTable table = Controller.GetStandardWeeks();
            if (table.Rows.Count > 0)
            {
                standardWeekId = (Int32)table.Rows[0]["Id"];
            }
            else
            {
                standardWeekId = StandardWeek.CreateDefaultWeek().StandardWeekId;
            }

            return standardWeekId;
        }
        #endregion
    }
}
