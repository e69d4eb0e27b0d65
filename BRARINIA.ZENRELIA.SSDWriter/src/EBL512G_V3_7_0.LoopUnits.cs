/*
 * Fills the loop's SSD record array with the configuration of each addressable loop unit for this
 * panel writer. PutLoopUnit calls SetSubLoop for the unit first, then picks a writer by the unit's
 * type code and hands it the loop's record array by reference. Both writers shown here fill the
 * array entry whose index is the unit's Id and copy that Id into the entry's Address. Both can
 * also write into the entry at Id + 1, so a unit with more points than one record holds takes two
 * consecutive addresses. A type code with no case leaves the record array untouched, though
 * SetSubLoop has already run.
 */
namespace BRARINIA.ZENRELIA.SSDWriter
{
    using BRARINIA.ZENRELIA.SSD;
    using BRARINIA.ZENRELIA.SSD.V3_7_0;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.Compiling;
    using BRARINIA.ZENRELIA.Common;
    using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
    using System;
    using Loop = BRARINIA.ZENRELIA.SSD.V3_7_0.Loop;
    using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit;

    /// <summary>
    /// EBL512G_V3_7_0
    /// </summary>
    public partial class EBL512G_V3_7_0 : ISSDWriter
    {

        /// <summary>
        /// Sends one data-model unit to the writer for its type. SetSubLoop runs before the switch,
        /// so it applies even to a unit whose type has no case. Most cases convert with as, which
        /// gives null when LU is not of the expected class, and the writer then receives null.
        /// </summary>
        protected void PutLoopUnit(Data.Units.LoopUnit LU, ref Loop ssdloop)
        {
            SetSubLoop(LU, ref ssdloop);
            switch (LU.Type)
            {
                // Type codes with no case end here. The unit gets no loop record from this method,
                // and nothing signals that it was skipped.
                default:
                    return;
                // Every case passes ssdloop.LoopUnits by reference, so the writer fills the loop's
                // own record array and finds the unit's entry by its Id.
                case Data.Units.LoopUnit.DalrinorPowerSupply1204: PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits); break;
                // All four Dalrinor I/O types go to one method, which switches on the type again to
                // choose the record layout.
                case Data.Units.LoopUnit.DalrinorIOUnit1200: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                // The four key/LED types also share one writer, but unlike the I/O writer it is
                // not given the type code.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.GenericEightInEightOut: PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.Repeater4585: PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OutputUnit4471: PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4460: PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ExitLight: PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OpticalSensor4301: PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.MultiDetectorWithCO4402: PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400: PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400i: PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AnalogPhotoelectricSmokeDetector4401: PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OPT4401i: PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OPT5401i: PutOPT5401i(LU as OPT5401i, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableDetectorBase2330: PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.HeatSensor3308: PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.MultiSensor4300: PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ManualCallPoint3333: PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ZoneInterface2821: PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit3361: PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4461: PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4462: PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits); break;
                // Both fan-control cases use a direct cast, so an object that is not of that class
                // throws InvalidCastException here instead of passing null on.
                case Data.Units.LoopUnit.IOUnit3361ForFanControl: PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4461ForFanControl: PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit3364: PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit4464: PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableExternalPowerSupply3366: PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.PowerSupplyWithIsolator4466: PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableSiren3377: PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableSirenWithIsolator4477: PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OutputUnit4480: PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OutputUnit4482: PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.SirenWithIsolator4487: PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableSounderBase4479: PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableSounderBase3378: PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableSounderBase3379: PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4370: PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4415: PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnitAAFC: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.WirelessLAAU4645: PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.WirelessBaseStation: PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.WirelessSmokeDetector: PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableBeacon4380: PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.VisualAlarmDevice4381: PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.EnhancedLightIndicator4383: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.LI4418: PutLI4418(LU as LI4418, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ManualCallPoint2333: PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ManualCallPointWithIsolator4433: PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.HeatDetector2340_2341: PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.SmokeDetector2300: PutION2300(LU as ION2300, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.SmokeDetector2304: PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AspectLazeer: PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AspectNitroGrizzle: PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.WirelessManualCallPoint: PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.VAD4483: PutVAD4483(LU as VAD4483, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AMD5400i: PutAMD5400i(LU as AMD5400i, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.WirelessBaseStation4630: PutWirelessBaseStation4630(LU as AddressableBaseStationForWirelessUnits4630, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.WirelessMultiDetector4621: PutWirelessMultiDetector4621(LU as WirelessMultiDetector4621, ref ssdloop.LoopUnits); break;
            }
        }

        /// <summary>
        /// p is the unit's type code, and PutLoopUnit passes LU.Type for it. Each case sets Type
        /// and Address on the entry at LU.Id and copies the SSDIndex of each input and output point
        /// into the record, cast to ushort.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref LoopUnit[] ssdlu)
        {
            switch (p)
            {
                // Reached only for a code outside the four cases. PutLoopUnit never passes such a
                // code, so in practice nothing is written here.
                default:
                    return;
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    // This type uses the EightIndex layout and not the DalrinorIOUnit layout. The
                    // sequence number goes into Index3 as a ushort.
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Only the first input and the first output are read, so the unit needs at
                    // least one of each. Any further points are not written.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                // 1201 and 1202 share one layout and differ only in the SSD type code. Inputs 0 to
                // 3 fill entries 1 to 4 and outputs 0 to 3 fill entries 5 to 8, so each unit needs
                // at least four inputs and four outputs.
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Unlike the 1200 layout, the sequence number is stored without a cast in its
                    // own field of the record.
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
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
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
                // The 1203 has eight inputs and eight outputs, which is more than one record's
                // eight entries. Input n fills entry n + 1 at LU.Id, and output n fills Index n +
                // 1 of the EightIndex view at LU.Id + 1, so the unit needs eight of each.
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    ssdlu[LU.Id].Type = (ushort)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.DalrinorEightInputEightOutput1203;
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
                    // Only the union of the following entry is written here, and its Type and
                    // Address keep whatever they held before this call. LU.Id + 1 must lie inside
                    // the array, and a unit placed at that address would share this entry with the
                    // 1203.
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
        /// Writes a generic unit whose item list is chained through the Continue flag of each
        /// entry. Items 0 to 7 go to entries 1 to 8 at LU.Id, items 8 to 15 go to entries 1 to 8 at
        /// LU.Id + 1, and any later items are not written. PutInputOutput writes each item into its
        /// entry. Each test then either writes the next item or clears Continue on the entry before
        /// it, so clearing starts at the last written entry and runs to the end of that slot.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref LoopUnit[] ssdlu)
        {
            // The type is written as a literal code, not through the SSD type enum that the
            // Dalrinor writer uses.
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first slot gets the sequence number. The second slot, when it is used, gets
            // none from this method.
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            // With zero items nothing is written, and Continue is cleared on entries 1 to 8 of the
            // first slot.
            if (LU.Items.Count > 0)
            {
                // With one item only entry 1 is written, and every later test fails, so Continue
                // is cleared on entries 1 to 8 of the first slot.
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            if (LU.Items.Count > 1)
            {
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // Each missing item clears Continue on the entry before it, so the chain of
                // entries ends at the last one written. With 3 items, entries 1 to 3 are written,
                // and Continue is cleared on entry 3 and every later entry of the first slot.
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
            // Item 8 is the first to go into the slot at LU.Id + 1, whose Type and Address this
            // method never sets. When that item exists, the else branch is skipped, so entry 8 of
            // the first slot keeps whatever Continue value PutInputOutput left in it.
            if (LU.Items.Count > 8)
            {
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly 8 items this ends the chain in the first slot; the second slot is
                // not this unit's and is left alone.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            // From here on, the else-if on Count > 8 limits clearing to units that use the second
            // slot. With 11 items, entries 1 to 3 of the second slot are written, and Continue is
            // then cleared on its entries 3 to 7.
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // This runs only with exactly 9 items. The single item in the second slot has its
                // Continue cleared, so the chain ends there.
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            // No test clears Continue on entry 8 of the second slot. With 16 or more items that
            // entry is written and nothing is cleared anywhere. With 9 to 15 items it keeps the
            // value it held before this call.
            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
    }
}
