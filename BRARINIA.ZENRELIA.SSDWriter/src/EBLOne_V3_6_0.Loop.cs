/*
 * Builds the fixed SSD record for one loop from the loop model: name, startup flag, a resistance
 * limit and current consumption first, then every loop unit through PutLoopUnit, including units
 * held one level inside Repeater4585 units. Once every unit is written, a second pass gives each
 * AMD4300 multisensor a spare slot number by scanning which slots still have Type 0, so that pass
 * depends on all units being in place first. The other methods fill single slot records:
 * SetSubLoop sets a unit's sub-loop number, the Dalrinor methods fill one or two consecutive slots
 * chosen by the unit's type code, and the wireless call point writes a type and an alarm index.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.SSD;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0 : ISSDWriter
    {
        #region Loop

        /// <summary>
        /// Converts an EBLOne loop into an SSD loop by allocating and filling the values.
        /// </summary>
        /// <param name="L">The loop to convert</param>
        /// <param name="ssdloop">The SSD loop</param>
        public void PutLoop(Loop L, ref LoopEBLOne ssdloop)
        {
            PutString(UTF8, L.Name, ref ssdloop.Text, 40, true);
            ssdloop.DisableAtStartup = L.DisableAtStartup;

            // The resistance limit is computed only when loop resistance is monitored; otherwise
            // the fixed value 129 is stored.
            ssdloop.MaxLoopResistance = L.MonitorLoopResistance ? (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L) : (ushort)129;

            // Both consumption fields are filled by reference here, so the manual override below
            // must come after this call to win. Only the maximum can be overridden; the quiescent
            // value always stays as computed.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            // Multisensors are collected during the write pass and numbered afterwards, because
            // numbering reads the Type of every slot.
            List<AMD4300> multisensors = new List<AMD4300>();

            foreach (LoopUnit LU in L.LoopUnits)
            {
                // A repeater is itself written as a unit before its own children.
                PutLoopUnit(LU, ref ssdloop);
                if (LU is AMD4300)
                    multisensors.Add(LU as AMD4300);
                else if (LU is Repeater4585)
                {
                    // Units inside a repeater are written into the same loop array and checked for
                    // multisensors; this inner loop does not look for further repeaters.
                    foreach (LoopUnit LUInRpt in (LU as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(LUInRpt, ref ssdloop);
                        if (LUInRpt is AMD4300)
                            multisensors.Add(LUInRpt as AMD4300);
                    }
                }
            }

            // Starting at 1 also keeps LoopUnits[j - 1] in range for the first check.
            ushort j = 1; // 0 sert d'indicateur, donc pas de NMAST
            foreach (AMD4300 Multisensor in multisensors)
            {
                // Picks the lowest slot whose Type is still 0, so every device must already be
                // written before this runs. If every slot up to 255 is taken, j stops at 255 and
                // later multisensors also get 255.
                while (j < 255 && (ssdloop.LoopUnits[j].Type != 0 || ssdloop.LoopUnits[j - 1].Type == 14))
                    j++;
                // Post-increment stores j and then moves past it, so the next multisensor starts
                // searching one slot later. For example, with slots 1 to 3 used and slot 4 free,
                // the first multisensor gets 4 and the search resumes at 5. At 255, j is stored
                // without advancing.
                ssdloop.LoopUnits[Multisensor.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = j < 255 ? j++ : j;
            }
        }

        /// <summary>
        /// Gives a unit its SubLoop value. A unit directly on a loop gets 7, and so does a repeater
        /// itself. A unit whose parent is a repeater takes that repeater's SubLoopNumber.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref LoopEBLOne ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb as Repeater4585 != null)
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            else
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
            }
        }

        /// <summary>
        /// Converts a DalrinorLED 1:8 loop unit into an SSD loop unit by allocating and filling the values.
        /// </summary>
        /// <param name="LU">The loop unit to convert</param>
        /// <param name="ssdlu">The SSD loop units</param>
        public void PutDalrinorKeyLEDUnit(Data.Units.Dalrinor.KeyLEDUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The slot index and the stored address are both the unit's Id. An unmatched type code
            // leaves only this address set.
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            switch (LU.Type)
            {
                // Codes 0x69 and 0x6a fill two slots, Id and Id + 1, with keys in the first and
                // LEDs in the second; 0x69 writes 8 keys and 0x6a writes 4. Codes 0x6b and 0x6c
                // fill one slot with 8 or 6 LED outputs. The slot at Id + 1 must exist for the
                // two-slot codes.
                case 0x69:
                    DalrinorAddress1to8(
                        LU,
                        ref ssdlu[LU.Id],
                        16,
                        ref ssdlu[LU.Id + 1],
                        8
                    );
                    break;
                case 0x6a:
                    DalrinorAddress1to8(
                        LU,
                        ref ssdlu[LU.Id],
                        17,
                        ref ssdlu[LU.Id + 1],
                        4
                    );
                    break;
                case 0x6b:
                    DalrinorAddress1to8(LU, ref ssdlu[LU.Id], 18, 8);
                    break;
                case 0x6c:
                    DalrinorAddress1to8(LU, ref ssdlu[LU.Id], 19, 6);
                    break;
            }
        }

        /// <summary>
        /// Writes key inputs into the first slot and all eight output indexes into the second slot.
        /// Only the first slot's Type is set here; the second slot's Type and Address are left
        /// untouched. Inputs needs at least inputCount entries and Outputs at least eight.
        /// </summary>
        private void DalrinorAddress1to8(
            Data.Units.Dalrinor.KeyLEDUnit LU,
            ref LoopUnitEBLOne first,
            ushort type,
            ref LoopUnitEBLOne second,
            int inputCount
        )
        {
            first.Type = type;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index = (ushort)LU.Inputs[0].SSDIndex;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey = LU.Inputs[0].Lathced;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED = LU.Inputs[0].AutomaticLED;

            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index = (ushort)LU.Inputs[1].SSDIndex;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey = LU.Inputs[1].Lathced;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED = LU.Inputs[1].AutomaticLED;

            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index = (ushort)LU.Inputs[2].SSDIndex;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey = LU.Inputs[2].Lathced;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED = LU.Inputs[2].AutomaticLED;

            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index = (ushort)LU.Inputs[3].SSDIndex;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey = LU.Inputs[3].Lathced;
            first.LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED = LU.Inputs[3].AutomaticLED;

            // With inputCount 4 (code 0x6a), Input5 to Input8 keep whatever the slot already held.
            if (inputCount > 4)
            {
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index = (ushort)LU.Inputs[4].SSDIndex;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey = LU.Inputs[4].Lathced;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED = LU.Inputs[4].AutomaticLED;

                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index = (ushort)LU.Inputs[5].SSDIndex;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey = LU.Inputs[5].Lathced;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED = LU.Inputs[5].AutomaticLED;

                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index = (ushort)LU.Inputs[6].SSDIndex;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey = LU.Inputs[6].Lathced;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED = LU.Inputs[6].AutomaticLED;

                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index = (ushort)LU.Inputs[7].SSDIndex;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey = LU.Inputs[7].Lathced;
                first.LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED = LU.Inputs[7].AutomaticLED;
            }

            // All eight outputs are written whatever inputCount is, so a 4-key unit still needs
            // eight Outputs entries.
            second.LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
            second.LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
        }

        /// <summary>
        /// Single-slot form: outputs go straight into the unit's own slot. At least six Outputs
        /// entries are read, and eight when outputCount is above 6.
        /// </summary>
        private void DalrinorAddress1to8(Data.Units.Dalrinor.KeyLEDUnit LU, ref LoopUnitEBLOne first, ushort type, int outputCount)
        {
            first.Type = type;
            first.LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
            first.LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
            first.LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
            first.LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
            first.LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
            first.LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
            // With outputCount 6 (code 0x6c), Index7 and Index8 are not written.
            if (outputCount > 6)
            {
                first.LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                first.LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
            }
        }

        /// <summary>
        /// Converts a WirelessMCP4614 loop unit into an SSD loop unit by allocating and filling the values.
        /// </summary>
        /// <param name="LU">The loop unit to convert</param>
        /// <param name="ssdlu">The SSD loop units</param>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // The alarm point's SSD index is written through the union member named
            // _WirelessOpticalDetector4601, although the unit is a call point.
            ssdlu[LU.Id].Type = 22;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        #endregion

    }
}
