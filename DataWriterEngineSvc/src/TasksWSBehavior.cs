using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataWriterEngineLib;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Process;
using DataWriterReaderLib;
using DataWriterSelfUILib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// /Tasks: the tasks the logged-on user may encode, with their fields and chip services, and the encoding
    /// processes the server runs for them on the station's readers (ServerProcess): start, follow, stop, and the
    /// station's answers to the process's views. A start that fails is answered with an error message to the view.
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

        /// <summary>The tasks whose process the session follows.</summary>
        public void GetAssociatedTasksAsync()
        {
            callbacks.GetAssociatedTasksCompleted(ServerProcess.Of(RequireSession()).Where(p => p.Process.Token == null)
                .Select(p => p.Process.CurrentTask.Identifier).ToArray());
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

        /// <summary>Held while a process is looked for and started, so that a task or token gets one process.</summary>
        private static readonly object starting = new object();

        /// <summary>A task's process: the session follows the one that runs, else a new one starts.</summary>
        private void Start(long taskId, Action<EncodingProcess> start)
        {
            var session = RequireSession();
            Report(string.Empty, () =>
            {
                var task = GetTask(taskId);
                lock (starting)
                {
                    var running = ServerProcess.OfTask(taskId);
                    if (running != null)
                        running.Attach(session);
                    else
                        ServerProcess.Start(session, task, null, start);
                }
            });
        }

        /// <summary>An error of the call goes to the caller's view, as the process's own errors do.</summary>
        private void Report(string processId, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                log.Error("Tasks call failed.", e);
                callbacks.NotifyEncodingMessageNotified(processId, EncodingStateView.Error, EncodingMessageType.Error, e.Message);
            }
        }

        private static IDictionary<string, object> ToDictionary(FieldValue[] values)
        {
            return values == null ? null : values.ToDictionary(v => v.Name, v => v.Value);
        }

        public void StartEncodingTask(long taskIdentifier)
        {
            Start(taskIdentifier, p => p.StartEncode());
        }

        /// <summary>One record of the task, on the card in the reader.</summary>
        public void StartEncodeOnCard(long taskId, FieldValue[] applyFieldValues)
        {
            Start(taskId, p => p.StartEncodeOnCard(ToDictionary(applyFieldValues)));
        }

        /// <summary>One record of the task, on the next card inserted.</summary>
        public void StartEncodeSingleCard(long taskId, FieldValue[] applyFieldValues)
        {
            Start(taskId, p =>
            {
                p.NbEncodingRecord = 1;
                p.StartEncode(ToDictionary(applyFieldValues));
            });
        }

        /// <summary>The records of a valid token, on the token's task (which the user must be allowed to encode when the server says so).</summary>
        public void StartEncodingProcess(string token)
        {
            var session = RequireSession();
            Report(string.Empty, () =>
            {
                var user = RequireUser();
                var records = TokenServer.GetInstance().CheckIsValidToken(token)
                    ? DbLayerQueryFactory.GetSingletonInstance().CreateTaskRecordQueryDb().GetRecordsByToken(token).ToArray()
                    : new TaskRecord[0];
                if (records.Length == 0)
                    throw new ArgumentException(string.Format("Token {0} is not valid.", token));
                var task = records[0].TaskOwner;
                if (DWServerConfiguration.GetSingletonInstance().TokenRequireTaskPermission && !user.CanEncode(task))
                    throw new UnauthorizedAccessException(string.Format("Task {0} is not available.", task.Identifier));
                lock (starting)
                {
                    var running = ServerProcess.OfToken(token);
                    if (running != null)
                        running.Attach(session);
                    else
                        ServerProcess.Start(session, task, token, p => p.StartEncodeRecords(records));
                }
            });
        }

        public void StopEncodingTask(long taskIdentifier)
        {
            RequireUser();
            var process = ServerProcess.OfTask(taskIdentifier);
            if (process != null)
                process.Stop();
        }

        public void StopEncodingProcess(string token)
        {
            RequireUser();
            var process = ServerProcess.OfToken(token);
            if (process != null)
                process.Stop();
        }

        /// <summary>The session follows the running process of the task; its id is the answer.</summary>
        public void AttachTask(long taskIdentifier)
        {
            var session = RequireSession();
            Report(string.Empty, () =>
            {
                GetTask(taskIdentifier);
                var process = ServerProcess.OfTask(taskIdentifier);
                if (process == null)
                    throw new ArgumentException(string.Format("No encoding process runs task {0}.", taskIdentifier));
                process.Attach(session);
                callbacks.AttachTaskCompleted(process.Id);
            });
        }

        public void DetachTask(long taskIdentifier)
        {
            var process = ServerProcess.OfTask(taskIdentifier);
            if (process != null)
                process.Detach(RequireSession());
        }

        public void DetachProcess(string processId)
        {
            var process = ServerProcess.Get(processId);
            if (process != null)
                process.Detach(RequireSession());
        }

        /// <summary>The server keeps no allocation of card locations: the map is empty.</summary>
        public void GetLocationAllocationsAsync()
        {
            RequireSession();
            callbacks.GetLocationAllocationsCompleted(new Dictionary<string, string>());
        }

        /// <summary>The socket leaves its session: the session no longer follows its processes.</summary>
        protected override void LeaveSessionContext(bool checkToKill = true)
        {
            var session = RemoteEncodingServer.GetSession(GetCurrentDWSessionID());
            base.LeaveSessionContext(checkToKill);
            bool left;
            lock (DWWebSocketBehavior.Sessions[WSName])
                left = session != null && !DWWebSocketBehavior.Sessions[WSName].ContainsValue(session.Id);
            if (left)
                ServerProcess.DetachAll(session);
        }

        // The station's commands and answers for a process it follows (a process that has ended is ignored).
        private void OnProcess(string processId, Action<ServerProcess> action)
        {
            var process = ServerProcess.Get(processId);
            if (process != null)
                Report(processId, () => action(process));
        }

        private static void Answer(string processId, string call, object value)
        {
            var process = ServerProcess.Get(processId);
            if (process != null)
                process.View.Answers.Answer(call, value);
        }

        public void NotifyCurrentRecordClientIsReady(string processId) { OnProcess(processId, p => p.Process.NotifyCurrentRecordClientIsReady()); }
        public void SkipCurrentRecord(string processId) { OnProcess(processId, p => p.Process.SkipCurrentRecord()); }
        public void CancelCurrentRecord(string processId) { OnProcess(processId, p => p.Process.CancelCurrentRecord()); }

        /// <summary>Off this channel: the record may ask the station for field values meanwhile.</summary>
        public void SetCurrentRecordActionStepState(string processId, StepType step, StepState state)
        {
            Task.Run(() => OnProcess(processId, p => p.Process.SetCurrentRecordActionStepState(step, state)));
        }

        public void NotifyBeforeRecordProducedCompleted(string processId, bool ret) { Answer(processId, "NotifyBeforeRecordProduced", ret); }
        public void AskCancelProcessCompleted(string processId, bool cancel) { Answer(processId, "AskCancelProcess", cancel); }
        public void GetUnlockPasswordCompleted(string processId, string password) { Answer(processId, "GetUnlockPassword", password); }
        public void GetCurrentRecordFieldValueCompleted(string processId, object value) { Answer(processId, "GetCurrentRecordFieldValue", value); }
        public void CardErrorUserInteractionAskedCompleted(string processId, UserInteractionResponse response) { Answer(processId, "CardErrorUserInteractionAsked", response); }
        public void UserInteractionAskedCompleted(string processId) { Answer(processId, "UserInteractionAsked", null); }
        public void ProcessClientCreationStepCompleted(string processId) { Answer(processId, "ProcessClientCreationStep", null); }
        public void AskUserForNextStepCompleted(string processId, StepType step) { Answer(processId, "AskUserForNextStep", step); }
        public void ProcessControllerLinkCompleted(string processId, bool result) { Answer(processId, "ProcessControllerLink", result); }
        public void AskPrintingTemplateCompleted(string processId, string template) { Answer(processId, "AskPrintingTemplate", template); }

        // Records, tokens, task and print template management are not served here.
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
        public void GetTaskStatsAsync(long taskIdentifier) { throw NotServed(); }
        public void GetPrintPreviewAsync(long recordIdentifier) { throw NotServed(); }
        public void GetPrintPreviewAsync(long taskIdentifier, string[] fields, string[] values, string printingTemplate) { throw NotServed(); }
        public void RemovePrintTemplateAsync(long groupId, string templateId, string forUser = "") { throw NotServed(); }
        public void UpdatePrintTemplateAsync(long[] groupId, string templateId, string content, string forUser = "") { throw NotServed(); }
        public void CreatePrintTemplateAsync(long[] groupId, string templateName, string content, string forUser = "") { throw NotServed(); }
    }
}
