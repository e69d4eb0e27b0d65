namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the controller communication ports on door controller unit.
	/// </summary>
	public enum PortId8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Ethernet Port
		/// </summary>
		EthernetPort = 1,

		/// <summary>
		/// RS-485 Port
		/// </summary>
		RS485Port = 2,

		/// <summary>
		/// Expansion Slot 1
		/// </summary>
		ExpansionSlot1 = 3,

		/// <summary>
		/// Expansion Slot 2
		/// </summary>
		ExpansionSlot2 = 4
	}
}
