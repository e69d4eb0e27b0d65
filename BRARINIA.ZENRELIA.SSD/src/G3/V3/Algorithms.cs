using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.G3.V3
{
    // The algorithm records that AlgorithmUnion overlays, as in the versions beside this one.
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ClassicAlgorithm
    {
        public byte PreAlarmOffset;
        public byte AlarmOffset;
        public byte MuchSmokeAlarmOffset;
        public byte SamplingsInterval;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SmokeAlgorithm
    {
        public byte PreAlarmOffset;
        public byte AlarmOffset;
        public byte MuchSmokeAlarmOffset;
        public byte SmoulderingOffset;
        public byte MaxStep;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FixedAlgorithm
    {
        public byte PreAlarmLevel;
        public byte AlarmLevel;
        public byte HeavyAlarmLevel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DiffFixedAlgorithm
    {
        public byte PreAlarmLevel;
        public byte AlarmLevel;
        public byte HeavyAlarmLevel;
        public byte RiseTime;
        public byte StepDown;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct CombinedDecisionAlgorithm
    {
        public byte SmokePreAlarmOffset;
        public byte SmokeAlarmOffset;
        public byte HeatPreAlarmLevel;
        public byte HeatAlarmLevel;
    }
}
