/*
 * Event data that pairs the base context with either a task record or a single record field.
 */
using DataWriter.DbLayer;
using DataWriterReaderLib;

namespace DataWriterLib.Process
{
    public class TaskRecordEventArgs : ProcessRecordEventArgs
    {
        public TaskRecordEventArgs(string context, TaskRecord record)
            : base(context)
        {
            Record = record;
        }

        /// <summary>
        /// Unlike the context, Record has a public setter, so a handler can replace it.
        /// </summary>
        public TaskRecord Record { get; set; }
    }

    public class TaskRecordFieldEventArgs : ProcessRecordEventArgs
    {
        public TaskRecordFieldEventArgs(string context, TaskRecordField field)
            : base(context)
        {
            Field = field;
        }

        /// <summary>
        /// Also publicly settable.
        /// </summary>
        public TaskRecordField Field { get; set; }
    }
}
