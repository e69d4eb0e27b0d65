using System.Collections.Generic;
using System.Linq;
using DataWriter.Crypto;

namespace DataWriterLib.Database
{
	/// <summary>
	/// Interface defining the method used to query crypto operation from db
	/// </summary>
	public interface ICryptoOperationQueryDb
	{
		/// <summary>
		/// Method used to get all crypto operations from db
		/// </summary>
		/// <returns></returns>
		IEnumerable<CryptoOperation> GetAll();

		/// <summary>
		/// Method used to get a crypto operation given its name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		CryptoOperation GetFromName(string name);
	}
}
