/*
 * Fills the SSD V13 loop-unit array from the data model's loop and unit objects, as part of the
 * V13 writer. Each Put method writes one unit into the array slot whose index is the unit's Id. It
 * sets a numeric type code, the address and the fields of the union view that matches that type;
 * some Dalrinor key/LED variants also write their output indices into the next slot, Id+1. PutLoop
 * sets the loop-wide values and consumption, then calls PutLoopUnit for every unit, including
 * those behind a Repeater4585. Only after every unit is placed does it give each AMD4300 a second
 * free address, because that search reads the final Type of every slot. SetSubLoop chooses the
 * sub-loop number stored with a unit.
 */
using System;
using System.Collections.Generic;

using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
        #region Inspectors
        /// <summary>
        /// Writes a manual call point with isolator into slot LU.Id, using the Id as its address.
        /// Alarm point, sequence number and MLAR id are cast to ushort, so in an unchecked context
        /// any value above 65535 is truncated to its low 16 bits.
        /// </summary>
        public void PutMCP4333(BRARINIA.ZENRELIA.Data.Units.MCP4433 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 30; //Manual call point with isolator 4333
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Only the alarm point is written into the heat detector's union view; no other union
        /// field of the slot is touched here.
        /// </summary>
        public void PutAHD2340(BRARINIA.ZENRELIA.Data.Units.AHD2340_2341 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 37; //Addressable Heat Detector
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// The algorithm field stores the SSD index of the unit's regular algorithm, so
        /// AlgorithmData and RegularAlgorithm must both be non-null.
        /// </summary>
        public void PutION2300(BRARINIA.ZENRELIA.Data.Units.ION2300 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 33; //Ionized Smoke Detector (Discreet, non sound)
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Same layout as the ionisation sensor: an alarm point plus the SSD index of the regular
        /// algorithm, under type 34.
        /// </summary>
        public void PutOPT2304(BRARINIA.ZENRELIA.Data.Units.OPT2304 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 34; //Optical Smoke Detector (Discreet, non sound)
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Stores both the main and the alternative detection type, plus the disable time, each
        /// cast to ushort.
        /// </summary>
        public void PutAspectLazeer(BRARINIA.ZENRELIA.Data.Units.AspectLazeer LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;

            // The time channel is optional; when there is none, the field is written as 0 instead
            // of a channel Id.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
            }
        }

        /// <summary>
        /// GetAlarmPoints must return at least two entries, since elements 0 and 1 fill the two
        /// alarm point fields; it is called once for each field.
        /// </summary>
        public void PutAspectNitroGrizzle(BRARINIA.ZENRELIA.Data.Units.AspectNitroGrizzle LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }
        #endregion

        #region LoopUnits
        /// <summary>
        /// The address is set before the switch, so a unit with an unlisted Type still gets its
        /// address, but its slot Type is left as it was.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            switch (LU.Type)
            {
                // Type 105 maps to slot type 16 and writes all eight inputs into slot Id. Its
                // eight outputs go into slot Id+1 through the EightIndex view; for example, a unit
                // with Id 10 fills slot 10 with inputs and slot 11 with outputs. The Type and
                // Address of slot Id+1 are not set here.
                case 105: //Addressable Input/Output Unit 4-8 Keys 8 leds
                    ssdlu[LU.Id].Type = 16; //Addressable Input/Output Unit 4 Keys 8 Leds (Sitelink Dalrinor)

                    //Writing Inputs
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

                    //Writing Outputs
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Type 106 maps to slot type 17 and writes only inputs 1 to 4. All eight outputs
                // still go into slot Id+1, so Inputs needs at least four entries and Outputs at
                // least eight.
                case 106: //Addressable Input/Output Unit 4-8 Keys 8 leds
                    ssdlu[LU.Id].Type = 17; //Addressable Input/Output Unit 4-8 Keys 8 Leds (Sitelink Dalrinor)

                    //Writing Inputs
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

                    //Writing Outputs
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Type 107 has no inputs, so its eight outputs fit in slot Id itself and the next
                // slot is not used.
                case 107: //Addressable Input/Output Unit 8 Outputs only
                    ssdlu[LU.Id].Type = 18; //Addressable Input/Output Unit 8 Outputs only (Sitelink Dalrinor)

                    //Writing Outputs
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Type 108 writes only six outputs into Index1 to Index6; Index7 and Index8 keep
                // whatever the slot already held.
                case 108: //Addressable Input/Output Unit 6 Outputs only
                    ssdlu[LU.Id].Type = 19; //Addressable Input/Output Unit 6 Outputs only (Sitelink Dalrinor)

                    //Writing Outputs
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;
                // Any other Type writes nothing beyond the address.
                default:
                    break;
            }
        }

        /// <summary>
        /// The wireless manual call point is written under type 22, but its alarm point goes
        /// through the _WirelessOpticalDetector4601 view of the union.
        /// </summary>
        public void PutWirelessManualCallPoint(BRARINIA.ZENRELIA.Data.Units.WirelessMCP4614 LU, ref BRARINIA.ZENRELIA.SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 22;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        #endregion

        /// <summary>
        /// Fills one SSD loop record: loop-wide flags, resistance and consumption first, then every
        /// unit, then second addresses for AMD4300 multisensors.
        /// </summary>
        public void PutLoop(BRARINIA.ZENRELIA.Data.Units.Loop L, ref BRARINIA.ZENRELIA.SSD.V13.Loop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            // The maximum cable resistance computed for the loop is cast to ushort.
            ssdloop.MaxLoopResistance = (ushort)L.Consumption.ComputeMaxCableResistanceForSSD(L);

            // ComputeLoopConsumption writes both the quiescent and the maximum current through its
            // ref arguments.
            Formula.Formula.ComputeLoopConsumption(L,
                                                   ref ssdloop.CurrentConsumptionQuiescient,
                                                   ref ssdloop.CurrentConsumptionMax);
            // A manual total overrides only the computed maximum; the quiescent value computed
            // above stays.
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            // AMD4300 units are collected rather than handled on the spot. The free-slot search
            // below must see every unit already written; otherwise a slot filled later in this
            // loop would look free.
            List<Data.Units.AMD4300> idToSet = new List<Data.Units.AMD4300>();
            foreach (Data.Units.LoopUnit lu in L.LoopUnits)
            {
                this.PutLoopUnit(lu, ref ssdloop);
                if (lu is Data.Units.AMD4300)
                    idToSet.Add(lu as Data.Units.AMD4300);
                else if (lu is Data.Units.Repeater4585)
                {
                    // A repeater's own slot is written first, then each of its direct children
                    // goes into the same ssdloop array, with AMD4300 children collected in the
                    // same way.
                    foreach (Data.Units.LoopUnit luR in (lu as Data.Units.Repeater4585).LoopUnits)
                    {
                        this.PutLoopUnit(luR, ref ssdloop);
                        if (luR is Data.Units.AMD4300)
                            idToSet.Add(luR as Data.Units.AMD4300);
                    }
                }
            }

            // Add the second adress to multisensor 4300
            ushort potentialAdress = 1;
            // potentialAdress starts at 1 and is shared across all collected AMD4300 units. Each
            // search resumes after the last address handed out, so two multisensors never get the
            // same free slot.
            foreach (Data.Units.AMD4300 amd in idToSet)
            {
                while (potentialAdress < 255 && (ssdloop.LoopUnits[potentialAdress].Type != 0 || ssdloop.LoopUnits[potentialAdress - 1].Type == 16 || ssdloop.LoopUnits[potentialAdress - 1].Type == 17 || ssdloop.LoopUnits[potentialAdress - 1].Type == 14)) potentialAdress++;
                // The post-increment stores the found address and then moves the counter past it;
                // this is what reserves the slot, because its Type stays 0. If the search reaches
                // 255, 255 is stored without advancing, so every remaining AMD4300 also gets 255.
                ssdloop.LoopUnits[amd.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = potentialAdress < 255 ? potentialAdress++ : potentialAdress;
            }
        }

        /// <summary>
        /// Units whose ParentLoop is a Loop, and every Repeater4585 itself, get sub-loop 7. Any
        /// other unit takes the SubLoopNumber of its Parent, which must then be a Repeater4585;
        /// otherwise the as-cast yields null and reading SubLoopNumber throws
        /// NullReferenceException.
        /// </summary>
        private void SetSubLoop(BRARINIA.ZENRELIA.Data.Units.EBLObject EBLOb, ref BRARINIA.ZENRELIA.SSD.V13.Loop ssdloop)
        {
            if (EBLOb.ParentLoop is BRARINIA.ZENRELIA.Data.Units.Loop || EBLOb is BRARINIA.ZENRELIA.Data.Units.Repeater4585)
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            else
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as BRARINIA.ZENRELIA.Data.Units.Repeater4585).SubLoopNumber;
        }
    }
}
