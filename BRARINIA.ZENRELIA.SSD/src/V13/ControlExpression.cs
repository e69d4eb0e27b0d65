/*
 * Identifier and operator bytes, then three 16-bit parameters at offsets 2, 4 and 6, and two
 * single bytes at 8 and 9.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V13
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlExpression
    {
        public byte Identifier;
        public byte Operator;
        public ushort Parameter0;
        public ushort Parameter1;
        public ushort Parameter2;
        public byte Parameter3;
        public byte Parameter4;
    }
}
