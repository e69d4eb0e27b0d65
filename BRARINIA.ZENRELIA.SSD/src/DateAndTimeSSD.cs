// The date record of the production image (ProductionSSD), written from 122's
// LoopTesterProductionSSDWriter: Pack = 2, one byte a field.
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
