/*
 * Writes one loop unit from the data model into the V3_0_0 SSD loop-unit array. PutLoopUnit first
 * hands the whole loop to SetSubLoop. It then uses the unit's numeric Type code to pick a
 * per-model writer, and every case passes that writer ssdloop.LoopUnits by ref. The writers shown
 * here index that array by the unit's Id, and some also fill the entry at Id + 1, so the array
 * must be long enough for both. PutGeneric encodes each of its items through PutInputOutput as a
 * typed index with a Continue flag.
 */
using System;
using Data = BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V3_0_0;
using SSDLoop = BRARINIA.ZENRELIA.SSD.V3_0_0.Loop;
using SSDLoopUnit = BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;
 
namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
	public partial class V3_0_0 : ISSDWriter
	{
		#region Method 

		/// <summary>
		/// Maps one data-model loop unit onto its slot or slots in ssdloop.LoopUnits. The switch
		/// picks the writer from LU.Type, and the case comments name the model. Most cases cast
		/// with as, so a unit whose class does not match its Type code reaches the writer as null.
		/// A code with no case, for example 7, falls to default and leaves the array unchanged.
		/// </summary>
		protected void PutLoopUnit(Data.Units.LoopUnit LU, ref SSDLoop ssdloop)
		{
			//Tell the subloops what they are.
			SetSubLoop(LU, ref ssdloop);


			switch (LU.Type)
			{
				case 109: //Dalrinor 1204 Power Supply
					PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
					break;
				// Codes 104, 103, 102 and 101 all go to the same writer. The writer receives the
				// code again and uses it to choose the entry type and the layout.
				case 104: //Dalrinor 1102 ( New 11)
					PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
					break;
				case 103: //Dalrinor 1104 (New 12)
					PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
					break;
				case 102: //Dalrinor 1106 (New 13)
					PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
					break;
				case 101: //Dalrinor 1108 (New 14)
					PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
					break;
				case 105: //Dalrinor 1140 (New 31)
					// Codes 105 to 108 share one writer, and that writer is not passed the type
					// code.
					PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
					break;
				case 106: //Dalrinor 1150 (New 32)
					PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
					break;
				case 107: //Dalrinor 1160 (New 33)
					PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
					break;
				case 108: //Dalrinor 1170 (New 34)
					PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
					break;
				case 92: //Generic Eight In Eight Out
					PutGeneric(LU as Data.Units.GenericEightInEightOut, ref ssdloop.LoopUnits);
					break;
				case 88: //Repeater 4585
					PutRepeater4585(LU as Data.Units.Repeater4585, ref ssdloop.LoopUnits);
					break;
				case 87: //Output Unit 4471
					PutOutputUnit4471(LU as Data.Units.SU1WithSCI4471, ref ssdloop.LoopUnits);
					break;
				case 115: //IO Unit 4460
					PutIOUnit4460(LU as Data.Units.IO4460, ref ssdloop.LoopUnits);
					break;
				case 86: //Exit Light
					PutExitLight(LU as Data.Units.ExitLight, ref ssdloop.LoopUnits);
					break;
				case 2: //OPT4301
					PutOPT4301(LU as Data.Units.OPT4301, ref ssdloop.LoopUnits);
					break;
				case 85: //MultiDector 4402
					PutCODetector(LU as Data.Units.MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
					break;
				case 78: //AMD4400
					PutAMD4400(LU as Data.Units.AMD4400, ref ssdloop.LoopUnits);
					break;
				case 96: //AMD4400i
					PutAMD4400i(LU as Data.Units.AMD4400i, ref ssdloop.LoopUnits);
					break;
				case 79: //OPT4401
					PutOPT4401(LU as Data.Units.OPT4401, ref ssdloop.LoopUnits);
					break;
				case 112: //OPT4401i
					PutOPT4401i(LU as Data.Units.OPT4401i, ref ssdloop.LoopUnits);
					break;
				case 80: //ADB2330
					PutADB2330(LU as Data.Units.ADB2330, ref ssdloop.LoopUnits);
					break;
				case 3: //AHD3308
					PutAHD3308(LU as Data.Units.AHD3308, ref ssdloop.LoopUnits);
					break;
				case 4: //AMD4300
					PutAMD4300(LU as Data.Units.AMD4300, ref ssdloop.LoopUnits);
					break;
				case 5: //MCP3333
					PutMCP3333(LU as Data.Units.MCP3333, ref ssdloop.LoopUnits);
					break;
				case 1: //ZI12821
					PutZI12821(LU as Data.Units.ZI12821, ref ssdloop.LoopUnits);
					break;
				case 6: //MIO3361
					PutMIO3361(LU as Data.Units.MIO3361, ref ssdloop.LoopUnits);
					break;
				case 97: //MIO 4461
					PutMIO4461(LU as Data.Units.MIO4461, ref ssdloop.LoopUnits);
					break;
				case 100: //IO 4462
					PutIOUnit4462(LU as Data.Units.IOUnit4462, ref ssdloop.LoopUnits);
					break;
				case 27: //MIO3361ForFanControl
					// This case uses a direct cast rather than as. A unit of another class
					// therefore throws InvalidCastException here instead of reaching the writer as
					// null. Case 110 below does the same.
					PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
					break;
				case 110: //MIO4461ForFanControl
					PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
					break;
				case 8: //SU2
					PutSU2_3364(LU as Data.Units.SU23364, ref ssdloop.LoopUnits);
					break;
				case 94: //SU2_4464
					PutSU2_4464(LU as Data.Units.SU24464, ref ssdloop.LoopUnits);
					break;
				case 9: //EPS3366
					PutEPS3366(LU as Data.Units.EPS3366, ref ssdloop.LoopUnits);
					break;
				case 95: //Power supply 4466
					PutEPS4466(LU as Data.Units.PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
					break;
				case 10: //ASI3377
					PutASI3377(LU as Data.Units.ASI3377, ref ssdloop.LoopUnits);
					break;
				case 77: //ASI4477
					PutASI4477(LU as Data.Units.ASI4477, ref ssdloop.LoopUnits);
					break;
				case 89: //VisualAlarmDevice4480
					PutVisualAlarmDevice4480(LU as Data.Units.VisualAlarmDevice4480, ref ssdloop.LoopUnits);
					break;
				case 90: //Visual alarm with siren 4482
					PutVisualAlarmDeviceWithSiren4482(LU as Data.Units.VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
					break;
				case 93: //Siren with isolator 4487
					PutSirenWithIsolator4487(LU as Data.Units.SirenWithIsolator4487, ref ssdloop.LoopUnits);
					break;
				case 99: //ASB4479
					PutASB4479(LU as Data.Units.ASB4479, ref ssdloop.LoopUnits);
					break;
				case 11: //ASB 3378
					PutASB3378(LU as Data.Units.ASB3378, ref ssdloop.LoopUnits);
					break;
				case 81: //ASB 3379
					PutASB3379(LU as Data.Units.ASB3379, ref ssdloop.LoopUnits);
					break;
				case 12: //SCI4370
					PutSCI4370(LU as Data.Units.SCI4370, ref ssdloop.LoopUnits);
					break;
				case 91: //SCI4415
					PutSCI4415(LU as Data.Units.SCI4415, ref ssdloop.LoopUnits);
					break;
				case 28: //AlarmAcknowledgeFacilityControl
					PutIOUnitAAFC(LU as Data.Units.AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
					break;
				case 113: //WirelessLAAU
					PutWirelessLAAU(LU as Data.Units.WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
					break;
				case 30: //AddressableBaseStationForWirelessUnits4610
					PutWirelessBaseStation(LU as Data.Units.AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
					break;
				case 31: //WirelessPhotoelectricSmokeDetector4601
					PutWirelessSmokeDetector(LU as Data.Units.WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
					break;
				case 70: //Addressable Beacon
					PutAddressableBeacon4380(LU as Data.Units.AddressableBeacon4380, ref ssdloop.LoopUnits);
					break;
				case 114: //Visual alarm device(Horn/Strobe) 4381
					PutVisualAlarmDevice4381(LU as Data.Units.VisualAlarmDevice4381, ref ssdloop.LoopUnits);
					break;
				case 82: //Enhanced Light Indicator
					PutEnhancedLightIndicator4383(LU as Data.Units.EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
					break;
				case 98: //LI4418
					PutLI4418(LU as Data.Units.LI4418, ref ssdloop.LoopUnits);
					break;
				case 73: //MCP2333
					PutMCP2333(LU as Data.Units.MCP2333, ref ssdloop.LoopUnits);
					break;
				case 72: //MCP4433
					PutMCP4333(LU as Data.Units.MCP4433, ref ssdloop.LoopUnits);
					break;
				case 74: //Horn and Strobe 2340/2341
					PutAHD2340(LU as Data.Units.AHD2340_2341, ref ssdloop.LoopUnits);
					break;
				case 75: //ION2300
					PutION2300(LU as Data.Units.ION2300, ref ssdloop.LoopUnits);
					break;
				case 76: //OPT2304
					PutOPT2304(LU as Data.Units.OPT2304, ref ssdloop.LoopUnits);
					break;
				case 83: //AspectLazeer
					PutAspectLazeer(LU as Data.Units.AspectLazeer, ref ssdloop.LoopUnits);
					break;
				case 84: //AspectNitroGrizzle 
					PutAspectNitroGrizzle(LU as Data.Units.AspectNitroGrizzle, ref ssdloop.LoopUnits);
					break;
				case 111: //Wireless Manual Call Point 4614
					PutWirelessManualCallPoint(LU as Data.Units.WirelessMCP4614, ref ssdloop.LoopUnits);
					break;
				// Unknown codes are ignored silently: nothing is written and no error is raised.
				default:
					break;
			}
		}

		/// <summary>
		/// Fills entry LU.Id with the SSD type for the model code p and with its own Id as the
		/// address. Inputs and Outputs must hold at least as many items as the chosen case reads:
		/// one each for 104, four each for 103 and 102, and eight each for 101. Fewer items throws
		/// an out-of-range exception. A null LU, which the caller's as-cast yields on a class
		/// mismatch, throws on the first read of LU.Id.
		/// </summary>
		private void PutDalrinorIOUnit(uint p, Data.Units.Dalrinor.IOUnitBase LU, ref SSDLoopUnit[] ssdlu)
		{
			switch (p)
			{
				// This model uses the EightIndex layout with one input, one output and the
				// sequence number. The other models use the DalrinorIOUnit layout.
				case 104: //Dalrinor 1102
					ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
					ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
					ssdlu[(int)LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
					// Here SequenceNumber is cast to ushort for an EightIndex slot. The
					// DalrinorIOUnit cases below assign it to their own SequenceNumber field
					// without a cast.
					ssdlu[(int)LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;

					break;
				case 103: //Dalrinor 1104
					ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
					ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
					// Inputs 0 to 3 fill InputOutput1 to 4, and outputs 0 to 3 fill InputOutput5
					// to 8. Only each slot's Index is written; the other members of these slots
					// keep whatever they held.
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
					break;
				case 102: //Dalrinor 1106
					// Uses the same slot mapping as code 103. Only the SSD type value written here
					// differs.
					ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
					ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
					break;
				case 101: //Dalrinor 1108
					// With eight inputs the unit's own entry has no room left, so all eight inputs
					// go to InputOutput1 to 8 of entry Id.
					ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightOutput1203;
					ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;
					ssdlu[(int)LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;
					// The eight outputs spill into the next array entry, in its EightIndex layout.
					// For example, Id 20 writes entries 20 and 21. Only the union of entry Id + 1
					// is written; its Type and Address are not set in this method.
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
					ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
					break;
				default:
					break;
			}
			return;
		}

		/// <summary>
		/// Items 0 to 7 fill InputOutput1 to 8 of entry Id, and items 8 to 15 fill InputOutput1 to
		/// 8 of entry Id + 1. Items past the sixteenth are not written. Each filled slot gets
		/// Continue = true from PutInputOutput. Each missing item then clears the Continue of the
		/// slot just before it, which makes the last filled slot the end of the chain. Entry Id + 1
		/// gets no Type or Address here.
		/// </summary>
		private void PutGeneric(Data.Units.GenericEightInEightOut LU, ref SSDLoopUnit[] ssdlu)
		{
			ssdlu[(int)LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
			ssdlu[(int)LU.Id].Address = (ushort)LU.Id;

			ssdlu[(int)LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

			// Worked example with 3 items: InputOutput1 to 3 are filled with Continue true. The
			// checks for items 3 to 8 then fail, and their else branches set Continue false on
			// InputOutput3 to 8. InputOutput3 therefore marks the end of the chain.
			if (LU.Items.Count > 0)
			{
				PutInputOutput(LU.Items[0], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput1);
			}

			if (LU.Items.Count > 1)
			{
				PutInputOutput(LU.Items[1], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput2);
			}
			else
			{
				// When item 1 is missing, this runs whether or not InputOutput1 was filled. With
				// zero items, all eight slots of entry Id end with Continue false.
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
			}

			if (LU.Items.Count > 2)
			{
				PutInputOutput(LU.Items[2], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput3);
			}
			else
			{
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;

			}

			if (LU.Items.Count > 3)
			{
				PutInputOutput(LU.Items[3], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput4);
			}
			else
			{
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
			}

			if (LU.Items.Count > 4)
			{
				PutInputOutput(LU.Items[4], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput5);
			}
			else
			{
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
			}

			if (LU.Items.Count > 5)
			{
				PutInputOutput(LU.Items[5], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput6);
			}
			else
			{
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
			}

			if (LU.Items.Count > 6)
			{
				PutInputOutput(LU.Items[6], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput7);
			}
			else
			{
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
			}

			if (LU.Items.Count > 7)
			{
				PutInputOutput(LU.Items[7], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput8);
			}
			else
			{
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
			}

			if (LU.Items.Count > 8)
			{
				// Item 8 opens entry Id + 1. In this case nothing clears InputOutput8 of entry Id,
				// so its Continue stays true and links the chain into the next entry.
				PutInputOutput(LU.Items[8], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
			}
			else
			{
				// With exactly eight items this is the only end marker. The later else-if branches
				// need more than eight items, so entry Id + 1 is not touched at all.
				ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
			}

			if (LU.Items.Count > 9)
			{
				PutInputOutput(LU.Items[9], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
			}
			else if (LU.Items.Count > 8)
			{
				// With more than eight items, every later else clears a Continue in entry Id + 1
				// once its item is absent. This keeps the second entry's chain closed.
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
			}


			if (LU.Items.Count > 10)
			{
				PutInputOutput(LU.Items[10], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
			}
			else if (LU.Items.Count > 8)
			{
				// Worked example with 10 items: slots 1 and 2 of entry Id + 1 are filled. The
				// branches for items 10 to 15 then clear Continue on InputOutput2 to 7 of that
				// entry, so InputOutput2 ends the chain.
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
			}


			if (LU.Items.Count > 11)
			{
				PutInputOutput(LU.Items[11], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
			}

			if (LU.Items.Count > 12)
			{
				PutInputOutput(LU.Items[12], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
			}

			if (LU.Items.Count > 13)
			{
				PutInputOutput(LU.Items[13], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
			}

			if (LU.Items.Count > 14)
			{
				PutInputOutput(LU.Items[14], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
			}

			if (LU.Items.Count > 15)
			{
				// The sixteenth item fills the last slot of the second entry. No branch reads
				// beyond index 15.
				PutInputOutput(LU.Items[15], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
			}
			else if (LU.Items.Count > 8)
			{
				ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
			}
			return;
		}

		/// <summary>
		/// Encodes one item into an InputOutput slot. Type 0 means an output with its own SSDIndex,
		/// 1 means an input with its own SSDIndex, and 2 means a zone line input stored by its
		/// Trigger's SSDIndex. Continue is set true first, and PutGeneric clears it afterwards on
		/// the last slot. An object that is neither input nor output gets only Continue = true; its
		/// Type and Index keep their earlier values.
		/// </summary>
		private void PutInputOutput(EBLObject ob, ref InputOutput io)
		{
			io.Continue = true;
			// Checked before Data.Units.Input, so this branch handles the object if it is also a
			// Data.Units.Input.
			if (ob is SupervisedInput)
			{
				SupervisedInput I = (SupervisedInput)ob;
				// A zone line input is written by the SSD index of its Trigger, not by its own
				// index, and is tagged Type 2.
				if (I.Type.Id == Input.TypeZoneLineInput)
				{
					io.Type = 2;
					io.Index = (ushort)I.Trigger.SSDIndex;
					return;
				}
				// Every other supervised input is written by its own SSD index as Type 1.
				io.Type = 1;
				io.Index = (ushort)I.SSDIndex;
				return;
			}
			else if (ob is Data.Units.Input)
			{
				Data.Units.Input I = (Data.Units.Input)ob;
				// A plain input gets the same zone line test and the same Type 2 or Type 1
				// encoding as the supervised branch above.
				if (I.Type.Id == Input.TypeZoneLineInput)
				{
					io.Type = 2;
					io.Index = (ushort)I.Trigger.SSDIndex;
					return;
				}
				io.Type = 1;
				io.Index = (ushort)I.SSDIndex;
				return;
			}
			else if (ob is Data.Units.Output)
			{
				Data.Units.Output O = (Data.Units.Output)ob;
				// Outputs have no zone line case and are always written as Type 0 with their own
				// index.
				io.Type = 0;
				io.Index = (ushort)O.SSDIndex;
			}
		}
		#endregion
	}
}
