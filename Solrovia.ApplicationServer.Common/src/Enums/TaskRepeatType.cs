namespace Solrovia.ApplicationServer.Common.Enums
{
    /// <summary>
    /// Enumeration defining the different methods for repeating a task 
    /// </summary>
    public enum TaskRepeatType
    {
        /// <summary>
        /// Task will run once and then be deleted
        /// </summary>
        OnceOnly = 0,

        /// <summary>
        /// Task will run once yearly
        /// </summary>
        Yearly = 1,

        /// <summary>
        /// Task will run once monthly
        /// </summary>
        Monthly = 2,

        /// <summary>
        /// Task will run once weekly
        /// </summary>
        Weekly = 3,

        /// <summary>
        /// Task will run daily
        /// </summary>
        Daily = 4,

        /// <summary>
        /// Task will only run on specified day types. 
        /// Day types could be easily configured.
        /// </summary>
        DayType = 5,

        /// <summary>
        /// Task will only run on specified timespan
        /// </summary>
        TimeSpan = 6,

        // Names the tasks (040) use.
        None = OnceOnly,
        MonthlyByDate = Monthly,
        DayOfMonth = Monthly,
        WeeklyByDayOfWeek = Weekly,
        DayTypes = DayType,
        HourLy = 7,
        Hour = HourLy,
    }
}
