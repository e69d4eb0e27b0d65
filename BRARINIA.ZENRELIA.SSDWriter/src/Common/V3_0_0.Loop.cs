/*
 * Fills the fixed-size SSD V3_0_0 loop records from in-memory loop unit objects. Each Put method
 * writes into the LoopUnit slot whose index is the unit's Id. It sets a numeric Type code and the
 * Address, then fills the matching view of LoopUnitUnion, mostly with SSDIndex values narrowed to
 * ushort. PutLoop drives a whole loop: it copies loop-level settings and current consumption, then
 * calls PutLoopUnit for each unit, including units held one level down inside a Repeater4585. It
 * finishes by giving each AMD4300 a second address taken from a free slot. Because slots are
 * chosen by Id, and some key/LED units also write Id + 1, the Ids must fit the array and must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_0_0;
using BRARINIA.ZENRELIA.Formula;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
	public partial class V3_0_0 : ISSDWriter
	{
		/// <summary>
		/// The unit's Id is used both as the array index and as the stored Address, so an Id
		/// outside the array throws IndexOutOfRangeException before anything is written.
		/// </summary>
		public void PutMCP2333(MCP2333 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 35;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}

		/// <summary>
		/// Writes record type 30 and two sequence numbers. These come from SequenceNumber and
		/// MLARId, each narrowed to ushort.
		/// </summary>
		public void PutMCP4333(MCP4433 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 30;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
			ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
		}

		public void PutAHD2340(AHD2340_2341 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 37;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}
		public void PutION2300(ION2300 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 33;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			// Only the regular algorithm's index is written, so AlgorithmData and RegularAlgorithm
			// must both be non-null.
			ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
		}

		public void PutOPT2304(OPT2304 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 34;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint= (ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm=(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
		}

		/// <summary>
		/// Writes record type 43 with the main and alternative detection types, and copies the
		/// disable time without a cast.
		/// </summary>
		public void PutAspectLazeer(AspectLazeer LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 43;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
			ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
			ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = LU.SpecificInformation.DisableTime;
			// A missing time channel is stored as 0; otherwise the channel's Id is stored.
			if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
				ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
			else
				ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
		}
		public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 44;
			ssdlu[LU.Id].Address = LU.Id;
			// GetAlarmPoints is called once per field and must return at least two entries: entry
			// 0 goes to AlarmPoint1 and entry 1 to AlarmPoint2.
			ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
		}

		public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref LoopUnit[] ssdlu)
		{
            // Address is written before the switch, so it is set even when LU.Type matches no
            // case.
            ssdlu[LU.Id].Address = LU.Id;
			switch (LU.Type)
			{
				// Type 105 becomes record type 16 with eight inputs, each holding an index plus
				// latched-key and automatic-LED flags. The eight output indexes spill into the
				// next slot. For example, Id 10 fills slot 10 with inputs and slot 11 with
				// outputs. Slot Id + 1 gets no Type or Address here.
				case 105:
					ssdlu[LU.Id].Type = 16;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = (ushort)LU.Inputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = LU.Inputs[4].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = LU.Inputs[4].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = (ushort)LU.Inputs[5].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = LU.Inputs[5].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = LU.Inputs[5].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = (ushort)LU.Inputs[6].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = LU.Inputs[6].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = LU.Inputs[6].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = (ushort)LU.Inputs[7].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = LU.Inputs[7].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = LU.Inputs[7].AutomaticLED;

					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
					break;

				// Type 106 becomes record type 17. It has only four inputs, and its eight outputs
				// still go into slot Id + 1.
				case 106:
					ssdlu[LU.Id].Type = 17;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;

					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;

					break;

				// Type 107 becomes record type 18, with its eight outputs written into the unit's
				// own slot, so no extra slot is used.
				case 107:
					ssdlu[LU.Id].Type = 18;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
					break;

				// Type 108 becomes record type 19 with six outputs. Index7 and Index8 keep
				// whatever values they already had.
				case 108:
					ssdlu[LU.Id].Type= 19;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
					break;

				// For any other type only the Address has been written, and the slot's Type is
				// left unchanged.
				default:
					break;
			}
		}

		/// <summary>
		/// Writes record type 22 and stores the alarm point through the
		/// _WirelessOpticalDetector4601 view of the union.
		/// </summary>
		public void PutWirelessManualCallPoint(WirelessMCP4614 LU,ref LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type =22;
			ssdlu[LU.Id].Address = LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}

		public void PutLoop(Loop L, ref SSD.V3_0_0.Loop ssdloop)
		{
			ssdloop.DisableAtStartup = L.DisableAtStartup;
			// The consumption object computes the maximum cable resistance, which is narrowed to
			// ushort.
			ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L);
			// Fills both the quiescent and the maximum current fields through ref parameters.
			Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
			// The manual override runs after the computation and replaces only the maximum
			// current. The quiescent value keeps the computed result.
			if (L.Consumption.UseManualTotalMaxConsumption)
			{
				ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
			}
			// AMD4300 units are collected here and given second addresses only after every unit is
			// written, so the free-slot search below sees all occupied slots.
			List<AMD4300> AMDList = new List<AMD4300>();
			foreach (var LU in L.LoopUnits)
			{
				PutLoopUnit(LU,ref ssdloop);
				if(LU is AMD4300)
				{
					AMDList.Add(LU as AMD4300);
				}
				else if(LU is Repeater4585)
				{
					// The repeater is written first, then its own units. A repeater inside a
					// repeater is written, but its units are not walked.
					foreach(var LU2 in (LU as Repeater4585).LoopUnits)
					{
						PutLoopUnit(LU2, ref ssdloop);
						if (LU2 is AMD4300)
						{
							AMDList.Add(LU2 as AMD4300);
						}
					}
				}
			}

			// A single counter serves all AMD4300 units, so each scan resumes where the last one
			// stopped. Starting at 1 lets the scan look back at slot i - 1.
			ushort i = 1;
			foreach(var AMD in AMDList)
			{
				// A slot is skipped when it has a Type, or when the slot before it holds type 14,
				// 16 or 17. Types 16 and 17 are the key/LED records whose outputs fill the next
				// slot without setting its Type. For example, if slots 1 to 3 are used and slot 3
				// is type 16, slot 4 is skipped and slot 5 is chosen if empty. The i < 255 test
				// runs first, so no index above 254 is read.
				while (i < 255  && (ssdloop.LoopUnits[i].Type != 0 || ssdloop.LoopUnits[i - 1].Type == 14 || ssdloop.LoopUnits[i - 1].Type == 16 || ssdloop.LoopUnits[i - 1].Type == 17))
					i++;
				// The post-increment moves i past the chosen slot, so the next AMD4300 cannot
				// reuse it even though no Type is written there. Once i reaches 255, every
				// remaining AMD4300 gets 255.
				ssdloop.LoopUnits[AMD.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = i < 255 ? i++ : i;
			}
		}
		/// <summary>
		/// Units whose ParentLoop is a Loop, and any Repeater4585 itself, get sub-loop 7. Any other
		/// unit takes SubLoopNumber from its Parent, which must then be a Repeater4585; otherwise
		/// the as-cast yields null and the access throws.
		/// </summary>
		private void SetSubLoop(EBLObject EBLOb, ref SSD.V3_0_0.Loop ssdloop)
		{
			if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
			{
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)7;
			}
			else
			{
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
			}
		}
	}
}
