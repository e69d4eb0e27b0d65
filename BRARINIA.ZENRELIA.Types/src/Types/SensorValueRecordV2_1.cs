using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// The sensor information record of protocol V2.1 as the panel sends it: the loop-unit type byte
    /// followed by the values of that unit type. The panel's exact layout of this record is not in
    /// the repository: each value is taken as one byte, in the order the V2.0 record
    /// (SensorReplyData.FromByteArrayReader) reads them; the variants share the bytes after the type.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct SensorValueRecordV2_1
    {
        [FieldOffset(0)] public byte _TypeOfLoopUnit;
        [FieldOffset(1)] public ClassicDetector23xxValues _ClassicDetector23xx;
        [FieldOffset(1)] public HeatDetector3308Values _HeatDetector3308;
        [FieldOffset(1)] public SmokeDetector4301Values _SmokeDetector4301;
        [FieldOffset(1)] public SmokeDetector4401Values _SmokeDetector4401;
        [FieldOffset(1)] public MultiDetector4300Values _MultiDetector4300;
        [FieldOffset(1)] public MultiDetector4400Values _MultiDetector4400;
        [FieldOffset(1)] public MultiDetectorWithCO4402Values _MultiDetectorWithCO4402;
        [FieldOffset(1)] public HeatDetector4400IValues _HeatDetector4400I;
        [FieldOffset(1)] public SmokeDetector4401iValues _SmokeDetector4401i;
        [FieldOffset(1)] public MultiDetector4400IValues _MultiDetector4400I;
        [FieldOffset(1)] public SmokeDetector5401iValues _SmokeDetector5401i;
        [FieldOffset(1)] public MultiDetector5400IValues _MultiDetector5400I;

        public SensorValueRecordV2_1(byte TypeOfLoopUnit) : this()
        {
            _TypeOfLoopUnit = TypeOfLoopUnit;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClassicDetector23xxValues
        {
            public byte _MomentaryValue;
            public byte _WeeklyAverage;
            public byte _CurrentAlgorithm;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HeatDetector3308Values
        {
            public byte _MomentaryValue;
            public byte _MinValue;
            public byte _MaxValue;
            public byte _CurrentAlgorithm;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SmokeDetector4301Values
        {
            public byte _MomentaryValue;
            public byte _WeeklyAverage;
            public byte _PerformanceFactor;
            public byte _MinValue;
            public byte _MaxValue;
            public byte _CurrentAlgorithm;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SmokeDetector4401Values
        {
            public byte _MomentaryValue;
            public byte _WeeklyAverage;
            public byte _PerformanceFactor;
            public byte _MinValue;
            public byte _MaxValue;
            public byte _CurrentAlgorithm;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiDetector4300Values
        {
            public byte _MomentaryValueSmoke;
            public byte _WeeklyAverageSmoke;
            public byte _PerformanceFactorSmoke;
            public byte _MinValueSmoke;
            public byte _MaxValueSmoke;
            public byte _CurrentAlgorithmSmoke;
            public byte _MomentaryValueHeat;
            public byte _MinValueHeat;
            public byte _MaxValueHeat;
            public byte _CurrentAlgorithmHeat;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiDetector4400Values
        {
            public byte _MomentaryValueSmoke;
            public byte _WeeklyAverageSmoke;
            public byte _PerformanceFactorSmoke;
            public byte _MinValueSmoke;
            public byte _MaxValueSmoke;
            public byte _CurrentAlgorithm;
            public byte _MomentaryValueHeat;
            public byte _MinValueHeat;
            public byte _MaxValueHeat;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiDetectorWithCO4402Values
        {
            public byte _MomentaryValueSmoke;
            public byte _WeeklyAverageSmoke;
            public byte _PerformanceFactorSmoke;
            public byte _MinValueSmoke;
            public byte _MaxValueSmoke;
            public byte _MomentaryValueHeat;
            public byte _MinValueHeat;
            public byte _MaxValueHeat;
            public byte _MomentaryValueCO;
            public byte _WeeklyAverageCO;
            public byte _NoOfMonthsLeft;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HeatDetector4400IValues
        {
            public byte _MomentaryValue;
            public byte _MinValue;
            public byte _MaxValue;
            public byte _CurrentAlgorithm;
            public byte _InstallYear;
            public byte _InstallMonth;
            public byte _InstallDate;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SmokeDetector4401iValues
        {
            public byte _MomentaryValue;
            public byte _WeeklyAverage;
            public byte _PerformanceFactor;
            public byte _MinValue;
            public byte _MaxValue;
            public byte _CurrentAlgorithm;
            public byte _InstallYear;
            public byte _InstallMonth;
            public byte _InstallDate;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiDetector4400IValues
        {
            public byte _MomentaryValueSmoke;
            public byte _WeeklyAverageSmoke;
            public byte _MinValueSmoke;
            public byte _MaxValueSmoke;
            public byte _PerformanceFactorSmoke;
            public byte _CurrentAlgorithmBit2;
            public byte _CurrentAlgorithmBit1;
            public byte _CurrentAlgorithmBit0;
            public byte _MomentaryValueHeat;
            public byte _MinValueHeat;
            public byte _MaxValueHeat;
            public byte _InstallYear;
            public byte _InstallMonth;
            public byte _InstallDate;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SmokeDetector5401iValues
        {
            public byte _MomentaryValue;
            public byte _WeeklyAverage;
            public byte _PerformanceFactor;
            public byte _MinValue;
            public byte _MaxValue;
            public byte _CurrentAlgorithm;
            public byte _InstallYear;
            public byte _InstallMonth;
            public byte _InstallDate;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiDetector5400IValues
        {
            public byte _MomentaryValueSmoke;
            public byte _WeeklyAverageSmoke;
            public byte _MinValueSmoke;
            public byte _MaxValueSmoke;
            public byte _PerformanceFactorSmoke;
            public byte _CurrentAlgorithmBit2;
            public byte _CurrentAlgorithmBit1;
            public byte _CurrentAlgorithmBit0;
            public byte _MomentaryValueHeat;
            public byte _MinValueHeat;
            public byte _MaxValueHeat;
            public byte _InstallYear;
            public byte _InstallMonth;
            public byte _InstallDate;
        }
    }
}
