/*
 * Each method copies one loop unit from the data model into the slot of the shared LoopUnit array
 * whose index equals the unit's Id. It writes a fixed numeric type code, an address equal to that
 * Id, and the fields of the union member for that device kind. Most values are the SSDIndex of a
 * linked output or alarm point, read as already set on those objects and cast to ushort. A call
 * touches only its own slot, so the methods can run in any order. The caller must size the array
 * so every Id is a valid index, or the write throws IndexOutOfRangeException.
 */
using BRARINIA.ZENRELIA.Data.Units;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using System;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Only the first entry of Outputs is written, so the unit needs at least one output.
        /// Coverage goes into LightIntensity unchanged apart from the cast.
        /// </summary>
        public void PutVAD4483(VAD4483 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)71;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
            
        }

        /// <summary>
        /// Writes three priority outputs paired with three sound types, plus the sequence number
        /// and the MLAR Id as MLARSequenceNumber.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)52;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are shifted up by one for this device, so a model value of 0 is stored
            // as 1 and 2 as 3. The 3378, 3379 and wireless detector writers below store their
            // sound types unshifted.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)(LU.SequenceNumber);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)(LU.MLARId);

        }

        /// <summary>
        /// Same three-output, three-sound layout as the 4487 writer, with the same one-up shift on
        /// sound types, but it writes LowPowerMode instead of sequence numbers.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)63;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // LowPowerMode is assigned without a cast, so the model property and the union field
            // must already have the same type.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;

        }

        /// <summary>
        /// Sound types are stored exactly as the model holds them, with no shift.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)7;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Same layout as the 3378 writer, under a different type code and union member, plus the
        /// HighSoundOutput setting.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)42;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            // Assigned without a cast, so the model and union field types must match.
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// NumberOfDetectors is written as 0 whatever the model holds, and only the sequence number
        /// comes from the model.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)27;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)(0);
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)(LU.SequenceNumber);
        }

        /// <summary>
        /// Like the 4610 writer with a zeroed detector count, but it also stores the multihop flag
        /// and the radio channel from the model.
        /// </summary>
        public void PutWirelessBaseStation4630(AddressableBaseStationForWirelessUnits4630 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 74;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.SequenceNumber = (ushort)(LU.SequenceNumber);
            // Assigned without a cast, so Multihop must already have the union field's type.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.MultiHopEnabled = LU.Multihop;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.Channel = (ushort)(LU.Channel);
        }

        /// <summary>
        /// Stores the alarm point, the three priority outputs and their unshifted sound types.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 28;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)(LU.HighPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)(LU.MediumPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)(LU.LowPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)(LU.HighPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)(LU.MediumPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)(LU.LowPrioritySoundType);
        }

        /// <summary>
        /// Writes the same fields as the 4601 writer plus the detector mode, and algorithm settings
        /// only when the mode is DualAlgorithm.
        /// </summary>
        public void PutWirelessMultiDetector4621(WirelessMultiDetector4621 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 75;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output1 = (ushort)(LU.HighPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output2 = (ushort)(LU.MediumPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output3 = (ushort)(LU.LowPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType1 = (ushort)(LU.HighPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType2 = (ushort)(LU.MediumPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType3 = (ushort)(LU.LowPrioritySoundType);
            // The enum value is cast straight to ushort, so the stored number is the enum's
            // underlying value.
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.DetectorMode = (ushort)(LU.DetectorMode);
            // In any other mode the Algorithm, AltAlgorithm and AltAlgorithmTC fields are not
            // written here and keep whatever the slot already held.
            if (LU.DetectorMode == Types.eDetectionMode.DualAlgorithm)
            {
                // This stores the time channel's Id, not an SSDIndex, unlike the outputs and alarm
                // point above.
                ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithmTC = (ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
                // Maps the regular algorithm's Id to a zero-based code: 51 gives 0, 52 gives 1 and
                // 53 gives 2. Any other Id matches no case, so Algorithm is left unchanged.
                switch (LU.AlgorithmData.RegularAlgorithm.Id)
                {
                    case 51:
                        {
                            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = (ushort)(0);
                        }
                        break;
                    case 52:
                        {
                            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = (ushort)(1);
                        }
                        break;
                    case 53:
                        {
                            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = (ushort)(2);
                        }
                        break;
                }
                // Uses the same mapping for the alternative algorithm: 51 gives 0, 52 gives 1 and
                // 53 gives 2. Other Ids leave AltAlgorithm unchanged.
                switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
                {
                    case 51:
                        {
                            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = (ushort)(0);
                        }
                        break;
                    case 52:
                        {
                            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = (ushort)(1);
                        }
                        break;
                    case 53:
                        {
                            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = (ushort)(2);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes only the first output, so the unit needs at least one entry in Outputs.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes the first output and the sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)69;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)(LU.SequenceNumber);
        }

        /// <summary>
        /// Writes only the first output under this unit's own type code and union member.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)47;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes only the first output, as the 4383 writer does, with a different type code.
        /// </summary>
        public void PutLI4418(LI4418 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)62;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// An isolator has no outputs or alarm points here, so only its sequence number is written
        /// beside the type and address.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)10;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Same as the 4370 writer except for the type code and union member.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)49;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes only the alarm point's SSDIndex.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)35;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Stores the alarm point, the sequence number and the MLAR Id into the
        /// ManualCallPointWithIsolator4333 member under type code 30.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)30;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)(LU.SequenceNumber);
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)(LU.MLARId);
        }

        /// <summary>
        /// Writes only the alarm point's SSDIndex.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)37;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// The algorithm is stored as the regular algorithm's SSDIndex directly. The 4621 wireless
        /// writer instead maps algorithm Ids 51 to 53 onto 0 to 2.
        /// </summary>
        public void PutION2300(ION2300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)33;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Writes the alarm point and the regular algorithm's SSDIndex, as the 2300 writer does,
        /// under a different type code.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)34;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)(LU.AlgorithmData.RegularAlgorithm.SSDIndex);
        }

        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // The main and alternative detection types and the disable time are read without null
            // checks, so SpecificInformation and both type objects must be present.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // A missing alternative time channel is stored as 0, and otherwise the channel's Id is
            // stored. For example, a channel whose Id is 3 is written as 3.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }
    }
}
