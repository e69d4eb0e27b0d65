using System.Collections.Generic;
using System.Linq;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface contains all methods to query encoding templates
	/// </summary>	
	public interface IEncodingTemplateQueryDb
	{
		/// <summary>
		/// This method is used to get all encoding templates present into the store
		/// </summary>
		/// <returns>return all encoding templates</returns>
		IEnumerable<EncodingTemplate> GetAllTemplates();

		/// <summary>
		/// This method is used to retreive an encoding template from its identifier
		/// </summary>
		/// <param name="identifier">contains the encoding template</param>
		/// <returns>return an encoding template or null</returns>
		EncodingTemplate GetEncodingTemplateByIdentifier(long identifier);
	}
}
