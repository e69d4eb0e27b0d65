/*
 * Converts the loop model into the fixed-slot loop unit array of the V3_2_0 SSD layout. PutLoop
 * first fills the loop-level settings. It then writes every unit, plus units nested one level
 * inside a Repeater4585, through PutLoopUnit into the slot given by the unit's Id. Once all slots
 * are written, it gives each AMD4300 a second address taken from a free slot. The Dalrinor writer
 * fills a slot by Id and, for some codes, also the slot after it, so the free-slot search has to
 * run last and skip those following slots. SetSubLoop tags a slot with the sub-loop it belongs to.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_2_0:ISSDWriter
    {
		#region Dalrinor Unit
		/// <summary>
		/// Maps the unit's Type code to an SSD type and copies input settings and output indexes.
		/// Codes 105 and 106 use two slots: inputs go in LU.Id and the eight output indexes go in
		/// LU.Id + 1, whose Type and Address are left unchanged. Codes 107 and 108 keep their
		/// outputs in their own slot. Any other code sets only Address. Inputs and Outputs must
		/// hold at least as many entries as the case reads, and LU.Id + 1 must lie within the
		/// array.
		/// </summary>
		public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref SSD.V3_2_0.LoopUnit[] ssdlu) 
		{
			// Address is set before the switch, so a slot gets its address even when the code
			// matches no case.
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			switch (LU.Type)
			{
				case 105:
					ssdlu[LU.Id].Type = 16;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (UInt16)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (UInt16)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (UInt16)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (UInt16)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = (UInt16)LU.Inputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = LU.Inputs[4].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = LU.Inputs[4].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = (UInt16)LU.Inputs[5].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = LU.Inputs[5].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = LU.Inputs[5].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = (UInt16)LU.Inputs[6].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = LU.Inputs[6].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = LU.Inputs[6].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = (UInt16)LU.Inputs[7].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = LU.Inputs[7].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = LU.Inputs[7].AutomaticLED;

					// The following slot serves only as an eight-index holder. This is why PutLoop
					// never hands out a slot that comes right after a type 16 or 17 slot.
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (UInt16)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (UInt16)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (UInt16)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (UInt16)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (UInt16)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (UInt16)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (UInt16)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (UInt16)LU.Outputs[7].SSDIndex;
					break;
				case 106:
					ssdlu[LU.Id].Type = 17;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (UInt16)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (UInt16)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (UInt16)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (UInt16)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;
					// Code 106 has only four inputs but still places eight output indexes in the
					// next slot.
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (UInt16)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (UInt16)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (UInt16)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (UInt16)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (UInt16)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (UInt16)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (UInt16)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (UInt16)LU.Outputs[7].SSDIndex;
					break;

				case 107:
					ssdlu[LU.Id].Type = 18;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (UInt16)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (UInt16)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (UInt16)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (UInt16)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (UInt16)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (UInt16)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (UInt16)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (UInt16)LU.Outputs[7].SSDIndex;
					break;
				case 108:
					ssdlu[LU.Id].Type = 19;
					// Code 108 writes six output indexes, so Index7 and Index8 keep whatever the
					// slot already held.
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (UInt16)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (UInt16)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (UInt16)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (UInt16)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (UInt16)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (UInt16)LU.Outputs[5].SSDIndex;
					break;
			}
		}
		#endregion//Dalrinor
		#region WirelessDetectors
		public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V3_2_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = 22;
			ssdlu[LU.Id].Address = (UInt16)LU.Id;
			// The alarm point's SSD index is stored through the _WirelessOpticalDetector4601 view
			// of the union, so it lands where that struct's AlarmPoint field sits in the slot.
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
		}
		#endregion//WirelessDetectors
		#region Loop

		/// <summary>
		/// Converts a <see cref="Loop"/> to a <see cref="BRARINIA.ZENRELIA.SSD.V3_2_0.Loop"/>
		/// </summary>
		public void PutLoop(Loop L, ref SSD.V3_2_0.Loop ssdloop)
		{
			ssdloop.DisableAtStartup = L.DisableAtStartup;
			// The computed resistance is cast to UInt16, so any value above 65535 wraps.
			ssdloop.MaxLoopResistance = (UInt16)L.Consumption.ComputeMaxCableResistanceForSSD(L);
			// Both currents come back through ref. The manual override below runs afterwards, so
			// it replaces only the computed maximum and leaves the quiescent value as computed.
			Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
			if (L.Consumption.UseManualTotalMaxConsumption)
				ssdloop.CurrentConsumptionMax = (UInt16)L.Consumption.ManualTotalMaxConsumption;

			// AMD4300 units are collected and given second addresses only after the loop, because
			// the free-slot search needs every slot, including nested ones, already written.
			List<AMD4300> Collect = new List<AMD4300>();
			foreach (LoopUnit LU in L.LoopUnits)
			{
				this.PutLoopUnit(LU, ref ssdloop);
				if (LU is AMD4300)
				{
					Collect.Add((LU as AMD4300));
				}
				else if (LU is Repeater4585)
				{
					// Only one level of nesting is walked; units inside these nested units are not
					// visited here.
					foreach (LoopUnit U2 in (LU as Repeater4585).LoopUnits)
					{
						this.PutLoopUnit(U2, ref ssdloop);
						if (U2 is AMD4300)
						{
							Collect.Add((U2 as AMD4300));
						}
					}
				}
            }
			// The search cursor starts at 1, so slot 0 is never handed out. The cursor is shared
			// across all collected units, so each AMD4300 gets a distinct, ascending slot in
			// collection order.
			UInt16 AddFirmCnt = 1;
			foreach(AMD4300 AMD in Collect)
			{
				// Advances to the first slot below 255 whose Type is 0 and whose predecessor is
				// not type 14, 16 or 17, as those types are treated as also using the next slot.
				// Example: slots 1–3 are used and slot 3 is type 16. Slot 4 has Type 0 but is
				// skipped, so slot 5 is chosen.
				for (; AddFirmCnt < 255 && (ssdloop.LoopUnits[AddFirmCnt].Type != 0 || ssdloop.LoopUnits[AddFirmCnt - 1].Type == 14 || ssdloop.LoopUnits[AddFirmCnt - 1].Type == 16 || ssdloop.LoopUnits[AddFirmCnt - 1].Type == 17); AddFirmCnt++) ;
				// The chosen slot is not given a type, so the post-increment is the only thing
				// that stops the next AMD4300 from taking it. Continuing the example, the unit
				// gets 5 and the cursor moves to 6. Once the cursor reaches 255, it and every
				// later unit get 255, with no further increment.
				ssdloop.LoopUnits[AMD.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = AddFirmCnt < 255 ? AddFirmCnt++ : AddFirmCnt;
			}
		}

		
		/// <summary>
		/// Writes the SubLoop field of the slot at EBLOb.Id, according to where the object sits.
		/// </summary>
		private void SetSubLoop(EBLObject EBLOb, ref SSD.V3_2_0.Loop ssdloop)
		{

			// Units placed directly on a loop, and repeaters themselves, get the fixed value 0x7.
			if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
			{
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = 0x7;
			}
			else
			{
				// In this branch Parent must be a Repeater4585. For any other parent, the as cast
				// yields null and reading SubLoopNumber throws a NullReferenceException.
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = (UInt16)(((EBLOb.Parent) as Repeater4585).SubLoopNumber);
			}
		}
		#endregion//LoopZ
	}
}
