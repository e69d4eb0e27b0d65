/*
 * Writes each configured loop unit into the v12 SSD loop-unit table. PutLoopUnit reads the unit's
 * numeric Type and passes the unit, cast to its concrete class, to a per-type writer along with
 * the loop's LoopUnits array. Every writer shown here stores its data at the array index equal to
 * the unit's Id, and some multi-channel units also fill the entry at Id + 1, so the array's slots
 * are tied to unit addresses. The Dalrinor I/O writer picks one of several fixed layouts. The
 * generic writer builds a chained list of inputs and outputs, with PutInputOutput setting each
 * entry's kind and index.
 */
using System;

using Debug = BRARINIA.ZENRELIA.Debug;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Formula;

using SsdNS = BRARINIA.ZENRELIA.SSD.V12;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// SSD v12.00 writer
    /// </summary>
    public partial class V12 : ISSDWriter
    {
        #region Protected

        /// <summary>
        /// записывает описание устройства шлейфа в бинарный файл
        /// </summary>
        /// <param name="LU">описание устройства шлейфа</param>
        /// <param name="ssdloop">список ссылок на блоки информации в бинарном файле</param>
        protected void PutLoopUnit(LoopUnit LU, ref SsdNS.Loop ssdloop)
        {
            #region Создание подсписка, если он еще не создан
            // Runs before the dispatch because each writer below indexes ssdloop.LoopUnits by the
            // unit's Id. The array must already be long enough for that Id, and for Id + 1 when a
            // writer uses a second entry.
            SetSubLoop(LU, ref ssdloop);
            #endregion

            // LU.Type selects the writer. A type that matches no case is skipped, and nothing is
            // written for the unit. Most cases use 'as', which hands null to the writer if LU is
            // not of the expected class. The two fan-control cases use a direct cast instead,
            // which throws InvalidCastException on a mismatch.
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
                case Data.Units.LoopUnit.OpticalSensor4301:
                    PutOPT4301(LU as OPT4301, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.Repeater4585:
                    PutRepeater4585(LU as Repeater4585, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.OutputUnit4471:
                    PutOutputUnit4471(LU as SU1WithSCI4471, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361:
                    PutMIO3361(LU as MIO3361, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461:
                    PutMIO4461(LU as MIO4461, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit3361ForFanControl:
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4461ForFanControl:
                    PutIOUnit4461ForFanControl((MIO4461ForFanControl)LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.IOUnit4462:
                    PutIOUnit4462(LU as IOUnit4462, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.AddressableSounderBase3378:
                    PutASB3378(LU as ASB3378, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.AddressableSounderBase4479:
                    PutASB4479(LU as ASB4479, ref ssdloop.LoopUnits);
                    break;
                // Some labels are bare numbers rather than named constants but are matched against
                // LU.Type in the same way. A number equal to a named constant here would not
                // compile, since duplicate case values are rejected.
                case 81:
                    PutASB3379(LU as ASB3379, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4370:
                    PutSCI4370(LU as SCI4370, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.ShortCircuitIsolator4415:
                    PutSCI4415(LU as SCI4415, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.IOUnitAAFC:
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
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
                case Data.Units.LoopUnit.ExitLight:
                    PutExitLight(LU as ExitLight, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessManualCallPoint:
                    PutWirelessManualCallPoint(LU as WirelessMCP4614, ref ssdloop.LoopUnits);
                    break;
                // All four Dalrinor I/O types share one writer. The matched constant is passed
                // along because the common cast to IOUnitBase no longer tells the writer which
                // layout to use.
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    PutDalrinorIOUnit(Data.Units.LoopUnit.DalrinorIOUnit1200, LU as Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    PutDalrinorIOUnit(Data.Units.LoopUnit.DalrinorIOUnit1201, LU as Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    PutDalrinorIOUnit(Data.Units.LoopUnit.DalrinorIOUnit1202, LU as Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    PutDalrinorIOUnit(Data.Units.LoopUnit.DalrinorIOUnit1203, LU as Dalrinor.IOUnitBase, ref ssdloop.LoopUnits);
                    break;
                // The four key/LED types call one writer and pass no type value, so this method
                // supplies nothing that tells them apart.
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1207:
                    PutDalrinorKeyLEDUnit(LU as Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1208:
                    PutDalrinorKeyLEDUnit(LU as Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1209:
                    PutDalrinorKeyLEDUnit(LU as Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.DalrinorKeyLEDUnit1210:
                    PutDalrinorKeyLEDUnit(LU as Dalrinor.KeyLEDUnit, ref ssdloop.LoopUnits);
                    break;
                // This case passes LU without any cast, so the writer receives the base LoopUnit.
                case 109:
                    PutDalrinorPowerSupply1204(LU, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessSmokeDetector:
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessLAAU4645:
                    PutWirelessLAAU(LU as WirelessAlarmAcknowledgeFacilityControl, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.WirelessBaseStation:
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, ref ssdloop.LoopUnits);
                    break;
                case Data.Units.LoopUnit.GenericEightInEightOut:
                    PutGeneric(LU as GenericEightInEightOut, ref ssdloop.LoopUnits);
                    break;
                case 70:
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, ref ssdloop.LoopUnits);
                    break;
                case 114:
                    PutVisualAlarmDevice4381(LU as VisualAlarmDevice4381, ref ssdloop.LoopUnits);
                    break;
                case 82:
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, ref ssdloop.LoopUnits);
                    break;
                case 98:
                    PutLI4418(LU as LI4418, ref ssdloop.LoopUnits);
                    break;
                case 73:
                    PutMCP2333(LU as MCP2333, ref ssdloop.LoopUnits);
                    break;
                case 72:
                    PutMCP4333(LU as MCP4433, ref ssdloop.LoopUnits);
                    break;
                case 74:
                    PutAHD2340(LU as AHD2340_2341, ref ssdloop.LoopUnits);
                    break;
                case 75:
                    PutION2300(LU as ION2300, ref ssdloop.LoopUnits);
                    break;
                case 76:
                    PutOPT2304(LU as OPT2304, ref ssdloop.LoopUnits);
                    break;
                case 83:
                    PutAspectLazeer(LU as AspectLazeer, ref ssdloop.LoopUnits);
                    break;
                case 84:
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, ref ssdloop.LoopUnits);
                    break;
            }
        }

        // Dalrinor Relay8, Relay4, Relay2, Relay1

        private void PutDalrinorIOUnit(uint p, Dalrinor.IOUnitBase LU, ref SsdNS.LoopUnit[] ssdlu)
        {
            // p is the constant PutLoopUnit matched, and a value outside these four cases writes
            // nothing. Every case stores the unit at ssdlu[LU.Id] with Address equal to Id. Each
            // case reads Inputs and Outputs at fixed positions, so a unit with fewer items than a
            // case reads makes the indexer throw an out-of-range exception.
            switch (p)
            {
                #region Dalrinor Relay8
                case Data.Units.LoopUnit.DalrinorIOUnit1200:
                    // Single-channel layout: the EightIndex view holds the first input's SSD
                    // index, then the first output's SSD index, then the sequence number. Index4
                    // to Index8 are not set here.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorOneSupervisedInputOneOutput1200;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.SequenceNumber;
                    break;
                #endregion

                #region Dalrinor Relay4
                case Data.Units.LoopUnit.DalrinorIOUnit1201:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    // Eight-slot layout: InputOutput1 to 4 take inputs 0 to 3, and InputOutput5 to
                    // 8 take outputs 0 to 3. Only Index is set in each slot, unlike PutGeneric,
                    // which also sets Type and Continue through PutInputOutput.
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)(LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)(LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)(LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)(LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)(LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)(LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
                    break;
                #endregion

                #region Dalrinor Relay2
                case Data.Units.LoopUnit.DalrinorIOUnit1202:
                    // Same slot layout as the previous case; only the stored Type code differs.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorFourSupervisedInputFourOutput1202;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.SequenceNumber = LU.SequenceNumber;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput1.Index = (ushort)(LU.Inputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput2.Index = (ushort)(LU.Inputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput3.Index = (ushort)(LU.Inputs[2]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput4.Index = (ushort)(LU.Inputs[3]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput5.Index = (ushort)(LU.Outputs[0]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput6.Index = (ushort)(LU.Outputs[1]).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput7.Index = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.DalrinorIOUnit.InputOutput8.Index = (ushort)LU.Outputs[3].SSDIndex;
                    break;
                #endregion

                #region Dalrinor Relay1
                case Data.Units.LoopUnit.DalrinorIOUnit1203:
                    // The eight inputs fill all eight slots of ssdlu[LU.Id], so the eight outputs
                    // go into the EightIndex view of the following entry. ssdlu therefore needs at
                    // least LU.Id + 2 entries, and this method gives the entry at LU.Id + 1 no
                    // Type or Address.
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
                    // Example: a unit with Id 5 writes its inputs into ssdlu[5] and its outputs 0
                    // to 7 into Index1 to Index8 of ssdlu[6].
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index2 = (ushort)LU.Outputs[1].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index3 = (ushort)LU.Outputs[2].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index4 = (ushort)LU.Outputs[3].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index5 = (ushort)LU.Outputs[4].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index6 = (ushort)LU.Outputs[5].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index7 = (ushort)LU.Outputs[6].SSDIndex;
                    ssdlu[LU.Id + 1].LoopUnitUnion.EightIndex.Index8 = (ushort)LU.Outputs[7].SSDIndex;
                    break;
                #endregion

            }
        }

        /// <summary>
        /// запись универсального устройства
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        private void PutGeneric(GenericEightInEightOut LU, ref SsdNS.LoopUnit[] ssdlu)
        {
            // Type, Address and SequenceNumber are written only on the first entry. The
            // continuation entry at LU.Id + 1, used when there are more than eight items, receives
            // only InputOutput slots.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.GenericEightInputEightOutputLoopUnit;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._Generic.SequenceNumber = LU.SequenceNumber;
            // Each step writes item i into slot i + 1 when it exists; otherwise it clears Continue
            // on slot i. PutInputOutput sets Continue true on every written slot, so the cleared
            // flag marks where the chain stops. Example with 3 items: slots 1 to 3 are written
            // with Continue true. The count > 3 test then fails and slot 3's Continue becomes
            // false. The later else-branches also set Continue false on slots 4 to 8, which were
            // never filled.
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
                // With zero items, slot 1 is never written by PutInputOutput, but its Continue is
                // still cleared here. An empty unit thus ends with Continue false in slot 1 and no
                // encoded entries.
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

            // Продолжение для 9-го и прочих элементов - записываем в LU.Id + 1
            if (LU.Items.Count > 8)
            {
                // Item 9 (index 8) goes to slot 1 of the next entry, so slot 8 of the first entry
                // keeps Continue true and the chain carries on into ssdlu[LU.Id + 1].
                PutInputOutput(LU.Items[8], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput1);
            }
            else
            {
                // With exactly eight items, the chain ends at slot 8 of the first entry, and
                // ssdlu[LU.Id + 1] is not touched.
                ssdlu[LU.Id].LoopUnitUnion._Generic.InputOutput8.Continue = false;
            }
            if (LU.Items.Count > 9)
            {
                PutInputOutput(LU.Items[9], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput2);
            }
            else if (LU.Items.Count > 8)
            {
                // The extra count > 8 test means ssdlu[LU.Id + 1] is written only when the unit
                // has more than eight items. Example with 10 items: items 8 and 9 fill slots 1 and
                // 2 of ssdlu[LU.Id + 1], then Continue is cleared on slot 2 and on slots 3 to 7.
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
                // At most sixteen items are stored, eight per entry; items past index 15 are not
                // written by this method.
                PutInputOutput(LU.Items[15], ref ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput8);
            }
            else if (LU.Items.Count > 8)
            {
                // Slot 8 of the continuation entry has no clearing step of its own. Its Continue
                // changes only when PutInputOutput writes a sixteenth item there.
                ssdlu[LU.Id + 1].LoopUnitUnion._Generic.InputOutput7.Continue = false;
            }
        }

        /// <summary>
        /// Fills one SsdNS.InputOutput slot from a configuration object. It marks the slot as
        /// continuing the chain, then stores the object's kind in Type and its table position in
        /// Index. PutGeneric relies on the Continue = true set here and clears it afterwards to end
        /// the chain.
        /// </summary>
        private void PutInputOutput(EBLObject ob, ref SsdNS.InputOutput io)
        {
            // Set before the type tests, so an object that is neither an input nor an output still
            // leaves the slot marked as continuing, with Type and Index left unchanged.
            io.Continue = true;

            #region input or output or supervised
            // SupervisedInput is tested before Input, and both branches encode in the same way.
            if (ob is SupervisedInput)
            {
                SupervisedInput I = (SupervisedInput)ob;
                // A zone-line input is written as Type 2 with the SSD index of its Trigger, not
                // its own. Other inputs get Type 1 with their own index. Example: a zone-line
                // input whose Trigger has SSDIndex 12 gives Type 2, Index 12.
                if (I.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)I.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)I.SSDIndex;
                }
            }
            else if (ob is Input)
            {
                Input I = (Input)ob;
                if (I.Type.Id == Input.TypeZoneLineInput)
                {
                    io.Type = 2;
                    io.Index = (ushort)I.Trigger.SSDIndex;
                }
                else
                {
                    io.Type = 1;
                    io.Index = (ushort)I.SSDIndex;
                }
            }
            else if (ob is Output)
            {
                // Outputs are Type 0 and use the object's own SSDIndex.
                io.Type = 0;
                io.Index = (ushort)ob.SSDIndex;
            }
            #endregion
        }

        #endregion
    }
}
