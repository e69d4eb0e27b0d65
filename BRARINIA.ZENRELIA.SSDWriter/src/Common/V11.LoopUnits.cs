/*
 * Converts one loop unit from the data model into fixed-layout records in an SSD loop's LoopUnits
 * array, using the unit's Id as the array index. PutLoopUnit first calls SetSubLoop, then
 * dispatches on the unit's numeric Type to one writer per device family. Each writer fills the
 * slot at Id, and the Dalrinor 101 and generic writers can also fill slot Id+1. The Dalrinor I/O
 * writer copies the SSD indices of fixed input and output positions. PutGeneric walks a variable
 * item list through PutInputOutput and uses Continue flags to link the entries so that the chain
 * stops after the last filled one. Codes listed without a writer leave the array untouched in this
 * file.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V11 : ISSDWriter
    {
        /// <summary>
        /// Every writer here indexes the array by LU.Id, so the array must have a slot for Id.
        /// Where a writer spills into a second record it also needs a slot for Id+1, which the unit
        /// then occupies.
        /// </summary>
        protected void PutLoopUnit(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref BRARINIA.ZENRELIA.SSD.V11.Loop ssdloop)
        {
            // Runs for every unit before the switch, including codes that fall to the default, so
            // the sub-loop is set even when no record is written.
            this.SetSubLoop(LU, ref ssdloop);

            // Each case pairs a code with the class its writer expects, and nothing checks that LU
            // really is that class. With `as`, a mismatched object reaches the writer as null.
            switch (LU.Type)
            {

                // Unlike the 101–104 group, this writer gets only the unit and the array, not the
                // code.
                case 109:
                    this.PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;

                case 104:
                case 103:
                case 102:
                case 101:
                    // The type code is passed separately because PutDalrinorIOUnit picks the record
                    // layout from it, not from the object's runtime class.
                    this.PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case 105:
                case 106:
                case 107:
                case 108:
                    this.PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                // The generic unit can write items into two consecutive records, so it takes slots
                // Id and Id+1 when it has more than eight items.
                case 92:
                    this.PutGeneric(LU as BRARINIA.ZENRELIA.Data.Units.GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;

                case 88:
                    this.PutRepeater4585(LU as BRARINIA.ZENRELIA.Data.Units.Repeater4585, ref ssdloop.LoopUnits);
                    break;

                case 87:
                    this.PutOutputUnit4471(LU as BRARINIA.ZENRELIA.Data.Units.SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;

                case 86:
                    this.PutExitLight(LU as BRARINIA.ZENRELIA.Data.Units.ExitLight, ref ssdloop.LoopUnits);
                    break;

                case 2:
                    this.PutOPT4301(LU as BRARINIA.ZENRELIA.Data.Units.OPT4301, ref ssdloop.LoopUnits);
                    break;

                case 85:
                    this.PutCODetector(LU as BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;

                case 78:
                    this.PutAMD4400(LU as BRARINIA.ZENRELIA.Data.Units.AMD4400, ref ssdloop.LoopUnits);
                    break;

                case 96:
                    this.PutAMD4400i(LU as BRARINIA.ZENRELIA.Data.Units.AMD4400i, ref ssdloop.LoopUnits);
                    break;

                case 79:
                    this.PutOPT4401(LU as BRARINIA.ZENRELIA.Data.Units.OPT4401, ref ssdloop.LoopUnits);
                    break;

                case 112:
                    this.PutOPT4401i(LU as BRARINIA.ZENRELIA.Data.Units.OPT4401i, ref ssdloop.LoopUnits);
                    break;

                case 80:
                    this.PutADB2330(LU as BRARINIA.ZENRELIA.Data.Units.ADB2330, ref ssdloop.LoopUnits);
                    break;

                case 3:
                    this.PutAHD3308(LU as BRARINIA.ZENRELIA.Data.Units.AHD3308, ref ssdloop.LoopUnits);
                    break;

                case 4:
                    this.PutAMD4300(LU as BRARINIA.ZENRELIA.Data.Units.AMD4300, ref ssdloop.LoopUnits);
                    break;

                case 5:
                    this.PutMCP3333(LU as BRARINIA.ZENRELIA.Data.Units.MCP3333, ref ssdloop.LoopUnits);
                    break;

                case 1:
                    this.PutZI12821(LU as BRARINIA.ZENRELIA.Data.Units.ZI12821, ref ssdloop.LoopUnits);
                    break;

                case 6:
                    this.PutMIO3361(LU as BRARINIA.ZENRELIA.Data.Units.MIO3361, ref ssdloop.LoopUnits);
                    break;

                case 97:
                    this.PutMIO4461(LU as BRARINIA.ZENRELIA.Data.Units.MIO4461, ref ssdloop.LoopUnits);
                    break;

                case 100:
                    this.PutIOUnit4462(LU as BRARINIA.ZENRELIA.Data.Units.IOUnit4462, ref ssdloop.LoopUnits);
                    break;

                case 27:
                    // This case and the one for 110 use a direct cast, so an LU of another class
                    // throws InvalidCastException here instead of passing null on.
                    this.PutIOUnit3361ForFanControl((BRARINIA.ZENRELIA.Data.Units.MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;

                case 110:
                    this.PutIOUnit4461ForFanControl((BRARINIA.ZENRELIA.Data.Units.MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;

                case 8:
                    this.PutSU2_3364(LU as BRARINIA.ZENRELIA.Data.Units.SU23364, ref ssdloop.LoopUnits);
                    break;

                case 94:
                    this.PutSU2_4464(LU as BRARINIA.ZENRELIA.Data.Units.SU24464, ref ssdloop.LoopUnits);
                    break;

                case 9:
                    this.PutEPS3366(LU as BRARINIA.ZENRELIA.Data.Units.EPS3366, ref ssdloop.LoopUnits);
                    break;

                case 95:
                    this.PutEPS4466(LU as BRARINIA.ZENRELIA.Data.Units.PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
                    break;

                case 10:
                    this.PutASI3377(LU as BRARINIA.ZENRELIA.Data.Units.ASI3377, ref ssdloop.LoopUnits);
                    break;

                case 77:
                    this.PutASI4477(LU as BRARINIA.ZENRELIA.Data.Units.ASI4477, ref ssdloop.LoopUnits);
                    break;

                case 89:
                    this.PutVisualAlarmDevice4480(LU as BRARINIA.ZENRELIA.Data.Units.VisualAlarmDevice4480, ref ssdloop.LoopUnits);
                    break;

                case 90:
                    this.PutVisualAlarmDeviceWithSiren4482(LU as BRARINIA.ZENRELIA.Data.Units.VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;

                case 93:
                    this.PutSirenWithIsolator4487(LU as BRARINIA.ZENRELIA.Data.Units.SirenWithIsolator4487, ref ssdloop.LoopUnits);
                    break;

                case 99:
                    this.PutASB4479(LU as BRARINIA.ZENRELIA.Data.Units.ASB4479, ref ssdloop.LoopUnits);
                    break;

                case 11:
                    this.PutASB3378(LU as BRARINIA.ZENRELIA.Data.Units.ASB3378, ref ssdloop.LoopUnits);
                    break;

                case 81:
                    this.PutASB3379(LU as BRARINIA.ZENRELIA.Data.Units.ASB3379, ref ssdloop.LoopUnits);
                    break;

                case 12:
                    this.PutSCI4370(LU as BRARINIA.ZENRELIA.Data.Units.SCI4370, ref ssdloop.LoopUnits);
                    break;

                case 91:
                    this.PutSCI4415(LU as BRARINIA.ZENRELIA.Data.Units.SCI4415, ref ssdloop.LoopUnits);
                    break;

                case 28:
                    this.PutIOUnitAAFC(LU as BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;

                case 113:
                    this.PutWirelessLAAU(LU as BRARINIA.ZENRELIA.Data.Units.WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;

                case 30:
                    this.PutWirelessBaseStation(LU as BRARINIA.ZENRELIA.Data.Units.AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;

                case 31:
                    this.PutWirelessSmokeDetector(LU as BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;

                case 70:
                    this.PutAddressableBeacon4380(LU as BRARINIA.ZENRELIA.Data.Units.AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;

                case 82:
                    this.PutEnhancedLightIndicator4383(LU as BRARINIA.ZENRELIA.Data.Units.EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;

                case 98:
                    this.PutLI4418(LU as BRARINIA.ZENRELIA.Data.Units.LI4418, ref ssdloop.LoopUnits);
                    break;

                case 73:
                    this.PutMCP2333(LU as BRARINIA.ZENRELIA.Data.Units.MCP2333, ref ssdloop.LoopUnits);
                    break;

                case 72:
                    this.PutMCP4333(LU as BRARINIA.ZENRELIA.Data.Units.MCP4433, ref ssdloop.LoopUnits);
                    break;

                case 74:
                    this.PutAHD2340(LU as BRARINIA.ZENRELIA.Data.Units.AHD2340_2341, ref ssdloop.LoopUnits);
                    break;

                case 75:
                    this.PutION2300(LU as BRARINIA.ZENRELIA.Data.Units.ION2300, ref ssdloop.LoopUnits);
                    break;

                case 76:
                    this.PutOPT2304(LU as BRARINIA.ZENRELIA.Data.Units.OPT2304, ref ssdloop.LoopUnits);
                    break;

                case 83:
                    this.PutAspectLazeer(LU as BRARINIA.ZENRELIA.Data.Units.AspectLazeer, ref ssdloop.LoopUnits);
                    break;

                case 84:
                    this.PutAspectNitroGrizzle(LU as BRARINIA.ZENRELIA.Data.Units.AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;

                case 111:
                    this.PutWirelessManualCallPoint(LU as BRARINIA.ZENRELIA.Data.Units.WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;

                // These codes are accepted but write no record in this method, so their loop gets
                // only what SetSubLoop set.
                case 7:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 29:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 68:
                case 69:
                case 71:
                    break;

                // Nothing follows the switch, so this return and the break above end the same way.
                // The split only separates listed codes from unknown ones.
                default:
                    return;
            }
        }

        /// <summary>
        /// The record layout is chosen by p rather than by LU's class, and each field takes the
        /// SSDIndex of an input or output at a fixed position. Inputs and Outputs must hold at
        /// least as many entries as the chosen case reads, or indexing throws. The ushort casts
        /// keep only the low 16 bits of each value.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase LU, ref BRARINIA.ZENRELIA.SSD.V11.LoopUnit[] ssdlu)
        {
            switch (p)
            {

                // Compact layout with record type 0xB. Input 0 goes to Index1 and output 0 to
                // Index2 of the EightIndex view, and the sequence number is stored in Index3
                // rather than in a SequenceNumber field.
                case 104:
                    ssdlu[(int)LU.Id].Type = (ushort)0xB;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    ssdlu[(int)LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    // Index3 holds the sequence number, not an SSD index, and goes through the
                    // same ushort cast.
                    ssdlu[(int)LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;

                // Codes 103 and 102 use the same DalrinorIOUnit layout and differ only in the
                // record type, 0xC or 0xD. Four inputs fill InputOutput1–4 and four outputs fill
                // InputOutput5–8.
                case 103:
                    ssdlu[(int)LU.Id].Type = (ushort)0xC;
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

                case 102:
                    ssdlu[(int)LU.Id].Type = (ushort)0xD;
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

                // Code 101 carries eight inputs and eight outputs, more than one record holds. The
                // inputs fill InputOutput1–8 of slot Id, and the outputs move to slot Id+1.
                case 101:
                    ssdlu[(int)LU.Id].Type = (ushort)0xE;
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
                    // Slot Id+1 receives only its EightIndex values here, with no Type or Address.
                    // For example, a unit with Id 20 writes record 20 with type 0xE and puts its
                    // outputs into Index1–8 of record 21, so address 21 is taken by this unit.
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[(int)LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;

                // An unrecognised p writes nothing, and both slots keep their previous contents.
                default:
                    return;
            }
        }

        /// <summary>
        /// Writes a generic unit of up to sixteen items across two records. Items 0–7 go to
        /// InputOutput1–8 of slot Id, items 8–15 go to InputOutput1–8 of slot Id+1, and items past
        /// index 15 are never read. PutInputOutput gives each filled entry Continue true, and the
        /// else branches then clear Continue where the chain should stop.
        /// </summary>
        private void PutGeneric(BRARINIA.ZENRELIA.Data.Units.GenericEightInEightOut LU, ref BRARINIA.ZENRELIA.SSD.V11.LoopUnit[] ssdlu)
        {
            // Type, Address and SequenceNumber go only into slot Id. When slot Id+1 is used, it
            // receives only InputOutput entries.
            ssdlu[(int)LU.Id].Type = (ushort)0x39;
            ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            ssdlu[(int)LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            if (LU.Items.Count > 0)
            {
                this.PutInputOutput(LU.Items[0], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            // Each step either fills the next entry or, if the list has ended, clears Continue on
            // the previous entry. For 3 items, IO1–IO3 are filled, the check for a fourth item
            // clears IO3.Continue, and the later steps also clear IO4–IO8. That leaves only IO1
            // and IO2 pointing onward.
            if (LU.Items.Count > 1)
            {
                this.PutInputOutput(LU.Items[1], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // With zero or one item this clears IO1.Continue whether or not IO1 was filled, so
                // an empty list ends with IO1–IO8 of slot Id all false.
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            if (LU.Items.Count > 2)
            {
                this.PutInputOutput(LU.Items[2], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (LU.Items.Count > 3)
            {
                this.PutInputOutput(LU.Items[3], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (LU.Items.Count > 4)
            {
                this.PutInputOutput(LU.Items[4], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            if (LU.Items.Count > 5)
            {
                this.PutInputOutput(LU.Items[5], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (LU.Items.Count > 6)
            {
                this.PutInputOutput(LU.Items[6], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            if (LU.Items.Count > 7)
            {
                this.PutInputOutput(LU.Items[7], ref ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
            // Slot Id+1 is touched only when the unit has more than eight items.
            if (LU.Items.Count > 8)
            {
                this.PutInputOutput(LU.Items[8], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // When a ninth item exists, this branch is skipped, so IO8 of slot Id keeps
                // Continue true from PutInputOutput. That links the last entry of the first record
                // to the first entry of slot Id+1.
                ssdlu[(int)LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            if (LU.Items.Count > 9)
            {
                this.PutInputOutput(LU.Items[9], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // The extra Count > 8 test leaves slot Id+1 untouched for units of eight items or
                // fewer. For 9 items, IO1 of slot Id+1 is filled and then cleared here, and the
                // following steps clear IO2–IO7 of that slot.
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            if (LU.Items.Count > 10)
            {
                this.PutInputOutput(LU.Items[10], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (LU.Items.Count > 11)
            {
                this.PutInputOutput(LU.Items[11], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (LU.Items.Count > 12)
            {
                this.PutInputOutput(LU.Items[12], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            if (LU.Items.Count > 13)
            {
                this.PutInputOutput(LU.Items[13], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (LU.Items.Count > 14)
            {
                this.PutInputOutput(LU.Items[14], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            // The sixteenth item is the last one the layout holds, and it fills IO8 of slot Id+1.
            if (LU.Items.Count > 15)
            {
                this.PutInputOutput(LU.Items[15], ref ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
                // With all sixteen entries filled the method returns at once, so every Continue
                // flag, including IO8 of slot Id+1, stays true as PutInputOutput set it.
                return;
            }
            // Reached for 15 items or fewer. It clears IO7 of slot Id+1 when that slot is this
            // unit's, and for 15 items that is the last slot written.
            if (LU.Items.Count > 8)
                ssdlu[(int)LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
        }

        /// <summary>
        /// Fills one InputOutput entry from a data-model object and marks it Continue. A supervised
        /// input and a plain input are encoded the same way: Type 1 with the object's own SSDIndex,
        /// or Type 2 with its Trigger's SSDIndex when the input's Type.Id is 16. An output gets
        /// Type 0 with its SSDIndex.
        /// </summary>
        private void PutInputOutput(BRARINIA.ZENRELIA.Data.Units.EBLObject ob, ref BRARINIA.ZENRELIA.SSD.V11.InputOutput io)
        {
            // This is set before the type tests, so every entry the method visits is marked as
            // continuing, even one whose object matches none of the tests. PutGeneric then clears
            // the flag where the list ends.
            io.Continue = true;
            // SupervisedInput is tested before Input. Both branches produce the same encoding, so
            // this order does not change the written entry.
            if (ob is BRARINIA.ZENRELIA.Data.Units.SupervisedInput)
            {
                BRARINIA.ZENRELIA.Data.Units.SupervisedInput supervisedInput = (BRARINIA.ZENRELIA.Data.Units.SupervisedInput)ob;
                // For Type.Id 16 the entry refers to the Trigger object instead of the input
                // itself. Type 2 separates this case from a Type 1 entry that holds the input's
                // own index.
                if (supervisedInput.Type.Id == 16)
                {
                    io.Type = (ushort)2;
                    io.Index = (ushort)supervisedInput.Trigger.SSDIndex;
                    return;
                }
                io.Type = (ushort)1;
                io.Index = (ushort)supervisedInput.SSDIndex;
                return;
            }
            else
            {
                if (ob is BRARINIA.ZENRELIA.Data.Units.Input)
                {
                    BRARINIA.ZENRELIA.Data.Units.Input input = (BRARINIA.ZENRELIA.Data.Units.Input)ob;
                    if (input.Type.Id == 16)
                    {
                        io.Type = (ushort)2;
                        io.Index = (ushort)input.Trigger.SSDIndex;
                        return;
                    }
                    io.Type = (ushort)1;
                    io.Index = (ushort)input.SSDIndex;
                    return;
                }
                else if (ob is BRARINIA.ZENRELIA.Data.Units.Output)
                {
                    // Outputs do not check Type.Id; they always write Type 0 and the output's own
                    // SSDIndex.
                    io.Type = (ushort)0;
                    io.Index = (ushort)ob.SSDIndex;
                }
                // An object of any other class reaches here with only Continue set, and Type and
                // Index keep whatever the record held before.
                return;
            }
        }
    }
}
