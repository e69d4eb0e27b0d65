namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the device type.
	/// <remarks>
	///		<para>
	///		No explicit enum values should be assigned. Otherwise, all devices 
	///		following the modified enum value are all corrupted.
	///		</para>
	///		<para>
	///		When new device is needed, simply add the device at the end of
	///		the list.
	///		</para>
	/// </remarks>
	/// </summary>
	public enum HardwareType
	{
		/// <summary>
		/// Unknown type
		/// </summary>
		Unknown = 0, // Do not change this value
		
		/// <summary>
		/// Solrovia 1057 controller.
		/// </summary>
		Solrovia1057 = 1, // Do not change this value

		/// <summary>
		/// Solrovia 1058 controller.
		/// </summary>
		Solrovia1058 = 2, // Do not change this value

		/// <summary>
		/// Solrovia 8001 controller.
		/// </summary>
		Solrovia8001 = 3, // Do not change this value

		/// <summary>
		/// Solrovia 8002 controller.
		/// </summary>
		Solrovia8002 = 4, // Do not change this value

		/// <summary>
		/// Solrovia 8003 controller.
		/// </summary>
		Solrovia8003 = 5, // Do not change this value

		/// <summary>
		/// Third party alarm panel.
		/// </summary>
		ThirdPartyAlarmPanel = 6, // Do not change this value

		/// <summary>
		/// Solrovia 1050O controller.
		/// </summary>
		Solrovia1050O = 7, // Do not change this value

		/// <summary>
		/// Solrovia 1050I controller.
		/// </summary>
		Solrovia1050I = 8, // Do not change this value

		/// <summary>
		/// Solrovia 1061 controller.
		/// </summary>
		Solrovia1061 = 9, // Do not change this value

		/// <summary>
		/// Solrovia 1062 controller.
		/// </summary>
		Solrovia1062 = 10, // Do not change this value

		/// <summary>
		/// Solrovia 1064 Cri controller.
		/// </summary>
		Solrovia1064Cri = 11, // Do not change this value

		/// <summary>
		/// Solrovia 1064 IO controller.
		/// </summary>
		Solrovia1064IO = 12, // Do not change this value

		/// <summary>
		/// Solrovia Plus 1065 (elevator) controller.
		/// </summary>
		Solrovia1065 = 13, // Do not change this value

		/// <summary>
		/// Solrovia 1067 controller.
		/// </summary>
		Solrovia1067 = 14, // Do not change this value

		/// <summary>
		/// Solrovia 1068 controller.
		/// </summary>
		Solrovia1068 = 15, // Do not change this value

		/// <summary>
		/// Solrovia 1076VC controller.
		/// </summary>
		Solrovia1076VC = 16, // Do not change this value

		/// <summary>
		/// Solrovia 1076 Cri controller.
		/// </summary>
		Solrovia1076Cri = 17, // Do not change this value

		/// <summary>
		/// Solrovia 1076IO controller.
		/// </summary>
		Solrovia1076IO = 18, // Do not change this value

		/// <summary>
		/// Solrovia Inovonics device.
		/// </summary>
		SolroviaInovonics = 19, // Do not change

		/// <summary>
		/// Third party device
		/// </summary>
		ThirdPartyDevice = 20, // Do not change

		/// <summary>
		/// Solrovia Plus 1065 (elevator) controller version E.
		/// </summary>
		Solrovia1065EC = 21, // Do not change

		/// <summary>
		/// Solrovia 1064 E.F.M controller.
		/// </summary>
		Solrovia1064Efm = 22, // Do not change this value

		/// <summary>
		/// Solrovia Plus 1065 (elevator) controller version E.F.M.
		/// </summary>
		Solrovia1065Efm = 23, // Do not change

		/// <summary>
		/// Solrovia 8203 O-Series controller.
		/// </summary>
		Solrovia8203O = 24, // Do not change

		/// <summary>
		/// Solrovia 8204 I-Series controller.
		/// </summary>
		Solrovia8204I = 25, // Do not change

		/// <summary>
		/// Solrovia 8501 controller.
		/// </summary>
		Solrovia8501 = 26, // Do not change

		/// <summary>
		/// Solrovia Integrated Smart Alarm Relay Terminal
		/// </summary>
		SolroviaSart = 27, // Do not change

		/// <summary>
		/// Solrovia Iris Scanner System
		/// </summary>
		SolroviaIris = 28, // Do not change

		/// <summary>
		/// Solrovia Safe Monitor System
		/// </summary>
		SolroviaOnSafe = 29, // Do not change

		/// <summary>
		/// Solrovia Spider Lock System
		/// </summary>
		SolroviaSpiderLock = 30, // Do not change

		/// <summary>
		/// Solrovia 8601 D-Series Door Controller with Centrally Redundant Intelligence
		/// </summary>
		Solrovia8601Cri = 31, // Do not change

		/// <summary>
		/// Solrovia 8201 C-Series controller.
		/// </summary>
		Solrovia8201 = 32, // Do not change

		/// <summary>
		/// Solrovia 8205 E-Series controller.
		/// </summary>
		Solrovia8205 = 33, // Do not change

		/// <summary>
		/// Solrovia 8207 F-Series controller.
		/// </summary>
		Solrovia8207 = 34, // Do not change

		/// <summary>
		/// Solrovia 8209 S-Series controller.
		/// </summary>
		Solrovia8209 = 35, // Do not change

		/// <summary>
		/// Solrovia 8303 O-Series controller.
		/// </summary>
		Solrovia8303 = 36, // Do not change

		/// <summary>
		/// Solrovia 8502 I-Series controller.
		/// </summary>
		Solrovia8502 = 37, // Do not change

		// Legacy controllers and 1064 variants the site objects name.
		DCP800 = 38,
		Jaguar = 39,
		Leopard = 40,
		Serval = 41,
		Solrovia1064B = 42,
		Solrovia1064Oem = 43,

		// Names the protocol-service settings (040) use.
		RB100 = 44,
		RB2000 = 45,
		InfairvisionAccessControll = 46,
		VSRack = 47,

		// Names the status cache (048) uses.
		Codan_8002 = 48,
		LPlus = 49,
		LPlus_5k = 50,
		PXCL = 51,
		XIC = 52,
		// Names the translation configuration (066) uses.
		SolroviaMPC = 53,
		SolroviaInovonic = 54,
		OneOhFiveAcm = 55,
		Solrovia8100 = 56,
		Solrovia30XX = 57,
		SolroviaXnetGen2 = 58,
		SolroviaXnetGen1 = 59,
		Solrovia1067Enh = 60,
		P1064CardReader = 61,
		P1064IoModule = 62,
		P1065SigsModule = 63,
		P1067Relay8 = 64,
		P1068IPCamera = 65,
		P1076CindionCardReader = 66,
		P1076CindionIoModule = 67,
		InovonicsModule = 68,
		P8501ConditionMonitor = 69,
		SpiderLock = 70,
		SOLROVIA1061 = Solrovia1061,
		SOLROVIA1062 = Solrovia1062,
		IN3 = 73,
		None = 74,
		Solrovia1064 = 75,
		InovonicWireless = 76,
		SOLROVIA5000 = 77,
		Above48Input = 78,
	}
}
