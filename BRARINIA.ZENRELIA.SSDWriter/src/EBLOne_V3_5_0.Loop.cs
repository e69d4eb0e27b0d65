/*
 * Fills the fixed-slot loop table of a V3.5.0 EBLOne SSD structure from the loop model. PutLoop
 * writes the loop's name, start-up flag, resistance limit and current figures. It passes each unit
 * to PutLoopUnit, including units one level down inside a Repeater4585, and then gives every
 * AMD4300 a second address taken from a free slot. The Dalrinor key/LED writer can fill two
 * consecutive slots, so PutLoop's free-slot search skips the slot after a type 16 or 17 entry.
 * Slots are indexed by the unit's Id, so Ids are also table positions.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Collections.Generic;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Writes a Dalrinor key/LED unit into slot LU.Id, and for the 1207 and 1208 variants into
        /// slot LU.Id + 1 as well, so that following slot must stay free and must exist in the
        /// table. LU.Type decides the Type code and which Inputs and Outputs are read; an LU.Type
        /// with no matching case gets only its address written.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(KeyLEDUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The address is set before the switch so it is written for every LU.Type, including
            // ones with no matching case.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                // The 1207 variant stores eight inputs in the main slot, each with an index, a
                // latched flag and an automatic LED flag, and eight output indexes in the next
                // slot; LU.Inputs and LU.Outputs both need at least eight entries.
                case (byte)Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = 16;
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
                    // Only the EightIndex fields of the following slot are filled; its Type and
                    // Address are not set here. This is why PutLoop treats the slot after a type
                    // 16 or 17 entry as taken even when its Type reads 0.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // The 1208 variant differs from 1207 only in using Type 17 and carrying four
                // inputs instead of eight; its eight outputs still go into slot LU.Id + 1.
                case (byte)Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    ssdlu[LU.Id].Type = 17;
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
                // The 1209 and 1210 variants have no inputs and fit in one slot, so their outputs
                // go straight into the main slot's EightIndex.
                case (byte)Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    ssdlu[LU.Id].Type = 18;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Only six outputs are written for 1210, so Index7 and Index8 keep whatever they
                // already held, and LU.Outputs needs just six entries.
                case (byte)Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    ssdlu[LU.Id].Type = 19;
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
        /// Writes a WirelessMCP4614 as a single slot with Type 22 and stores its alarm point
        /// through the union's _WirelessOpticalDetector4601 member.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 22;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Order matters here. Consumption is computed before the manual override is applied. Every
        /// unit is written before second addresses are handed out, because the free-slot search
        /// reads the Type fields that PutLoopUnit fills.
        /// </summary>
        public void PutLoop(Loop L, ref LoopEBLOne ssdloop)
        {
            PutString(UTF8, L.Name, ref ssdloop.Text, 40, true);
            ssdloop.DisableAtStartup = L.DisableAtStartup;

            // When resistance monitoring is off, the fixed value 129 is stored instead of a
            // computed limit.
            ssdloop.MaxLoopResistance = (L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L) : (ushort)129);

            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            // The manual override replaces only the maximum; the quiescent figure from
            // ComputeLoopConsumption is kept.
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }
            List<AMD4300> list = new List<AMD4300>();
            // Units inside a Repeater4585 are written right after their repeater, and this loop
            // goes only one level deep; a repeater inside a repeater does not have its own units
            // visited here.
            foreach (LoopUnit lu in L.LoopUnits)
            {
                PutLoopUnit(lu, ref ssdloop);
                // AMD4300 units are collected in visiting order, with top-level units and repeater
                // children interleaved, and that order decides which sensor gets the lower second
                // address.
                if (lu is AMD4300)
                {
                    list.Add(lu as AMD4300);
                }
                else
                    if (lu is Repeater4585)
                {
                    foreach (LoopUnit rlu in (lu as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(rlu, ref ssdloop);
                        if (rlu is AMD4300)
                        {
                            list.Add(rlu as AMD4300);
                        }
                    }
                }
            }
            // i is one search cursor shared by all sensors; it starts at 1, so slot 0 is never
            // handed out.
            ushort i = 1;
            foreach (AMD4300 m in list)
            {
                // Skips any slot that holds a unit or directly follows a type 16 or 17 slot.
                // Example: slots 1 to 3 are used, slot 3 has Type 16, and slots 4 and 5 are empty.
                // The cursor passes slot 4 as the extension of slot 3 and stops at 5. The i < 255
                // test runs first, so index 255 is never read.
                for (; (i < 255) && ((ssdloop.LoopUnits[i].Type != 0 || ssdloop.LoopUnits[i - 1].Type == 16 || ssdloop.LoopUnits[i - 1].Type == 17)); i++) ;
                // The chosen slot's Type is not marked, so taking i and then advancing it is what
                // keeps one free slot from being given twice. In the example above the first
                // sensor gets 5 and the next search starts at 6. Once the cursor reaches 255 it
                // stays there, and every remaining sensor gets 255.
                ushort j = i < 255 ? i++ : i;
                // The second address is written into the sensor's own slot at m.Id; the chosen
                // free slot itself is left unchanged.
                ssdloop.LoopUnits[m.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = j;
            }
        }

        /// <summary>
        /// Sets the SubLoop field of the object's slot. It stores 7 when the object's ParentLoop is
        /// a Loop or the object is itself a repeater, and otherwise the SubLoopNumber of the parent
        /// repeater.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref LoopEBLOne ssdloop)
        {
            // Anything that reaches the else branch must have a Repeater4585 as its Parent, since
            // the as cast yields null for any other parent.
            if ((EBLOb.ParentLoop is Loop) || (EBLOb is Repeater4585))
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            else
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
        }
    }
}
