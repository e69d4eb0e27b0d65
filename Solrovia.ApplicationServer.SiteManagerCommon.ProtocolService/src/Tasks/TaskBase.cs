using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ApplicationServer.Common.TimeScheduling;
using Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters;
using Solrovia.Attributes;
using Solrovia.Client.Common;
using Solrovia.Client.Common.UITypeEditors;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    /// <summary>
    /// Base class for all tasks.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes")]
    public abstract class TaskBase : PropertyObjectBase, IComparable, IEquatable<TaskBase>, ITask
    {
        #region Constants

        // Represents the names of column headings in the scheduling data.
        public static readonly string ColTaskId = "Id";
        /// <summary>
        /// These names must match the column names of the task rows that createTask reads.
        /// </summary>
        public static readonly string ColTaskUniqueKey = "UniqueKey";
        public static readonly string ColTaskName = "TaskName";
        public static readonly string ColTaskType = "TaskType";
        public static readonly string ColTaskRepeatType = "TaskRepeatType";
        public static readonly string ColTaskRepeatMonth = "TaskRepeatMonth";
        public static readonly string ColTaskRepeatDay = "TaskRepeatDay";
        public static readonly string ColTaskRepeatDayOfWeek = "TaskRepeatDayOfWeek";
        public static readonly string ColTaskStatus = "TaskStatus";
        public static readonly string ColTaskDate = "ScheduledDate";
        /// <summary>
        /// Not read by createTask, which takes both the date and the time from the ScheduledDate
        /// column.
        /// </summary>
        public static readonly string ColTaskTime = "ScheduledTime";
        public static readonly string ColTaskUseLocalTime = "UseLocalTime";
        public static readonly string ColTaskIsDisabled = "IsDisabled";
        public static readonly string ColTaskLastErrorMessage = "LastErrorMessage";
        public static readonly string ColTaskStackTrace = "StackTrace";
        public static readonly string ColTaskPropertyObject = "PropertyObject";
        public static readonly string ColTaskVersion = "Version";
        public static readonly string ColTaskRegionId = "RegionId";

        // Error list bullet string.
        public static readonly string ErrorBullet = "•  ";

        // Value used when there is no execution planned
        public static readonly DateTime NoExecution = new DateTime(1753, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        #endregion Constants

        #region Member Attributes
        /// <summary>
        /// Not serialized, so both controllers are null after deserialization and must be assigned
        /// again before ExecuteTask or CancelTask is called.
        /// </summary>
        [NonSerialized] private ISchedulerController schedulerController;
        [NonSerialized] private ITimeScheduleController timeSchedulerController;
        private int id;

        private string name = string.Empty;
        private string taskSubtype = String.Empty;
        /// <summary>
        /// Today's local date at 12:00, marked as UTC. The year is never 1, so a new task passes
        /// the scheduled-date check in ValidateData.
        /// </summary>
        private DateTime scheduledDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0, DateTimeKind.Utc);
        private TaskStatus status = TaskStatus.Waiting;
        private string lastErrorMessage = string.Empty;
        /// <summary>
        /// Not serialized, so after deserialization this is default(DateTime), not NoExecution,
        /// until CalculateNextExecutionTime runs again.
        /// </summary>
        [NonSerialized] private DateTime nextExecution;
        private bool isDisabled;
        private string lastException;
        /// <summary>
        /// Each new instance gets a fresh key. createTask overwrites it with the stored key.
        /// </summary>
        private Guid uniqueKey = Guid.NewGuid();

        /// <summary>
        /// Serialized with the task, so the runtime type of the source must be serializable too.
        /// </summary>
        private IParameterSource parameterSource;
        private TaskRecurrence recurrence;
        private int regionId;
        #endregion Member Attributes

        #region Build-Only
        internal int TestSleepTime;
        #endregion

        #region Properties

        [Browsable(false)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [Browsable(false)]
        public Guid UniqueKey
        {
            get { return uniqueKey; }
            set { uniqueKey = value; }
        }
        
        [Browsable(false)]
        public TaskStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        [Browsable(false)]
        public string LastErrorMessage
        {
            get { return lastErrorMessage; }
            set { lastErrorMessage = value; }
        }

        [Browsable(false)]
        public string LastException
        {
            get { return lastException; }
            set { lastException = value; }
        }

        [Browsable(false)]
        public DateTime ScheduledDateTime
        {
            get { return scheduledDateTime; }
            set { scheduledDateTime = value; }
        }

        [Browsable(false)]
        public DateTime NextExecution
        {
            get { return nextExecution; }
        }

        [Browsable(false)]
        public IParameterSource ParameterSource
        {
            get { return parameterSource; }
            set { parameterSource = value; }
        }

        [Browsable(false)]
        public ISchedulerController SchedulerController
        {
            get { return schedulerController; }
            set { schedulerController = value; }
        }

        [Browsable(false)]
        public ITimeScheduleController TimeScheduleController
        {
            get { return timeSchedulerController; }
            set { timeSchedulerController = value; }
        }

        [Browsable(false)]
        public RegionCalendarInfo RegionCalendarInfo { get; set; }
        #endregion Properties

        #region Browsable Properties

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_Name")]
        [LocDescription("Task_Description_Name")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        public string Name
        {
            get { return name; }

            set { name = value; }
        }

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_TaskSubtype")]
        [LocDescription("Task_Description_TaskSubtype")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(TaskTypeConverter))]
        public string Subtype
        {
            get { return taskSubtype; }
            set { taskSubtype = value; }
        }

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_ScheduledDate")]
        [LocDescription("Task_Description_ScheduledDate")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(DateTimeTypeRadEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LocalizedShortDateConverter))]
        public DateTime ScheduledDate
        {
            // The setter keeps the current hour and minute, sets seconds to 0 and marks the value
            // as UTC. Setting 18:45:10 on some day while 14:30 is stored gives 14:30:00 on that
            // day.
            get { return scheduledDateTime.Date; }
            set
            {
                this.scheduledDateTime =
                    new DateTime(
                        value.Year,
                        value.Month,
                        value.Day,
                        this.scheduledDateTime.Hour,
                        this.scheduledDateTime.Minute,
                        0,
                        DateTimeKind.Utc);
            }
        }

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_ScheduledTime")]
        [LocDescription("Task_Description_ScheduledTime")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(HourMinConverter))]
        public TimeSpan ScheduledTime
        {
            get { return scheduledDateTime.TimeOfDay; }
            // Only Hours and Minutes are used. The days and seconds of the TimeSpan are dropped,
            // so 1.02:30:15 is stored as 02:30:00.
            set { scheduledDateTime = new DateTime(scheduledDateTime.Year, scheduledDateTime.Month, scheduledDateTime.Day, value.Hours, value.Minutes, 0, DateTimeKind.Utc); }
        }

        [Browsable(false)]
        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_UseLocalTime")]
        [LocDescription("Task_Description_UseLocalTime")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(BooleanConverter))]
        [DefaultValue(true)]
        public bool UseLocalTime { get; set; }

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_Recurrence")]
        [LocDescription("Task_Description_Recurrence")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(TaskRecurrenceConverter))]
        public TaskRecurrence Recurrence
        {
            get
            {
                // The default recurrence is once-only. ValidateData and CalculateNextExecutionTime
                // read the field directly, so this getter, the setter or createTask must have run
                // first.
                if (recurrence == null)
                {
                    recurrence = new TaskRecurrence(this, DisplayProvider, TaskRepeatType.OnceOnly, 0, 0, DayOfWeek.Sunday, null);
                }

                return recurrence;
            }
            set { recurrence = value; }
        }

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_Region")]
        [LocDescription("Task_Description_Region")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(TaskRegionConverter))]
        public int RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }

        [LocCategory("Task_Category_Common")]
        [LocDisplayName("Task_DisplayName_Disabled")]
        [LocDescription("Task_Description_Disabled")]
        [PropertyOrder(8)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [TypeConverter(typeof(BooleanConverter))]
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }
        #endregion Browsable Properties

        #region Overriden Properties

        [Browsable(false)]
        [XmlIgnore]
        public new IDisplayError DisplayProvider
        {
            get { return base.DisplayProvider; }
            set
            {
                base.DisplayProvider = value;
                // Goes through the Recurrence getter, which creates the default recurrence if none
                // is set yet.
                Recurrence.DisplayProvider = value;
                if (parameterSource != null)
                {
                    parameterSource.DisplayProvider = value;
                }
            }
        }
        #endregion Overriden Properties

        #region Convenience Properties

        [Browsable(false)]
        public TaskType TaskType { get; set; }

        [Browsable(false)]
        public String StackTrace { get; set; }

        #endregion Convenience Properties

        #region Methods

        /// <summary>
        /// An implementation of ToString.
        /// </summary>
        /// <returns>Returns the task name and scheduled time.</returns>
        public override string ToString()
        {
            return String.Format(CultureInfo.CurrentUICulture, "Task - Id[{0}] - Name[{1}] - ScheduledDateTime[{2}]", id, name, scheduledDateTime.ToString());
        }

        /// <summary>
        /// Implements the abstract function determining whether the data in this class is valid, 
        /// populates ErrorMessage with error details if invalid.
        /// If ErrorMessage is not null, this function must also return false.
        /// </summary>
        /// <returns>True if valid, false if not.</returns>
        public override bool ValidateData()
        {
            // Each problem adds one bullet line. The result is valid only if no text builds up,
            // including text added by the recurrence.
            ErrorMessage = String.Empty;
            if (name.Length == 0)
            {
                ErrorMessage += ErrorBullet + ResourceManager.GetString("Task_Error_BlankName") + Environment.NewLine;
            }

            // Year 1 is default(DateTime), so no date was ever set.
            if (scheduledDateTime.Year == 1)
            {
                ErrorMessage += ErrorBullet + ResourceManager.GetString("Task_Error_ScheduledDate") + Environment.NewLine;
            }

            // A region id of 0 means no region is assigned.
            if (regionId == 0)
            {
                ErrorMessage += ErrorBullet + ResourceManager.GetString("Task_Error_NoRegion") + Environment.NewLine;
            }

            recurrence.ValidateData();
            ErrorMessage += recurrence.ErrorMessage;

            return ErrorMessage.Length == 0;
        }

        /// <summary>
        /// Implements the abstract function determining whether a property is valid, 
        /// populates ErrorMessage in the class with error details if invalid.
        /// If ErrorMessage is not null, this function must also return false.
        /// </summary>
        /// <param name="propName">The name of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        /// <returns>True if valid, false if not.</returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Individual property changes are always accepted. Checks happen only in the
            // whole-object ValidateData.
            return true;
        }

        /// <summary>
        /// Saves the setting only if the data is valid.
        /// </summary>
        /// <returns>True if the data was valid and the save successful.</returns>
        public override bool Save()
        {
            // Nothing is stored here; the result only says whether the data is valid.
            return ValidateData();
        }

        /// <summary>
        /// Executes the task via the passed SchedulerController.
        /// </summary>
        public void ExecuteTask()
        {
            this.schedulerController.ExecuteTask(this);
        }

        /// <summary>
        /// Cancels the task via the passed SchedulerController.
        /// </summary>
        public void CancelTask()
        {
            this.schedulerController.CancelTask(this.uniqueKey);
        }

        /// <summary>
        /// Sets a LastException.
        /// </summary>
        /// <param name="ex">The exception causing the task to fail.</param>
        public void SetLastException(Exception ex)
        {
            // ex must not be null. LastException holds the full ex.ToString() text, and the
            // message and stack trace are kept separately.
            LastException = ex.ToString();
            lastErrorMessage = (lastException == null) ? String.Empty : ex.Message;

            // Only one trailing newline is removed, so "Failed\r\n" becomes "Failed".
            if (lastErrorMessage.EndsWith(Environment.NewLine))
            {
                lastErrorMessage = lastErrorMessage.Remove(lastErrorMessage.LastIndexOf(Environment.NewLine));
            }

            StackTrace = (lastException == null) ? String.Empty : ex.StackTrace;
        }

        /// <summary>
        /// Create a task from task info, including the day type data.
        /// </summary>
        /// <param name="taskInfo">Contains information about the task and its day type parameters.</param>
        public static TaskBase CreateTask(DataSet taskInfo)
        {
            // Expected tables: [0] the task row, [1] day-type data for the recurrence, [2]
            // holidays with Year, Month, Day, DayTypeId and DayTypeName columns, [3] the standard
            // week.
            TaskBase newTask = null;
            if (taskInfo.Tables[0].Rows.Count == 0)
            {
                //  The task was removed without our knowledge, probably by a manually 
                //  generated byte array of a task that no longer exists. Return a 
                //  dud task to cancel the execution.
                newTask = new CommandTask() { UniqueKey = Guid.Empty };
            }
            else
            {
                newTask = createTask(taskInfo.Tables[0].Rows[0], taskInfo.Tables[1]);
                // Built after createTask because the region id comes from the task row.
                newTask.RegionCalendarInfo = new RegionCalendarInfo(newTask.RegionId);

                foreach (DataRow holidayRow in taskInfo.Tables[2].Rows)
                {
                    newTask.RegionCalendarInfo.CalendarYearHolidayToDayType.Add(new CalendarDay((int)holidayRow["Year"], (int)holidayRow["Month"], (int)holidayRow["Day"]), new DayType((int)holidayRow["DayTypeId"], (string)holidayRow["DayTypeName"], 0));
                }
                newTask.RegionCalendarInfo.StandardWeek = new StandardWeek(taskInfo.Tables[3]);
            }
            return newTask;
        }

        /// <summary>
        /// Create a task from a task DataRow.
        /// </summary>
        /// <param name="taskRow">Contains information about the task.</param>
        /// <returns>A TaskBase with all of its properties set.</returns>
        public static TaskBase CreateTask(DataRow taskRow)
        {
            // No day-type table is passed and RegionCalendarInfo stays null, so a day-type task
            // made here cannot compute its next execution.
            return createTask(taskRow, null);
        }

        /// <summary>
        /// Copies the status and last error message from a completed task.
        /// </summary>
        /// <param name="completedTask">The task that has completed.</param>
        public void SetInfoAfterTaskComplete(TaskBase completedTask)
        {
            // Don't copy the id, last execution time, or disabled status
            status = completedTask.status;
            lastErrorMessage = completedTask.lastErrorMessage;
        }

        /// <summary>
        /// Calculate the next execution time.
        /// </summary>
        public DateTime CalculateNextExecutionTime()
        {
            // Uses the current UTC time. The internal overload lets callers fix the instant.
            return CalculateNextExecutionTime(DateTime.UtcNow);
        }

        /// <summary>
        /// Calculate the next execution time.
        /// </summary>
        internal DateTime CalculateNextExecutionTime(DateTime utcNow)
        {
            // Reset first, so a past once-only task, an empty day-type list or an unlisted repeat
            // type all return NoExecution.
            nextExecution = NoExecution;

            switch (recurrence.RepeatType)
            {
                case TaskRepeatType.OnceOnly:

                    // The task is executed once only, on the scheduled date-time.
                    calculateNextOnceOnlyExecution(utcNow);
                    break;

                case TaskRepeatType.DayType:

                    calculateNextDayTypeExecution(utcNow);
                    break;

                case TaskRepeatType.Yearly:
                case TaskRepeatType.MonthlyByDate:
                case TaskRepeatType.WeeklyByDayOfWeek:
                case TaskRepeatType.Daily:
                case TaskRepeatType.HourLy:

                    calculateNextRepeatingExecution(utcNow);
                    break;
            }

            return nextExecution;
        }

        /// <summary>
        /// Create a task from a DataRow.
        /// </summary>
        /// <param name="taskRow">Contains information about the task.</param>
        /// <returns>An TaskBase with all of its properties set.</returns>
        private static TaskBase createTask(DataRow taskRow, DataTable dayTypeInfo)
        {
            TaskBase newTask = null;

            // Enum.Parse throws on names that are not TaskType members. Only Command, Database and
            // Windows produce an instance.
            TaskType newTaskType = (TaskType)Enum.Parse(typeof(TaskType), (string)taskRow[ColTaskType]);
            switch (newTaskType)
            {
                case TaskType.Command:
                    newTask = new CommandTask(String.Empty, null, null);
                    break;
                case TaskType.Database:
                    newTask = new DatabaseTask(String.Empty, null, null);
                    break;
                case TaskType.Windows:
                    newTask = new WindowsTask(String.Empty, null, null);
                    break;
                default:
                    Debug.Fail("Invalid TaskSubtype passed to TaskBase.CreateTask().");
                    break;
            }

            // Columns without a DBNull check below must hold a value of the exact type; DBNull or
            // another boxed type throws InvalidCastException.
            newTask.Id = (int)taskRow[ColTaskId];
            newTask.UniqueKey = (Guid)taskRow[ColTaskUniqueKey];
            newTask.Name = (String)taskRow[ColTaskName];
            newTask.TaskType = (TaskType)Enum.Parse(typeof(TaskType), (string)taskRow[ColTaskType]);
            newTask.Status = (TaskStatus)Enum.Parse(typeof(TaskStatus), (string)taskRow[ColTaskStatus]);
            // SpecifyKind only changes the kind label; the stored clock value is not converted.
            newTask.ScheduledDateTime = DateTime.SpecifyKind(((DateTime)taskRow[ColTaskDate]), DateTimeKind.Utc);
            newTask.UseLocalTime = (bool)taskRow[ColTaskUseLocalTime];
            newTask.IsDisabled = (bool)taskRow[ColTaskIsDisabled];

            // LastErrorMessage, StackTrace and RegionId may be DBNull, and then they keep their
            // defaults.
            if (taskRow[ColTaskLastErrorMessage] != System.DBNull.Value)
            {
                newTask.LastErrorMessage = (String)taskRow[ColTaskLastErrorMessage];
            }

            if (taskRow[ColTaskStackTrace] != System.DBNull.Value)
            {
                newTask.StackTrace = (String)taskRow[ColTaskStackTrace];
            }

            if (taskRow[ColTaskRegionId] != System.DBNull.Value)
            {
                newTask.RegionId = (int)taskRow[ColTaskRegionId];
            }

            // Must follow the TaskType assignment, because createParameterSource picks the Subtype
            // from task.TaskType.
            newTask.ParameterSource = createParameterSource(newTask, (String)taskRow[ColTaskPropertyObject]);
            newTask.Recurrence = new TaskRecurrence(
                newTask, 
                null, 
                (TaskRepeatType)Enum.Parse(typeof(TaskRepeatType), (string)taskRow[ColTaskRepeatType]),
                (byte)taskRow[ColTaskRepeatMonth],
                (byte)taskRow[ColTaskRepeatDay],
                (DayOfWeek)(byte)taskRow[ColTaskRepeatDayOfWeek],
                dayTypeInfo);

            newTask.Version = (int)taskRow[ColTaskVersion];
            return newTask;
        }

        /// <summary>
        /// Creates the parameter source from serialized XML.
        /// </summary>
        /// <param name="task">The task object to create the parameter source for.</param>
        /// <param name="sourceXml">The source XML.</param>
        private static IParameterSource createParameterSource(TaskBase task, String sourceXml)
        {
            IParameterSource source = null;

            // An empty string gives a null parameter source and an empty Subtype.
            if (sourceXml.Length > 0)
            {
                // First extract the type name so we can create an instance of a serializer of the correct type
                XmlDocument xmlSource = new XmlDocument();
                xmlSource.LoadXml(sourceXml);
                // The XML must contain a FullTypeName element. Type.GetType needs an
                // assembly-qualified name unless the type is in the calling assembly or mscorlib.
                XmlNodeList typeNodeList = xmlSource.GetElementsByTagName("FullTypeName");

                Debug.Assert(typeNodeList.Count == 1, "There should only be 1 FullTypeName node when creating a parameter source from XML.");
                Type sourceType = Type.GetType(typeNodeList[0].InnerText);

                if (sourceType == null)
                {
                    Debug.Fail("Error creating parameter source:" + Environment.NewLine + Environment.NewLine + sourceXml);
                }
                else
                {
                    StringReader sourceReader = new StringReader(sourceXml);
                    XmlSerializer sourceSerializer = new XmlSerializer(sourceType);
                    source = (IParameterSource)sourceSerializer.Deserialize(sourceReader);

                    // Command tasks use the base type's name. Windows tasks keep an empty Subtype.
                    switch (task.TaskType)
                    {
                        case TaskType.None:

                            task.Subtype = sourceType.Name;
                            break;

                        case TaskType.Command:

                            task.Subtype = sourceType.BaseType.Name;
                            break;

                        case TaskType.Database:

                            task.Subtype = sourceType.Name;
                            break;
                    }
                }
            }

            return source;
        }

        /// <summary>
        /// Calculate the next execution time for a time-once task.
        /// </summary>
        private void calculateNextOnceOnlyExecution(DateTime utcNow)
        {
            // Set it to run in the future.
            if (scheduledDateTime.CompareTo(utcNow) > 0)
            {
                nextExecution = new DateTime(scheduledDateTime.Year, scheduledDateTime.Month, scheduledDateTime.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// Calculate the next execution time for a repeating task.
        /// </summary>
        /// <remarks>
        /// If the start time is in the past, calculate the next occurrence in the future.
        /// </remarks>
        private void calculateNextRepeatingExecution(System.DateTime utcNow)
        {
            switch (recurrence.RepeatType)
            {
                case TaskRepeatType.Yearly:

                    // getDateTime clamps the day. Day 29 of month 2 in a non-leap year becomes the
                    // 28th, and a later AddYears keeps the clamped day.
                    nextExecution = getDateTime(utcNow.Year, recurrence.Month, recurrence.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second);

                    if (nextExecution.CompareTo(utcNow) < 0)
                    {
                        nextExecution = nextExecution.AddYears(1);
                    }

                    break;

                case TaskRepeatType.MonthlyByDate:

                    // getDateTime clamps the day for each month. For day 31, a past run on the
                    // clamped 28th of February moves to the 31st of March.
                    nextExecution = getDateTime(utcNow.Year, utcNow.Month, recurrence.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second);

                    if (nextExecution.CompareTo(utcNow) < 0)
                    {
                        DateTime nextMonth = new DateTime(utcNow.Year, utcNow.Month, 1, 0, 0, 0, DateTimeKind.Utc).AddMonths(1);
                        nextExecution = getDateTime(nextMonth.Year, nextMonth.Month, recurrence.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second);
                    }

                    break;

                case TaskRepeatType.WeeklyByDayOfWeek:

                    // The time comes from scheduledDateTime, and only the date part is moved to
                    // the wanted weekday.
                    nextExecution = getDateTime(utcNow.Year, utcNow.Month, utcNow.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second); // start with today
                    if (utcNow.DayOfWeek != recurrence.DayOfWeek)    // dow stands for day-of-week
                    {
                        if (utcNow.DayOfWeek > recurrence.DayOfWeek) // The dow has already passed
                        {
                            // an example for Sun and Fri
                            // (7-5+0)=2  add two days to reach the first Sunday after Friday
                            nextExecution = nextExecution.AddDays(7 - (int)utcNow.DayOfWeek + (int)recurrence.DayOfWeek);
                        }
                        else  // the dow is coming up this week
                        {
                            // an example for Fri and Sun
                            // (5-0)=5  add five days to reach the first Friday after Sunday
                            nextExecution = nextExecution.AddDays((int)recurrence.DayOfWeek - (int)utcNow.DayOfWeek);
                        }
                    }
                    else if (nextExecution.CompareTo(utcNow) < 0)
                    {
                        nextExecution = nextExecution.AddDays(7);
                    }
                    break;

                case TaskRepeatType.Daily:

                    nextExecution = getDateTime(utcNow.Year, utcNow.Month, utcNow.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second);

                    // A time equal to utcNow is not moved, so it can run now.
                    if (nextExecution.CompareTo(utcNow) < 0)
                    {
                        nextExecution = nextExecution.AddDays(1);
                    }

                    break;

                case TaskRepeatType.HourLy:

                    // Hourly returns the stored scheduled date-time unchanged; utcNow is not used.
                    nextExecution = getDateTime(scheduledDateTime.Year, scheduledDateTime.Month, scheduledDateTime.Day, scheduledDateTime.Hour, scheduledDateTime.Minute, scheduledDateTime.Second);
                    break;
            }
        }

        /// <summary>
        /// Calculate the next execution time for a repeating task.
        /// </summary>
        /// <remarks>
        /// If the start time is in the past, calculate the next occurrence in the future.
        /// </remarks>
        private void calculateNextDayTypeExecution(DateTime utcNow)
        {
            // RegionCalendarInfo must be set, which only CreateTask(DataSet) does. Of all day
            // types, the earliest next occurrence wins.
            DateTime nextUtcExecution = NoExecution;

            // Find the the earliest execution for all day types.
            if (recurrence.DayTypeIds.Count > 0)
            {
                nextUtcExecution = RegionCalendarInfo.GetNextOccurrenceOfDayType(utcNow, (int)recurrence.DayTypeIds[0], ScheduledTime);

                DateTime dayTypeExecution = NoExecution;

                for (int dayTypeIndex = 1; dayTypeIndex < recurrence.DayTypeIds.Count; ++dayTypeIndex)
                {
                    dayTypeExecution = RegionCalendarInfo.GetNextOccurrenceOfDayType(utcNow, (int)recurrence.DayTypeIds[dayTypeIndex], ScheduledTime);

                    if (dayTypeExecution < nextUtcExecution)
                    {
                        nextUtcExecution = dayTypeExecution;
                    }
                }
            }

            // Check that an execution date has been found.
            if (nextUtcExecution.Year == NoExecution.Year)
            {
                nextExecution = NoExecution;
            }
            else
            {
                // The date from the calendar is combined with ScheduledTime, so the time of day
                // returned by GetNextOccurrenceOfDayType is discarded.
                nextExecution = new DateTime(nextUtcExecution.Year, nextUtcExecution.Month, nextUtcExecution.Day, ScheduledTime.Hours, ScheduledTime.Minutes, ScheduledTime.Seconds, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// Creates a new DateTime using the arguments passed.
        /// If any of the arguments are out of range, they are altered so the date will be valid.
        /// </summary>
        /// <param name="year">Int specifying the Year desired</param>
        /// <param name="month">Int specifying the Month desired</param>
        /// <param name="day">Int specifying the Day desired</param>
        /// <param name="hour">Int specifying the Hour desired</param>
        /// <param name="min">Int specifying the Minute desired</param>
        /// <param name="sec">Int specifying the Second desired</param>
        /// <returns>A valid DateTime constructed from the parameters passed.</returns>
        private static DateTime getDateTime(int year, int month, int day, int hour, int min, int sec)
        {
            // Only too-large values are clamped. Month 13 becomes 12 and day 31 of month 4 becomes
            // 30. Month 0 makes DaysInMonth throw, and day 0 makes the constructor throw.
            if (month > 12)
            {
                month = 12;
            }
            int maxDays = DateTime.DaysInMonth(year, month);
            if (day > maxDays)
            {
                day = maxDays;
            }

            return new DateTime(year, month, day, hour, min, sec, DateTimeKind.Utc);
        }
        #endregion Methods

        #region IComparable interface methods

        /// <summary>
        /// Compares this TaskEntity instance with a specified object and indicates whether this instance follows, precedes, or occurs in the same position in the sort order as the specified object.
        /// </summary>
        /// <param name="obj"> An object to compare to </param>
        /// <returns> A signed number indicating the relative position of this instance in the sort order. </returns>
        public int CompareTo(object obj)
        {
            // Never sort because we only compare two items when removing, inserting or repositioning an item in the queue.
            TaskBase otherTask = obj as TaskBase;
            // Tasks are ordered by next execution only, so two different tasks due at the same
            // instant compare as 0.
            if (otherTask != null)
            {
                return nextExecution.CompareTo(otherTask.nextExecution);
            }

            // DateTime.CompareTo(object) returns 1 for null and throws ArgumentException for
            // anything that is not a DateTime.
            return nextExecution.CompareTo(obj);
        }

        /// <summary>
        /// Indicates whether or not two task instances are equal based on their content.
        /// </summary>
        /// <param name="other"> A task to compare to </param>
        /// <returns> True if the tasks contain identical information, false if not. </returns>
        public bool Equals(TaskBase other)
        {
            // other must not be null. Parameter sources match when both are null or their
            // serialized parameters are equal. Milliseconds, LastException, StackTrace, UseLocalTime and
            // RegionCalendarInfo are ignored.
            return (
                Id == other.Id &&
                IsDisabled == other.IsDisabled &&
                LastErrorMessage == other.LastErrorMessage &&
                Name == other.Name &&
                NextExecution == other.NextExecution &&
                Recurrence.Equals(other.Recurrence) &&
                RegionId == other.RegionId &&
                (ParameterSource == null ? other.ParameterSource == null : (other.ParameterSource != null && ParameterSource.SerializedParameters.Equals(other.ParameterSource.SerializedParameters, StringComparison.InvariantCulture))) && 
                ScheduledDateTime.TimeOfDay.Hours.Equals(other.ScheduledDateTime.TimeOfDay.Hours) &&
                ScheduledDateTime.TimeOfDay.Minutes.Equals(other.ScheduledDateTime.TimeOfDay.Minutes) &&
                ScheduledDateTime.TimeOfDay.Seconds.Equals(other.ScheduledDateTime.TimeOfDay.Seconds) &&
                ScheduledDateTime.Date.Equals(other.ScheduledDateTime.Date) &&
                Status == other.Status &&
                Subtype == other.Subtype &&
                TaskType == other.TaskType &&
                UniqueKey == other.UniqueKey &&
                Version == other.Version);
        }
        #endregion IComparable interface methods
    }
}
