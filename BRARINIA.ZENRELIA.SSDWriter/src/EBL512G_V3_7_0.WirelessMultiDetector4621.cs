/*
 * Writes a wireless multi-detector into slot LU.Id under type code 0x4B: its alarm point, three
 * priority outputs with unshifted sound types, and its detector mode. Only in Smart mode does it
 * also write the alternative algorithm time channel and map the regular and alternative algorithm
 * Ids onto 0, 1 or 2.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        public void PutWirelessMultiDetector4621(WirelessMultiDetector4621 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x4B;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType1 = (UInt16)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType3 = (UInt16)LU.LowPrioritySoundType;

            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.DetectorMode = (UInt16)LU.DetectorMode;

            // In any other mode, AltAlgorithmTC, Algorithm and AltAlgorithm are not written, so
            // they keep whatever the slot already held.
            if (LU.DetectorMode == eDetectionMode.Smart)
            {
                ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

                // Unlike the ION2300 and OPT2304 writers, this takes the algorithm by Id rather
                // than SSDIndex: Id 51 gives 0, 52 gives 1 and 53 gives 2, so an Id of 52 is
                // stored as 1.
                switch (LU.AlgorithmData.RegularAlgorithm.Id)
                {
                    case 51:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = 0;
                        break;
                    case 52:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = 1;
                        break;
                    case 53:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = 2;
                        break;
                }
                // The alternative algorithm uses the same mapping; an Id outside 51 to 53 matches
                // no case and leaves the field unchanged.
                switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
                {
                    case 51:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = 0;
                        break;
                    case 52:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = 1;
                        break;
                    case 53:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = 2;
                        break;
                }
            }
        }
    }
}
