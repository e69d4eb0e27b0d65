using System.Collections.Generic;
using System.Linq;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface defines all queries about task record
	/// </summary>
	public interface ITaskRecordQueryDb
	{
		/// <summary>
		/// This method is used to retreive a record from its identifier and an encoding task
		/// </summary>
		/// <param name="task">contains the task identifier</param>
		/// <param name="recordIdentifier">contains the record identifier</param>
		/// <returns></returns>
		TaskRecord GetRecordByIdentifier(EncodingTask task, long recordIdentifier);

		/// <summary>
		/// This method is used to retreive a record from its identifier
		/// </summary>
		/// <param name="recordIdentifier">contains the record identifier</param>
		/// <returns></returns>
		TaskRecord GetRecordByIdentifier(long recordIdentifier);

		/// <summary>
		/// This method is used to retreive a record from an encoding task and a chip unique identifier
		/// </summary>
		/// <param name="task">contains the task identifier</param>
		/// <param name="csn">contains the record identifier</param>
		/// <returns></returns>
		TaskRecord GetRecordByCSN(EncodingTask task, string csn);

		/// <summary>
		/// This method is used to retreive a record from a chip unique identifier
		/// </summary>
		/// <param name="csn">contains the record identifier</param>
		/// <returns></returns>
		TaskRecord GetRecordByCSN(string csn);

		/// <summary>
		/// This method is used to retreive records using a token
		/// </summary>
		/// <param name="token">contains the token</param>
		/// <returns>return records corresponding tothe token</returns>
		IEnumerable<TaskRecord> GetRecordsByToken(string token);
	}
}
