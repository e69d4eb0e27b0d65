/*
 * Each method fills the slot of the loop-unit array whose index is the unit's Id with one output,
 * I/O, exit-light, siren or visual-alarm unit, and writes that same Id as the slot's Address. The
 * method sets Type first and then writes only the matching member of LoopUnitUnion, mostly the
 * SSDIndex of the unit's inputs and outputs cast to ushort, plus flags and timing values taken
 * straight from the unit. The methods copy whatever SSDIndex values the inputs and outputs hold
 * when called, so those indices have to be assigned first. The caller's array must have a slot for
 * every Id. Fields a method does not write keep what the slot already held. The only shared state
 * is _Document, which the exit-light method reads to look up technical warnings.
 */
using System;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Formula = BRARINIA.ZENRELIA.Formula.Formula;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnit;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_5_0:ISSDWriter
    {
        #region Output units

	    /// <summary>
	    /// Writes one of two layouts for a 4461 I/O unit, picked by the type of its first input.
	    /// </summary>
	    public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
	    {
            // An EN54-13 zone-line first input turns the unit into a SensorInput4461 that stores
            // only the trigger's SSDIndex as its alarm point. The early return means no other
            // input or output is read, so in this branch the unit needs only one input.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.SensorInput4461;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 =
                    (ushort)LU.Inputs[0].Trigger.SSDIndex;
                return;
            }
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.MCPBiu4461;
		    ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first short-circuit alarm flag is used.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
            // AlarmPointIsInput records whether AlarmPoint indexes the input itself or the input's
            // trigger. Only an alarm-point input of the plain zone-line type points at its
            // trigger; every other input points at itself.
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint =
                        (ushort) LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }
                else
                {
                    // For a zone-line input, the trigger's SSDIndex is stored and the flag is
                    // cleared.
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint =
                        (ushort) LU.Inputs[0].Trigger.SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                }
            }
            else
            {
                // An input that is not an alarm-point type still supplies its own SSDIndex, the
                // same as the first branch above.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint =
                    (ushort)LU.Inputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
            }
            // This path reads three inputs and two outputs. Inputs[1] is the plain input and
            // Inputs[2] the supervised one, so shorter lists throw before the slot is complete.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input =
                (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 =
                (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 =
                (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput =
                (ushort)LU.Inputs[2].SSDIndex;
        }

        /// <summary>
        /// A LightType not listed in the switch leaves the slot untouched, including Type and
        /// Address.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            switch (LU.LightType)
            {
                // Both classic variants share one slot type and layout, so the uni/bi distinction
                // is not stored for them.
                case ExitLightType.ClassicUniLux:
                case ExitLightType.ClassicBiLux:
                    ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.ClassicExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input =
                        (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output =
                        (ushort)LU.Outputs[0].SSDIndex;
                    // UseTechnicalWarningForFault is copied only when the unit's technical warning
                    // is found in the document. If it is missing, the field keeps the slot's
                    // earlier value.
                    TechnicalWarning tw = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault =
                            tw.UseTechnicalWarningForFault;
                    break;
                // The international variant uses the ExitLight9922 layout, which takes an input
                // but no output.
                case ExitLightType.NewInternational:
                    ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.NewExitLightInternational;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort) LU.Inputs[0].SSDIndex;
                    TechnicalWarning tw1 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw1 != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault =
                            tw1.UseTechnicalWarningForFault;
                    break;
                // UniLux and BiLux write the same ExitLight fields as the classic case and differ
                // only in the Type code.
                case ExitLightType.NewUniLux:
                    ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.NewExitLightUniLux;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort) LU.Outputs[0].SSDIndex;
                    TechnicalWarning tw2 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw2 != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault =
                            tw2.UseTechnicalWarningForFault;
                    break;
                case ExitLightType.NewBiLux:
                    ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.NewExitLightBiLux;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    TechnicalWarning tw3 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw3 != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault =
                            tw3.UseTechnicalWarningForFault;
                    break;
            }
        }
        
        /// <summary>
        /// A 4462 unit stores two input indices and its sequence number and has no outputs.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.Biu4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort) LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort) LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort) LU.SequenceNumber;
        }

        /// <summary>
        /// Fills the 3361 fan-control layout from the unit's settings and its two outputs: the main
        /// output in Outputs[0] and the stop relay in Outputs[1].
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) LoopUnit.LoopUnitType.FcBiu3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Without a fan control, FanNumber is not written and keeps the slot's earlier value.
            if(LU.FanControl!=null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            // Unlike the other references, the phase-fault input is stored by its Id, not its
            // SSDIndex. The byte cast truncates in the default unchecked context, so an Id of 300
            // would be written as 44. Zero marks that no phase-fault input is set.
            if(LU.FanPhaseFault!=null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput =
                    (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // NormallyStopped takes its value from the unit's Activation setting.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // The fault detection time is also truncated to one byte: 256 would become 0.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Same fan-control mapping as the 3361 writer, plus a sequence number and two extra
        /// inputs.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.FcMcpBiu4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            // Stored by Id and truncated to a byte, with 0 when there is no phase-fault input, as
            // in the 3361 writer.
            if (LU.FanPhaseFault != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput =
                    (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // Input1 and Input2 are separate properties here, not entries of an Inputs list.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort) LU.Input2.SSDIndex;
        }

        /// <summary>
        /// Writes the 3364 two-voltage output unit: the fire-door-closing flag goes into ABDL,
        /// followed by three output indices.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.FireDoorAndGe3364;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort) LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort) LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort) LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// The 4464 layout adds one input and a maximum serial resistance for each of the first two
        /// outputs. The third output gets no resistance value.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.FireDoorAndGe4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort) LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort) LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort) LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort) LU.Input.SSDIndex;
            // The resistance comes from the output's minimum voltage, maximum current and
            // minimum-voltage constant, each cast to int before the call. The result is cast to
            // ushort, so any fractional part of those properties is dropped first.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 =
                (ushort) Formula.Formula.ComputeSerialResistance((int) LU.Outputs[0].MinVoltage,
                    (int) LU.Outputs[0].MaxCurrent, (int) LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 =
                (ushort) Formula.Formula.ComputeSerialResistance((int) LU.Outputs[1].MinVoltage,
                    (int) LU.Outputs[1].MaxCurrent, (int) LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// A 3377 siren stores three outputs by priority, high to low. Each output's sound type
        /// goes into the matching numbered field unchanged.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) LoopUnit.LoopUnitType.Siren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 =
                (ushort) LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 =
                (ushort) LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 =
                (ushort) LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 =
                (ushort) LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 =
                (ushort) LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 =
                (ushort) LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Same priority mapping as the 3377 siren, plus a sequence number, in the 4477 layout.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) LoopUnit.LoopUnitType.Siren4477;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 =
                (ushort) LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 =
                (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 =
                (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 =
                (ushort) LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 =
                (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 =
                (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber =
                (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// A 4480 visual alarm device has a single output. Frequency and volume coverage are copied
        /// as is, and the MLAR Id is stored as a second sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.Vad4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Combines the siren's three priority outputs with the visual output, which is stored as
        /// Output4.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnit.LoopUnitType.VadWithSiren4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Unlike the 3377 and 4477 writers, this layout stores each sound type plus one. A
            // high-priority sound type of 0 is written as 1, and 2 as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // Frequency, volume coverage and the two sequence numbers are written the same way as
            // in the 4480 writer.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }
	    #endregion
    }
}
