namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the ServiceTypeOption enum
	/// </summary>
	public enum ServiceTypeOption 
	{
		/// <summary>
		/// Undefined
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// TcpSocket
		/// </summary>
		TcpSocket = 1
	}
}
