/*
 * Packs an identifier, an operator and five parameters into a ten-byte record.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    /// <summary>Defines one line of control expression.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public unsafe struct ControlExpression
    {
        public byte Identifier;
        public byte Operator;
        /// <summary>
        /// Starts at offset 2, so the three ushorts need no padding.
        /// </summary>
        public ushort Parameter0;
        public ushort Parameter1;
        public ushort Parameter2;
        public byte Parameter3;
        public byte Parameter4;
    }
}
