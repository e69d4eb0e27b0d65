/*
 * Copies each kind of input/output, exit-light, sounder and visual-alarm loop unit from the data
 * model into its slot of an SSD LoopUnit array. Every Put method uses the unit's Id both as the
 * array index and as the Address. It writes a LoopUnitType4 code into Type and then fills the
 * LoopUnitUnion member that goes with that code, so Type and the filled member must always match.
 * Inputs and outputs are stored as the SSDIndex values they already carry; nothing here assigns
 * those indexes. The caller's array is changed in place, and any field a method does not write
 * keeps its earlier value.
 */
using ImageMagick;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_6_0.LoopUnit;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_6_0 : ISSDWriter
    {
        /// <summary>
        /// The type of the first input selects the encoding. An EN54-13 zone line input is stored
        /// as an MIO3361 record that holds only an alarm point, and only Inputs[0] is read. Any
        /// other input type gives the full MIO4461 record, which reads Inputs[0..2] and
        /// Outputs[0..1]. An element of the wrong class makes the casts throw InvalidCastException.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnitType4.MIO3361;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // The alarm point here is the SSD index of the input's Trigger, not of the input
                // itself.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            } else
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnitType4.MIO4461;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
                // There are three outcomes. An alarm-point input that is not a plain zone line
                // input stores its own index, and the flag is true. A zone line input stores its
                // Trigger's index, and the flag is false. A non-alarm-point input stores its own
                // index, and the flag is true. AlarmPointIsInput records which of the two indexes
                // was stored.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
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
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                // Slots are fixed by list position. Inputs[1] is the plain input, Inputs[2] is the
                // supervised input, and Outputs[0] and Outputs[1] are the two outputs.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)((Input)(LU.Inputs[1])).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)((Output)(LU.Outputs[1])).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)((Input)(LU.Inputs[2])).SSDIndex;
            }
        }

        /// <summary>
        /// Exit lights are encoded by LightType. RunningMan and Arrow share one type code. A
        /// LightType value not listed here writes nothing at all, not even Type or Address, so the
        /// slot keeps its previous contents.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            switch (LU.LightType)
            {
                case Types.ExitLightType.RunningMan:
                case Types.ExitLightType.Arrow:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitType4.ExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
                    // The technical warning is looked up by the unit's reference. If no match is
                    // found, UseTechnicalWarningForFault is left untouched rather than cleared.
                    TechnicalWarning technicalWarning0 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning0 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning0.UseTechnicalWarningForFault;
                    }
                    break;
                // DTS lights use the ExitLight9922 member. It carries only an input and no output,
                // so Outputs is not read in this case.
                case Types.ExitLightType.DTS:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitType4.ExitLight9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
                    TechnicalWarning technicalWarning1 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning1 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = technicalWarning1.UseTechnicalWarningForFault;
                    }
                    break;
                // EXTH reuses the ExitLight union member, with the same fields as
                // RunningMan/Arrow. Only the Type code tells them apart.
                case Types.ExitLightType.EXTH:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitType4.ExitLightEXTH;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
                    TechnicalWarning technicalWarning2 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning2 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning2.UseTechnicalWarningForFault;
                    }
                    break;
                // SingleTerminationRunningMan also fills the ExitLight member. Its distinct Type
                // code is the only difference in the output.
                case Types.ExitLightType.SingleTerminationRunningMan:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitType4.ExitLightSingleTerminationRunningMan;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
                    TechnicalWarning technicalWarning3 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning3 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning3.UseTechnicalWarningForFault;
                    }
                    break;
            }
        }

        /// <summary>
        /// Two inputs and a sequence number are stored, and no outputs are written. Inputs needs at
        /// least two entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.IOUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)((Input)(LU.Inputs[0])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)((Input)(LU.Inputs[1])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// FanNumber is written only when a fan control is attached. Otherwise the slot's previous
        /// value stays. The phase-fault input, by contrast, is explicitly set to 0 when absent, so
        /// 0 stands for "no phase-fault input".
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.IOUnitForFanControl3361;

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            if (LU.FanPhaseFault != null)
            {
                // The byte cast keeps only the low 8 bits in an unchecked context. For example, an
                // Id of 300 would be stored as 44.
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
            // The SSD field NormallyStopped takes its value from the model's Activation property.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte, so only values from 0 to 255 are kept
            // intact.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs[0] is the fan output and Outputs[1] is the stop relay. Both must exist.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)((Output)(LU.Outputs[1])).SSDIndex;
        }

        /// <summary>
        /// The layout matches the 3361 fan-control encoding, with the same FanNumber and
        /// phase-fault rules. This version adds a sequence number and two inputs. Those inputs come
        /// from the Input1 and Input2 properties, not from the Inputs list.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.IOUnitForFanControl4461;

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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)((Output)(LU.Outputs[1])).SSDIndex;
            // Input1 fills the optical input and Input2 fills the supervised input. Both are cast
            // to Input.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)((Input)(LU.Input1)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)((Input)(LU.Input2)).SSDIndex;
        }

        /// <summary>
        /// The unit is written with three outputs taken in list order, so Outputs needs at least
        /// three entries. The fire-door-closing setting is stored as the ABDL flag.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.SU23364;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)((Output)(LU.Outputs[1])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)((Output)(LU.Outputs[2])).SSDIndex;
        }

        /// <summary>
        /// The layout is like the 3364 encoding plus one input and a maximum serial resistance. The
        /// resistance is stored only for the first two outputs, and Outputs[2] gets none.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.SU24464;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)((Output)(LU.Outputs[0])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)((Output)(LU.Outputs[1])).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)((Output)(LU.Outputs[2])).SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)((Input)(LU.Input)).SSDIndex;

            // Each output's MinVoltage, MaxCurrent and MinVoltageConstant are truncated to int
            // before ComputeSerialResistance is called. The result is then narrowed to ushort, so
            // values above 65535 would wrap.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// The three outputs are mapped by priority: high to Output1, medium to Output2 and low to
        /// Output3. Each sound type goes to the slot with the matching number. Sound types are
        /// stored unchanged, with no offset.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.ASI3377;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)((Output)(LU.HighPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)((Output)(LU.MediumPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)((Output)(LU.LowPriorityOutput)).SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// The priority-to-slot mapping and unshifted sound types are the same as for the 3377
        /// siren. The isolator variant also stores a sequence number.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.ASI4477;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)((Output)(LU.HighPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)((Output)(LU.MediumPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)((Output)(LU.LowPriorityOutput)).SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The visual alarm device has one output. Frequency and VolumeCoverage are copied as they
        /// are. The MLAR sequence number is taken from MLARId, separately from the unit's own
        /// SequenceNumber.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.AddressableVAD;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)((Output)(LU.VADOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// This combines the siren and visual-alarm layouts. Outputs 1 to 3 are the high, medium
        /// and low priority sound outputs, and Output4 is the visual alarm output.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitType4.AddressableVADWithSiren;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)((Output)(LU.HighPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)((Output)(LU.MediumPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)((Output)(LU.LowPriorityOutput)).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)((Output)(LU.VADOutput)).SSDIndex;

            // Unlike the 3377 and 4477 sirens, sound types here are shifted up by one before
            // storage. A model value of 0 is written as 1, and 2 as 3. The same offset applies to
            // all three priorities.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1); //SSD沒有(Disable=0, enable=1)
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);

            // Frequency and VolumeCoverage are copied without conversion, as in the 4480 visual
            // alarm device.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;

            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            // The MLAR sequence number comes from MLARId, as in the 4480 encoding.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }
    }
}
