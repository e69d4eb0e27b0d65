/*
 * Control unit number followed by key cabinet number, two bytes in total with no padding.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_3_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct KeyCabinetInput
    {
        public byte ControlUnitNumber;
        public byte KeyCabinetNumber;
    }
}
