using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// This class is the standard week business object, it is used to represent a standard week of the time scheduling feature.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(PropertySorter))]
    public class StandardWeek : PropertyObjectBase
    {
        #region Private Declarations

        private Int32 standardWeekId;
        private String standardWeekName;
        /// <summary>
        /// Created on first read of StandardWeekdayList. The Controller setter reads this field
        /// directly.
        /// </summary>
        private BindingList<StandardWeekday> standardWeekdayList;

        private Boolean isModified;

        [NonSerialized()]
        private ITimeScheduleController controller;
        #endregion

        /// <summary>
        /// The parameterless constructor.
        /// </summary>
        public StandardWeek()
        {
        }

        /// <summary>
        /// Construct a standard week object by its existing id, replace its all content with the copy fetched from database.
        /// </summary>
        /// <param name="controller">The time scheduling controller</param>
        /// <param name="weekId">The standard week id.</param>
        public StandardWeek(ITimeScheduleController controller, Int32 weekId)
        {
           
            // The fetched week's weekday list object is taken over as is, so both weeks share the
            // same list.
            StandardWeek week = controller.GetStandardWeek(weekId);
            standardWeekdayList = week.StandardWeekdayList;
            this.standardWeekId = week.standardWeekId;
            this.standardWeekName = week.StandardWeekName;
            this.Version = week.Version;
            
            // Set after the list is taken over, so every fetched weekday receives the controller.
            Controller = controller;
            isModified = false;
        }

        /// <summary>
        /// Construct a standard week object copy by the copy of a week list fetched from database as a DataTable object.
        /// </summary>
        /// <param name="table">The week list table.</param>
        public StandardWeek(DataTable table)
        {
            // Each row is one weekday. The week id, name and version come from the first row only.
            if ((table != null) && (table.Rows.Count > 0))
            {
                standardWeekId = (Int32)table.Rows[0]["Id"];
                standardWeekName = table.Rows[0]["StandardWeekName"].ToString();
                Version = (Int32)table.Rows[0]["Version"];
                foreach (DataRow row in table.Rows)
                {
                    addWeekday(row);
                }
                isModified = false;
            }
        }

        /// <summary>
        /// Construct a standard week object copy by its week days, the week days to be specific is an array of DataRow objects representing week days of the standard week.
        /// </summary>
        /// <param name="weekdays">Array of DataRow objects representing week days of the standard week.</param>
        public StandardWeek(DataRow[] weekdays)
        {
            // Same layout as the table constructor, except that Version is not read and keeps its
            // default.
            if ((weekdays != null) && (weekdays.Length > 0))
            {
                standardWeekId = (Int32)weekdays[0]["Id"];
                standardWeekName = weekdays[0]["StandardWeekName"].ToString();
                foreach (DataRow row in weekdays)
                {
                    addWeekday(row);
                }
                isModified = false;
            }
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets standard week ID.
        /// </summary>
        [Browsable(false)]
        public Int32 StandardWeekId
        {
            get { return standardWeekId; }
            set { standardWeekId = value; }
        }

        /// <summary>
        /// Gets or sets standard week name.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_StandardWeekName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]   
        [LocDescription("TimeScheduling_Description_StandardWeekName")]
        public String StandardWeekName
        {
            get { return standardWeekName; }
            set 
            {
                // Assigning the current name leaves IsModified as it was.
                if (standardWeekName != value)
                    isModified = true;
                standardWeekName = value; 
            }
        }

        /// <summary>
        /// Gets or sets standard week name list.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_StandardWeekDayList")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [Editor(typeof(StandardWeekCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(2)]
        [MainProperty(true)]   
        [LocDescription("TimeScheduling_Description_StandardWeekDayList")]
        public BindingList<StandardWeekday> StandardWeekdayList
        {
            get
            {
                // Created on demand, so callers never get null and can add days straight away.
                if (standardWeekdayList == null)
                    standardWeekdayList = new BindingList<StandardWeekday>();
                return standardWeekdayList;
            }
        }

        /// <summary>
        /// Gets or sets the time scheduling controller.
        /// </summary>
        [Browsable(false)]
        public ITimeScheduleController Controller
        {
            // Every weekday gets the same controller. The setter walks the field, not the
            // property, so the list must already exist before Controller is set.
            get { return controller; }
            set 
            {
                controller = value;
                foreach (StandardWeekday weekday in standardWeekdayList)
                {
                    weekday.Controller = controller;
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag that indicates the week object has been modified.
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
        /// Create a default standard week object that contains seven normal week days. 
        /// </summary>
        /// <returns>The default standard week object.</returns>
        public static StandardWeek CreateDefaultWeek()
        {
            // Assigned through the property, so the new week is marked modified and Save will send
            // it.
            StandardWeek week = new StandardWeek();
            week.StandardWeekName = "New Standard Week";

            //To create the standard week days
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Enum.GetValues yields Sunday (0) through Saturday (6). Each day takes that
                // number and its enum name.
                StandardWeekday weekday = new StandardWeekday(0, (Int32)day, day.ToString());                          
                week.StandardWeekdayList.Add(weekday);
            }

            return week;
        }

        /// <summary>
        /// Copy this week's week days to the parameter array.
        /// </summary>
        /// <param name="days">The array that acts as the copy holder.</param>
        public void CopyTo(StandardWeekday[] days)
        {
            // Each day is copied into a new StandardWeekday. Days past the end of the array are
            // skipped, and slots past the list count are left untouched. Example: seven days into
            // an array of five fill slots 0 to 4.
            Int32 index = 0;
            foreach (StandardWeekday day in standardWeekdayList)
            {
                StandardWeekday tmpDay = new StandardWeekday(day.StandardWeekdayId, day.StandardWeekId, day.WeekdayNumber, day.WeekdayName, day.DayTypeId, day.Version);
                if (index < days.GetLength(0))
                {
                    days.SetValue(tmpDay, index);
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
            // An unmodified week is not sent. It succeeds if it already has an id above zero.
            if (isModified)
            {
                StandardWeek savedWeek = Controller.SaveStandardWeek(this);
                standardWeekId = savedWeek.StandardWeekId;
                Version = savedWeek.Version;
            }

            return (standardWeekId > 0);
        }

        /// <summary>
        /// Overrided from <see cref="Solrovia.Common.PropertyObjectBase.ValidateData()"/>
        /// </summary>
        /// <returns>true if success else false</returns>
        public override Boolean ValidateData()
        {
            ErrorMessage = String.Empty;

            // The first failing check wins. A weekday error is reported with that weekday's own
            // message.
            if (String.IsNullOrEmpty(standardWeekName))
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("TimeScheduling_StandardWeekDayError_StandardWeekName");
                return false;
            }

            foreach (StandardWeekday weekday in StandardWeekdayList)
            {
                if (!weekday.ValidateData())
                {
                    ErrorMessage = weekday.ErrorMessage;
                    return false;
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

        /// <summary>
        /// Get the XML string representation of this standard week object.
        /// </summary>
        /// <returns>XML string of this object</returns>
        public String GetXml()
        {
            // Weekday fragments appear in list order inside a single DocumentElement root. An
            // empty list yields only the empty root.
            String xmlDef = @"<DocumentElement>";
            foreach (StandardWeekday day in standardWeekdayList)
            {
                xmlDef += day.GetXml();
            }

            xmlDef += @"</DocumentElement>";
            return xmlDef;
        }

        #region Region Scope Count

        /// <summary>
        /// Check if the standard week refers the day type.
        /// </summary>
        /// <param name="dayTypeId">The day type id.</param>
        /// <returns>true if the standard week refers to the day type.</returns>
        public Boolean ContainsDayType(Int32 dayTypeId)
        {
          
            // Uses the property, so a week with no list simply returns false.
            foreach (StandardWeekday weekday in StandardWeekdayList)
            {
                if (weekday.DayTypeId == dayTypeId)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Expects the columns Id, WeekDayId, WeekDayNumber, WeekDayName and DayTypeId. Id is the
        /// week's id and is repeated on every row.
        /// </summary>
        private void addWeekday(DataRow weekdayRow)
        {
            StandardWeekday weekday = new StandardWeekday();
            weekday.StandardWeekId = (Int32)weekdayRow["Id"];
            weekday.StandardWeekdayId = (Int32)weekdayRow["WeekDayId"];
            weekday.WeekdayNumber = (Int32)weekdayRow["WeekDayNumber"];
            weekday.WeekdayName = weekdayRow["WeekDayName"].ToString();
            weekday.DayTypeId = (Int32)weekdayRow["DayTypeId"];
            StandardWeekdayList.Add(weekday);
        }

        #endregion
    }
}
