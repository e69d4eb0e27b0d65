/*
 * Declares the exit light type enum, plain byte records for sensor values of three detector
 * families, and an interface through which a sensor reply exposes its readings in converted units
 * and with its timing and validity flags. None of these types holds logic, so any reading, scaling
 * and filling of them is done by code that uses them.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.Types
{
	#region Detector21xxSensorValueRecords

	/// <summary>
	/// Values may be stored as numbers, so new types should be appended rather than inserted.
	/// </summary>
	public enum ExitLightType
	{
		/// <summary>
		/// ExitLight is 0, the default value of the enum, so a field of this type that is never set
		/// reads as ExitLight.
		/// </summary>
		ExitLight		= 0,
 		EmergencyLight	= 1,
		ExitLightMXE		= 2, 
        ExitLightMXER		= 3, 
		EmergencyLightMXL           = 4,
		// Further names the callers use.
		Addressable_Escalator_Sign = 5,
		Addressable_Exit_Light = 6,
		Addressable_Warning_Light = 7,
		Arrow = 8,
		AudioVisualExitLight = 9,
		BLUE = 10,
		CENTER = 11,
		ClassicBiLux = 12,
		ClassicUniLux = 13,
		ClearingLight = 14,
		ClearingLightWithChevronSign = 15,
		Continuous = 16,
		Conventional_Escalator = 17,
		Conventional_Exit_Light = 18,
		DELAYED_EXIT_LIGHT_SC_3K3 = 19,
		DOTLIGHT_ROUTE = 20,
		DTS = 21,
		Di311_U1 = 22,
		Directional = 23,
		DynamicAndFlashingExitLight = 24,
		DynamicExitLight = 25,
		EL4430 = 26,
		EN4438 = 27,
		EN60598 = 28,
		EN_3820 = 29,
		EN_3821 = 30,
		EN_3840 = 31,
		EXIT_LIGHT_ISO = 32,
		EXIT_LIGHT_NC = 33,
		EXIT_LIGHT_SC = 34,
		EXTH = 35,
		Emergency = 36,
		EmergencyLightMXEM = 37,
		ExitEmer1524E = 38,
		ExitFourArrows = 39,
		ExitLeftArrow = 40,
		ExitLight4417 = 41,
		ExitLight4427 = 42,
		ExitLight5439ccw = 43,
		ExitLight5439cw = 44,
		ExitLight9922 = 45,
		ExitLight9922NR = 46,
		ExitLightBeam7055L = 47,
		ExitRightArrow = 48,
		FMA8822 = 49,
		FMA8822R = 50,
		FN1070 = 51,
		FORCED_ISO = 52,
		Flashing = 53,
		GREEN = 54,
		GREEN_9922 = 55,
		GREEN_9922Translucent = 56,
		General = 57,
		HYBRID = 58,
		IO2001 = 59,
		IO3003 = 60,
		Intergrated = 61,
		KAC = 62,
		LEFT = 63,
		Legacy = 64,
		MXE = 65,
		MXEE = 66,
		MXEO = 67,
		MXER = 68,
		MXL = 69,
		NewBiLux = 70,
		NewInternational = 71,
		NewUniLux = 72,
		NoTestFunction = 73,
		NoTestFunctionStayOn = 74,
		OSE_OPTICAL = 75,
		OSE_WOSTA_EPL = 76,
		OldExitLight_deprecated = 77,
		OneApproachBlocked = 78,
		RIGHT = 79,
		RS1171 = 80,
		RunningMan = 81,
		S377ExitLightType = 82,
		S377IsolatedExitLightType = 83,
		S4463ExitLightType = 84,
		S4464ExitLightType = 85,
		S9922ExitLightType = 86,
		SD1601 = 87,
		SingleLED = 88,
		SingleTerminationRunningMan = 89,
		StaticDoorOperatedExitLight = 90,
		StaticExitLight = 91,
		StaticFlashingExitLight = 92,
		TRANSLUCENT = 93,
		TemporalThreeWireWorkmate = 94,
		TestFunctionInput = 95,
		TestFunctionInputStayOn = 96,
		ThreeWire = 97,
		TimedExitLight = 98,
		TwoApproachesBlocked = 99,
		TwoWire = 100,
		TwoWireLocalSwitch = 101,
		TwoWireWorkmate = 102,
		UltraShort = 103,
		UltraShortLast = 104,
		VisualExitLight = 105,
		Wall = 106,
		ZENRELIA = 107,
		Zone3500 = 108,
		eFourWire = 109,
		eFourWireLedStatus = 110,
		eFourWireLedStatusCaret = 111,
		eTwoWire = 112,
		eTwoWireLedStatus = 113,
		eZER301 = 114,
		eZER901 = 115,
		/// <summary>
		/// The highest value is 116, so an appended member would take 117.
		/// </summary>
		eZERA502 = 116,
	}

	#endregion Detector21xxSensorValueRecords

	#region Detector23xxSensorValueRecord

	/// <summary>
	/// Fields are one raw byte each, so any conversion to physical units happens elsewhere.
	/// </summary>
	public struct ClassicDetector23xxSensorValueRecord
	{
		/// <summary>
		/// Each field holds 0..255, and a new record starts with every field at zero.
		/// </summary>
		public byte _MomentaryValue;
		public byte _WeeklyAverage;
		public byte _CurrentAlgorithm;
	}
	#endregion Detector23xxSensorValueRecord
	#region Detector3308SensorValueRecord

	/// <summary>
	/// Field order is momentary, min, max, algorithm, the same first four bytes as the 4400I record
	/// below.
	/// </summary>
	public struct HeatDetector3308SensorValueRecord
	{
		public byte	_MomentaryValue;
		public byte _MinValue;
		public byte _MaxValue;
		public byte _CurrentAlgorithm;
	}

	#endregion Detector3308SensorValueRecord
	#region Detector4400ISensorValueRecord

	/// <summary>
	/// Install date is held as separate year, month and day bytes.
	/// </summary>
	public struct HeatDetector4400ISensorValueRecord
	{
		public byte	_MomentaryValue;
		public byte _MinValue;
		public byte _MaxValue;
		public byte _CurrentAlgorithm;
		/// <summary>
		/// Being single bytes, year, month and day each hold at most 255; building the interface's
		/// DateTime InstallDate from them is left to the implementer.
		/// </summary>
		public byte _InstallYear;
		public byte _InstallMonth;
		public byte _InstallDate;
	}

	#endregion Detector4400ISensorValueRecord

	#region ISensorReplyData
	/// <summary>
	/// Readings are exposed as converted units: degrees Celsius, percent per meter and ppm.
	/// Algorithms and counts are exposed as ints.
	/// </summary>
	public interface ISensorReplyData
	{
		/// <summary>
		/// Heat and smoke readings have separate members, so one reply carries both sets side by
		/// side.
		/// </summary>
		int CurrentAlgorithmHeat {get;}
		int CurrentAlgorithmSmoke {get;}

		float MaxValueHeatCelcius {get;}
		float MaxValueSmokePercentPerMeter {get;}

		float MinValueHeatCelcius {get;}
		float MinValueSmokePercentPerMeter {get;}

		float MomentaryValueHeatCelcius {get;}
		float MomentaryValueSmokeInPercentPerMeter {get;}

		float PerformanceFactorSmokePercentPerMeter {get;}

 		/// <summary>
 		/// TechNo has the TechnicalNumber type, while the property below, which shares that type's
 		/// name, returns a string.
 		/// </summary>
 		TechnicalNumber TechNo {get;}

		string TechnicalNumber {get;}

		bool TimedOut {get;}

		/// <summary>
		/// The time is exposed twice, as a DateTime and as text with seconds.
		/// </summary>
		System.DateTime TimeStamp {get;}
 	
 		string TimeStampWithSeconds { get; }

	 	eLoopUnitType TypeOfLoopUnit {get;}

		bool Valid {get;}

		float WeeklyAverageSmokeInPercentPerMeter {get;}

		/// <summary>
		/// CO readings are floats in ppm, while the months left is a whole number.
		/// </summary>
		float MomentaryValueCOInPPM {get;}
		float WeeklyAverageCOInPPM {get;}
		int NumberOfMonthsLeftCO {get;}
        System.DateTime InstallDate { get; }
	}
	#endregion
}
