using System;
using System.ComponentModel;
using System.Text;
using Solrovia.ApplicationServer.Common.Interfaces;
using System.Globalization;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    ///<summary>
    /// Defines a Standard week day object
    ///</summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class StandardWeekday : PropertyObjectBase
    {
        #region Private Fields

        private int standardWeekdayId;
        private int standardWeekId;
        private int weekdayNumber;
        private string weekdayName;
        private int dayTypeId;
        /// <summary>
        /// Set by the property setters only when a value actually changes. Constructors write the
        /// fields directly, so a new object starts unmodified.
        /// </summary>
        private bool isModified;
       
        /// <summary>
        /// Not serialized, so it must be assigned again after deserialization.
        /// </summary>
        [NonSerialized]
        private ITimeScheduleController controller;

		#endregion

		#region Public Properties

        /// <summary>
        /// Indicates whether the week day was modified.
        /// </summary>
        [Browsable(false)]
        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                isModified = value;
            }
        }

		/// <summary>
		/// Standard week day object identity
		/// </summary>
        [Browsable(false)]
		public int StandardWeekdayId
		{
			get { return standardWeekdayId; }
			set { standardWeekdayId = value; }
		}

		/// <summary>
		/// Standard week object identity
		/// </summary>
        [Browsable(false)]
		public int StandardWeekId
		{
			get { return standardWeekId; }
			set { standardWeekId = value; }
		}

		/// <summary>
		/// Week day number
		/// </summary>
        [Browsable(false)]
		public int WeekdayNumber
		{
			get { return weekdayNumber; }
			set 
            { 
                // Compares before assigning, so setting the same number does not mark the weekday
                // modified.
                if (weekdayNumber != value)
                    isModified = true;

                weekdayNumber = value;
            }
		}

		/// <summary>
		/// Week day name
		/// </summary>
        [LocDisplayName("TimeScheduling_Display_WeekDayName")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("TimeScheduling_Description_WeekDayName")]
		public string WeekdayName
		{
			get { return weekdayName; }
			set 
			{
                if (weekdayName != value)
                    isModified = true;

				weekdayName = value; 
			}
		}

		/// <summary>
		/// Week day day type
		/// </summary>
        [LocDisplayName("TimeScheduling_Display_WeekDayDayType")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(DayTypeNameConverter))]
        [LocDescription("TimeScheduling_Description_WeekDayDayType")]
		public int DayTypeId
		{
			get { return dayTypeId; }
			set 
			{
                if (dayTypeId != value)
                    isModified = true;

				dayTypeId = value; 
			}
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

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the StandardWeekday class.
        /// </summary>
        public StandardWeekday()
        {
        }

		/// <summary>
		/// Initializes a new instance of the StandardWeekday class.
		/// </summary>
		/// <param name="dayTypeId">Day type identification number for the standard week day</param>
		/// <param name="weekdayNumber">Week day number</param>
		/// <param name="weekdayName">Week day name</param>
		public StandardWeekday(int dayTypeId, int weekdayNumber, string weekdayName)
		{
			this.dayTypeId = dayTypeId;
			this.weekdayNumber = weekdayNumber;
			this.weekdayName = weekdayName;
		}

		/// <summary>
		/// Initializes a new instance of the StandardWeekday class with all attributes.
		/// </summary>
		/// <param name="standardWeekdayId">Standard week day object identity</param>
		/// <param name="standardWeekId">Standard week object identity</param>
		/// <param name="weekdayNumber">Week day number</param>
		/// <param name="weekdayName">Week day name</param>
		/// <param name="dayTypeId">Week day day type</param>
		/// <param name="version">Version</param>
		public StandardWeekday(int standardWeekdayId, int standardWeekId, int weekdayNumber, string weekdayName, int dayTypeId, int version)
		{
			this.standardWeekdayId = standardWeekdayId;
			this.standardWeekId = standardWeekId;
			this.dayTypeId = dayTypeId;
			this.weekdayNumber = weekdayNumber;
			this.weekdayName = weekdayName;
			// Version is set through the base property, and IsModified stays false.
			Version = version;
		}
		#endregion

		/// <summary>
		/// Saves the data
		/// </summary>
		/// <returns></returns>
		public override bool Save()
		{
			return false;
		}


		/// <summary>
		/// Validates the specific data
		/// </summary>
		/// <returns></returns>
		public override bool ValidateData()
		{
			// Checks stop at the first failure, so only one message is reported. A null name
			// throws here instead of failing validation.
			ErrorMessage = string.Empty;

			//Checking week day name.
			if (weekdayName.Length == 0)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("TimeScheduling_StandardWeekDayError_WeekdayName");
				return false;
			}
            else if (dayTypeId <= 0)
			{
                ErrorMessage = ResourceManagement.ResourceManager.GetString("TimeScheduling_StandardWeekDayError_WeekdayDayType");
                return false;
			}

			return true;
		}


		/// <summary>
		/// Validates data in a specific property field
		/// </summary>
		/// <param name="propName"></param>
		/// <param name="newValue"></param>
		/// <returns></returns>
		public override bool ValidateData(string propName, object newValue)
		{
			// Single property edits are accepted without checks. Only the whole-object
			// ValidateData checks anything.
			return true;
		}

		/// <summary>
		/// Returns XML representation of the object.
		/// </summary>
		/// <returns></returns>
		public string GetXml()
		{
			// Invariant culture keeps the numbers free of culture-specific formatting. The weekday
			// and week ids are not included. For example, 1, "Monday", 3 gives
			// <StandardWeekDay><WeekDayNumber>1</WeekDayNumber><WeekDayName>Monday</WeekDayName><DayTypeId>3</DayTypeId></StandardWeekDay>.
			return string.Format(CultureInfo.InvariantCulture, ("<StandardWeekDay><WeekDayNumber>{0}</WeekDayNumber><WeekDayName>{1}</WeekDayName><DayTypeId>{2}</DayTypeId></StandardWeekDay>"),
				weekdayNumber, System.Security.SecurityElement.Escape(weekdayName), dayTypeId);
		}

		/// <summary>
		/// Returns the string display value for the property in the property grid.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The grid shows the weekday by its name.
			return weekdayName;
		}
	}
}
