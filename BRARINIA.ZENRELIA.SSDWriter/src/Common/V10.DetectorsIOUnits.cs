/*
 * Builds V10 SSD loop-unit records from configured loop units. Each Put method takes one unit and
 * writes into the array slot indexed by the unit's Id. It sets a type code and an Address equal to
 * that Id, and for most units it then copies settings into the matching member of LoopUnitUnion.
 * Most stored values are SSDIndex numbers of alarm points, algorithms, inputs and outputs,
 * narrowed to ushort or byte. The methods read no class fields and write only the fields they
 * name, so any other field in a slot keeps its earlier value.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD.Common;
using static BRARINIA.ZENRELIA.Formula.Formula;
using System;
using BRARINIA.ZENRELIA.SSD.V10;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V10 : ISSDWriter
    {
        /// <summary>
        /// The caller must size ssdlu so that LU.Id is a valid index; every Put method in this
        /// class indexes the array directly by Id, so an out-of-range Id throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 8;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            // The casts to ushort are unchecked narrowing: an SSDIndex of 70000 would be stored as
            // 4464 (70000 - 65536), so indices must already fit in 16 bits.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            // Unlike the neighbouring fields, the time channel is stored by its Id rather than by
            // an SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            if (LU.Functionality == 0 /* Он же Smoke + Heat */)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            // The smoke fields above are written for every Functionality value, but heat fields
            // depend on it. With Functionality 0 the heat alarm point and all three heat algorithm
            // fields are written, and with 1 only the algorithm fields are. With any other value
            // no heat field is touched.
            if (LU.Functionality == 0 || LU.Functionality == 1 /* Он же только Heat */)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Same layout pattern as the heat part of PutAMD4300, but for a single-purpose unit, so
        /// every field is written unconditionally.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.HeatSensor3308;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes both unit variants through the same _AAFControlUnit9914 union member; only the
        /// Type code tells them apart.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            // Any AAFCType other than eAAFCType.AAFC falls to the else branch, so new enum values
            // would be written as the 4445 type.
            if (LU.AAFCType == eAAFCType.AAFC)
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AAFControlUnit9914;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LocalAlarmAcknowledgementUnit4445;
            }
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // AAFCZone is narrowed to a byte, so a zone above 255 wraps, for example 260 becomes
            // 4.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)(LU.AAFCZone);
            // ZoneAddresses must hold at least five entries, or indexing [4] throws. Entries
            // beyond the fifth are ignored. Each zone is stored as ushort and each address as
            // byte.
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
        /// Only the type code and address are written; no union member is filled for this unit.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExternalPowerSupply3366;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
        }

        public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorPowerSupply1204; // Dalrinor Power Supply (AON 1204).
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            // Для платы SSD совместимости для Dalrinor Power Supply (AON 1204) с ZENRELIA v10/2015, v9.1 и предыдущими версиями - 
            // поля не требуются.
        }

        /// <summary>
        /// The sequence number is the only unit-specific field stored for this power supply.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExternalPowerSupplyWithIsolator4466;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Chooses between two SSD layouts based on the type of the first input. The non-EN54-13
        /// branch needs Inputs with at least two entries, Outputs with at least two, and
        /// AlarmAtShortCircuit with at least one.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            // In the EN54-13 zone-line case only the trigger's SSDIndex is stored. The second
            // input, the outputs and the short-circuit flag are not written.
            if ((LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13))
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (ushort)(LU.Id);
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit3361;
                ssdlu[LU.Id].Address = (ushort)(LU.Id);
                // Only the first element of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // AlarmPointIsInput is false only when the first input is both an alarm-point type
                // and a plain zone-line input. In every other case the input's own SSDIndex is
                // stored and the flag is true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        // For a zone-line input the alarm point is taken from the input's Trigger,
                        // not from the input itself.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }

                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }



                // The second input and both outputs are copied by position, so their order in the
                // lists decides which SSD field they land in.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }
        /// <summary>
        /// Mirrors PutMIO3361 and also writes SequenceNumber and a supervised third input. The
        /// non-EN54-13 branch therefore needs at least three Inputs.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            // In this branch the record gets the IOUnit3361EN5413 type code and union member, the
            // same values that PutMIO3361 writes. SequenceNumber is not stored here.
            if ((LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13))
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (ushort)(LU.Id);
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit4461;
                ssdlu[LU.Id].Address = (ushort)(LU.Id);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                // Inputs[2] is read only in this branch; an EN54-13 unit with fewer than three
                // inputs does not reach it.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }

        /// <summary>
        /// Requires at least one entry each in Inputs and Outputs.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExitLight9916;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Both inputs are copied by position. A unit with fewer than two inputs throws on
        /// Inputs[1].
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.TwoInputsUnit4462;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Fan-control layout for the 3361 unit. Outputs[0] becomes the main output and Outputs[1]
        /// becomes the stop-relay output, so at least two outputs are required.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnitForFanControl3361;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            // When FanControl is null, FanNumber is left untouched and keeps whatever the slot
            // held before. This differs from FanPhaseFaultInput below, which is explicitly set to
            // 0.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = (byte)LU.FanControl.SystemGlobalFanControlId;
            }
            // The phase-fault input is stored by Id narrowed to byte, with 0 written when there is
            // none.
            if (LU.FanPhaseFault != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            }
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // NormallyStopped is filled from LU.Activation, so the meaning of Activation must
            // match that SSD flag.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte, so values above 255 wrap.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Same steps as PutIOUnit3361ForFanControl, with the same null handling for FanControl and
        /// FanPhaseFault, plus a sequence number and two extra inputs.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnitForFanControl4461;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = (byte)LU.FanControl.SystemGlobalFanControlId;

            }
            if (LU.FanPhaseFault != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
            }
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // The optical and supervised inputs come from the named Input1 and Input2 properties
            // rather than from the Inputs list used elsewhere.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }
        /// <summary>
        /// Needs at least three Outputs. ABDL receives the FireDoorClosing setting.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit3364;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }
        /// <summary>
        /// Extends the PutSU2_3364 layout with an input and maximum serial resistances for the
        /// first two outputs. No resistance is stored for Outputs[2].
        /// </summary>
        public void PutSU2_4464(SU24464 LU, ref BRARINIA.ZENRELIA.SSD.V10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.Addressable2VoltageOutputUnit4464;
            ssdlu[LU.Id].Address = (ushort)(LU.Id);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.ABDL = LU.FireDoorClosing;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.Input = (ushort)LU.Input.SSDIndex;
            // Each output's MinVoltage, MaxCurrent and MinVoltageConstant are cast to int before
            // ComputeSerialResistance is called. The result is narrowed to ushort, so it wraps if
            // it exceeds 65535.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput0 = (ushort)ComputeSerialResistance((int)LU.Outputs[0].MinVoltage, (int)LU.Outputs[0].MaxCurrent, (int)LU.Outputs[0].MinVoltageConstant);
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit4464.MaxSerialResistanceOutput1 = (ushort)ComputeSerialResistance((int)LU.Outputs[1].MinVoltage, (int)LU.Outputs[1].MaxCurrent, (int)LU.Outputs[1].MinVoltageConstant);
        }
    }
}
