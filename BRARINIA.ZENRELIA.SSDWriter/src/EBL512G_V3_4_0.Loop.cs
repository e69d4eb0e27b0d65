/*
 * Translates a loop and its units into the version 3.4.0 SSD loop structure, writing each unit
 * into the loop-unit array at the index equal to its Id. PutLoop is the entry point. It copies
 * loop-wide settings and current consumption, and passes every unit, including those behind
 * Repeater4585 sub-loops, to PutLoopUnit. It then gives each AMD4300 a second address taken from
 * slots still marked UnknownUnit. The Dalrinor key and LED method and the wireless call point
 * method fill type-specific fields of one slot, and for two Dalrinor types also the slot after it.
 * SetSubLoop records which sub-loop a unit sits on.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Formula;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        #region Dalrinor Keys and LEDs
        /// <summary>
        /// put the data for a Dalrinor type key and LED unit in the SSD
        /// </summary>
        /// <param name="LU">key and LED unit</param>
        /// <param name="ssdlu">loop unit array from SSD</param>
        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            // The address is written before the switch. A type that no case handles therefore
            // keeps its address and nothing else changes in its slot.
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            #region Determine the type of Input
            // Each case writes an SSD type code and then copies SSD indexes from the unit's Inputs
            // and Outputs by fixed position. The lists must hold at least as many entries as the
            // case reads: eight inputs and eight outputs for type A, four inputs and eight outputs
            // for type B, eight outputs for type C, and six outputs for types D and E.
            switch (LU.Type)
            {
                // 4 keys and 4 LEDs example
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:  // type A
                    {
                        #region this has to be contiguous - do not change the order - removing any lines will cause an index mismatch
                        ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.DalrinorKeysLED4;
                        // Each input entry fills its matching InputN group with three values: its
                        // SSD index, its Lathced flag stored as LatchedKey, and its AutomaticLED
                        // flag.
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

                        // Type A output indexes are not written into the unit's own slot, whose
                        // union already holds the input groups. They go into the EightIndex view
                        // of the next slot, Id + 1. The array must therefore reach one past the
                        // unit's Id, and that slot's union content is overwritten. Its Type field
                        // is not set here.
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                        break; 
                        #endregion
                    }
                // 2 keys and 4 LEDs example
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:   // type B
                    {
                        #region this has to be contiguous - do not change the order - removing any lines will cause an index mismatch
                        ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.DalrinorKeysLED2;

                        // Type B fills only Input1 to Input4. Input5 to Input8 keep whatever the
                        // slot already held.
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

                        // As for type A, all eight output indexes go to slot Id + 1, not to the
                        // unit's own slot.
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                        ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                        break;
                        #endregion
                    }
                // 8 LEDs example
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:    // type C
                    {
                        #region this has to be contiguous - do not change the order - removing any lines will cause an index mismatch
                        ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.DalrinorLED8;
                        // Type C reads no inputs, so its eight output indexes sit in the
                        // EightIndex view of the unit's own slot.
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                        break;
                        #endregion
                    }
                // 2 switches, 2 LED's, 2 relays example
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:     // type D
                    {
                        #region this has to be contiguous - do not change the order - removing any lines will cause an index mismatch
                        ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.DalrinorKeyRelayLed_SlaveUnit;
                        // Type D fills only Index1 to Index6 of its own slot. Index7 and Index8
                        // are left as they were.
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        break;
                        #endregion
                    }
                // 3 relays example
                case Data.Units.LoopUnit.DalrinorPowerSupply1204:     // type E
                    {
                        #region this has to be contiguous - do not change the order - removing any lines will cause an index mismatch
                        ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.DalrinorRelayLedSLaveUnit;
                        // Same six-output layout in the unit's own slot as type D; only the type
                        // code differs.
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                        break;
                        #endregion
                    }
                // Any other type returns here with only the address written above. No type code is
                // set for it.
                default:
                    return;
            }
            #endregion
        }
        #endregion

        #region Wireless MCP 4614
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            // Writes the type code and address, then stores the alarm point's SSD index through
            // the _WirelessOpticalDetector4601 member of the union.
            ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.WirelessMCP4614;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        #endregion

        #region Put loop - EBL512G_V3_4_0

        /// <summary>
        /// put the unit data in the structure
        /// </summary>
        /// <param name="L">loop to put to SSD</param>
        /// <param name="ssdloop">loop in ssd file</param>
        public void PutLoop(Loop L, ref SSD.V3_4_0.Loop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;


            // With monitoring on, the limit is computed from the loop's consumption settings for
            // this loop. With it off, the fixed value 129 is written instead.
            ssdloop.MaxLoopResistance = L.MonitorLoopResistance == true ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L)  : (ushort)129;


            // Fills both the quiescent and the maximum current through ref. This call must come
            // before the manual override below, or it would replace the manual value.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);

            if (L.Consumption.UseManualTotalMaxConsumption == true)
            {
                // Only the maximum is overridden. The computed quiescent current stays as it is.
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            List<AMD4300> multisensors = new List<AMD4300>(); // primarily to keep track of MCP/Multisensors
            // put all LoopUnits here. MCP/Multisensors will be put but then  
            // the second half of the Multisensors will be put after the loop
            foreach (LoopUnit LU in L.LoopUnits)
            {
                // Every unit is written here first, including each Repeater4585 itself. The
                // second-address pass below reads the Type fields these calls leave in the array,
                // so it must run only after this loop has finished.
                PutLoopUnit(LU, ref ssdloop);
                // MCP/Multisensors get added to list so they can be given a "second" address.
                if (LU is AMD4300 MD4300)
                {
                    // List order follows this walk. Multisensors therefore get second addresses in
                    // loop order, and those on a sub-loop come directly after their repeater's
                    // position in the walk.
                    multisensors.Add(MD4300);
                }
                else if (LU is Repeater4585)
                {
                    // sublooped MCP/Multisensors get added to list so the can be given a "second" address.
                    foreach (LoopUnit LUSL in (LU as Repeater4585).LoopUnits)
                    {
                        // Units behind a repeater are written into the same loop array as the main
                        // loop's units. This walk goes only one level deep: a repeater found among
                        // a repeater's LoopUnits is put, but this loop does not look through its
                        // units.
                        PutLoopUnit(LUSL, ref ssdloop);
                        if (LUSL is AMD4300 MD4300SL)
                        {
                            multisensors.Add(MD4300SL);
                        }
                    }
                }
            }

            // put second half of multisensors.
            ushort addressCounter = 1;
            // The counter starts at 1 and is shared across all multisensors, so it only moves
            // forward. Slot 0 is never handed out as a second address, and addressCounter - 1
            // always stays inside the array.
            foreach (AMD4300 multisensor in multisensors)
            {
                // A slot is skipped if it already holds a unit. It is also skipped if the slot
                // before it has type code 14, 16 or 17, even when the slot itself is still
                // UnknownUnit. Example: with slot 2 of type 16 and slot 3 unknown, slot 3 is
                // passed over and the search goes on from slot 4.
                while (addressCounter < 255
                    && (ssdloop.LoopUnits[addressCounter].Type != (ushort)BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit.TypeCodes.UnknownUnit || ssdloop.LoopUnits[addressCounter - 1].Type == 14 || ssdloop.LoopUnits[addressCounter - 1].Type == 16 || ssdloop.LoopUnits[addressCounter - 1].Type == 17))
                {
                    addressCounter++;
                }
                // Each multisensor takes the lowest address at or after the counter whose slot is
                // still UnknownUnit, and the counter then moves past it, so no two multisensors
                // share a second address. Example: units at 1, 2 and 4 give the first multisensor
                // 3 and the next 5. If the search reaches 255 the loop stops there and 255 is
                // assigned without checking that slot to every later multisensor.
                ssdloop.LoopUnits[multisensor.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = addressCounter < 255 ? addressCounter++ : addressCounter;
            }
        }

        private void SetSubLoop(EBLObject EBLOb, ref SSD.V3_4_0.Loop ssdloop)
        {

            // An object whose ParentLoop is a Loop, or an object that is itself a Repeater4585,
            // gets the fixed value 7, which the existing comment marks as not on a sub-loop. The
            // value goes into the slot at the object's Id, matching the indexing used throughout
            // this class.
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585) // not subLooped
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)7;
            }
            else
            {
                // Any other object takes the SubLoopNumber of its Parent. That Parent must be a
                // Repeater4585, because the as cast yields null otherwise and the member access
                // then throws.
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
            }
        }
        #endregion
    }
}
