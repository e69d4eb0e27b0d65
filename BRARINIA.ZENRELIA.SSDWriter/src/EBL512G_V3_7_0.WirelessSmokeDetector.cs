/*
 * Writes the 4601 wireless photoelectric smoke detector into slot LU.Id under type code 0x1C, with
 * its alarm point SSD index and three priority outputs, each paired with a sound type.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;


namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x1C;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            // Sound types go in unshifted, as for the 4621 and the 3378 and 3379 sounder bases,
            // rather than plus one as for the 4479 and 4487.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (UInt16)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (UInt16)LU.LowPrioritySoundType;
        }
    }
}
