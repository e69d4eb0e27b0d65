/*
 * Writes the loop units of one loop into the V2.11 SSD record array `ssdloop.LoopUnits`, where the
 * record for a unit sits at the position equal to that unit's Id. PutLoopUnit first calls
 * SetSubLoop, then picks a per-device writer from the unit's Type and hands it the same record
 * array by reference. The Dalrinor I/O writer and the generic writer shown here fill record Id,
 * and for their larger layouts record Id + 1 as well. The generic writer passes each item to
 * PutInputOutput, which encodes it into one slot. It then clears the Continue flag on the last
 * used slot so the chain of slots ends there.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V_2_11;
using BRARINIA.ZENRELIA.Types;
using System;
using SSD = BRARINIA.ZENRELIA.SSD;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using Loop = BRARINIA.ZENRELIA.SSD.V_2_11.Loop;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// SSD 仕様 V2.11 の出力処理を行う。
    /// </summary>
    public partial class V_2_11 : ISSDWriter
    {
        /// <summary>
        /// Entry point for one unit. Output lands in `ssdloop.LoopUnits`, which each case passes on
        /// by reference so the writer edits the caller's array. A Type value that matches no case
        /// leaves the array untouched; only the SetSubLoop call has run for that unit.
        /// </summary>
        protected void PutLoopUnit(LoopUnit LU, ref Loop ssdloop)
        {
            // SetSubLoop runs before the switch, so every unit goes through it, including units
            // whose Type has no writer below.
            SetSubLoop(LU, ref ssdloop);
            // Dispatch goes by the numeric Type code, not by the runtime class. Most cases cast
            // with `as`, so a unit whose class does not match its Type code reaches the writer as
            // null.
            switch (LU.Type)
            {
                #region 呼び出しLU
                // The power supply writer takes the unit without a cast; the remaining cases
                // narrow it to the class their writer expects.
                case LoopUnit.DalrinorPowerSupply1204: PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits); break;

                // All four Dalrinor I/O codes share one writer. The code is passed along as well,
                // because the record layout is chosen from it, not from the class.
                case LoopUnit.DalrinorIOUnit1200: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnit.DalrinorIOUnit1201: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnit.DalrinorIOUnit1202: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnit.DalrinorIOUnit1203: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;

                // All four key/LED codes share one writer. None of them passes the Type code, so
                // that writer gets no code to tell the four apart.
                case LoopUnit.DalrinorKeyLEDUnit1207: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnit.DalrinorKeyLEDUnit1208: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnit.DalrinorKeyLEDUnit1209: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnit.DalrinorKeyLEDUnit1210: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;

                // The generic unit may take two consecutive records. See PutGeneric for how its
                // items are split between record Id and record Id + 1.
                case LoopUnit.GenericEightInEightOut: PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits); break;

                case LoopUnit.Repeater4585: PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits); break;
                case LoopUnit.OutputUnit4471: PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits); break;
                case LoopUnit.IOUnit4460: PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits); break;
                case LoopUnit.ExitLight: PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits); break;
                case LoopUnit.OpticalSensor4301: PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits); break;
                case LoopUnit.MultiDetectorWithCO4402: PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits); break;
                case LoopUnit.AnalogMultiDetector4400: PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits); break;
                case LoopUnit.AnalogMultiDetector4400i: PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits); break;
                case LoopUnit.AnalogPhotoelectricSmokeDetector4401: PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits); break;
                case LoopUnit.OPT4401i: PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableDetectorBase2330: PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits); break;
                case LoopUnit.HeatSensor3308: PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits); break;
                case LoopUnit.MultiSensor4300: PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits); break;
                case LoopUnit.ManualCallPoint3333: PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits); break;
                case LoopUnit.ZoneInterface2821: PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits); break;
                case LoopUnit.IOUnit3361: PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits); break;
                case LoopUnit.IOUnit4461: PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits); break;
                case LoopUnit.IOUnit4462: PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits); break;
                // The two fan-control cases use a direct cast instead of `as`. A unit whose class
                // does not match throws InvalidCastException here rather than reaching the writer
                // as null.
                case LoopUnit.IOUnit3361ForFanControl: PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits); break;
                case LoopUnit.IOUnit4461ForFanControl: PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits); break;
                case LoopUnit.Addressable2VoltageOutputUnit3364: PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits); break;
                case LoopUnit.Addressable2VoltageOutputUnit4464: PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableExternalPowerSupply3366: PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits); break;
                case LoopUnit.PowerSupplyWithIsolator4466: PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableSiren3377: PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableSirenWithIsolator4477: PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits); break;
                case LoopUnit.OutputUnit4480: PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits); break;
                case LoopUnit.OutputUnit4482: PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits); break;
                case LoopUnit.SirenWithIsolator4487: PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableSounderBase4479: PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableSounderBase3378: PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits); break;
                case LoopUnit.AddressableSounderBase3379: PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits); break;
                case LoopUnit.ShortCircuitIsolator4370: PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits); break;
                case LoopUnit.ShortCircuitIsolator4415: PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits); break;
                case LoopUnit.IOUnitAAFC: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
                case LoopUnit.WirelessLAAU4645: PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
                // The wireless base station and smoke detector cases follow the same pattern as
                // the others, only spread over more lines.
                case LoopUnit.WirelessBaseStation:

                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case LoopUnit.WirelessSmokeDetector:

                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case LoopUnit.AddressableBeacon4380: PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits); break;
                case LoopUnit.VisualAlarmDevice4381: PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits); break;
                case LoopUnit.EnhancedLightIndicator4383: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits); break;
                case LoopUnit.LI4418: PutLI4418(LU as LI4418, ref ssdloop.LoopUnits); break;
                case LoopUnit.ManualCallPoint2333: PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits); break;
                case LoopUnit.ManualCallPointWithIsolator4433: PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits); break;
                case LoopUnit.HeatDetector2340_2341: PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits); break;
                case LoopUnit.WirelessManualCallPoint: PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits); break;
                case LoopUnit.SmokeDetector2300: PutION2300(LU as ION2300, ref ssdloop.LoopUnits); break;
                case LoopUnit.SmokeDetector2304: PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits); break;

                // The last case ends the region. Any Type code added later needs its own case
                // here, or its records are never written.
                case LoopUnit.AspectLazeer: PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits); break;
                case LoopUnit.AspectNitroGrizzle: PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits); break;
                    #endregion
            }
        }
        /// <summary>
        /// Fills the record at position LU.Id, and for code 1203 also the next one, from the unit's
        /// Inputs and Outputs lists. The caller must provide at least as many inputs and outputs as
        /// the chosen layout reads (one/one, four/four or eight/eight), and the array must reach
        /// position Id + 1 for code 1203.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref BRARINIA.ZENRELIA.SSD.V_2_11.LoopUnit[] ssdlu)
        {
            // The switch uses the Type code passed in by PutLoopUnit, not LU.Type. Any other code
            // writes nothing.
            switch (p)
            {
                // Code 1200 has one input and one output, so it uses the plain EightIndex layout
                // and fills only its first three slots.
                case LoopUnit.DalrinorIOUnit1200:

                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;//BX-908B
                    ssdlu[LU.Id].Address = (ushort)LU.Id;     // address
                    // Each slot stores the SSDIndex of the referenced input or output object,
                    // narrowed to ushort, not its position in the list.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;     // Inpu01
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;      //Output01
                    // The sequence number goes into the third plain slot, unlike codes 1201 to
                    // 1203, which use the named SequenceNumber field of the DalrinorIOUnit layout.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                // Code 1201 uses the DalrinorIOUnit layout. InputOutput1 to 4 take inputs 0 to 3
                // and InputOutput5 to 8 take outputs 0 to 3. For example, Outputs[2] ends up in
                // InputOutput7.
                case LoopUnit.DalrinorIOUnit1201:

                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;//BX-918B
                    ssdlu[LU.Id].Address = (ushort)LU.Id;     // address
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;     // Inpu01
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;      // Inpu02
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;        // Inpu03
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;      //Inpu04
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;     //Output01
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;      // Output02
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;       // Output03
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;      //Output04
                    break;



                // Code 1202 writes the same field layout as 1201; only the Type value stored in
                // the record differs.
                case LoopUnit.DalrinorIOUnit1202:

                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;//BX-208B
                    ssdlu[LU.Id].Address = (ushort)LU.Id;     // address
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;     // Inpu01
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;      // Inpu02
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;        // Inpu03
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;      //Inpu04
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;     //Output01
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;      // Output02
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;       // Output03
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;      //Output04
                    break;
                // Code 1203 has eight inputs and eight outputs, which do not fit one record. All
                // eight inputs fill record Id, and all eight outputs go into record Id + 1.
                case LoopUnit.DalrinorIOUnit1203:

                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightOutput1203;//BX-218B
                    ssdlu[LU.Id].Address = (ushort)LU.Id;     // address
                    // Only record Id receives Type, Address and SequenceNumber. Record Id + 1 gets
                    // nothing but the eight output indexes from this method.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;     // Inpu01
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;      // Inpu02
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;        // Inpu03
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;      //Inpu04
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;     // Inpu05
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;      // Inpu06
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;       // Inpu07
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;      // Inpu08
                    // Outputs 0 to 7 map to Index1 to Index8 of the next record through the
                    // EightIndex layout. For example, with Id 20, Outputs[4] is written to
                    // ssdlu[21].LoopUnitUnion.EightIndex.Index5.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;     //Output01
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;      // Output02
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;       // Output03
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;      //Output04
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;      // Output05
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;      // Output06
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;      // Output07
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;      // Output08
                    break;
            }

        }




        /// <summary>
        /// Writes up to sixteen items across two records. Items 0-7 go into record Id, and items
        /// 8-15 go into record Id + 1. Any items past the sixteenth are ignored. Record Id + 1 is
        /// written only when more than eight items exist.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref BRARINIA.ZENRELIA.SSD.V_2_11.LoopUnit[] ssdlu)
        {
            // Type, Address and sequence number are written to record Id even when Items is empty.
            // Record Id + 1 never gets its Type or Address from this method.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;//Generic,External Relay
            ssdlu[LU.Id].Address = (ushort)LU.Id;     // address
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // Each step has the same pattern. If item i exists it goes into slot i+1, and
            // PutInputOutput sets that slot's Continue to true. If it does not exist, the previous
            // slot's Continue is set to false. Set to false that way is the last item written,
            // plus every empty slot after it in record Id.
            if (LU.Items.Count > 0)
            {
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            // With Items.Count 3, items 0 to 2 fill slots 1 to 3. The check for item 3 fails and
            // clears slot 3's Continue. Slots 4 to 8 are then cleared by the later else branches,
            // so the chain ends at item 2.
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            // With an empty Items list, the first check writes nothing. The else branches still
            // clear Continue on slots 1 to 8 of record Id, while the Type and Index of those slots
            // are left as they were.
            if (LU.Items.Count > 2)
            {
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            if (LU.Items.Count > 3)
            {
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            if (LU.Items.Count > 4)
            {
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            if (LU.Items.Count > 5)
            {
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            if (LU.Items.Count > 6)
            {
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            if (LU.Items.Count > 7)
            {
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            // Item 8 starts record Id + 1. When it exists, slot 8 of record Id keeps the Continue
            // true it got from PutInputOutput, so the chain goes on into the next record. When it
            // does not exist, slot 8 is cleared instead, which for exactly eight items marks item
            // 7 as last.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            // From here on, the else branches also check Count > 8, so record Id + 1 is never
            // touched when all items fit in record Id. With ten items, item 9 fills slot 2 of
            // record Id + 1. The next check clears slot 2's Continue, and the following ones clear
            // slots 3 to 7.
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            // No branch ever clears slot 8 of record Id + 1. With sixteen or more items its
            // Continue stays true, and items after the sixteenth are not read.
            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
        }
        /// <summary>
        /// Encodes one item into a slot as a Type code and an index: 2 for a zone-line input (the
        /// index of its Trigger), 1 for any other input (its own index), and 0 for an output. For
        /// an object of any other kind, only Continue is changed; Type and Index keep their
        /// previous values.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            // Continue is set before the type checks, so every call marks the slot as followed by
            // another. PutGeneric relies on this and clears the flag afterwards on whichever slot
            // turns out to be last.
            io.Continue = true;
            // SupervisedInput is tested before Input, and each input branch returns. An object
            // that passes this test is therefore never handled by the Input branch below.
            if (ob is SupervisedInput)
            {
                SupervisedInput v = (SupervisedInput)ob;
                // Zone-line detection compares the Id of the input's Type against the constant
                // declared on Input, for supervised inputs too.
                if (v.Type.Id == Input.TypeZoneLineInput)
                {
                    // For a zone-line input the slot points at the SSD index of the input's
                    // Trigger object, not at the input itself.
                    io.Type = 2;
                    io.Index = (ushort)v.Trigger.SSDIndex;
                }
                else
                {
                    // Any input type other than zone-line stores the input's own SSD index with
                    // Type 1.
                    io.Type = 1;
                    io.Index = (ushort)v.SSDIndex;
                }
                // The return keeps a supervised input from also being checked against the Input
                // and Output tests that follow.
                return;
            }
            // Same encoding as the supervised branch, applied to an object that did not pass the
            // SupervisedInput test.
            if (ob is Input)
            {
                Input v = (Input)ob;
                if (v.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)v.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)v.SSDIndex;
                }
                return;
            }
            // Outputs have no subtype check. The index is read through the base EBLObject
            // reference, so no cast to Output is needed.
            if (ob is Output)
            {
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }
    }
}
