/*
 * Translates configured loop units into fixed-layout entries of an SSD loop's LoopUnits array.
 * Each unit gets one slot at the index given by its Id, and some types also get a second slot at
 * Id+1. PutLoopUnit first calls SetSubLoop on the loop, then picks a writer by the unit's Type
 * code and hands it the unit, cast to its concrete class, along with the loop's array by
 * reference. The writers shown here fill in an SSD type code, an address equal to Id, and the SSD
 * indexes of the unit's inputs and outputs. The Dalrinor I/O writer chooses one of four layouts
 * from the Type it is given, and the generic writer spreads up to sixteen items over two slots and
 * clears Continue flags past the last item.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD.V3_2_0;
using Enum = System.Enum;
using Loop = BRARINIA.ZENRELIA.SSD.V3_2_0.Loop;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_2_0 : ISSDWriter
    {
        /// <summary>
        /// LU.Type must match LU's runtime class. Where it doesn't, the cases that use 'as' hand
        /// the writer a null, while the two fan-control cases use a direct cast, which throws
        /// InvalidCastException instead.
        /// </summary>
        protected void PutLoopUnit(Data.Units.LoopUnit LU, ref Loop ssdloop)
        {
            // SetSubLoop runs before the type switch and for every unit, including types that fall
            // through to default, so it takes effect even when no loop-unit entry is written.
            SetSubLoop(LU, ref ssdloop);
            switch (LU.Type)
            {
                case Data.Units.LoopUnit.OpticalSensor4301: PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.HeatSensor3308: PutAHD3308(LU as AHD3308, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.MultiSensor4300: PutAMD4300(LU as AMD4300, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ManualCallPoint3333: PutMCP3333(LU as MCP3333, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ZoneInterface2821: PutZI12821(LU as ZI12821, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit3361: PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4461: PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4462: PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits); break;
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
                case Data.Units.LoopUnit.AnalogPhotoelectricSmokeDetector4401: PutOPT4401(LU as OPT4401, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OPT4401i: PutOPT4401i(LU as OPT4401i, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.IOUnit4460: PutIOUnit4460(LU as IO4460, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AddressableDetectorBase2330: PutADB2330(LU as ADB2330, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400: PutAMD4400(LU as AMD4400, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400i: PutAMD4400i(LU as AMD4400i, ref ssdloop.LoopUnits); break;       
                case Data.Units.LoopUnit.MultiDetectorWithCO4402: PutCODetector(LU as MultiDetectorWithCO4402, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.OutputUnit4471: PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.Repeater4585: PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.ExitLight: PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.GenericEightInEightOut: PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits); break;
                // The four DalrinorInput types share one writer. The Type is passed along because
                // IOUnitBase alone doesn't tell the writer which slot layout to use.
                case Data.Units.LoopUnit.DalrinorIOUnit1200: PutDalrinorIOUnit(LU.Type,LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203: PutDalrinorIOUnit(LU.Type, LU as IOUnitBase, ref ssdloop.LoopUnits); break;
                // The four DalrinorKeyLED types share one writer and get no Type argument, so they
                // all take the same layout.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210: PutDalrinorKeyLEDUnit(LU as KeyLEDUnit, ref ssdloop.LoopUnits); break;
                // The power supply writer receives LU uncast, as the base Data.Units.LoopUnit,
                // unlike every other case in this switch.
                case Data.Units.LoopUnit.DalrinorPowerSupply1204: PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits); break;
                // Type codes without a case leave ssdloop.LoopUnits untouched and raise no error.
                default: 
                    break;
            }
        }

        /// <summary>
        /// Writes a Dalrinor I/O unit at ssdlu[LU.Id], with p choosing the layout. Inputs and Outputs
        /// must hold at least as many entries as the chosen case reads: 1 and 1 for DalrinorInput1, 4
        /// and 4 for DalrinorInput2 and 3, and 8 and 8 for DalrinorInput4. A p outside these four
        /// writes nothing.
        /// </summary>
        private void PutDalrinorIOUnit(uint p,IOUnitBase LU, ref LoopUnit[] ssdlu)
        {
          
            // Every case indexes ssdlu with LU.Id directly, so Id must be a valid index into the
            // array, and the 1203 case also needs Id+1 to be one.
            switch (p)
            {
                
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    // The single-input, single-output layout uses the EightIndex view. Index1
                    // holds the input's SSD index, Index2 holds the output's, and Index3 holds the
                    // sequence number cast to ushort. The other three cases store SequenceNumber
                    // uncast in the DalrinorIOUnit view.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
                    // Address is set to the same Id that picks the slot, so a unit's slot position
                    // and its written address always agree.
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    // DalrinorInput2 and DalrinorInput3 write the same fields and differ only in Type.
                    // In both, InputOutput1 to 4 take inputs 0 to 3 and InputOutput5 to 8 take
                    // outputs 0 to 3.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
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
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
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
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    // DalrinorInput4 needs two consecutive slots. Its eight inputs go into slot Id,
                    // and its eight outputs go into slot Id+1.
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
                    // Slot Id+1 gets only its eight EightIndex values here, and this method sets
                    // neither its Type nor its Address. For example, Id 10 puts inputs 0 to 7 into
                    // InputOutput1 to 8 of slot 10 and outputs 0 to 7 into Index1 to Index8 of
                    // slot 11.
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
        /// Items 0 to 7 fill InputOutput1 to 8 of slot Id in order, and items 8 to 15 fill
        /// InputOutput1 to 8 of slot Id+1. Items past the sixteenth are ignored. Slot Id+1 is
        /// touched only when there are more than 8 items, and as in the 1203 layout, its Type and
        /// Address are not set here.
        /// </summary>
        private void PutGeneric(GenericEightInEightOut LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // Each check below writes item k into InputOutput k+1 when there are more than k
            // items. Otherwise it clears Continue on InputOutput k of the same slot, the entry
            // just before the one that would hold item k. Because every later check fails too, all
            // entries from the item count onward get Continue cleared. With 3 items, items 0 to 2
            // land in InputOutput1 to 3, and InputOutput3 through InputOutput8 of slot Id have
            // Continue cleared.
            if (LU.Items.Count > 0)
            { 
                this.PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            }
            if (LU.Items.Count > 1)
            {
                this.PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            }
            else
            {
                // This branch runs when there is at most one item. With no items it still clears
                // InputOutput1, even though the first check wrote nothing there, and the following
                // branches then clear InputOutput2 to 8 as well.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            if (LU.Items.Count > 2)
            {
                this.PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (LU.Items.Count > 3)
            {
                this.PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (LU.Items.Count > 4)
            {
                this.PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            if (LU.Items.Count > 5)
            {
                this.PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (LU.Items.Count > 6)
            {
                this.PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            if (LU.Items.Count > 7)
            {
                this.PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
            // Item 8 is the first that goes to slot Id+1. With 8 or fewer items, the else branch
            // here is what clears Continue on InputOutput8 of slot Id. With exactly 8 items, that
            // is the only Continue cleared by the whole method.
            if (LU.Items.Count > 8)
            {
                this.PutInputOutput(LU.Items[8], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            if (LU.Items.Count > 9)
            {
                this.PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // This branch writes slot Id+1 only when there are exactly 9 items; with 8 or fewer
                // slot Id+1 is not this unit's and is left alone.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            }
            // From here on the else branches also require more than 8 items, so slot Id+1 is never
            // written for units with 8 or fewer items. With 12 items, items 8 to 11 go to
            // InputOutput1 to 4 of slot Id+1, and InputOutput4 to 7 of that slot get Continue
            // cleared.
            if (LU.Items.Count > 10)
            {
                this.PutInputOutput(LU.Items[10], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            }
            if (LU.Items.Count > 11)
            {
                this.PutInputOutput(LU.Items[11], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            }
            if (LU.Items.Count > 12)
            {
                this.PutInputOutput(LU.Items[12], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            }
            if (LU.Items.Count > 13)
            {
                this.PutInputOutput(LU.Items[13], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            }
            if (LU.Items.Count > 14)
            {
                this.PutInputOutput(LU.Items[14], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            }
            // InputOutput8 of slot Id+1 has no clearing branch. With 9 to 15 items, clearing stops
            // at InputOutput7 of that slot, and with 16 or more items no Continue flag is cleared
            // at all.
            if (LU.Items.Count > 15)
            {
                this.PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }
    }
}
