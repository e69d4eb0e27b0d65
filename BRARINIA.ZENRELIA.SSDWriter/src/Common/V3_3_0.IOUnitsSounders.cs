/*
 * Fills entries of a caller-supplied loop-unit array from model objects for fan-control I/O units,
 * two-voltage output units, sirens, visual alarm devices and sounder bases. Each Put method
 * indexes the array by the model's Id, writes a numeric Type code, sets Address to that same Id,
 * and then writes its fields through the union member that matches the type. Output and input
 * references are written as their SSDIndex values as they stand at call time. The methods share no
 * state besides the array passed in, so they can run in any order, but every Id must be a valid
 * index into that array.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Writes the type 25 entry for a 3361 unit. When FanControl is null, FanNumber is not
        /// written and keeps whatever the entry already held. When FanPhaseFault is null,
        /// FanPhaseFaultInput is explicitly set to 0.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            // Writing ssdlu[LU.Id].Type changes the array element in place even if LoopUnit is a
            // struct, because indexing an array yields a variable rather than a copy.
            ssdlu[LU.Id].Type = (ushort)25;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault != null)
            {
                // The cast keeps only the low byte under default unchecked arithmetic, so an Id of
                // 300 would be stored as 44.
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
            // The model's Activation value is stored directly as the NormallyStopped flag, with no
            // inversion.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // This is narrowed to a byte the same way, so a value of 260 would become 4.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs must hold at least two entries: index 0 feeds Output and index 1 feeds
            // StopRelayOutput. A shorter collection throws an index exception here.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput =
                (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Writes the type 21 entry for a 4461 unit. It has the same null handling as the 3361
        /// method and adds SequenceNumber plus the SSD indexes of two inputs.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)21;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The sequence number is narrowed to ushort, so values above 65535 wrap.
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput =
                (ushort)LU.Outputs[1].SSDIndex;
            // Input1 and Input2 are dereferenced without a null check, so both must be set before
            // this method is called. Input1 feeds OpticalInput and Input2 feeds SupervisedInput.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        /// <summary>
        /// Writes the type 4 entry for a 3364 unit, whose ABDL flag comes from FireDoorClosing.
        /// Outputs must hold at least three entries, which map in order to Output1, Output2 and
        /// Output3.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)4;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Writes the type 58 entry for a 4464 unit. Compared with the 3364 method, it adds an
        /// input index and a maximum serial resistance for the first two outputs. The third output
        /// gets no resistance value.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)58;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Each argument is cast to int before the call, so any fractional part is dropped; if
            // MinVoltage were 23.7, 23 would be passed. The result is then narrowed to ushort, so
            // a value above 65535 would wrap.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            // This repeats the same computation with the second output's own voltage, current and
            // constant.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// Writes the type 6 entry for a 3377 siren. The three priority outputs pair in order with
        /// three sound types, and each sound type is stored exactly as the model holds it, without
        /// the +1 offset that the 4482, 4487 and 4479 methods add.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)6;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Writes the type 40 entry for a 4477 unit. It uses the same output and raw sound-type
        /// layout as the 3377 method, plus a SequenceNumber.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)40;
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
        /// Writes the type 50 entry for a 4480 device, which has a single VAD output. Frequency and
        /// VolumeCoverage are assigned without a cast, and MLARId is stored in MLARSequenceNumber.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)50;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes the type 51 entry for a 4482 device, which combines the three prioritized siren
        /// outputs with the VAD output in Output4. It also writes the same Frequency,
        /// VolumeCoverage, sequence and MLAR fields as the 4480 method.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) 51;
            ssdlu[LU.Id].Address = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Sound types here are stored one higher than in the model, so a model value of 0 is
            // written as 1 and a value of 2 as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort) (LU.HighPrioritySoundType+1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort) (LU.MediumPrioritySoundType+1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort) (LU.LowPrioritySoundType+1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes the type 71 entry for a 4483 unit. Only Outputs[0] is read, and the model's
        /// Coverage is stored as LightIntensity after narrowing to ushort.
        /// </summary>
        public void PutVAD4483(VAD4483 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)71;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }

        /// <summary>
        /// Writes the type 52 entry for a 4487 siren. It uses the +1 sound-type offset, like the
        /// 4482 method, together with SequenceNumber and MLARSequenceNumber.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)52;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // This uses the same +1 shift as the 4482 method, so a model sound type of 1 is
            // written as 2.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort) (LU.HighPrioritySoundType+1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort) (LU.MediumPrioritySoundType+1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort) (LU.LowPrioritySoundType+1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort) LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort) LU.MLARId;
        }

        /// <summary>
        /// Writes the type 63 entry for a 4479 unit. It uses the +1 sound-type offset and a
        /// LowPowerMode flag, and it writes no sequence numbers.
        /// </summary>
        public void PutASB4479(ASB4479 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)63;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (ushort) (LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (ushort) (LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (ushort) (LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
        }

        /// <summary>
        /// Writes the type 7 entry for a 3378 sounder base, with sound types stored unshifted, as
        /// in the 3377 method.
        /// </summary>
        public void PutASB3378(ASB3378 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) 7;
            ssdlu[LU.Id].Address = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort) LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort) LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort) LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Writes the type 42 entry for a 3379 sounder base. It matches the 3378 method except for
        /// the type code and the extra HighSoundOutput value copied from the model.
        /// </summary>
        public void PutASB3379(ASB3379 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) 42;
            ssdlu[LU.Id].Address = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort) LU.HighPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort) LU.MediumPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort) LU.LowPrioritySoundType;
            ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }
    }
}
