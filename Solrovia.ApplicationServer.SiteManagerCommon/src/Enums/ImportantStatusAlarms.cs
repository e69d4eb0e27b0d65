namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Defines the standard status alarms we are interested in.
	/// </summary>
	[Flags]
	public enum ImportantStatusAlarms
	{
		/// <summary>
		/// Flags with one bit each; a new member needs the next free bit, 0x40. For example, Duress
		/// | PinError gives 0x09.
		/// </summary>
		None = 0x00,
		Duress = 0x01,
		FinalSet = 0x02,
		ModeChange = 0x04,
		PinError = 0x08,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Submode")]
		SubmodeChange = 0x10,
		Warning = 0x20
	}
}
