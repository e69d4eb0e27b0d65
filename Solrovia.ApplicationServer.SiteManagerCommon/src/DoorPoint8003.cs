namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the controller door point on door controller unit.
	/// </summary>
	public enum DoorPoint8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Door 1
		/// </summary>
		Door1 = 1,

		/// <summary>
		/// Door 2
		/// </summary>
		Door2 = 2
	}
}
