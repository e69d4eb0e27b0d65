/*
 * Four bytes in order: main algorithm, alternative algorithm, time channel and an unused fourth
 * byte.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_2_0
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
