/*
 * Builds the V11 site-specific data loop table, where each unit's record sits in the LoopUnit
 * array slot whose index equals the unit's Id. Each Put method writes that slot's type code and
 * address, and fills the unit-specific view of LoopUnitUnion with SSDIndex values already held on
 * the unit's alarm points, algorithms and inputs. PutLoop handles one whole loop: it copies
 * loop-level values and hands every unit, including the units inside each Repeater4585, to
 * PutLoopUnit. Only after that does it give AMD4300 units a second address taken from free slots.
 * Some key/LED variants also fill slot Id+1, and the free-slot search steps over that slot.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Formula;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V11;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using Loop = BRARINIA.ZENRELIA.SSD.V11.Loop;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V11.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V11 : ISSDWriter
    {
        /// <summary>
        /// Writes the record at slot LU.Id with type code 0x21 and the unit's Id as its address.
        /// The alarm point and regular algorithm are stored as their SSDIndex values, cast to
        /// ushort.
        /// </summary>
        public void PutION2300(Data.Units.ION2300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x21;
            // The address repeats the slot index, so a unit with Id 5 is written to slot 5 with
            // Address 5; LU.Id must lie inside ssdlu.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Has the same layout as PutION2300, but uses type code 0x22 and the OpticalSensor2304
        /// view of the union.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x22;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Writes type 0x2b, the alarm point, the main and alternative detection types, and the
        /// disable time into the AspectLazeer view of the union.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x2b;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // When no time channel is set for the alternative detection type, 0 is stored in place
            // of a channel Id.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null) ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }

        /// <summary>
        /// Writes type 0x2C and two alarm points. GetAlarmPoints must return at least two entries,
        /// or the indexing throws. Elements [0] and [1] become AlarmPoint1 and AlarmPoint2.
        /// </summary>
        public void PutAspectNitroGrizzle(Data.Units.AspectNitroGrizzle LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x2C;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        /// <summary>
        /// The variant chosen by LU.Type sets the type code and decides how many inputs and outputs
        /// are written. The 1207 and 1208 variants use two slots: inputs go in slot Id and outputs
        /// in slot Id+1. Only slot Id receives a type and an address.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(Data.Units.Dalrinor.KeyLEDUnit LU, ref LoopUnit[] ssdlu)
        {
            // The address is set before the switch, so even an unmatched LU.Type leaves slot Id
            // with an address but with its type unchanged.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                // Type 0x10 (16) stores eight inputs, each with its index, latched flag and
                // automatic-LED flag, and then eight outputs in the EightIndex view of the next
                // slot. Inputs and Outputs must each hold at least eight entries.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = 0x10;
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
                    // Slot Id+1 keeps Type 0 here. PutLoop's free-slot search skips any slot whose
                    // previous slot has Type 16 or 17, so this slot is not given out to an
                    // AMD4300.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Type 0x11 (17) stores only four inputs in slot Id, but still writes all eight
                // outputs into slot Id+1.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    ssdlu[LU.Id].Type = 0x11;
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
                // Type 0x12 stores eight outputs directly in the unit's own slot and does not use
                // slot Id+1.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    ssdlu[LU.Id].Type = 0x12;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Type 0x13 stores only six outputs in its own slot. Index7 and Index8 keep
                // whatever value the slot already held.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    ssdlu[LU.Id].Type = 0x13;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;
                // Any other LU.Type writes nothing apart from the address set above.
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes type 0x16 and stores the single alarm point through the
        /// _WirelessOpticalDetector4601 view of the union.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x16;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }


        /// <summary>
        /// Writes one loop into its site-specific data record. The spare-address pass at the end
        /// must run only after every unit has been placed, repeater sub-units included, so that
        /// every slot that is already taken is known. Otherwise a slot taken later
        /// could be handed out as a second address.
        /// </summary>
        public void PutLoop(Data.Units.Loop L, ref Loop ssdloop)
        {
            // The loop-level fields are filled before any unit is placed. Maximum resistance and
            // the quiescent and maximum current consumption are derived from the whole loop L.
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            ssdloop.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(L);
            // The two consumption values are written straight into ssdloop through ref parameters
            // and are not returned.
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);

            // AMD4300 units are gathered here so their second address can be chosen later, once
            // every slot is taken.
            List<AMD4300> AMDs = new List<AMD4300>();

            foreach (var lu in L.LoopUnits)
            {
                PutLoopUnit(lu, ref ssdloop);
                // A top-level repeater is placed first, and then each unit it holds is placed.
                // Only one level of repeater content is walked here.
                if (lu is AMD4300 amd) AMDs.Add(lu as AMD4300);
                else if (lu is Repeater4585 repeater)
                {
                    foreach (var slu in repeater.LoopUnits)
                    {
                        PutLoopUnit(slu, ref ssdloop);
                        if (slu is AMD4300 sub_amd)
                        {
                            AMDs.Add(slu as AMD4300);
                        }
                    }
                }
            }
            // The search starts at 1 because each test also reads slot NMAST_Index - 1. Slot 0 is
            // never handed out.
            ushort NMAST_Index = 1;
            foreach (var amd in AMDs)
            {
                while (NMAST_Index < 0xFF && (ssdloop.LoopUnits[NMAST_Index].Type != 0 || ssdloop.LoopUnits[NMAST_Index - 1].Type == 14 || ssdloop.LoopUnits[NMAST_Index - 1].Type == 16 || ssdloop.LoopUnits[NMAST_Index - 1].Type == 17)) NMAST_Index++;//SSD初始全0，故直接跳轉至一個空位。
                // A free slot found below 0xFF is assigned, and the index is then post-incremented
                // so the next AMD4300 gets a later slot, as in 4 then 5. Once the index reaches
                // 0xFF, that AMD4300 and every later one all receive 0xFF.
                ssdloop.LoopUnits[amd.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = NMAST_Index < 0xFF ? NMAST_Index++ : NMAST_Index;
            }
        }
        /// <summary>
        /// Sets the SubLoop field of the record at slot EBLOb.Id. Units directly on a loop, and
        /// repeaters themselves, get 7; units inside a repeater get that repeater's sub-loop
        /// number.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref Loop ssdloop)
        {
            // Both checks lead to the same value: a unit whose ParentLoop is a Loop, or any
            // Repeater4585, is written as sub-loop 7.
            if (EBLOb.ParentLoop is Data.Units.Loop || EBLOb is Data.Units.Repeater4585)
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
                return;
            }
            // In this branch Parent must be a Repeater4585. If it is not, the "as" cast gives null
            // and reading SubLoopNumber throws NullReferenceException.
            ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
        }
    }
}
