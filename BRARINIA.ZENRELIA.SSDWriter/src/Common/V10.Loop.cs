/*
 * Copies loop model objects into the fixed-layout V10 SSD loop records, one record per unit,
 * indexed by the unit's Id. Each Put method writes a unit's Type code and Address and fills the
 * matching view of the record's union from the SSDIndex values of its alarm points, inputs or
 * outputs. PutLoop fills the loop-level fields first. It then writes every unit, including those
 * one level down under a Repeater4585, and collects the AMD4300 units as it goes. Only after all
 * units are written does it give each collected multisensor a second address taken from slots that
 * are still empty. SetSubLoop records which sub-loop a unit's record belongs to.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.SSDWriter.Common {
    public partial class V10 : ISSDWriter {

        /// <summary>
        /// The record at index LU.Id gets Address equal to the Id. AlarmPoint stores the alarm
        /// point's SSDIndex, and both detection types come from the unit's specific information.
        /// The ushort casts run unchecked here, so any value above 65535 keeps only its low 16
        /// bits.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, ref SSD.V10.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectLazeer;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // When no alternative time channel is set, 0 is written in its place, so any reader of
            // the record sees 0 as "no channel".
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null) {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel =
                    (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            } else {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
            }
        }

        /// <summary>
        /// Only the first two entries returned by GetAlarmPoints are stored, so the unit must
        /// report at least two alarm points or the indexing throws. GetAlarmPoints is called once
        /// for each entry.
        /// </summary>
        public void PutAspectNitroGrizzle( AspectNitroGrizzle LU, ref SSD.V10.LoopUnit[] ssdlu ) {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectNitroGrizzle;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        /// <summary>
        /// Address is written before the switch, so it is set for any LU.Type. Type and the union
        /// are written only for the four cases below. The 1207 and 1208 variants take two
        /// consecutive records: the key inputs go at Id and the LED outputs at Id + 1.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(Dalrinor.KeyLEDUnit LU, ref SSD.V10.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type) {
                // Eight inputs are copied, each with its SSDIndex, latched flag and automatic-LED
                // flag. LU.Inputs therefore needs at least eight entries.
                case LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index =
                        (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey =
                        LU.Inputs[0].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED =
                        LU.Inputs[0].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index =
                        (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey =
                        LU.Inputs[1].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED =
                        LU.Inputs[1].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index =
                        (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey =
                        LU.Inputs[2].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED =
                        LU.Inputs[2].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index =
                        (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey =
                        LU.Inputs[3].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED =
                        LU.Inputs[3].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.Index =
                        (ushort)LU.Inputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.LatchedKey =
                        LU.Inputs[4].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input5.AutomaticLED =
                        LU.Inputs[4].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.Index =
                        (ushort)LU.Inputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.LatchedKey =
                        LU.Inputs[5].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input6.AutomaticLED =
                        LU.Inputs[5].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.Index =
                        (ushort)LU.Inputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.LatchedKey =
                        LU.Inputs[6].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input7.AutomaticLED =
                        LU.Inputs[6].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.Index =
                        (ushort)LU.Inputs[7].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.LatchedKey =
                        LU.Inputs[7].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input8.AutomaticLED =
                        LU.Inputs[7].AutomaticLED;

                    // The outputs go into the EightIndex view of the next record. Only that
                    // record's union is written here, not its Type or Address, and the array must
                    // be longer than Id + 1. The caller has to keep Id + 1 free for this unit.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;

                // This variant is the same as 1207 except that only four inputs are copied into
                // the record at Id. All eight outputs still go into the record at Id + 1.
                case LoopUnit.DalrinorKeyLEDUnit1208:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourInputEightLED1208;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.Index =
                        (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.LatchedKey =
                        LU.Inputs[0].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input1.AutomaticLED =
                        LU.Inputs[0].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.Index =
                        (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.LatchedKey =
                        LU.Inputs[1].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input2.AutomaticLED =
                        LU.Inputs[1].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.Index =
                        (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.LatchedKey =
                        LU.Inputs[2].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input3.AutomaticLED =
                        LU.Inputs[2].AutomaticLED;

                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.Index =
                        (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.LatchedKey =
                        LU.Inputs[3].Lathced;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorKeyLEDUnit.Input4.AutomaticLED =
                        LU.Inputs[3].AutomaticLED;

                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;

                // This variant has no inputs, so its eight outputs fit in the record at Id itself
                // and no second record is used.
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

                // Only six outputs are copied. Index7 and Index8 of the EightIndex view keep
                // whatever the record already held.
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
        /// The alarm point is written through the _WirelessOpticalDetector4601 view of the union,
        /// so it lands where that member's AlarmPoint field lies.
        /// </summary>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V10.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
            ssdlu[LU.Id].Address = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort) LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Loop-level settings are written first. Then every unit record is written, and the second
        /// multisensor addresses come last, because that last pass relies on the Type of every
        /// other record already being set.
        /// </summary>
        public void PutLoop(Loop L, ref SSD.V10.Loop ssdloop) {
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // The maximum resistance and both current consumption figures come from the Formula
            // helpers. The consumption call fills the two ref fields directly.
            ssdloop.MaxLoopResistance = Formula.Formula.ComputeMaxLoopResistance(L);
            Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient,
                ref ssdloop.CurrentConsumptionMax);
            // The AMD4300 units are kept here so that their second addresses can be handed out
            // after the loop below has written every record.
            List<AMD4300> m4300List = new List<AMD4300>();

            // Units under a Repeater4585 go into the same ssdloop array as the top-level units.
            // Only one level is walked: a repeater found among a repeater's units is written, but
            // its own units are not visited.
            foreach (LoopUnit loopUnit in L.LoopUnits) {
                PutLoopUnit(loopUnit, ref ssdloop);
                if (loopUnit is AMD4300) {
                    m4300List.Add(loopUnit as AMD4300);
                }
                else if (loopUnit is Repeater4585) {
                    foreach (LoopUnit loopUnitSubLoop in (loopUnit as Repeater4585).LoopUnits) {
                        PutLoopUnit(loopUnitSubLoop, ref ssdloop);
                        if (loopUnitSubLoop is AMD4300) {
                            m4300List.Add(loopUnitSubLoop as AMD4300);
                        }
                    }
                }
            }

            // The search starts at 1, so address - 1 in the condition below never goes negative,
            // and slot 0 is never handed out. The value carries over between multisensors, so each
            // search resumes after the last address given.
            ushort address = 1;
            foreach (AMD4300 m4300 in m4300List) {
                // A slot counts as free only when its Type is still 0, which is why every unit has
                // to be written first. If one multisensor were handled before a later unit had
                // been written, it could be given that unit's address. The search stops at 255, so
                // once no slot below 255 is free, every remaining multisensor gets 255.
                while (address < 255 && (ssdloop.LoopUnits[address].Type != 0 || ssdloop.LoopUnits[address - 1].Type == 14 || ssdloop.LoopUnits[address - 1].Type == 16 || ssdloop.LoopUnits[address - 1].Type == 17)) {
                    // Besides occupied slots, the loop also skips any slot whose preceding record
                    // has Type 14, 16 or 17. For example, with slots 1 to 3 filled, slot 3 of Type
                    // 16 and slots 4 and 5 empty, the search passes 1, 2, 3 and 4 and stops at 5.
                    address++;
                }

                // The post-increment hands out the current address and then moves past it. For
                // example, if 5 is found, 5 is stored and the next search starts at 6. This
                // increment is the only thing that stops two multisensors sharing an address,
                // because the chosen slot's Type stays 0. Once address reaches 255, it is stored
                // unchanged.
                ssdloop.LoopUnits[m4300.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = address < 255 ? address++ : address;
            }
        }

        /// <summary>
        /// Units whose parent loop is a Loop, and repeaters themselves, are marked with 0x07. Every
        /// other object must have a Repeater4585 as its Parent, whose SubLoopNumber is stored
        /// instead. With any other parent, the as cast yields null and reading SubLoopNumber throws
        /// a NullReferenceException.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref SSD.V10.Loop ssdloop) {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585) {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 0x07;
            }
            else {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
            }
        }
    }
}
