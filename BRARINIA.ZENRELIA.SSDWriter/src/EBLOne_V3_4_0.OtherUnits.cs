/*
 * Each method copies one loop device from the configuration model into the slot of the loop-unit
 * array whose index is the device's Id. It sets the device's type code and address, then fills
 * only the part of LoopUnitUnion that matches that type code. References to outputs, alarm points
 * and algorithms are written as their SSDIndex values, narrowed to ushort. The array is the only
 * state these methods share. The caller must pass an array with a slot at every Id it writes.
 * Fields a method does not set keep whatever the slot already held.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Writes a sounder base with three outputs ranked high, medium and low, each paired with
        /// its own sound type, plus the low-power flag.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ASB4479;
            // The address is the same Id used to choose the slot, so a unit's slot index and its
            // stored address always match.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The output fields store the SSDIndex of the referenced output objects, not the
            // objects themselves, so those indices must already be assigned before this runs.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Only this device stores its sound types one higher than the model value; for
            // example, a HighPrioritySoundType of 0 is written as 1.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        public void PutASB3378(ASB3378 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.Sounder_Base_ASB_3378;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Unlike ASB4479, this sounder base stores the sound types unchanged; a value of 0
            // stays 0.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        public void PutASB3379(ASB3379 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.Sounder_Base_ASB_3379;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // Apart from the type code and union member, this flag is the only difference from the
            // ASB3378 writer.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne._WirelessBaseStation4610;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // This method always writes the detector count as zero instead of reading it from the
            // model.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne._WirelessOpticalDetector4601;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The wireless optical detector combines an alarm point with the same three
            // prioritized output and sound-type pairs used by the sounder bases, and its sound
            // types are not offset.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_Strobe_4380;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first entry of Outputs is stored, so any further outputs on the model are
            // not written.
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_LampBase3_4381;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Like the beacon, only the first output is stored, and the sequence number is added
            // alongside it.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_LampBase1_4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutLI4418(LI4418 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_LightIndicat_4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutSCI4370(SCI4370 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_SCI_4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The isolators store just the sequence number, with no outputs or alarm point.
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutSCI4415(SCI4415 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_SCI_4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutMCP2333(MCP2333 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.Addtl_ManualCallP_2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Takes the model type MCP4433 but writes the 4333 type code. Its MLARId is stored in the
        /// MLARSequenceNumber field, next to the unit's own sequence number.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_ManualCallP_4333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_AHD_2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutION2300(ION2300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_Ion_2300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The index is narrowed to 16 bits before it is widened into the 32-bit field. In an
            // unchecked context, an SSDIndex of 70000 is stored as 4464.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            // Only the regular algorithm is taken from AlgorithmData.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        public void PutOPT2304(OPT2304 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ADD_Opt_2304;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            // Uses the same narrowing pattern as the ionizing sensor, so values above 65535 wrap
            // in the same way.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ASP_Lazer_4422_Bac;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both the main and the alternative detection types are read from SpecificInformation,
            // so both must be non-null here.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // A missing alternative time channel is stored as 0. Otherwise the channel's Id is
            // stored, not an SSDIndex.
            if(LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }

        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopunitTypeEnumEBLOne.ASP_Spot_Grizzler_4333_Bap;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // GetAlarmPoints is called once per field and must return at least two entries. The
            // first goes to AlarmPoint1 and the second to AlarmPoint2.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }
    }
}
