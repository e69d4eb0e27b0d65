/*
 * Places five algorithm parameter structs at offset zero, so one block of bytes can be read as any
 * of them.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    [StructLayout(LayoutKind.Explicit)]
    public struct AlgorithmUnion
    {
        /// <summary>
        /// Writing any one member changes what every other member reads.
        /// </summary>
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
    };
}
