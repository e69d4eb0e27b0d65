/*
 * Fills entries of a version V3_1_0 SSD loop-unit array from configured loop-unit objects, with
 * one Put method per device model. Each method uses the unit's Id as the array index and writes it
 * again as the Address, so unit Id 12 lands in ssdlu[12] with Address 12. It then sets the Type
 * code from eLoopUnitSSDType and fills the union member that matches that type, mostly with
 * SSDIndex values of alarm points, outputs and algorithms plus sequence numbers. The caller must
 * size the array so every Id is a valid index; a later call with the same Id overwrites the
 * earlier entry.
 */
using BRARINIA.ZENRELIA.Data.Units;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// SSD file structure version *V3_1_0*.
    /// </summary>
    public partial class V3_1_0 : ISSDWriter
    {
        #region Put Functions
        /// <summary>
        /// Array elements are written in place, so a caller sees the changes even without ref; ref
        /// would matter only if a method replaced the array, and none here do.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessBaseStation4610;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The detector count is always written as zero here and is not taken from the unit.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessOpticalDetector4601;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // The three priority levels map to numbered slots in fixed order (high to 1, medium to
            // 2, low to 3), and the sound types below follow the same order, so each output stays
            // paired with its sound.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableBeacon4380;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first output is written, so Outputs must hold at least one entry or the
            // indexing throws; any further outputs are not stored for this device.
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }
        public void PutVisualAlarmDevice4381(VisualAlarmDevice4381 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.VisualAlarmDevice4381;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // This device type is stored in a union member named VAD4381 rather than one named
            // after the SSD type.
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.VAD4381.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LightIndicator4383;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LightIndicator4383.Output = (ushort)LU.Outputs[0].SSDIndex;
        }
        public void PutLI4418(LI4418 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableIndicator4418;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._LI4418.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        public void PutSCI4370(SCI4370 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4370;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Isolators carry only a sequence number besides type and address; no alarm point or
            // output is stored.
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        public void PutSCI4415(SCI4415 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ShortCircuitIsolator4415;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        public void PutMCP2333(MCP2333 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint2333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        public void PutMCP4333(MCP4433 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPointWithIsolator4433;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The union member name and the method name use 4333, while the unit type and the SSD
            // type code use 4433; these names are used as they stand.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARId is written directly as a number, not as an SSDIndex like the alarm point.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }
        public void PutAHD2340(AHD2340_2341 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableHeatDetector2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutION2300(ION2300 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IonizingSensor2300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Only the regular algorithm's SSDIndex is stored; nothing else from AlgorithmData
            // reaches the file for this sensor.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }
        public void PutOPT2304(OPT2304 LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor2304;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }
        public void PutAspectLazeer(AspectLazeer LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectLazeer;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both detection types come from the same nested DetectionType property, one on the
            // primary setting and one on the alternative, so both must be non-null.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // With no alternative time channel the field is written as 0; otherwise the channel's
            // Id is stored, not an SSDIndex.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)0;
        }
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectNitroGrizzle;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // GetAlarmPoints is called once per field and must return at least two entries:
            // element 0 goes to AlarmPoint1 and element 1 goes to AlarmPoint2.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
            // Inputs must hold at least two entries, mapped in order to Input1 and Input2; any
            // further inputs are not stored.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input2 = (ushort)LU.Inputs[1].SSDIndex;
        }
        #endregion
    }
}
