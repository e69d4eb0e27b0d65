/*
 * Fills the SSD V3.5.0 loop-unit array from in-memory loop devices, one device at a time.
 * PutLoopUnit writes the parts every device shares and the device name, then switches on the
 * device's Type code and hands the same array, by reference, to one type-specific writer. The
 * writers shown here all index the array with the device's Id and also store that Id as the
 * record's Address, so a device's slot and its Address are the same number. PutDalrinorIOUnit, for
 * one code, and PutGeneric, when a device has more than eight points, also write into the record
 * at Id + 1. That next slot therefore belongs to the same device and must not be given to another
 * unit.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Formula;
using ImageMagick;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_5_0:ISSDWriter
    {
        #region Loop 관련 아이템 채우기 함수
        /// <summary>
        /// Entry point for one device. SetSubLoop and the name (cut to the length given, 40) are
        /// written before the type switch, so any type writer that sets the same fields runs last
        /// and its values win. Every write goes through ssdloop.LoopUnits[LU.Id] with no range
        /// check of its own, so an Id outside the array throws IndexOutOfRangeException, whether
        /// here or inside the writer.
        /// </summary>
        protected void PutLoopUnit(Data.Units.LoopUnit LU, ref SSD.V3_5_0.LoopEBLOne ssdloop)
        {
            //공통요소 채우기
            SetSubLoop(LU, ref ssdloop);

            //변수들
            PutString(UTF8, LU.Name, ref ssdloop.LoopUnits[LU.Id].Text, 40, true);

            // Most cases convert LU with the as operator to the class their writer expects. If the
            // object's class does not match its Type code, the writer gets null rather than a
            // wrong object. A Type with no case falls to default, which leaves the record holding
            // only what SetSubLoop and the name write put there.
            switch (LU.Type)
            {
                case Data.Units.LoopUnit.DalrinorPowerSupply1204:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                // The four Dalrinor I/O codes go to one writer, which switches on the same code
                // again. Passing LU.Type through is what picks the record layout and the type code
                // written.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    PutDalrinorIOUnit(LU.Type, LU as Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                // The four KeyLED codes share one writer, but unlike the Dalrinor I/O group the
                // code is not passed along. The writer can tell the four apart only through what
                // the KeyLEDUnit object itself carries.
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
                // This device may fill two consecutive records, Id and Id + 1, depending on how
                // many items it has; see PutGeneric.
                case Data.Units.LoopUnit.GenericEightInEightOut:
                    PutGeneric(LU as Data.Units.GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Repeater4585:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4471:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4460:
                    PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ExitLight:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OpticalSensor4301:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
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
                    PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OPT4401i:
                    PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OPT5401i:
                    PutOPT5401i(LU as OPT5401i, ref ssdloop.LoopUnits);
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
                    PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361ForFanControl:
                    // This case and the next use a direct cast instead of as. An object whose
                    // class does not match throws InvalidCastException here, instead of reaching
                    // the writer as null.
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
                case Data.Units.LoopUnit.WirelessMultiDetector4621:
                    PutWirelessMultiDetector4621(LU as WirelessMultiDetector4621, ref ssdloop.LoopUnits);
                    break;
                // Unknown codes are skipped without an error or log entry, so the rest of the loop
                // is still written.
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a Dalrinor I/O device record, with layout chosen by p. Every case assumes its
        /// Inputs and Outputs lists are at least as long as the indices it reads, or an
        /// ArgumentOutOfRangeException follows. SSDIndex values and Id are narrowed to UInt16, so
        /// anything above 65535 wraps silently in an unchecked context. A p that is not one of the
        /// four Dalrinor codes writes nothing.
        /// </summary>
        void PutDalrinorIOUnit(UInt32 p, Data.Units.Dalrinor.IOUnitBase LU, ref SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            // No default branch, so an unmatched p leaves even Type and Address untouched. Each
            // case writes its own type code. In case order 1200, 1201, 1202 and 1203, the codes
            // are 11, 12, 13 and 14.
            switch (p)
            {
                // 101 has one input and one output. They go into the EightIndex view together with
                // the sequence number in Index3, so this record has no DalrinorIOUnit.SequenceNumber
                // field set.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    ssdlu[LU.Id].Type = 11;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    // Only the first input and the first output are read, so extra entries in
                    // either list are ignored. An empty list throws ArgumentOutOfRangeException.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (UInt16)LU.Outputs[0].SSDIndex;
                    // SequenceNumber is narrowed to UInt16 here to fit the EightIndex slot. The
                    // other three cases assign it unconverted to DalrinorIOUnit.SequenceNumber.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (UInt16)LU.SequenceNumber;
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    // The 1201 and 1202 cases write the same layout, four inputs then four
                    // outputs, and differ only in the type code, 12 or 13. A change to one layout
                    // probably needs the same change in the other.
                    ssdlu[LU.Id].Type = 12;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    // Inputs 0 to 3 go to InputOutput1 to 4, and Outputs 0 to 3 go to InputOutput5
                    // to 8. For example, Outputs[2] lands in InputOutput7, and a list with only
                    // three outputs throws when Outputs[3] is read.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (UInt16)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (UInt16)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (UInt16)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (UInt16)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (UInt16)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (UInt16)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (UInt16)LU.Outputs[3].SSDIndex;
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    ssdlu[LU.Id].Type = 13;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (UInt16)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (UInt16)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (UInt16)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (UInt16)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (UInt16)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (UInt16)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (UInt16)LU.Outputs[3].SSDIndex;
                    break;
                // 104 has eight inputs and eight outputs, which is more than one record holds. The
                // inputs fill this record's DalrinorIOUnit slots, and the outputs spill into the
                // EightIndex view of the record at Id + 1. That next slot has to be reserved for
                // this device, and Id + 1 must still fall inside the array.
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    ssdlu[LU.Id].Type = 14;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    // Here all eight InputOutput slots of the first record take inputs, so none of
                    // them is left for outputs.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (UInt16)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (UInt16)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (UInt16)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (UInt16)LU.Inputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (UInt16)LU.Inputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (UInt16)LU.Inputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (UInt16)LU.Inputs[7].SSDIndex;
                    // Only the union of the Id + 1 record is written; its Type and Address keep
                    // whatever was there before. If Id is the last index of the array, this line
                    // throws IndexOutOfRangeException after the first record has already been
                    // filled.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (UInt16)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (UInt16)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (UInt16)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (UInt16)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (UInt16)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (UInt16)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (UInt16)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (UInt16)LU.Outputs[7].SSDIndex;
                    break;
            }
        }
        /// <summary>
        /// Writes a generic device with up to sixteen points. Items 0 to 7 go to InputOutput1 to 8
        /// of the record at Id, and items 8 to 15 go to InputOutput1 to 8 of the record at Id + 1.
        /// Items past the sixteenth are ignored. Each slot's Continue flag links it to the next
        /// slot. When item k is absent, the block for item k clears the flag of the slot before it,
        /// so the chain stops at the last item present.
        /// </summary>
        void PutGeneric(Data.Units.GenericEightInEightOut LU, ref SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            // Type code 57, Address and SequenceNumber are set only on the Id record, even when
            // items spill into the Id + 1 record.
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            #region Put Input Output1
            // An empty Items list writes nothing into slot 1. The next block still clears slot 1's
            // Continue flag, so an empty device ends up with flags cleared on slots 1 to 8 and
            // nothing else in them.
            if (LU.Items.Count > 0)
            {
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            #endregion

            #region Put Input Output2
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // Each later block for a missing item clears its own predecessor too, not just the
                // one after the last filled slot. With Count = 3, slots 1 to 3 are filled and
                // blocks 4 to 9 clear Continue on slots 3 to 8. Slots 4 to 8 keep any other
                // contents they had before this call.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            #endregion

            #region Put Input Output3
            if (LU.Items.Count > 2)
            {
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            #endregion

            #region Put Input Output4
            if (LU.Items.Count > 3)
            {
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            #endregion

            #region Put Input Output5
            if (LU.Items.Count > 4)
            {
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            #endregion

            #region Put Input Output6
            if (LU.Items.Count > 5)
            {
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            #endregion

            #region Put Input Output7
            if (LU.Items.Count > 6)
            {
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            #endregion

            #region Put Input Output8
            if (LU.Items.Count > 7)
            {
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
            #endregion

            #region Put Input Output9
            if (LU.Items.Count > 8)
            {
                // Item 9 opens the second record. When it is present, no block clears slot 8 of
                // the Id record, so that slot keeps the Continue value PutInputOutput left in it.
                // That lets the chain run on into the Id + 1 record.
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly eight items, this is the last flag the method clears. Every later
                // block checks Count > 8, which fails, so the Id + 1 record is never touched.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            #endregion

            #region Put Input Output10
            if (LU.Items.Count > 9)
            {
                // From here on the slot numbers inside the Id + 1 record are the item number minus
                // 8. For example, item index 9 (the tenth item) lands in InputOutput2.
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // From here on, a missing item clears a flag in the Id + 1 record only when the
                // device has more than 8 items, so the Id + 1 entry is written only when it is this unit's.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            #endregion

            #region Put Input Output11
            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                // Same pattern as the first record, shifted by eight. With Count = 10, items 9 and
                // 10 fill slots 1 and 2 of Id + 1, and this line clears slot 2's Continue flag.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            #endregion

            #region Put Input Output12
            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            #endregion

            #region Put Input Output13
            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                // With Count = 12, items 9 to 12 fill slots 1 to 4 of Id + 1. Blocks 13 to 16
                // clear Continue on slots 4 to 7 of that record, and slot 8 of Id + 1 is left as
                // it was.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            #endregion

            #region Put Input Output14
            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            #endregion

            #region Put Input Output15
            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            #endregion

            #region Put Input Output16
            if (LU.Items.Count > 15)
            {
                // With all sixteen items present, the method clears no Continue flag at all. Every
                // slot's flag, the last one included, is whatever PutInputOutput set.
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                // Nothing clears InputOutput8.Continue of the Id + 1 record. Unlike slot 8 of the
                // first record, no seventeenth block exists to end the chain there.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
            #endregion
        }

        #endregion
    }
}
