/*
 * Process view that wraps an outer process view and a record view. Process start, end and cancel
 * notices, insertion and removal waits, and UI-access changes are swallowed. Messages and printing
 * configuration are forwarded to the outer view, while record fields, interaction and link
 * requests go to the record view. It remembers the most recently begun step so that
 * AskUserForNextStep can answer without prompting anyone.
 */
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using DataWriterSelfUILib;

namespace DataWriterLib.Process
{
    public class WorkControllerLinkView : IEncodingProcessView
    {
        /// <summary>
        /// Set when a creation step begins, reset to Unknown when one ends, and read by
        /// AskUserForNextStep.
        /// </summary>
        private StepType currentStep;

        private readonly IEncodingProcessRecordView recordView;
        private readonly IEncodingProcessView view;

        public WorkControllerLinkView(IEncodingProcessView view, IEncodingProcessRecordView recordView)
        {
            this.view = view;
            this.recordView = recordView;
        }

        public void NotifyEncodingProcessStarted(string processId, string name, long lastRecordIndex)
        {
        }

        public void NotifyEncodingProcessEnded()
        {
        }

        public void NotifyEncodingProcessCanceled()
        {
        }

        public void NotifyEncodingMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            view.NotifyEncodingMessageNotified(state, msgType, message);
        }

        public bool AskCancelProcess()
        {
            // Always approves cancellation without prompting.
            return true;
        }

        public void SetUIAccess(bool canControlRecords, bool canControlTasks, bool canAdministrate)
        {
        }

        public void SetEncodingProcessConfiguration(PrintingEngineConfig printingEngineConfig, string cardType)
        {
            view.SetEncodingProcessConfiguration(printingEngineConfig, cardType);
        }

        public PrintingEngineConfig GetEncodingProcessConfiguration()
        {
            return view.GetEncodingProcessConfiguration();
        }

        public string GetUnlockPassword()
        {
            return view.GetUnlockPassword();
        }

        public void NotifyRecordProduced()
        {
        }

        public void NotifyEncodingRecordMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            // Record-level messages go to the record view, not to the outer view.
            recordView.NotifyEncodingRecordMessageNotified(state, msgType, message);
        }

        public void CurrentRecordChanged(int recordIndex)
        {}

        public void NotifyWaitInsertion(StepType step)
        {
            
        }

        public void NotifyWaitRemoval(StepType step)
        {
            
        }

        public void ProcessClientCreationStep(StepType step)
        {
           
        }

        public void NotifyBeginRecordCreationStep(StepType step)
        {
            currentStep = step;
        }

        public void NotifyEndRecordCreationStep(StepType step)
        {
            // Resets whatever step is ending.
            currentStep = StepType.Unknown;
        }

        public void SetCurrentRecordField(string fieldname, object value, ulong maxValue, bool isReadOnly, string editor, string displayName)
        {
            recordView.SetCurrentRecordField(fieldname, value, maxValue, isReadOnly, editor, displayName);
        }

        public object GetCurrentRecordFieldValue(string fieldname)
        {
            return recordView.GetCurrentRecordFieldValue(fieldname);
        }

        public void SetTaskRecordConfiguration(StepType[] steps)
        {
        }

        public StepType AskUserForNextStep(StepType[] steps)
        {
            // Ignores the offered steps and returns the current one. Between steps that is
            // Unknown, and before any step it is the default StepType value.
            return currentStep;
        }

        public void UserInteractionAsked()
        {
            recordView.UserInteractionAsked();
        }

        public UserInteractionResponse CardErrorUserInteractionAsked(string message)
        {
            // The record view's answer is returned unchanged.
            return recordView.CardErrorUserInteractionAsked(message);
        }

        public bool ProcessControllerLink(string taskName)
        {
            // Link requests are delegated to the record view, and its result is returned as is.
            return recordView.ProcessControllerLink(taskName);
        }
    }
}
