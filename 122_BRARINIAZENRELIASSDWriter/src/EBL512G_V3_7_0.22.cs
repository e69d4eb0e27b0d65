namespace BRARINIA.ZENRELIA.SSDWriter
{
    using BRARINIA.ZENRELIA.SSD;
    using BRARINIA.ZENRELIA.SSD.V3_7_0;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.Compiling;
    using BRARINIA.ZENRELIA.Compiling.Details;
    using BRARINIA.ZENRELIA.Common;
    using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
    using System;

    /// <summary>
    /// EBL512G_V3_7_0
    /// </summary>
    public partial class EBL512G_V3_7_0 : ISSDWriter
    {

        /// <summary>
        /// Places one loop unit into ssdloop. The slot is chosen by each Put method from the unit's
        /// Id, and ssdloop is passed by ref so the writes reach the caller's struct.
        /// </summary>
        protected void PutLoopUnit(LoopUnit LU, ref Loop ssdloop)
        {
            // SetSubLoop runs before the type switch, so every unit gets its sub-loop set,
            // including types the switch does not handle.
            SetSubLoop(LU, ref ssdloop);
            switch (LU.Type)
            {
                // For an unhandled type, no slot in ssdloop.LoopUnits is written here.
                default:
                    return;
                case LoopUnitsTypes.DalrinorPowerSupply1204: PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits); break;
                // All four Dalrinor I/O types go to one method, which switches on the type again to
                // choose the record layout.
                case LoopUnitsTypes.DalrinorInput4: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorInput3Output1: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorInput2Output2: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorInput1Output3: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorKeyLED5: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorKeyLED6: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorKeyLED7: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.DalrinorKeyLED8: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.EightInEightOut: PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.Repeater4585: PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.OutputUnit4471: PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.IOUnit4460: PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ExitLight: PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.OPT4301: PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.COMultiDetector: PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AMD4400: PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AMD4400i: PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.OPT4401: PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.OPT4401i: PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.OPT5401i: PutOPT5401i(LU as OPT5401i, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ADB2330: PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AHD3308: PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AMD4300: PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.MCP3333: PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ZI12821: PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.MultiIO3361: PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.MultiIO4461: PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.IOUnit4462: PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits); break;
                // These two cases use a direct cast, which throws InvalidCastException if LU is
                // not of that class. The other cases use as, which gives null on a mismatch.
                case LoopUnitsTypes.MultiIO3361ForFanControl: PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.MultiIO4461ForFanControl: PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.SU2_3364: PutSU2_3364(LU as SU23364, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.SU2_4464: PutSU2_4464(LU as SU24464, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.EPS3366: PutEPS3366(LU as EPS3366, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.EPS4466: PutEPS4466(LU as PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ASI3377: PutASI3377(LU as ASI3377, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ASI4477: PutASI4477(LU as ASI4477, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.VisualAlarmDevice4480: PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.VisualAlarmDeviceWithSiren4482: PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.SirenWithIsolator4487: PutSirenWithIsolator4487(LU as SirenWithIsolator4487, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ASB4479: PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ASB3378: PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ASB3379: PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.SCI4370: PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.SCI4415: PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.SCI4415AAFC: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.WirelessAlarmAcknowledgeFacilityControl: PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AddressableBaseStationForWirelessUnits4610: PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.WirelessSmokeDetector: PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AddressableBeacon4380: PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.VisualAlarmDevice4381: PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.EnhancedLightIndicator4383: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.LI4418: PutLI4418(LU as LI4418, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.MCP2333: PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.MCP4333: PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AHD2340: PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.ION2300: PutION2300(LU as ION2300, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.OPT2304: PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AspectLazeer: PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AspectNitroGrizzle: PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.WirelessManualCallPoint: PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.VisualAlarmDevice4483: PutVAD4483(LU as VAD4483, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.AMD5400i: PutAMD5400i(LU as AMD5400i, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.WirelessBaseStation4630: PutWirelessBaseStation4630(LU as AddressableBaseStationForWirelessUnits4630, ref ssdloop.LoopUnits); break;
                case LoopUnitsTypes.WirelessMultiDetector: PutWirelessMultiDetector4621(LU as WirelessMultiDetector4621, ref ssdloop.LoopUnits); break;
            }
        }

        /// <summary>
        /// p is the LoopUnitsTypes value of the unit. A value not listed here writes nothing.
        /// </summary>
        private void PutDalrinorIOUnit(uint p, IOUnitBase LU, ref LoopUnit[] ssdlu)
        {
            switch (p)
            {
                default:
                    return;
                case LoopUnitsTypes.DalrinorInput4:
                    // This type uses the EightIndex layout and not the DalrinorIOUnit layout. The
                    // sequence number goes into Index3 as a ushort.
                    ssdlu[LU.Id].Type = SSDLoopUnitType.DalrinorInput4;
                    // The address stored is the slot index itself, narrowed to ushort.
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Inputs and Outputs must each hold at least one entry, or the index throws.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                case LoopUnitsTypes.DalrinorInput3Output1:
                    ssdlu[LU.Id].Type = SSDLoopUnitType.Brook3Inputs1Output;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // In this layout, inputs 0 to 3 go into InputOutput1 to 4 and outputs 0 to 3
                    // go into InputOutput5 to 8. Inputs and Outputs must each hold at least four
                    // entries.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    // SSDIndex is narrowed to ushort, so a value above 65535 keeps only its low 16
                    // bits.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
                    break;
                case LoopUnitsTypes.DalrinorInput2Output2:
                    ssdlu[LU.Id].Type = SSDLoopUnitType.Brook2Inputs2Outputs;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Same field order as the previous case. Inputs and Outputs must each hold at
                    // least four entries.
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
                case LoopUnitsTypes.DalrinorInput1Output3:
                    ssdlu[LU.Id].Type = SSDLoopUnitType.Brook1Inputs3Outputs;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // All eight fields of the first slot take inputs 0 to 7. Outputs 0 to 7 go to
                    // the next slot, so Inputs and Outputs must each hold at least eight entries.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)LU.Inputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)LU.Inputs[3].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)LU.Inputs[4].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)LU.Inputs[5].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Inputs[6].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Inputs[7].SSDIndex;
                    // The outputs of this type go into the next slot, LU.Id + 1, so the unit takes
                    // two consecutive slots and LU.Id + 1 must be inside the array. This method
                    // writes no Type or Address into that second slot.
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
        /// Writes a generic unit with up to sixteen input or output items spread over two slots,
        /// eight per slot, in list order.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref LoopUnit[] ssdlu)
        {
            // The type code is written as the literal 57 and not through SSDLoopUnitType.
            ssdlu[LU.Id].Type = 57;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The sequence number is written only into the first slot.
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;

            // With zero items nothing is written, and Continue is cleared on entries 1 to 8 of the
            // first slot and entries 1 to 7 of the second.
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
                // Each missing item clears Continue on the entry before it, so the chain of
                // entries ends at the last one written. With 3 items, entries 1 to 3 are written,
                // and Continue is cleared on entry 3 and every later entry through the second
                // slot's entry 7.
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
            if (LU.Items.Count > 8)
            {
                // Items 8 to 15 go into the second slot, LU.Id + 1, so this unit takes two
                // consecutive slots when it has more than eight items. LU.Id + 1 must then be
                // inside the array.
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly 8 items this ends the chain in the first slot. The first entry of
                // the second slot is then cleared by the next test.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }

            if (LU.Items.Count > 10)
            {
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (LU.Items.Count > 11)
            {
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (LU.Items.Count > 12)
            {
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }

            if (LU.Items.Count > 13)
            {
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (LU.Items.Count > 14)
            {
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }

            if (LU.Items.Count > 15)
            {
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                // The second slot's InputOutput8 never has its Continue touched here, so any item
                // beyond the sixteenth is not written.
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
    }
}
