/*
 * Three level bytes followed by rise time and step-down bytes, five bytes in total with no
 * padding.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V12
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DiffFixedAlgorithm
    {
        public byte PreAlarmLevel;
        public byte AlarmLevel;
        public byte HeavyAlarmLevel;
        public byte RiseTime;
        public byte StepDown;
    }
}
