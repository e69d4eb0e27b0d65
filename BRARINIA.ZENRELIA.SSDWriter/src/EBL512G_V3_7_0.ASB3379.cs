/*
 * Same layout as the 3378 sounder base, but under type code 0x2A and the Sounderbase3379 member,
 * with one more field, HighSoundOutput, copied from the unit.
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

        /// ADD ASB3379 - soundbase
        public void PutASB3379(ASB3379 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = 0x2A;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            // Output1 to Output3 take the high, medium and low priority outputs in that order, and
            // SoundType1 to SoundType3 follow the same order.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (UInt16)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (UInt16)LU.LowPrioritySoundType;

            // Copied without a cast, so its type must already match the field.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }
    }
}
