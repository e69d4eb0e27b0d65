/*
 * Five one-byte settings, three alarm levels then rise time and step down, overlaid in
 * AlgorithmUnion.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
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
