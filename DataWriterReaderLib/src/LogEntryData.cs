/*
 * A serializable log record whose cloning is split into two steps. Clone() creates a new
 * LogEntryData and hands it to the virtual Clone(object), which copies each property onto it. A
 * subclass can override both methods to create its own type and copy its extra fields after
 * calling the base copy.
 */
using System;

namespace DataWriterReaderLib {
    [Serializable]
    public class LogEntryData : ICloneable {


        public DateTime Date { get; set; }
        public String User { get; set; }
        public String ClientApplication { get; set; }
        public String ClientName { get; set; }
        public LogCode Code { get; set; }
        public String Message { get; set; }
        public LogCategory LogCategory { get; set; }
        public LogLevel LogLevel { get; set; }

        public virtual object Clone() {
            LogEntryData copy = new LogEntryData();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// The argument is cast with "as", so a null argument or one that is not a LogEntryData
        /// turns into null, and the first assignment throws a NullReferenceException.
        /// </summary>
        public virtual void Clone(object copy) {
            (copy as LogEntryData).Date = Date;
            (copy as LogEntryData).LogCategory = LogCategory;
            (copy as LogEntryData).Code = Code;
            (copy as LogEntryData).LogLevel = LogLevel;
            (copy as LogEntryData).Message = Message;
            (copy as LogEntryData).User = User;
            (copy as LogEntryData).ClientApplication = ClientApplication;
            (copy as LogEntryData).ClientName = ClientName;
        }
    }
}
