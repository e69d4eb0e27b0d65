/*
 * Eight DalrinorKeyInput values stored one after another from Input1 to Input8, so Input1 starts
 * at offset zero and each later input follows the previous one.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_1_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DalrinorKeyLEDUnitSSD
    {
        public DalrinorKeyInput Input1;
        public DalrinorKeyInput Input2;
        public DalrinorKeyInput Input3;
        public DalrinorKeyInput Input4;
        public DalrinorKeyInput Input5;
        public DalrinorKeyInput Input6;
        public DalrinorKeyInput Input7;
        public DalrinorKeyInput Input8;
    }
}
