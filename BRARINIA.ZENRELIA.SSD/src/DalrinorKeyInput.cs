using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD
{
    /// <summary>
    /// One key input of a Dalrinor key/LED unit (DalrinorKeyLEDUnitSSD of every version): the SSD
    /// index of the input and its two flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DalrinorKeyInput
    {
        public int Index;
        [MarshalAs(UnmanagedType.U1)]
        public bool LatchedKey;
        [MarshalAs(UnmanagedType.U1)]
        public bool AutomaticLED;
    }
}
