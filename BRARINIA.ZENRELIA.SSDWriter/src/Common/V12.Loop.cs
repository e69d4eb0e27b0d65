/*
 * Builds the V12 SSD loop image from the configured loop model. Each single-unit Put method writes
 * one unit's type code, address and kind-specific fields into the array slot indexed by its Id,
 * and sets Address equal to that Id. PutLoop handles a whole loop: it copies the loop-level
 * settings and the computed resistance and consumption, then passes every unit, and every unit
 * held by a Repeater4585, to PutLoopUnit. Only after all slots are written does it give each
 * AMD4300 a second address, because that search reads the Type codes the earlier writes left
 * behind. SetSubLoop sets a slot's sub-loop number from where the object sits.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V12 : ISSDWriter
    {
        /// <summary>
        /// Like the other single-unit writers here, it indexes the array by LU.Id, so Id must lie
        /// inside the array. The (ushort) casts keep only the low 16 bits in an unchecked context,
        /// so larger values are not rejected.
        /// </summary>
        public void PutMCP4333(BRARINIA.ZENRELIA.Data.Units.MCP4433 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPointWithIsolator4433;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Stores the alarm point's SSDIndex as it stands when this runs, not a link to the
            // alarm point object.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = ((ushort)LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)LU.MLARId;
        }

        /// <summary>
        /// Only the alarm point is kind-specific here, and the slot is always tagged with the 2340
        /// type code, whichever unit of AHD2340_2341 is passed.
        /// </summary>
        public void PutAHD2340(BRARINIA.ZENRELIA.Data.Units.AHD2340_2341 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableHeatDetector2340;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = ((ushort)LU.AlarmPoint.SSDIndex);
        }

        public void PutION2300(ION2300 LU, ref SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IonizingSensor2300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Of AlgorithmData only RegularAlgorithm is read, and only its SSD index reaches the
            // slot.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Same layout as PutION2300, but written under the OpticalSensor2304 union member and type
        /// code.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, ref SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor2304;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint =
                (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        public void PutAspectLazeer(AspectLazeer LU, ref SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectLazeer;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both detection types come from SpecificInformation: the primary from DetectionType
            // and the alternative from AlternativeType, each cast from its DetectionType value.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // A missing alternative-type time channel is stored as 0, so a time channel whose Id
            // is 0 and no time channel give the same value in the slot.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)0;
        }

        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AspectNitroGrizzle;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // GetAlarmPoints() must return at least two points: the first goes to AlarmPoint1 and
            // the second to AlarmPoint2. Fewer than two throws, and the list is fetched once per
            // field.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        /// <summary>
        /// Handles four Dalrinor key/LED variants, chosen by LU.Type. For any other Type the switch
        /// does nothing, so the slot gets only its Address and keeps its previous Type.
        /// </summary>
        public void PutDalrinorKeyLEDUnit(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            switch (LU.Type)
            {
                // The 1207 uses two consecutive slots: slot Id holds the eight inputs and slot
                // Id+1 holds the eight output SSD indices. So Id+1 must also be in range and free
                // of another unit. Only the EightIndex fields of slot Id+1 are written; its Type
                // and Address stay as they were.
                case LoopUnit.DalrinorKeyLEDUnit1207:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightLED1207;
                    // Each input gives its SSD index plus its latched-key flag, read from the
                    // Lathced property, and its automatic-LED flag.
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

                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // The 1208 fills only Input1 to Input4 of slot Id, so Input5 to Input8 keep
                // whatever the slot already held. The outputs still fill all eight fields of slot
                // Id+1, so Outputs needs eight entries.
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
                // The 1209 uses a single slot: outputs go straight into slot Id's EightIndex, and
                // only Index1 to Index6 are written from Outputs[0] to Outputs[5], so Index7 and
                // Index8 keep their previous values.
                case LoopUnit.DalrinorKeyLEDUnit1209:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightLED1209;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;
                // The 1210 also uses a single slot but writes all eight output indices, so Outputs
                // needs at least eight entries.
                case LoopUnit.DalrinorKeyLEDUnit1210:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorSixLED1210;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;

            }
        }

        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessManualCallPoint4614;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The alarm point is written through the _WirelessOpticalDetector4601 member of the
            // union, while Type marks the slot as WirelessManualCallPoint4614.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutLoop(Loop L, ref SSD.V12.Loop ssdloop)
        {
            ssdloop.DisableAtStartup = L.DisableAtStartup;
            ssdloop.MaxLoopResistance = BRARINIA.ZENRELIA.Formula.Formula.ComputeMaxLoopResistance(L);
            // ComputeLoopConsumption fills both consumption fields through its ref parameters
            // rather than returning them.
            BRARINIA.ZENRELIA.Formula.Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);

            // Collects every AMD4300, including those behind a repeater, so their second addresses
            // can be chosen once all slots hold their final Type.
            List<AMD4300> amds = new List<AMD4300>();
            foreach (LoopUnit lu in L.LoopUnits)
            {
                // The unit itself is always written, and a Repeater4585 is written before the
                // units it holds. Units inside a repeater are not searched for further repeaters,
                // so only one level of nesting is walked.
                PutLoopUnit(lu, ref ssdloop);
                if (lu is AMD4300)
                    amds.Add(lu as AMD4300);
                else if (lu is Repeater4585)
                    foreach (LoopUnit rlu in (lu as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(rlu, ref ssdloop);
                        if (rlu is AMD4300)
                            amds.Add(rlu as AMD4300);
                    }
            }

            // temp is shared by all AMD4300 units, so each search resumes after the last address
            // handed out, and no two units below 255 get the same slot.
            ushort temp = 1;
            foreach (AMD4300 amd in amds)
            {
                // Moves temp past every slot that is taken (Type != 0) or that follows a slot of
                // Type 14, 16 or 17, stopping at 255. Example: slots 1 to 3 are taken, slot 4 is
                // empty but slot 3 has Type 16, and slot 5 is empty after the empty slot 4, so
                // temp stops at 5.
                for (; temp < 255 && (ssdloop.LoopUnits[temp].Type != 0 || ssdloop.LoopUnits[temp - 1].Type == 14 || ssdloop.LoopUnits[temp - 1].Type == 16 || ssdloop.LoopUnits[temp - 1].Type == 17); temp++) ;
                // A found slot is handed out and temp moves one past it. Once the search reaches
                // 255, that value is stored and temp stays there, so every remaining AMD4300 also
                // gets 255. The chosen slot's Type stays 0, so only the increment keeps it from
                // being chosen again.
                ssdloop.LoopUnits[amd.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = temp < 255 ? temp++ : temp;
            }
        }

        /// <summary>
        /// Sub-loop 7 goes to objects whose ParentLoop is a Loop and to repeaters themselves. Any
        /// other object takes its parent repeater's SubLoopNumber, so its Parent must be a
        /// Repeater4585, or the as-cast yields null and reading SubLoopNumber throws.
        /// </summary>
        void SetSubLoop(EBLObject EBLOb, ref SSD.V12.Loop ssdloop)
        {
            if (EBLOb.ParentLoop is Loop || EBLOb is Repeater4585)
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            else
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)(EBLOb.Parent as Repeater4585).SubLoopNumber;
        }
    }
}
