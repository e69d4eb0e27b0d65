/*
 * Packs an alarm algorithm choice, its alternative, a time channel and a spare byte into four
 * bytes, in that order.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlarmAlgorithmSelection
    {
        public byte AlarmAlgorithm;

        public byte AlternativeAlarmAlgorithm;

        public byte TimeChannel;

        public byte NotUsed;
    }
}
