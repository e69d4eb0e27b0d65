namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// The slot of the port (ie: port 1, 2, 3 or port 4) is associated with.
	/// </summary>
	public enum Slot8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// The slot index of Buffalo module.
		/// </summary>
		ExpansionSlot1 = 1,

		/// <summary>
		/// The slot index of Mirring module.
		/// </summary>
		ExpansionSlot2 = 2
	}
}
