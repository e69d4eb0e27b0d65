/*
 * Reports that a task finished, together with an optional failure reason. A null or empty reason
 * means success, and anything else means failure.
 */
using System;

namespace Solrovia.Emcs.RulesEngine
{
    public sealed class TaskFinishedEventArgs : EventArgs
    {
        private readonly TaskInformation task;
        private readonly string failReason;

        public TaskFinishedEventArgs(TaskInformation task) : this(task, null)
        {
        }

        public TaskFinishedEventArgs(TaskInformation task, string failReason)
        {
            this.task = task;
            this.failReason = failReason;
        }

        public TaskInformation Task => this.task;

        public string FailReason => this.failReason;

        /// <summary>
        /// For example, a task removed by expiry carries "Expired", so Failed is true.
        /// </summary>
        public bool Failed => !string.IsNullOrEmpty(this.failReason);
    }
}
