/*
 * Fills the fixed-layout version 3.6.0 SSD loop records from the model's loop and unit objects.
 * PutLoop sets the loop-wide limits and consumption, writes every unit, including the units behind
 * each Repeater4585, into the LoopUnits array at the unit's Id, and then hands out second
 * addresses to AMD4300 devices from free slots. The per-type Put methods each write a Type code,
 * the Address and cross-references, which are the SSDIndex of linked objects cast to ushort. Some
 * key/LED variants spill their outputs into slot Id+1 without setting its Type. The address scan
 * therefore runs only after all units are written, and it skips such continuation slots.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_6_0 : ISSDWriter
    {
        /// <summary>
        /// Writes slot LU.Id with type code 44. It needs at least two alarm points and two inputs,
        /// each an EBLObject. Otherwise the indexing or the cast throws before the remaining fields
        /// are written.
        /// </summary>
        public void PutAspectNitroGrizzle(BRARINIA.ZENRELIA.Data.Units.AspectNitroGrizzle LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;

            ssdlu[LU.Id].Address = (ushort) LU.Id;

            // An SSDIndex cast to ushort keeps only its low 16 bits in the default unchecked
            // context, so an index above 65535 would wrap silently.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)((EBLObject)LU.GetAlarmPoints()[0]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)((EBLObject)LU.GetAlarmPoints()[1]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input1 = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.Input2 = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
        }

        /// <summary>
        /// Maps model types 105 to 108 onto SSD codes 16 to 19. For any other LU.Type only the
        /// Address is written, and the slot's Type keeps whatever value it already had.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                // Eight keys, each with an index, a latched flag and an automatic-LED flag, fill
                // this slot. The eight outputs go into slot LU.Id + 1 through its EightIndex view.
                // For example, a unit with Id 10 occupies slots 10 and 11. Slot 11's Type is not
                // set here, and LU.Id + 1 must lie inside the array.
                case 105:
                    ssdlu[LU.Id].Type = 16;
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
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;
                // Same layout as code 16 but with only four keys. The eight outputs still spill
                // into the following slot.
                case 106:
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
                // Outputs only, so all eight output indexes fit in this unit's own slot and
                // nothing spills into Id + 1.
                case 107:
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
                // Only six outputs are written, so Index7 and Index8 of the slot keep their
                // previous contents.
                case 108:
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
        /// Type 22 with a single alarm-point reference, stored through the union's
        /// _WirelessOpticalDetector4601 view. LU.AlarmPoint must be an EBLObject for the cast to
        /// succeed.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 22;

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)((EBLObject)LU.AlarmPoint)
                .SSDIndex;
        }

        /*
         * Setup the loop's information.
         */
        public void PutLoop(BRARINIA.ZENRELIA.Data.Units.Loop L, ref SSD.V3_6_0.Loop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // The computed cable-resistance limit is truncated to ushort. The fixed 129 is used
            // only when resistance monitoring is off.
            ssdloop.MaxLoopResistance = L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L) : (ushort)129;

            // Both consumption fields are filled by ref. The manual override below replaces only
            // the maximum, so the quiescent value always comes from the formula.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);

            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort) L.Consumption.ManualTotalMaxConsumption;
            }

            // Collects AMD4300 devices in the order they are met, first on the loop and then
            // behind each repeater as it appears. That order decides which device receives the
            // lower second address.
            List<AMD4300> StatusCheckedDeviceList = new List<AMD4300>();

            //Loop through all of the loop units in our collection and fill in the associated SSD structure data.
            foreach (LoopUnit LU in L.LoopUnits)
            {
                // Each unit is written before its type is checked, so the slots of every unit are
                // filled before the address scan runs.
                PutLoopUnit(LU, ref ssdloop);

                AMD4300 sc = LU as AMD4300;
                if (sc != null)
                {
                    StatusCheckedDeviceList.Add(sc);
                }
                else if (LU is BRARINIA.ZENRELIA.Data.Units.Repeater4585)
                {
                    // Repeater children are written into the same ssdloop array as direct units,
                    // so their Ids share one slot space with the loop.
                    foreach (LoopUnit at4100u in (LU as BRARINIA.ZENRELIA.Data.Units.Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(at4100u, ref ssdloop);

                        if (at4100u is AMD4300)
                        {
                            StatusCheckedDeviceList.Add(at4100u as AMD4300);
                        }
                    }
                }
            }

            {
                // The counter is shared by all devices, so one slot is never handed out twice.
                // Starting at 1 keeps the i - 1 lookback inside the array.
                ushort i = 1;
                // A slot counts as free when its Type is 0 and the slot before it is not of type
                // 14, 16 or 17. Units of types 16 and 17 leave their outputs in the next slot with
                // Type still 0, so that slot must be skipped. For example, a type-16 unit at slot
                // 6 makes slot 7 look empty, yet slot 7 is passed over.
                foreach (AMD4300 SCD in StatusCheckedDeviceList)
                {
                    // Scan for the first slot whose Type is still 0, meaning no unit was written
                    // there, starting from 1. For example, if units occupy slots 1 to 5 and 7, the
                    // first device gets 6 and the next gets 8. The scan stops at 255, so once no
                    // free slot remains below 255, every later device receives 255.
                    while ((i < 255) && ((ssdloop.LoopUnits[i].Type != 0 || ssdloop.LoopUnits[i - 1].Type == 14 || ssdloop.LoopUnits[i - 1].Type == 16 || ssdloop.LoopUnits[i - 1].Type == 17)))
                        i++;

                    // The post-increment gives the found slot to this device and moves the scan
                    // past it. For example, if i is 6 the device gets 6 and the next search starts
                    // at 7. At 255 the value stays put, so every remaining device receives 255.
                    // The value is written into the device's own slot SCD.Id through the
                    // Multisensor4300 view.
                    ssdloop.LoopUnits[SCD.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = i < 255 ? i++ : i;
                }
            }
        }

        /// <summary>
        /// Sets the SubLoop field of the slot at EBLOb.Id according to where the object sits in the
        /// loop hierarchy.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref SSD.V3_6_0.Loop ssdloop)
        {
            if (EBLOb.ParentLoop is BRARINIA.ZENRELIA.Data.Units.Loop ||
                EBLOb is BRARINIA.ZENRELIA.Data.Units.Repeater4585)
            {
                // Units attached directly to a Loop, and repeaters themselves, get the fixed
                // sub-loop value 7.
                ssdloop.LoopUnits[(int) EBLOb.Id].SubLoop = 7;
            }
            else
            {
                // Otherwise EBLOb.Parent must be a Repeater4585. If it is not, the as-cast yields
                // null and reading SubLoopNumber throws a NullReferenceException.
                ssdloop.LoopUnits[(int) EBLOb.Id].SubLoop =
                    (ushort)(EBLOb.Parent as BRARINIA.ZENRELIA.Data.Units.Repeater4585).SubLoopNumber;
            }
        }
    }
}
