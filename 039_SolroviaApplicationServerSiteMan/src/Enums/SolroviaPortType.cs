namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	#region Using Directives


	#endregion

	/// <summary>
	/// Defines the possible physical layers.
	/// </summary>
	public enum SolroviaPortType
	{
		/// <summary>
		/// Disabled
		/// </summary>
		Disabled = 0,

		/// <summary>
		/// Ethernet
		/// </summary>
		Ethernet = 1,

		/// <summary>
		/// Modem
		/// </summary>
		Modem = 2,

		/// <summary>
		/// SerialRS232
		/// </summary>
		SerialRS232 = 3,

		/// <summary>
		/// DeviceLoopRS485
		/// </summary>
		DeviceLoopRS485 = 4,

		/// <summary>
		/// IOExpansion
		/// </summary>
		IOExpansion = 5,

		// Names the status cache (048) uses.
		EthernetPort = 6,
		SerialModemPort = 7,
	}
}
