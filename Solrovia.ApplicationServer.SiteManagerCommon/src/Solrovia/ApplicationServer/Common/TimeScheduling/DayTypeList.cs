using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using Solrovia.ApplicationServer.Common.Interfaces;


namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// This class is the day type list business object, it is used to maintain a list of day types. 
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(PropertySorter))]
    public class DayTypeList : PropertyObjectBase
    {
        #region Private Declarations

        private BindingList<DayType> dayTypeList;

        [NonSerialized()]
        private ITimeScheduleController controller;

        private Int32 regionId;

        /// <summary>
        /// Not serialized. GetDayTypeList hands it on to every day type it loads.
        /// </summary>
        [NonSerialized()]
        private IDisplayCheckedListBox selectionListForDropdown;
        #endregion

        /// <summary>
        /// The parameterless constructor.
        /// </summary>
        public DayTypeList()
        {
            regionId = 0;
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets day type list.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_DayTypes")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [Editor(typeof(DayTypeCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("TimeScheduling_Description_DayTypes")]
        public BindingList<DayType> DayTypes
        {
            get
            {
                if (dayTypeList == null)
                {
                    dayTypeList = new BindingList<DayType>();
                }
                return dayTypeList;
            }

            set
            {
                dayTypeList = value;
            }
        }

        /// <summary>
        /// Gets or sets The time scheduling controller.
        /// </summary>
        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        /// <summary>
        /// Gets or sets regionId.
        /// </summary>
        [Browsable(false)]
        public Int32 RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }

        /// <summary>
        /// Gets or sets SelectionList For Dropdown.
        /// </summary>
        [Browsable(false)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Dropdown")]
        public virtual IDisplayCheckedListBox SelectionListForDropdown
        {
            get { return selectionListForDropdown; }
            set { selectionListForDropdown = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Copy all the day types in the DayTypeList to the destination array.
        /// </summary>
        /// <param name="dayTypes">The destination array.</param>
        public void CopyTo(DayType[] dayTypes)
        {
            Int32 index = 0;
            // Iterates the field, so DayTypes or GetDayTypeList must have created the list first.
            // Entries past the end of the array are skipped.
            foreach(DayType day in dayTypeList)
            {
                DayType tmpDay = new DayType(day.DayTypeId, day.DayTypeName, day.Version);
                tmpDay.Controller = day.Controller;
                tmpDay.CurrentRegionScopeId = day.CurrentRegionScopeId;
                tmpDay.IsPublic = day.IsPublic;
                tmpDay.DayTypeRegionInfo = day.DayTypeRegionInfo;
                tmpDay.DisplayProvider = day.DisplayProvider;
                tmpDay.Version = day.Version;
                if (index < dayTypes.GetLength(0))
                {
                    dayTypes.SetValue(tmpDay, index);
                }

                index++;
            }
        }

        #region PropertyObjectBase Inherited Methods

        /// <summary>
        /// Overrided from <see cref="Solrovia.Common.PropertyObjectBase.Save"/>
        /// </summary>
        /// <returns>true if success else false</returns>
        public override Boolean Save()
        {
            // Only modified day types are saved. Each one gets this list's controller and display
            // provider if it lacks them. The result is false if any save failed, and is true when
            // nothing was modified.
            Boolean success = true;
            foreach (DayType day in DayTypes)
            {
                if (day.IsModified)
                {
                    if (day.Controller == null)
                        day.Controller = controller;
                    if (day.DisplayProvider == null)
                        day.DisplayProvider = DisplayProvider;
                    // The flag is cleared only when the save succeeded.
                    if (day.Save())
                        day.IsModified = false;
                    else
                        success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Overrided from <see cref="Solrovia.Common.PropertyObjectBase.ValidateData()"/>
        /// </summary>
        /// <returns>true if success else false</returns>
        public override Boolean ValidateData()
        {
            ErrorMessage = String.Empty;

            // A modified day type with no name records the message but the loop goes on, so
            // nameless entries are still removed below before false is returned.
            foreach (DayType day in DayTypes)
            {
                if (day.IsModified)
                {
                    if (day.DayTypeName == null || day.DayTypeName.Length == 0)
                    {
                        ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_DayTypeListError_DayTypeName");
                    }
                }
            }
            // Walks backwards so RemoveAt does not shift entries still to be visited. Every
            // nameless entry is dropped, whether modified or not.
            for (Int32 idx = DayTypes.Count - 1; idx >= 0; idx--)
            {
                if (DayTypes[idx].DayTypeName == null || DayTypes[idx].DayTypeName.Length == 0)
                    DayTypes.RemoveAt(idx);
            }

            if (ErrorMessage.Length != 0)
                return false;

            // Only new day types (id 0) are compared, but against every other entry, saved ones
            // included. Example: a new "Holiday" next to a saved "Holiday" fails with "Holiday - "
            // and the message. The comparison is case-sensitive.
            for (Int32 i = 0; i < DayTypes.Count; i++)
            {
                if (DayTypes[i].DayTypeId == 0)
                {
                    String dayTypeName = DayTypes[i].DayTypeName;
                    for (Int32 j = 0; j < DayTypes.Count; j++)
                    {
                        if (i != j)
                        {
                            if (DayTypes[j].DayTypeName == dayTypeName)
                            {
                                ErrorMessage = dayTypeName + " - " + Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_DayTypeListError_DuplicateDayTypeName");
                                return false;
                            }
                        }
                    }
                }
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
            
            return true;
        }
        #endregion

        #region For Validation in Logic Only

        /// <summary>
        /// Delete a day type from the database.
        /// </summary>
        /// <param name="dayType">The day type to be deleted.</param>
        public void DeleteDayType(DayType dayType)
        {
            Controller.DeleteDayType(dayType);
        }

        #endregion

        /// <summary>
        /// To get the list of day types from database.
        /// </summary>
        public void GetDayTypeList()
        {
    
            DataTable table = null;

            // A region id above zero loads that region's day types. Otherwise every day type is
            // loaded.
            if (RegionId > 0)
                table = controller.GetRegionSpecificDayTypes(RegionId);
            else
                table = controller.GetDayTypes();

            // Reuses the existing list, so anything bound to it sees the reload.
            if (dayTypeList == null)
                dayTypeList = new BindingList<DayType>();
            else
                dayTypeList.Clear();

            foreach (DataRow row in table.Rows)
            {
                DayType dayType = new DayType();
                dayType.Controller = Controller;
                dayType.DisplayProvider = DisplayProvider;
                dayType.SelectionListForDropdown = SelectionListForDropdown;
                dayType.DayTypeId = (Int32)row["Id"];
                dayType.DayTypeName = row["DayTypeName"].ToString();
                dayType.Version = (Int32)row["Version"];
                dayType.CurrentRegionScopeId = RegionId;
                // Makes one extra controller query per row. A day type with no region info rows
                // counts as public.
                dayType.IsPublic = (controller.GetRegionDayTypeInfo((Int32)row["Id"]).Rows.Count == 0);
                // Cleared last, so the values just loaded do not count as edits.
                dayType.IsModified = false;
                dayTypeList.Add(dayType);
            }
        }
        #endregion

    }
}
