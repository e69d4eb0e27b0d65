/*
 * Two-byte record naming a key cabinet by control unit number and cabinet number.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct KeyCabinetInput
    {
        public byte ControlUnitNumber;
        public byte KeyCabinetNumber;
    }
}
