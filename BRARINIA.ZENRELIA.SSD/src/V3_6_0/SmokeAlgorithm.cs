using System.Linq;


using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_6_0
{
    /// <summary>
    /// Five single-byte fields make five bytes. Reordering the fields changes which byte the
    /// control unit reads for each threshold.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SmokeAlgorithm
    {
        //Defined by A&E parameters
        public byte PreAlarmOffset;

        public byte AlarmOffset;

        public byte MuchSmokeAlarmOffset;   // For the case of external alarm mode 2

        public byte SmoulderingOffset;      // MaxValueSmouldering + SmoulderingOffset => SmouldAlarm state

     
        //Default value from ES
        public byte MaxStep;        
    }
}
