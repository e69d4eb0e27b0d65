/*
 * Writes the 4381 device into slot LU.Id under type code 0x45, storing the SSD index of its first
 * output and its sequence number, both as 16-bit values.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {
        /// Visual Alarm device
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x45;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (UInt16)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (UInt16)LU.SequenceNumber;
  
        }
    }
}
