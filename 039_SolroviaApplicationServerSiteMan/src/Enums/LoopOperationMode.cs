namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the LoopOperationMode enum.
	/// </summary>
	public enum LoopOperationMode
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Enable slave
		/// </summary>
		EnableSlave = 1,

		/// <summary>
		/// Enable master
		/// </summary>
		EnableMaster = 2
	}
}
