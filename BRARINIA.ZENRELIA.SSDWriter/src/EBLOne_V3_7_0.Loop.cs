/*
 * Converts loop data-model objects into fixed-layout loop records for the SSD image, with each
 * unit written into the record array slot equal to its Id. PutLoop first writes the loop-level
 * fields: name, startup flag, maximum resistance and current consumption. It then hands every unit
 * on the loop, and every unit one level under a Repeater4585, to PutLoopUnit, and collects the
 * AMD4300 units. Once all units are placed, it gives each AMD4300 a second address taken from the
 * first slot the scan treats as free. Some key-LED types also fill the record at Id + 1, so that
 * slot counts as taken during the scan.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        /// <summary>
        /// Picks the record layout from LU.Type. Types 105 and 106 use two slots: their inputs go
        /// into record Id and their eight output indexes into record Id + 1. Types 107 and 108 use
        /// only record Id. Any other Type sets only Address. Inputs and Outputs need at least as
        /// many entries as the chosen case reads, every entry must cast to EBLObject, and for 105
        /// and 106 the array must reach Id + 1.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Address is the Id narrowed to ushort, so for Ids up to 65535 the slot position and
            // the stored address are the same number.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                case 105://Dalrinor4646 keyfunc
                    ssdlu[LU.Id].Type = 16;

                    // For each input, the SSDIndex is narrowed to ushort, and LatchedKey is copied
                    // from the model's Lathced property.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
                            
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
                            
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;
                            
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = (ushort)((EBLObject)LU.Inputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = LU.Inputs[4].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = LU.Inputs[4].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = (ushort)((EBLObject)LU.Inputs[5]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = LU.Inputs[5].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = LU.Inputs[5].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = (ushort)((EBLObject)LU.Inputs[6]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = LU.Inputs[6].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = LU.Inputs[6].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = (ushort)((EBLObject)LU.Inputs[7]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = LU.Inputs[7].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = LU.Inputs[7].AutomaticLED;


                    // Only the EightIndex view of record Id + 1 is written here; its Type and
                    // Address are left as they were. PutLoop therefore checks for a type 16 or 17
                    // in the slot before a candidate, rather than for a nonzero Type in the
                    // candidate itself.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;


                // Same as case 105 but with four inputs. Input5 to Input8 of the record are not
                // written, while all eight outputs still go into record Id + 1.
                case 106://Dalrinor4646 1
                    ssdlu[LU.Id].Type = 17;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;


                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;

                // The eight outputs go straight into record Id, so this type takes no second slot.
                case 107://Dalrinor4646 Indicator
                    ssdlu[LU.Id].Type = 18;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;

                // Only six outputs are copied; Index7 and Index8 keep whatever the record already
                // held.
                case 108://Dalrinor4646 6 Indicator
                    ssdlu[LU.Id].Type = 19;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
                    break;
            }
        }


        /// <summary>
        /// Writes record type 22 at the unit's Id. The alarm point's SSDIndex is stored in the
        /// AlarmPoint field of the union's _WirelessOpticalDetector4601 layout.
        /// </summary>
        public void PutWirelessManualCallPoint(BRARINIA.ZENRELIA.Data.Units.WirelessMCP4614 LU, ref LoopUnitEBLOne[] ssdlu)
        {
                ssdlu[LU.Id].Type = 22;

                        ssdlu[LU.Id].Address = (ushort)LU.Id;

                        ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)((EBLObject)LU.AlarmPoint).SSDIndex;
        }



        public void PutLoop(Loop L, ref LoopEBLOne ssdloop)
        {
            // Puts the loop name into the Text field through PutString, using UTF8 and a length
            // argument of 40.
            PutString(UTF8, ((EBLObject)L).Name, ref ssdloop.Text, 40, true);
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // When resistance monitoring is off, the fixed value 129 is stored instead of a
            // computed limit.
            ssdloop.MaxLoopResistance = L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L) : (ushort)129;

            // Both consumption fields are filled by ref. The manual override on the next line
            // replaces only the maximum, and it must run afterwards or the computed value would
            // overwrite it.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            if (L.Consumption.UseManualTotalMaxConsumption) { ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption; }


            // AMD4300 units are gathered while placing units, because their second addresses can
            // only be chosen once every other slot is filled.
            List<AMD4300> multi4300 = new List<AMD4300>();
            foreach (LoopUnit tmp_LU in L.LoopUnits)
            {
                PutLoopUnit(tmp_LU, ref ssdloop);
                if (tmp_LU is AMD4300)
                {
                    multi4300.Add(tmp_LU as AMD4300);
                }
                else if (tmp_LU is Repeater4585)
                {
                    // Only one level of repeater nesting is walked; a repeater found inside a
                    // repeater is placed but its own units are not visited here.
                    foreach (LoopUnit tmp_RLU in (tmp_LU as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(tmp_RLU, ref ssdloop);
                        if (tmp_RLU is AMD4300)
                        {
                            multi4300.Add(tmp_RLU as AMD4300);
                        }
                    }
                }
            }

            // A single fillindex is shared across all AMD4300 units, so the scan resumes where the
            // previous one stopped and no two of them get the same slot.
            ushort fillindex = 1;//Index 0 is reserved for EN54AddressTypes.Unassigned, 1 is lowest possible index
            foreach (AMD4300 dual in multi4300)
            {
                while (fillindex < 255)
                {
                    // A slot counts as free when its Type is 0 and the record before it is not
                    // type 14, 16 or 17. Types 16 and 17 are the key-LED records whose outputs
                    // occupy Id + 1. Because fillindex starts at 1, fillindex - 1 is never
                    // negative.
                    if (ssdloop.LoopUnits[fillindex].Type == 0 && ssdloop.LoopUnits[fillindex - 1].Type != 14 && ssdloop.LoopUnits[fillindex - 1].Type != 16 && ssdloop.LoopUnits[fillindex - 1].Type != 17) break;
                    fillindex += 1;
                }
                // Example: if slots 1 to 3 are taken and slot 4 is free, this AMD4300 gets 4 and
                // fillindex moves to 5, so the next one starts scanning at 5. The chosen slot's
                // Type is not set, so the post-increment is what stops it being reused. If the
                // scan reaches 255, the value 255 is stored without incrementing, and every later
                // AMD4300 also gets 255.
                ssdloop.LoopUnits[dual.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = fillindex < 255 ? fillindex++ : fillindex;
            }
        }


        /// <summary>
        /// Sets the SubLoop field of the record at the object's Id, based on where the object sits
        /// in the model.
        /// </summary>
        private void SetSubLoop(BRARINIA.ZENRELIA.Data.Units.EBLObject EBLOb, ref LoopEBLOne ssdloop)
        {
            // Units whose ParentLoop is a Loop, and repeaters themselves, get 7, which the code
            // marks as unassigned.
            if ((EBLOb.ParentLoop is Loop) || (EBLOb is Repeater4585))
            {
                ssdloop.LoopUnits[(EBLOb).Id].SubLoop = 7; // unassigned
            }
            else
            {
                // Any other object is assumed to sit under a repeater and takes that repeater's
                // SubLoopNumber. If Parent is not a Repeater4585, the "as" cast gives null and the
                // member access throws a NullReferenceException.
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber; 
            }
        }
    }
}
