/*
 * Holds zone and address as two 16-bit values, laid out as four bytes.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddress
    {
        public ushort Zone;
        public ushort Address;
    }
}
