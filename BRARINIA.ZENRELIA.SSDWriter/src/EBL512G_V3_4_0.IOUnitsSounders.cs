/*
 * Fills slots of a V3_4_0 loop-unit array from configured exit lights, I/O units, fan-control
 * units, sirens and visual alarm devices. Each Put method writes only the slot indexed by the
 * unit's Id. It sets the Type code and an Address equal to that Id, then fills the LoopUnitUnion
 * member that matches the type. Inputs and outputs are stored as their SSDIndex values, so those
 * indices must already be assigned when these methods run. The methods change array elements but
 * never replace the array, and any union field a method skips keeps whatever the slot already
 * held.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        #region Method

        /// <summary>
        /// Maps four exit-light kinds onto three loop-unit type codes. A bad Id, or a missing input
        /// or output, throws here, because the slot and collections are indexed without any check.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            // Each case picks a Type code and a union member; the cases share no code.
            switch (LU.LightType)
            {
                // The plain and isolated variants share one branch. Both get the S4455ExitLight
                // code and the ExitLight union member, so the two are not told apart in the
                // output.
                case ExitLightType.S377ExitLightType:
                case ExitLightType.S377IsolatedExitLightType:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.S4455ExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Both the first input and the first output are required, so an empty Inputs
                    // or Outputs collection throws.
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    // The warning is looked up by the unit's stored reference. When the lookup
                    // returns null, UseTechnicalWarningForFault is not written and keeps the
                    // slot's earlier value.
                    TechnicalWarning qTechnicalWarning4 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (qTechnicalWarning4 != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = qTechnicalWarning4.UseTechnicalWarningForFault;
                    break;
                // This kind uses the separate ExitLight9922 union member and writes only an input,
                // never an output.
                case ExitLightType.S9922ExitLightType:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.S9922ExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.Input = (ushort)LU.Inputs[0].SSDIndex;

                    TechnicalWarning qTechnicalWarning9922 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (qTechnicalWarning9922 != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight9922.UseTechnicalWarningForFault = qTechnicalWarning9922.UseTechnicalWarningForFault;
                    break;
                // This kind is stored under the S4466ExitLight code but fills the same ExitLight
                // member as the first branch.
                case ExitLightType.S4463ExitLightType:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.S4466ExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;

                    TechnicalWarning qTechnicalWarning4466 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (qTechnicalWarning4466 != null)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = qTechnicalWarning4466.UseTechnicalWarningForFault;
                    }
                    break;

                // The Type code here is S4464ExitLight; the fields are filled the same way as in
                // the branches above.
                case ExitLightType.S4464ExitLightType:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.S4464ExitLight;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    TechnicalWarning qTechnicalWarning4464 = _Document.FindTechnicalWarning(LU.TechncialWarning);
                    if (qTechnicalWarning4464 != null)
                        ssdlu[LU.Id].LoopUnitUnion.ExitLight.UseTechnicalWarningForFault = qTechnicalWarning4464.UseTechnicalWarningForFault;
                    break;
                // For any other light type the method writes nothing, not even Type or Address, so
                // the slot stays exactly as it was.
                default:
                    return;
            }
        }

        /// <summary>
        /// Writes the IO4462 entry with two inputs and a sequence number. Inputs must hold at least
        /// two entries or indexing throws.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.IO4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 3361 fan-control entry. Outputs[0] is the main output and Outputs[1] is the
        /// stop relay, so at least two outputs are required.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.FanControl3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // FanNumber is written only when a fan control is linked; otherwise it keeps the
            // slot's previous value.
            if (LU.FanControl != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;

            // The phase-fault input is stored as the linked object's Id narrowed to a byte, with 0
            // when nothing is linked. An Id of 0 and an absent link therefore look the same, and
            // an Id above 255 keeps only its low 8 bits (300 becomes 44).
            if (LU.FanPhaseFault != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // The unit's Activation value is written into the field named NormallyStopped.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // Narrowing to a byte keeps only the low 8 bits unless overflow checking is on, so 260
            // would be stored as 4.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Writes a 4461 fan-control entry with the same fields as PutIOUnit3361ForFanControl. It
        /// adds a sequence number and two inputs, taken from the Input1 and Input2 properties
        /// rather than from an Inputs collection.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.FanControl4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;

            // Same rule as for the 3361 entry: a byte-narrowed Id, or 0 when no phase-fault input
            // is linked.
            if (LU.FanPhaseFault != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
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
            // Input1 goes to OpticalInput and Input2 goes to SupervisedInput. Both must be
            // non-null, or reading SSDIndex throws.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }

        /// <summary>
        /// Writes a 3364 two-voltage output unit with three outputs, so Outputs needs at least
        /// three entries. FireDoorClosing is stored in the ABDL flag.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.TwoVoltageOutputUnit3364;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Writes the 4464 counterpart of PutSU2_3364. It also stores one input and a maximum
        /// serial resistance for the first two outputs only.
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.TwoVoltageOutputUnit4464;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Each output's minimum voltage, maximum current and minimum-voltage constant are
            // converted to int before being passed to ComputeSerialResistance. The ushort cast
            // wraps any result outside 0 to 65535, and the third output gets no resistance value.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)BRARINIA.ZENRELIA.Formula.Formula.ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }

        /// <summary>
        /// Writes a 3377 siren. The high, medium and low priority outputs map to Output1, Output2
        /// and Output3 in that order, and each sound type is paired with its output by position.
        /// </summary>
        public void PutASI3377(ASI3377 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.Siren3377;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Sound types are stored as their plain numeric value. The 4482 and 4487 writers add 1
            // instead, so the same sound type yields different numbers on different devices.
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)((int)LU.HighPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)((int)LU.MediumPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)((int)LU.LowPrioritySoundType);
        }

        /// <summary>
        /// Same fields as PutASI3377 plus a sequence number, written into the SirenWithIsolator4477
        /// union member.
        /// </summary>
        public void PutASI4477(ASI4477 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.Siren4477;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // Like the 3377 siren, the numeric sound-type value is written without any offset.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)((int)LU.HighPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)((int)LU.MediumPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)((int)LU.LowPrioritySoundType);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 4480 VAD with its single VAD output, frequency, volume coverage, sequence
        /// number and MLAR id.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.AddressableVAD4480;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARId is cast to ushort for MLARSequenceNumber, so values beyond 65535 wrap.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Combines a three-priority siren with a VAD. The three siren outputs fill Output1 to
        /// Output3, and the VAD output fills Output4.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.AddressableVAD4482;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            // Sound types are shifted up by one before storing: a high-priority sound type with
            // value 0 is written as 1, and value 2 is written as 3.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            // Frequency and VolumeCoverage are copied without conversion, as in
            // PutVisualAlarmDevice4480.
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Writes a 4483 light indicator from the first output. The unit's Coverage value is stored
        /// as LightIntensity.
        /// </summary>
        public void PutVAD4483(VAD4483 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.VAD4483;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }

        /// <summary>
        /// Writes a 4487 siren with the same three-priority layout as PutASI4477. It also stores an
        /// MLAR sequence number, and its sound types use the plus-one offset.
        /// </summary>
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnitType.Siren4487;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            // A stored sound type is one more than the configured value, so a configured 1 becomes
            // 2.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (ushort)LU.SequenceNumber;
            // MLARId is narrowed to ushort the same way as in the VAD writers.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (ushort)LU.MLARId;
        }
        #endregion Method
    }
}
