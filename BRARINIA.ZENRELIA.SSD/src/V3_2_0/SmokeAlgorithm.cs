/*
 * Five one-byte smoke settings placed back to back at offsets 0 to 4, forming a five-byte block.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_2_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SmokeAlgorithm
    {
        public byte PreAlarmOffset;
        public byte AlarmOffset;
        public byte MuchSmokeAlarmOffset;
        public byte SmoulderingOffset;
        public byte MaxStep;
    }
}
