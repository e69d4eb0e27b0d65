using System.Runtime.InteropServices;

using BRARINIA.ZENRELIA.SSD;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA.SSD.V3_5_0
{
    /// <summary>
    /// Eight inputs in a row. The size of the record is eight times the size of DalrinorKeyInput, and
    /// the order sets which slot each input fills.
    /// </summary>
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
