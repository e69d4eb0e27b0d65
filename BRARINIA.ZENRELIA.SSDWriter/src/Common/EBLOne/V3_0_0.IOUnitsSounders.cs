/*
 * Each method fills the slot of the ssdlu array at index LU.Id with one loop unit's settings. It
 * writes a numeric Type code, sets Address to the same Id, and then fills the fields of the
 * LoopUnitUnion member that belongs to that unit kind. Output and input references are stored as
 * their SSDIndex values, so those indices must be assigned before these methods run. The methods
 * share no state and only touch their own slot, so call order does not matter, but two units with
 * the same Id overwrite each other. Id must be a valid index into ssdlu, or an
 * IndexOutOfRangeException is thrown.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSDWriter;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_0_0 : ISSDWriter
    {
        #region OUTPUTS
        // ! Placerar ut ett Fan Control i SSD 
		public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu) {
			// Type 21 marks this slot as a fan control unit, and the rest of the method writes
			// into the _IOUnitForFanControl4461 member.
			ssdlu[LU.Id].Type = 21;
			// Address repeats the array index, cast to UInt16.
			ssdlu[LU.Id].Address = (UInt16)LU.Id;

			ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;

			// FanNumber is written only when a fan control is linked. Otherwise it keeps whatever
			// the slot already held, while FanPhaseFaultInput below is set to 0 explicitly.
			if (LU.FanControl != null) {
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
			}
			if (LU.FanPhaseFault != null) {
				// The input Id is cast to byte, so only its low 8 bits are kept. For example, Id
				// 300 is stored as 44. A value of 0 means no phase-fault input.
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput =  (byte)LU.FanPhaseFault.Id;
			} else {
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
			}
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
				// NormallyStopped takes the unit's Activation value.
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
				// FaultDetectionTime is cast to byte, so values above 255 wrap.
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte) (LU.FaultDetectionTime);
				// Outputs[0] is the driven output and Outputs[1] the stop relay. The list needs at
				// least two entries, and each must cast to Output. The same cast rule holds for
				// Input1 and Input2, which map to OpticalInput and SupervisedInput.
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (UInt16)((Output)LU.Outputs[0]).SSDIndex;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (UInt16) ((Output)LU.Outputs[1]).SSDIndex;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (UInt16)((Input)LU.Input1).SSDIndex;
				ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (UInt16)((Input)LU.Input2).SSDIndex;
		}

		// ! Outputs typeID 4, placerar ut två spänningsmatade utgångar i SSD 
		public void PutSU2_3364(SU23364 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 4 selects the TwoVoltageOutputUnit3364 layout. The method reads three entries
			// of Outputs, so the list must hold at least three.
			ssdlu[LU.Id].Type = 4;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			// ABDL takes the FireDoorClosing setting.
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;

			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (UInt16)((Output)LU.Outputs[0]).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (UInt16)((Output)LU.Outputs[1]).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (UInt16)((Output)LU.Outputs[2]).SSDIndex;
		}
		
		// ! Outputs typeID 58, placerar ut två spänningsmatade utgångar i SSD 
		public void PutSU2_4464(SU24464 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 58 uses the same three output slots and ABDL as the 3364 unit. It adds one
			// Input index and two computed resistance limits.
			ssdlu[LU.Id].Type = 58;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;

			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (UInt16)((Output)LU.Outputs[0]).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (UInt16)((Output)LU.Outputs[1]).SSDIndex;

			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (UInt16)((Output)LU.Outputs[2]).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (UInt16)((Input)LU.Input).SSDIndex;
			
			// The serial resistance limit comes from Formula.ComputeSerialResistance. Its
			// arguments are the output's MinVoltage, MaxCurrent and MinVoltageConstant, each
			// truncated to int, and the result is cast to UInt16. Only Outputs[0] and Outputs[1]
			// get such a limit, not Outputs[2].
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (UInt16) Formula.Formula.ComputeSerialResistance(
				(int)LU.Outputs[0].MinVoltage,
				(int)LU.Outputs[0].MaxCurrent,
				(int)LU.Outputs[0].MinVoltageConstant
				);
			ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (UInt16) Formula.Formula.ComputeSerialResistance(
				(int)LU.Outputs[1].MinVoltage,
				(int)LU.Outputs[1].MaxCurrent,
				(int)LU.Outputs[1].MinVoltageConstant
				);
		}

		// ! Outputs typeID 6, placerar ut en ASI 3377 i SSD 
		public void PutASI3377(ASI3377 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 6 writes three priority outputs with their sound types. The sound types are
			// stored unchanged, so a HighPrioritySoundType of 0 is written as 0.
			ssdlu[LU.Id].Type = 6;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;

			ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output1 = (UInt16)((Output)LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output2 = (UInt16)((Output)LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Siren3377.Output3 = (UInt16)((Output)LU.LowPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (UInt16)LU.HighPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (UInt16)LU.LowPrioritySoundType;
		}
		
		// ! Outputs typeID 40, placerar ut en ASI 4477 i SSD 
		public void PutASI4477(ASI4477 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 40 uses the same output and sound-type mapping as the 3377 unit, plus a
			// SequenceNumber.
			ssdlu[LU.Id].Type = 40;
			ssdlu[LU.Id].Address = (UInt16) LU.Id;

			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (UInt16) ((Output) LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (UInt16) ((Output) LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (UInt16) ((Output) LU.LowPriorityOutput).SSDIndex;

			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (UInt16)LU.HighPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (UInt16)LU.LowPrioritySoundType;

			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
		}
		
		// ! Outputs typeID 50, placerar ut ADVM4480 i SSD 
		public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 50 has a single visual output, so none of the priority outputs or sound types
			// are written.
			ssdlu[LU.Id].Type = 50;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (UInt16)((Output)LU.VADOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (UInt16)LU.SequenceNumber;
			// MLARSequenceNumber takes the unit's MLARId, cast to UInt16.
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.MLARSequenceNumber = (UInt16)LU.MLARId;
		}
		
		// ! Outputs typeID 51, placerar ut ADVM + Software Controlled Siren - 4482 i SSD 
		public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 51 combines three priority outputs with a fourth output for the visual device.
			ssdlu[LU.Id].Type = 51;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (UInt16)((Output)LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (UInt16)((Output)LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (UInt16)((Output)LU.LowPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (UInt16)((Output)LU.VADOutput).SSDIndex;
			// Sound types are shifted up by one for this layout. A stored 0 becomes 1 and a stored
			// 2 becomes 3. The 3377, 4477, 3378, 3379 and 4601 layouts write them unshifted.
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (UInt16)(LU.HighPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (UInt16)(LU.MediumPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (UInt16)(LU.LowPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (UInt16)LU.SequenceNumber;
			ssdlu[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.MLARSequenceNumber = (UInt16)LU.MLARId;
		}

		/// <summary>
		/// Type 52 uses the 4482 layout without the visual output, Frequency or VolumeCoverage. Its
		/// sound types are also written one higher than stored.
		/// </summary>
		public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 52;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (UInt16)((Output)LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (UInt16)((Output)LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (UInt16)((Output)LU.LowPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (UInt16)(LU.HighPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (UInt16)(LU.MediumPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (UInt16)(LU.LowPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (UInt16)LU.SequenceNumber;
			ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (UInt16)LU.MLARId;
		}

		/// <summary>
		/// Type 63 writes three priority outputs and their sound types, each one higher than
		/// stored. It also writes LowPowerMode, and has no sequence numbers.
		/// </summary>
		public void PutASB4479(ASB4479 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 63;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;

			ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output1 = (UInt16)((Output)LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output2 = (UInt16)((Output)LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._ASB4479.Output3 = (UInt16)((Output)LU.LowPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType1 = (UInt16)(LU.HighPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType2 = (UInt16)(LU.MediumPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion._ASB4479.SoundType3 = (UInt16)(LU.LowPrioritySoundType + 1);
			ssdlu[LU.Id].LoopUnitUnion._ASB4479.LowPowerMode = LU.LowPowerMode;
		}

		/// <summary>
		/// Type 7 writes three priority outputs, with the sound types stored unchanged.
		/// </summary>
		public void PutASB3378(ASB3378 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 7;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;

			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (UInt16)((Output)LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (UInt16)((Output)LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (UInt16)((Output)LU.LowPriorityOutput).SSDIndex;

			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (UInt16)LU.HighPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (UInt16)LU.LowPrioritySoundType;
		}

				/// <summary>
				/// Type 42 matches the 3378 layout and adds the HighSoundOutput flag.
				/// </summary>
				public void PutASB3379(ASB3379 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 42;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;

			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (UInt16)((Output)LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (UInt16)((Output)LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (UInt16)((Output)LU.LowPriorityOutput).SSDIndex;

			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (UInt16)LU.HighPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (UInt16)LU.LowPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
		}

		/// <summary>
		/// Type 27 stores only the base station's SequenceNumber.
		/// </summary>
		public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 27;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			// NumberOfDetectors is always written as 0 here, whatever wireless detectors the model
			// holds.
			ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
			ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
		}
		
		public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 28 maps the detector's alarm point and three priority outputs. The sound types
			// are stored unchanged.
			ssdlu[LU.Id].Type = 28;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			// AlarmPoint must be non-null. Its SSDIndex is read directly, without the Output cast
			// used for the outputs.
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (UInt16) LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (UInt16) ((Output) LU.HighPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (UInt16) ((Output) LU.MediumPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (UInt16) ((Output) LU.LowPriorityOutput).SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (UInt16)LU.HighPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (UInt16)LU.LowPrioritySoundType;
		}

		public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
		{
			// Type 29 stores only Outputs[0], so the list needs at least one entry that casts to
			// Output.
			ssdlu[LU.Id].Type = 29;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (UInt16) ((Output) LU.Outputs[0]).SSDIndex;
		}
		#endregion

	}

}
