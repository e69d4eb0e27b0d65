/*
 * Fills the fixed-layout loop-unit and loop records of the V3_3_0 SSD format from model objects,
 * using each unit's Id both as its array slot and as its address. PutLoop copies loop settings and
 * the resistance and consumption limits, then passes each loop unit to PutLoopUnit, including the
 * units held by a Repeater4585, while collecting every AMD4300 it meets. Only after all units are
 * written does it give each collected AMD4300 a second address in a free slot, so that search sees
 * the final occupancy. PutDalrinorKeyLEDUnit writes one key/LED unit, which for types 105 and 106
 * spans two consecutive slots. SetSubLoop records which sub-loop a unit's slot belongs to.
 */
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using System;
using System.Collections.Generic;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Writes slot LU.Id, and for types 105 and 106 also slot LU.Id + 1, so both must lie
        /// inside ssdlu. Type 105 reads 8 inputs and 8 outputs, 106 reads 4 inputs and 8 outputs,
        /// 107 reads 8 outputs and 108 reads 6 outputs; shorter Inputs or Outputs lists throw when
        /// indexed.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            // Set before the switch, so every unit gets its address even when its type code
            // matches no case.
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            switch (LU.Type)
            {
                // Unknown type codes leave the slot's Type and union as they were; only Address is
                // written.
                default:
                    break;
                case 105:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;
                    // Each input carries its SSD index, cast to ushort, plus its latched-key and
                    // automatic-LED flags.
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

                    // The outputs go into the following slot through its EightIndex view of the
                    // union; this method sets neither Type nor Address for that slot.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                case 106:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourInputEightLED1208;
                    // Only Input1 to Input4 are written for this type, but the second slot below
                    // still receives all eight outputs.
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
                case 107:
                    // Single-slot unit: its outputs use the EightIndex view of its own slot.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightLED1209;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;

                case 108:
                    // Only Index1 to Index6 are written; Index7 and Index8 keep whatever the slot
                    // already held.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorSixLED1210;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;

            } 
        }

        /// <summary>
        /// Writes a single slot; the alarm point index is stored through the
        /// _WirelessOpticalDetector4601 view of the union.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutLoop(Loop L, ref BRARINIA.ZENRELIA.SSD.V3_3_0.Loop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // With resistance monitoring on, the limit comes from the consumption model; with it
            // off, a fixed 129 is stored.
            ssdloop.MaxLoopResistance = L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L) : (ushort)129;
            // Fills both the quiescent and the maximum current; the check below may then replace
            // only the maximum with the manual total.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            if (L.Consumption.UseManualTotalMaxConsumption)
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            // The AMD4300 units are only gathered here; their second address is assigned after the
            // loop, once every unit has claimed its slot.
            List<AMD4300> additionalMasterAMD4300 = new List<AMD4300>();
            foreach (LoopUnit lu in L.LoopUnits)
            {
                // Each unit is written before anything else happens to it, so a Repeater4585's own
                // slot is filled before the units it holds.
                PutLoopUnit(lu, ref ssdloop);
                if (lu is AMD4300)
                        additionalMasterAMD4300.Add(lu as AMD4300);
                else if (lu is Repeater4585)
                    foreach (LoopUnit ilu in (lu as Repeater4585).LoopUnits)
                    {
                        // Only one level is walked: units held by a Repeater4585 are written, but
                        // units inside a repeater found in that list are not visited here.
                        PutLoopUnit(ilu, ref ssdloop);
                        if (ilu is AMD4300)
                            additionalMasterAMD4300.Add(ilu as AMD4300);
                    }
            }
            // The counter is shared by all AMD4300 units, so the second addresses they get come
            // out in ascending order.
            ushort addrCounter = 1;
            foreach(AMD4300 amd in additionalMasterAMD4300)
            {
                // Skips slot addrCounter while it is occupied or the slot before it has Type 14,
                // 16 or 17, and stops at 255. Example: slots 1 and 2 used and slot 2 of Type 14
                // with slots 3 and 4 empty: slot 3 is skipped because of slot 2, and slot 4 is
                // chosen because slot 3 is NoUnit.
                for (; addrCounter < 255 && (ssdloop.LoopUnits[addrCounter].Type != (ushort)eLoopUnitSSDType.NoUnit || ssdloop.LoopUnits[addrCounter - 1].Type == 14 || ssdloop.LoopUnits[addrCounter - 1].Type == 16 || ssdloop.LoopUnits[addrCounter - 1].Type == 17); addrCounter++)
                    ;
                // The chosen slot is never marked as used in LoopUnits, so the post-increment is
                // what keeps the next AMD4300 from getting it. Once the search reaches 255, the
                // counter stays there and every remaining AMD4300 gets 255.
                ssdloop.LoopUnits[amd.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = addrCounter < 255 ? addrCounter++ : addrCounter;
            }
        }

        /// <summary>
        /// Units whose ParentLoop is a Loop, and each Repeater4585 itself, get sub-loop 7. Any
        /// other unit takes the SubLoopNumber of its Parent, which must then be a Repeater4585,
        /// because the as-cast yields null otherwise and the member access throws.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref BRARINIA.ZENRELIA.SSD.V3_3_0.Loop ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            else
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
        }
    }
}
