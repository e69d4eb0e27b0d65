using System;
using DataWriter.DbLayer;
using DataWriterLib.Database;
using DataWriterReaderLib;

namespace DataWriterLib
{
    /// <summary>
    /// A line of the internal log kept in the database (when the configuration uses internal logs).
    /// </summary>
    public class LogEntry : DWObject<LogEntry>
    {
        public LogEntry()
            : this(null)
        {
        }

        public LogEntry(DbLayerFactory factory)
            : base(factory)
        {
            Data = new LogEntryData { Date = DateTime.Now };
        }

        /// <summary>What was logged, when, by whom and from where.</summary>
        public LogEntryData Data { get; set; }

        /// <summary>
        /// Writes an entry for a client session (its user, program and machine).
        /// </summary>
        public static void Write(LogCode code, LogCategory category, EncodingSession session, string message, LogLevel level = LogLevel.Info)
        {
            Write(code, category, message, level,
                session != null && session.AuthenticatedUser != null ? session.AuthenticatedUser.Username : null,
                session != null ? session.ClientApplication : null,
                session != null ? session.ClientName : null);
        }

        /// <summary>
        /// Writes an entry; the client defaults to this program on this machine. With separateContext the entry is
        /// saved through a context of its own, apart from the caller's pending objects.
        /// </summary>
        public static void Write(LogCode code, LogCategory category, string message, LogLevel level, string user,
            string clientApplication = null, string clientName = null, bool separateContext = false)
        {
            if (!DWConfiguration.GetSingletonInstance().UseInternalLogs)
                return;

            var entry = new LogEntry(separateContext ? DbLayerQueryFactory.GetInstance(true) : null);
            entry.Data.Code = code;
            entry.Data.LogCategory = category;
            entry.Data.Message = message;
            entry.Data.LogLevel = level;
            entry.Data.User = user;
            entry.Data.ClientApplication = clientApplication ?? System.Windows.Forms.Application.ProductName;
            entry.Data.ClientName = clientName ?? Environment.MachineName;
            entry.DbLayer.SaveToDB();
        }

        public override object Clone()
        {
            var copy = new LogEntry();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            ((LogEntry)copy).Data = Data != null ? Data.Clone() as LogEntryData : null;
        }

        public override string ToString()
        {
            return Data != null ? string.Format("{0} {1}: {2}", Data.Date, Data.Code, Data.Message) : string.Empty;
        }
    }
}
