using System.Collections.Generic;

namespace DataWriterLib.Database
{
	/// <summary>
	/// Interface defining the mehtods used to query encoding tokens
	/// </summary>
	public interface IEncodingTokenQueryDb
	{
		/// <summary>
		/// This method is used to get all encoding tokens
		/// </summary>
		/// <returns></returns>
		IEnumerable<EncodingToken> GetAll();

		/// <summary>
		/// This method is used to retreive an encoding token
		/// </summary>
		/// <param name="token"></param>
		/// <returns></returns>
		EncodingToken GetToken(string token);
	}
}
