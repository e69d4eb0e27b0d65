using System.Linq;


using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_6_0
{
    /// <summary>
    /// Five bytes. The first three line up with FixedAlgorithm, so the same levels sit at the same
    /// offsets in either view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DiffFixedAlgorithm
    {
        //Defined by A&E parameters
        public byte PreAlarmLevel;

        public byte AlarmLevel;

        public byte HeavyAlarmLevel;

        //Default value from ES
        public byte RiseTime;   // s/°C

        public byte StepDown;    // %
    }
}
