namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	using System;

	/// <summary>
	/// Defines the internal alarms we are interested in.
	/// </summary>
	[Flags]
	public enum ImportantInternalAlarms
	{
		/// <summary>
		/// Flags with one bit each. Tamper is 0x08, so all four together give 0x0F.
		/// </summary>
		None = 0x00,
		CardAccess = 0x01,
		LateToClose = 0x02,
		Offline = 0x04,
		Tamper = 0x08,
	}
}
