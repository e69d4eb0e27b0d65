/*
 * Event data carrying a completed TaskBase plus an optional array of AutoResetEvent handles, whose
 * slots are addressed by the index constants below.
 */
using System;
using System.Threading;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    /// <summary>
    /// Passes data from a TaskBase class when it has completed execution.
    /// </summary>
    [Serializable]
    public class TaskCompletedEventArgs : EventArgs
    {
        #region Constants
        /// <summary>
        /// Matches the three index constants below, which use slots 0 to 2.
        /// </summary>
        public static readonly int NumberOfTaskWaitHandles = 3;
        public static readonly int HandleIndexThreadFinished = 0;
        public static readonly int HandleIndexTaskCompleted = 1;
        public static readonly int HandleIndexCancelRequested = 2;
        #endregion Constants

        #region Member Attributes
        /// <summary>
        /// Excluded from serialization, so a deserialized copy has a null array and keeps only the
        /// Task.
        /// </summary>
        [NonSerialized] private AutoResetEvent[] executionHandles;
        #endregion Member Attributes

        #region Properties
        public TaskBase Task { get; set; }
        public AutoResetEvent[] ExecutionHandles
        {
            get { return executionHandles; }
            set { executionHandles = value; }
        }
        #endregion Properties

        #region Constructor and Initialization
        public TaskCompletedEventArgs(TaskBase task)
        {
            Task = task;
        }
        #endregion Constructor and Initialization
    }
}
