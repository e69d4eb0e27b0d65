namespace Solrovia.ApplicationServer.Common.Enums
{
    /// <summary>
    ///    Type of task.
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// Task is a reporting task
        /// </summary>
        Report = 0,

        /// <summary>
        /// Task is a command task
        /// </summary>
        Command = 1,

        /// <summary>
        /// Task is a database task
        /// </summary>
        Database = 2,

        /// <summary>
        /// Task is a windows task.
        /// </summary>
        Windows = 3,

        // Names the tasks (040) use.
        None = 4,
        SingleTask = Database,
        WindowsTask = Windows,
    }
}
