using System;

namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// The sensor values a loop unit sent in reply to a sensor information request, as the
    /// client hands them on. The panel reports smoke in %/m, heat in degrees Celsius and CO in
    /// ppm, one unit per step; the values are given as they came.
    /// </summary>
    public class SensorReplyData : ISensorReplyData
    {
        private readonly SensorValueRecord _Record;

        public SensorReplyData(TechnicalNumber theTechNo, SensorValueRecord theRecord)
        {
            TechNo = theTechNo;
            _Record = theRecord ?? new SensorValueRecord();
            TimeStamp = DateTime.Now;
        }

        public TechnicalNumber TechNo { get; }

        public string TechnicalNumber => TechNo.ToString();

        /// <summary>A reply never timed out; the request handler reports a missing reply itself.</summary>
        public bool TimedOut => false;

        public DateTime TimeStamp { get; }

        public string TimeStampWithSeconds => TimeStamp.ToString("yyyy-MM-dd HH:mm:ss");

        public eLoopUnitType TypeOfLoopUnit => _Record.TypeOfLoopUnit;

        public bool Valid => _Record.Valid;

        public int CurrentAlgorithmHeat => _Record.CurrentAlgorithmHeat;

        public int CurrentAlgorithmSmoke => _Record.CurrentAlgorithmSmoke;

        public float MaxValueHeatCelcius => _Record.MaxValueHeat;

        public float MaxValueSmokePercentPerMeter => _Record.MaxValueSmoke;

        public float MinValueHeatCelcius => _Record.MinValueHeat;

        public float MinValueSmokePercentPerMeter => _Record.MinValueSmoke;

        public float MomentaryValueHeatCelcius => _Record.MomentaryValueHeat;

        public float MomentaryValueSmokeInPercentPerMeter => _Record.MomentaryValueSmoke;

        public float PerformanceFactorSmokePercentPerMeter => _Record.PerformanceFactorSmoke;

        public float WeeklyAverageSmokeInPercentPerMeter => _Record.WeeklyAverageSmoke;

        public float MomentaryValueCOInPPM => _Record.MomentaryValueCO;

        public float WeeklyAverageCOInPPM => _Record.WeeklyAverageCO;

        public int NumberOfMonthsLeftCO => _Record.NumberOfMonthsLeftCO;

        public DateTime InstallDate => _Record.InstallDate;
    }
}
