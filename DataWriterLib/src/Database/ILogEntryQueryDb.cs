using System.Collections.Generic;

namespace DataWriterLib.Database
{
	/// <summary>
	/// interface describing all queries about log entry
	/// </summary>
	public interface ILogEntryQueryDb
	{
		/// <summary>
		/// This method is used to query all logs entries present in the database
		/// </summary>
		/// <returns>return all log entries</returns>
		IEnumerable<LogEntry> GetAllLogs();
	}
}
