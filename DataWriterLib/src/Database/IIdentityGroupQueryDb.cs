using System.Collections.Generic;
using DataWriterLib.Identification;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface contains all methods used to query groups
	/// </summary>
	public interface IIdentityGroupQueryDb
	{
		/// <summary>
		/// This method is used to query all groups present in the store
		/// </summary>
		/// <returns>return all groups</returns>
		IEnumerable<IdentityGroup> GetAllGroups();
	}
}
