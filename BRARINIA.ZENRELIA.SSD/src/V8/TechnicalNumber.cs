/*
 * Holds control unit, loop and address as single bytes in a four-byte record.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TechnicalNumber
    {
        public byte ControlUnit;
        public byte Loop;
        public byte Address;
        /// <summary>
        /// Keeps the record size even.
        /// </summary>
        private byte Dummy;
    }
}
