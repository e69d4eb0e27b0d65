/*
 * Carries a legacy time schedule download: a schedule id plus entries, each holding up to three
 * start and end shift pairs. An entry prints as a list of time-of-day ranges in which unused
 * shifts are left out.
 */
using System;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon.Legacy
{

	public class LegacyTimeScheduleEntry
	{
		/// <summary>
		/// Start Time 1
		/// </summary>
		public DateTime StartTimeShift1		{ get; set; }

		/// <summary>
		/// End Time 1
		/// </summary>
		public DateTime EndTimeShift1		{ get; set; }

		/// <summary>
		/// Start Time 2
		/// </summary>
		public DateTime StartTimeShift2		{ get; set; }

		/// <summary>
		/// End Time 2
		/// </summary>
		public DateTime EndTimeShift2		{ get; set; }

		/// <summary>
		/// Start Time 3
		/// </summary>
		public DateTime StartTimeShift3		{ get; set; }

		/// <summary>
		/// End Time 3
		/// </summary>
		public DateTime EndTimeShift3		{ get; set; }

		public override string ToString()
		{
			// Shift 1 is always printed. With shifts at 08:00-12:00, 13:00-17:00 and 00:00-00:00,
			// a 24-hour culture gives "(08:00-12:00),(13:00-17:00)".
			string pairs = string.Format("({0}-{1})", StartTimeShift1.ToString("t"), EndTimeShift1.ToString("t"));
			// A shift whose start equals its end counts as unused. The test compares whole
			// DateTime values, so equal times on different dates still print.
			if (StartTimeShift2 != EndTimeShift2)
				pairs += string.Format(",({0}-{1})", StartTimeShift2.ToString("t"), EndTimeShift2.ToString("t"));
			if (StartTimeShift3 != EndTimeShift3)
				pairs += string.Format(",({0}-{1})", StartTimeShift3.ToString("t"), EndTimeShift3.ToString("t"));
			return pairs;
		}
	}

	public class LegacyScheduleDownloadCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "LegacyScheduleDownload"; }
		}

		public int TimeScheduleId
		{
			get; set;
		}

		public LegacyTimeScheduleEntry[] Schedules
		{
			get; set;
		}
	}
}
