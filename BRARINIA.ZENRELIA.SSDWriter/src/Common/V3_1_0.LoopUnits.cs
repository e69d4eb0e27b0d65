/*
 * Converts one configured loop unit into its entry, or two consecutive entries, in the loop-unit
 * array of a V3_1_0 SSD loop. PutLoopUnit first calls SetSubLoop on the loop, then switches on the
 * unit's numeric Type and passes the unit, cast to its concrete class, to a per-type writer along
 * with the loop's LoopUnits array. The writers shown here use the unit's Id both as the array
 * position and as the stored Address. The Dalrinor 1203 I/O unit, and generic units with more than
 * eight items, also write into the next slot, Id + 1. Dalrinor I/O references are stored as the
 * ushort SSDIndex of each referenced input or output object.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_1_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using Data = BRARINIA.ZENRELIA.Data;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_1_0 : BRARINIA.ZENRELIA.ISSDWriter
    {
        /// <summary>
        /// Entry point for one unit. ssdloop is passed by ref, so SetSubLoop and the writers update
        /// the caller's loop variable itself, not a local copy. Each writer gets ssdloop.LoopUnits
        /// by ref and fills the slot chosen by the unit's Id.
        /// </summary>
        protected void PutLoopUnit(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, 
                ref BRARINIA.ZENRELIA.SSD.V3_1_0.Loop ssdloop)
        {
            // Runs for every unit before the type switch, including units whose Type matches no
            // case below, so its effect on the loop does not depend on the unit's type.
            SetSubLoop(LU, ref ssdloop);
            // The switch has no default branch. A Type value not listed here writes no loop-unit
            // entry at all, and no error is raised.
            switch (LU.Type)
            {
                // The power-supply writer gets the unit uncast, as the base LoopUnit, unlike every
                // other case, which hands the writer a concrete unit class.
                case Data.Units.LoopUnit.DalrinorPowerSupply1204 :                                   //  Power supply unit
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                // The four Dalrinor I/O types 1200 to 1203 share one writer. LU.Type is passed as
                // well, because PutDalrinorIOUnit switches on it again to pick the SSD layout and
                // the number of inputs and outputs to read.
                case Data.Units.LoopUnit.DalrinorIOUnit1200 :
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201 :
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202 :
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203 :
                    PutDalrinorIOUnit(LU.Type, LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                // The four Dalrinor key LED types 1207 to 1210 share one writer. Unlike the I/O
                // writer, it is not given the type value.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207 :
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208 :
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209 :
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210 :
                    PutDalrinorKeyLEDUnit(LU as BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                // Generic eight-in eight-out units can fill two consecutive slots when they have
                // more than eight items (see PutGeneric below).
                case Data.Units.LoopUnit.GenericEightInEightOut :
                    PutGeneric(LU as BRARINIA.ZENRELIA.Data.Units.GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;

                // From here on, each case uses the `as` operator. If the unit object is not of the
                // named class, the writer receives null.
                case Data.Units.LoopUnit.Repeater4585 :
                    PutRepeater4585(LU as BRARINIA.ZENRELIA.Data.Units.Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4471 :
                    PutOutputUnit4471(LU as BRARINIA.ZENRELIA.Data.Units.SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4460 :
                    PutIOUnit4460(LU as BRARINIA.ZENRELIA.Data.Units.IO4460, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ExitLight :
                    PutExitLight(LU as BRARINIA.ZENRELIA.Data.Units.ExitLight, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OpticalSensor4301 :                                      //  Fire Detector
                    PutOPT4301(LU as BRARINIA.ZENRELIA.Data.Units.OPT4301, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.MultiDetectorWithCO4402 :                                //  Fire Detector
                    PutCODetector(LU as BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400 :
                    PutAMD4400(LU as BRARINIA.ZENRELIA.Data.Units.AMD4400, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogMultiDetector4400i :
                    PutAMD4400i(LU as BRARINIA.ZENRELIA.Data.Units.AMD4400i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AnalogPhotoelectricSmokeDetector4401 :
                    PutOPT4401(LU as BRARINIA.ZENRELIA.Data.Units.OPT4401, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OPT4401i :
                    PutOPT4401i(LU as BRARINIA.ZENRELIA.Data.Units.OPT4401i, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableDetectorBase2330 :                                       //  Analogue Analogue multi-detector
                    PutADB2330(LU as BRARINIA.ZENRELIA.Data.Units.ADB2330, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.HeatSensor3308 :                                       //  Analogue Hit Detector
                    PutAHD3308(LU as BRARINIA.ZENRELIA.Data.Units.AHD3308, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.MultiSensor4300 :
                    PutAMD4300(LU as BRARINIA.ZENRELIA.Data.Units.AMD4300, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPoint3333 :                                 //  MCU
                    PutMCP3333(LU as BRARINIA.ZENRELIA.Data.Units.MCP3333, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ZoneInterface2821 :
                    PutZI12821(LU as BRARINIA.ZENRELIA.Data.Units.ZI12821, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361 :
                    PutMIO3361(LU as BRARINIA.ZENRELIA.Data.Units.MIO3361, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461 :
                    PutMIO4461(LU as BRARINIA.ZENRELIA.Data.Units.MIO4461, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4462 :
                    PutIOUnit4462(LU as BRARINIA.ZENRELIA.Data.Units.IOUnit4462, ref ssdloop.LoopUnits);
                    break;
                // The two fan-control cases use a direct cast instead of `as`. A unit object of
                // the wrong class throws InvalidCastException here instead of reaching the writer
                // as null.
                case Data.Units.LoopUnit.IOUnit3361ForFanControl :
                    PutIOUnit3361ForFanControl((BRARINIA.ZENRELIA.Data.Units.MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461ForFanControl :
                    PutIOUnit4461ForFanControl((BRARINIA.ZENRELIA.Data.Units.MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit3364 :
                    PutSU2_3364(LU as BRARINIA.ZENRELIA.Data.Units.SU23364, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Addressable2VoltageOutputUnit4464 :
                    PutSU2_4464(LU as BRARINIA.ZENRELIA.Data.Units.SU24464, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableExternalPowerSupply3366 :
                    PutEPS3366(LU as BRARINIA.ZENRELIA.Data.Units.EPS3366, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.PowerSupplyWithIsolator4466 :
                    PutEPS4466(LU as BRARINIA.ZENRELIA.Data.Units.PowerSupplyWithIsolator4466, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSiren3377 :
                    PutASI3377(LU as BRARINIA.ZENRELIA.Data.Units.ASI3377, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSirenWithIsolator4477 :
                    PutASI4477(LU as BRARINIA.ZENRELIA.Data.Units.ASI4477, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4480 :
                    PutVisualAlarmDevice4480(LU as BRARINIA.ZENRELIA.Data.Units.VisualAlarmDevice4480, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4482 :
                    PutVisualAlarmDeviceWithSiren4482(LU as BRARINIA.ZENRELIA.Data.Units.VisualAlarmDeviceWithSiren4482, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.SirenWithIsolator4487 :
                    PutSirenWithIsolator4487(LU as BRARINIA.ZENRELIA.Data.Units.SirenWithIsolator4487, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase4479 :
                    PutASB4479(LU as BRARINIA.ZENRELIA.Data.Units.ASB4479, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase3378 :
                    PutASB3378(LU as BRARINIA.ZENRELIA.Data.Units.ASB3378, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase3379 :
                    PutASB3379(LU as BRARINIA.ZENRELIA.Data.Units.ASB3379, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4370 :
                    PutSCI4370(LU as BRARINIA.ZENRELIA.Data.Units.SCI4370, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4415 :
                    PutSCI4415(LU as BRARINIA.ZENRELIA.Data.Units.SCI4415, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnitAAFC :
                    PutIOUnitAAFC(LU as BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessLAAU4645 :
                    PutWirelessLAAU(LU as BRARINIA.ZENRELIA.Data.Units.WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessBaseStation :
                    PutWirelessBaseStation(LU as BRARINIA.ZENRELIA.Data.Units.AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessSmokeDetector :
                    PutWirelessSmokeDetector(LU as BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableBeacon4380 :
                    PutAddressableBeacon4380(LU as BRARINIA.ZENRELIA.Data.Units.AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.VisualAlarmDevice4381 :
                    PutVisualAlarmDevice4381(LU as BRARINIA.ZENRELIA.Data.Units.VisualAlarmDevice4381, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.EnhancedLightIndicator4383 :
                    PutEnhancedLightIndicator4383(LU as BRARINIA.ZENRELIA.Data.Units.EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.LI4418 :
                    PutLI4418(LU as BRARINIA.ZENRELIA.Data.Units.LI4418, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPoint2333 :
                    PutMCP2333(LU as BRARINIA.ZENRELIA.Data.Units.MCP2333, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ManualCallPointWithIsolator4433 :
                    PutMCP4333(LU as BRARINIA.ZENRELIA.Data.Units.MCP4433, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.HeatDetector2340_2341 :
                    PutAHD2340(LU as BRARINIA.ZENRELIA.Data.Units.AHD2340_2341, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.SmokeDetector2300 :
                    PutION2300(LU as BRARINIA.ZENRELIA.Data.Units.ION2300, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.SmokeDetector2304 :
                    PutOPT2304(LU as BRARINIA.ZENRELIA.Data.Units.OPT2304, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AspectLazeer :
                    PutAspectLazeer(LU as BRARINIA.ZENRELIA.Data.Units.AspectLazeer, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AspectNitroGrizzle :
                    PutAspectNitroGrizzle(LU as BRARINIA.ZENRELIA.Data.Units.AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessManualCallPoint :
                    PutWirelessManualCallPoint(LU as BRARINIA.ZENRELIA.Data.Units.WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;

                // VAD4483 is written by its own writer. It does not share the handler used for the
                // 4480 and 4482 visual alarm devices above.
                case Data.Units.LoopUnit.VAD4483 :
                    PutVAD4483(LU as BRARINIA.ZENRELIA.Data.Units.VAD4483, ref ssdloop.LoopUnits);
                    break;

            }
        }
        /// <summary>
        /// Writes the Dalrinor I/O units 1200 to 1203 into ssdlu, indexed by LU.Id. The type
        /// argument, not LU itself, chooses the layout. A type outside these four values leaves
        /// ssdlu untouched. Every input and output element is cast to EBLObject, and its SSDIndex
        /// is narrowed to ushort. The element counts each case reads are preconditions: too few
        /// entries in Inputs or Outputs makes the indexing throw partway through, after some fields
        /// of the slot have already been written.
        /// </summary>
        private void PutDalrinorIOUnit(uint type, 
                BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase LU, 
                ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // Each case sets Type and Address on slot Id, then fills the union view that matches
            // that type code. Code that reads the slot has to interpret LoopUnitUnion according to
            // Type.
            switch(type)
            {
                case Data.Units.LoopUnit.DalrinorIOUnit1200 :
                    // Address is set to Id, the same value used to pick the array slot. For
                    // example, a unit with Id 12 lands in ssdlu[12] with Address 12.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // The 1200 unit uses the EightIndex view but fills only three of its fields:
                    // Index1 holds the SSDIndex of the first input, Index2 the SSDIndex of the
                    // first output, and Index3 the sequence number. At least one input and one
                    // output must exist.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 
                        = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 
                        = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    // In this layout the sequence number is stored as a ushort index value. In the
                    // 1201 to 1203 layouts it goes into the dedicated SequenceNumber field
                    // instead.
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3
                        =(ushort)(LU.SequenceNumber);
                    break;
                // The digital output variant uses the DalrinorIOUnit layout. Slots 1 to 4 take
                // inputs 0 to 3 and slots 5 to 8 take outputs 0 to 3. Fewer than four of either
                // throws ArgumentOutOfRangeException or IndexOutOfRangeException, depending on the
                // collection type.
                case Data.Units.LoopUnit.DalrinorIOUnit1201 :
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Set before the eight indices, in the DalrinorIOUnit view of the union.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index 
                        = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index 
                        = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index 
                        = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index 
                        = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index 
                        = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index 
                        = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index 
                        = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index 
                        = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    break;
                // The 1202 case fills the same fields in the same order as 1201. Only the Type
                // code differs, so it likewise needs at least four inputs and four outputs.
                case Data.Units.LoopUnit.DalrinorIOUnit1202 :
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index 
                        = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index 
                        = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index 
                        = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index 
                        = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index 
                        = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index 
                        = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index 
                        = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index 
                        = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    break;
                // The 1203 unit needs eight inputs and eight outputs and occupies two consecutive
                // slots: its inputs go into slot Id and its outputs into slot Id + 1.
                case Data.Units.LoopUnit.DalrinorIOUnit1203 :
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorEightInputEightOutput1203;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    // All eight DalrinorIOUnit indices of slot Id hold inputs 0 to 7 here. In 1201
                    // and 1202 they hold four inputs followed by four outputs.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index 
                        = (ushort)((EBLObject)LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index 
                        = (ushort)((EBLObject)LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index 
                        = (ushort)((EBLObject)LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index 
                        = (ushort)((EBLObject)LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index 
                        = (ushort)((EBLObject)LU.Inputs[4]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index 
                        = (ushort)((EBLObject)LU.Inputs[5]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index 
                        = (ushort)((EBLObject)LU.Inputs[6]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index 
                        = (ushort)((EBLObject)LU.Inputs[7]).SSDIndex;
                    // Outputs 0 to 7 go into Index1 to Index8 of slot Id + 1, through the
                    // EightIndex view. For Id 10, inputs fill ssdlu[10] and outputs fill
                    // ssdlu[11]. Only these indices are written in the second slot; its Type and
                    // Address are left as they were. Id + 1 must be inside the array, or an
                    // IndexOutOfRangeException is thrown after slot Id has already been filled.
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index1
                        = (ushort)((EBLObject)LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index2
                        = (ushort)((EBLObject)LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index3
                        = (ushort)((EBLObject)LU.Outputs[2]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index4 
                        = (ushort)((EBLObject)LU.Outputs[3]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index5 
                        = (ushort)((EBLObject)LU.Outputs[4]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index6 
                        = (ushort)((EBLObject)LU.Outputs[5]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index7 
                        = (ushort)((EBLObject)LU.Outputs[6]).SSDIndex;
                    ssdlu[LU.Id+1].LoopUnitUnion.EightIndex.Index8 
                        = (ushort)((EBLObject)LU.Outputs[7]).SSDIndex;
                    break;
            }
        }
        /// <summary>
        /// Writes a generic unit with up to sixteen items into the _Generic view of slot Id and,
        /// for items 9 to 16, of slot Id + 1. Each present item is written by PutInputOutput. For
        /// each absent item, the Continue flag of the preceding entry is cleared. As a result, the
        /// entry of the last present item, and every entry after it in a slot that is used, ends
        /// with Continue false. Items beyond the sixteenth are ignored.
        /// </summary>
        private void PutGeneric(BRARINIA.ZENRELIA.Data.Units.GenericEightInEightOut LU, 
                ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // Type and Address are written only to slot Id, even when the items spill into Id + 1.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // The first item has no predecessor. With zero items, no entry is written by
            // PutInputOutput, and the next check clears InputOutput1.Continue.
            if(LU.Items.Count > 0)
                PutInputOutput(LU.Items[0], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1);
            // Each later check either writes item n into entry n + 1 or clears Continue on entry
            // n. With three items, entries 1 to 3 are written, and the checks for items 3 to 8
            // clear Continue on entries 3 to 8 in turn. This holds however PutInputOutput sets
            // Continue on entry 3.
            if(LU.Items.Count > 1)
                PutInputOutput(LU.Items[1], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            if(LU.Items.Count > 2)
                PutInputOutput(LU.Items[2], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            if(LU.Items.Count > 3)
                PutInputOutput(LU.Items[3], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            if(LU.Items.Count > 4)
                PutInputOutput(LU.Items[4], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            if(LU.Items.Count > 5)
                PutInputOutput(LU.Items[5], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            if(LU.Items.Count > 6)
                PutInputOutput(LU.Items[6], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            if(LU.Items.Count > 7)
                PutInputOutput(LU.Items[7], ref ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            // The ninth item (index 8) starts slot Id + 1 at its InputOutput1. With eight or fewer
            // items, InputOutput8 of slot Id is cleared instead, and slot Id + 1 is never touched.
            // With more than eight items, InputOutput8.Continue of slot Id is not cleared here, so
            // the chain runs on into slot Id + 1.
            if(LU.Items.Count > 8)
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1);
            else
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            // The else branches below write into ssdlu[LU.Id + 1] only when the unit has more than
            // eight items, that is when the slot at Id + 1 is its own.
            if(LU.Items.Count > 9)
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput1.Continue = false;
            // Same pattern as the first slot, shifted by eight. With ten items, entries 1 and 2 of
            // slot Id + 1 get items 8 and 9, and these checks clear Continue on its entries 2 to
            // 7.
            if(LU.Items.Count > 10)
                PutInputOutput(LU.Items[10], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput2.Continue = false;
            if(LU.Items.Count > 11)
                PutInputOutput(LU.Items[11], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput3.Continue = false;
            if(LU.Items.Count > 12)
                PutInputOutput(LU.Items[12], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput5);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput4.Continue = false;
            if(LU.Items.Count > 13)
                PutInputOutput(LU.Items[13], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput6);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput5.Continue = false;
            if(LU.Items.Count > 14)
                PutInputOutput(LU.Items[14], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput7);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput6.Continue = false;
            // The sixteenth item (index 15) fills InputOutput8 of slot Id + 1. No check follows
            // it, so this method never clears Continue on that last entry of slot Id + 1.
            if(LU.Items.Count > 15)
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput8);
            else if (LU.Items.Count > 8)
                ssdlu[LU.Id+1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
        }
    }
}
