/*
 * Holds the data sent by the "LegacyCardDownload" command: an array of card records. Each record
 * is a LegacyCardNumber (facility, issue, code) extended with a PIN, group, blocked and expired
 * flags, user flags, and access entries. Each access entry pairs a reader and a schedule with a
 * start and end date. ToString overrides give short text forms of numbers and access entries.
 */
using System;
using System.Globalization;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon.Legacy
{

	public class LegacyCardNumber
	{
		public int Facility { get; set; }
		public int Issue { get; set; }
		public long Code { get; set; }


		public override string ToString()
		{
			// Prints the code first and the facility last: Code 1234, Issue 2, Facility 7 gives
			// "1234/2/7".
			return string.Format("{0}/{1}/{2}", Code, Issue, Facility);
		}


	}
	
	public class LegacyAccessLevelEntry
	{
		public int ReaderId			{ get; set; }
		public int ScheduleId		{ get; set; }
		public DateTime StartDateTime	{ get; set; }
		public DateTime EndDateTime	{ get; set; }
		public override string ToString()
		{
			// Only the short date part of each bound is printed, in the current culture's pattern,
			// so times are dropped and the text differs by locale.
			return string.Format("{0} - {1} : {2}/{3}", StartDateTime.ToString("d", CultureInfo.CurrentCulture), EndDateTime.ToString("d", CultureInfo.CurrentCulture), ReaderId, ScheduleId);
		}
	}


	public sealed class LegacyCardDownloadCommand : CommandMessageBase
	{
		public override string CommandName
		{
			get { return "LegacyCardDownload"; }
		}

		public LegacyCardRecord[] Cards
		{
			get; set;
		}
	}
	
	/// <summary>
	/// Inherits Facility, Issue and Code, so a record can be used wherever a LegacyCardNumber is
	/// expected and prints the same way.
	/// </summary>
	public class LegacyCardRecord : LegacyCardNumber
	{
		public int UserPin				{ get; set; }
		public int GroupId				{ get; set; }
		public bool IsBlocked					{ get; set; }
		public bool IsExpired					{ get; set; }
		public LegacyAccessLevelEntry[] Access	{ get; set; }
		public LegacyCardUserFlags CardUserFlags	{ get; set; }
	}
}
