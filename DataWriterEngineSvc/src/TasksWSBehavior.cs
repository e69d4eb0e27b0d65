using System;
using System.Linq;
using DataWriterEngineLib;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterReaderLib;
using DataWriterSelfUILib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// /Tasks: the tasks the logged-on user may encode, with their fields and chip services. This host runs no
    /// encoding process for a station, so the calls that start, follow or feed one are not served.
    /// </summary>
    public class TasksWSBehavior : ServerWSBehavior<IWSEncodingTasks>, IWSEncodingTasks
    {
        private readonly IWSEncodingTasks_Callbacks callbacks;

        public TasksWSBehavior()
        {
            callbacks = WSServerClientProxy<IWSEncodingTasks_Callbacks, IWSEncodingTasks>.Create(this);
        }

        public override string WSName
        {
            get { return "Tasks"; }
        }

        public void AttachToSessionAsync(string sessionId)
        {
            AttachToSessionAsync(callbacks, sessionId);
        }

        public void GetTaskListAsync()
        {
            GetTaskListAsyncEx(false);
        }

        public void GetTaskListAsyncEx(bool description)
        {
            var tasks = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb()
                .GetAllEncodingTasks(RequireUser(), AccessRights.EncodeRecords)
                .Select(t => new TaskInfo { Identifier = t.Identifier, Name = t.Name, Description = description ? t.GetDescription() : null });
            callbacks.GetTaskListCompleted(tasks.ToArray());
        }

        /// <summary>No task runs for a session on this host.</summary>
        public void GetAssociatedTasksAsync()
        {
            RequireSession();
            callbacks.GetAssociatedTasksCompleted(new long[0]);
        }

        public void GetTemplateFieldsNamesAsync(long taskId)
        {
            var task = GetTask(taskId);
            callbacks.GetTemplateFieldsNamesCompleted(task.DataTemplateOwner.DataTemplateFields.Select(f => f.GetDefaultFieldName()).ToArray());
        }

        public void GetServicesAsync(long taskId, string typeFilter)
        {
            callbacks.GetServicesCompleted(GetTask(taskId).DataTemplateOwner.GetAllServicesFields(typeFilter));
        }

        /// <summary>A task the logged-on user may encode.</summary>
        private EncodingTask GetTask(long taskId)
        {
            var user = RequireUser();
            var task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(taskId);
            if (task == null || !user.CanEncode(task))
                throw new UnauthorizedAccessException(string.Format("Task {0} is not available.", taskId));
            return task;
        }

        // Records, tokens, task and print template management, and the encoding processes are not served here.
        public void CreateRecord(long taskIdentifier, string[] fields, string[] values) { throw NotServed(); }
        public void CreateRecordAsync(long taskIdentifier, string[] fields, string[] values) { throw NotServed(); }
        public void CreateTokenForRecordsAsync(long taskIdentifier, long[] records, string printingTemplate) { throw NotServed(); }
        public void SearchRecordsAsync(long taskIdentifier, string[] fields, string[] values, long recordIdGreaterThan, long maxResults) { throw NotServed(); }
        public void GetDefaultRecordFieldsAsync(long taskIdentifier, bool write) { throw NotServed(); }
        public void SearchInSourcesAsync(long taskIdentifier, string[] fields, string[] values) { throw NotServed(); }
        public void GetAllRecordFieldsAsync(long recordIdentifier, bool write) { throw NotServed(); }
        public void GetRecordMetadataAsync(long taskIdentifier, long recordIdentifier) { throw NotServed(); }
        public void GetRecordsWithStateAsync(long taskIdentifier, string state, long recordIdGreaterThan, long maxResults) { throw NotServed(); }
        public void GetRecordsForTokenAsync(string token, long recordIdGreaterThan, long maxResults) { throw NotServed(); }
        public void GetRecordFieldWSValueAsync(long taskIdentifier, long recordIdentifier, string fieldname) { throw NotServed(); }
        public void RemoveTaskAsync(long groupId, long taskId, string forUser = "") { throw NotServed(); }
        public void UpdateTaskAsync(long[] groupId, long taskId, string taskName, string cardType, string param, string forUser = "") { throw NotServed(); }
        public void CreateTaskAsync(long[] groupId, string taskName, string cardType, string param, string forUser = "") { throw NotServed(); }
        public void StartEncodingTask(long taskIdentifier) { throw NotServed(); }
        public void StartEncodingProcess(string token) { throw NotServed(); }
        public void StartEncodeOnCard(long taskId, FieldValue[] applyFieldValues) { throw NotServed(); }
        public void StartEncodeSingleCard(long taskId, FieldValue[] applyFieldValues) { throw NotServed(); }
        public void StopEncodingTask(long taskIdentifier) { throw NotServed(); }
        public void StopEncodingProcess(string token) { throw NotServed(); }
        public void AttachTask(long taskIdentifier) { throw NotServed(); }
        public void DetachTask(long taskIdentifier) { throw NotServed(); }
        public void DetachProcess(string processId) { throw NotServed(); }
        public void GetTaskStatsAsync(long taskIdentifier) { throw NotServed(); }
        public void GetLocationAllocationsAsync() { throw NotServed(); }
        public void NotifyBeforeRecordProducedCompleted(string processId, bool ret) { throw NotServed(); }
        public void GetPrintPreviewAsync(long recordIdentifier) { throw NotServed(); }
        public void GetPrintPreviewAsync(long taskIdentifier, string[] fields, string[] values, string printingTemplate) { throw NotServed(); }
        public void RemovePrintTemplateAsync(long groupId, string templateId, string forUser = "") { throw NotServed(); }
        public void UpdatePrintTemplateAsync(long[] groupId, string templateId, string content, string forUser = "") { throw NotServed(); }
        public void CreatePrintTemplateAsync(long[] groupId, string templateName, string content, string forUser = "") { throw NotServed(); }
        public void AskCancelProcessCompleted(string processId, bool cancel) { throw NotServed(); }
        public void GetUnlockPasswordCompleted(string processId, string password) { throw NotServed(); }
        public void NotifyCurrentRecordClientIsReady(string processId) { throw NotServed(); }
        public void SkipCurrentRecord(string processId) { throw NotServed(); }
        public void CancelCurrentRecord(string processId) { throw NotServed(); }
        public void GetCurrentRecordFieldValueCompleted(string processId, object value) { throw NotServed(); }
        public void CardErrorUserInteractionAskedCompleted(string processId, UserInteractionResponse response) { throw NotServed(); }
        public void UserInteractionAskedCompleted(string processId) { throw NotServed(); }
        public void ProcessClientCreationStepCompleted(string processId) { throw NotServed(); }
        public void AskUserForNextStepCompleted(string processId, StepType step) { throw NotServed(); }
        public void SetCurrentRecordActionStepState(string processId, StepType step, StepState state) { throw NotServed(); }
        public void ProcessControllerLinkCompleted(string processId, bool result) { throw NotServed(); }
        public void AskPrintingTemplateCompleted(string processId, string template) { throw NotServed(); }
    }
}
