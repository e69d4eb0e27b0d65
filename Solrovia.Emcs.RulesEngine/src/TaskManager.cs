/*
 * Runs posted tasks one subtask at a time and keeps three lookups: task id to task, command
 * sequence number to task id, and owner address to task ids. PostTask registers a task and sends
 * its first message. Responses are routed by sequence number, or by source address when the number
 * is not positive, and events are routed by event address to the owner's tasks. Each input updates
 * the current subtask, and processSubtask then moves on and sends the next message, or finishes
 * the task with a reason. Finishing raises OnTaskCompleted and removes the task from every lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.RulesEngine
{
    public class TaskManager
    {
        private readonly IMessageSender sender;
        /// <summary>
        /// Each lookup has its own lock, and no lock is held while sending messages or raising
        /// OnTaskCompleted.
        /// </summary>
        private readonly Dictionary<string, TaskInformation> taskLookup = new Dictionary<string, TaskInformation>();
        /// <summary>
        /// Holds only commands still awaiting a response. An entry is removed when its response
        /// arrives or its task is cancelled.
        /// </summary>
        private readonly IDictionary<long, string> commandSequenceLookup = new Dictionary<long, string>();
        private readonly IDictionary<LogicalAddress, List<string>> controllerTaskLookup = new Dictionary<LogicalAddress, List<string>>();

        public TaskManager(IMessageSender sender)
        {
            this.sender = sender;
        }

        public event EventHandler<TaskFinishedEventArgs> OnTaskCompleted;

        /// <summary>
        /// A duplicate task id throws ArgumentException before the owner lookup is touched. An
        /// owner with several tasks gets all their ids in one list.
        /// </summary>
        public void PostTask(TaskInformation task)
        {
            lock (this.taskLookup)
            {
                if (this.taskLookup.ContainsKey(task.TaskId))
                {
                    throw new ArgumentException("Task already exists : " + task.TaskId, "task");
                }

                this.taskLookup.Add(task.TaskId, task);
            }
            lock (this.controllerTaskLookup)
            {
                if (!this.controllerTaskLookup.ContainsKey(task.TaskOwner))
                {
                    this.controllerTaskLookup.Add(task.TaskOwner, new List<string>());
                }

                this.controllerTaskLookup[task.TaskOwner].Add(task.TaskId);
            }
            //send the first message
            this.sendCurrentMessage(task);
        }

        public ICollection<TaskInformation> ExpireTasks()
        {
            var removedList = new List<TaskInformation>();
            // Expired tasks are first collected under the lock. CancelTask removes entries from
            // taskLookup, and removing them while enumerating it would throw.
            lock (this.taskLookup)
            {
                DateTime now = DateTime.UtcNow;
                foreach (var item in this.taskLookup)
                {
                    // For example, last updated at 10:00:00 with a 30 s expiry, the task expires
                    // once now passes 10:00:30. An indefinite task never expires.
                    DateTime expireTime = item.Value.LastUpdateTime + item.Value.ExpireTime;
                    if (!item.Value.IsIndefiniteTask && expireTime < now)
                    {
                        removedList.Add(item.Value);
                    }
                }
            }
            foreach (var remove in removedList)
            {
                // Removed before the event is raised, so handlers no longer find the task.
                // completeTask uses the opposite order.
                this.CancelTask(remove.TaskId);
                this.triggerCompletedEvent(remove, "Expired");
            }

            return removedList;
        }

        /// <summary>
        /// An unknown id does nothing. The owner's entry is kept even when its id list becomes
        /// empty.
        /// </summary>
        public void CancelTask(string taskIdentifier)
        {
            TaskInformation information = null;
            lock (this.taskLookup)
            {
                if (this.taskLookup.ContainsKey(taskIdentifier))
                {
                    information = this.taskLookup[taskIdentifier];
                    this.taskLookup.Remove(taskIdentifier);
                }
            }
            //remove sequence number list.
            if (information != null && information.TaskOwner != null)
            {
                // Only an unfinished task can still have a pending command, and that can only be
                // its current subtask.
                if (!information.IsComplete)
                {
                    var sequenceId = information.CurrentSubtask.CommandSequenceId;
                    lock (this.commandSequenceLookup)
                    {
                        if (this.commandSequenceLookup.ContainsKey(sequenceId))
                        {
                            this.commandSequenceLookup.Remove(sequenceId);
                        }
                    }
                }
                lock (this.controllerTaskLookup)
                {
                    if (this.controllerTaskLookup.ContainsKey(information.TaskOwner))
                    {
                        this.controllerTaskLookup[information.TaskOwner].Remove(taskIdentifier);
                    }
                }
            }
        }

        public void ProcessEvent(EventMessage eventMessage)
        {
            // Every task of the event's address gets the event, but each task checks it only
            // against its current subtask.
            var taskOwnerInfo = this.getMatchingTasks(eventMessage.EventAddress);
            if (taskOwnerInfo != null)
            {
                foreach (var info in taskOwnerInfo)
                {
                    var subTaskInfo = info.CurrentSubtask;
                    if (subTaskInfo != null)
                    {
                        subTaskInfo.ProcessEvent(eventMessage);
                        this.processSubtask(info, subTaskInfo, subTaskInfo.FailReason);
                    }
                }
            }
        }

        public void ProcessResponse(ResponseMessage response)
        {
            long responseSequenceNumber = response.ResponseSequenceNumber;

            // A positive sequence number ties the response to exactly one pending command. Its
            // entry is removed under the lock, so a repeated response with the same number is
            // ignored.
            if (responseSequenceNumber > 0)
            {
                string taskId = null;
                lock (this.commandSequenceLookup)
                {
                    if (this.commandSequenceLookup.TryGetValue(responseSequenceNumber, out taskId))
                    {
                        this.commandSequenceLookup.Remove(responseSequenceNumber);
                    }
                }
                if (taskId == null)
                {
                    return;
                }

                var taskInfo = this.getTaskInformation(taskId);
                var subtaskInfo = taskInfo.CurrentSubtask;

                if (subtaskInfo != null)
                {
                    subtaskInfo.ProcessResponse(response);
                    // The NAK reason text becomes the failure reason if the subtask has failed.
                    this.processSubtask(taskInfo, subtaskInfo, response.NakReason.ToString());
                }
            }
            else
            {
                // Responses without a sequence number go to the current subtask of every task
                // owned by the response's source address.
                var taskOwnerInfo = this.getMatchingTasks(response.LogicalSourceAddress);
                if (taskOwnerInfo != null)
                {
                    foreach (var info in taskOwnerInfo)
                    {
                        var subTaskInfo = info.CurrentSubtask;
                        if (subTaskInfo != null)
                        {
                            subTaskInfo.ProcessResponse(response);
                            this.processSubtask(info, subTaskInfo, response.NakReason.ToString());
                        }
                    }
                }
            }
        }

        private void sendCurrentMessage(TaskInformation task)
        {
            var subTask = task.CurrentSubtask;
            if (subTask == null)
            {
                return;
            }

            var message = subTask.Message;
            if (message == null)
            {
                return;
            }

            //set up the command sequence id
            if (message.Type == MessageType.Command)
            {
                lock (this.commandSequenceLookup)
                {
                    this.commandSequenceLookup.Add(message.SequenceNumber, task.TaskId);
                }
            }

            this.sender.SendMessage(message);

            //if the event has already been triggered, send the next message
            for (; subTask != null && subTask.IsSuccessful; subTask = task.CurrentSubtask)
            {
                this.processSubtask(task, subTask, string.Empty);
            }
        }

        private void processSubtask(TaskInformation task, SubtaskInformation subtask, string failReason)
        {
            // A subtask that is neither successful nor failed leaves the task waiting for more
            // input.
            if (subtask.IsSuccessful)
            {
                task.TryMoveToNextTask();
                if (task.IsComplete)
                {
                    this.completeTask(task, null);
                }
                else
                {
                    this.sendCurrentMessage(task);
                }
            }
            else if (subtask.IsFailed)
            {
                this.completeTask(task, failReason);
            }
        }

        private TaskInformation getTaskInformation(string taskId)
        {
            TaskInformation info = null;
            lock (this.taskLookup)
            {
                this.taskLookup.TryGetValue(taskId, out info);
            }

            return info;
        }

        /// <summary>
        /// The event is raised while the task is still registered, and only then is the task
        /// removed.
        /// </summary>
        private void completeTask(TaskInformation task, string failReason)
        {
            this.triggerCompletedEvent(task, failReason);
            this.CancelTask(task.TaskId);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void triggerCompletedEvent(TaskInformation task, string reason)
        {
            // Handler exceptions are swallowed, so completion and cancellation go on even when a
            // handler throws.
            if (this.OnTaskCompleted != null)
            {
                try
                {
                    this.OnTaskCompleted(this, new TaskFinishedEventArgs(task, reason));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown owner. The id list is copied under the lock so it can be
        /// walked safely while other calls change it, and ids whose task has already gone are
        /// skipped.
        /// </summary>
        private List<TaskInformation> getMatchingTasks(LogicalAddress taskOwner)
        {
            List<string> taskIdList = null;
            lock (this.controllerTaskLookup)
            {
                if (this.controllerTaskLookup.TryGetValue(taskOwner, out taskIdList))
                {
                    taskIdList = new List<string>(taskIdList);
                }
            }
            if (taskIdList == null)
            {
                return null;
            }

            List<TaskInformation> result = new List<TaskInformation>();
            foreach (var id in taskIdList)
            {
                TaskInformation information = null;
                lock (this.taskLookup)
                {
                    this.taskLookup.TryGetValue(id, out information);
                }
                if (information != null)
                {
                    result.Add(information);
                }
            }

            return result;
        }
    }
}
