/*
 * Fills one entry per call in a caller-owned loop unit table, with one method per unit kind. Each
 * method indexes the array by the unit's Id, stores a fixed type code and uses that Id as the
 * address. It then fills the matching member of the entry's union with related records referenced
 * by their SSDIndex, plus sequence numbers, sound types and timing values. SSDIndex values are
 * copied as they stand, so they must already be final before these methods run. Fields that a
 * method does not write keep whatever the entry held before.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        #region Unit

        /// <summary>
        /// The Id selects the slot and also becomes the address, so Id must lie within ssdlu or the
        /// indexing throws IndexOutOfRangeException. Each priority level pairs an output record's
        /// SSDIndex with a sound type.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 63;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Unlike the other sounder methods, this one stores each sound type plus one: a
            // HighPrioritySoundType of 0 is written as 1, and 2 as 3.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // LowPowerMode is copied without a cast, so the union field takes the unit's value
            // type directly.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Writes the same three output and sound type pairs as PutASB4479, into a different union
        /// member and without the plus one offset: a sound type of 2 is stored as 2.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnit[] ssdlu)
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
        /// Matches PutASB3378 apart from its type code and union member, and also stores the
        /// HighSoundOutput setting.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref LoopUnit[] ssdlu)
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
        /// Besides the type code and address, only the detector count and sequence number are
        /// written.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 27;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The detector count is always stored as zero here, whatever the unit holds.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Combines an alarm point reference with three output and sound type pairs, and stores the
        /// sound types without the plus one offset used for ASB4479.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnit[] ssdlu)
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
        /// Only the first entry of Outputs is written, so Outputs must hold at least one element or
        /// indexing throws. Any further outputs are not recorded.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Takes the first output as PutAddressableBeacon4380 does, and also stores the sequence
        /// number.
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 69;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Needs at least one entry in Outputs and writes only the first.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 47;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Follows the same single-output pattern as the 4383 indicator, under its own type code.
        /// </summary>
        public void PutLI4418(LI4418 LU, ref LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = 62;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Isolators carry no outputs or alarm points, so only the sequence number goes into the
        /// union.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 10;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Same shape as PutSCI4370 with a different type code and union member.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 49;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Stores only the SSDIndex of the alarm point.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 35;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// The parameter type is MCP4433 while the method name says 4333. The union also gets the
        /// unit's sequence number and its MLARId, stored as MLARSequenceNumber.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 30;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Like PutMCP2333, this writes only an alarm point reference.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 37;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// The algorithm field holds the SSDIndex of the regular algorithm found through
        /// AlgorithmData, so AlgorithmData and RegularAlgorithm must be set.
        /// </summary>
        public void PutION2300(ION2300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 33;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Same layout as PutION2300, with its own type code and union member.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 34;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Both detection types are read through SpecificInformation, so it and both of its type
        /// objects must be non-null. Explicit casts to ushort keep only the low 16 bits unless
        /// overflow checking is enabled.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // A missing time channel is encoded as 0 rather than as an Id; with a channel whose Id
            // is 5, the field becomes 5.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
            }
        }

        /// <summary>
        /// GetAlarmPoints is called once for each slot and must return at least two entries. Inputs
        /// must also hold at least two elements; the first maps to AlarmPoint1 and Input1, the
        /// second to AlarmPoint2 and Input2.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input2 = (ushort)LU.Inputs[1].SSDIndex;
        }

        #endregion

    }
}
