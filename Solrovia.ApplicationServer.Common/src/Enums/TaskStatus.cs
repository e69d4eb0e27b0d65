namespace Solrovia.ApplicationServer.Common.Enums
{
    /// <summary>
    /// Enumeration that specifies the execution status of a task
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// Not currently running
        /// </summary>
        None = 0,

        /// <summary>
        /// Task is currently busy.
        /// </summary>
        Running = 1,

        /// <summary>
        /// Job was run successfully
        /// </summary>
        Successful = 2,

        /// <summary>
        /// Job was run unsuccessfully
        /// </summary>
        Failed = 3,

        /// <summary>
        /// The job has been cancelled by the user from the gui or from a command to the ac
        /// supplying the task uniqueId
        /// </summary>
        Canceled = 4,

        // Names the tasks (040) use.
        NeverRun = None,
        Normal = None,
        InProgress = Running,
        Complete = Successful,
        Incomplete = Failed,
        Pending = 5,
        Waiting = 6,
    }
}
