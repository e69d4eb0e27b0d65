namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	using System;

	/// <summary>
	/// Defines the card access alarms we are interested in.
	/// </summary>
	[Flags]
	public enum ImportantCardAccessAlarms
	{
		/// <summary>
		/// This is a flag set, so several alarms combine. For example, Duress | Invalid gives 3.
		/// </summary>
		None = 0x00,
		Duress = 0x01,
		Invalid = 0x02,
		Valid = 0x04
	}
}
