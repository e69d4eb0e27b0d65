using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// A named kind of day (working day, holiday ...) that the standard week and the calendar
    /// assign to dates. A public day type is offered in every region; otherwise DayTypeRegionInfo
    /// lists its regions (columns SelectedRegionId, RegionName) and Regions holds their ids.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class DayType : PropertyObjectBase
    {
        [NonSerialized]
        private ITimeScheduleController controller;
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropdown;
        private int dayTypeId;
        private string dayTypeName;
        private string regions = string.Empty;
        private bool isPublic = true;
        private DataTable dayTypeRegionInfo;

        public DayType()
        {
        }

        public DayType(int dayTypeId, string dayTypeName, int version)
        {
            this.dayTypeId = dayTypeId;
            this.dayTypeName = dayTypeName;
            Version = version;
        }

        [Browsable(false)]
        public int DayTypeId
        {
            get { return dayTypeId; }
            set { dayTypeId = value; }
        }

        [LocDisplayName("TimeScheduling_Display_DayTypeName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("TimeScheduling_Description_DayTypeName")]
        public string DayTypeName
        {
            get { return dayTypeName; }
            set
            {
                if (dayTypeName != value)
                    IsModified = true;
                dayTypeName = value;
            }
        }

        [LocDisplayName("TimeScheduling_Display_DayTypeIsPublic")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [ReadOnly(true)]
        [LocDescription("TimeScheduling_Description_DayTypeIsPublic")]
        public bool IsPublic
        {
            get { return isPublic; }
            set
            {
                if (isPublic != value)
                    IsModified = true;
                isPublic = value;
            }
        }

        /// <summary>
        /// Comma separated ids of the regions the day type belongs to; empty for a public one.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_ForRegions")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(RegionCollectionConverter))]
        [Editor(typeof(RegionObjectCollectionEditor), typeof(UITypeEditor))]
        [LocDescription("TimeScheduling_Description_ForRegions")]
        public string Regions
        {
            get { return regions; }
            set
            {
                if (regions != value)
                    IsModified = true;
                regions = value ?? string.Empty;
            }
        }

        [Browsable(false)]
        public DataTable DayTypeRegionInfo
        {
            get
            {
                if (dayTypeRegionInfo == null)
                {
                    dayTypeRegionInfo = new DataTable("DayTypeRegionInfo");
                    dayTypeRegionInfo.Locale = CultureInfo.InvariantCulture;
                    dayTypeRegionInfo.Columns.Add(new DataColumn("SelectedRegionId", typeof(int)));
                    dayTypeRegionInfo.Columns.Add(new DataColumn("RegionName", typeof(string)));
                    dayTypeRegionInfo.AcceptChanges();
                }

                return dayTypeRegionInfo;
            }
            set { dayTypeRegionInfo = value; }
        }

        /// <summary>
        /// The region whose day type list this one was opened from (0 for all regions).
        /// </summary>
        [Browsable(false)]
        public int CurrentRegionScopeId { get; set; }

        [Browsable(false)]
        public bool IsModified { get; set; }

        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropdown
        {
            get { return selectionListForDropdown; }
            set { selectionListForDropdown = value; }
        }

        /// <summary>
        /// Saves through the controller and takes back the id and version it stored.
        /// </summary>
        public override bool Save()
        {
            if (!ValidateData())
                return false;

            DayType saved = controller.SaveDayType(this);
            if (saved != null)
            {
                dayTypeId = saved.DayTypeId;
                Version = saved.Version;
            }

            IsModified = false;
            return true;
        }

        /// <summary>
        /// A saved day type can be removed only while no schedule, calendar or week uses it.
        /// </summary>
        public bool CanRemove()
        {
            if (dayTypeId == 0 || controller == null)
                return true;

            DataTable used = controller.GetUsedInformationOfDayType(dayTypeId);
            return used == null || used.Rows.Count == 0;
        }

        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (string.IsNullOrEmpty(dayTypeName))
            {
                ErrorMessage = ResourceManager.GetString("TimeScheduling_DayTypeListError_DayTypeName");
                return false;
            }

            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        public override string ToString()
        {
            return dayTypeName ?? string.Empty;
        }
    }

    /// <summary>
    /// The holiday calendar of a region.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class Calendar : PropertyObjectBase
    {
        [NonSerialized]
        private ITimeScheduleController controller;

        [Browsable(false)]
        public int CalendarId { get; set; }

        [LocDisplayName("TimeScheduling_Display_CalendarName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("TimeScheduling_Description_CalendarName")]
        public string CalendarName { get; set; }

        [Browsable(false)]
        public int RegionId { get; set; }

        [LocDisplayName("TimeScheduling_Display_CalendarRegionName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [ReadOnly(true)]
        [LocDescription("TimeScheduling_Description_CalendarRegionName")]
        public string RegionName { get; set; }

        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        public override bool Save()
        {
            Calendar saved = controller.SaveCalendar(this);
            if (saved != null)
            {
                CalendarId = saved.CalendarId;
                Version = saved.Version;
            }

            return true;
        }

        public override bool ValidateData()
        {
            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
    }

    /// <summary>
    /// One date of a region's calendar and the day type it has there. Days compare by date, so
    /// they can key a sorted calendar.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class CalendarDay : PropertyObjectBase, IComparable<CalendarDay>, IEquatable<CalendarDay>
    {
        [NonSerialized]
        private ITimeScheduleController controller;

        public CalendarDay()
        {
        }

        public CalendarDay(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
        }

        [Browsable(false)]
        public int CalendarDayId { get; set; }

        [Browsable(false)]
        public int RegionId { get; set; }

        [LocDisplayName("TimeScheduling_Display_CalendarDayYear")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [ReadOnly(true)]
        [LocDescription("TimeScheduling_Description_CalendarDayYear")]
        public int Year { get; set; }

        [LocDisplayName("TimeScheduling_Display_CalendarDayMonth")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [ReadOnly(true)]
        [LocDescription("TimeScheduling_Description_CalendarDayMonth")]
        public int Month { get; set; }

        [LocDisplayName("TimeScheduling_Display_CalendarDayDay")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(3)]
        [ReadOnly(true)]
        [LocDescription("TimeScheduling_Description_CalendarDayDay")]
        public int Day { get; set; }

        [LocDisplayName("TimeScheduling_Display_CalendarDayDayType")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(DayTypeNameConverter))]
        [LocDescription("TimeScheduling_Description_CalendarDayDayType")]
        public int DayTypeId { get; set; }

        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        public int CompareTo(CalendarDay other)
        {
            if (other == null)
                return 1;
            int result = Year.CompareTo(other.Year);
            if (result == 0)
                result = Month.CompareTo(other.Month);
            if (result == 0)
                result = Day.CompareTo(other.Day);
            return result;
        }

        public bool Equals(CalendarDay other)
        {
            return other != null && CompareTo(other) == 0;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CalendarDay);
        }

        public override int GetHashCode()
        {
            return (Year * 13 + Month) * 32 + Day;
        }

        public override bool Save()
        {
            CalendarDayId = controller.SaveCalendarDay(this);
            return true;
        }

        public override bool ValidateData()
        {
            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
    }
}
