/*
 * Four 16-bit timing values, delay, pulse width, repeat and off-delay, laid back to back in eight
 * bytes.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_7_0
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
