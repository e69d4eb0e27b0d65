/*
 * Three offset bytes followed by a sampling interval byte, giving a packed four-byte block.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V12
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ClassicAlgorithm
    {
        public byte PreAlarmOffset;
        public byte AlarmOffset;
        public byte MuchSmokeAlarmOffset;
        public byte SamplingsInterval;
    }
}
