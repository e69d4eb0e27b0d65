/*
 * A two-byte record holding a control unit number followed by a key cabinet number.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public unsafe struct KeyCabinetInput
    {
        public byte ControlUnitNumber;
        public byte KeyCabinetNumber;
    }
}
