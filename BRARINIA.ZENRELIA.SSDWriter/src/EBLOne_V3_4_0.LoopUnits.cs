/*
 * Fills the loop-unit records of a V3_4_0 LoopEBLOne structure from configured loop units.
 * PutLoopUnit first runs SetSubLoop and writes the unit name into the Text of the record indexed
 * by the unit's Id. It then picks a type-specific writer from the unit's numeric Type. Each writer
 * shown here sets the record's stored Type code, sets Address equal to Id, and fills the union
 * payload with the SSD indexes of the unit's channels. The Dalrinor type 101 writer, and
 * PutGeneric with more than eight items, also write into the record at Id + 1, so those units take
 * two consecutive records.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSDWriter;

using Debug = BRARINIA.ZENRELIA.Debug;
using SD = BRARINIA.ZENRELIA.SSD.V3_4_0;
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        #region LU Methods

        /// <summary>
        /// LU.Id must be a valid index into ssdloop.LoopUnits, since the name write and every type
        /// writer address that record directly. The name write runs before the dispatch, so it
        /// happens even when the Type matches no case.
        /// </summary>
        protected void PutLoopUnit(LoopUnit LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopEBLOne ssdloop)
        {
            // SetSubLoop gets the whole loop structure and runs before any record payload is
            // written.
            SetSubLoop(LU, ref ssdloop);

            // The name goes into the Text of record LU.Id; the arguments UTF8, 40 and true are
            // passed to PutString as they stand.
            PutString(UTF8, LU.Name, ref ssdloop.LoopUnits[LU.Id].Text, 40, true);

            // Each listed Type value selects one writer, and several Dalrinor values share a
            // writer. The as casts give null when LU is not of the named class, and that null is
            // passed on to the writer.
            switch (LU.Type)
            {
                case 1:
                    PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits);
                    break;
                case 2:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
                    break;
                case 3:
                    PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits);
                    break;
                case 4:
                    PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits);
                    break;
                case 5:
                    PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits);
                    break;
                case 6:
                    PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits);
                    break;
                case 8:
                    PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
                    break;
                case 9:
                    PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits);
                    break;
                case 10:
                    PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits);
                    break;
                case 11:
                    PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits);
                    break;
                case 12:
                    PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits);
                    break;
                case 27:
                    // This case, like 110, uses a direct cast, so a unit whose Type is 27 but
                    // whose class is not MIO3361ForFanControl throws InvalidCastException here
                    // instead of passing null.
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case 28:
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case 30:
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case 31:
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case 70:
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;
                case 72:
                    PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
                    break;
                case 73:
                    PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
                    break;
                case 74:
                    PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits);
                    break;
                case 75:
                    PutION2300(LU as ION2300, ref ssdloop.LoopUnits);
                    break;
                case 76:
                    PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits);
                    break;
                case 77:
                    PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits);
                    break;
                case 78:
                    PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits);
                    break;
                case 79:
                    PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits);
                    break;
                case 80:
                    PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);
                    break;
                case 81:
                    PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits);
                    break;
                case 82:
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;
                case 83:
                    PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits);
                    break;
                case 84:
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;
                case 85:
                    PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;
                case 86:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;
                case 87:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case 88:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case 89:
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits);
                    break;
                case 90:
                    PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;
                case 91:
                    PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits);
                    break;
                case 92:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;
                case 93:
                    PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits);
                    break;
                case 94:
                    PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits);
                    break;
                case 95:
                    PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
                    break;
                case 96:
                    PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits);
                    break;
                case 97:
                    PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits);
                    break;
                case 98:
                    PutLI4418(LU as LI4418, ref ssdloop.LoopUnits);
                    break;
                case 99:
                    PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits);
                    break;
                case 100:
                    PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
                    break;
                case 101:
                    // Types 101 to 104 all go to one writer that is also given the Type value,
                    // because the stored type code and the record layout depend on it.
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 102:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 103:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 104:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 105:
                    // Types 105 to 108 share the key LED writer, which is not given the Type
                    // value.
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
                case 109:
                    // Type 109 passes the unit uncast, as a LoopUnit.
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                case 110:
                    // This is also a direct cast, so a Type 110 unit of any other class throws
                    // InvalidCastException.
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case 111:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;
                case 112:
                    PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits);
                    break;
                case 113:
                    PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case 114:
                    PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits);
                    break;
                case 115:
                    PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);
                    break;
                case 116:
                    PutVAD4483(LU as VAD4483, ref ssdloop.LoopUnits);
                    break;
                case 117:
                    PutAMD5400i(LU as AMD5400i, ref ssdloop.LoopUnits);
                    break;
                // Any other Type value, such as 7 or 13, gets no type-specific data; only
                // SetSubLoop and the name write have run for it.
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a Dalrinor I/O unit. The argument p is the loop-unit type from PutLoopUnit (101 to
        /// 104), and each value selects a different stored type code and layout. A type outside 101
        /// to 104 leaves the record untouched.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, Data.Units.Dalrinor.IOUnitBase LU, ref SD.LoopUnitEBLOne[] ssdlu)
        {
            // The loop-unit Type maps to stored codes in reverse order: 104 to 11, 103 to 12, 102
            // to 13 and 101 to 14. Each case indexes Inputs and Outputs at fixed positions. A unit
            // with fewer channels than its case reads therefore throws at the first missing one,
            // and the fields after that point stay unset.
            switch (p)
            {
                // Type 104 uses the EightIndex layout with three fields: one input, one output,
                // and the sequence number, which is cast to ushort and stored in an index field.
                case 104:
                    ssdlu[LU.Id].Type = 11;
                    // Address is the record's own index, so the slot and the stored address are
                    // the same number. In an unchecked context, the ushort cast keeps only the low
                    // 16 bits of Id.
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Each SSDIndex is cast to ushort, so it is stored as a 16-bit index.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                case 103:
                    ssdlu[LU.Id].Type = 12;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Type 103 keeps four inputs in slots 1 to 4 and four outputs in slots 5 to 8,
                    // with the sequence number stored without a cast.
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
                // Type 102 writes the same layout and channel order as 103; only the stored type
                // code 13 differs.
                case 102:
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
                // Type 101 fills all eight slots of record LU.Id with inputs and puts its eight
                // outputs in the EightIndex fields of record LU.Id + 1.
                case 101:
                    ssdlu[LU.Id].Type = 14;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;
                    // Only the payload of the record at LU.Id + 1 is written; its Type and Address
                    // are not set here. ssdlu needs at least LU.Id + 2 entries, and no other unit
                    // may use LU.Id + 1, because these writes overwrite that record's payload.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Writes a generic unit of up to sixteen channel items. Items 0 to 7 go to slots 1 to 8 of
        /// record LU.Id, and items 8 to 15 go to slots 1 to 8 of record LU.Id + 1. Items past index
        /// 15 are not written. Every slot is written through the _Generic union view of its record.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref SD.LoopUnitEBLOne[] ssdlu)
        {
            // The stored type code 57 and the Address go only on the first record, even when the
            // items spill into LU.Id + 1.
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // The sequence number is written to the first record only.
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            // With zero items, slot 1 is never filled, but the else branches below still clear
            // Continue on slots 1 to 8 of this record.
            if (LU.Items.Count > 0)
            {
                // PutInputOutput fills one slot from one item; the slot is passed by ref, so the
                // writes land in the array element's union.
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            // Each absent item clears the Continue flag of the slot before it, which marks where
            // the channel chain ends. Every later absent index also runs its else branch, so all
            // following slots get Continue cleared as well. For example, with 3 items, slots 1 to
            // 3 are filled, and slots 3 to 8 of this record have Continue set to false.
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // With zero or one item, slot 1 is the end of the chain, so its Continue is
                // cleared.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 2)
            {
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }

            if (LU.Items.Count > 3)
            {
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }

            if (LU.Items.Count > 4)
            {
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 5)
            {
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }

            if (LU.Items.Count > 6)
            {
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            if (LU.Items.Count > 7)
            {
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }

            // Item 8 starts the second record. With exactly 8 items, slot 8 of the first record is
            // the last slot, so its Continue is cleared instead and record LU.Id + 1 is left
            // untouched.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }

            // From here on, each absent item clears the slot before it in the second record, but
            // only when the unit has 9 to 15 items; with 8 or fewer, the else if skips. For
            // example, with 10 items, slots 1 and 2 of the second record are filled and slots 2 to
            // 7 get Continue set to false. Slot 8 of the first record keeps whatever
            // PutInputOutput set.
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // This writes to the record at LU.Id + 1 only when the unit has more than eight
                // items, so the next record is touched only when it is this unit's.
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }

            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }

            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }

            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            // No branch clears Continue on slot 8 of the second record. With 16 items, every slot
            // keeps the Continue value that PutInputOutput gave it.
            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                // With 9 to 15 items, this is the last clearing step, and it ends at slot 7 of the
                // second record.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
        #endregion
    }
}
