/*
 * Writes one editor loop unit into a V13 SSD loop record. PutLoopUnit first lets SetSubLoop handle
 * the loop, then picks a writer by the unit's numeric type code. Each writer fills the entry of
 * the loop's LoopUnits array at the unit's Id, and some writers also fill the entry at Id+1. The
 * Dalrinor I/O writer and the generic writer copy the SSDIndex values of inputs and outputs into
 * fixed fields of the entry's union, and PutInputOutput turns one input or output into a typed
 * index with a Continue flag that chains entries. All units of a loop share the LoopUnits array,
 * so unit Ids decide which slots each call overwrites.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using System;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD.V13;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
        /// <summary>
        /// Dispatches on LU.Type, the editor's type code, and each writer sets its own SSD Type.
        /// For example, code 92 produces SSD Type 57. SetSubLoop runs before any unit slot is
        /// written. A code with no case, such as 7, falls to default and leaves the loop's unit
        /// array untouched.
        /// </summary>
        protected void PutLoopUnit(Data.Units.LoopUnit LU, ref SSD.V13.Loop ssdloop)
        {
            SetSubLoop(LU, ref ssdloop);
            // Most cases convert LU with 'as', which gives null instead of throwing when the
            // object is not of the named class, so the writer then receives null.
            switch (LU.Type)
            {
                case 109:
                    // Writes slots for the Dalrinor power supply display unit.
                    PutDalrinorPowerSupply1204(LU, ref  ssdloop.LoopUnits); //109	1	11	支線電源表示ユニット（ブルックス）
                    break;
                // Codes 101 to 104 share one writer that switches again on the code, so the code
                // is passed along with the unit.
                case 104:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref  ssdloop.LoopUnits);
                    break;
                case 103:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref  ssdloop.LoopUnits);
                    break;
                case 102:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref  ssdloop.LoopUnits);
                    break;
                case 101:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref  ssdloop.LoopUnits);
                    break;
                case 105:
                    // Codes 105 to 108 also share one writer, but unlike the I/O unit cases the
                    // code is not passed as a separate argument.
                    PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 106:
                    PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 107:
                    PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 108:
                    PutDalrinorKeyLEDUnit(LU as Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case 92: //92
                    PutGeneric(LU as GenericEightInEightOut, ref  ssdloop.LoopUnits);//57
                    break;

                case 88: //Repeater4585
                    PutRepeater4585(LU as Repeater4585, ref  ssdloop.LoopUnits);//88
                    break;

                case 87:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref  ssdloop.LoopUnits);//87
                    break;

                case 86://ExitLight
                    PutExitLight(LU as ExitLight, ref  ssdloop.LoopUnits);//86
                    break;

                case 2: //OPT4301
                    PutOPT4301(LU as OPT4301, ref  ssdloop.LoopUnits);//2
                    break;

                case 85: //MultiDetector
                    PutCODetector(LU as MultiDetectorWithCO4402, ref  ssdloop.LoopUnits); //85
                    break;

                case 78: //AMD4400
                    PutAMD4400(LU as AMD4400, ref  ssdloop.LoopUnits);
                    break;

                case 96: //AMD4400i
                    PutAMD4400i(LU as AMD4400i, ref  ssdloop.LoopUnits);
                    break;


                case 79: //OPT4401
                    PutOPT4401(LU as OPT4401, ref  ssdloop.LoopUnits);
                    break;

                case 112: //OPT4401i
                    PutOPT4401i(LU as OPT4401i, ref  ssdloop.LoopUnits);
                    break;

                case 80:
                    PutADB2330(LU as ADB2330, ref  ssdloop.LoopUnits);
                    break;
                case 3:
                    PutAHD3308(LU as AHD3308, ref  ssdloop.LoopUnits);
                    break;

                case 4: //AMD4300
                    PutAMD4300(LU as AMD4300, ref  ssdloop.LoopUnits);
                    break;

                case 5://MCP
                    PutMCP3333(LU as MCP3333, ref  ssdloop.LoopUnits);//5
                    break;

                case 1:
                    PutZI12821(LU as ZI12821, ref  ssdloop.LoopUnits);
                    break;

                case 6://MIO3361
                    PutMIO3361(LU as MIO3361, ref  ssdloop.LoopUnits);
                    break;

                case 97://MIO4461
                    PutMIO4461(LU as MIO4461, ref  ssdloop.LoopUnits);
                    break;

                case 100://IOUnit4462
                    PutIOUnit4462(LU as Data.Units.IOUnit4462, ref  ssdloop.LoopUnits);
                    break;

                case 27: //i/oユニット(空調連動用)３３６１型
                    // Codes 27 and 110 use a direct cast instead of 'as', so an object of another
                    // class throws InvalidCastException here instead of reaching the writer as
                    // null.
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case 110://i/oユニット（空調連動用）4461型
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;

                case 8://SU2(3364)
                    PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
                    break;

                case 94: //SU2
                    PutSU2_4464(LU as SU24464, ref  ssdloop.LoopUnits);
                    break;

                case 9://EPS
                    PutEPS3366(LU as EPS3366, ref  ssdloop.LoopUnits);
                    break;

                case 95://EPSIso
                    PutEPS4466(LU as PowerSupplyWithIsolator4466, ref  ssdloop.LoopUnits); //95
                    break;

                case 10://ASI
                    PutASI3377(LU as ASI3377, ref  ssdloop.LoopUnits);
                    break;

                case 77:
                    PutASI4477(LU as ASI4477, ref  ssdloop.LoopUnits);
                    break;

                case 89:  //Visual
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref  ssdloop.LoopUnits);
                    break;

                case 90:
                    PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;

                case 93:  //SirenISO
                    PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref  ssdloop.LoopUnits);
                    break;

                case 99: //ASB
                    PutASB4479(LU as ASB4479, ref  ssdloop.LoopUnits);
                    break;

                case 11:
                    PutASB3378(LU as ASB3378, ref  ssdloop.LoopUnits);
                    break;

                case 81:
                    PutASB3379(LU as ASB3379, ref  ssdloop.LoopUnits);
                    break;

                case 12:
                    PutSCI4370(LU as SCI4370, ref  ssdloop.LoopUnits);//12
                    break;

                case 91:
                    PutSCI4415(LU as SCI4415, ref  ssdloop.LoopUnits);//91
                    break;

                case 28:
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref  ssdloop.LoopUnits);
                    break;

                case 113:
                    PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref  ssdloop.LoopUnits);
                    break;

                case 30:
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref  ssdloop.LoopUnits);
                    break;

                case 31:
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref  ssdloop.LoopUnits);
                    break;

                case 70:
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, ref  ssdloop.LoopUnits);
                    break;

                case 114: //4381
                    PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref  ssdloop.LoopUnits);
                    break;

                case 82:
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref  ssdloop.LoopUnits);
                    break;

                case 98:  //li4418
                    PutLI4418(LU as LI4418, ref  ssdloop.LoopUnits);//98
                    break;

                case 73:
                    PutMCP2333(LU as MCP2333, ref  ssdloop.LoopUnits);
                    break;

                case 72:
                    PutMCP4333(LU as MCP4433, ref  ssdloop.LoopUnits);
                    break;

                case 74:
                    PutAHD2340(LU as AHD2340_2341, ref  ssdloop.LoopUnits);
                    break;

                case 75:
                    PutION2300(LU as ION2300, ref  ssdloop.LoopUnits);
                    break;

                case 76:
                    PutOPT2304(LU as OPT2304, ref  ssdloop.LoopUnits);
                    break;

                case 83:
                    PutAspectLazeer(LU as AspectLazeer, ref  ssdloop.LoopUnits);
                    break;

                case 84:
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref  ssdloop.LoopUnits);
                    break;

                case 111:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref  ssdloop.LoopUnits);
                    break;



                // Unknown codes are skipped silently, so a new unit type needs its own case here
                // or it never reaches the SSD.
                default:
                    break;

            }
        }

        /// <summary>
        /// Writes a Dalrinor gateway I/O unit. p is the editor type code (101 to 104). Any other code
        /// writes nothing. Each case reads fixed positions of Inputs and Outputs, so those lists
        /// must be at least as long as the case uses, or indexing throws.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase lU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            switch (p)
            {
                case 104: //1208というのが、ブルックスネットゲートウェイの休眠型

                    // The slot index and the Address both come from Id, so Id must be below the
                    // array length. Address stores Id cast to ushort.
                    ssdlu[lU.Id].Type = 11;
                    ssdlu[lU.Id].Address = (ushort)lU.Id;
                    // The 104 layout uses the EightIndex view of the union: one input index, one
                    // output index, and the sequence number in the third field. Inputs and Outputs
                    // therefore each need at least one element.
                    ssdlu[lU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)lU.Inputs[0].SSDIndex;
                    // If SSDIndex is wider than 16 bits, the cast keeps only the low 16 bits in an
                    // unchecked context, so an index above 65535 would be stored as a different
                    // number.
                    ssdlu[lU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)lU.Outputs[0].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)lU.SequenceNumber;
                    break;

                case 103:// 1207というのが、ブルックスネットゲートウェイの休眠型
                    // Codes 103 and 102 write the same DalrinorIOUnit layout, with four inputs in
                    // entries 1 to 4 and four outputs in entries 5 to 8. They differ only in the
                    // SSD Type, 12 or 13.
                    ssdlu[lU.Id].Type = 12;
                    ssdlu[lU.Id].Address = (ushort)lU.Id;
                    // SequenceNumber goes into the DalrinorIOUnit view's own field, whereas code
                    // 104 stores it as a ushort in Index3 of the EightIndex view.
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = lU.SequenceNumber;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)lU.Inputs[0].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)lU.Inputs[1].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)lU.Inputs[2].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)lU.Inputs[3].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)lU.Outputs[0].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)lU.Outputs[1].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)lU.Outputs[2].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)lU.Outputs[3].SSDIndex;
                    break;

                case 102: //1206というのが、ブルックスネットゲートウェイ（AAIU)の休眠型
                    ssdlu[lU.Id].Type = 13;
                    ssdlu[lU.Id].Address = (ushort)lU.Id;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = lU.SequenceNumber;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)lU.Inputs[0].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)lU.Inputs[1].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)lU.Inputs[2].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)lU.Inputs[3].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)lU.Outputs[0].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)lU.Outputs[1].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)lU.Outputs[2].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)lU.Outputs[3].SSDIndex;
                    break;

                case 101: //1205というのが、ブルックスネットゲートウェイ（キーLED)の休眠型
                    // Code 101 needs sixteen indexes. The eight inputs fill the unit's own slot,
                    // and the eight outputs go into the EightIndex view of the next slot, Id+1.
                    // For Id 5, slots 5 and 6 are used, so the array needs at least 7 entries.
                    ssdlu[lU.Id].Type = 14;
                    ssdlu[lU.Id].Address = (ushort)lU.Id;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = lU.SequenceNumber;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)lU.Inputs[0].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)lU.Inputs[1].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)lU.Inputs[2].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)lU.Inputs[3].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)lU.Inputs[4].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)lU.Inputs[5].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)lU.Inputs[6].SSDIndex;
                    ssdlu[lU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)lU.Inputs[7].SSDIndex;
                    // Only the union of slot Id+1 is written here; its Type and Address keep
                    // whatever values they already had.
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)lU.Outputs[0].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)lU.Outputs[1].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)lU.Outputs[2].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)lU.Outputs[3].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)lU.Outputs[4].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)lU.Outputs[5].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)lU.Outputs[6].SSDIndex;
                    ssdlu[lU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)lU.Outputs[7].SSDIndex;

                    break;
            }

        }

        /// <summary>
        /// Writes a system-defined unit, SSD Type 57, with up to sixteen inputs or outputs taken
        /// from Items in order. Items 0 to 7 fill the eight entries of slot Id, and items 8 to 15
        /// fill the eight entries of slot Id+1. Items after the sixteenth are not written, and the
        /// Type and Address of slot Id+1 are not set here.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut lU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[lU.Id].Type = 57;//システム定義
            ssdlu[lU.Id].Address = (ushort)lU.Id;
            ssdlu[lU.Id].LoopUnitUnion._Generic.SequenceNumber = lU.SequenceNumber;
            // Each step writes item k when it exists, and otherwise clears Continue on entry k,
            // the one before it. PutInputOutput sets Continue to true, so this marks the last
            // written entry as the end of the chain. With 3 items, entries 1 to 3 are written,
            // then the test for a fourth fails and entry 3's Continue becomes false. The later
            // steps also set entries 4 to 8 to false.
            if (lU.Items.Count > 0)
            {
                PutInputOutput(lU.Items[0], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            if (lU.Items.Count > 1)
            {
                PutInputOutput(lU.Items[1], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // With one item, entry 1 was written and is closed here. With no items, entry 1
                // was never written and only its flag is set, so all eight flags end false.
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            if (lU.Items.Count > 2)
            {
                PutInputOutput(lU.Items[2], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (lU.Items.Count > 3)
            {
                PutInputOutput(lU.Items[3], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (lU.Items.Count > 4)
            {
                PutInputOutput(lU.Items[4], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            if (lU.Items.Count > 5)
            {
                PutInputOutput(lU.Items[5], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (lU.Items.Count > 6)
            {
                PutInputOutput(lU.Items[6], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            if (lU.Items.Count > 7)
            {
                PutInputOutput(lU.Items[7], ref ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }

            // Item 8 carries the chain into the next slot. Entry 8 of slot Id therefore keeps
            // Continue true only when there are more than eight items. With exactly eight items,
            // this else closes the chain at entry 8.
            if (lU.Items.Count > 8)
            {
                PutInputOutput(lU.Items[8], ref ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                ssdlu[lU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            // From here on, the else clauses test for more than eight items, so a unit with eight
            // or fewer never touches slot Id+1. With 10 items, entries 1 and 2 of slot Id+1 are
            // written, entry 2's Continue is cleared at the next step, and the steps after clear
            // entries 3 to 7.
            if (lU.Items.Count > 9)
            {
                PutInputOutput(lU.Items[9], ref  ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (lU.Items.Count > 8)
            {
                // This else runs only for more than 8 items, so slot Id+1 is written to only
                // when it is this unit's.
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            if (lU.Items.Count > 10)
            {
                PutInputOutput(lU.Items[10], ref  ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (lU.Items.Count > 8)
            {
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (lU.Items.Count > 11)
            {
                PutInputOutput(lU.Items[11], ref  ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (lU.Items.Count > 8)
            {
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (lU.Items.Count > 12)
            {
                PutInputOutput(lU.Items[12], ref  ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (lU.Items.Count > 8)
            {
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            if (lU.Items.Count > 13)
            {
                PutInputOutput(lU.Items[13], ref ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (lU.Items.Count > 8)
            {
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (lU.Items.Count > 14)
            {
                PutInputOutput(lU.Items[14], ref ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (lU.Items.Count > 8)
            {
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            // No step clears entry 8 of slot Id+1. When it is written, PutInputOutput leaves its
            // Continue true; otherwise it keeps whatever value the slot already held.
            if (lU.Items.Count > 15)
            {
                PutInputOutput(lU.Items[15], ref ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (lU.Items.Count > 8)
            {
                ssdlu[lU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
        /// <summary>
        /// Fills one InputOutput entry from an item. An output gets Type 0 and an input gets Type
        /// 1. An input whose type Id is 16 gets Type 2 and is stored with its Trigger's SSDIndex
        /// instead of its own. Continue is set true first so that PutGeneric can clear it on the
        /// last entry. An item of any other class only has Continue set, and its Type and Index
        /// keep their previous values.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            io.Continue = true;
            // SupervisedInput is tested before Input, so an object that matches both takes this
            // branch. Both branches write the same values from the same members.
            if (ob is Data.Units.SupervisedInput)
            {
                Data.Units.SupervisedInput input = (Data.Units.SupervisedInput)ob;
                // Type Id 16 is the only case whose index is read through Trigger, so Trigger must
                // be set for such inputs or reading its SSDIndex throws.
                if (input.Type.Id == 16)
                {
                    io.Type = 2;
                    io.Index = (ushort)input.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)input.SSDIndex;
                }
            }
            else if (ob is Data.Units.Input)
            {
                // Plain inputs use the same mapping as supervised ones: Type 2 with the Trigger
                // index for type Id 16, and Type 1 with the input's own index otherwise.
                Data.Units.Input input = (Data.Units.Input)ob;
                if (input.Type.Id == 16)
                {
                    io.Type = 2;
                    io.Index = (ushort)input.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)input.SSDIndex;
                }
            }

            else if (ob is Data.Units.Output)
            {
                // Outputs have no Trigger case and are always written with their own SSDIndex.
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }


        }
    }
}
