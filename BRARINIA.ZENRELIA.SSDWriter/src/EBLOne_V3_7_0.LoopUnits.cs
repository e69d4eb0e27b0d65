/*
 * Builds the record for one loop unit inside a loop's LoopUnits array of LoopUnitEBLOne entries.
 * PutLoopUnit is the entry point: it sets the sub-loop, writes the unit's name into the entry's
 * text field, then picks a per-model writer by the unit's Type code and hands it the shared
 * LoopUnits array by reference. Both writers shown here use the unit's Id as the array slot and as
 * the stored address. The Dalrinor I/O writer and the generic eight-in-eight-out writer can also
 * write into the slot at Id + 1 when a unit has more points than one record holds.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD;
using System;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using ImageMagick;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        #region Protected Functions
        /// <summary>
        /// Fills ssdloop.LoopUnits[LU.Id] for LU in a fixed order: sub-loop first, then the name,
        /// then the model-specific fields. Some models also write the slot after it. A Type value
        /// that matches no case below leaves the record with only the sub-loop and name data
        /// written by this method.
        /// </summary>
        protected void PutLoopUnit(LoopUnit LU, ref LoopEBLOne ssdloop)
        {
            // Runs before any field of the record is written, with the same unit and loop. Keep it
            // first if the steps are reordered.
            SetSubLoop(LU, ref ssdloop);

            // The name goes into the Text field of the slot chosen by LU.Id. That slot must exist
            // in LoopUnits: an Id past the array's end throws IndexOutOfRangeException here,
            // before any model writer runs.
            PutString(UTF8, LU.Name, ref ssdloop.LoopUnits[LU.Id].Text, 40, true);
            // Dispatch on LU.Type. Most cases convert LU with the as operator, which gives null
            // when the object is not of the named class. A Type code that disagrees with the
            // object's runtime class therefore reaches the writer as null. Several codes share one
            // writer: the four Dalrinor I/O codes and the four key/LED codes.
            switch (LU.Type)
            {
                case Data.Units.LoopUnit.DalrinorPowerSupply1204:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1200://104
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    // The Type code is passed along because PutDalrinorIOUnit picks its type
                    // number and record layout from that code, not from the object's class.
                    PutDalrinorIOUnit(LU.Type,LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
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
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);//87
                    break;
                case Data.Units.LoopUnit.IOUnit4460:
                    PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);//115
                    break;
                case Data.Units.LoopUnit.ExitLight:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);//86
                    break;
                case Data.Units.LoopUnit.OpticalSensor4301:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);//2
                    break;
                case Data.Units.LoopUnit.MultiDetectorWithCO4402:
                    PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);//85
                    break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400:
                    PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits);//78
                    break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400i:
                    PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogPhotoelectricSmokeDetector4401:
                    PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits);//79
                    break;
                case Data.Units.LoopUnit.OPT4401i:
                    PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OPT5401i:
                    PutOPT5401i(LU as OPT5401i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableDetectorBase2330:
                    PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);//80
                    break;
                case Data.Units.LoopUnit.HeatSensor3308:
                    PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits);//3
                    break;
                case Data.Units.LoopUnit.MultiSensor4300:
                    PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits);//4
                    break;
                case Data.Units.LoopUnit.ManualCallPoint3333:
                    PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits);//5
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
                    PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361ForFanControl:
                    // These two fan-control cases use direct casts instead of as. A mismatched
                    // object throws InvalidCastException here rather than reaching the writer as
                    // null.
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461ForFanControl:
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit3364:
                    PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit4464:
                    PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.WirelessLAAU4645:
                    PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.VisualAlarmDevice4381:
                    PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.WirelessManualCallPoint:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.VAD4483:
                    PutVAD4483(LU as VAD4483, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AMD5400i:
                    PutAMD5400i(LU as AMD5400i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessBaseStation4630:
                    PutWirelessBaseStation4630(LU as AddressableBaseStationForWirelessUnits4630, ref ssdloop.LoopUnits);
                    break;
                //4621 無線マルチセンサー
                case Data.Units.LoopUnit.WirelessMultiDetector4621://119
                    PutWirelessMultiDetector4621(LU as WirelessMultiDetector4621, ref ssdloop.LoopUnits);
                    break;
            }

        }
        /// <summary>
        /// Writes the record for one of the four Dalrinor I/O models chosen by p, which the caller
        /// sets to the unit's Type code. Each case stores a type number from 11 to 14 and the Id as
        /// the address. It then copies the SSDIndex of the unit's inputs and outputs, cast to
        /// ushort, into index fields. The Inputs and Outputs lists must hold at least as many items
        /// as the case reads, or the indexer throws. A p value that matches no case writes nothing.
        /// </summary>
        private void PutDalrinorIOUnit( uint p, IOUnitBase LU, ref LoopUnitEBLOne[] ssdlu)
        {
            switch (p)
            {
                // Model 1200 reads only one input and one output. It uses the EightIndex layout,
                // with the sequence number in the third index field.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    ssdlu[LU.Id].Type = 11;
                    // The address is the Id cast to ushort, so an Id above 65535 wraps. The uncast
                    // Id still selects the array slot.
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    // The sequence number is truncated to 16 bits here, while the DalrinorIOUnit
                    // layout below stores it directly.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                // Models 1201 and 1202 share one layout: four inputs fill InputOutput1 to 4 and
                // four outputs fill InputOutput5 to 8. Only the type number, 12 or 13, tells them
                // apart.
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    ssdlu[LU.Id].Type = 12;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
                    break;
                // The field order matches the 1201 case exactly. Keep the two cases in step when
                // changing either one.
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    ssdlu[LU.Id].Type = 13;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
                    break;
                // Model 1203 has eight inputs and eight outputs, more than one record holds. The
                // inputs take all eight InputOutput fields of slot Id, and the outputs go into the
                // next slot.
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    ssdlu[LU.Id].Type = 14;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;
                    // Slot Id + 1 receives only the output indexes; this method sets neither its
                    // Type nor its Address. For a unit with Id 10, slot 10 gets type 14, address
                    // 10 and inputs 0 to 7, and slot 11's EightIndex gets outputs 0 to 7. The
                    // array must have an entry at Id + 1, or this line throws.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
            }
        }
        /// <summary>
        /// Writes a generic unit of type 57 with up to sixteen input/output items, each converted
        /// by PutInputOutput. Items 0 to 7 go into InputOutput1 to 8 of slot Id, and items 8 to 15
        /// into InputOutput1 to 8 of slot Id + 1. Items past the sixteenth are not written. Only
        /// slot Id gets Type, Address and SequenceNumber.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            // Each check below writes item k when it exists. When it does not, the check clears
            // Continue on the entry before it, so the chain ends at the last item written. This
            // first check has no else because no entry comes before item 0. The checks keep going
            // after the list runs out, so every later entry in slot Id is also cleared. With 3
            // items, entries 1 to 3 are written and entries 3 to 8 have Continue set to false.
            // With 0 items, entries 1 to 8 are cleared.
            if (LU.Items.Count > 0)
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            if (LU.Items.Count > 1)
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            if (LU.Items.Count > 2)
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            if (LU.Items.Count > 3)
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            if (LU.Items.Count > 4)
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            if (LU.Items.Count > 5)
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            if (LU.Items.Count > 6)
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            if (LU.Items.Count > 7)
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;

            // Item 8 is the first to go into slot Id + 1, which must then exist in the array. When
            // item 8 is absent, entry 8 of slot Id ends the chain. When it is present, entry 8 of
            // slot Id keeps the Continue value it already has.
            if (LU.Items.Count > 8)
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            // The Count > 8 guard on these else branches leaves slot Id + 1 untouched for units
            // with eight or fewer items. With 10 items, entries 1 and 2 of slot Id + 1 are
            // written, and entries 2 to 7 of that slot have Continue cleared.
            if (LU.Items.Count > 9)
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            if (LU.Items.Count > 10)
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            if (LU.Items.Count > 11)
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            if (LU.Items.Count > 12)
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            if (LU.Items.Count > 13)
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            if (LU.Items.Count > 14)
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            // Entry 8 of slot Id + 1 is the last position. With exactly sixteen items, this method
            // clears none of the Continue flags in either slot.
            if (LU.Items.Count > 15)
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;

        }
        #endregion
    }
}
