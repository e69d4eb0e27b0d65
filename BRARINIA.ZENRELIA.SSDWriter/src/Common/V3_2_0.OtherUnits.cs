/*
 * Translates configured loop devices into loop unit records for the 3.2.0 writer, one Put method
 * per device kind. Each method writes into the element of the caller's LoopUnit array found at the
 * device's Id. It sets Type to a constant code for that device kind and copies Id into Address. It
 * then fills only the LoopUnitUnion member that matches that code, mostly with SSDIndex values
 * taken from the device's alarm points, inputs and outputs. The index is not checked here, so the
 * caller must supply an array longer than the largest Id, or the write throws
 * IndexOutOfRangeException.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD.V3_2_0;
using BRARINIA.ZENRELIA.Types;
using System;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// Класс ССД для версии 3.2.0
    /// </summary>
    public partial class V3_2_0 : ISSDWriter
    {
        #region Размещения адерсируемых блоков и входов/выходов

        /// <summary>
        /// NumberOfDetectors is always written as 0 here, and only the sequence number comes from
        /// the unit; e.g. Id 3 with SequenceNumber 12 gives ssdlu[3] Type 27, Address 3,
        /// SequenceNumber 12.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(27);
            // If Id lies outside the UInt16 range, Convert.ToUInt16 throws OverflowException
            // rather than truncating, so Address never wraps to a different number.
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = Convert.ToUInt16(0);
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = Convert.ToUInt16(LU.SequenceNumber);
        }

        /// <summary>
        /// The detector is cast to SounderOrSiren to reach its sounder settings. If the unit is not
        /// one, the cast throws InvalidCastException after Type, Address and AlarmPoint have
        /// already been written.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(28);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.AlarmPoint =
                Convert.ToUInt16(LU.AlarmPoint.SSDIndex);
            // Output and SoundType slots pair by priority: slot 1 takes the high priority values,
            // slot 2 medium and slot 3 low.
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.Output1 =
                Convert.ToUInt16(((SounderOrSiren)LU).HighPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.Output2 =
                Convert.ToUInt16(((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.Output3 =
                Convert.ToUInt16(((SounderOrSiren)LU).LowPriorityOutput.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.SoundType1 =
                Convert.ToUInt16(((SounderOrSiren)LU).HighPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.SoundType2 =
                Convert.ToUInt16(((SounderOrSiren)LU).MediumPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.
                _WirelessOpticalDetector4601.SoundType3 =
                Convert.ToUInt16(((SounderOrSiren)LU).LowPrioritySoundType);
        }

        /// <summary>
        /// Only the first entry of Outputs is written, and an empty Outputs collection makes the
        /// indexer throw; the visual alarm device, light indicator and LI4418 methods follow the
        /// same pattern. Example: Id 5 whose first output has SSDIndex 40 gives ssdlu[5] Type 29,
        /// Address 5, Output 40.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(29);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.
                _AddressableBeacon4380.Output =
                Convert.ToUInt16(((Output)LU.Outputs[0]).SSDIndex);
        }

        /// <summary>
        /// Unlike the beacon record, this record also stores the unit's sequence number next to its
        /// single output.
        /// </summary>
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(69);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output =
                Convert.ToUInt16(((Output)LU.Outputs[0]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber =
                Convert.ToUInt16(LU.SequenceNumber);
        }

        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(47);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.
                _LightIndicator4383.Output =
                Convert.ToUInt16(((Output)LU.Outputs[0]).SSDIndex);
        }
        public void PutLI4418(LI4418 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(62);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output =
                Convert.ToUInt16(((Output)LU.Outputs[0]).SSDIndex);
        }

        /// <summary>
        /// Isolator records hold only the sequence number; the 4370 and 4415 methods differ just in
        /// Type code (10 versus 49) and in which union member they fill.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(10);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber =
                Convert.ToUInt16(LU.SequenceNumber);
        }

        public void PutSCI4415(SCI4415 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(49);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber =
                Convert.ToUInt16(LU.SequenceNumber);
        }

        public void PutMCP2333(MCP2333 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(35);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.
                ManualCallPoint2333.AlarmPoint =
                Convert.ToUInt16(LU.AlarmPoint.SSDIndex);
        }

        /// <summary>
        /// Takes an MCP4433 unit and fills the ManualCallPointWithIsolator4333 member, storing
        /// MLARId in the MLARSequenceNumber field.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(30);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.
                ManualCallPointWithIsolator4333.AlarmPoint =
                Convert.ToUInt16(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                ManualCallPointWithIsolator4333.SequenceNumber =
                Convert.ToUInt16(LU.SequenceNumber);
            ssdlu[LU.Id].LoopUnitUnion.
                ManualCallPointWithIsolator4333.MLARSequenceNumber =
                Convert.ToUInt16(LU.MLARId);
        }

        public void PutAHD2340(AHD2340_2341 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(37);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.
                AddressableHeatDetector2340.AlarmPoint =
                Convert.ToUInt16(LU.AlarmPoint.SSDIndex);
        }

        public void PutION2300(ION2300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(33);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            // These sensor fields are filled with Convert.ToUInt32, so here an SSDIndex above
            // 65535 is accepted, whereas the UInt16 fields in the other methods throw for it.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint =
                Convert.ToUInt32(LU.AlarmPoint.SSDIndex);
            // Only the regular algorithm's SSDIndex is stored, so AlgorithmData and its
            // RegularAlgorithm must both be set or this line throws NullReferenceException.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm =
                Convert.ToUInt32(LU.AlgorithmData.RegularAlgorithm.SSDIndex);
        }

        public void PutOPT2304(OPT2304 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(34);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint =
                Convert.ToUInt32(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm =
                Convert.ToUInt32(LU.AlgorithmData.RegularAlgorithm.SSDIndex);
        }

        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(43);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint =
                Convert.ToUInt16(LU.AlarmPoint.SSDIndex);
            // Both detection type fields read the DetectionType property, one from the main type
            // object and one from the alternative type object, so SpecificInformation and both
            // objects must be non-null.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType =
                Convert.ToUInt16(LU.SpecificInformation.DetectionType.DetectionType);
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType =
                Convert.ToUInt16(LU.SpecificInformation.AlternativeType.DetectionType);
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime =
                Convert.ToUInt16(LU.SpecificInformation.DisableTime);

            // A missing alternative time channel is stored as 0; otherwise the channel's Id is
            // stored, e.g. a channel with Id 4 gives AltDetectionTypeTimeChannel 4.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = Convert.ToUInt16(LU.SpecificInformation.AlternativeTypeTimeChannel.Id);
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = Convert.ToUInt16(0);
        }

        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = Convert.ToUInt16(44);
            ssdlu[LU.Id].Address = Convert.ToUInt16(LU.Id);
            // GetAlarmPoints is called separately for each slot, and its result must hold at least
            // two entries: element 0 becomes AlarmPoint1 and element 1 becomes AlarmPoint2, each
            // cast to the Data.Units AlarmPoint type.
            ssdlu[LU.Id].LoopUnitUnion.
                AspectNitroGrizzle.AlarmPoint1 =
                Convert.ToUInt16(((AlarmPoint)LU.GetAlarmPoints()[0]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                AspectNitroGrizzle.AlarmPoint2 =
                Convert.ToUInt16(((AlarmPoint)LU.GetAlarmPoints()[1]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                AspectNitroGrizzle.DisableTime =
                Convert.ToUInt16(LU.DisableTime);
            // Inputs must hold at least two entries, cast to Input; their SSDIndex values go to
            // Input1 and Input2 in list order.
            ssdlu[LU.Id].LoopUnitUnion.
                AspectNitroGrizzle.Input1 =
                Convert.ToUInt16(((Input)LU.Inputs[0]).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.
                AspectNitroGrizzle.Input2 =
                Convert.ToUInt16(((Input)LU.Inputs[1]).SSDIndex);
        }
        #endregion
    }
}
