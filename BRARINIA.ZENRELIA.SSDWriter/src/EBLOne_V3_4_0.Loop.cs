/*
 * Copies a loop's model objects into a loop record and its array of unit slots. PutLoop writes the
 * loop header (name, startup flag, resistance limit, consumption) and passes each unit to
 * PutLoopUnit. This includes units one level under a Repeater4585. It then gives each AMD4300 a
 * second address taken from a free slot. Slots are indexed by unit Id, and some unit kinds also
 * fill the slot after their own. PutDalrinorKeyLEDUnit and PutWirelessManualCallPoint fill slots
 * for specific unit kinds, and SetSubLoop records the sub-loop number in a unit's slot.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Sets Address to the unit's Id for every type, then fills fields according to LU.Type.
        /// Any Type other than 105 to 108 leaves the slot with only Address set. Each case reads
        /// fixed positions of LU.Inputs and LU.Outputs, so those lists must hold at least that many
        /// entries or the indexer throws. Types 105 and 106 also write into slot LU.Id + 1, so that
        /// index must lie inside ssdlu.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                case 105:

                    // Type 105 writes eight inputs, each with an index, a latched flag and an
                    // automatic-LED flag, into this slot, then eight output indexes into the next
                    // slot.
                    ssdlu[LU.Id].Type = (ushort)(LoopUnitTypes.DalrinorKeyLED8Output4Input);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)(LU.Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = (LU.Inputs[0].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = (LU.Inputs[0].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)(LU.Inputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = (LU.Inputs[1].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = (LU.Inputs[1].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)(LU.Inputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = (LU.Inputs[2].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = (LU.Inputs[2].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)(LU.Inputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = (LU.Inputs[3].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = (LU.Inputs[3].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = (ushort)(LU.Inputs[4].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = (LU.Inputs[4].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = (LU.Inputs[4].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = (ushort)(LU.Inputs[5].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = (LU.Inputs[5].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = (LU.Inputs[5].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = (ushort)(LU.Inputs[6].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = (LU.Inputs[6].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = (LU.Inputs[6].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = (ushort)(LU.Inputs[7].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = (LU.Inputs[7].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = (LU.Inputs[7].AutomaticLED);
                    // Only the EightIndex fields of the following slot are written here. Its Type
                    // and Address are left as they were.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)(LU.Outputs[0].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)(LU.Outputs[1].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)(LU.Outputs[2].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)(LU.Outputs[3].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)(LU.Outputs[4].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)(LU.Outputs[5].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)(LU.Outputs[6].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)(LU.Outputs[7].SSDIndex);
                    break;
                case 106:

                    // Type 106 reads four inputs (Inputs[0] to [3]) but still eight outputs
                    // (Outputs[0] to [7]), so its Outputs list needs eight entries.
                    ssdlu[LU.Id].Type = (ushort)(LoopUnitTypes.DalrinorKeyLED4Output4Input);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)(LU.Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = (LU.Inputs[0].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = (LU.Inputs[0].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)(LU.Inputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = (LU.Inputs[1].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = (LU.Inputs[1].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)(LU.Inputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = (LU.Inputs[2].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = (LU.Inputs[2].AutomaticLED);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)(LU.Inputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = (LU.Inputs[3].Lathced);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = (LU.Inputs[3].AutomaticLED);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)(LU.Outputs[0].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)(LU.Outputs[1].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)(LU.Outputs[2].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)(LU.Outputs[3].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)(LU.Outputs[4].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)(LU.Outputs[5].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)(LU.Outputs[6].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)(LU.Outputs[7].SSDIndex);
                    break;
                case 107: // 8 Input
                    // Type 107 keeps all eight output indexes in the unit's own slot and writes no
                    // inputs and no second slot.
                    ssdlu[LU.Id].Type = (ushort)(LoopUnitTypes.DalrinorKey8Input);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)(LU.Outputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)(LU.Outputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)(LU.Outputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)(LU.Outputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)(LU.Outputs[4].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)(LU.Outputs[5].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)(LU.Outputs[6].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)(LU.Outputs[7].SSDIndex);
                    break;
                case 108: // Dalrinor Key
                    // Type 108 writes only Index1 to Index6. Index7 and Index8 keep whatever the
                    // slot already held.
                    ssdlu[LU.Id].Type = (ushort)(LoopUnitTypes.DalrinorKey);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)(LU.Outputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)(LU.Outputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)(LU.Outputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)(LU.Outputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)(LU.Outputs[4].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)(LU.Outputs[5].SSDIndex);
                    break;
            }

        }

        /// <summary>
        /// Writes the type, the Id as address, and the alarm point's index. The index goes through
        /// the union's _WirelessOpticalDetector4601 layout, whose AlarmPoint field is the one this
        /// unit uses.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)(LoopUnitTypes.WirelessManualCallPoint);
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutLoop(Loop L, ref LoopEBLOne ssdloop)
        {
            // Writes the loop name into the record's text field using UTF8 and a length argument
            // of 40.
            PutString(UTF8, L.Name, ref ssdloop.Text, 40, true);
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // With monitoring on, the computed cable resistance limit is cast to ushort. With
            // monitoring off, the fixed value 129 is stored instead.
            ssdloop.MaxLoopResistance = L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD((ILoop)L) : (ushort)129;

            // Both the quiescent and the maximum current are written by ref. The manual override
            // below replaces only the maximum, so the computed quiescent value is kept either way.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            // Collects every AMD4300 found during the walk so that spare addresses can be handed
            // out once all units occupy their slots.
            var AMDList = new List<AMD4300>();

            // The walk goes one level deep. A Repeater4585's own slot is written first, then each
            // unit in its LoopUnits list. Units held by anything inside that list are not visited
            // here.
            foreach (LoopUnit i in L.LoopUnits)
            {
                PutLoopUnit(i, ref ssdloop);
                if (i is AMD4300)
                {
                    AMDList.Add(i as AMD4300);
                }
                else if(i is Repeater4585)
                {
                    foreach (LoopUnit j in (i as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(j, ref ssdloop);
                        if (j is AMD4300)
                        {
                            AMDList.Add(j as AMD4300);
                        }
                    }
                }
            }

            // k starts at 1 so that the k - 1 lookup stays in range. k is not reset between
            // multisensors, so spare addresses are handed out in ascending order. A slot is
            // skipped if its Type is non-zero or if the slot before it has Type 14, 1040 or 1041.
            // For example, if slots 1 to 3 are taken and slot 3 has Type 14, k = 4 is skipped and
            // the first multisensor gets 5. The chosen slot is not marked as taken; only the
            // post-increment moves past it. The k < 255 test is checked first, so index 255 is
            // never read.
            UInt16 k = 1;
            //spare loop units
            foreach (AMD4300 i in AMDList)
            {
                    while (k < 255 && (ssdloop.LoopUnits[k].Type != 0 || ssdloop.LoopUnits[k - 1].Type == 14 || ssdloop.LoopUnits[k - 1].Type == 1040 || ssdloop.LoopUnits[k - 1].Type == 1041)) { k++; };
                    // The post-increment keeps two multisensors from sharing a spare address. If
                    // the scan reaches 255 without a free slot, k stays at 255 and further
                    // multisensors get 255.
                    ssdloop.LoopUnits[i.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = k < 255 ? k++ : k;

            }
        }



        /// <summary>
        /// Stores a sub-loop number in the unit's slot. A unit whose ParentLoop is a Loop gets 7,
        /// and so does any Repeater4585 regardless of its parent. Every other unit takes its parent
        /// repeater's SubLoopNumber.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref LoopEBLOne ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            }
            else
            {
                // If Parent is not a Repeater4585, the as cast gives null and reading
                // SubLoopNumber throws NullReferenceException.
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)((EBLOb.Parent as Repeater4585).SubLoopNumber);
            }
        }

    }

}
