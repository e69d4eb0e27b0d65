/*
 * Four one-byte settings, two smoke offsets followed by two heat levels, read through
 * AlgorithmUnion.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct CombinedDecisionAlgorithm
    {
        public byte SmokePreAlarmOffset;
        public byte SmokeAlarmOffset;

        public byte HeatPreAlarmLevel;
        public byte HeatAlarmLevel;
    }
}
