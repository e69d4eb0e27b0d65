/*
 * Writes configured devices into a table of loop-unit records, one slot per device. Each Put
 * method takes one unit and the array and works only on the slot at index LU.Id. It sets Type to
 * that device's type code and Address to the same Id, then fills the union member that matches the
 * type. Outputs and inputs are stored as their SSDIndex values cast to ushort. The methods share
 * no state beyond the array and write its elements in place without replacing it, so two units
 * with the same Id leave only the last writer's values. The defined symbols apply only within this
 * file.
 */
#define MSCHARTTHRESHOLD
#define MSCHartDB
#define CCHARTTHRESHOLD

using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using LoopUnit = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_2_0 : ISSDWriter
    {
        /// <summary>
        /// Fills a fan-control I/O record. It needs Outputs to have at least two entries and Input1
        /// and Input2 to be non-null, or the indexing or the SSDIndex reads throw part-way through.
        /// In that case Type and Address are already written but the union fields are only partly
        /// set.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnitForFanControl4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            // With no FanControl, FanNumber is not written and keeps whatever value the slot
            // already held. FanPhaseFaultInput below is set to zero instead.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            if (LU.FanPhaseFault != null)
            {
                // The byte cast keeps only the low eight bits in an unchecked context, so an Id of
                // 300 would be stored as 44.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                // Zero is written explicitly so that a slot reused from an earlier unit does not
                // keep a stale phase-fault input.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
            }
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            // The NormallyStopped field takes the unit's Activation value directly, with no
            // conversion.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte, so only values from 0 to 255 survive
            // unchanged.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs[0] is stored as the fan output and Outputs[1] as the stop-relay output, so
            // the order of the Outputs collection decides which is which.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // Input1 goes to the optical input field and Input2 to the supervised input field.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        /// <summary>
        /// Fills a 3364 two-voltage output record from the first three entries of Outputs, in
        /// order. Fewer than three outputs makes the indexing throw.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit3364;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The ABDL flag is copied from FireDoorClosing.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;

        }

        /// <summary>
        /// Fills a 4464 two-voltage output record. It uses the same three outputs as the 3364
        /// writer and adds the unit's Input and two derived resistance limits.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            // Input must be non-null, because its SSDIndex is read.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Only the first two outputs get a maximum serial resistance; Output3 has none. Each
            // result comes from Formula.ComputeSerialResistance with the output's MinVoltage,
            // MaxCurrent and MinVoltageConstant, each cast to int. The result is then cast to
            // ushort, so a value above 65535 would not be kept intact.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// Fills a 3377 siren record with the high, medium and low priority outputs in slots 1 to
        /// 3. The three sound types are stored unchanged.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSiren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Fills a 4477 siren-with-isolator record the same way as the 3377 writer. Sound types are
        /// again stored unchanged, and the unit's SequenceNumber is added.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4477;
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
        /// Fills a 4480 visual alarm record with a single VAD output plus Frequency and
        /// VolumeCoverage. Both of those are copied without a cast.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithIsolator4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // The MLAR sequence field is taken from the unit's MLARId.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Fills a 4482 record that combines three siren outputs with a fourth VAD output. Unlike
        /// the 3377, 4477, 3378, 3379 and 4601 writers, it stores each sound type plus one.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableVADWithSirenAndIsolator4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // A HighPrioritySoundType of 0 is written as 1, and a value of 2 as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Fills a 4487 siren record with three priority outputs, sequence and MLAR numbers. Like
        /// the 4482 writer, it stores each sound type plus one.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSirenWithIsolator4487;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Fills a 4479 sounder-base record. Its sound types are offset by one, as in the 4482 and
        /// 4487 writers.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase4479;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // LowPowerMode is copied as is; among the sounder bases here, only the 4479 record
            // carries it.
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Fills a 3378 sounder-base record with three priority outputs. The sound types are stored
        /// without the plus-one offset.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3378;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Fills a 3379 sounder-base record like the 3378 writer, with sound types unchanged and
        /// the HighSoundOutput setting added.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableSounderBase3379;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// Fills a 4610 wireless base-station record. Only the sequence number is taken from the
        /// unit.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessBaseStation4610;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The detector count is written as zero whatever the unit holds. Any wireless
            // detectors mapped by PutWirelessSmokeDetector do not update it here.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (ushort)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Fills a 4601 wireless optical detector record. It needs AlarmPoint and all three
        /// priority outputs to be non-null, and it stores the sound types unchanged.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessOpticalDetector4601;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The detector's alarm point is recorded by its SSDIndex, like the outputs.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Fills a 4380 beacon record. Only Outputs[0] is used, so Outputs must have at least one
        /// entry.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableBeacon4380;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

    }
}
