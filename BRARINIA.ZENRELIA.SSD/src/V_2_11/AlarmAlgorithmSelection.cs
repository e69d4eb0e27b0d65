/*
 * Four one-byte fields: main alarm algorithm, alternative algorithm, time channel, and a byte that
 * only fills the record.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public unsafe struct AlarmAlgorithmSelection
    {
        public byte AlarmAlgorithm;
        public byte AlternativeAlarmAlgorithm;
        public byte TimeChannel;
        public byte NotUsed;
    }
}
