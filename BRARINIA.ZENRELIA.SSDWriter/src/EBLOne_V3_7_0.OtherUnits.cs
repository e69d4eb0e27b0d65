/*
 * Copies loop units from the data model into an array of LoopUnitEBLOne entries, with one method
 * per device class. Each method uses the unit's Id both as the array index and, cast to ushort, as
 * the Address field. It then stores a fixed numeric Type code and fills that device's member of
 * LoopUnitUnion from the unit's properties, mostly SSDIndex values of linked outputs, alarm points
 * and algorithms. The methods keep no state of their own and only modify entries of the array the
 * caller passes; fields a method does not write keep whatever value the entry already held. The
 * caller must size the array so that every unit Id is a valid index.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The Type code tells readers of the entry which LoopUnitUnion member applies. If
            // LU.Id is negative or past the end of ssdlu, this first assignment throws
            // IndexOutOfRangeException before any field is written.
            ssdlu[LU.Id].Type = 52;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Output1, Output2 and Output3 always take the high, medium and low priority outputs
            // in that order. In an unchecked context the ushort cast keeps only the low 16 bits,
            // so an index of 65536 would be stored as 0.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are stored one above the model value, so a HighPrioritySoundType of 0 is
            // written as 1. Only this method and PutASB4479 add the offset; the 3378, 3379, 4601
            // and 4621 writers store the value unchanged.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            // The unit's MLARId is written into the MLARSequenceNumber slot, next to the ordinary
            // SequenceNumber.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Follows the same output layout and +1 sound type shift as PutSirenWithIsolator4487, but
        /// writes LowPowerMode instead of sequence numbers.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 63;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // LowPowerMode is assigned without a cast, so its model type must already match the
            // field's type.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Unlike the 4487 and 4479 writers, this method stores sound types without the +1 shift,
        /// so a model value of 0 is written as 0.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 7;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        public void PutASB3379(ASB3379 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 42;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // This is the only field that sets the 3379 layout apart from the 3378 one; it is
            // copied directly without conversion.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 27;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // NumberOfDetectors is always written as 0 here, whatever the unit holds.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 28;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The wireless smoke detector entry holds one alarm point plus the three prioritised
            // outputs, with sound types stored unshifted.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        public void PutWirelessBaseStation4630(AddressableBaseStationForWirelessUnits4630 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 74;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.SequenceNumber = (ushort)LU.SequenceNumber;
            // Compared with the 4610 base station, the 4630 entry also carries the multihop flag
            // and the radio channel.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.MultiHopEnabled = LU.Multihop;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.Channel = (ushort)LU.Channel;
        }

        public void PutWirelessMultiDetector4621(WirelessMultiDetector4621 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 75;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // DetectorMode is written as its numeric value in every case, but the algorithm fields
            // below are only written in dual-algorithm mode.
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.DetectorMode = (ushort)LU.DetectorMode;

            // In any other mode, AltAlgorithmTC, Algorithm and AltAlgorithm are not touched and
            // keep their previous values.
            if (LU.DetectorMode == eDetectionMode.DualAlgorithms)
            {
                // The alternative algorithm's time channel is stored by its Id, not by an
                // SSDIndex.
                ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
                // Algorithm Ids 51, 52 and 53 map to 0, 1 and 2. For example, a RegularAlgorithm
                // with Id 52 stores Algorithm = 1. Any other Id has no case, so Algorithm keeps
                // its previous value.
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

                // The alternative algorithm uses the same 51–53 to 0–2 mapping, and an unmatched
                // Id likewise leaves AltAlgorithm unchanged.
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

        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first output is written. Outputs must contain at least one element, or the
            // index access throws.
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 69;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The visual alarm device stores its first output as the beacon does, and also stores
            // the unit's sequence number.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Same single-output layout as the beacon, under a different Type code and union
            // member.
            ssdlu[LU.Id].Type = 47;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutLI4418(LI4418 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 62;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Again only the first entry of Outputs is stored, so the list must not be empty.
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutSCI4370(SCI4370 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 10;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // An isolator entry carries nothing beyond its sequence number.
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutSCI4415(SCI4415 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 49;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutMCP2333(MCP2333 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 35;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // A manual call point entry carries only its alarm point index.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutMCP4333(MCP4433 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 30;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The isolator variant adds a sequence number and the MLARId to the alarm point.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 37;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The heat detector entry stores only its alarm point index.
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutION2300(ION2300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 33;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Here Algorithm is the SSDIndex of the regular algorithm, not the 51–53 to 0–2
            // mapping used for the wireless multi detector.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)(LU.AlgorithmData.RegularAlgorithm).SSDIndex;
        }

        public void PutOPT2304(OPT2304 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 34;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Same two-field layout as PutION2300, differing only in Type code and union member.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)(LU.AlgorithmData.RegularAlgorithm).SSDIndex;
        }

        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both the main and the alternative detection types are cast from the DetectionType
            // member of their respective objects.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;

            // A missing alternative time channel is written as 0; otherwise the channel's Id is
            // stored.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel =
                    (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }

        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // GetAlarmPoints is called once per line and must return at least two entries: the
            // first goes to AlarmPoint1 and the second to AlarmPoint2. With fewer entries, the
            // index access throws.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            // DisableTime is read directly from the unit here, whereas PutAspectLazeer takes it
            // from SpecificInformation.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }
    }
}
