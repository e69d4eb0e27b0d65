namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Codes do not match ZendenexDeviceLoopDeviceType; Solrovia1064Cri is 0x0D here but 14 there.
	/// </summary>
	public enum ZendenexDeviceType
	{
		// User visible values (can be changed for user interface purposes)
		Undefined = 0x00, // Not a valid device type. It could be defined in the expansion board position but yet to be references in any object.
		/// <summary>
		/// InputMezzanineCard and OutputMezzanineCard take codes 0x01 and 0x02.
		/// </summary>
		InputMezzanineCard = 0x01, // v7.3.7.1
		OutputMezzanineCard = 0x02, // v7.3.7.1
		/// <summary>
		/// Deprecated spare codes keep their numbers so later codes do not shift.
		/// </summary>
		Spare1 = 0x03, // DEPRECATED, CCB Serial Remote PAD. Added cpcv3.0
		Spare2 = 0x04,// DEPRECATED, CCB Parallel Output PAD. Added cpcv3.0
		Solrovia1030 = 0x05, // 3rd party local intelligent panel
		CameraController = 0x06,// DEPRECATED, Used in locator table for cctv. Added cpcv3.0
		InovonicsInput1 = 0x07,// v7.3.7.1, CCB Active Input on expansion, used to be 'Operationally Spare, added cpcv3.0
		ThirdPartyPanel = 0x08,
		Solrovia1061Keypad = 0x09,
		Solrovia1065 = 0x0A,
		Spare3 = 0x0B,			// Added cpc v3.0
		Spare4 = 0x0C,          // Added cpc v3.0

		Solrovia1064Cri = 0x0D,
		Solrovia1064IO = 0x0E,
		IrisPanel = 0x0F,
		Solrovia1062Keypad = 0x10,	
		SolroviaWitnessSlave = 0x11,
		Solrovia1067Cri = 0x12,
		Solrovia1068IO = 0x13,
		Spare5 = 0x14,			// Added cpc v3.0
		Solrovia1074DiallerInterface = 0x15,	// v7.0
        Solrovia1076VaultController = 0x16,
        InovonicsInput2 = 0x17,			// v7.3.7.1, CCB Active Input on expansion, used to be 'Operationally Spare, added cpcv3.0
        Solrovia1076IO = 0x18,
        OnSafe = 0x19,	                // v7.0
        /// <summary>
        /// Codes 0x1A to 0x1C have no member.
        /// </summary>
        Solrovia8501IO = 0x1D,
        Sart = 0x1E, 					// v8.4 SART back to CCB has no expansion card
        SpiderLock = 0x1F,				// v8.5 SPIDERLOCK back to CCB has no expansion card, native serial driver is used
        /// <summary>
        /// Highest code is 0x20.
        /// </summary>
        Solrovia8601Cri = 0x20,
		// Names the translation configuration (066) uses.
		VaultDevice = 33,
		DigitalKeypad = 34,
		KeypadIO = 35,
		Solrovia1350NetworkPc = 36,
		SolroviaMasterChassis = 37,
		SolroviaInputExtensionChassis = 38,
		DiCryptDescrambler = 39,
		DiCryptIndigoInterface = 40,
		KeypadAlarmInputOutput = 41,
		BiometricInterfaceDegton = 42,
		SupervisoryInput = 43,
		SarCrypt8SupervisedInputInterface = 44,
		InovonicsPs = 45,
		Solrovia3rdPartySerialDevice = 46,
		IrisBiometricInterface = 47,
		SmartCardReaderModule = 48,
		ScramblerAccessRestControl = 49,
		ClosedTVonSafe = 50,
		AlarmedLockAndKeySafeControl = 51,
		CryptSmallDevice = 52,
		None = 53,
		Input = 54,
		Input16Bit = 55,
		Reader = 56,
		Keypad = 57,
		Output8Bit = 58,
		FourInput = 59,
		Exit = 60,
		DoubleKeypad = 61,
		SevenSegmentDisplay = 62,
		DoorController = 63,
		VideoController = 64,
		FourRelay = 65,
	}
}
