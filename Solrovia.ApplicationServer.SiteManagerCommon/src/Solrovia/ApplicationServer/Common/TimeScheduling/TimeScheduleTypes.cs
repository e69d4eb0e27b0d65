/*
 * Flags for schedule scope; no member is zero, so the default value names none.
 */
namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
	using System;

	[Flags]
	public enum TimeScheduleTypes
	{
		RegionSpecific = 1,
		SiteSpecific = 2
	}
}
