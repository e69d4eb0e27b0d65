namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the PhysicalLayerInterface enum.
	/// </summary>
	public enum PhysicalLayerInterfaceType 
	{
		/// <summary>
		/// No interface
		/// </summary>
		NoInterface = 0,

		/// <summary>
		/// Eia RS232C
		/// </summary>
		EiaRS232C = 1,

		/// <summary>
		/// Eia RS422
		/// </summary>
		EiaRS422 = 2,

		/// <summary>
		/// Eia RS485
		/// </summary>
		EiaRS485 = 3,

		/// <summary>
		/// V36
		/// </summary>
		V36 = 4,

		/// <summary>
		/// Eia RS499
		/// </summary>
		EiaRS499 = 5,

		/// <summary>
		/// Eia RS530
		/// </summary>
		EiaRS530 = 6,

		/// <summary>
		/// Eia RS530A
		/// </summary>
		EiaRS530A = 7,

		/// <summary>
		/// V21 Answer
		/// </summary>
		V21Answer = 8,

		/// <summary>
		/// V21 Originate
		/// </summary>
		V21Originate = 9,
		// Names the translation configuration (066) uses.
		RS232SlowMode = 10,
		RS232 = 11,
		RS422_4W = 12,
		RS485 = 13,
		RS485_DXD = 14,
		TELCO1 = 15,
		OPTO_M5 = 16,
		EIA422 = 17,
		V24_LIMITED = 18,
		RS485_HD = 19,
		UART = 20,
		Rs485Controller = 21,
		Rs485TwoWireHalfDuplex = 22,
		Rs485FourWireFullDuplex = 23,
		Rs232 = 24,
		Rs422Turnaround = 25,
		Rs422TurnaroundPcPeripheral = 26,
		Rs422TurnaroundPeripheralPc = 27,
		ProgrammingPort = 28,
		ControllerPortHighSpeed = 29,
		Rs422 = 30,
		Rs485 = 31,
		LedgightRs485 = 32,
		Rs485Dir = 33,
		Rs485DirMod = 34,
		Rs485Redundant = 35,
		Rs485Multidrop = 36,
		Rs422Computer = 37,
		Rs485Computer = 38,
		RS_232C = 39,
		V_21 = 40,
		V_22 = 41,
		V_22bis = 42,
		V_23 = 43,
		V_32 = 44,
		IrDA = 45,
		X_28 = 46,
		Ethernet = 47,
		Async_V34 = 48,
		Rs485_4 = 49,
		Rs485_S = 50,
		Rs485_H = 51,
		Rs485_4H = 52,
		Rs232_H = 53,
		Tcp = 54,
		Udp = 55,
		None = 56,
		Rs485FourWire = 57,
		Rs485TwoWire = 58,
		Rs485FourWirePc5001 = 59,
		Rs485TwoWirePc5001 = 60,
		Modem = 61,
		ModemGenie = 62,
		ModemCelsius = 63,
		ModemGeminiPlus = 64,
	}
}
