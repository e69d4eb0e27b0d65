/*
 * Fills one loop record of the SSD image from the editor's loop model. PutLoop writes the loop's
 * own settings, then hands every loop unit, and every unit one level down on a Repeater4585, to
 * PutLoopUnit. PutLoopUnit sets the sub-loop number and name in the slot indexed by the unit's Id,
 * then dispatches on the editor type code to a per-device writer for that slot. All writers share
 * the LoopUnits array of one ssdloop, passed by ref, so slots are addressed directly by Id. Only
 * after the whole table is written does PutLoop give each AMD4300 a second address from a free
 * slot, because that search reads the Type of every slot.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_0_0 : ISSDWriter
    {
        /// <summary>
        /// The ssdloop's LoopUnits array must have at least 255 entries, since the second-address
        /// search reads indexes up to 254, and every unit Id must also index into it.
        /// </summary>
        public void PutLoop(Loop L, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Loop ssdloop)
        {
            PutString(UTF8, L.Name, ref ssdloop.Text, 40, true);

            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // The cable resistance bound comes from the loop's consumption object and is narrowed
            // to the image's 16-bit field.
            ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L);
            // Both consumption fields are filled by reference in one call. The manual override
            // that follows replaces only the maximum and keeps the computed quiescent value.
            BRARINIA.ZENRELIA.Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            // AMD4300 detectors are collected during the write pass rather than handled there,
            // because their second address can only be chosen once every slot's Type is known.
            List<AMD4300> Onlines = new List<AMD4300>();

            ushort AvailableAddress;

            foreach (LoopUnit LU in L.LoopUnits)
            {
                // Each unit is written before its kind is checked, so a repeater gets its own slot
                // (case 88) before its children are written.
                PutLoopUnit(LU, ref ssdloop);
                if (LU is AMD4300)
                {
                    Onlines.Add(LU as AMD4300);
                }
                else if (LU is Repeater4585)
                {
                    Repeater4585 R = LU as Repeater4585;
                    // A repeater's children go into the same LoopUnits table, indexed by their own
                    // Ids, so Ids must be unique across the loop and its repeaters. Only this one
                    // level of nesting is walked.
                    foreach (LoopUnit recu in R.LoopUnits)
                    {
                        PutLoopUnit(recu, ref ssdloop);
                        if (recu is AMD4300)
                        {
                            Onlines.Add(recu as AMD4300);
                        }
                    }
                }
            }
            // The scan starts at 1, so slot 0 is never handed out and the look back at
            // AvailableAddress - 1 stays in range. The counter is shared by all detectors and only
            // moves forward, so no two detectors get the same second address below 255.
            AvailableAddress = 1;
            foreach (AMD4300 online in Onlines)
            {
                // A slot is skipped if it holds a unit (Type not 0), or if the slot before it has
                // image Type 14, 16 or 17. Type 14 is what PutDalrinorIOUnit writes for code 101,
                // and that case also stores eight output indexes in slot Id + 1 without setting
                // its Type. Example: slots 1 to 3 are filled, slot 5 is Type 14, and slots 4, 6
                // and 7 are empty. The first detector gets 4. The next scan passes 5 (filled) and
                // 6 (after a Type 14) and gives 7.
                while (AvailableAddress < 255 && (ssdloop.LoopUnits[AvailableAddress].Type != 0 || ssdloop.LoopUnits[AvailableAddress - 1].Type == 14 || ssdloop.LoopUnits[AvailableAddress - 1].Type == 16 || ssdloop.LoopUnits[AvailableAddress - 1].Type == 17))
                {
                    AvailableAddress++;
                }
                // The address goes into the detector's own slot. The post-increment moves past the
                // chosen slot, whose Type stays 0 and would otherwise be picked again. Once the
                // counter reaches 255 it stays there, so every remaining detector gets 255.
                ssdloop.LoopUnits[online.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = AvailableAddress < 255 ? AvailableAddress++ : AvailableAddress;
            }
        }
        /// <summary>
        /// Gives the unit's slot a sub-loop number. A unit whose ParentLoop is a Loop, and any
        /// Repeater4585 itself, gets 0x07. Any other unit gets the SubLoopNumber of its Parent.
        /// Such a unit must have a Repeater4585 as Parent, or the as cast yields null and the
        /// dereference throws.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Loop ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 0x07;
            }
            else
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
            }
        }
        /// <summary>
        /// Writes the common part of a slot (sub-loop and name, both indexed by LU.Id), then the
        /// device-specific part. An editor code with no case leaves the slot with only these two
        /// fields set here. PutLoop calls this once per unit, including a Repeater4585 before its
        /// children.
        /// </summary>
        protected void PutLoopUnit(LoopUnit LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Loop ssdloop)
        {
            SetSubLoop(LU, ref ssdloop);
            // The name goes into the unit's own slot, so an Id outside the array throws here
            // before any device writer runs.
            PutString(UTF8, LU.Name, ref ssdloop.LoopUnits[LU.Id].Text, 40, true);
            // LU.Type is the editor's device type code. The case writers below set the Type stored
            // in the image, which does not have to match this code; see PutDalrinorIOUnit.
            switch (LU.Type)
            {
                case 109:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                // Codes 101 to 104 share one writer that is also given the editor code, because
                // that code selects both the image Type and the field layout.
                case 104:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 103:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 102:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case 101:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                // Codes 105 to 108 also share one writer, but the code is not passed on. The
                // writer sees only the KeyLEDUnit object and the array, so any difference between
                // these codes must come from the object.
                case 105:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 106:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 107:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 108:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case 92:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;
                case 88:
                    // PutLoop writes the repeater's children separately after this call returns.
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case 87:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case 115:
                    PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);
                    break;
                case 86:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;
                case 2:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
                    break;
                case 85:
                    PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;
                case 78:
                    PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits);
                    break;
                case 96:
                    PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits);
                    break;
                case 79:
                    PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits);
                    break;
                case 112:
                    PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits);
                    break;
                case 80:
                    PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);
                    break;
                case 3:
                    PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits);
                    break;
                case 4:
                    // Whatever this writer stores, PutLoop later overwrites SecondNMASTAddress in
                    // this slot once all slots are written.
                    PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits);
                    break;
                case 5:
                    PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits);
                    break;
                case 1:
                    PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits);
                    break;
                case 6:
                    PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits);
                    break;
                case 97:
                    PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits);
                    break;
                case 100:
                    PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
                    break;
                // Codes 27 and 110 use a direct cast, so a unit of the wrong class throws
                // InvalidCastException here. Every other case uses as, which passes null to the
                // writer instead.
                case 27:
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case 110:
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case 8:
                    PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
                    break;
                case 94:
                    PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits);
                    break;
                case 9:
                    PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits);
                    break;
                case 95:
                    PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
                    break;
                case 10:
                    PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits);
                    break;
                case 77:
                    PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits);
                    break;
                case 89:
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits);
                    break;
                case 90:
                    PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;
                case 93:
                    PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits);
                    break;
                case 99:
                    PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits);
                    break;
                case 11:
                    PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits);
                    break;
                case 81:
                    PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits);
                    break;
                case 12:
                    PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits);
                    break;
                case 91:
                    PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits);
                    break;
                case 28:
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case 113:
                    PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case 30:
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case 31:
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case 111:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;
                case 70:
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;
                case 114:
                    PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits);
                    break;
                case 82:
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;
                case 98:
                    PutLI4418(LU as LI4418, ref ssdloop.LoopUnits);
                    break;
                case 73:
                    PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
                    break;
                case 72:
                    PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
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
                case 83:
                    PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits);
                    break;
                case 84:
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;
            }
        }
        /// <summary>
        /// Maps editor IO codes to image Types: 104 to 11, 103 to 12, 102 to 13 and 101 to 14, each
        /// with Address equal to the unit's Id. Any other p writes nothing. Inputs and Outputs must
        /// have at least as many entries as the case reads (1, 4 or 8 of each), or indexing throws.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            switch (p)
            {
                // A one-channel unit needs only the EightIndex view of the union: one input, one
                // output and the sequence number fill its first three fields.
                case 104:
                    ssdlu[LU.Id].Type = 11;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                // Codes 103 and 102 write the same layout, four inputs in positions 1 to 4 and
                // four outputs in 5 to 8. Only the image Type differs.
                case 103:
                    ssdlu[LU.Id].Type = 12;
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
                // The eight-input unit fills all eight positions with inputs, so its eight outputs
                // go into the next slot, Id + 1, whose Type and Address are not touched. That is
                // why PutLoop treats the slot after a Type 14 as taken. The unit's Id must also be
                // below the array's last index.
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
    }
}
