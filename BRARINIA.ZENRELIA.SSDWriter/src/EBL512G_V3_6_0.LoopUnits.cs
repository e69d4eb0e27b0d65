/*
 * Writes loop units into the fixed-size LoopUnits table of an SSD loop record for this writer.
 * PutLoopUnit first records the unit's sub-loop. It then switches on the unit's type code and
 * passes the unit, cast to its concrete class, to a per-type Put method, together with the loop's
 * LoopUnits array by reference. The Put methods shown here place a unit in the array slot numbered
 * by its Id, store that Id again as the address, and fill a union with the SSD indexes of the
 * unit's inputs and outputs. Layouts with more than eight entries continue into the slot at Id +
 * 1, and unit types with no case get a sub-loop but no table entry.
 */
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_6_0 : ISSDWriter
    {
        /// <summary>
        /// ssdloop is a ref parameter, so SetSubLoop and every Put method update the caller's own
        /// Loop variable. Each Put method also receives ssdloop.LoopUnits by ref and indexes it by
        /// the unit's Id. LU must not be null, because LU.Type is read for the switch.
        /// </summary>
        protected void PutLoopUnit(ZENRELIA.Data.Units.LoopUnit LU, ref ZENRELIA.SSD.V3_6_0.Loop ssdloop)
        {
            //subloop is common to all loop unit
            SetSubLoop(LU, ref ssdloop);

            // The switch compares LU.Type with the constants declared on Data.Units.LoopUnit. The
            // numbers in the trailing notes play no part in the match.
            switch (LU.Type)
            {
                #region Dalrinor
                // The power supply is the only case that passes LU without a downcast.
                case Data.Units.LoopUnit.DalrinorPowerSupply1204:// 109:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1200:// 104:
                    // All four IO unit codes share one writer and pass LU.Type along, because
                    // PutDalrinorIOUnit switches on that code again to choose the type number and
                    // slot layout. The 'as' cast yields null for a unit that is not an IOUnitBase,
                    // and the writer then throws when it reads LU.Id.
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201:// 103:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202:// 102:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203:// 101:
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:// 105:
                    // The four key/LED codes share PutDalrinorKeyLEDUnit and do not pass the type
                    // code, so any difference between them has to be read from the KeyLEDUnit
                    // object itself.
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:// 106:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:// 107:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:// 108:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                #endregion
                // From here on each case downcasts with 'as' to the class its writer expects. A
                // unit whose runtime class does not match its type code therefore reaches the
                // writer as null; no exception is raised at this point.
                case Data.Units.LoopUnit.GenericEightInEightOut:// 92:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Repeater4585://88:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4471:// 87:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4460:// 115:
                    PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ExitLight:// 86:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OpticalSensor4301:// 2:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.MultiDetectorWithCO4402://85:
                    PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400:// 78:
                    PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400i:// 96:
                    PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogPhotoelectricSmokeDetector4401:// 79:
                    PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OPT4401i:// 112:
                    PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OPT5401i:// 121:
                    PutOPT5401i(LU as OPT5401i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableDetectorBase2330:// 80:
                    // ADB 2330
                    PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.HeatSensor3308:// 3:
                    // AHD 3308
                    PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.MultiSensor4300://4:
                    PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPoint3333:// 5:
                    PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ZoneInterface2821:// 1:
                    PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361:// 6:
                    PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461: //97:
                    PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4462:// 100:
                    PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361ForFanControl://27:
                    // The two fan-control cases use a direct cast instead of 'as', so a unit of
                    // the wrong class throws InvalidCastException here instead of being passed on
                    // as null.
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461ForFanControl:// 110:
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit3364:// 8:
                    // Sound unit module
                    PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit4464:// 94:
                    PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableExternalPowerSupply3366:// 9:
                    PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.PowerSupplyWithIsolator4466:// 95:
                    PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSiren3377:// 10:
                    PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSirenWithIsolator4477:// 77:
                    PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4480:// 89:
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4482://90:
                    PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.SirenWithIsolator4487:// 93:
                    PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase4479: // 99:
                    //ASB4479
                    PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase3378:// 11:
                    PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase3379:// 81:
                    PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4370:// 12:
                    PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4415:// 91:
                    PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnitAAFC:// 28:
                    //Alarm ack.
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessLAAU4645://113:
                    PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessBaseStation://30:
                    //Wireless base station
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessSmokeDetector://31:
                    //Wireless smoke detector
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableBeacon4380: //70:
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.VisualAlarmDevice4381://114:
                    PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.EnhancedLightIndicator4383://82:
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.LI4418://98:
                    PutLI4418(LU as LI4418, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPoint2333:// 73:
                    PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPointWithIsolator4433:// 72:
                    PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.HeatDetector2340_2341://74:
                    PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.SmokeDetector2300:// 75:
                    PutION2300(LU as ION2300, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.SmokeDetector2304://76:
                    PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AspectLazeer://83:
                    PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AspectNitroGrizzle:// 84:
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessManualCallPoint:// 111:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.VAD4483:// 116:
                    PutVAD4483(LU as VAD4483, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AMD5400i:// 117:
                    PutAMD5400i(LU as AMD5400i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessBaseStation4630:// 120:
                    PutWirelessBaseStation4630(LU as AddressableBaseStationForWirelessUnits4630, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessMultiDetector4621://119:
                    PutWirelessMultiDetector4621(LU as WirelessMultiDetector4621, ref ssdloop.LoopUnits);
                    break;
                // Unknown type codes write nothing into LoopUnits, so the sub-loop set above is
                // the only change made for them.
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a Dalrinor IO unit, whose type code is p, into ssdlu. The case chooses the type
        /// number (11 to 14) and how the SSD indexes of the unit's Inputs and Outputs are packed.
        /// Every case writes slot LU.Id, and the 1203 case also writes slot LU.Id + 1, so the array
        /// must be long enough for both. The (ushort) casts assume each SSDIndex fits in 16 bits.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref ZENRELIA.SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            // A code that matches none of the four cases leaves ssdlu untouched. PutLoopUnit calls
            // this method only with the four IO unit codes.
            switch (p)
            {
                case Data.Units.LoopUnit.DalrinorIOUnit1200: //104:
                    // Type 11 uses the plain EightIndex view of the union and fills only its first
                    // three entries.
                    ssdlu[LU.Id].Type = (ushort)11; //  <type>11</type>
                    // The stored address is the same Id that is used as the array index, so the
                    // slot position and the address field agree for this unit.
                    ssdlu[LU.Id].Address = (ushort)LU.Id; // <address>4</address>
                    //Type 11 only used by 104
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;  //<in_out1_indexes>164</in_out1_indexes>                    
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex; // <in_out2_indexes>135</in_out2_indexes>
                    // Index3 holds the sequence number, not an SSD index, and is cast to ushort in
                    // the same way as the two indexes before it.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber; //  <in_out3_indexes>1</in_out3_indexes>
                    break;
                // IOPulseM3 and IOPulseM2 use the same DalrinorIOUnit layout and differ only in
                // their firmware type, 12 or 13. Slots 1-4 hold Inputs[0..3] and slots 5-8 hold
                // Outputs[0..3], so each list needs at least four entries.
                case Data.Units.LoopUnit.DalrinorIOUnit1201: //103:
                    ssdlu[LU.Id].Type = (ushort)12;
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
                case Data.Units.LoopUnit.DalrinorIOUnit1202: //102:
                    // This case matches the 1201 case line for line except for the type number 13.
                    ssdlu[LU.Id].Type = (ushort)13;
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
                case Data.Units.LoopUnit.DalrinorIOUnit1203: //101:
                    // This unit has eight inputs and eight outputs, more than one slot holds, so
                    // it takes two consecutive slots. Inputs 0-7 fill the DalrinorIOUnit view of
                    // slot LU.Id, and outputs 0-7 fill the EightIndex view of slot LU.Id + 1. Both
                    // lists therefore need at least eight entries.
                    ssdlu[LU.Id].Type = (ushort)14;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    // Here all eight DalrinorIOUnit entries hold inputs. In the 1201 and 1202
                    // cases, entries 5-8 hold outputs instead.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;

                    // Only the union of slot LU.Id + 1 is written; its Type and Address keep
                    // whatever they held. A unit whose Id is LU.Id + 1 indexes this same slot, so
                    // the final contents depend on the order in which units are put.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;


                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a generic unit of up to sixteen items across one or two slots. Items 0-7 go to
        /// InputOutput1-8 of slot LU.Id, and items 8-15 go to InputOutput1-8 of slot LU.Id + 1;
        /// items beyond index 15 are not written. Each PutInputOutput call fills one entry by ref.
        /// Continue is then set false on the last filled entry and on the unfilled entries after it
        /// in the same slot.
        /// </summary>
        private void PutGeneric(ZENRELIA.Data.Units.GenericEightInEightOut LU, ref ZENRELIA.SSD.V3_6_0.LoopUnit[] ssdlu)
        {
            // The type number 57 is written to the first slot only. When items spill into LU.Id +
            // 1, that slot's Type and Address are not set by this method.
            ssdlu[LU.Id].Type = (ushort)57;
            ssdlu[LU.Id].Address = (ushort)LU.Id; // <address>4</address>
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // Each entry is passed by ref directly into the array element, so PutInputOutput
            // changes the slot in place. With zero items nothing is filled, but InputOutput1-8 of
            // the first slot still get Continue = false from the else branches below.
            if (LU.Items.Count > 0)
            {
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }

            // From here the pattern is the same at each step. If item k exists, it fills entry k +
            // 1; otherwise entry k, the last one that could have been filled, gets Continue =
            // false.
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // Worked example with one item: InputOutput1 was just filled from Items[0], and
                // this line then sets its Continue false. The flag is written after
                // PutInputOutput, so it replaces any Continue value that call left.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            // Worked example with 3 items: InputOutput1-3 are filled. Then InputOutput3-8 of the
            // first slot get Continue = false; the second slot is left alone.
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
            // Item 8 is the first to go into the second slot. The slot at LU.Id + 1 is touched
            // only when the list has more than 8 items.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly eight items, the last entry of the first slot is set here and slot
                // LU.Id + 1 is never touched.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            // The else branches for the second slot are guarded by Count > 8, so a unit with eight
            // or fewer items makes no write to LU.Id + 1, even though those entries were not
            // filled.
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // Worked example with nine items: item 8 filled InputOutput1 of the second slot,
                // this line sets its Continue false, and the branches that follow do the same for
                // InputOutput2-7 of that slot.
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
            if (LU.Items.Count > 15)
            {
                // Item 15 is the last item stored. With exactly sixteen items every entry in both
                // slots is filled and no Continue flag is set false.
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                // Worked example with fifteen items: InputOutput7 of the second slot holds item 14
                // and is the only entry whose Continue is set false.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
    }

}
