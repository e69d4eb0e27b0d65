/*
 * Copies loop data from the editing model into fixed-layout SSD loop structures for the V3_1_0
 * writer, using each unit's Id as its slot index. PutLoop fills the loop header and passes each
 * unit to PutLoopUnit, including units nested one level inside a Repeater4585. Only after that
 * does it give AMD4300 units their second addresses, by scanning the filled slot array, so this
 * pass needs every slot written first. PutDalrinorKeyLEDUnit and PutWirelessManualCallPoint write
 * single unit kinds into the same slot array, and SetSubLoop writes a slot's sub-loop number.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_1_0;
using BRARINIA.ZENRELIA.SSDWriter.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using SSDLoop = BRARINIA.ZENRELIA.SSD.V3_1_0.Loop;
using SSDLoopUnit = BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_1_0 : ISSDWriter
    {
        /// <summary>
        /// Writes a Dalrinor key/LED unit into slot LU.Id, with Address equal to its Id. Types 1207
        /// and 1208 use two consecutive slots: inputs go to slot Id and the eight output indexes go
        /// to slot Id+1, whose Type and Address are not set here, so the array must reach Id+1. A
        /// type matched by no case gets only its Address written. Inputs and Outputs must hold at
        /// least as many entries as the chosen case reads, or indexing throws.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref SSDLoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                case LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;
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
                    // The second slot carries the eight LED output indexes through its EightIndex
                    // union view; for a unit with Id 10, the outputs land in slot 11.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                case LoopUnit.DalrinorKeyLEDUnit1208:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourInputEightLED1208;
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
                // This output-only unit keeps its eight output indexes in its own slot, so no
                // second slot is written.
                case LoopUnit.DalrinorKeyLEDUnit1209:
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
                // Only six outputs are copied; Index7 and Index8 keep whatever the slot already
                // held.
                case LoopUnit.DalrinorKeyLEDUnit1210:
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
        /// Writes a wireless manual call point into slot LU.Id; the SSD index of its alarm point is
        /// stored through the _WirelessOpticalDetector4601 view of the slot's union.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSDLoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Fills the SSD loop header, then its unit slots. Formula.ComputeLoopConsumption returns
        /// both consumption figures through ref parameters; a manual total then replaces only the
        /// maximum, and the computed quiescent value stays.
        /// </summary>
        public void PutLoop(Loop L, ref SSDLoop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L);
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            if (L.Consumption.UseManualTotalMaxConsumption)
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            // AMD4300 units are collected while writing so their second addresses can be assigned
            // once all slots are filled.
            List<AMD4300> AMD4300s = new List<AMD4300>();
            foreach (LoopUnit LU in L.LoopUnits)
            {
                PutLoopUnit(LU, ref ssdloop);
                if (LU is AMD4300)
                    AMD4300s.Add(LU as AMD4300);
                else if (LU is Repeater4585)
                {
                    // Units inside a repeater go into the same slot array as the main loop; this
                    // loop does not descend further into a repeater found among them.
                    foreach (LoopUnit LUr in (LU as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(LUr, ref ssdloop);
                        if (LUr is AMD4300)
                            AMD4300s.Add(LUr as AMD4300);
                    }
                }
            }
            // A search cursor shared by all AMD4300 units. It starts at 1 because each test also
            // reads the slot before it.
            ushort secondnmast = 1;
            foreach (AMD4300 amd in AMD4300s)
            {
                // Advances to the first slot below 255 that is NoUnit and whose preceding slot's
                // Type is neither 16 nor 17. Example: slots 1 and 2 occupied, slot 3 empty but
                // slot 2 of Type 16, so slot 3 is rejected and slot 4 is checked next. The limit
                // is tested first, so slot 255 is never read.
                for (; secondnmast < 255 && (ssdloop.LoopUnits[secondnmast].Type != (ushort)eLoopUnitSSDType.NoUnit || ssdloop.LoopUnits[secondnmast - 1].Type == 16 || ssdloop.LoopUnits[secondnmast - 1].Type == 17); ++secondnmast) { }
                // The post-increment moves the cursor past the address just given out, because the
                // chosen slot stays NoUnit and would otherwise be found again. Once the scan
                // reaches 255, that value is written with no increment, so this unit and every
                // later AMD4300 get 255.
                ssdloop.LoopUnits[amd.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = secondnmast < 255 ? secondnmast++ : secondnmast;
            }
        }

        /// <summary>
        /// Sets a slot's SubLoop to 7 for an object whose ParentLoop is a Loop or that is itself a
        /// Repeater4585. In every other case it uses the SubLoopNumber of the parent repeater. That
        /// branch needs Parent to be a Repeater4585: any other parent makes the as cast yield null,
        /// and the access throws NullReferenceException.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref SSDLoop ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            else
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
        }
    }
}
