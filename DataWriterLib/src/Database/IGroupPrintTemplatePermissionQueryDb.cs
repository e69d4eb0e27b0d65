using System.Collections.Generic;

namespace DataWriterLib.Database
{
	/// <summary>
	/// Interface defining the methods used to manipulates persisted group/print template permissions
	/// </summary>
	public interface IGroupPrintTemplatePermissionQueryDb
	{
		/// <summary>
		/// Method used to get all the group/print template permissions
		/// </summary>
		/// <returns></returns>
		IEnumerable<GroupPrintTemplatePermission> GetAll();
	}
}
