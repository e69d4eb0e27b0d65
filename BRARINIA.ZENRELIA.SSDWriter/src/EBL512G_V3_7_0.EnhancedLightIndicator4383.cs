/*
 * Writes the 4383 indicator into slot LU.Id under type code 0x2F, storing only the SSD index of
 * its first output and its Id as address.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {
        /// Light indicator 
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x2F;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (UInt16)LU.Outputs[0].SSDIndex;
        }
    }
}
