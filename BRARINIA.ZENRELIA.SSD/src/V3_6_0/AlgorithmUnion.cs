/*
 * Overlays five algorithm parameter layouts at offset zero, so one block of bytes is read through
 * whichever view applies; writing one view changes what the others read.
 */
using System.Runtime.InteropServices;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.SSD.V3_6_0
{
    [StructLayout(LayoutKind.Explicit)]
    public struct AlgorithmUnion
    {
        [FieldOffset(0)]
        public ClassicAlgorithm Classic;

        [FieldOffset(0)]
        public SmokeAlgorithm Smoke;

        [FieldOffset(0)]
        public FixedAlgorithm Fixed;

        [FieldOffset(0)]
        public DiffFixedAlgorithm DiffFixed;

        [FieldOffset(0)]
        public CombinedDecisionAlgorithm Combined;
    }
}
