/*
 * Two smoke offset bytes then two heat level bytes, four bytes in all with no padding.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V12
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
