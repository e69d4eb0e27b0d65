/*
 * Converts a data-model loop unit into its record or records in an SSD V10 loop's LoopUnits array.
 * PutLoopUnit calls SetSubLoop first and then switches on the unit's Type code, handing the unit,
 * cast to its concrete class, to a writer for that type. The writers shown here fill the slot
 * whose index is the unit's Id with a Type code, an Address and one view of the record's union.
 * The 1203 I/O unit, and a generic unit with more than eight items, also write into the next slot
 * at Id + 1. PutInputOutput encodes one input or output as a type code plus an SSD index.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.SSD.V10;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V10 : ISSDWriter
    {
        /// <summary>
        /// SetSubLoop runs for every unit, whatever its type, before the dispatch. A Type code that
        /// matches no case leaves LoopUnits as it was. Most cases convert with `as`, which gives
        /// null when the object is not of the expected class, so such a mismatch reaches the writer
        /// as a null argument. The two fan-control cases use a direct cast, which throws
        /// InvalidCastException here instead. All writers get the same LoopUnits array by ref and
        /// index it by the unit's Id.
        /// </summary>
        protected void PutLoopUnit(Data.Units.LoopUnit LU, ref SSD.V10.Loop ssdloop)
        {
            SetSubLoop(LU, ref ssdloop);
            switch (LU.Type)
            {
                case Data.Units.LoopUnit.DalrinorPowerSupply1204:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;

                // The four Dalrinor I/O types share one writer, and LU.Type is passed along so
                // that it can pick the record layout. For example, 1203 needs two records while
                // 1200 needs one.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                // The four key-LED types share one writer that is not given the Type code, so any
                // difference in what is written for them has to come from the KeyLEDUnit object
                // itself.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.GenericEightInEightOut:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.Repeater4585:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.OutputUnit4471:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ExitLight:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.OpticalSensor4301:
                    PutOPT4301(LU as Data.Units.OPT4301, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.MultiDetectorWithCO4402:
                    PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AnalogMultiDetector4400:
                    PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AnalogMultiDetector4400i:
                    PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AnalogPhotoelectricSmokeDetector4401:
                    PutOPT4401(LU as Data.Units.OPT4401, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.OPT4401i:
                    PutOPT4401i(LU as Data.Units.OPT4401i, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableDetectorBase2330:
                    PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.HeatSensor3308:
                    PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.MultiSensor4300:
                    PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ManualCallPoint3333:
                    PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ZoneInterface2821:
                    PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnit3361:
                    PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnit4461:
                    PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnit4462:
                    PutIOUnit4462(LU as Data.Units.IOUnit4462, ref ssdloop.LoopUnits);
                    break;

                // This case and the next use a direct cast rather than `as`. A unit whose Type
                // says fan control but whose object is another class fails at this line and does
                // not pass null on.
                case Data.Units.LoopUnit.IOUnit3361ForFanControl:
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnit4461ForFanControl:
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit3364:
                    PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit4464:
                    PutSU2_4464(LU as Data.Units.SU24464, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableExternalPowerSupply3366:
                    PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.PowerSupplyWithIsolator4466:
                    PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableSiren3377:
                    PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableSirenWithIsolator4477:
                    PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.OutputUnit4480:
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.OutputUnit4482:
                    PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.SirenWithIsolator4487:
                    PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableSounderBase4479:
                    PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableSounderBase3378:
                    PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableSounderBase3379:
                    PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ShortCircuitIsolator4370:
                    PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ShortCircuitIsolator4415:
                    PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnitAAFC:
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.WirelessManualCallPoint:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.WirelessBaseStation:
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.WirelessSmokeDetector:
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableBeacon4380:
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.EnhancedLightIndicator4383:
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.LI4418:
                    PutLI4418(LU as LI4418, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ManualCallPoint2333:
                    PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.ManualCallPointWithIsolator4433:
                    PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.HeatDetector2340_2341:
                    PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.SmokeDetector2300:
                    PutION2300(LU as ION2300, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.SmokeDetector2304:
                    PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AspectLazeer:
                    PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AspectNitroGrizzle:
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;
            }
        }

        /// <summary>
        /// p selects one of four layouts, and a value outside the four writes nothing. The Inputs
        /// and Outputs lists must be long enough for the chosen layout: at least one of each for
        /// 1200, four of each for 1201 and 1202, and eight of each for 1203. Otherwise indexing
        /// throws partway through, after some fields are already written. In an unchecked context,
        /// the ushort casts keep only the low 16 bits, so an SSDIndex of 65536 would be stored as
        /// 0. The same applies to Id when it is used as the Address.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref SSD.V10.LoopUnit[] ssdlu)
        {
            switch (p)
            {
                // This type uses the EightIndex layout rather than DalrinorIOUnit. Index1 and Index2
                // hold the first input and first output, and Index3 holds the sequence number
                // instead of a further index.
                case Data.Units.LoopUnit.DalrinorIOUnit1200: // no analog, eightindex
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
                    // Address is the unit's Id narrowed to ushort. It is the same number that
                    // selects the array slot, so the position of a record in LoopUnits and its
                    // Address always agree for these types.
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)((LU as IOUnitBase).Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)((LU as IOUnitBase).Outputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)(LU.SequenceNumber);
                    break;

                // This uses the DalrinorIOUnit view of the union. Inputs 0 to 3 go into
                // InputOutput1 to InputOutput4, and outputs 0 to 3 go into InputOutput5 to
                // InputOutput8. The sequence number is stored in its own field without a cast.
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                     ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((LU as IOUnitBase).Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((LU as IOUnitBase).Inputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((LU as IOUnitBase).Inputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((LU as IOUnitBase).Inputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((LU as IOUnitBase).Outputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((LU as IOUnitBase).Outputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((LU as IOUnitBase).Outputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((LU as IOUnitBase).Outputs[3].SSDIndex);
                    break;

                // The layout is the same as for 1201. Only the Type code written differs, so a
                // change to the slot mapping has to be made in both cases.
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((LU as IOUnitBase).Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((LU as IOUnitBase).Inputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((LU as IOUnitBase).Inputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((LU as IOUnitBase).Inputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((LU as IOUnitBase).Outputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((LU as IOUnitBase).Outputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((LU as IOUnitBase).Outputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((LU as IOUnitBase).Outputs[3].SSDIndex);
                    break;
                // All eight slots of the first record hold inputs 0 to 7, so the eight outputs
                // cannot fit and move to the record at Id + 1. The array must therefore reach at
                // least Id + 2 elements. The second record gets no Type or Address here, only its
                // index fields.
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightOutput1203;
                    ssdlu[LU.Id].Address = (ushort)(LU.Id);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((LU as IOUnitBase).Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((LU as IOUnitBase).Inputs[1].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((LU as IOUnitBase).Inputs[2].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((LU as IOUnitBase).Inputs[3].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((LU as IOUnitBase).Inputs[4].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((LU as IOUnitBase).Inputs[5].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((LU as IOUnitBase).Inputs[6].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((LU as IOUnitBase).Inputs[7].SSDIndex);
                    // The second record is read through the EightIndex view of the union, not
                    // DalrinorIOUnit. Outputs 0 to 7 go into Index1 to Index8 in order.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)((LU as IOUnitBase).Outputs[0].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)((LU as IOUnitBase).Outputs[1].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)((LU as IOUnitBase).Outputs[2].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)((LU as IOUnitBase).Outputs[3].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)((LU as IOUnitBase).Outputs[4].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)((LU as IOUnitBase).Outputs[5].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)((LU as IOUnitBase).Outputs[6].SSDIndex);
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)((LU as IOUnitBase).Outputs[7].SSDIndex);
                    break;
            }
        }

        /// <summary>
        /// Up to sixteen items are written across two records. Items 0 to 7 go into InputOutput1 to
        /// InputOutput8 of the record at Id, and items 8 to 15 go into the record at Id + 1. Items
        /// past index 15 are not written. PutInputOutput sets Continue to true on each slot it
        /// fills, and the else branches set it to false one slot back. For example, with 3 items,
        /// slots 1 to 3 are filled, then the check for a fourth item fails and clears Continue on
        /// slot 3, which marks it as the last entry.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            // The _Generic view of the union holds a sequence number and eight InputOutput slots.
            // The second record's sequence number, Type and Address are not set by this method.
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // There is no else here. With zero items, the next check clears Continue on
            // InputOutput1 even though no item was written into it. All later checks then clear
            // slots 2 to 8 as well.
            if (LU.Items.Count > 0)
            {
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }

            // Each else branch clears Continue on the slot before the one being tested. Every slot
            // after the last used one is cleared too, because every later test also fails. With 3
            // items, for instance, slots 3 to 8 of the first record all end up with Continue set
            // to false.
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 2)
            {
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }

            if (LU.Items.Count > 3)
            {
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }

            if (LU.Items.Count > 4)
            {
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 5)
            {
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }

            if (LU.Items.Count > 6)
            {
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            if (LU.Items.Count > 7)
            {
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }

            // The ninth item goes into the first slot of the second record. When it exists,
            // InputOutput8 of the first record keeps the Continue value of true that
            // PutInputOutput set, so the list runs on from record Id into record Id + 1. With
            // exactly eight items, this else marks slot 8 as the end and the record at Id + 1 is
            // never touched.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }

            // From here on, the slots belong to the record at LU.Id + 1. These else branches write
            // to that record only when there are more than eight items.
            if (LU.Items.Count > 9)
            {
                // Here the else-if guard replaces a plain else. With eight or fewer items, the
                // record at Id + 1 is not written at all, so a neighbouring unit's record stored
                // in that slot is left alone.
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // For example, with 9 items this clears Continue on the second record's first
                // slot. The item stored there is then the last one, and slots 2 to 7 of that
                // record are cleared by the branches that follow.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }

            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }

            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }

            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            // This handles the sixteenth item, at index 15. No branch clears Continue on the
            // second record's InputOutput8. When all sixteen items are present, that slot keeps
            // the Continue value of true that PutInputOutput set.
            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }

        /// <summary>
        /// Continue is set to true before anything else so that each filled slot chains to the next
        /// by default. PutGeneric then clears it on the slot that ends the list. An object that is
        /// neither an input nor an output gets Continue set to true while its Type and Index keep
        /// whatever they held before.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref InputOutput io)
        {
            io.Continue = true; // set later...
            // The SupervisedInput branch and the Input branch apply the same rule. Type 2 is used
            // for zone-line inputs and type 1 for any other input, so a change to the encoding has
            // to be made in both branches.
            if (ob is SupervisedInput)
            {
                var i = (SupervisedInput)ob;
                // A zone-line input is recorded through the SSD index of its Trigger rather than
                // its own SSD index. Trigger must therefore be set for such inputs, and a null
                // Trigger throws here.
                if (i.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2; // yes, EXACTLY right, it's an input
                    io.Index = (ushort)i.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)i.SSDIndex;
                }
            }
            else if (ob is Input)
            {
                var i = (Input)ob;
                if (i.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2; // yes, EXACTLY right, it's an input
                    io.Index = (ushort)i.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)i.SSDIndex;
                }
            }
            else if (ob is Output)
            {
                // An output gets type code 0, and its index is read straight from the EBLObject's
                // SSDIndex without casting the object to Output first.
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
        }

    }
}
