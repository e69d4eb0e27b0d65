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
		// Names the translation configuration (066) uses: other names of the protocols above.
		UdpTcpOverIP = UdpTcpOverIPProtocol,
		RtuDialup = RtuDialupProtocol,
		UdpTcpOverPPP = UdpTcpOverPppProtocol,
		UDP = UdpTcpOverIPProtocol,
		RTU = RtuDialupProtocol,
		ISERIAL = EpcpOverSerialProtocol,
		INTERNAL = DeviceLoopProtocol,
		PCP = PcpOverSerialProtocol,
		INOVONICS = InovonicsProtocol,
		PPP = UdpTcpOverPppProtocol,
		GCS = GeneralCommsOverSerialProtocol,
		PRINTER = PrinterOverSerialProtocol,
		PAGER = PagerOverSerialProtocol,
		GENT = GentOverSerialProtocol,
		GC = GeneralCarrierOverSerialProtocol,
		HIGH_LEVEL_INTERFACE = ElevatorInterfaceOverSerialProtocol,
		VELVERO = VelveroOverSerialProtocol,
		DVR = DvrOverSerialProtocol,
		MODBUS = ModbusOverSerialProtocol,
		WYRELESS = WyrelessAccessOverSerialProtocol,
		TIMECON = TimeconAccessOverSerialProtocol,
		IRIS = IrisOverSerialProtocol,
		APERIO = AperioOverSerialProtocol,
		LIKON = LikonOverSerialProtocol,
		NONE = Unused,
		RS485 = InovonicsProtocol,
		UdpOverPPP = UdpTcpOverPppProtocol,
		GeneralCommsOverSerial = GeneralCommsOverSerialProtocol,
		PrinterOverSerial = PrinterOverSerialProtocol,
		PagerOverSerial = PagerOverSerialProtocol,
		GentOverSerial = GentOverSerialProtocol,
		GeneralCarrierOverSerial = GeneralCarrierOverSerialProtocol,
		ElevatorInterfaceOverSerial = ElevatorInterfaceOverSerialProtocol,
		VelveroOverSerial = VelveroOverSerialProtocol,
		DvrOverSerial = DvrOverSerialProtocol,
		ModbusOverSerial = ModbusOverSerialProtocol,
		WyrelessAccessOverSerial = WyrelessAccessOverSerialProtocol,
		TimeconAccessOverSerial = TimeconAccessOverSerialProtocol,
		IrisOverSerial = IrisOverSerialProtocol,
		AperioOverSerial = AperioOverSerialProtocol,
		LikonOverSerial = LikonOverSerialProtocol,
		UdpIpOverEthernetProtocol = UdpTcpOverIPProtocol,
		EPCP = EpcpOverSerialProtocol,
		DpcpDeviceLoop = DeviceLoopProtocol,
		Inovonics = InovonicsProtocol,
	}
}
