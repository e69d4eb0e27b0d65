/*
 * Zone and address as two 16-bit values at offsets 0 and 2, four bytes in total.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_0_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddress
    {
        public ushort Zone;
        public ushort Address;
    }
}
