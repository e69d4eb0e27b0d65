using System.Collections.Generic;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface is used to describe all serveritem queries
	/// </summary>
	public interface IServerItemQueryDb
	{
		/// <summary>
		/// This method is used to query all server items in db
		/// </summary>
		/// <returns>return all server items in the datawriter database</returns>
		IEnumerable<ServerItem> GetAllServerItems();
	}
}
