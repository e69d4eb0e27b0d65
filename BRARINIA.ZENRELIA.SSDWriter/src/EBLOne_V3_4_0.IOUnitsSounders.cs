/*
 * Copies each addressable loop unit of the project model (exit lights, fan-control and other I/O
 * units, two-voltage door output units, sirens and visual alarm devices) into one record of a
 * LoopUnitEBLOne table. Every Put method uses the unit's Id as both the table index and the
 * record's Address, sets Type to a LoopUnitType code and then fills the union member for that
 * code, mostly with the SSDIndex of the unit's inputs and outputs. The methods share no state
 * apart from _Document, which only PutExitLight reads to look up technical warnings. Callers must
 * size the table so every Id is a valid index, and must give each unit at least as many Inputs and
 * Outputs entries as its method reads, or the indexing fails. The array is only written element by
 * element and never reassigned, so the ref modifier is not needed for the writes to reach the
 * caller's table.
 */
using System;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    /// <summary>
    /// Class to write all the project information to SSD V3.4.0
    /// The SSD file can be loaded by EBLOne.
    /// </summary>
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        #region IsolationZone

        /// <summary>
        /// Writes one exit light into the loop-unit table at index LU.Id, which is also used as its
        /// loop address. The record's type and union member depend on LightType. ZENRELIA and any
        /// unlisted type fall through to break, so that slot is left exactly as it was.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The type code and union member are chosen per light type: KAC gets eOptimaExitLight,
            // eZER301 and eZERA502 share eExitLight, and DOTLIGHT_ROUTE gets eDotLightRoute, all
            // filling the ExitLight member; eZER901 gets eExitLight9922 and fills the
            // ExitLight9922 member instead.
            switch (LU.LightType)
            {
                case ExitLightType.KAC:
                    ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eOptimaExitLight;
                    ssdlu[LU.Id].Address = LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = LU.Outputs[0].SSDIndex;
                    // The warning is looked up by the unit's TechncialWarning reference. When no
                    // warning is found, UseTechnicalWarningForFault is not written and keeps
                    // whatever value the slot already held.
                    TechnicalWarning technicalWarning1 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning1 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning1.UseTechnicalWarningForFault;
                    }
                    return;
                // Both light types fall into one branch and produce identical records.
                case ExitLightType.eZER301:
                case ExitLightType.eZERA502:
                    ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eExitLight;
                    ssdlu[LU.Id].Address = LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = LU.Outputs[0].SSDIndex;
                    TechnicalWarning technicalWarning2 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning2 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning2.UseTechnicalWarningForFault;
                    }
                    return;
                // This branch reads only Inputs[0], so a light of this type needs no Outputs
                // entry.
                case ExitLightType.eZER901:
                    ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eExitLight9922;
                    ssdlu[LU.Id].Address = LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = LU.Inputs[0].SSDIndex;
                    TechnicalWarning technicalWarning3 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning3 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = technicalWarning3.UseTechnicalWarningForFault;
                    }
                    return;
                // This branch writes the same ExitLight member as the KAC and eZER branches; the
                // records differ only in the Type code.
                case ExitLightType.DOTLIGHT_ROUTE:
                    ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eDotLightRoute;
                    ssdlu[LU.Id].Address = LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = LU.Outputs[0].SSDIndex;
                    TechnicalWarning technicalWarning = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (technicalWarning != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = technicalWarning.UseTechnicalWarningForFault;
                    }
                    return;
                case ExitLightType.ZENRELIA:
                default:
                    break;
            }
        }

        #endregion IsolationZone

        #region Fan

        /// <summary>
        /// Reads the first two Inputs entries and the sequence number. No output is written, so
        /// Outputs may be empty.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eIOUnitWithIsolator4462;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = LU.SequenceNumber;
        }

        /// <summary>
        /// FanNumber is written only when a fan control is linked; without one it keeps the slot's
        /// earlier value. FanPhaseFaultInput, by contrast, is always written and is set to 0 when
        /// no phase-fault input is linked.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eIOUnitForFan3361;
            ssdlu[LU.Id].Address = LU.Id;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            if (LU.FanPhaseFault != null)
            {
                // The (byte) cast keeps only the low 8 bits in the default unchecked context, so
                // an Id of 300 would be stored as 44.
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
            // NormallyStopped is taken from the unit's Activation property.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte, so values above 255 keep only their low 8
            // bits.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs[0] is the main output and Outputs[1] the stop-relay output, so at least two
            // outputs are required.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Fills the same fields as the 3361 variant, with the same null handling for FanControl
        /// and FanPhaseFault. It also writes a sequence number and two inputs, which come from the
        /// named Input1 and Input2 properties rather than the Inputs list.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eIOUnitForFan4461;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = LU.SequenceNumber;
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = LU.Outputs[1].SSDIndex;
            // Input1 supplies the optical input and Input2 the supervised input.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = LU.Input2.SSDIndex;
        }

        #endregion Fan

        #region Door

        /// <summary>
        /// Writes type code eTwoVoltageOutputUnit3385 while filling the TwoVoltageOutputUnit3364
        /// member. ABDL takes the FireDoorClosing setting, and exactly the first three Outputs
        /// entries are read.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eTwoVoltageOutputUnit3385;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Fills the same fields as the 3364 variant, plus one input and a maximum serial
        /// resistance for the first two outputs; the third output gets no resistance value.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eSU2_4464;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = LU.Input.SSDIndex;
            // MinVoltage, MaxCurrent and MinVoltageConstant are each cast to int before the
            // formula runs, and the result is narrowed to ushort when it is stored.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        #endregion Door

        #region Siren

        /// <summary>
        /// High, medium and low priority map to Output1, Output2 and Output3, and their sound types
        /// go to SoundType1 to SoundType3 in the same order.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eSiren3377;
            ssdlu[LU.Id].Address = LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = LU.LowPriorityOutput.SSDIndex;

            // Sound types are stored unshifted here, while the 4482 and 4487 writers add 1. A
            // sound type of 0 is stored as 0 here but as 1 there.
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Same as the 3377 writer, including the unshifted sound types, plus the sequence number.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eSirenWithIsolator4477;
            ssdlu[LU.Id].Address = LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = LU.SequenceNumber;
        }

        #endregion Siren

        #region Visual Alarm Device

        /// <summary>
        /// Writes a single VAD output with its frequency and volume coverage. The unit's MLARId is
        /// stored as MLARSequenceNumber next to its own sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eAV_VADWithIsolator4480;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = LU.MLARId;
        }

        /// <summary>
        /// Combines the three siren outputs with the VAD output, which goes into Output4, and
        /// carries the same frequency, coverage and MLAR fields as the 4480 writer.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eAV_VADWithSirenAndIsolator4482;
            ssdlu[LU.Id].Address = LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = LU.VADOutput.SSDIndex;

            // One is added before narrowing to ushort. For example, a high-priority sound type of
            // 2 is stored as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = LU.MLARId;
        }

        /// <summary>
        /// Same outputs and sequence number as the 4477 writer, but the sound types are shifted by
        /// one and the MLAR id is also written.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.V3_4_0.LoopUnitType.eSirenWithIsolator4487;
            ssdlu[LU.Id].Address = LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = LU.LowPriorityOutput.SSDIndex;

            // Same +1 shift as in the 4482 writer, applied to all three priorities.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = LU.MLARId;
        }
        #endregion Visual Alarm Device
    }
}
