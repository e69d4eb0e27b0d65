/*
 * Holds control unit, loop and address as single bytes, padded to four bytes.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TechnicalNumber
    {
        public byte ControlUnit;
        public byte Loop;
        public byte Address;
        /// <summary>
        /// Only fills the record to an even size.
        /// </summary>
        private byte Dummy;
    }
}
