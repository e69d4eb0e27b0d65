using System.Collections.Generic;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface contains all signatures to query data templates
	/// </summary>
	public interface IDataTemplateQueryDb
	{
		/// <summary>
		/// This method is used to get all data templates
		/// </summary>
		/// <returns>returns all existing data template</returns>
		IEnumerable<DataTemplate> GetAllDataTemplates();

		/// <summary>
		/// This method is used to get all data templates linked to an encoding tempalte
		/// </summary>
		/// <param name="template"></param>
		/// <returns></returns>
		IEnumerable<DataTemplate> GetDataTemplate(EncodingTemplate template);
	}
}
