/*
 * Four bytes in fixed order: smoke pre-alarm and alarm offsets first, then heat pre-alarm and
 * alarm levels.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct CombinedDecisionAlgorithm
    {
        //Defined by A&E parameters
        public byte SmokePreAlarmOffset;

        public byte SmokeAlarmOffset;

        public byte HeatPreAlarmLevel;

        public byte HeatAlarmLevel;
    }
}
