/*
 * Converts configured loop devices into fixed-layout entries of a loop unit array, with one method
 * per device model. Each method uses the unit's Id both as the array index and as the stored
 * Address, sets Type from eLoopUnitSSDType, and then writes model-specific fields into the
 * LoopUnitUnion member that matches that type. Output and input fields receive the SSDIndex of the
 * unit's output or input objects, so those indexes must be assigned before any of these methods
 * runs. The caller must supply an array that already has an element at index Id, because these
 * methods only write to it. Sound types are stored as-is for some models and plus one for others,
 * so the two groups are not interchangeable.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_3_0 : ISSDWriter
    {
        #region Put Methods
        /// <summary>
        /// Fills the 4461 fan-control entry. Outputs[0] becomes the fan output and Outputs[1] the
        /// stop-relay output, so Outputs needs at least two elements. Input1 becomes the optical
        /// input and Input2 the supervised input. FanControl and FanPhaseFault are checked for
        /// null. Outputs, Input1 and Input2 are dereferenced directly, so a null value there
        /// throws. Activation is written to the NormallyStopped flag, and OutputStopRelayLatched to
        /// OutputLatchedStopRelay.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            // The Id indexes the array and is also cast to ushort as the Address. An Id outside
            // the array bounds throws IndexOutOfRangeException before any field is written.
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnitForFanControl4461;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;

            // With no fan control linked, FanNumber is not assigned here, so the element keeps
            // whatever FanNumber it already held.
            if (LU.FanControl != null)
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            // A missing phase-fault input is encoded as 0 rather than skipped, unlike FanNumber
            // above. A linked input stores its Id cast to byte.
            if (LU.FanPhaseFault != null)
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }

            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)0;
            }

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            // The cast to byte keeps only the low eight bits in an unchecked context, so a
            // detection time of 300 would be stored as 44.
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }
        /// <summary>
        /// Fills the 3364 two-voltage output unit entry. FireDoorClosing goes into the ABDL flag,
        /// and Outputs[0] to Outputs[2] map in order to Output1 to Output3, so Outputs needs three
        /// elements.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit3364;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }
        /// <summary>
        /// Fills the 4464 entry with the same three outputs and ABDL flag as 3364, plus one input.
        /// It also writes a maximum serial resistance for the first two outputs only, and the third
        /// output gets none.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit4464;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Each resistance is computed by Formula.ComputeSerialResistance from that output's
            // minimum voltage, maximum current and minimum-voltage constant, each cast to int. The
            // result is then cast to ushort, so a value above 65535 would wrap in an unchecked
            // context.
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }
        /// <summary>
        /// Fills the 3377 siren entry. The high, medium and low priority outputs map to Output1,
        /// Output2 and Output3. The matching sound types are stored unchanged, without the plus-one
        /// offset used by the 4482, 4487 and 4479 methods.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSiren3377;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Fills the 4477 entry the same way as 3377, including raw sound types, and adds the
        /// unit's sequence number.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4477;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Fills the 4480 visual alarm device entry. It has a single output, the VAD output, plus
        /// frequency, volume coverage and sequence number. MLARId is stored in MLARSequenceNumber.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithIsolator4480;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }
        /// <summary>
        /// Fills the 4482 combined device entry. The three siren priority outputs go to Output1 to
        /// Output3, and the VAD output goes to Output4.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithSirenAndIsolator4482;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Sound types for this model are stored one higher than the configured value, so a
            // HighPrioritySoundType of 0 is written as 1 and 2 as 3. Removing the offset would
            // shift every tone by one for this model.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Fills the 4487 siren entry with the same plus-one sound type encoding as 4482, along
        /// with its sequence number and MLARId as MLARSequenceNumber. It has no visual output.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4487;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Like 4482, each configured sound type is written plus one, so 0 becomes 1.
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }
        /// <summary>
        /// Fills the 4479 sounder base entry with the three priority outputs, plus-one sound types
        /// and the LowPowerMode flag.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase4479;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Same plus-one encoding as 4482 and 4487, so a configured type of 4 is written as 5.
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }
        /// <summary>
        /// Fills the 3378 sounder base entry with the three priority outputs and raw sound types,
        /// with no offset.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3378;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }
        /// <summary>
        /// Same layout as 3378 with raw sound types, plus the HighSoundOutput flag.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3379;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }
        /// <summary>
        /// Fills the 4610 wireless base station entry, which holds only a detector count and the
        /// sequence number.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessBaseStation4610;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // The detector count is written as zero, and nothing in this method counts the
            // wireless detectors attached to the station.
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0x00;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Fills the 4601 wireless optical detector entry. It stores the SSDIndex of its alarm
        /// point, the three priority outputs and raw sound types, with no offset and no sequence
        /// number.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessOpticalDetector4601;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }
        /// <summary>
        /// Fills the 4380 beacon entry with a single output taken from Outputs[0], so Outputs needs
        /// at least one element.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableBeacon4380;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }
        #endregion
    }
}
