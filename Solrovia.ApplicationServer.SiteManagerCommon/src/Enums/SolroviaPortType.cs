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
		// Names the translation configuration (066) uses.
		BacNet = 8,
		SerialPort = 9,
		Serial = 10,
		IrDa = 11,
		TcpUdpIpEthernetPort = 12,
		IcomPort = 13,
		PBus = 14,
		DpcpDeviceLoop = 15,
	}
}
