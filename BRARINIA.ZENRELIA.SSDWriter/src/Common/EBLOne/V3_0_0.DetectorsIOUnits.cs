/*
 * Fills slots of a LoopUnit array from configuration objects for detectors, I/O units, power
 * supplies, exit lights and alarm acknowledge units. Each Put method picks the slot at index
 * LU.Id, sets a numeric Type code and sets Address to that same Id, then writes device fields into
 * one member of LoopUnitUnion. Most field values are the SSDIndex of a linked alarm point,
 * algorithm, input or output, narrowed to ushort or byte. The caller owns the array and must size
 * it so every Id is a valid index. Each method writes only its own slot and only the fields it
 * names, so other fields keep whatever they held before.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    using LoopUnit = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit;

    public partial class V3_0_0 : ISSDWriter
    {
        /// <summary>
        /// Unlike the other detectors here, algorithms are written as a small ordinal rather than
        /// an SSDIndex. Ids 37, 38 and 39 map to 0, 1 and 2 for both the regular and the
        /// alternative algorithm. Example: regular Id 38 and alternative Id 39 give Algorithm 1 and
        /// AltAlgorithm 2, or 5 and 0 in learning mode.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnit[] ssdlu)
        {
            // The default of 0 also covers Ids the switch does not match: an Id of 40 is written
            // as 0, the same as 37.
            int usedAlgorithmId = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id) {
                case 37:
                    usedAlgorithmId = 0;
                    break;

                case 38:
                    usedAlgorithmId = 1;
                    break;

                case 39:
                    usedAlgorithmId = 2;
                    break;
            }

            int altAlgorithmId = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id) {
                case 37:
                    altAlgorithmId = 0;
                    break;

                case 38:
                    altAlgorithmId = 1;
                    break;

                case 39:
                    altAlgorithmId = 2;
                    break;
            }

            // This check runs after both switches so that learning mode overrides whatever they
            // chose.
            if (LU.AlgorithmData.LearningMode) {
                usedAlgorithmId = 5;
                altAlgorithmId = 0;
            }

            ssdlu[LU.Id].Type = (ushort)23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)usedAlgorithmId;

            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)altAlgorithmId;
            // The alternative time channel is written from the data even in learning mode, when
            // AltAlgorithm has been forced to 0.
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Type 41. Writes the alarm point's SSDIndex and the external line flag as it stands.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Type 8. Smoke fields are always written. Functionality decides the heat fields: 0 writes
        /// the heat alarm point and heat algorithms, 1 writes only the heat algorithms, and any
        /// other value writes no heat fields.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)8;
            ssdlu[LU.Id].Address = (ushort)LU.Id;


            // Functionality goes into the union's own Type field, not the slot's outer Type, which
            // stays 8.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            if (LU.Functionality == 0) {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            if (LU.Functionality == 0 || LU.Functionality == 1) {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Type 1. Regular and alternative algorithms are written by SSDIndex, plus the alternative
        /// time channel Id.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)1;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            // Only AAFC gives type 26. Every other AAFC type gives type 54.
            // Both fill the same _AAFControlUnit9914 layout.
            if (LU.AAFCType == eAAFCType.AAFC) {
                ssdlu[LU.Id].Type = (ushort)26;
            }
            else {
                ssdlu[LU.Id].Type = (ushort)54;
            }
                
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // The acknowledge zone is narrowed to byte, while the zones of the five linked zone
            // addresses are kept as ushort.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;

            // ZoneAddresses must hold at least five entries, because indexes 0 to 4 are read with
            // no check and fewer entries throw. Each Address is cast to byte, so a value of 300
            // would become 44 unless overflow checking is on.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[0].Address;

            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[1].Address;

            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[2].Address;

            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[3].Address;

            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Follows the same five-slot pattern as PutIOUnitAAFC, but it always uses type 65 and the
        /// _WirelessLAAU4645 layout, with no split by subtype.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)65;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte)LU.ZoneAddresses[0].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte)LU.ZoneAddresses[1].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte)LU.ZoneAddresses[2].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte)LU.ZoneAddresses[3].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Type 5. Only Type and Address are set, and no union fields are written.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)5;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Takes the data-side loop unit base type, fully qualified because the LoopUnit alias
        /// above names the SSD slot type. Type 15, with only Type and Address set.
        /// </summary>
        public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)15;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Type 56. Only the sequence number is written into the union.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)56;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// If the first input's type Id is 29, the slot becomes type 55 with the
        /// _IOUnit3361EN5413SSD layout, and only the first input's trigger is written. Otherwise it
        /// becomes type 3, which needs at least two inputs and two outputs.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29) {
                ssdlu[LU.Id].Type = (ushort)55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else {
                ssdlu[LU.Id].Type = (ushort)3;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                // Only the first entry of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // Only an alarm-point-type input with type Id 16 links to its trigger's SSDIndex,
                // with AlarmPointIsInput false. Every other case writes the input's own SSDIndex
                // and sets the flag true. That is why both else branches write the same values.
                if (LU.Inputs[0].IsAlarmPointType) {
                    if (LU.Inputs[0].Type.Id == 16) {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                    else {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                }
                else {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
            
                // The second input is written by its own SSDIndex, whatever its type.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;

                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }

        /// <summary>
        /// Type Id 29 on the first input gives the same type 55 slot as PutMIO3361, using the 3361
        /// layout. Otherwise the slot is type 61 and adds a sequence number and a third input, so
        /// Inputs then needs three entries.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29) {
                ssdlu[LU.Id].Type = (ushort)55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else {
                ssdlu[LU.Id].Type = (ushort)61;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                if (LU.Inputs[0].IsAlarmPointType) {
                    if (LU.Inputs[0].Type.Id == 16) {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                    else {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                }
                else {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;

                // The third input becomes the supervised input.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }

        /// <summary>
        /// ExitLight and EmergencyLight share type 45. MXE is type 67 and writes only the input,
        /// MXER is 68 and MXL is 66. All four layouts use the ExitLight union member. A LightType
        /// outside these cases leaves the slot untouched, including Type and Address.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            switch (LU.LightType) {
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (ushort)45;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;

                case ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = (ushort)67;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    break;

                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = (ushort)68;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;

                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = (ushort)66;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Type 20. Writes two inputs by SSDIndex plus the sequence number, so Inputs needs two
        /// entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)20;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Type 25. Fan settings are copied into the _IOUnitForFanControl3361 layout, and the two
        /// outputs become the run output and the stop relay output.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)25;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // With no fan control, FanNumber is not written and keeps its previous value. A
            // missing phase fault, by contrast, is written as 0.
            if (LU.FanControl != null) {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault != null) {
                // The phase fault input is stored by its Id narrowed to byte, not by an SSDIndex.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            }

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // NormallyStopped takes its value from Activation as it stands.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // The fault detection time is narrowed to byte, so only values up to 255 are stored
            // unchanged.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }
    }
}
