using System.Linq;


using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
    /// <summary>
    /// Four single-byte fields, so the record is exactly four bytes with no padding. Field order is
    /// the wire order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct ClassicAlgorithm
    {
        //Defined by A&E parameters
        public byte PreAlarmOffset;

        public byte AlarmOffset;

        public byte MuchSmokeAlarmOffset;  // For the case of external alarm mode 2

        //Default value from ES
        public byte SamplingsInterval;
    }
}
