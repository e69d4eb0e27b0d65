namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Represents an Inovonics Receiver Type.
	/// </summary>
	public enum InovonicReceiverType
	{
		/// <summary>
		/// EN4000
		/// </summary>
		EN4000 = 0,

		/// <summary>
		/// FA400
		/// </summary>
		FA400 = 1
	}
}
