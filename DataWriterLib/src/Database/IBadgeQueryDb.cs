using DataWriterLib.Identification;
using System.Collections.Generic;
using System.Linq;

namespace DataWriterLib.Database
{
	/// <summary>
	/// This interface is used to query badges from db
	/// </summary>
	public interface IBadgeQueryDb
	{
		/// <summary>
		/// This method is used to retreive all badges
		/// </summary>
		IEnumerable<Badge> GetAllBadges();
	}
}
