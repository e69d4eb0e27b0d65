/*
 * Holds one time window of a schedule for a day type, with the on and off times stored as DateTime
 * values on 1 January 1901. An interval can be built empty, for a schedule id, or from the first
 * row of a data table whose TimeOn and TimeOff columns hold "HH:mm" text. The property grid shows
 * the times through ShortTimeStringConverter and edits them with TimePickerEditor. ValidateData
 * checks the day type and the order of the times. Save asks the controller whether the schedule is
 * in use, may warn the user, and then stores the interval through the controller.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Drawing.Design;
using System.Windows.Forms;

using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common.Interfaces;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
	///<summary>
	///  Defines time configurations, called time intervals
	///</summary>
	[Serializable]
    [TypeConverter(typeof(PropertySorter))]
	public class TimeInterval : PropertyObjectBase
	{

		#region Private Fields

		private int timeIntervalId;
		private int timeScheduleId;
		private int dayTypeId;
        private System.DateTime timeOn;
        private System.DateTime timeOff;

        /// <summary>
        /// The defaults of 00:00:01 and 23:59:59 on 1 January 1901 span the whole day and match the
        /// DefaultValue attributes on TimeOn and TimeOff.
        /// </summary>
        private DateTime defaultTimeOn = new DateTime(1901,1,1,0,0,1);
        private DateTime defaultTimeOff = new DateTime(1901,1,1,23,59,59);

        /// <summary>
        /// These references are not serialized, so after deserialization they are null until they
        /// are set again.
        /// </summary>
        [NonSerialized]
        private IControlDisplayer timePickerDisplayer;

        [NonSerialized]
        private ITimeScheduleController controller;
		#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
		public TimeInterval()
		{
            timeOn = defaultTimeOn;
            timeOff = defaultTimeOff;
		}

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the TimeInterval class.
		/// </summary>
		public TimeInterval(int timeScheduleId)
		{
			this.timeScheduleId = timeScheduleId;
            timeOn = defaultTimeOn;
            timeOff = defaultTimeOff;
		}

		/// <summary>
		/// Initializes a new instance of the TimeInterval class with specified attributes.
		/// </summary>
		/// <param name="table"></param>
		public TimeInterval(System.Data.DataTable table)
		{
			// A null or empty table leaves every field at its type default. This constructor does
			// not copy defaultTimeOn or defaultTimeOff, so any time not parsed below stays
			// DateTime.MinValue.
			if (table == null || table.Rows.Count <= 0)
				return;

			// Only the first row is read, and each column is optional.
			if (table.Columns.Contains("Id"))
				timeIntervalId = (int) table.Rows[0]["Id"];

			if (table.Columns.Contains("TimeOn"))
			{
                string timeOnLiteral = table.Rows[0]["TimeOn"].ToString();

                // The text must be exactly five characters, such as "07:30": characters 0-1 give
                // hour 7, characters 3-4 give minute 30, and seconds are 0. Any other length
                // leaves the time unchanged. Non-digit text, or an hour or minute out of range,
                // throws out of the constructor.
                if (timeOnLiteral != null && timeOnLiteral.Length == 5)
                {
                    DateTime tempDt = new DateTime(1901,1,1,
                        Convert.ToInt32(timeOnLiteral.Substring(0, 2), System.Threading.Thread.CurrentThread.CurrentCulture),
                        Convert.ToInt32(timeOnLiteral.Substring(3, 2), System.Threading.Thread.CurrentThread.CurrentCulture),
                        0);
                
                    this.timeOn = tempDt;
                }
           }

			if (table.Columns.Contains("TimeOff"))
			{
                string timeOffLiteral = table.Rows[0]["TimeOff"].ToString();

                // The same five-character rule applies as for TimeOn; for example, "18:05" becomes
                // 18:05:00 on 1 January 1901.
                if (timeOffLiteral != null && timeOffLiteral.Length == 5)
                {
                    DateTime tempDt = new DateTime(1901,1,1,
                        Convert.ToInt32(timeOffLiteral.Substring(0, 2), System.Threading.Thread.CurrentThread.CurrentCulture),
                        Convert.ToInt32(timeOffLiteral.Substring(3, 2), System.Threading.Thread.CurrentThread.CurrentCulture),
                        0);
                
                    this.timeOff = tempDt;
                }

			}
            if (table.Columns.Contains("TimeScheduleId"))
                timeScheduleId = (int) table.Rows[0]["TimeScheduleId"];

            if (table.Columns.Contains("DayTypeId"))
                dayTypeId = (int)table.Rows[0]["DayTypeId"];

			if (table.Columns.Contains("Version"))
				Version = (int) table.Rows[0]["Version"];
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets day type associated with the time interval.
		/// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeIntervalDayTypeId")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(DayTypeNameConverter))]
        [LocDescription("TimeScheduling_Description_TimeIntervalDayTypeId")]
		public int DayTypeId
		{
			get { return dayTypeId; }
            set { dayTypeId = value; }
        }

        /// <summary>
        /// Gets or sets time interval start time.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeOn")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(2)]
        [DefaultValue(typeof(System.DateTime), "1/1/1901 12:00:01 AM")]
        [TypeConverter(typeof(ShortTimeStringConverter))]
        [Editor(typeof(TimePickerEditor), typeof(UITypeEditor))]
        [LocDescription("TimeScheduling_Description_TimeOn")]
        public System.DateTime TimeOn
        {
            get { return timeOn; }
            set { timeOn = value; }
        }

        /// <summary>
        /// Gets or sets time interval end time.
        /// </summary>
        [LocDisplayName("TimeScheduling_Display_TimeOff")]
        [LocCategory("TimeScheduling_Display_CommonConfig")]
        [PropertyOrder(3)]
        [DefaultValue(typeof(System.DateTime), "1/1/1901 11:59:59 PM")]
        [TypeConverter(typeof(ShortTimeStringConverter))]
        [Editor(typeof(TimePickerEditor), typeof(UITypeEditor))]
        [LocDescription("TimeScheduling_Description_TimeOff")]
        public System.DateTime TimeOff
		{
            get { return timeOff; }
            set { timeOff = value; }
        }

        /// <summary>
        /// Gets or sets identity of the time interval.
        /// </summary>
        [Browsable(false)]
        public int TimeIntervalId
		{
			get { return timeIntervalId; }
			set { timeIntervalId = value; }
		}

        /// <summary>
        /// Gets or sets identity of the time schedule, time interval belongs to.
        /// </summary>
        [Browsable(false)]
        public int TimeScheduleId
        {
			get { return timeScheduleId; }
			set { timeScheduleId = value; }
        }

        /// <summary>
        /// Gets or sets the time picker displayer.
        /// </summary>
        [Browsable(false)]
        public IControlDisplayer TimePickerDisplayer
        {
            get { return timePickerDisplayer; }
            set { timePickerDisplayer = value; }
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

		#region Public Methods
		/// <summary>
		/// Saves the current object.
		/// </summary>
		public override bool Save()
		{
			// When the controller reports the schedule as in use, the user must answer OK to the
			// warning, or nothing is saved and false is returned.
			if (controller.GetTimeScheduleUsedStatus(TimeScheduleId))
			{
                if (DisplayProvider.DisplayWarning("TimeSchedule_Warning_IsUsed", "TimeSchedule_Warning_SaveTimeInterval") != DialogResult.OK)
                    return false;
			}

			// The id comes from the object the controller returns, and any value of zero or less
			// counts as a failed save.
			TimeIntervalId = controller.SaveTimeInterval(this).TimeIntervalId;          
			return (TimeIntervalId > 0);
		}

		/// <summary>
		/// Validates the time interval data.
		/// </summary>
		public override bool ValidateData()
		{
            ErrorMessage = string.Empty;

            // Both checks always run and their messages are joined, so one call can report both
            // errors.
            if (DayTypeId <= 0)
                ErrorMessage = ResourceManager.GetString("TimeScheduling_Error_InvalidDayType");
            // Equal times pass; only an off time earlier than the on time fails, for example on
            // 08:00 and off 07:00. Full DateTime values are compared, dates included.
            if (DateTime.Compare(TimeOff, TimeOn) < 0)
                ErrorMessage = ErrorMessage + " \n " + ResourceManager.GetString("TimeScheduling_Error_TimeOnTimeOff");                

            // Valid only when no message was added. When only the time check fails, the message
            // begins with the " \n " separator.
            return (ErrorMessage.Length == 0);
		}
		#endregion

		#region Abstract/Virtual Methods
		/// <summary>
		/// Validates time interval data.
		/// </summary>
		/// <param name="propName"></param>
		/// <param name="newValue"></param>
		public override bool ValidateData(string propName, object newValue)
		{
			return true;
		}
		#endregion
	}
}
