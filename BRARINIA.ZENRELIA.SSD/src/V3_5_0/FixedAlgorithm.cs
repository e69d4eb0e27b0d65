/*
 * Three one-byte thresholds laid out as pre-alarm, alarm, then heavy alarm level.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_5_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FixedAlgorithm
    {
        //Defined by A&E parameters
        public byte PreAlarmLevel;

        public byte AlarmLevel;

        public byte HeavyAlarmLevel;
    }
}
