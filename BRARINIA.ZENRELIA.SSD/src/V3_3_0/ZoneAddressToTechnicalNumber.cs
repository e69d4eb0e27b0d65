/*
 * A 16-bit zone at offset 0, then address, loop, loop address and Dummy bytes, six bytes overall.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_3_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddressToTechnicalNumber
    {
        public ushort Zone;
        public byte Address;
        public byte Loop;
        public byte LoopAddress;
        public byte Dummy;
    }
}
