using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    /// <summary>Specifies the timing and audio information for a device.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public unsafe struct OutputSignalPeriod
    {
        public byte DelayTime;
        public byte PulseWidth;
        public byte RepeatTime;
        public byte OffDelayTime;
    }
}
