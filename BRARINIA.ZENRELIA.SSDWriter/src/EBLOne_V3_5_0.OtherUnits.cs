/*
 * Fills one entry of a loop-unit array for each addressable unit model, with one method per model.
 * Each method indexes the array by the unit's Id, writes a fixed numeric type code, copies the Id
 * into Address, and then fills the matching member of LoopUnitUnion. Outputs and alarm points are
 * stored by their SSDIndex, while time channels are stored by their Id. The methods share no state
 * except the array passed in, so the caller must size it so that every unit Id is a valid index.
 * Fields a method does not assign keep whatever the entry already held.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using System;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using V3_5_0 = BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        #region Methods

        /// <summary>
        /// Output1 to Output3 receive the SSDIndex of the high, medium and low priority outputs, in
        /// that order. Each sound type is written one higher than the model value, so a
        /// high-priority sound type of 0 is stored as 1. MLARSequenceNumber takes the unit's
        /// MLARId.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            // The type code tells readers of the entry which LoopUnitUnion member is filled.
            // Address repeats the Id, so an entry's position and its address are equal.
            ssdlu[LU.Id].Type = 52;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Same priority-ordered outputs and the same +1 sound type offset as the 4487 siren.
        /// LowPowerMode is copied without a cast, and there is no sequence number for this model.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 63;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Unlike the 4487 siren and 4479 base, the sound types are copied with no offset. A
        /// high-priority sound type of 2 is stored as 2, not 3.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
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

        /// <summary>
        /// Same layout as the 3378 base with no sound type offset, plus the HighSoundOutput setting
        /// copied as-is.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 42;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// Only the sequence number comes from the unit.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 27;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // The detector count is written as 0 here; nothing in this method counts attached
            // detectors.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes the alarm point's SSDIndex and then the three priority outputs. Sound types are
        /// copied without the +1 offset used by the sirens.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 28;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Same as the 4610 base station, with NumberOfDetectors fixed at 0, plus the multi-hop
        /// flag and the radio channel.
        /// </summary>
        public void PutWirelessBaseStation4630(AddressableBaseStationForWirelessUnits4630 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 74;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.MultiHopEnabled = LU.Multihop;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.Channel = (ushort)LU.Channel;
        }

        /// <summary>
        /// Always writes the alarm point, outputs, sound types (no offset) and the detection mode
        /// as its numeric cast. The algorithm fields are written only in Advanced mode.
        /// </summary>
        public void PutWirelessMultiDetector4621(WirelessMultiDetector4621 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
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
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.DetectorMode = (ushort)LU.DetectorMode;

            // In any other mode, Algorithm, AltAlgorithm and AltAlgorithmTC are not assigned and
            // keep their previous values.
            if (LU.DetectorMode == eDetectionMode.Advanced)
            {
                // The alternative algorithm's time channel is stored by its Id, not by SSDIndex.
                ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

                // Maps regular algorithm Ids 51, 52 and 53 to 0, 1 and 2, which is Id minus 51;
                // for example, Id 53 gives 2. Any other Id matches no case and leaves Algorithm
                // unchanged.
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

                // Same 51–53 to 0–2 mapping for the alternative algorithm; an Id outside that
                // range leaves AltAlgorithm unchanged.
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

        /// <summary>
        /// Only the first element of Outputs is written, so Outputs must hold at least one element
        /// or the indexing throws.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Same single-output pattern as the 4380 beacon, taking Outputs[0], plus the unit's
        /// sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 69;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes only type, address and the first output's SSDIndex; Outputs must not be empty.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 47;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Same single-output pattern as the 4383 indicator, under its own type code and union
        /// member.
        /// </summary>
        public void PutLI4418(LI4418 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 62;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Isolator entries carry no outputs or alarm points: only type, address and sequence
        /// number are set.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 10;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Same three fields as the 4370 isolator, under type code 49 and its own union member.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 49;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Stores the call point's single alarm point by SSDIndex.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 35;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Adds a sequence number and MLARId to the alarm point, like the 4487 siren does with its
        /// MLAR field.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 30;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes only the alarm point, by SSDIndex.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 37;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// The algorithm is stored as the regular algorithm's SSDIndex, unlike the 4621 detector,
        /// which maps Ids 51–53 to 0–2.
        /// </summary>
        public void PutION2300(ION2300 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 33;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Same fields and algorithm handling as the 2300 sensor, under type code 34.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 34;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Main and alternative detection types and the disable time come from SpecificInformation;
        /// each is cast to ushort.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;

            // A missing alternative time channel is written as 0 rather than left unassigned, so
            // the field is always set; otherwise the channel's Id is stored.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }

        /// <summary>
        /// GetAlarmPoints is called twice: its first element feeds AlarmPoint1 and its second feeds
        /// AlarmPoint2. The list must therefore hold at least two alarm points, or the second index
        /// throws.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        #endregion
    }
}
