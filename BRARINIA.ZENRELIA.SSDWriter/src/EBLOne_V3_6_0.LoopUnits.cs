/*
 * Fills the loop-unit table of an SSD loop record from the program's loop-unit objects.
 * PutLoopUnit handles one unit at a time: it sets the sub-loop, writes the unit's name into the
 * slot at index LU.Id, then switches on the unit's type code and hands the unit, cast to its
 * class, to a writer for that type. Each writer fills the shared LoopUnits array by index, mostly
 * with a type code, an address equal to the Id and a payload laid out for that type. The Dalrinor
 * SU3 I/O unit, and a generic unit with more than eight items, also write into slot Id + 1. For
 * those units the array must reach that far, and the unit whose Id is one higher uses the same
 * slot.
 */
using System;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using Debug = BRARINIA.ZENRELIA.Debug;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Common;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0:ISSDWriter
    {
        #region Protected Functions ---------------------------------------------- PutFunctions ---------------------------------------------

        /// <summary>
        /// Writes one loop unit into ssdloop. LU.Id is used directly as the array index, so it must
        /// lie inside ssdloop.LoopUnits or the name write throws. The name is written before the
        /// type switch. A type code that matches no case therefore leaves the slot holding the name
        /// and nothing from the switch.
        /// </summary>
        protected void PutLoopUnit(LoopUnit LU, ref LoopEBLOne ssdloop)
        {
            // Runs first, on the same loop record passed by reference, before this unit's own slot
            // is filled.
            SetSubLoop(LU, ref ssdloop);


            // Every unit gets its name here, whatever its type, because this line sits outside the
            // switch. The name goes into the Text field of the unit's own slot.
            PutString(UTF8, LU.Name, ref ssdloop.LoopUnits[LU.Id].Text, 40, true);
            // Type is switched on as uint so it can be compared with the LoopUnit type constants
            // and the bare value 109. Each case casts LU with "as", which gives null when the
            // object is not of that class. The put method is then handed null rather than the cast
            // failing here.
            switch ((uint)LU.Type)
            {
                // This case is compared with the bare value rather than a named constant. LU is
                // passed without any cast, so any conversion to a more specific class is left to
                // PutDalrinorPowerSupply1204.
                case 109:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;

                // All four Dalrinor I/O type codes go to the same writer. Only these cases also
                // pass LU.Type, because PutDalrinorIOUnit switches on it to choose the type code
                // and layout.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;

                // The four key/LED type codes share one writer and pass no type code. The writer
                // therefore gets only the object, with nothing to say which of the four codes
                // selected it.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;

                // Items are copied by position into up to sixteen entries across slots Id and Id +
                // 1. See PutGeneric for how the Continue flags mark the last item.
                case Data.Units.LoopUnit.GenericEightInEightOut:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.Repeater4585:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.OutputUnit4471:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnit4460:
                    PutIOUnit4460(LU as BRARINIA.ZENRELIA.Data.Units.IO4460, ref ssdloop.LoopUnits);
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
                    // Unlike the other cases, this one uses a direct cast through object instead
                    // of "as". If LU is not an MIO3361ForFanControl, an InvalidCastException is
                    // thrown here; no null is passed on.
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)(object)LU, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.IOUnit4461ForFanControl:
                    // Same direct cast as the case above, so a mismatched object throws here
                    // instead of reaching the writer as null.
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)(object)LU, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit3364:
                    PutSU2_3364(LU as BRARINIA.ZENRELIA.Data.Units.SU23364, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit4464:
                    PutSU2_4464(LU as BRARINIA.ZENRELIA.Data.Units.SU24464, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.AddressableExternalPowerSupply3366:
                    PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits);
                    break;

                case Data.Units.LoopUnit.PowerSupplyWithIsolator4466:
                    PutEPS4466(LU as BRARINIA.ZENRELIA.Data.Units.PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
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

                // The wireless base station has two separate codes and writers; the 4630 variant
                // is handled by a later case.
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
                    PutEnhancedLightIndicator4383(LU as BRARINIA.ZENRELIA.Data.Units.EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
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

                // This is the last case, and the switch has no default. Any other type code leaves
                // the slot with only the name.
                case Data.Units.LoopUnit.WirelessMultiDetector4621:
                    PutWirelessMultiDetector4621(LU as WirelessMultiDetector4621, ref ssdloop.LoopUnits);
                    break;
            }
        }

        #region Private Functions -------------------------------------- Put Functions ---------------------------------------

        /// <summary>
        /// Writes the Dalrinor I/O units without SCI. The type code and layout depend on p. SU1 uses
        /// the EightIndex layout, SU4 and SU2 use DalrinorIOUnit with four inputs then four outputs,
        /// and SU3 fills two slots. Every Inputs and Outputs entry read here must exist and be an
        /// EBLObject, or the indexing or the cast throws. SSDIndex is cast to ushort, so in the
        /// default unchecked context a value above 65535 wraps without warning.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // p selects both the type code and the payload layout. A value outside the four cases
            // writes nothing, not even Type or Address. LU must be non-null, because every case
            // reads LU.Id first.
            switch (p)
            {
                // SU1 uses the EightIndex layout, but only its first three entries are filled.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:  //SU1
                    // Type code 11 marks the SU1 layout, and the address is the Id truncated to
                    // ushort.
                    ssdlu[(int)LU.Id].Type = 11;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    // Only the first input and the first output are stored, so SU1 needs at least
                    // one of each.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[0]).SSDIndex;
                    // In this layout the sequence number goes into the third index and is cast to
                    // ushort. The other layouts assign it to a SequenceNumber field without a
                    // cast.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;

                    break;
                // SU4 and SU2 below write the same fields in the same order; only the type code
                // differs, 12 here and 13 there.
                case Data.Units.LoopUnit.DalrinorIOUnit1201: //SU4

                    ssdlu[(int)LU.Id].Type = 12;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    // Four inputs then four outputs fill InputOutput1 to 8. So Inputs and Outputs
                    // must each hold at least four EBLObject entries.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[3]).SSDIndex;

                    break;
                // Same payload as SU4, written under type code 13.
                case Data.Units.LoopUnit.DalrinorIOUnit1202://SU2
                    ssdlu[(int)LU.Id].Type = 13;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[3]).SSDIndex;
                    break;
                // SU3 carries eight inputs and eight outputs, more than one slot holds. Inputs
                // take all eight InputOutput positions of slot Id, and outputs go to the next
                // slot.
                case Data.Units.LoopUnit.DalrinorIOUnit1203://SU3
                    ssdlu[(int)LU.Id].Type = 14;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    // Inputs[0] to Inputs[7] map in order to InputOutput1 to 8. A list with fewer
                    // than eight entries throws partway, after the earlier entries have already
                    // been written.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[5]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[6]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Inputs[7]).SSDIndex;

                    // Outputs are written into slot Id + 1 with the EightIndex layout. For
                    // example, with Id 5, slot 5 holds the inputs and slot 6 the outputs. Type,
                    // Address and Text of slot Id + 1 are not set here.
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)((BRARINIA.ZENRELIA.Data.Units.EBLObject)LU.Outputs[7]).SSDIndex;

                    break;
            }
        }

        /// <summary>
        /// Writes a generic unit holding up to sixteen items, eight per slot: items 0 to 7 go to
        /// slot Id and items 8 to 15 to slot Id + 1. Items past index 15 are not written. Each step
        /// either writes the next item or, if that item is absent, clears the Continue flag of the
        /// previous entry, so a cleared flag follows the last item written.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Type code 57 marks the generic layout. The address is the Id, as in the other
            // writers.
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The sequence number is assigned here with no cast, and before any items are written.
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // With zero items nothing is written, but each later else branch still runs. For Count
            // 0, the Continue flags of InputOutput1 to 8 of slot Id are all cleared.
            if (LU.Items.Count > 0)
            {
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // Reached when there is at most one item, so InputOutput1 is either the only entry
                // or unused. Its Continue flag is cleared. Trace for Count 3: items 0 to 2 fill
                // InputOutput1 to 3, then the else branches clear Continue on InputOutput3 through
                // InputOutput8.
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

            // The ninth item moves to the next array slot. This happens only with more than eight
            // items, so the array needs a slot at Id + 1 only then.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // Runs when there are at most eight items. InputOutput8 of slot Id is then the
                // last or an unused entry, and slot Id + 1 is never touched. With exactly eight
                // items, this clears the flag on the eighth item itself.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // This runs only when the unit has more than eight items, so slot Id + 1 is
                // written here only when it is this unit's.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            // From here on, each else branch also checks Count > 8. When the unit has eight or
            // fewer items, all of slot Id + 1 is left alone.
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
            // The sixteenth item, at index 15, goes to InputOutput8 of slot Id + 1. No branch
            // follows it, so with sixteen items that entry's Continue flag keeps whatever
            // PutInputOutput set.
            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }


        }
        #endregion Private Functions
        #endregion Protected Functions
    }
}
