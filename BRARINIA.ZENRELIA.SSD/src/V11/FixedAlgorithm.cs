/*
 * Pre-alarm, alarm and heavy-alarm level bytes, stored in order as a packed three-byte block.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V11
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FixedAlgorithm
    {
        public byte PreAlarmLevel;
        public byte AlarmLevel;
        public byte HeavyAlarmLevel;
    }
}
