/*
 * Copies configured loop units into an array of loop-unit records. Each Put method writes a device
 * type code, an address and that device's own fields into the element at index LU.Id, through the
 * matching view of LoopUnitUnion. Links to outputs, alarm points and most algorithms are stored as
 * their SSDIndex values, so those objects need their indexes assigned before these methods run.
 * The methods share no state except the array passed in, and none reads what another wrote, so
 * they can be called in any order. The array must be longer than the largest Id, or the write
 * throws IndexOutOfRangeException.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0 : ISSDWriter
    {
        /// <summary>
        /// Fills a siren record with its three priority outputs, three sound types, sequence number
        /// and MLARId. Output1/SoundType1 hold the high-priority pair, Output2/SoundType2 the
        /// medium pair, and Output3/SoundType3 the low pair.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The type code is written first because the union view used below is interpreted
            // according to this code.
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.Siren_4487;
            // The unit's Id is both the array index and the stored address, so element n always
            // describes the unit at address n.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are stored one higher than the model value, so a HighPrioritySoundType
            // of 0 is written as 1. The 3378, 3379, 4601 and 4621 writers copy the value without
            // this offset.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }
        /// <summary>
        /// Uses the same output order and +1 sound-type offset as the 4487 siren, and adds the
        /// low-power flag.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.ASB_Base_Station_for_Wireless_units_4479;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // LowPowerMode is assigned without a cast, so the model and record fields have the
            // same type.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }
        /// <summary>
        /// Fills the three priority outputs and sound types. Sound types are written as-is, with no
        /// +1 offset.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.AddressableSounderBase3378;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }
        /// <summary>
        /// Fills the same fields as the 3378 writer, with raw sound types, plus the HighSoundOutput
        /// setting, which is copied without a cast.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.ExtendedAddressableSounderBase3379;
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
        /// A 4610 base station record holds only a detector count and a sequence number.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.AddressableBaseStationForWirelessUnits4610;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // NumberOfDetectors is always written as 0 here, whatever units the model links to
            // this station.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Fills a wireless optical detector with its alarm point and three priority outputs. Its
        /// sound types are copied without the +1 offset.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.WirelessPhotoelectricSmokeDetector4601;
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
        /// Fills the same fields as the 4610 station, with the count again forced to 0, plus the
        /// multihop flag and radio channel.
        /// </summary>
        public void PutWirelessBaseStation4630(AddressableBaseStationForWirelessUnits4630 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.AddressableBaseStationForWirelessUnits4630IDNet2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.SequenceNumber = (ushort)LU.SequenceNumber;
            // Multihop is assigned directly, while Channel is narrowed to ushort.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.MultiHopEnabled = LU.Multihop;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.Channel = (ushort)LU.Channel;
        }
        /// <summary>
        /// Writes the common detector fields for every mode. The algorithm fields are written only
        /// in corroborative mode.
        /// </summary>
        public void PutWirelessMultiDetector4621(WirelessMultiDetector4621 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.MultiSensorWirelessDevice4621;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // The mode enum is stored as its numeric value.
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.DetectorMode = (ushort)LU.DetectorMode;
            // In any other mode, AltAlgorithmTC, Algorithm and AltAlgorithm are not assigned, so
            // they keep whatever the element already held.
            if (LU.DetectorMode == eDetectionMode.Corroborative)
            {
                // Stores the time channel's Id, not an SSDIndex. AlternativeAlgorithmTimeChannel
                // must be non-null in corroborative mode, or this line throws.
                ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
                // Maps algorithm Id 51, 52 and 53 to 0, 1 and 2, i.e. Id minus 51. For example, Id
                // 53 gives 2. Any other Id matches no case and leaves Algorithm unchanged.
                switch (LU.AlgorithmData.RegularAlgorithm.Id)
                {
                    case 51:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = (ushort)0;
                        break;
                    case 52:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = (ushort)1;
                        break;
                    case 53:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = (ushort)2;
                        break;
                }
                // Uses the same 51→0, 52→1, 53→2 mapping for the alternative algorithm, leaving
                // AltAlgorithm unchanged for other Ids.
                switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
                {
                    case 51:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = (ushort)0;
                        break;
                    case 52:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = (ushort)1;
                        break;
                    case 53:
                        ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = (ushort)2;
                        break;
                }
            }
        }
        /// <summary>
        /// Only the first entry of Outputs is written, so the list must hold at least one output.
        /// Any further entries are ignored.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.AddressableBeacon4380;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }
        /// <summary>
        /// Takes the first output only, as the 4380 writer does, and also records the sequence
        /// number.
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.VisualAlarmDevice4381;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Writes the type code, address and the first entry of Outputs.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.LightIndicator4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }
        /// <summary>
        /// Writes the same single first output as the other one-output devices.
        /// </summary>
        public void PutLI4418(LI4418 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.LastInstruction4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// An isolator record carries only its sequence number after the type and address.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.ShortCircuitIsolator4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Same layout as the 4370 isolator, with its own type code.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.ShortCircuitIsolator4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// A 2333 call point record holds just the SSD index of its alarm point.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.ManualCallPoint2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        /// <summary>
        /// Adds the isolator's sequence number and MLARId to the alarm point.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.ManualCallPoint4333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }
        /// <summary>
        /// Every AHD2340_2341 unit is written with the 2340 type code.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.AddressableHeatDetector2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Unlike the 4621 writer, which maps Ids 51–53 to 0–2, this stores the regular algorithm's
        /// SSDIndex directly.
        /// </summary>
        public void PutION2300(ION2300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.Ionisation2300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }
        /// <summary>
        /// Stores the alarm point and the regular algorithm's SSDIndex, like the 2300 writer.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.OpticalSensor2304;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }
        /// <summary>
        /// Copies the main and alternative detection types and the disable time from
        /// SpecificInformation. DetectionType and AlternativeType must both be set.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.Aspect_Lazeer;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // The alternative time channel is optional: its Id is stored when present.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            }
            else
            {
                // Zero is written explicitly when there is no channel, so the field does not keep
                // data left in the element from earlier.
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
            }
        }

        /// <summary>
        /// Writes the first two alarm points from GetAlarmPoints into AlarmPoint1 and AlarmPoint2,
        /// so the list must hold at least two. Any further entries are ignored.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType.Aspect_Nitrogrizzle;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            // GetAlarmPoints is called again here, so the two slots rely on the method returning
            // the same order on both calls.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            // DisableTime is narrowed to ushort like the other numeric fields.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }
    }
}
