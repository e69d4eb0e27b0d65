/*
 * Two layouts: a zone and address as two 16-bit values, and a six-byte mapping to loop and loop
 * address.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ZoneAddress
    {
        public ushort Zone;
        public ushort Address;        
    }

    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ZoneAddressToTechnicalNumber
    {
        public ushort Zone;             // 0-999
        /// <summary>
        /// One byte here but two in ZoneAddress, so address values above 255 do not fit.
        /// </summary>
        public byte Address;            // Physical connection address
        public byte Loop;               // 0-159, or 0=ControlUnit input
        public byte LoopAddress;        // 0-250, or 0 if ControlUnit input
        public byte Dummy;              // = 0
    }
}
