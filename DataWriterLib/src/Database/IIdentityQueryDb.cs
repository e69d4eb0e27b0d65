using System.Collections.Generic;
using System.Linq;
using DataWriterLib.Identification;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface contains all methods used to query identities from db
	/// </summary>
	public interface IIdentityQueryDb
	{
		/// <summary>
		/// This method is used to query all identities present into the store
		/// </summary>
		/// <returns>return all identities</returns>
		IEnumerable<Identity> GetAllIdentities();
	}
}
