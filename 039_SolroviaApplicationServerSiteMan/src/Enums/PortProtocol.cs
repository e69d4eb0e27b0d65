namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the PortProtocol enum.
	/// </summary>
	public enum PortProtocol 
	{
		/// <summary>
		/// Unused
		/// </summary>
		Unused = 0,

		/// <summary>
		/// UdpTcpOverIPProtocol
		/// </summary>
		UdpTcpOverIPProtocol = 1,

		/// <summary>
		/// UdpTcpOverPppProtocol
		/// </summary>
		UdpTcpOverPppProtocol = 2,

		/// <summary>
		/// UdpTcpOver105XProtocol
		/// </summary>
		UdpTcpOver105XProtocol = 3,

		/// <summary>
		/// RtuDialupProtocol
		/// </summary>
		RtuDialupProtocol = 4,

		/// <summary>
		/// InovonicsProtocol
		/// </summary>
		InovonicsProtocol = 5,

		/// <summary>
		/// GeneralCommsOverSerialProtocol
		/// </summary>
		GeneralCommsOverSerialProtocol = 6,

		/// <summary>
		/// DeviceLoopProtocol
		/// </summary>
		DeviceLoopProtocol = 7,

		/// <summary>
		/// PcpOverSerialProtocol
		/// </summary>
		PcpOverSerialProtocol = 8,

		/// <summary>
		/// EpcpOverSerialProtocol
		/// </summary>
		EpcpOverSerialProtocol = 9,

		/// <summary>
		/// PrinterOverSerialProtocol
		/// </summary>
		PrinterOverSerialProtocol = 10,

		/// <summary>
		/// PagerOverSerialProtocol
		/// </summary>
		PagerOverSerialProtocol = 11,

		/// <summary>
		/// GentOverSerialProtocol
		/// </summary>
		GentOverSerialProtocol = 12,

		/// <summary>
		/// GeneralCarrierOverSerialProtocol
		/// </summary>
		GeneralCarrierOverSerialProtocol = 13,

		/// <summary>
		/// ElevatorInterfaceOverSerialProtocol
		/// </summary>
		ElevatorInterfaceOverSerialProtocol = 14,

		/// <summary>
		/// VelveroOverSerialProtocol
		/// </summary>
		VelveroOverSerialProtocol = 15,

		/// <summary>
		/// DvrOverSerialProtocol
		/// </summary>
		DvrOverSerialProtocol = 16,

		/// <summary>
		/// Modbus over serial protocol
		/// </summary>
		ModbusOverSerialProtocol = 17,

		/// <summary>
		/// Wyreless access over serial protocol
		/// </summary>
		WyrelessAccessOverSerialProtocol = 18,
		
		/// <summary>
		/// Timecon access over serial protocol
		/// </summary>
		TimeconAccessOverSerialProtocol = 19,
		
		/// <summary>
		/// Iris access over serial protocol
		/// </summary>
		IrisOverSerialProtocol = 20,
		
		/// <summary>
		/// Aperio access over serial protocol
		/// </summary>
		AperioOverSerialProtocol = 21,
		
		/// <summary>
		/// Likon access over serial protocol
		/// </summary>
		LikonOverSerialProtocol = 22,

		// Names the data access (038) checks on hardware uploads.
		Aut2000 = 23,
	}
}
