/*
 * Encodes the configured loop units (I/O units, exit lights, fan-control units, output units,
 * sirens and visual alarm devices) into the version 3.6.0 SSD loop-unit array. Each Put method
 * takes one unit and writes into the slot ssdlu[LU.Id]. It sets Type from the user-interface
 * loop-unit enum and Address to the same Id, then fills the union member that matches that Type
 * with the SSDIndex values of the unit's inputs and outputs and with the unit's settings. The
 * array must therefore have a slot for the highest Id. The methods share no state apart from the
 * exit-light lookup in _Document, so they can be called in any order.
 */
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using System;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0
    {
        #region Put Loopunits

        /// <summary>
        /// Chooses one of two encodings from the type of the first input. The push-button path
        /// reads only Inputs[0] and its Trigger. The MIO4461 path indexes Inputs[0..2] and
        /// Outputs[0..1], so the unit must have at least three inputs and two outputs.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // When the first input is an EN54-13 zone line input, the unit is written as
            // MIO_PushButton and its other inputs and outputs are not encoded.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13) //MIO_PushButton
            {
                ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.MIO_PushButton;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                // The alarm point is taken from the SSDIndex of the input's trigger, not from the
                // input itself, and it goes into the _IOUnit3361EN5413SSD member even though the
                // Type is MIO_PushButton.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.MIO4461;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                // Only the first element of AlarmAtShortCircuit is written; any further elements
                // are ignored here.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                // AlarmPoint points at the input itself unless the input is an alarm-point type
                // with type id 16. For example, if Inputs[0] has type 16 and its trigger has
                // SSDIndex 7, then AlarmPoint is 7 and AlarmPointIsInput is false. Any other input
                // gives its own SSDIndex with the flag true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    // Type id 16 is the only case that redirects the alarm point to the trigger
                    // and clears AlarmPointIsInput.
                    if (LU.Inputs[0].Type.Id != 16 /*Family specific unit outputs */)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    // A non-alarm-point input is encoded the same way as an ordinary alarm-point
                    // input: its own index, flagged as an input.
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                // Inputs[1] is the general input and Inputs[2] the supervised one; the two outputs
                // map in array order to Output1 and Output2.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }

        /// <summary>
        /// Dispatches on LightType. A light type that no case lists leaves the slot untouched, with
        /// neither Type nor Address written.
        /// </summary>
        public void PutExitLight(Data.Units.ExitLight LU, ref LoopUnitEBLOne[] ssdlu)
        {
            switch (LU.LightType)
            {
                // The deprecated light type is encoded exactly like a current ExitLight, as
                // EIT4471.
                case ExitLightType.OldExitLight_deprecated:
                case ExitLightType.ExitLight:
                    ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.EIT4471;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;

                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    // The technical warning is looked up by the unit's TechncialWarning value. If
                    // none is found, UseTechnicalWarningForFault keeps whatever value the slot
                    // already held.
                    TechnicalWarning technicalWarning = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning.UseTechnicalWarningForFault;
                    }
                    break;

                case ExitLightType.ExitLight9922:

                    // The 9922 light has only an input and uses its own ExitLight9922 union
                    // member, so no output index is written.
                    ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.Finestra9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;

                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort)LU.Inputs[0].SSDIndex;

                    TechnicalWarning technicalWarning9922 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning9922 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = technicalWarning9922.UseTechnicalWarningForFault;
                    }
                    break;

                case ExitLightType.ExitLightBeam7055L:
                    // The 7055L beam differs from the standard exit light only in its Type code;
                    // it fills the same ExitLight member.
                    ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.EIT7055L;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;

                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning technicalWarning7055L = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning7055L != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning7055L.UseTechnicalWarningForFault;
                    }
                    break;

                case ExitLightType.ExitLight9922NR:

                    // Although 9922NR shares the model number of 9922, it is encoded through the
                    // ExitLight member with both an input and an output.
                    ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.Finestra9922NR;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;

                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning technicalWarning9922NR = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning9922NR != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning9922NR.UseTechnicalWarningForFault;
                    }
                    break;
            }
        }

        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The 4462 unit carries two input indices and a sequence number and has no outputs.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.SAA_IOUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Writes a 3361 unit used for fan control into the _IOUnitForFanControl3361 member.
            // Outputs[0] is the fan control output and Outputs[1] the stop relay, so the unit
            // needs at least two outputs.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.MIO3361N;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // FanNumber is set only when a fan control is linked. Otherwise it keeps the slot's
            // previous value and is not reset to zero.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault != null)
            {
                // The phase-fault input is encoded by its Id cast to byte, not by an SSDIndex. An
                // absent phase fault is written as 0.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            }

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // NormallyStopped is written from the Activation setting.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // The fault detection time is narrowed to a byte.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;

            //Output fan control
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            //Output stop relay
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Same encoding as the 3361 fan-control unit, but in the _IOUnitForFanControl4461
            // member and with two extra fields: a sequence number and two inputs.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.MIO4461N;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
            }

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;

            //Output fan control
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            //Output stop relay
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // The optical and supervised inputs come from the named Input1 and Input2 properties
            // rather than from an Inputs array.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        public void PutSU2_3364(SU23364 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The 3364 output unit writes FireDoorClosing into ABDL and three output indices, so
            // Outputs must hold at least three entries.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.SU2_IO_ThreeOutput_3364;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex; 
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex; 
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        public void PutSU2_4464(SU24464 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The 4464 unit extends the 3364 encoding with one input and the maximum serial
            // resistance for the first two outputs.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.SU2_IO_ThreeOutput_4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex; 
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex; 
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;

            // The minimum voltage, maximum current and minimum-voltage constant of each output are
            // converted to int before ComputeSerialResistance is called, and the result is stored
            // as ushort. Only Outputs[0] and Outputs[1] get a limit; Outputs[2] has none.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        public void PutASI3377(ASI3377 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The siren's three outputs are ordered by priority (high, medium, low) into Output1
            // to Output3, each paired with the sound type of the same index.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.Siren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)(LU as SounderOrSiren).HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)(LU as SounderOrSiren).MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)(LU as SounderOrSiren).LowPriorityOutput.SSDIndex;
            // Sound types are written unchanged here, unlike in the 4482 encoding, which adds one.
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)(LU as SounderOrSiren).HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)(LU as SounderOrSiren).MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)(LU as SounderOrSiren).LowPrioritySoundType;
        }

        /// <summary>
        /// Puts the asi4477.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutASI4477(ASI4477 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Same layout as the 3377 siren in the SirenWithIsolator4477 member, plus the unit's
            // sequence number.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.Siren4477;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)(LU as SounderOrSiren).HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)(LU as SounderOrSiren).MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)(LU as SounderOrSiren).LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)(LU as SounderOrSiren).HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)(LU as SounderOrSiren).MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)(LU as SounderOrSiren).LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Puts the visual alarm device4480.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The 4480 visual alarm device has a single VAD output. It also writes the flash
            // frequency, the volume coverage, its sequence number and MLARId as the MLAR sequence
            // number.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.SAA_4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)(LU as VisualAlarmDevice4480).VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Puts the visual alarm device with siren4482.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The 4482 combines the siren's three priority outputs with the VAD output as Output4,
            // and adds the VAD settings and both sequence numbers.
            ssdlu[LU.Id].Type = (ushort)CSSD_V_3_6_0._EnumClsSSD.LOOPUNIT_ENUM_CL_USERINTERFACE.SAA_4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)(LU as VisualAlarmDeviceWithSiren4482).HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)(LU as VisualAlarmDeviceWithSiren4482).MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)(LU as VisualAlarmDeviceWithSiren4482).LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)(LU as VisualAlarmDeviceWithSiren4482).VADOutput.SSDIndex;
            // Each sound type is stored one higher than the unit's value. For example, a
            // HighPrioritySoundType of 0 is written as SoundType1 = 1, and 2 becomes 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)((LU as VisualAlarmDeviceWithSiren4482).HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)((LU as VisualAlarmDeviceWithSiren4482).MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)((LU as VisualAlarmDeviceWithSiren4482).LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        #endregion //Put Loopunits
    }
}
