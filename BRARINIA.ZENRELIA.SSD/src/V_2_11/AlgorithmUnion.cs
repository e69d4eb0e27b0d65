/*
 * All five algorithm parameter structs share offset zero, so the stored bytes can be read as
 * whichever layout applies.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
	[StructLayout(LayoutKind.Explicit)]
    public struct AlgorithmUnion
    {
        /// <summary>
        /// Setting one member overwrites what the others hold.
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
