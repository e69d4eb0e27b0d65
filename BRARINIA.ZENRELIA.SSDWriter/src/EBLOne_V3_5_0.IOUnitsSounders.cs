/*
 * Writes one loop-unit record per call into the shared ssdlu array, at index LU.Id, for I/O units,
 * exit lights, sounders and visual alarm devices. Each Put method sets a numeric Type code, sets
 * Address to the same Id, and then fills the LoopUnitUnion member that goes with that code. Most
 * union fields receive the SSDIndex of the unit's inputs and outputs, narrowed to ushort, so those
 * indexes are expected to be assigned before these methods run. PutExitLight also looks up a
 * technical warning through _Document.
 */
using System;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Formula;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Two record layouts come out of one MIO4461, chosen by the type id of its first input.
        /// When that id is 29, the record gets type 55 and only AlarmPoint1 is filled, from the
        /// trigger of input 0. The inputs and outputs that the other branch reads are not touched.
        /// Any other id writes type 61 and the full IOUnit4461 layout, which needs at least three
        /// inputs and two outputs. ssdlu is passed by ref, but only its elements are written and
        /// the array itself is never replaced.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29u)
            {
                ssdlu[LU.Id].Type = 55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // The value comes from the SSDIndex of the trigger, not of the input. The ushort
                // cast is unchecked by default, so an index above 65535 wraps instead of throwing.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
            }
            else
            {
                ssdlu[LU.Id].Type = 61;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                // AlarmPoint gets its index from the input itself or from the input's trigger, and
                // AlarmPointIsInput records which one was used. Only an alarm-point-type input
                // whose type id is 16 takes the trigger path. A non-alarm-point input and an
                // alarm-point input with any other id both use the input's own index.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 16u)
                    {
                        // The as cast yields null if Inputs[0] is not an Input, and reading
                        // SSDIndex on null then throws NullReferenceException. The same holds for
                        // every as cast in this file.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)((LU.Inputs[0] as Input).SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)((LU.Inputs[0] as Input).SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                // Inputs[1] and Inputs[2] go to Input and SupervisedInput. Outputs[0] and
                // Outputs[1] go to Output1 and Output2.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)((LU.Inputs[1] as Input).SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)((LU.Outputs[0] as Output).SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)((LU.Outputs[1] as Output).SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)((LU.Inputs[2] as Input).SSDIndex);
            }
        }

        /// <summary>
        /// Maps each exit-light kind to its own type code. A LightType not listed in the switch has
        /// no default case, so the record at LU.Id is left exactly as it was.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ExitLightType exitLightType = LU.LightType;

            switch (exitLightType)
            {
                // Flashing and Continuous share type 45. The record keeps no field that tells the
                // two apart.
                case Types.ExitLightType.Flashing:
                case Types.ExitLightType.Continuous:
                    {
                        ssdlu[LU.Id].Type = 45;
                        ssdlu[LU.Id].Address = (ushort)LU.Id;
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((LU.Inputs[0] as Input).SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((LU.Outputs[0] as Output).SSDIndex);

                        // The flag is copied only when a matching technical warning is found. If
                        // the lookup returns null, UseTechnicalWarningForFault keeps whatever
                        // value the record already held.
                        var technicalWarning = _Document.FindTechnicalWarning(LU.TechncialWarning);

                        if (technicalWarning != null)
                            ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning.UseTechnicalWarningForFault;
                    }
                    break;
                // Zone3500 uses the separate ExitLight9922 view and writes an input only. No
                // output index is read or written.
                case Types.ExitLightType.Zone3500:
                    {
                        ssdlu[LU.Id].Type = 67;
                        ssdlu[LU.Id].Address = (ushort)LU.Id;
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort)((LU.Inputs[0] as Input).SSDIndex);

                        var technicalWarning = _Document.FindTechnicalWarning(LU.TechncialWarning);

                        if (technicalWarning != null)
                            ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = technicalWarning.UseTechnicalWarningForFault;
                    }
                    break;
                // IO2001 and IO3003 use the same ExitLight fields as the Flashing and Continuous
                // case and differ only in the Type code: 68 here and 66 below.
                case Types.ExitLightType.IO2001:
                    {
                        ssdlu[LU.Id].Type = 68;
                        ssdlu[LU.Id].Address = (ushort)LU.Id;
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((LU.Inputs[0] as Input).SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((LU.Outputs[0] as Output).SSDIndex);

                        var technicalWarning = _Document.FindTechnicalWarning(LU.TechncialWarning);

                        if (technicalWarning != null)
                            ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning.UseTechnicalWarningForFault;
                    }
                    break;
                case Types.ExitLightType.IO3003:
                    {
                        ssdlu[LU.Id].Type = 66;
                        ssdlu[LU.Id].Address = (ushort)LU.Id;
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((LU.Inputs[0] as Input).SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((LU.Outputs[0] as Output).SSDIndex);

                        var technicalWarning = _Document.FindTechnicalWarning(LU.TechncialWarning);

                        if (technicalWarning != null)
                            ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning.UseTechnicalWarningForFault;
                    }
                    break;
            }
        }

        /// <summary>
        /// Type 20 carries two input indexes and a sequence number. The unit's outputs are not
        /// read.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 20;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)((LU.Inputs[0] as Input).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)((LU.Inputs[1] as Input).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)(LU.SequenceNumber);
        }

        /// <summary>
        /// Fills the 3361 fan-control layout, type 25, from the unit's flags. It reads Outputs[0]
        /// as the controlled output and Outputs[1] as the stop-relay output.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 25;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // FanNumber is written only when a fan control is attached. Without one, the field
            // keeps its previous value rather than being cleared.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault != null)
            {
                // This field stores the phase-fault object's Id, not an SSDIndex. The byte cast
                // keeps only the low 8 bits, so an Id of 256 is stored as 0.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                // With no phase-fault input attached, 0 is written explicitly.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            }

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // NormallyStopped receives LU.Activation unchanged.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte, so values above 255 wrap.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)((LU.Outputs[0] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)((LU.Outputs[1] as Output).SSDIndex);

        }

        /// <summary>
        /// The 4461 fan-control layout, type 21. It repeats the 3361 mapping and adds a sequence
        /// number and two input indexes.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 21;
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)((LU.Outputs[0] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)((LU.Outputs[1] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)((LU.Input1 as Input).SSDIndex);
            // Input2 is cast to the wider EBLObject rather than Input, so any EBLObject with an
            // SSDIndex is accepted here.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)((LU.Input2 as EBLObject).SSDIndex);
        }

        /// <summary>
        /// Type 4 holds the fire-door-closing flag in ABDL and the indexes of the first three
        /// outputs.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 4;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)((LU.Outputs[0] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)((LU.Outputs[1] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)((LU.Outputs[2] as Output).SSDIndex);
        }

        /// <summary>
        /// Type 58 extends the 3364 layout with one input index and with limits on maximum serial
        /// resistance.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 58;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)((LU.Outputs[0] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)((LU.Outputs[1] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)((LU.Outputs[2] as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)((LU.Input as Input).SSDIndex);

            // The limit is computed from the output's minimum voltage, maximum current and
            // minimum-voltage constant, each cast to int first. The result is then narrowed to
            // ushort.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 =
                (ushort)Formula.Formula.ComputeSerialResistance(
                    (int)LU.Outputs[0].MinVoltage,
                    (int)LU.Outputs[0].MaxCurrent,
                    (int)LU.Outputs[0].MinVoltageConstant);

            // Only Outputs[0] and Outputs[1] get a resistance limit. Outputs[2] contributes just
            // its index.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 =
                (ushort)Formula.Formula.ComputeSerialResistance(
                    (int)LU.Outputs[1].MinVoltage,
                    (int)LU.Outputs[1].MaxCurrent,
                    (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// Type 6 maps the high, medium and low priority outputs to Output1 through Output3. Each
        /// priority's sound type is stored as is.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 6;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)((LU.HighPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)((LU.MediumPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)((LU.LowPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Type 40 repeats the 3377 mapping, including raw sound types, and adds the sequence
        /// number.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 40;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)((LU.HighPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)((LU.MediumPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)((LU.LowPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)(LU.HighPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)(LU.MediumPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)(LU.LowPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Type 50 stores a single VAD output together with frequency, volume coverage and two
        /// sequence numbers.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 50;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)((LU.VADOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARId is read through the LoopUnit alias declared at the top. If LU is not a
            // LoopUnit, the cast yields null and this line throws.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)(LU as LoopUnit).MLARId;
        }

        /// <summary>
        /// Type 51 combines the three siren outputs with the VAD output in Output4. It also carries
        /// frequency, coverage and both sequence numbers.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 51;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)((LU.HighPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)((LU.MediumPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)((LU.LowPriorityOutput as Output).SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)((LU.VADOutput as Output).SSDIndex);
            // Unlike 3377 and 4477, each sound type is stored plus one. For example, a
            // HighPrioritySoundType of 0 is written as 1 and a value of 2 as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)(LU as LoopUnit).MLARId;
        }
    }
}
