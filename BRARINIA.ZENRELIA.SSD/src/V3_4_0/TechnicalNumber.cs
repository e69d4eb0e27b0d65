/*
 * Three public bytes plus a private pad byte form four bytes; the pad cannot be set from outside.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TechnicalNumber
    {
        public byte ControlUnit;
        public byte Loop;
        public byte Address;
        byte Dummy; // = 0
    }
}
