using System;
using System.Linq;
using System.Threading;
using DataWriterEngineLib;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using DataWriterSelfUILib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// The view of an encoding process the server runs: what the process and record controllers tell their view
    /// goes to the stations that follow the process (IWSEncodingProcessViews and IWSEncodingProcessRecordViews over
    /// /Tasks), and what they ask of it waits for a station's *Completed answer, as long as it takes.
    /// </summary>
    public class RemoteEncodingProcessView : IEncodingProcessView, IEncodingProcessRecordView
    {
        private static readonly string[] ProcessCalls = { "AskCancelProcess", "GetUnlockPassword" };

        private readonly string processId;
        private readonly WSServerClientProxy<IWSEncodingProcessViews, IWSEncodingTasks> processProxy;
        private readonly WSServerClientProxy<IWSEncodingProcessRecordViews, IWSEncodingTasks> recordProxy;
        private readonly IWSEncodingProcessViews process;
        private readonly IWSEncodingProcessRecordViews record;

        public RemoteEncodingProcessView(string processId, Func<string[]> sessionsOnProcess)
        {
            this.processId = processId;
            processProxy = WSServerClientProxy<IWSEncodingProcessViews, IWSEncodingTasks>.ForProcess("Tasks", processId, sessionsOnProcess);
            recordProxy = WSServerClientProxy<IWSEncodingProcessRecordViews, IWSEncodingTasks>.ForProcess("Tasks", processId, sessionsOnProcess);
            process = (IWSEncodingProcessViews)processProxy.GetTransparentProxy();
            record = (IWSEncodingProcessRecordViews)recordProxy.GetTransparentProxy();
            Answers = new RemoteAnswers();
        }

        /// <summary>The questions waiting for a station's answer.</summary>
        public RemoteAnswers Answers { get; private set; }

        private T Ask<T>(string call, Action send)
        {
            return Answers.Call<T>(call, send, Timeout.Infinite, null);
        }

        /// <summary>Asks a station that comes to the process the question the process waits on (when it is alone on it).</summary>
        public void Replay()
        {
            var waiting = Answers.Waiting();
            if (waiting.Any(ProcessCalls.Contains))
                processProxy.ReplayLastProcessAsyncMessage();
            if (waiting.Any(c => !ProcessCalls.Contains(c)))
                recordProxy.ReplayLastProcessAsyncMessage();
        }

        #region IEncodingProcessView

        public void NotifyEncodingProcessStarted(string processId, string name, long lastRecordIndex)
        {
            process.NotifyEncodingProcessStarted(processId, name, lastRecordIndex);
        }

        public void NotifyEncodingProcessEnded()
        {
            process.NotifyEncodingProcessEnded(processId);
        }

        public void NotifyEncodingProcessCanceled()
        {
            process.NotifyEncodingProcessCanceled(processId);
        }

        public void NotifyEncodingMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            process.NotifyEncodingMessageNotified(processId, state, msgType, message);
        }

        public bool AskCancelProcess()
        {
            return Ask<bool>("AskCancelProcess", () => process.AskCancelProcessAsync(processId));
        }

        public void SetUIAccess(bool canControlRecords, bool canControlTasks, bool canAdministrate)
        {
            process.SetUIAccess(processId, canControlRecords, canControlTasks, canAdministrate);
        }

        /// <summary>A station takes no configuration that is null: it gets an empty one, which prints nothing as well.</summary>
        public void SetEncodingProcessConfiguration(PrintingEngineConfig printingEngineConfig, string cardType)
        {
            process.SetEncodingProcessConfiguration(processId, printingEngineConfig ?? new PrintingEngineConfig(), cardType);
        }

        /// <summary>The contract brings no result of this call back.</summary>
        public PrintingEngineConfig GetEncodingProcessConfiguration()
        {
            return null;
        }

        public string GetUnlockPassword()
        {
            return Ask<string>("GetUnlockPassword", () => process.GetUnlockPasswordAsync(processId));
        }

        #endregion

        #region IEncodingProcessRecordView

        public void NotifyBeginRecordCreationStep(StepType step)
        {
            record.NotifyBeginRecordCreationStep(processId, step);
        }

        public void NotifyEndRecordCreationStep(StepType step, StepState state)
        {
            record.NotifyEndRecordCreationStep(processId, step, state);
        }

        public void ProcessClientCreationStep(StepType step)
        {
            Ask<object>("ProcessClientCreationStep", () => record.ProcessClientCreationStepAsync(processId, step));
        }

        public void NotifyEncodingRecordMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            record.NotifyEncodingRecordMessageNotified(processId, state, msgType, message);
        }

        public void SetCurrentRecordField(string fieldname, object value, ulong maxValue, bool isReadOnly, string editor, string displayName)
        {
            record.SetCurrentRecordField(processId, fieldname, value, maxValue, isReadOnly, editor, displayName);
        }

        public object GetCurrentRecordFieldValue(string fieldname)
        {
            return Ask<object>("GetCurrentRecordFieldValue", () => record.GetCurrentRecordFieldValueAsync(processId, fieldname));
        }

        public void SetTaskRecordConfiguration(StepType[] steps)
        {
            record.SetTaskRecordConfiguration(processId, steps);
        }

        public StepType AskUserForNextStep(StepType[] steps)
        {
            return Ask<StepType>("AskUserForNextStep", () => record.AskUserForNextStepAsync(processId, steps));
        }

        public bool ProcessControllerLink(string taskName)
        {
            return Ask<bool>("ProcessControllerLink", () => record.ProcessControllerLinkAsync(processId, taskName));
        }

        public void UserInteractionAsked()
        {
            Ask<object>("UserInteractionAsked", () => record.UserInteractionAskedAsync(processId));
        }

        public UserInteractionResponse CardErrorUserInteractionAsked(string message)
        {
            return Ask<UserInteractionResponse>("CardErrorUserInteractionAsked", () => record.CardErrorUserInteractionAskedAsync(processId, message));
        }

        public void NotifyWaitInsertion(StepType step)
        {
            record.NotifyWaitInsertion(processId, step);
        }

        public void NotifyWaitRemoval(StepType step)
        {
            record.NotifyWaitRemoval(processId, step);
        }

        public void CurrentRecordChanged(long recordIndex)
        {
            record.CurrentRecordChanged(processId, recordIndex);
        }

        public bool NotifyBeforeRecordProduced()
        {
            return Ask<bool>("NotifyBeforeRecordProduced", () => record.NotifyBeforeRecordProducedAsync(processId));
        }

        public void NotifyRecordProduced()
        {
            record.NotifyRecordEncoded(processId);
        }

        public string AskPrintingTemplate(string filter)
        {
            return Ask<string>("AskPrintingTemplate", () => record.AskPrintingTemplateAsync(processId, filter));
        }

        public void NotifyCardPicture(CardPictureType type, byte[] front, byte[] back)
        {
            record.NotifyCardPicture(processId, type, front, back);
        }

        #endregion
    }
}
