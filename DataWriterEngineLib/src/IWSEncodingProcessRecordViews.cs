/*
 * Pairs the calls made on a client that follows one encoding record with the replies it sends
 * back. These calls cover steps, card insertion and removal, field values, pictures and user
 * prompts. Every method is keyed by processId. IWSEncodingTasks_Callbacks includes the view
 * interface and IWSEncodingTasks includes the reply interface, so both travel over the task
 * session. Each Async prompt has a same-named Completed counterpart.
 */
using System;
using DataWriterReaderLib;
using DataWriterSelfUILib;


namespace DataWriterEngineLib
{
    public interface IWSEncodingProcessRecordViews
    {
        //processId is positionned when attached
        //ProcessRecordClient
        void NotifyBeforeRecordProducedAsync(string processId);
        void NotifyRecordEncoded (string processId);
        void NotifyEncodingRecordMessageNotified(String processId, EncodingStateView state, EncodingMessageType msgType, String message);
        void CurrentRecordChanged(String processId, long recordIndex);
        void NotifyWaitInsertion(string processId, StepType step);
        void NotifyWaitRemoval(string processId, StepType step);
        void NotifyBeginRecordCreationStep(string processId, StepType step);
        void NotifyEndRecordCreationStep(string processId, StepType step, StepState state);
        void ProcessClientCreationStepAsync(string processId, StepType step);
        void SetCurrentRecordField(String processId, String fieldname, Object value, Object maxValue, bool isReadOnly, String editor, String displayName);
        void GetCurrentRecordFieldValueAsync(String processId, String fieldname);
        void UserInteractionAskedAsync(String processId);
        void CardErrorUserInteractionAskedAsync(String processId, String message);
        void SetTaskRecordConfiguration(String processId, StepType[] steps);
        /// <summary>
        /// The prompt offers several steps, while AskUserForNextStepCompleted returns a single
        /// StepType.
        /// </summary>
        void AskUserForNextStepAsync(String processId, StepType[] steps);
        void ProcessControllerLinkAsync(string processId, string taskName);

        void AskPrintingTemplateAsync(string processId, string filter);

        void NotifyCardPicture(String ProcessId, CardPictureType type, byte[] front, byte[] back);
    }
    public interface IWSEncodingProcessRecordViews_Callbacks : IWSEncoding
    {
        void NotifyCurrentRecordClientIsReady(String processId);
        void SkipCurrentRecord(String processId);
        void CancelCurrentRecord(String processId);
        void GetCurrentRecordFieldValueCompleted(String processId, object value);
        void CardErrorUserInteractionAskedCompleted(String processId, UserInteractionResponse response);
        void UserInteractionAskedCompleted(String processId);

        void ProcessClientCreationStepCompleted(string processId);
        void AskUserForNextStepCompleted(string processId, StepType step);
        /// <summary>
        /// Has no Async request in the views interface.
        /// </summary>
        void SetCurrentRecordActionStepState(string processId, StepType step, StepState state);

        void ProcessControllerLinkCompleted(string processId, bool result);

        void AskPrintingTemplateCompleted(string processId, string template);
    }
}
