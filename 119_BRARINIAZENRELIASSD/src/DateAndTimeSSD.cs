// BR10: the date record the production image (ProductionSSD) holds, written from 122's
// LoopTesterProductionSSDWriter. SSD.DateAndTimeSSD belongs to BR9's part of 119: where BR9 writes it
// too, one copy is kept (it needs these six byte fields).
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD
{
    /// <summary>A date and time of the control unit, one byte a field; the year is its last two digits.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DateAndTimeSSD
    {
        public byte Year;
        public byte Month;
        public byte Date;
        public byte Hour;
        public byte Minute;
        public byte Second;
    }
}
