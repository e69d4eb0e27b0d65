/*
 * Fills one entry of a loop-unit array for each kind of addressable device. Each Put method takes
 * a device model and the array, then picks the entry at the device's Id. It sets that entry's Type
 * code and Address and writes the device's settings into the matching member of the entry's
 * LoopUnitUnion. Inputs and outputs are stored as their SSDIndex values cast to ushort, so those
 * indexes must already be assigned when these methods run. The methods keep no state of their own;
 * only the exit light method reads from _Document, to look up technical warnings, and entries are
 * written in place without replacing the array.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0
    {
        #region Analog Input

        /// <summary>
        /// Writes one of two layouts, chosen by the first input's type id. Id 29 produces an
        /// SCU4461 entry that holds only an alarm point taken from that input's trigger. Any other
        /// id produces a full IOUnit4461 entry that reads Inputs[0] to Inputs[2] and Outputs[0] to
        /// Outputs[1], so the model must carry at least that many of each.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.SCU4461;
                // The device Id is used both as the array index and as the stored Address, so it
                // must be a valid index into ssdlu.
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the trigger's SSDIndex is stored here, through the _IOUnit3361EN5413SSD
                // member of the union; this branch sets no other field of that member.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex; // Alarm Point
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.IOUnit4461;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                // Only the first entry of AlarmAtShortCircuit is read.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                // AlarmPointIsInput records which kind of index AlarmPoint holds. It is true when
                // AlarmPoint is the input's own SSDIndex and false when it is the SSDIndex of the
                // input's trigger. Only an alarm point input whose type id is 16 takes the trigger
                // path; every other case, alarm point or not, stores the input itself.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 16)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex; // Alarm Point
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                // Inputs[1] fills the plain input and Inputs[2] the supervised input, while
                // Outputs[0] and Outputs[1] fill the two outputs, all as SSDIndex values.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }

        #endregion

        #region Exit Light

        /// <summary>
        /// Each listed light type gets its own Type code and the same Address, and each copies the
        /// first input's index. UseTechnicalWarningForFault is copied from the technical warning
        /// the light refers to, but only when _Document finds one; otherwise the flag keeps
        /// whatever the entry already held. A light type not listed in the switch writes nothing to
        /// the array.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnitEBLOne[] ssdlu)
        {
            switch (LU.LightType)
            {
                case ExitLightType.GREEN:
                case ExitLightType.BLUE:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.ExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    // The lookup uses the model's TechncialWarning value as the key and may return
                    // null, hence the check before the flag is copied.
                    TechnicalWarning tw95 = this._Document.FindTechnicalWarning(LU.TechncialWarning);
                    if( tw95 != null ) {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = tw95.UseTechnicalWarningForFault;
                    }
                    break;
                // The 9922 variant uses its own union member and stores only an input, with no
                // output index.
                case ExitLightType.GREEN_9922:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.ExitLight9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort)LU.Inputs[0].SSDIndex;

                    TechnicalWarning tw9922 = this._Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw9922 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = tw9922.UseTechnicalWarningForFault;
                    }
                    break;
                // Both translucent variants have their own Type codes but are written through the
                // ExitLight member, so they share its Input, Output and flag layout with the green
                // and blue lights.
                case ExitLightType.TRANSLUCENT:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.ExitLightTranslucent;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning twTranslucent = this._Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (twTranslucent != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = twTranslucent.UseTechnicalWarningForFault;
                    }
                    break;
                case ExitLightType.GREEN_9922Translucent:
                    ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.ExitLightTranslucentGreen;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning tw9922Translucent = this._Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (tw9922Translucent != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = tw9922Translucent.UseTechnicalWarningForFault;
                    }

                    break;
            }
        }

        #endregion

        #region IO Unit

        /// <summary>
        /// Stores two input indexes and the sequence number, so the model must expose at least two
        /// inputs.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.IOUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        #endregion

        #region IO Unit for Fan Control

        /// <summary>
        /// Copies the fan settings field by field. FanNumber comes from the global id of the linked
        /// fan control and keeps its previous value when no fan control is linked.
        /// FanPhaseFaultInput is written as 0 when no phase fault item is linked, and otherwise as
        /// that item's Id narrowed to a byte. Outputs[0] is the fan output and Outputs[1] the stop
        /// relay output.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.IOUnit3361ForFanControl;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            if( LU.FanControl != null ) {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            if( LU.FanPhaseFault != null ) {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            } else {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            }
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            // The names differ between model and record here and on the next two lines. The stop
            // relay latch comes from OutputStopRelayLatched and NormallyStopped comes from
            // Activation.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte, so only values from 0 to 255 fit.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Uses the same mapping as the 3361 fan control unit, written to the 4461 member, with a
        /// sequence number and two extra inputs added. Input1 fills OpticalInput and Input2 fills
        /// SupervisedInput. FanNumber is again left untouched when no fan control is linked.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnitEBLOne[] ssdlu) {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.IOUnit4461ForFanControl;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if( LU.FanControl != null ) {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            if( LU.FanPhaseFault != null ) {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            } else {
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        #endregion

        #region Sounder(3364)

        /// <summary>
        /// Stores the fire door closing flag as ABDL together with the indexes of three outputs, so
        /// the model needs at least Outputs[0] to Outputs[2].
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.Sounder;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        #endregion

        #region Sounder(4464)

        /// <summary>
        /// The 4464 sounder extends the 3364 layout with an input and with a maximum serial
        /// resistance for the first two outputs only; Outputs[2] gets no resistance value.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.Sounder4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Each resistance is computed by Formula.ComputeSerialResistance from the output's
            // minimum voltage, maximum current and minimum voltage constant. Each of these is
            // converted to int first, which drops any fractional part if they are floating values,
            // and the result is then cast to ushort.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        #endregion

        #region Addressable sirens(3377)

        /// <summary>
        /// The three priority outputs are cast to Output before their SSDIndex is read, and that
        /// cast throws if an object is not an Output. The outputs fill slots 1, 2 and 3 in the
        /// order high, medium, low, and their sound types are stored unchanged in the same order.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.Siren;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)((Output)LU.HighPriorityOutput).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)((Output)LU.MediumPriorityOutput).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)((Output)LU.LowPriorityOutput).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        #endregion

        #region Addressable sirens(4477)

        /// <summary>
        /// Uses the same mapping as the 3377 siren, under the SirenWithIsolator4477 member with its
        /// own Type code, with the sequence number added.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.SoundWithIsolator;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)((Output)LU.HighPriorityOutput).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)((Output)LU.MediumPriorityOutput).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)((Output)LU.LowPriorityOutput).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        #endregion

        #region Visual Alarm Device(Addressable) (4480)

        /// <summary>
        /// Stores the visual alarm output, the frequency and the volume coverage as given. It also
        /// stores two sequence values: the unit's own SequenceNumber, and its MLARId in the
        /// MLARSequenceNumber field.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.VisualAlarmDevice;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        #endregion

        #region Visual Alarm Device(Addressable) With Siren (4482)

        /// <summary>
        /// Combines the three siren outputs with the visual alarm output, which goes into Output4.
        /// Unlike the 3377 and 4477 sirens, these outputs are read without a cast to Output.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)LoopUnitEBLOne.LoopUnitType.VisualAlarmDeviceWithSiren;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Unlike the 3377 and 4477 sirens, these sound types are stored one higher than the
            // model value. For example, a HighPrioritySoundType of 0 is written as 1, and 2 is
            // written as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            // As with the 4480 device, the unit's own sequence number and its MLARId are stored in
            // separate fields.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        #endregion
    }
}
