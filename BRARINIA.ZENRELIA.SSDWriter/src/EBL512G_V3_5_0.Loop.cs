/*
 * Copies a configured loop and its units into the version 3.5.0 SSD loop record. Each unit gets a
 * slot in the shared LoopUnit array, indexed by its Id, where it receives a numeric Type code, its
 * Address and fields of the union view for its kind. PutLoop drives the process: it sets
 * loop-level resistance and consumption, then hands every unit, including those behind a
 * Repeater4585, to PutLoopUnit. Only after that does it give each AMD4300 a second address by
 * scanning the filled array for free slots. Some key/LED units also write into the slot after
 * their own, and the scan treats those slots as taken. SetSubLoop writes a unit's SubLoop from
 * whether it hangs under a repeater.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Compiling;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD;
using SSD_V3_5_0 = BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBL512G_V3_5_0 : ISSDWriter
	{
		#region Generic PutLoopUnit Method

		/// <summary>
		/// Writes an AspectNitroGrizzle into its own slot with Type code 44 and Address equal to
		/// its Id. Entries 0 and 1 of both the alarm points and the inputs are read
		/// unconditionally, so the unit must have at least two of each. Every index written is the
		/// source SSDIndex cast to ushort.
		/// </summary>
		public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD_V3_5_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)44;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input2 = (ushort)LU.Inputs[1].SSDIndex;
        }

        /// <summary>
        /// Writes a key/LED unit whose slot layout depends on its model Type. Address is set before
        /// the switch, so an unmatched Type in the default branch leaves only the Address written
        /// and the slot's Type code untouched.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref SSD_V3_5_0.LoopUnit[] ssdlu)
		{
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
				// Model 1207 takes Type 0x0010 and eight keys. Each key stores its input SSDIndex
				// plus its Lathced and AutomaticLED flags.
				case (ushort)Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = 0x0010;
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
                    // The eight output indices are written into the next slot, Id+1, through the
                    // EightIndex view, and that slot's Type is not set here. This is why PutLoop's
                    // free-slot scan skips any slot that follows Type 16 or 17 (0x0010, 0x0011).
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
				// Model 1208 takes Type 0x0011 with only four keys, but like model 1207 it still
				// writes eight outputs into slot Id+1.
				case (ushort)Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    ssdlu[LU.Id].Type = 0x0011;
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
                // Model 1209 (Type 0x0012) has no key inputs, so its eight outputs are written
                // into its own slot and nothing is written to Id+1.
                case (ushort)Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    ssdlu[LU.Id].Type = 0x0012;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                break;
                // Model 1210 (Type 0x0013) fills only Index1 to Index6 of its own slot. Index7 and
                // Index8 are not written here.
                case (ushort)Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    ssdlu[LU.Id].Type = 0x0013;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;
                default:
                    break;
            }
		}

		/// <summary>
		/// Writes Type code 22 and the address, then stores the call point's single alarm index
		/// through the union's _WirelessOpticalDetector4601 view, so the value lands at that view's
		/// AlarmPoint field.
		/// </summary>
		public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD_V3_5_0.LoopUnit[] ssdlu)
		{
			ssdlu[LU.Id].Type = (ushort)22;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
		}

        
		/// <summary>
		/// Fills a whole SSD loop record from L. Loop attributes come first, then every unit. The
		/// AMD4300 second-address pass must run last, because it reads the Type codes the unit
		/// writers left in ssdloop.LoopUnits.
		/// </summary>
		public void PutLoop(Loop L, ref SSD_V3_5_0.Loop ssdloop)
		{
			//Loop attributes
			ssdloop.DisableAtStartup = L.DisableAtStartup;
			// With resistance monitoring off, the fixed value 129 is written instead of a computed
			// limit. With monitoring on, the computed value is cast to ushort.
			ssdloop.MaxLoopResistance = L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L) : (ushort) 129;
			Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
			// ComputeLoopConsumption sets both quiescent and maximum current by ref. This override
			// comes after that call, so a manual total replaces only the computed maximum and
			// leaves the quiescent figure as computed.
			if(L.Consumption.UseManualTotalMaxConsumption)
            {
				ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

			//LoopUnits
			List<AMD4300> AMD4300List = new List<AMD4300>();
			// Units are put in list order. AMD4300s are collected here so their second address can
			// be assigned once every slot is known to be taken or free.
			foreach (LoopUnit loopUnit in L.LoopUnits)
			{
				PutLoopUnit(loopUnit, ref ssdloop);

                if (loopUnit is AMD4300)
                {
					AMD4300List.Add(loopUnit as AMD4300);
				}
                else if (loopUnit is Repeater4585)
                {
                    // The Repeater4585 itself has already been put above; here each unit behind it
                    // is put into the same ssdloop array. Only this one level of nesting is
                    // walked.
                    foreach (LoopUnit subLoopUnit in ((Repeater4585)loopUnit).LoopUnits)
                    {
						PutLoopUnit(subLoopUnit, ref ssdloop);
						
                        if(subLoopUnit is AMD4300)
                        {
							AMD4300List.Add(subLoopUnit as AMD4300);
                        }
                    }
                }
			}

			//AMD4300 second NMAST address
			ushort nextFreeLUIndex = 1;
			// nextFreeLUIndex starts at 1, so slot 0 is never handed out and reading the previous
			// slot's Type never uses index -1. A slot counts as free only when its own Type is 0
			// and the slot before it is not Type 14, 16 or 17. Type 16 and 17 units from
			// PutDalrinorKeyLEDUnit fill the following slot without giving it a Type, and Type 14
			// is excluded the same way. The search resumes where the previous AMD4300 left off.
			// Example: slot 1 Type 16, slot 2 Type 0, slot 3 Type 5, slot 4 Type 0. Slot 2 follows
			// Type 16 and slot 3 is used, so the AMD4300 gets 4 and the next search starts at 5.
			foreach(AMD4300 amd in AMD4300List)
            {
				while (nextFreeLUIndex < 255 && (ssdloop.LoopUnits[nextFreeLUIndex].Type != 0 || ssdloop.LoopUnits[nextFreeLUIndex - 1].Type == 14 || ssdloop.LoopUnits[nextFreeLUIndex - 1].Type == 16 || ssdloop.LoopUnits[nextFreeLUIndex - 1].Type == 17)) ++nextFreeLUIndex;
				// The post-increment keeps one free slot from going to two multisensors. The scan
				// stops at 255 without checking that slot, so with no free slot left the address
				// stays 255.
				ssdloop.LoopUnits[amd.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = nextFreeLUIndex < 255 ? nextFreeLUIndex++ : nextFreeLUIndex;
			}
		}

		/// <summary>
		/// Sets the SubLoop field of the slot at EBLOb.Id. A unit directly on a Loop, and any
		/// Repeater4585 itself, gets SubLoop 7. Any other object takes SubLoopNumber from its
		/// parent read as a Repeater4585, so it must sit under a repeater.
		/// </summary>
		private void SetSubLoop(EBLObject EBLOb, ref SSD_V3_5_0.Loop ssdloop)
        {
			if ((EBLOb.ParentLoop is Loop) || (EBLOb is Repeater4585))
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)7;
			else
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)((EBLOb.Parent as Repeater4585).SubLoopNumber);
		}
		#endregion
	}
}
