/*
 * Overlays five algorithm parameter structs at offset 0, so the same bytes can be read through any
 * view, and writing one view overwrites the others.
 */
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSD.System128.V6 {
    [StructLayout(LayoutKind.Explicit)]
    public struct AlgorithmUnion {
        [FieldOffsetAttribute(0)] public ClassicAlgorithm Classic;
        [FieldOffsetAttribute(0)] public SmokeAlgorithm   Smoke;
        [FieldOffsetAttribute(0)] public FixedAlgorithm   Fixed;
        [FieldOffsetAttribute(0)] public DiffFixedAlgorithm DiffFixed;
        [FieldOffsetAttribute(0)] public CombinedDecisionAlgorithm Combined;
    }
}
