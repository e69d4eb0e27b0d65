namespace Solrovia.ApplicationServer.Common.Enums
{
    /// <summary>
    /// Enumeration that represents the types of task list filtering possible
    /// </summary>
    public enum TaskFilterType
    {
        /// <summary>
        /// Filter on all tasks whose start time falls within a specified date range
        /// </summary>
        DateRange = 0,

        /// <summary>
        /// Filter on all tasks in the system regardless of when they started
        /// </summary>
        AllTasks = 1,

        /// <summary>
        /// Filter on all tasks whose start time was on the date of the designated local time
        /// </summary>
        Today = 2,

        /// <summary>
        /// Filter on all tasks that are currently running (ignores date values)
        /// </summary>
        Running = 3,

        /// <summary>
        /// Filter on all tasks that have failed
        /// </summary>
        Failed = 4,

        /// <summary>
        /// Filter on all tasks that were run successfully
        /// </summary>
        Successful = 5
    }
}
