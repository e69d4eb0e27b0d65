namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the RedcarePinEncoding enum
	/// </summary>
	public enum RedcarePinEncoding 
	{
		/// <summary>
		/// Single
		/// </summary>
		Single = 0,

		/// <summary>
		/// Dual
		/// </summary>
		Dual = 1
	}
}
