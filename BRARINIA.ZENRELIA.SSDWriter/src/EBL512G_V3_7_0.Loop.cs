/*
 * Fills the version 3.7.0 SSD loop structure from the configuration model. PutLoop writes a loop's
 * header and current figures, passes every unit, and every unit inside a Repeater4585, to
 * PutLoopUnit, and then gives each AMD4300 a second free address. The per-kind Put methods each
 * write one record in the shared ssdlu array, at the index equal to the unit's Id. References to
 * other objects are stored as their SSDIndex. Two key/LED kinds also fill the record at Id + 1,
 * which is why the second-address search in PutLoop skips the slot after types 16 and 17.
 */
using System;
using System.Collections.Generic;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;


namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0 : ISSDWriter
    {
        #region Put Loop Unit methods

        /// <summary>
        /// Writes a type 44 record at slot LU.Id. GetAlarmPoints() and Inputs must each hold at
        /// least two entries, and every entry must be an EBLObject; the record stores their
        /// SSDIndex values.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = ((EBLObject)LU.GetAlarmPoints()[0]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = ((EBLObject)LU.GetAlarmPoints()[1]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = LU.DisableTime;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input1 = ((EBLObject)LU.Inputs[0]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input2 = ((EBLObject)LU.Inputs[1]).SSDIndex;
        }

        /// <summary>
        /// Address is set for every LU.Type, but Type and the union are written only for the four
        /// cases below; any other LU.Type leaves the slot's Type and union as they were.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(Data.Units.Dalrinor.KeyLEDUnit LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Address = LU.Id;

            switch (LU.Type)
            {
                // Eight keys: each input stores its SSDIndex plus its latched and automatic-LED
                // flags. The eight outputs do not fit and go into the next slot, so LU.Id + 1 must
                // still be inside the array.
                case 0x69: // 4121
                    ssdlu[LU.Id].Type = 16; // Type will read as 4120
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = ((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = ((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = ((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = ((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = ((EBLObject)LU.Inputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = LU.Inputs[4].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = LU.Inputs[4].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = ((EBLObject)LU.Inputs[5]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = LU.Inputs[5].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = LU.Inputs[5].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = ((EBLObject)LU.Inputs[6]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = LU.Inputs[6].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = LU.Inputs[6].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = ((EBLObject)LU.Inputs[7]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = LU.Inputs[7].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = LU.Inputs[7].AutomaticLED;

                    // Only slot Id gets a Type and Address. With Id 10, the key data sit in slot
                    // 10 and the output indices in slot 11, so the unit in effect takes two
                    // addresses. PutLoop avoids handing out slot 11 because slot 10 has type 16.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = ((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = ((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = ((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = ((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = ((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = ((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = ((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = ((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;
                // Four keys with the same per-input fields, but still eight output indices in slot
                // Id + 1; PutLoop likewise skips the slot that follows type 17.
                case 0x6A: // 4122
                    ssdlu[LU.Id].Type = 17; // Type will read as 4121
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = ((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = ((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = ((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = ((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;

                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = ((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = ((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = ((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = ((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = ((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = ((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = ((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = ((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;
                // This variant has outputs only, so all eight output indices fit in the unit's own
                // slot and no neighbouring slot is touched.
                case 0x6B: // 4123
                    ssdlu[LU.Id].Type = 18; // Type will read as 4122
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = ((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = ((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = ((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = ((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = ((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = ((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = ((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = ((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;
                // Six outputs only; Index7 and Index8 are not written here, so they keep whatever
                // the slot already held.
                case 0x6C: // 4124
                    ssdlu[LU.Id].Type = 19; // Type will read as 4123
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = ((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = ((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = ((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = ((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = ((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = ((EBLObject)LU.Outputs[5]).SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Writes a type 22 record. The alarm point is written through the
        /// _WirelessOpticalDetector4601 view of the union, so this unit uses that member's field
        /// layout for AlarmPoint.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 22;
            ssdlu[LU.Id].Address = LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = ((EBLObject)LU.AlarmPoint).SSDIndex;
        }

        #endregion

        /// <summary>
        /// Fills one loop record, and the order of steps matters. The computed maximum current must
        /// be written before the manual override can replace it. Every unit, repeater children
        /// included, must be written before the AMD4300 address search reads the slots' Type
        /// fields.
        /// </summary>
        public void PutLoop(Loop L, ref SSD.V3_7_0.Loop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;

            // Only a loop with MonitorLoopResistance set gets a limit computed from its
            // consumption data; the result is narrowed with a plain ushort cast.
            if (L.MonitorLoopResistance)
                ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L);
            else
                ssdloop.MaxLoopResistance = 129; // Representing 999999 (and above)

            // Both the quiescent and the maximum current fields are filled through ref parameters.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);

            // The manual total replaces only the maximum; the quiescent figure computed above is
            // kept. Example: a computed maximum of 120 with a manual total of 150 stores 150.
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            // Collects AMD4300 units from the loop and from inside repeaters, in the order they
            // are met, so that second addresses can be handed out once all slots are filled.
            List<AMD4300> NMAST = new List<AMD4300>();

            // A repeater is written before its own children, and those children are written
            // straight after it rather than at the end of the loop.
            foreach (LoopUnit lu in L.LoopUnits)
            {
                this.PutLoopUnit(lu, ref ssdloop);

                // Only one level of nesting is walked: children of a Repeater4585 are not checked
                // for being repeaters themselves.
                if (lu is AMD4300)
                    NMAST.Add(lu as AMD4300);
                else if (lu is Repeater4585)
                    foreach (LoopUnit rlu in (lu as Repeater4585).LoopUnits)
                    {
                        this.PutLoopUnit(rlu, ref ssdloop);
                        // An AMD4300 inside a repeater is collected as well, so it also receives a
                        // second address from the same search.
                        if (rlu is AMD4300)
                            NMAST.Add(rlu as AMD4300);
                    }
            }

            // Nmast panels (dual NMAST in repeaters)
            // We must not use address 0.
            // Unused addresses will be used too
            ushort index = 1;
            // Each AMD4300 needs a second loop address. The first slot from 1 upward whose Type is
            // still 0 and that no two-address unit (types 14, 16, 17) uses as its Id + 1 is used,
            // so this must run after every unit on the loop, repeater children
            // included, has been written. Address 0 is never handed out. Example: if slots 1 and 2
            // are taken and slot 3 is free, the first AMD4300 gets 3 and the next search starts at
            // 4.
            foreach (AMD4300 nmast in NMAST)
            {
                // Get an unused address
                while (index < 255 && (ssdloop.LoopUnits[index].Type != 0 || ssdloop.LoopUnits[index - 1].Type == 14 || ssdloop.LoopUnits[index - 1].Type == 16 || ssdloop.LoopUnits[index - 1].Type == 17))
                    index++;

                // Set child address to this unit
                ssdloop.LoopUnits[nmast.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = index < 255 ? index++ : index;
            }
        }

        /// <summary>
        /// Sets the SubLoop of the slot at EBLOb.Id. Units whose ParentLoop is a Loop, and every
        /// Repeater4585 itself, get 7. Any other unit takes the SubLoopNumber of its Parent, which
        /// must then be a Repeater4585, or the as-cast yields null and the read throws.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref SSD.V3_7_0.Loop ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585) // A base loop
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            }
            else
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (EBLOb.Parent as Repeater4585).SubLoopNumber;
        }
    }
}
