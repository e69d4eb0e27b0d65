/*
 * Copies one loop unit's settings at a time from the model objects into the V3_2_0 SSD loop-unit
 * array. Each method indexes the caller's array by the unit's Id and writes a fixed Type code plus
 * an Address equal to that Id. It then fills one LoopUnitUnion member from the model's properties,
 * turning output and input references into the SSDIndex values they already carry. The methods
 * share no state and can be called in any order. Each one writes only its own element and never
 * clears the fields it leaves out.
 */
namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.SSD;
    using System;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Compiling;

    public partial class V3_2_0 : ISSDWriter
    {
        /// <summary>
        /// Put IOUnit3361ForFanControl value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // The element at index Id is written in place, so Id must lie inside the array bounds.
            // The Type code stored here goes with the _IOUnitForFanControl3361 member that is
            // filled below.
            ssdlu[(int)LU.Id].Type = 25;
            // Address is the same Id narrowed to ushort, so element n carries Address n as long as
            // Id fits in 16 bits.
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            // When FanControl is null, FanNumber is not written and keeps whatever the element
            // held before, because this method does not reset the element.
            if (LU.FanControl != null)
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;

            // A missing phase-fault input is stored as 0. The byte cast keeps only the low 8 bits
            // in the default unchecked context, so an Id of 300 would be written as 44.
            if (LU.FanPhaseFault != null)
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl =
                LU.EnhancedFanControl;
            // The model's Activation setting is what fills the NormallyStopped field.
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;

            // FaultDetectionTime is narrowed to a byte, so values above 255 wrap in an unchecked
            // context; for example, 260 becomes 4.
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;

            // Outputs must hold at least two entries: index 0 is the main output and index 1 the
            // stop relay, and a shorter list throws when indexed. Both are stored as SSD indexes,
            // not as references.
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Put IOUnit4461ForFanControl value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // Follows the same steps as the 3361 writer, but with a different Type code and the
            // _IOUnitForFanControl4461 member, and it also writes a sequence number and two
            // inputs.
            ssdlu[(int)LU.Id].Type = 21;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            // As in the 3361 writer, a null FanControl leaves FanNumber unwritten, while a null
            // FanPhaseFault below is written as 0.
            if (LU.FanControl != null)
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            if (LU.FanPhaseFault != null)
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl =
                LU.EnhancedFanControl;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;

            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;

            // The same two-entry rule on Outputs applies here: entry 0 is the output and entry 1
            // the stop relay.
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;

            // Input1 feeds the optical input and Input2 the supervised input. Both are read
            // without a null check, so each must be set.
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        /// <summary>
        /// Put SU2_3364 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutSU2_3364(SU23364 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // The Type code here goes with TwoVoltageOutputUnit3364. This variant writes no input
            // and no resistance limits.
            ssdlu[(int)LU.Id].Type = 4;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // The model's FireDoorClosing flag is stored in the ABDL field.
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL =
                LU.FireDoorClosing;

            // Outputs needs at least three entries, which map in order to Output1 through Output3.
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Put SU2_4464 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutSU2_4464(SU24464 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // The Type code goes with TwoVoltageOutputUnit4464, which holds the same three outputs
            // as the 3364 variant plus an input and two resistance limits.
            ssdlu[(int)LU.Id].Type = 58;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL =
                LU.FireDoorClosing;

            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;

            // Input is read directly without a null check, so it must be set.
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;

            // A maximum serial resistance is computed only for the first two outputs; the third
            // gets none. Each output's minimum voltage, maximum current and minimum-voltage
            // constant are cast to int before the Formula call, and the result is narrowed to
            // ushort.
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 =
                (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[(int)LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 =
                (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }


        /// <summary>
        /// Put ASI3377 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutASI3377(ASI3377 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = 6;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // The three priority levels map in order: high goes to Output1 and SoundType1, medium
            // to the second pair and low to the third.
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // Sound types are stored without an offset here, unlike the 4482, 4487 and 4479
            // writers, which add one.
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Put ASI4477 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutASI4477(ASI4477 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // Uses the same priority mapping as the 3377 writer, into SirenWithIsolator4477 under
            // a different Type code; sound types are again stored unshifted.
            ssdlu[(int)LU.Id].Type = 40;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;

            // The sequence number is the only field this variant adds over the 3377 layout.
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber =
                (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Put VisualAlarmDevice4480 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = 50;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            // The single VAD output goes into Output1; this device has no sounder outputs or sound
            // types.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;

            // Frequency and VolumeCoverage are copied without conversion.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARId is stored in the MLARSequenceNumber field, narrowed to ushort like the
            // sequence number above.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Put VisualAlarmDeviceWithSiren4482 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = 51;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            // Outputs 1 to 3 carry the three sounder priorities and Output4 the visual output, so
            // all four references must be set.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;

            // Each sound type is shifted up by one before it is stored, so a model value of 0 is
            // written as 1 and 2 as 3. The 3377, 4477, 3378 and 3379 writers store the value
            // unshifted.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 =
                (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 =
                (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 =
                (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            // The sequence and MLAR numbers are handled as in the 4480 writer.
            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;

            ssdlu[(int)LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Put VAD4483 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutVAD4483(VAD4483 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // The Type code goes with the LightIndicator4483 member, which takes just one output
            // and an intensity.
            ssdlu[(int)LU.Id].Type = 71;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // Only the first entry of Outputs is used, so the list needs at least one entry.
            ssdlu[(int)LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            // The model's Coverage value, cast to ushort, is what fills LightIntensity.
            ssdlu[(int)LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }

        /// <summary>
        /// Put SirenWithIsolator4487 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = 52;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // The priority outputs map high, medium and low to Output1, Output2 and Output3.
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // Sound types get the same plus-one shift as in the 4482 writer; for example, a
            // medium-priority value of 1 is stored as 2.
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 =
                (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 =
                (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 =
                (ushort)(LU.LowPrioritySoundType + 1);

            // The sequence and MLAR numbers are narrowed to ushort, as in the visual alarm
            // writers.
            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;

            ssdlu[(int)LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Put ASB4479 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutASB4479(ASB4479 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = 63;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // The same three-priority output mapping is written into the _ASB4479 member.
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // These values are also shifted by one, as in the 4482 and 4487 writers, so 0 becomes
            // 1.
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.SoundType1 =
                (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.SoundType2 =
                (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.SoundType3 =
                (ushort)(LU.LowPrioritySoundType + 1);

            // LowPowerMode is copied as it is; no sequence or MLAR number is written for this
            // unit.
            ssdlu[(int)LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Put ASB3378 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutASB3378(ASB3378 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            ssdlu[(int)LU.Id].Type = 7;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            // The three priority outputs map in order into Sounderbase3378.
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // No offset is applied here, so a sound type of 0 is stored as 0, unlike the 4479
            // sounder base.
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }


        /// <summary>
        /// Put ASB3379 value in SSD structure.
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutASB3379(ASB3379 LU, ref BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit[] ssdlu)
        {
            // Uses the same mapping as the 3378 writer, into Sounderbase3379; it differs in Type
            // code and in the extra HighSoundOutput flag written at the end.
            ssdlu[(int)LU.Id].Type = 42;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;

            // Sound types are stored unshifted, as in the 3378 writer.
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;

            // The HighSoundOutput flag is copied directly and is the only field beyond the 3378
            // layout.
            ssdlu[(int)LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput =
                LU.HighSoundOutput;
        }
    }
}
