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
		ExitLight		= 0,
 		EmergencyLight	= 1,
		ExitLightMXE		= 2, 
        ExitLightMXER		= 3, 
		EmergencyLightMXL           = 4
	}

	#endregion Detector21xxSensorValueRecords

	#region Detector23xxSensorValueRecord

	/// <summary>
	/// Fields are one raw byte each, so any conversion to physical units happens elsewhere.
	/// </summary>
	public struct ClassicDetector23xxSensorValueRecord
	{
		public byte _MomentaryValue;
		public byte _WeeklyAverage;
		public byte _CurrentAlgorithm;
	}
	#endregion Detector23xxSensorValueRecord
	#region Detector3308SensorValueRecord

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
		int CurrentAlgorithmHeat {get;}
		int CurrentAlgorithmSmoke {get;}

		float MaxValueHeatCelcius {get;}
		float MaxValueSmokePercentPerMeter {get;}

		float MinValueHeatCelcius {get;}
		float MinValueSmokePercentPerMeter {get;}

		float MomentaryValueHeatCelcius {get;}
		float MomentaryValueSmokeInPercentPerMeter {get;}

		float PerformanceFactorSmokePercentPerMeter {get;}

 		TechnicalNumber TechNo {get;}

		string TechnicalNumber {get;}

		bool TimedOut {get;}

		System.DateTime TimeStamp {get;}
 	
 		string TimeStampWithSeconds { get; }

	 	eLoopUnitType TypeOfLoopUnit {get;}

		bool Valid {get;}

		float WeeklyAverageSmokeInPercentPerMeter {get;}

		float MomentaryValueCOInPPM {get;}
		float WeeklyAverageCOInPPM {get;}
		int NumberOfMonthsLeftCO {get;}
        System.DateTime InstallDate { get; }
	}
	#endregion
}
