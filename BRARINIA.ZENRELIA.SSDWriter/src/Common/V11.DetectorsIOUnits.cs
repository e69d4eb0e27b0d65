/*
 * Copies each loop unit's configuration into the slot of the SSD V11 loop unit array whose index
 * is the unit's Id. Each Put method writes a numeric Type code and an Address, then fills the
 * matching member of LoopUnitUnion with SSD indexes of alarm points, algorithms, inputs and
 * outputs, or with flags and sequence numbers. The methods share no state and do not depend on
 * each other; the caller picks one per unit and passes the same array by ref. Every method needs
 * LU.Id to be a valid index into ssdlu. Union fields that a method does not assign keep whatever
 * the slot already held.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// SSD V11のLibraryWriter
    /// </summary>
    public partial class V11 : ISSDWriter
    {
        public void PutAMD4300(AMD4300 LU,ref SSD.V11.LoopUnit[] ssdlu)
        {
            // Type and Address are written first. Address is the same Id that selects the slot,
            // narrowed with ToUShort, so a unit with Id 7 lands in ssdlu[7] with Address 7.
            ssdlu[LU.Id].Type = 8;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = LU.SmokeAlarmPoint.SSDIndex.ToUsUint();
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex.ToUsUint();
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex.ToUsUint();
            // The alternative time channel is stored by its own Id, not by an SSDIndex like the
            // alarm point and the algorithms above.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id.ToUsUint();

            // Only Functionality 0 gets a heat alarm point. With Functionality 1, the heat
            // algorithms below are still written but HeatAlarmPoint is left as it was. With any
            // other value, for example 2, only the smoke fields are set.
            if (LU.Functionality is 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = LU.HeatAlarmPoint.SSDIndex.ToUsUint();
            }

            // Functionality 0 and 1 both write the three heat algorithm fields. The heat algorithm
            // data is read only on this path, so other Functionality values never touch
            // HeatAlgorithmData.
            if (LU.Functionality is 0 or 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex.ToUsUint();
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex.ToUsUint();
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id.ToUsUint();
            }
        }



        /// <summary>
        /// AHD3308のデータ部分を書き込みます。
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // Follows the same pattern as the smoke half of PutAMD4300: one alarm point, a regular
            // and an alternative algorithm, and a time channel written by Id.
            ssdlu[LU.Id].Type = 1;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = LU.AlarmPoint.SSDIndex.ToUsUint();
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = LU.AlgorithmData.RegularAlgorithm.SSDIndex.ToUsUint();
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = LU.AlgorithmData.AlternativeAlgorithm.SSDIndex.ToUsUint();
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id.ToUsUint();
        }


        /// <summary>
        /// AAFCのデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">AAFCのインスタンスを指定します。</param>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // Two Type codes share one layout. eAAFCType.AAFC gives 26, and any other AAFCType
            // value gives 54. Both then fill the same _AAFControlUnit9914 member.
            if (LU.AAFCType is eAAFCType.AAFC)
            {
                ssdlu[LU.Id].Type = 26;
            }
            else
            {
                ssdlu[LU.Id].Type = 54;
            }

            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            // AAFCZone is narrowed to a byte, while each zone below is narrowed to a ushort.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = LU.AAFCZone.ToByte();
            // ZoneAddresses must hold at least five entries. Entries 0 through 4 map in order to
            // Zone1/Address1 through Zone5/Address5, and any entries beyond the fifth are not
            // written.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = LU.ZoneAddresses[0].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = LU.ZoneAddresses[0].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = LU.ZoneAddresses[1].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = LU.ZoneAddresses[1].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = LU.ZoneAddresses[2].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = LU.ZoneAddresses[2].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = LU.ZoneAddresses[3].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = LU.ZoneAddresses[3].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = LU.ZoneAddresses[4].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = LU.ZoneAddresses[4].Address.ToByte();
        }


        /// <summary>
        /// 無線LAAUのデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">無線LAAUのインスタンスを指定します。</param>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // Uses the same zone and address layout as PutIOUnitAAFC, but the Type code is fixed
            // at 65 and the data goes into the _WirelessLAAU4645 member.
            ssdlu[LU.Id].Type = 65;

            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = LU.AAFCZone.ToByte();
            // As with the wired variant, five ZoneAddresses entries are read by fixed index.
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = LU.ZoneAddresses[0].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = LU.ZoneAddresses[0].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = LU.ZoneAddresses[1].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = LU.ZoneAddresses[1].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = LU.ZoneAddresses[2].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = LU.ZoneAddresses[2].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = LU.ZoneAddresses[3].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = LU.ZoneAddresses[3].Address.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = LU.ZoneAddresses[4].Zone.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = LU.ZoneAddresses[4].Address.ToByte();
        }





        /// <summary>
        /// ループ機器EPS3366のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">ループ機器EPS3366のインスタンスを指定します。</param>
        public void PutEPS3366(EPS3366 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // Only Type and Address are written for this unit, and no union member is filled.
            ssdlu[LU.Id].Type = 5;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
        }

        /// <summary>
        /// Dalrinor Power Supply 1204のデータ部分を書き込みます。
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // Only Id is read here, so the parameter can be the base LoopUnit type.
            ssdlu[LU.Id].Type = 15;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
        }

        /// <summary>
        /// ループ機器4466のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">ループ機器4466のインスタンスを指定します。</param>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 56;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            // The sequence number is the only unit-specific field, narrowed to a ushort.
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = LU.SequenceNumber.ToUShort();
        }

        /// <summary>
        /// 入出力ユニットMIO3361のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">入出力ユニットMIO3361のインスタンスを指定します。</param>
        public void PutMIO3361(MIO3361 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // When the first input's type Id is 29, the unit is written as a different record,
            // Type 55 in _IOUnit3361EN5413SSD. That record holds only the SSD index of input 0's
            // trigger. None of the IOUnit3361 fields below are set in that case, and Inputs[1] and
            // Outputs are not read.
            if (LU.Inputs[0].Type.Id is 29)
            {
                ssdlu[LU.Id].Type = 55;
                ssdlu[LU.Id].Address = LU.Id.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = LU.Inputs[0].Trigger.SSDIndex.ToUShort();
            }
            else
            {
                ssdlu[LU.Id].Type = 3;
                ssdlu[LU.Id].Address = LU.Id.ToUShort();
                // Only the first element of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // This chooses what AlarmPoint refers to, and AlarmPointIsInput records the
                // choice. An alarm-point-type input whose type Id is not 16 stores its own
                // SSDIndex with the flag true. An alarm-point-type input of type 16 stores its
                // Trigger's SSDIndex with the flag false. A non-alarm-point input stores its own
                // SSDIndex with the flag true. So only the type 16 case points at the trigger.
                if (LU.Inputs[0].IsAlarmPointType is true)
                {
                    if (LU.Inputs[0].Type.Id is not 16)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = LU.Inputs[0].SSDIndex.ToUShort();
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = LU.Inputs[0].Trigger.SSDIndex.ToUShort();
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = LU.Inputs[0].SSDIndex.ToUShort();
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // Needs at least two inputs and two outputs. The second input and both outputs are
                // stored by SSD index.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = LU.Inputs[1].SSDIndex.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = LU.Outputs[0].SSDIndex.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = LU.Outputs[1].SSDIndex.ToUShort();
            }
        }

        /// <summary>
        /// 入出力ユニット4461のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">入出力ユニットMIO4461のインスタンスを指定します。</param>
        public void PutMIO4461(MIO4461 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // The type 29 case writes exactly what PutMIO3361 writes, Type 55 in the
            // _IOUnit3361EN5413SSD member, so both unit models produce the same record there.
            if (LU.Inputs[0].Type.Id is 29)
            {
                ssdlu[LU.Id].Type = 55;
                ssdlu[LU.Id].Address = LU.Id.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = LU.Inputs[0].Trigger.SSDIndex.ToUShort();
            }
            else
            {
                // The rest of the method mirrors PutMIO3361 with Type 61 and the IOUnit4461
                // member, and adds SequenceNumber.
                ssdlu[LU.Id].Type = 61;
                ssdlu[LU.Id].Address = LU.Id.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = LU.SequenceNumber.ToUShort();

                // Uses the same three-way choice between the input's own index and its trigger's
                // index as in PutMIO3361. Only an alarm-point-type input of type 16 clears
                // AlarmPointIsInput.
                if (LU.Inputs[0].IsAlarmPointType is true)
                {
                    if (LU.Inputs[0].Type.Id is not 16)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = LU.Inputs[0].SSDIndex.ToUShort();
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = LU.Inputs[0].Trigger.SSDIndex.ToUShort();
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = LU.Inputs[0].SSDIndex.ToUShort();
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = LU.Inputs[1].SSDIndex.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = LU.Outputs[0].SSDIndex.ToUShort();
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = LU.Outputs[1].SSDIndex.ToUShort();
                // This variant also reads a third input, so Inputs must hold at least three
                // entries, as well as two outputs.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = LU.Inputs[2].SSDIndex.ToUShort();
            }
        }

        /// <summary>
        /// 避難口誘導灯のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">避難口誘導灯のインスタンスを指定します。</param>
        public void PutExitLight(ExitLight LU, ref SSD.V11.LoopUnit[] ssdlu)
        {                ssdlu[LU.Id].Type = 45;
            // The record holds one input and one output, taken from the first entry of Inputs and
            // of Outputs.
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = LU.Inputs[0].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = LU.Outputs[0].SSDIndex.ToUShort();
        }

        /// <summary>
        /// 入出力ユニットIOUnit4462のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">入出力ユニットIOUnit4462のインスタンスを指定します。</param>
        public void PutIOUnit4462(IOUnit4462 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 20;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            // Two inputs are stored, with no outputs, together with the sequence number.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = LU.Inputs[0].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = LU.Inputs[1].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = LU.SequenceNumber.ToUShort();
        }

        /// <summary>
        /// 入出力ユニットMIOForFanControl3361のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">入出力ユニットMIO3361ForFanControlのインスタンスを指定します。</param>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 25;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();

            // FanNumber is written only when a FanControl is assigned. Without one, the field
            // keeps its earlier value. FanPhaseFaultInput below is different, because it is set to
            // 0 when no phase-fault input exists.
            if (LU.FanControl is not null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault is not null)
            {
                // The phase-fault input is stored by its Id narrowed to a byte, not by an
                // SSDIndex.
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = LU.FanPhaseFault.Id.ToByte();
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to a byte.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = LU.FaultDetectionTime.ToByte();
            // Outputs[0] becomes the main output and Outputs[1] becomes the stop-relay output, so
            // two outputs are required.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = LU.Outputs[0].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = LU.Outputs[1].SSDIndex.ToUShort();
        }

        /// <summary>
        /// 入出力ユニットMIOForFanControl4461のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">入出力ユニットMIO4461ForFanControlのインスタンスを指定します。</param>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            // This has the same structure as PutIOUnit3361ForFanControl, with Type 21 and an extra
            // SequenceNumber. The two inputs at the end are taken from the Input1 and Input2
            // properties rather than from an Inputs list.
            ssdlu[LU.Id].Type = 21;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = LU.SequenceNumber.ToUShort();

            // As in the 3361 variant, a missing FanControl leaves FanNumber unchanged, while a
            // missing FanPhaseFault writes 0.
            if (LU.FanControl is not null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }

            if (LU.FanPhaseFault is not null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = LU.FanPhaseFault.Id.ToByte();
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = LU.FaultDetectionTime.ToByte();
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = LU.Outputs[0].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = LU.Outputs[1].SSDIndex.ToUShort();
            // OpticalInput comes from Input1 and SupervisedInput comes from Input2, both stored by
            // SSD index.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = LU.Input1.SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = LU.Input2.SSDIndex.ToUShort();
        }

        /// <summary>
        /// 入出力ユニット3364のデータ部分を書き込みます。
        /// </summary>
        /// <param name="LU">入出力ユニット3364のインスタンスを指定します。</param>
        public void PutSU2_3364(SU23364 LU, ref SSD.V11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 4;
            ssdlu[LU.Id].Address = LU.Id.ToUShort();
            // The ABDL field takes the FireDoorClosing value.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            // Outputs must hold at least three entries, which are written in order to Output1
            // through Output3.
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = LU.Outputs[0].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = LU.Outputs[1].SSDIndex.ToUShort();
            ssdlu[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = LU.Outputs[2].SSDIndex.ToUShort();
        }
    }
}
