namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	#region Using Directives

	using System;

	#endregion

	/// <summary>
	/// Encoding types.
	/// </summary>
	[Flags]
	public enum EncodingTypeModes
	{
		/// <summary>
		/// No Type
		/// </summary>
		None = 0x00,

		/// <summary>
		/// Use Dcd failure to indicate an offline event
		/// </summary>
		Dcd = 0x01,

		/// <summary>
		/// Use Cts failture to indicate an offline event
		/// </summary>
		Cts = 0x02,

		/// <summary>
		/// Use Rts failture to indicate an offline event
		/// </summary>
		Rts = 0x04
	}
}
