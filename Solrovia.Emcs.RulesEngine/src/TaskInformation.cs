/*
 * Holds a task's subtasks in order, with an index to the one now running, and stamps each subtask
 * with the task's id. The task manager reads CurrentSubtask and calls TryMoveToNextTask to
 * advance. LastUpdateTime is set at construction and on each advance, and the manager's expiry
 * check reads it.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.RulesEngine
{
    /// <summary>
    /// An ordered list of subtasks run one at a time for one owner, expiring when no update lands
    /// within ExpireTime, unless it is indefinite.
    /// </summary>
    public class TaskInformation
    {
        private readonly bool isIndefiniteTask;
        private readonly string taskId;
        private readonly LogicalAddress taskOwner;
        /// <summary>
        /// Index into subtaskList. Once it reaches Count, CurrentSubtask returns null and
        /// IsComplete is true.
        /// </summary>
        private int currentlyRunningTask;
        private readonly TimeSpan expireTime;
        private readonly List<SubtaskInformation> subtaskList = new List<SubtaskInformation>();

        public TaskInformation(string taskId, LogicalAddress taskOwner, bool isIndefiniteTask, TimeSpan expireTime, ICollection<SubtaskInformation> subtasks)
        {
            this.taskId = taskId;
            this.taskOwner = taskOwner;
            this.expireTime = expireTime;
            this.isIndefiniteTask = isIndefiniteTask;
            this.LastUpdateTime = DateTime.UtcNow;
            // An empty collection gives a task that is complete from the start. The subtasks are
            // copied into this task's own list, so later changes to the passed collection do not
            // affect it.
            foreach (var subtaskInformation in subtasks)
            {
                subtaskInformation.TaskId = taskId;
                subtaskList.Add(subtaskInformation);
            }
        }

        public string TaskId => this.taskId;

        public LogicalAddress TaskOwner => this.taskOwner;

        public DateTime LastUpdateTime { get; private set; }

        public TimeSpan ExpireTime => this.expireTime;

        public bool IsIndefiniteTask => this.isIndefiniteTask;

        public SubtaskInformation CurrentSubtask
        {
            get
            {
                SubtaskInformation retVal = null;
                if (this.currentlyRunningTask < this.subtaskList.Count)
                {
                    retVal = this.subtaskList[this.currentlyRunningTask];
                }

                return retVal;
            }
        }

        public bool IsComplete => this.currentlyRunningTask >= this.subtaskList.Count;

        public IList<SubtaskInformation> Subtasks => this.subtaskList;

        /// <summary>
        /// Advances only when the current subtask is successful. The caller must make sure the task
        /// is not complete, because CurrentSubtask is then null and reading IsSuccessful throws.
        /// </summary>
        internal bool TryMoveToNextTask()
        {
            if (this.CurrentSubtask.IsSuccessful)
            {
                this.currentlyRunningTask++;
                // Restarts the expiry window. For example, with a 30 s expiry the task now has 30
                // s from this advance.
                this.LastUpdateTime = DateTime.UtcNow;
            }

            return false;
        }
    }
}
