/*
 * Fills one entry of an EBL512G V3.7.0 loop-unit array for each kind of loop device: I/O units,
 * exit lights, fan-control units, two-voltage output units, sirens and visual alarm devices. Each
 * method writes into the slot indexed by the unit's Id. It sets the Type code and an Address equal
 * to that Id, then fills the matching member of LoopUnitUnion, mostly with the SSDIndex values of
 * the unit's inputs and outputs. The methods share no state apart from the array they write into
 * and, for exit lights, the technical-warning lookup on _Document. The array must already have a
 * slot at every Id it is given. Elements are changed in place and the array reference itself is
 * never replaced.
 */
using System;

using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0:ISSDWriter
    {
        /// <summary>
        /// Picks one of two layouts from the type of the first input. An EN54-13 zone line input
        /// gives a slot that holds only its trigger as alarm point. Any other input type gives the
        /// full IOUnit4461 record, which reads Inputs[0..2] and Outputs[0..1], so that branch needs
        /// at least three inputs and two outputs.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            // The EN54-13 check is made before the alarm-point test below, so such an input never
            // reaches the IOUnit4461 branch.
            if (LU.Inputs[0].Type.Id == Data.Units.Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.MIO4461Oru8OnloadReleasePointIsInput;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // The EN54-13 layout stores the SSDIndex of the input's Trigger, not of the input
                // itself, and writes no other union field here.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.MIO4461Oru8OnloadReleasePointIsOutput;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is written; this record has a single
                // short-circuit flag.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                // Chooses what AlarmPoint refers to. An alarm-point input that is not a plain zone
                // line input points at itself, with AlarmPointIsInput true. A plain zone line
                // input points at its trigger, with the flag false. A non-alarm-point input also
                // points at itself with the flag true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Data.Units.Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        // Example: a zone line input whose Trigger has SSDIndex 12 gives
                        // AlarmPoint 12 and AlarmPointIsInput false.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
                // Inputs[1] becomes the plain Input and Inputs[2] the SupervisedInput, while
                // Inputs[0] has already been used as the alarm point.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }

        /// <summary>
        /// Maps four exit-light kinds onto three record layouts. SC, ISO, FORCED_ISO and
        /// DELAYED_EXIT_LIGHT_SC_3K3 all use the ExitLight member with one input and one output,
        /// under different Type codes. NC uses the ExitLight9922 member, which has an input only. A
        /// LightType matching none of the cases leaves the slot unchanged.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            switch (LU.LightType)
            {
                case ExitLightType.EXIT_LIGHT_SC:
                case ExitLightType.EXIT_LIGHT_ISO:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit.LoopUnitType.ExitLight3436BA;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    // The technical warning is looked up by the unit's reference. When none is
                    // found, UseTechnicalWarningForFault is not written and keeps whatever the
                    // slot already held.
                    TechnicalWarning tw = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = tw.UseTechnicalWarningForFault;
                    }
                    break;
                // The NC variant writes no output; only Inputs[0] is read here.
                case ExitLightType.EXIT_LIGHT_NC:
                    ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.ExitLight9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort)LU.Inputs[0].SSDIndex;

                    TechnicalWarning tw2 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw2 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = tw2.UseTechnicalWarningForFault;
                    }
                    break;
                // FORCED_ISO fills the same ExitLight fields as the SC/ISO case but is marked with
                // its own Type code.
                case ExitLightType.FORCED_ISO:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit.LoopUnitType.ForcedDoorOpenBra;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning tw3 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw3 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = tw3.UseTechnicalWarningForFault;
                    }
                    break;
                // The delayed 3K3 variant also reuses the ExitLight fields; only the Type code
                // tells it apart.
                case ExitLightType.DELAYED_EXIT_LIGHT_SC_3K3:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit.LoopUnitType.DelayedExitLight3C3KBx;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning tw4 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw4 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = tw4.UseTechnicalWarningForFault;
                    }
                    break;

            }

        }

        /// <summary>
        /// The 4462 record holds two inputs and a sequence number and no outputs, so Inputs must
        /// have at least two entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.IOUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Fills the fan-control record for the 3361 unit from the unit's flags, its optional fan
        /// control and phase-fault input, and two outputs.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.IOUnit100Fan3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Without a FanControl, FanNumber is not written and keeps the slot's previous value.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            // The phase-fault input is stored by its Id, truncated to a byte, and 0 is written
            // when there is none. An Id above 255 would wrap, for example 300 becomes 44.
            if (LU.FanPhaseFault != null)
            {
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
            // NormallyStopped takes its value from the unit's Activation setting.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is truncated to a byte, so values above 255 wrap.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs[0] is the fan output and Outputs[1] the stop-relay output; both must exist.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Fills the same fan-control fields as the 3361 variant, plus a sequence number and two
        /// inputs. The inputs come from the Input1 and Input2 properties rather than from an Inputs
        /// array.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.IOUnit100Fan4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            // As in the 3361 variant, a missing phase-fault input is written as 0 and an Id is
            // truncated to a byte.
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // Input1 is stored as the optical input and Input2 as the supervised input.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        /// <summary>
        /// Writes a 3364 two-voltage output unit with three outputs. ABDL is taken from
        /// FireDoorClosing.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.TwoVoltageOutputUnit3364;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex; ;
        }

        /// <summary>
        /// Writes a 4464 two-voltage output unit. Compared with the 3364 variant, it adds an input
        /// and a maximum serial resistance for each of the first two outputs only.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.TwoVoltageOutputUnit4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex; ;
            // ComputeSerialResistance gets the output's MinVoltage, MaxCurrent and
            // MinVoltageConstant cast to int, which drops any fractional part if they are
            // floating-point values. The result is cast to ushort, so a value above 65535 would
            // wrap.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// Writes a 3377 siren: one output and one sound type per priority level, high, medium and
        /// low in that order.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.Siren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are copied without change. The 4482 writer below adds one to the same
            // kind of value.
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Same mapping as the 3377 siren, plus the unit's sequence number, under the isolator
        /// siren Type code.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.SirenWithIsolator4477;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 4480 visual alarm device: a single VAD output, flash frequency and coverage
        /// settings, and two sequence numbers.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.AddressableVADWithIsolator4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARSequenceNumber is filled from the unit's MLARId.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Combines the siren and VAD layouts. Outputs 1 to 3 are the high, medium and low priority
        /// siren outputs, and Output4 is the VAD output.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.AddressableVADWithSirenAndIsolator4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Each sound type is stored one higher than the unit's value, for example 0 becomes 1
            // and 2 becomes 3. The 3377 and 4477 writers store the value unshifted.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }
    }
}
