/*
 * Event data for record-creation steps and for step configuration, both extending the
 * context-carrying base.
 */
using DataWriter.DbLayer;
using DataWriterReaderLib;
using DataWriterSelfUILib;

namespace DataWriterLib.Process
{
    public class RecordCreationStepEventArgs : ProcessRecordEventArgs
    {
        /// <summary>
        /// This overload sets State to Unknown, for notices that carry no state.
        /// </summary>
        public RecordCreationStepEventArgs(string context, TaskRecord record, StepType step)
            : base(context)
        {
            Record = record;
            Step = step;
            State = StepState.Unknown;
        }

        /// <summary>
        /// Use this overload when the step outcome is known.
        /// </summary>
        public RecordCreationStepEventArgs(string context, TaskRecord record, StepType step, StepState state)
            : base(context)
        {
            Record = record;
            Step = step;
            State = state;
        }

        public TaskRecord Record { get; private set; }
        public StepType Step { get; private set; }
        public StepState State { get; private set; }
    }

    public class TaskRecordConfigureEventArgs : ProcessRecordEventArgs
    {
        /// <summary>
        /// Keeps the array reference as passed.
        /// </summary>
        public TaskRecordConfigureEventArgs(string context, StepType[] steps) : base(context)
        {
            Steps = steps;
        }

        public StepType[] Steps { get; private set; }
    }
}
