/*
 * Fills one slot of a caller-supplied SSD V3.6.0 loop-unit array for each supported device model.
 * Every Put method indexes the array by the unit's Id and writes a numeric Type code and the Id as
 * Address. It then copies the unit's settings into the LoopUnitUnion member named for that model,
 * turning linked outputs and alarm points into their SSDIndex values. The methods share no state
 * beyond the array passed by ref, and each writes only the slot at LU.Id. The caller must size the
 * array so every Id is in range, and must assign SSDIndex values to referenced objects before
 * calling.
 */
using BRARINIA.ZENRELIA.SSD;
using System;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_6_0 : ISSDWriter
    {
        /// <summary>
        /// Writes a 4483 indicator as type 71, using only the first entry of Outputs, so Outputs
        /// must hold at least one entry. The Coverage value is stored as the light intensity.
        /// </summary>
        public void PutVAD4483(Data.Units.VAD4483 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            // The address always equals the array index. Narrowing Id to ushort keeps only its low
            // 16 bits in an unchecked context.
            ssdlu[LU.Id].Type = 71;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }

        /// <summary>
        /// Writes a 4487 siren as type 52. The high, medium and low priority outputs go to Output1,
        /// Output2 and Output3 in that order, and the sound types follow the same order. MLARId is
        /// stored in the MLARSequenceNumber field.
        /// </summary>
        public void PutSirenWithIsolator4487(Data.Units.SirenWithIsolator4487 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 52;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Worked example: a sound type whose int value is 0 is written as 1, and 2 is written
            // as 3. The same +1 shift applies to all three priorities.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)((int)LU.HighPrioritySoundType + 1);    //Because default value of soundtype in ssd is 0, but in EBL is 1
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)((int)LU.MediumPrioritySoundType + 1);  //Because default value of soundtype in ssd is 0, but in EBL is 1
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)((int)LU.LowPrioritySoundType + 1);     //Because default value of soundtype in ssd is 0, but in EBL is 1
            // The sequence number is copied as is, with only the ushort narrowing applied.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes a 4479 sounder base as type 63, with the same output order and +1 sound-type
        /// shift as the 4487 siren. LowPowerMode is assigned without a cast, so its type must match
        /// the SSD field.
        /// </summary>
        public void PutASB4479(Data.Units.ASB4479 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 63;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)((int)LU.HighPrioritySoundType + 1);    //Because default value of soundtype in ssd is 0, but in EBL is 1
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)((int)LU.MediumPrioritySoundType + 1);  //Because default value of soundtype in ssd is 0, but in EBL is 1
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)((int)LU.LowPrioritySoundType + 1);     //Because default value of soundtype in ssd is 0, but in EBL is 1
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Writes a 3378 sounder base as type 7. Unlike the 4479 and 4487, its sound types are
        /// copied with no offset, so an enum value of 2 is stored as 2.
        /// </summary>
        public void PutASB3378(Data.Units.ASB3378 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 7;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;                  //Because default value of soundtype in ssd is 0, and in EBL is 0     
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;                //Because default value of soundtype in ssd is 0, and in EBL is 0         
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;                    //Because default value of soundtype in ssd is 0, and in EBL is 0     
        }

        /// <summary>
        /// Writes a 3379 sounder base as type 42. Outputs and unshifted sound types are handled as
        /// for the 3378, and HighSoundOutput is copied without a cast.
        /// </summary>
        public void PutASB3379(Data.Units.ASB3379 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 42;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;                  //Because default value of soundtype in ssd is 0, and in EBL is 0     
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;                //Because default value of soundtype in ssd is 0, and in EBL is 0         
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;                    //Because default value of soundtype in ssd is 0, and in EBL is 0  
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// Writes a 4610 wireless base station as type 27. NumberOfDetectors is always written as 0
        /// here and is never derived from the unit.
        /// </summary>
        public void PutWirelessBaseStation(Data.Units.AddressableBaseStationForWirelessUnits4610 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 27;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // A literal 0 is stored whatever detectors the unit has. Nothing in this method counts
            // them.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 4630 base station as type 74. Like the 4610, its detector count is always 0,
        /// and it also stores the Multihop flag and the radio channel narrowed to ushort.
        /// </summary>
        public void PutWirelessBaseStation4630(Data.Units.AddressableBaseStationForWirelessUnits4630 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 74;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.MultiHopEnabled = LU.Multihop;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.Channel = (ushort)LU.Channel;
        }

        /// <summary>
        /// Writes a 4601 wireless smoke detector as type 28. It stores the alarm point and three
        /// priority outputs, and its sound types carry no offset.
        /// </summary>
        public void PutWirelessSmokeDetector(Data.Units.WirelessPhotoelectricSmokeDetector4601 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 28;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;                  //Because default value of soundtype in ssd is 0, and in EBL is 0     
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;                //Because default value of soundtype in ssd is 0, and in EBL is 0         
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;                    //Because default value of soundtype in ssd is 0, and in EBL is 0  
        }

        /// <summary>
        /// Writes a 4621 wireless multi detector as type 75, filling the alarm point, outputs and
        /// unshifted sound types as for the 4601. DetectorMode is always written, but the algorithm
        /// fields are written only in ALT mode.
        /// </summary>
        public void PutWirelessMultiDetector4621(Data.Units.WirelessMultiDetector4621 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 75;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType1 = (ushort)LU.HighPrioritySoundType;                  //Because default value of soundtype in ssd is 0, and in EBL is 0     
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType2 = (ushort)LU.MediumPrioritySoundType;                //Because default value of soundtype in ssd is 0, and in EBL is 0         
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.SoundType3 = (ushort)LU.LowPrioritySoundType;                    //Because default value of soundtype in ssd is 0, and in EBL is 0 
            ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.DetectorMode = (ushort)LU.DetectorMode;
            // In any other mode, AltAlgorithmTC, Algorithm and AltAlgorithm are not assigned and
            // keep whatever the slot already held.
            if (LU.DetectorMode == Types.eDetectionMode.ALT)
            {
                // The time channel is written as its Id, not as an SSDIndex as used for outputs
                // and alarm points.
                ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
                // Maps algorithm Ids 51, 52 and 53 to 0, 1 and 2, which is Id minus 51; for
                // example, Id 52 is stored as 1. Any other Id matches no case and leaves Algorithm
                // unchanged.
                switch (LU.AlgorithmData.RegularAlgorithm.Id)
                {
                    case 51: ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = 0; break;
                    case 52: ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = 1; break;
                    case 53: ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.Algorithm = 2; break;
                }
                // Uses the same mapping for the alternative algorithm, so Id 53 becomes 2. An
                // unmatched Id leaves AltAlgorithm unchanged.
                switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
                {
                    case 51: ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = 0; break;
                    case 52: ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = 1; break;
                    case 53: ssdlu[LU.Id].LoopUnitUnion._WirelessMultiDetector4621.AltAlgorithm = 2; break;
                }
            }
        }

        /// <summary>
        /// Writes a 4380 beacon as type 29, storing only the first output. Outputs must be
        /// non-empty.
        /// </summary>
        public void PutAddressableBeacon4380(Data.Units.AddressableBeacon4380 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes a 4381 visual alarm device as type 69. It stores the first output and the
        /// sequence number, unlike the 4483 and 4380, which store no sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4381(Data.Units.VisualAlarmDevice4381 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 69;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 4383 light indicator as type 47, storing only the first output.
        /// </summary>
        public void PutEnhancedLightIndicator4383(Data.Units.EnhancedLightIndicator4383 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 47;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes a 4418 unit as type 62, storing only the first output.
        /// </summary>
        public void PutLI4418(Data.Units.LI4418 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 62;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes a 4370 isolator as type 10. Only the sequence number is stored in its union
        /// member.
        /// </summary>
        public void PutSCI4370(Data.Units.SCI4370 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 10;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 4415 isolator as type 49, storing only the sequence number as for the 4370.
        /// </summary>
        public void PutSCI4415(Data.Units.SCI4415 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 49;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 2333 call point as type 35, with the alarm point as its only payload.
        /// </summary>
        public void PutMCP2333(Data.Units.MCP2333 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 35;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Writes the call point as type 30. It stores the alarm point, the sequence number and
        /// MLARId as MLARSequenceNumber, the same pairing used for the 4487 siren.
        /// </summary>
        public void PutMCP4333(Data.Units.MCP4433 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 30;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes the AHD2340_2341 unit as type 37, storing only its alarm point.
        /// </summary>
        public void PutAHD2340(Data.Units.AHD2340_2341 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 37;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Writes a 2300 ionizing sensor as type 33. The regular algorithm is stored as its
        /// SSDIndex, not by the fixed Id mapping used for the 4621.
        /// </summary>
        public void PutION2300(Data.Units.ION2300 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 33;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Writes a 2304 optical sensor as type 34. The alarm point and the regular algorithm's
        /// SSDIndex are stored as for the 2300.
        /// </summary>
        public void PutOPT2304(Data.Units.OPT2304 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 34;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Writes an AspectLazeer as type 43, taking the detection types and disable time from
        /// SpecificInformation. DetectionType and AlternativeType are read without a null check, so
        /// both must be set.
        /// </summary>
        public void PutAspectLazeer(Data.Units.AspectLazeer LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // A missing alternative time channel is written as 0. Otherwise the channel's Id is
            // stored, so the field is always assigned, unlike the 4621's time channel.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }
    }
}
