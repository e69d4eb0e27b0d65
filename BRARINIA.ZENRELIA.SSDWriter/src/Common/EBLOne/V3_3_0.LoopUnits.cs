/*
 * Fills one EBLOne V3.3.0 loop record from a configured loop. PutLoop writes the loop's own
 * fields, then passes every unit to PutLoopUnit, including the units held by a Repeater4585.
 * PutLoopUnit sets the sub-loop and the name, then hands the unit to a type-specific Put method.
 * All of these write into ssdloop.LoopUnits, which is indexed directly by unit Id and passed by
 * ref. Every unit must be written before PutLoop's last pass, which gives each AMD4300 a second
 * NMA address from the slots still free.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
	public partial class V3_3_0 : ISSDWriter
	{
		/// <summary>
		/// Writes the loop name, startup flag, resistance and consumption, then every loop unit,
		/// and finally the second NMA addresses of the AMD4300 devices.
		/// </summary>
		public void PutLoop(Loop L, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Loop ssdloop)
		{
			PutString(UTF8, L.Name, ref ssdloop.Text, 40, true);
			ssdloop.DisableAtStartup = L.DisableAtStartup;
			// The computed maximum cable resistance is cast to ushort to be stored in the record.
			ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L);
			// Fills both the quiescent and the maximum consumption fields through ref arguments.
			Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
			// The manual override runs after the computation, so it replaces only the computed
			// maximum; the quiescent value stays as computed.
			if (L.Consumption.UseManualTotalMaxConsumption)
			{
				ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
			}
			// AMD4300s are only collected during the walk. Their second address depends on which
			// slots stay free, and that is known only once every unit has been written.
			List<AMD4300> TwoNmaDevices = new List<AMD4300>();
			foreach (LoopUnit LU in L.LoopUnits)
			{
				// Each top-level unit is written here, and a repeater itself is written before its
				// children.
				PutLoopUnit(LU, ref ssdloop);

				// A unit is either an AMD4300 or a repeater, never both, so the else-if skips no
				// case.
				if (LU is AMD4300)
				{
					TwoNmaDevices.Add(LU as AMD4300);
				}
				else if (LU is Repeater4585)
				{
					// Only the repeater's direct LoopUnits are walked here; they go into the same
					// flat slot array, at their own Ids.
					foreach (LoopUnit RU in (LU as Repeater4585).LoopUnits)
					{
						PutLoopUnit(RU, ref ssdloop);
						if (RU is AMD4300)
						{
						TwoNmaDevices.Add(RU as AMD4300);
						}
					}
				}
			}
			// Starting at 1 means slot 0 is never handed out, and platform - 1 in the search
			// condition is always a valid index.
			ushort platform = 1;
			foreach (AMD4300 LU in TwoNmaDevices)
			{
				// Finds the next slot, starting at 1, whose Type is still 0 (no device written
				// there) and claims it as the second NMA address. This relies on every loop unit,
				// including those behind repeaters, having been written first. Each device takes
				// the next free slot: with slots 1 to 3 in use and two AMD4300s, they get 4 and 5.
				// The loop also stops at 255, so once the free slots run out, 255 is handed out
				// anyway.
				while (platform < 255 && (ssdloop.LoopUnits[platform].Type != 0 || ssdloop.LoopUnits[platform - 1].Type == 16 || ssdloop.LoopUnits[platform - 1].Type == 17))
				{
					// A free slot is also passed over when the slot just before it has Type 16 or
					// 17. With slots 1 to 3 in use and slot 3 of Type 16, slot 4 is skipped and
					// the first AMD4300 gets 5.
					platform++;
				}
				// The post-increment stores the found slot and then moves platform past it.
				// Without it, the next device would get the same slot, because writing this
				// address leaves that slot's Type at 0. Once platform reaches 255 it is no longer
				// incremented.
				ssdloop.LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = platform < 255 ? platform++ : platform;
			}
		}

		/// <summary>
		/// Writes the SubLoop field of the unit's slot. Units directly on a Loop, and every
		/// repeater, get 7; any other unit takes the SubLoopNumber of its parent repeater.
		/// </summary>
		private void SetSubLoop(EBLObject EBLOb, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Loop ssdloop)
		{
			if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
			{
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
			}
			else
			{
				// Any unit that is not a repeater and does not sit directly on a Loop must have a
				// Repeater4585 parent. Otherwise the as-cast gives null and reading SubLoopNumber
				// throws.
				ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
			}
		}
		/// <summary>
		/// Every unit first gets its sub-loop and its name at slot LU.Id, even a Type with no
		/// matching case. Then LU.Type selects the writer for the rest of the record.
		/// </summary>
		protected void PutLoopUnit(LoopUnit LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Loop ssdloop)
		{
			SetSubLoop(LU, ref ssdloop);
			PutString(UTF8, LU.Name, ref ssdloop.LoopUnits[LU.Id].Text, 40, true);

			// The object is cast to the class that matches its Type constant. If an object's class
			// does not match its Type, an as-cast passes null to the writer.
			switch (LU.Type)
			{
				// An unknown Type returns with only the sub-loop and text written. If that slot's
				// Type was 0 beforehand, PutLoop's second-address search can treat it as free.
				default: return;
				case LoopUnit.DalrinorPowerSupply1204: PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits); break;
				// The four Dalrinor I/O types share one writer and pass their own Type constant,
				// which chooses the record layout there.
				case LoopUnit.DalrinorIOUnit1200: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorIOUnit1201: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorIOUnit1202: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorIOUnit1203: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorKeyLEDUnit1207: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorKeyLEDUnit1208: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorKeyLEDUnit1209: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
				case LoopUnit.DalrinorKeyLEDUnit1210: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
				case LoopUnit.GenericEightInEightOut: PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits); break;
				case LoopUnit.Repeater4585: PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits); break;
				case LoopUnit.OutputUnit4471: PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits); break;
				case LoopUnit.IOUnit4460: PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits); break;
				case LoopUnit.ExitLight: PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits); break;
				case LoopUnit.OpticalSensor4301: PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits); break;
				case LoopUnit.MultiDetectorWithCO4402: PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits); break;
				case LoopUnit.AnalogMultiDetector4400: PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits); break;
				case LoopUnit.AnalogMultiDetector4400i: PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits); break;
				case LoopUnit.AnalogPhotoelectricSmokeDetector4401: PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits); break;
				case LoopUnit.OPT4401i: PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableDetectorBase2330: PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits); break;
				case LoopUnit.HeatSensor3308: PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits); break;
				case LoopUnit.MultiSensor4300: PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits); break;
				case LoopUnit.ManualCallPoint3333: PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits); break;
				case LoopUnit.ZoneInterface2821: PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits); break;
				case LoopUnit.IOUnit3361: PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits); break;
				case LoopUnit.IOUnit4461: PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits); break;
				case LoopUnit.IOUnit4462: PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits); break;
				// These two use direct casts, so a class mismatch throws InvalidCastException here
				// instead of passing null on.
				case LoopUnit.IOUnit3361ForFanControl: PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits); break;
				case LoopUnit.IOUnit4461ForFanControl: PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits); break;
				case LoopUnit.Addressable2VoltageOutputUnit3364: PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits); break;
				case LoopUnit.Addressable2VoltageOutputUnit4464: PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableExternalPowerSupply3366: PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits); break;
				case LoopUnit.PowerSupplyWithIsolator4466: PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableSiren3377: PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableSirenWithIsolator4477: PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits); break;
				case LoopUnit.OutputUnit4480: PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits); break;
				case LoopUnit.OutputUnit4482: PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits); break;
				case LoopUnit.SirenWithIsolator4487: PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableSounderBase4479: PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableSounderBase3378: PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableSounderBase3379: PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits); break;
				case LoopUnit.ShortCircuitIsolator4370: PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits); break;
				case LoopUnit.ShortCircuitIsolator4415: PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits); break;
				case LoopUnit.IOUnitAAFC: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
				case LoopUnit.WirelessLAAU4645: PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
				case LoopUnit.WirelessBaseStation: PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits); break;
				case LoopUnit.WirelessSmokeDetector: PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits); break;
				case LoopUnit.AddressableBeacon4380: PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits); break;
				case LoopUnit.VisualAlarmDevice4381: PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits); break;
				case LoopUnit.EnhancedLightIndicator4383: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits); break;
				case LoopUnit.LI4418: PutLI4418(LU as LI4418, ref ssdloop.LoopUnits); break;
				case LoopUnit.ManualCallPoint2333: PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits); break;
				case LoopUnit.ManualCallPointWithIsolator4433: PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits); break;
				case LoopUnit.HeatDetector2340_2341: PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits); break;
				case LoopUnit.SmokeDetector2300: PutION2300(LU as ION2300, ref ssdloop.LoopUnits); break;
				case LoopUnit.SmokeDetector2304: PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits); break;
				case LoopUnit.AspectLazeer: PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits); break;
				case LoopUnit.AspectNitroGrizzle: PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits); break;
				case LoopUnit.WirelessManualCallPoint: PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits); break;
			}
		}

		/// <summary>
		/// Writes the Dalrinor I/O record at the unit's Id. The type code, 11 to 14, is chosen by p
		/// rather than by the object's own Type. Only IO2IN2OUT also writes into the next slot.
		/// </summary>
		private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
		{
			switch (p)
			{
				// Any other p writes nothing, not even the Type or Address.
				default: return;
				case LoopUnit.DalrinorIOUnit1200:
					ssdlu[LU.Id].Type = 11;
					// The record's Address is the unit's Id, which is also the slot index.
					ssdlu[LU.Id].Address = (ushort)LU.Id;

					// The 1200 layout uses the EightIndex view and needs at least one input and
					// one output. It stores the first input, the first output and the sequence
					// number in Index1 to Index3.
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
					break;
				case LoopUnit.DalrinorIOUnit1201:
					ssdlu[LU.Id].Type = 12;
					ssdlu[LU.Id].Address = (ushort)LU.Id;

					// The 1201 layout uses the DalrinorIOUnit view: inputs 0 to 3 go to
					// InputOutput1 to 4 and outputs 0 to 3 to InputOutput5 to 8. It needs at least
					// four of each, or the indexing throws.
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
					break;
				// Same layout and the same four-input, four-output requirement as 1201; only the
				// type code 13 differs.
				case LoopUnit.DalrinorIOUnit1202:
					ssdlu[LU.Id].Type = 13;
					ssdlu[LU.Id].Address = (ushort)LU.Id;

					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
					break;
				case LoopUnit.DalrinorIOUnit1203:
					ssdlu[LU.Id].Type = 14;
					ssdlu[LU.Id].Address = (ushort)LU.Id;

					// The 1203 layout fills all eight InputOutput entries with inputs 0 to 7 and
					// needs eight inputs.
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;
					ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;

					// The eight outputs go into the EightIndex union of slot Id + 1. That slot's
					// Type, Address and text are not set here, so the unit's Id + 1 must still be
					// within the array.
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
					ssdlu[LU.Id +1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
					break;
			}
		}
	}
}
