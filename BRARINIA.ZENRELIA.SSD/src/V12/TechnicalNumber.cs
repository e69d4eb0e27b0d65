/*
 * Control unit, loop and address bytes, with a private fourth byte that pads the block to four.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V12
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TechnicalNumber //4B
    {
        public byte ControlUnit;
        public byte Loop;
        public byte Address;
        private byte Dummy;
    }
}
