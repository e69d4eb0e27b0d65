namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the ProtocolType enum.
	/// </summary>
	public enum ProtocolType
	{
		/// <summary>
		/// Tcp
		/// </summary>
		Tcp = 0,

		/// <summary>
		/// Udp
		/// </summary>
		Udp = 1
	}
}
