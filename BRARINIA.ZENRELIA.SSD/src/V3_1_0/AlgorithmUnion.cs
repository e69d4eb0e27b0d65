/*
 * Overlays five algorithm layouts at offset zero, so writing one view changes what the others
 * read; its size is five bytes.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_1_0
{
    [StructLayout(LayoutKind.Explicit)]
    public struct AlgorithmUnion
    {
        [FieldOffset(0)] public ClassicAlgorithm Classic;
        [FieldOffset(0)] public SmokeAlgorithm Smoke;
        [FieldOffset(0)] public FixedAlgorithm Fixed;
        [FieldOffset(0)] public DiffFixedAlgorithm DiffFixed;
        [FieldOffset(0)] public CombinedDecisionAlgorithm Combined;
    }
}
