/*
 * Writes the VAD4483 into slot LU.Id under type code 0x47, storing its first output's SSD index
 * and its Coverage, cast to 16 bits, as LightIntensity.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    { 

        /// ADD VAD 4483
        public void PutVAD4483( VAD4483 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x47;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (UInt16)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (UInt16)LU.Coverage;

         }

    }
}
