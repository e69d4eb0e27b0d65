namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the controller reader point on door controller unit.
	/// </summary>
	public enum ReaderPoint8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Reader 1
		/// </summary>
		Reader1 = 1,

		/// <summary>
		/// Reader 2
		/// </summary>
		Reader2 = 2,

		/// <summary>
		/// Reader 3
		/// </summary>
		Reader3 = 3,

		/// <summary>
		/// Reader 4
		/// </summary>
		Reader4 = 4
	}
}
