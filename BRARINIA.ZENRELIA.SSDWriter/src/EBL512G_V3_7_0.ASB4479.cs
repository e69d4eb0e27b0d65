/*
 * Writes an ASB4479 into slot LU.Id with type code 0x3F, its three priority outputs, three sound
 * types shifted up by one, and its LowPowerMode flag.
 */
using System;

using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        public void PutASB4479(ASB4479 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x3F;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            // Each sound type is stored one higher than the unit's value, so a
            // HighPrioritySoundType of 0 is written as 1 and one of 2 as 3.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (UInt16)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (UInt16)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (UInt16)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }
    }
}
