/*
 * Declares the shared vocabulary between an encoding workflow and its user interface: enums for
 * states, message kinds, task states and user responses, plus three view contracts.
 * IEncodingProcessViewForm pairs a Windows Forms form with an IEncodingProcessView and accepts a
 * WorkController through SetWorkController. IEncodingProcessView handles whole-process feedback,
 * configuration exchange, access rights and the unlock password. IEncodingProcessRecordView
 * handles per-record steps, field values, user prompts, card insertion and removal, and card
 * pictures.
 */
using System.Windows.Forms;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;

namespace DataWriterSelfUILib {
    /// <summary>
    /// The underlying type is long, and Information is an alias of Info, so the two compare equal
    /// and Enum.ToString may return either name.
    /// </summary>
    public enum EncodingMessageType : long {
        Error,
        Warning,
        Info,
        Information = Info
    }
    /// <summary>
    /// The aliases below reuse the values above (for example, Error equals Failed, which is 4), so
    /// a switch statement cannot have a case label for both names of one value.
    /// </summary>
    public enum EncodingStateView : long {
        None,
        Idle,
        Processing,
        Success,
        Failed,
        Information,
        Init,
        Working,
        Encoding,
        Waiting,
        WaitingInput,
        WaitingProcessing,
        Canceled,
        // Names the callers use for the states above.
        Default = None,
        Unset = None,
        Busy = Processing,
        Successful = Success,
        Error = Failed
    }
    /// <summary>
    /// This enum keeps the default int type, so an unassigned TaskState field holds Unknown (0).
    /// </summary>
    public enum TaskState {
        Unknown,
        Running,
        Stopped
    }
    /// <summary>
    /// Unset and None are both 0, which is the value a field of this type holds before anything is
    /// assigned to it.
    /// </summary>
    public enum UserInteractionResponse : long {
        None,
        Retry,
        Cancel,
        Skip,
        Unknown,
        Ok,
        Unset = None
    }
    /// <summary>
    /// Gives callers the host form and its process view through one object.
    /// </summary>
    public interface IEncodingProcessViewForm {
        Form FormOwner { get; }
        IEncodingProcessView View { get; }
        void SetWorkController(WorkController controller);
    }
    public interface IEncodingProcessView {
        #region Process level feedback
        void NotifyEncodingProcessStarted(string processId, string name, long lastRecordIndex);
        void NotifyEncodingProcessEnded();
        void NotifyEncodingProcessCanceled();
        void NotifyEncodingMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message);
        bool AskCancelProcess();
        void SetUIAccess(bool canControlRecords, bool canControlTasks, bool canAdministrate);
        void SetEncodingProcessConfiguration(PrintingEngineConfig printingEngineConfig, string cardType);
        PrintingEngineConfig GetEncodingProcessConfiguration();
        string GetUnlockPassword();
        #endregion
    }
    public interface IEncodingProcessRecordView {
        #region Record Encoding feedback
        void NotifyBeginRecordCreationStep(StepType step);
        void NotifyEndRecordCreationStep(StepType step, StepState state);
        void ProcessClientCreationStep(StepType step);
        void NotifyEncodingRecordMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message);
        void SetCurrentRecordField(string fieldname, object value, ulong maxValue, bool isReadOnly, string editor, string displayName);
        object GetCurrentRecordFieldValue(string fieldname);
        void SetTaskRecordConfiguration(StepType[] steps);
        StepType AskUserForNextStep(StepType[] steps);
        bool ProcessControllerLink(string taskName);
        void UserInteractionAsked();
        UserInteractionResponse CardErrorUserInteractionAsked(string message);
        void NotifyWaitInsertion(StepType step);
        void NotifyWaitRemoval(StepType step);
        void CurrentRecordChanged(long recordIndex);
        bool NotifyBeforeRecordProduced();
        void NotifyRecordProduced();
        string AskPrintingTemplate(string filter);
        void NotifyCardPicture(CardPictureType type, byte[] front, byte[] back);
        #endregion
    }
}
