/*
 * Writes one sounder base into the loop-unit slot indexed by its Id: a fixed type code, the Id as
 * address, then three output SSD indexes paired with three sound types, ordered high, medium and
 * low priority.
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

        /// ADD ASB3378 - soundbase
        public void PutASB3378(ASB3378 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x07;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            // Sound types are cast straight to UInt16 with no offset, unlike the 4479 and 4487
            // writers, which add one.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (UInt16)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (UInt16)LU.LowPrioritySoundType;
        }

    }
}
