/*
 * Writes one project loop unit into the V3_3_0 loop-unit array of an SSD loop. PutLoopUnit first
 * calls SetSubLoop on the loop, then picks a writer by the unit's Type code and hands it the
 * loop's LoopUnits array by reference. The writers shown here fill the array element whose index
 * is the unit's Id, so the array must be long enough for every Id they receive. The Dalrinor 1203
 * I/O unit, and a generic unit with more than eight items, also write into the element at Id + 1.
 * PutDalrinorIOUnit maps four Dalrinor I/O variants onto two union layouts, and PutGeneric spreads
 * up to sixteen items over one or two slots, ending each chain by clearing Continue flags.
 */
using System;
using BRARINIA.ZENRELIA.SSD;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.SSD.V3_3_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using SSD = BRARINIA.ZENRELIA.SSD.ISSD;
using ImageMagick;
using Loop = BRARINIA.ZENRELIA.SSD.V3_3_0.Loop;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Dispatches on LU.Type with no default case, so a type code not listed here gets nothing
        /// written into LoopUnits by this method; only SetSubLoop has run for it. Most cases cast
        /// with as, so a unit whose class does not match its Type code reaches its writer as null.
        /// The two fan-control cases use a direct cast, which throws InvalidCastException on a
        /// mismatch instead.
        /// </summary>
        protected void PutLoopUnit(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref Loop ssdloop)
        {
            // Runs before the switch and for every unit, including types that have no case below.
            SetSubLoop(LU, ref ssdloop);

            // The writers receive ssdloop.LoopUnits by ref, so each one writes straight into the
            // loop's own array.
            switch (LU.Type)
            {
                case Data.Units.LoopUnit.ZoneInterface2821:
                    PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.AddressableDetectorBase2330:
                    PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits);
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
                    // A direct cast here, unlike the as casts around it: a mismatched object fails
                    // at this line rather than inside the writer.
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
                case Data.Units.LoopUnit.VAD4483:
                    PutVAD4483(LU as VAD4483, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.IOUnit4460:
                    PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4471:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Repeater4585:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.GenericEightInEightOut:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4480:
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.WirelessBaseStation:
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessSmokeDetector:
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessManualCallPoint:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPointWithIsolator4433:
                    PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPoint2333:
                    PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.MultiDetectorWithCO4402:
                    PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OpticalSensor4301:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ExitLight:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;
                // The four key LED unit codes share one writer and one class. The exact code is
                // not passed on, so that writer cannot tell the four apart from this call.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    // All four I/O codes reach the same method, which picks the layout from the
                    // passed code. If the as cast yields null, the first LU.Id read inside throws
                    // NullReferenceException.
                    PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorPowerSupply1204:
                    // The only case that passes the unit uncast, as the base LoopUnit.
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
            }
        }

        /// <summary>
        /// Writes one Dalrinor I/O unit into slot LU.Id, with the address equal to the Id. The type
        /// is passed in separately because the four variants share the IOUnitBase class and differ
        /// only in layout. Each index is cast to ushort, so a value above 65535 wraps instead of
        /// failing.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            // A code other than the four handled cases matches no case, and the method then writes
            // nothing.
            switch (p)
            {
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    // 1200 uses the EightIndex view of the union. Index1 holds the first input,
                    // Index2 the first output and Index3 the sequence number. Index4 to Index8 are
                    // not written here, and LU needs at least one input and one output.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)(LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)(LU.Outputs[0]).SSDIndex;
                    // SequenceNumber is cast to ushort here, while the other variants assign it to
                    // DalrinorIOUnit.SequenceNumber without a cast.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    // 1201 stores the sequence number in the DalrinorIOUnit view, then inputs 0 to
                    // 3 in InputOutput1 to 4 and outputs 0 to 3 in InputOutput5 to 8. LU therefore
                    // needs at least four inputs and four outputs.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)(LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)(LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)(LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)(LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)(LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)(LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)(LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)(LU.Outputs[3]).SSDIndex;
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    // Same field layout as 1201; only the Type code written differs.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)(LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)(LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)(LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)(LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)(LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)(LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)(LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)(LU.Outputs[3]).SSDIndex;
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    // 1203 has eight inputs, which fill all eight InputOutput entries of slot
                    // LU.Id, so its outputs move to the following slot.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightOutput1203;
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
                    // Outputs go into the EightIndex view of slot LU.Id + 1. That slot's Type,
                    // Address and sequence number are not set here, so it only carries the output
                    // indexes. The array must have an element after LU.Id, or the index throws
                    // IndexOutOfRangeException. For example, with Id 5, inputs land in slot 5 and
                    // outputs in slot 6.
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
        /// Writes a generic unit whose items map by position. Items 0 to 7 go to InputOutput1 to 8
        /// of slot LU.Id, and items 8 to 15 go to InputOutput1 to 8 of slot LU.Id + 1. For example,
        /// item 9 lands in InputOutput2 of slot LU.Id + 1. Items past index 15 are not written
        /// anywhere.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            // Type and Address are set on slot LU.Id only; a second slot used for items 8 to 15
            // gets neither from this method.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The sequence number is also stored only in the first slot's _Generic view.
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            // With zero items no entry is written, yet every else branch below still runs and
            // clears Continue on InputOutput1 to 8 of slot LU.Id. The slot after LU.Id is not
            // touched in that case.
            if (LU.Items.Count > 0)
            {
                // PutInputOutput fills the entry passed by ref in place inside the array element.
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }

            // From here on, each step either writes item n or, when item n is missing, clears
            // Continue on entry n - 1. This ends the chain at the last real item. Every later step
            // also finds its item missing and clears Continue on its own earlier entry, through
            // InputOutput8 of the first slot, and of the second slot only for more than 8 items.
            // For example, with 3 items, entries 1 to 3 are written and Continue is cleared on
            // entries 3 to 8 of the first slot.
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // Reached only for a single item (or none), so the chain stops after the first
                // entry.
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

            // Item 8 is the first to spill into slot LU.Id + 1, so from here on the array must
            // have an element after LU.Id.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly 8 items this clears Continue on the last entry of slot LU.Id,
                // ending the chain at the first slot's final entry.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            // The second-slot steps below use else if Count > 8 rather than a plain else. For
            // eight items or fewer, slot LU.Id + 1 is never indexed, so the array need not extend
            // past LU.Id.
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // Worked case with 10 items: entries 1 and 2 of slot LU.Id + 1 are written. This
                // branch and the later ones then clear Continue on entries 2 to 7 of that slot,
                // while its InputOutput8 is left as it was.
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
            // Item 15 is the last one this method reads; a list longer than 16 stops being written
            // here.
            if (LU.Items.Count > 15)
            {
                // With 16 items, every entry of both slots is filled by PutInputOutput, and no
                // Continue flag is cleared by this method.
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                // Reached for 9 to 15 items, clearing Continue on the second slot's InputOutput7.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
    }
}
