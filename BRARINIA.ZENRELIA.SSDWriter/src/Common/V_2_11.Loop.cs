/*
 * Fills fixed-size SSD loop records from project loop objects. Each Put method writes into the
 * array slot whose index is the unit's Id, setting a numeric SSD Type code, an Address equal to
 * that Id, and fields of the matching LoopUnitUnion member, mostly the SSDIndex values of the
 * alarm points, algorithms, inputs and outputs the unit refers to. PutLoop copies loop-level
 * settings and consumption figures, writes every unit through PutLoopUnit, including units nested
 * one level under a Repeater4585, and then gives each AMD4300 multisensor a second address taken
 * from slots still free. SetSubLoop records which sub-loop a unit sits on: 7 for units directly on
 * the loop and for repeaters, otherwise the parent repeater's number.
 */
namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Formula;
    using BRARINIA.ZENRELIA.SSD;
    using System.Collections.Generic;

    /// <summary>
    /// Class V_2_11
    /// Standart creator for new SSDWriter you just need to override it for specific problem.
    /// This class describes our implementation of transfer structure Project into SSD structure.
    /// </summary>
    /// <seealso cref="BRARINIA.ZENRELIA.SSDWriter.ISSDWriter" />
    public partial class V_2_11 : ISSDWriter
    {
        #region public functions

        /// <summary>
        /// Puts the MCP2333.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutMCP2333(Data.Units.MCP2333 LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            // The Type code says which LoopUnitUnion member the slot holds, and Address repeats
            // the slot index. Each Put method below follows this pattern with its own code.
            ssdlu[LU.Id].Type = 35;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The alarm point is stored as its SSDIndex. In C#'s default unchecked context, the
            // ushort cast wraps any value above 65535 without an error.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Puts the MCP4333.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutMCP4333(Data.Units.MCP4433 LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 30;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
            // The cast to the base Data.Units.LoopUnit makes the compiler bind MLARId as declared
            // on that base type, not on any same-named member of MCP4433.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (ushort)((Data.Units.LoopUnit)LU).MLARId;
        }

        /// <summary>
        /// Puts the AHD2340.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutAHD2340(AHD2340_2341 LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 37;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Puts the ION2300.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutION2300(ION2300 LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 33;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Only the regular algorithm's SSDIndex is stored. Any other algorithm data on the
            // unit is not written here.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Puts the OPT2304.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutOPT2304(OPT2304 LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 34;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }

        /// <summary>
        /// Puts the aspect lazeer.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutAspectLazeer(AspectLazeer LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 43;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            // With no alternative time channel the field is written as 0. The slot therefore never
            // keeps a value left over from earlier writes.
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
        /// Puts the aspect nitro grizzle.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 44;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // GetAlarmPoints is called twice and must return at least two entries, or indexing
            // throws. Entry 0 fills AlarmPoint1 and entry 1 fills AlarmPoint2.
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        /// <summary>
        /// Puts the dalrinor key led unit.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutDalrinorKeyLEDUnit(Data.Units.Dalrinor.KeyLEDUnit LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            // Address is set before the switch, so a unit with an unhandled type code still gets
            // an address but keeps whatever Type the slot already had.
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The switch reads the project Type through the base LoopUnit and maps 105, 106, 107
            // and 108 to SSD codes 16, 17, 18 and 19. Codes 105 and 106 take two slots: inputs go
            // in slot Id and the eight outputs in slot Id + 1. Example: a type-105 unit with Id 10
            // makes slot 10 Type 16 with eight inputs, and slot 11 gets the outputs. The Type and
            // Address of slot 11 are not set here, and Id + 1 must lie inside the array.
            switch (((Data.Units.LoopUnit)LU).Type)
            {
                case 105:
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
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                // Code 106 writes only four inputs and leaves Input5 to Input8 untouched. Its
                // eight outputs still go to slot Id + 1, so Outputs must hold eight entries.
                case 106:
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
                // Code 107 has no inputs, so its eight outputs are written into the unit's own
                // slot and no second slot is used.
                case 107:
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
                // Code 108 writes six outputs into its own slot, so Outputs needs only six
                // entries. Index7 and Index8 keep their previous values.
                case 108:
                    ssdlu[LU.Id].Type = 19;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    break;
                // Unrecognised project codes write nothing beyond the Address already set.
                default:
                    break;
            }
        }

        /// <summary>
        /// Puts the wireless manual call point.
        /// </summary>
        /// <param name="LU">The lu.</param>
        /// <param name="ssdlu">The SSDLU.</param>
        public void PutWirelessManualCallPoint(WirelessMCP4614 LU, ref SSD.V_2_11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 22;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The alarm point is written through the union's _WirelessOpticalDetector4601 member
            // under SSD Type 22.
            ssdlu[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Puts the loop.
        /// </summary>
        /// <param name="L">The l.</param>
        /// <param name="ssdloop">The SSDLoop.</param>
        public void PutLoop(Data.Units.Loop L, ref SSD.V_2_11.Loop ssdloop)
        {

            ssdloop.DisableAtStartup = L.DisableAtStartup;

            // Formula derives the maximum resistance from the loop. The next call fills quiescent
            // and maximum current through ref parameters.
            ssdloop.MaxLoopResistance = Formula.ComputeMaxLoopResistance(L);
            Formula.ComputeLoopConsumption(L, ref ssdloop.CurrentConsumptionQuiescient, ref ssdloop.CurrentConsumptionMax);

            // The manual total replaces only the maximum current; the computed quiescent value
            // stays. This step must follow the computation, or the computed value would overwrite
            // it.
            if (L.Consumption.UseManualTotalMaxConsumption)
            {
                ssdloop.CurrentConsumptionMax = (ushort)L.Consumption.ManualTotalMaxConsumption;
            }

            // Multisensors are collected during the first pass. Their second addresses are then
            // assigned only after every unit has claimed its slot, so a free slot chosen later
            // cannot be taken by a unit written afterwards.
            List<AMD4300> multisensors = new List<AMD4300>();
            foreach (var LU in L.LoopUnits)
            {
                // Each top-level unit, a repeater included, is written before its type is checked.
                // Units held by a repeater follow it in the inner loop.
                PutLoopUnit(LU, ref ssdloop);
                if (LU is AMD4300)
                {
                    multisensors.Add(LU as AMD4300);
                }
                else if (LU is Repeater4585)
                {
                    // Units under a repeater go into the same ssdloop array, but only one level
                    // deep. A repeater nested inside a repeater would itself be written, yet its
                    // own units would not.
                    foreach (var subLU in (LU as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(subLU, ref ssdloop);
                        if (subLU is AMD4300)
                        {
                            multisensors.Add(subLU as AMD4300);
                        }
                    }
                }
            }

            // The search starts at 1, so slot 0 is never handed out as a second address. The
            // counter is shared by all multisensors, so each search continues where the previous
            // one stopped.
            ushort freeAddress = 1;
            foreach (var multisensor in multisensors)
            {
                // A slot is skipped if it already has a Type, or if the slot before it has Type
                // 14, 16 or 17; 16 and 17 are the key-LED codes whose outputs fill the following
                // slot. Example: slots 1 and 2 are used and slot 2 is Type 16, so slot 3 is
                // skipped although empty, and slot 4 is chosen if it and slot 3 are empty. The <
                // 255 test comes first, so index 255 is never read.
                while (freeAddress < 255 && (ssdloop.LoopUnits[freeAddress].Type != 0 || ssdloop.LoopUnits[freeAddress - 1].Type == 14 || ssdloop.LoopUnits[freeAddress - 1].Type == 16 || ssdloop.LoopUnits[freeAddress - 1].Type == 17))
                {
                    freeAddress++;
                }
                // The value goes to the multisensor's own slot, not to the free slot, whose Type
                // stays 0. The post-increment is therefore what stops the next multisensor reusing
                // that address. Once the search reaches 255, every remaining multisensor gets 255
                // and the counter stops advancing.
                ssdloop.LoopUnits[multisensor.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = freeAddress < 255 ? freeAddress++ : freeAddress;
            }
        }

        /// <summary>
        /// Private and not called from this file.
        /// </summary>
        private void SetSubLoop(EBLObject EBLOb, ref SSD.V_2_11.Loop ssdloop)
        {
            // A unit whose ParentLoop is a Data.Units.Loop, or any Repeater4585 itself, gets
            // sub-loop 7.
            if (EBLOb.ParentLoop is Data.Units.Loop || EBLOb is Repeater4585)
            {
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = 7;
            }
            else
            {
                // Every other unit takes its Parent repeater's SubLoopNumber. If Parent is not a
                // Repeater4585, the as-cast yields null and this line throws a
                // NullReferenceException.
                ssdloop.LoopUnits[EBLOb.Id].SubLoop = (ushort)((EBLOb.Parent as Repeater4585).SubLoopNumber);
            }
        }
        #endregion public functions
    }
}
