/*
 * Delay, pulse width, repeat and off-delay times as four 16-bit values, eight bytes in total.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V13
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OutputSignalPeriod
    {
        public ushort DelayTime;
        public ushort PulseWidth;
        public ushort RepeatTime;
        public ushort OffDelayTime;
    }
}
