using System.Collections.Generic;
using DataWriterLib.Chip;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface is used to query chip objects
	/// </summary>
	public interface IChipObjectQueryDb
	{
		/// <summary>
		/// This method is used to get all chip object corresponding to an encoding task
		/// </summary>
		/// <param name="identifier">contains the encoding task identifier</param>
		/// <returns>return all objects corresponding to the task then null</returns>
		List<ChipObject> GetChipObjects(long identifier);
	}
}
