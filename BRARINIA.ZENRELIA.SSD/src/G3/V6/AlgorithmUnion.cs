/*
 * Overlays five algorithm parameter structs at byte 0, so the struct spans its largest member and
 * each view reads the same bytes.
 */
using System.Runtime.InteropServices;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using V2 = BRARINIA.ZENRELIA.SSD.G3.V2;

namespace BRARINIA.ZENRELIA.SSD.G3.V6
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
