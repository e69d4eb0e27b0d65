/*
 * Holds a 16-bit zone at offset 0, then address, loop and loop address bytes at offsets 2 to 4,
 * six bytes in all.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddressToTechnicalNumber
    {
        public ushort Zone;
        public byte Address;
        public byte Loop;
        public byte LoopAddress;
        public byte Dummy; // Pad to word boundary
    }
}
