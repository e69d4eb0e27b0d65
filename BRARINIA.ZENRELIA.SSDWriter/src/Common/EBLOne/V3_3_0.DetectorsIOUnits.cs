/*
 * Copies detector, I/O, power-supply, exit-light and acknowledgement loop units from the data
 * model into an array of SSD loop-unit records. Each Put method writes only the record at index
 * LU.Id, sets its Type code and its Address (equal to LU.Id), then fills the union member that
 * matches that type code. Most alarm points, algorithms, inputs and outputs are written as the
 * referenced object's SSDIndex, while time channels and fan-related numbers come from Ids. None of
 * the methods reassigns the array, so the caller must size it so every LU.Id is a valid index.
 */
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;
namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
	using BRARINIA.ZENRELIA.Data.Units;

	public partial class V3_3_0
	{
        /// <summary>
        /// Writes an OPT4401i record. Unlike the other detectors here, which store SSDIndex values,
        /// its algorithm fields are small indexes derived from the algorithms' Ids.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            int algIndex = 0;
            // The regular algorithm is cast to EBLObject to read its Id, and Ids 37, 38 and 39
            // become indexes 0, 1 and 2. Any other Id falls back to 0, so an unknown algorithm is
            // written the same as Id 37.
            switch (((BRARINIA.ZENRELIA.Data.Units.EBLObject) ((BRARINIA.ZENRELIA.Data.Units.AlgorithmData) LU.AlgorithmData).RegularAlgorithm).Id)
            {
                case 37: // Selectable Optical	0
                    algIndex = 0;
                    break;
                case 38: // Manual Selectable Optical	1
                    algIndex = 1;
                    break;
                case 39: // High Sensitivity Optical	2
                    algIndex = 2;
                    break;
                default:
                    algIndex = 0;
                    break;
            }
            
            int altAlgIndex = 0;
            // Same Id-to-index mapping for the alternative algorithm. For example, Id 38 gives 1,
            // and Id 99 gives 0.
            switch (((BRARINIA.ZENRELIA.Data.Units.EBLObject) ((BRARINIA.ZENRELIA.Data.Units.AlgorithmData) LU.AlgorithmData).AlternativeAlgorithm).Id)
            {
                case 37: // Selectable Optical	0
                    altAlgIndex = 0;
                    break;
                case 38: // Manual Selectable Optical	1
                    altAlgIndex = 1;
                    break;
                case 39: // High Sensitivity Optical	2
                    altAlgIndex = 2;
                    break;
                default:
                    altAlgIndex = 0;
                    break;
            }
            // Learning mode overrides both results from the switches. Regular 39 and alternative
            // 38 become Algorithm 5 and AltAlgorithm 0 instead of 2 and 1.
            if (LU.AlgorithmData.LearningMode)
            {
                algIndex = 5; // LearningMode
                altAlgIndex = 0; // Optical
            }

            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.OPT4401i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)algIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)altAlgIndex;
            // The alternative algorithm's time channel is written by its Id, not by an SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes an addressable detector base record: its alarm point's SSDIndex and the
        /// UseExternalLine flag as is.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.AddressableDetectorBase2330;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Writes a 4300 multisensor record. Smoke fields are always filled, but the heat fields
        /// that get written depend on Functionality, which is also stored unconverted as the
        /// record's Type.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.MultiSensor4300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only Functionality 0 has its own heat alarm point. With 1, the heat algorithms are
            // written but HeatAlarmPoint is left as it was. With any other value, no heat field is
            // touched, so HeatAlarmPoint and HeatAlgorithmData are only read when needed.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }

            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Writes a 3308 heat sensor record: the alarm point and both algorithms by SSDIndex, and
        /// the alternative time channel by Id.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.HeatSensor3308;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes an alarm acknowledge facility control record. LU.ZoneAddresses must hold at least
        /// five entries, because entries 0 to 4 are read unconditionally. Entries past the fifth
        /// are not written.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            // Only the AAFC type gets the AAFC type code. Every other eAAFCType value
            // is written as WirelessAAFC.
            if (LU.AAFCType == Types.eAAFCType.AAFC)
            {
                // Both type codes share the _AAFControlUnit9914 union member filled below, so the
                // zone layout does not depend on AAFCType.
                ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.AAFControlUnit9914;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LocalAlarmAcknowledgementUnit4445;
            }

            ssdlu[LU.Id].Address = (ushort) LU.Id;
            // The zone and the addresses are narrowed to byte, and zones to ushort. In an
            // unchecked context, an AAFCZone of 256 would be stored as 0.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte) LU.AAFCZone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort) LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte) LU.ZoneAddresses[0].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort) LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte) LU.ZoneAddresses[1].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort) LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte) LU.ZoneAddresses[2].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort) LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte) LU.ZoneAddresses[3].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort) LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte) LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Same five-entry zone/address layout as the AAFC method, written into the
        /// _WirelessLAAU4645 member under its own type code. ZoneAddresses again needs at least
        /// five entries.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.WirelessLAAU4645;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte) LU.ZoneAddresses[0].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte) LU.ZoneAddresses[1].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte) LU.ZoneAddresses[2].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte) LU.ZoneAddresses[3].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte) LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Power supplies with no settings get only Type and Address. The 4466 variant below also
        /// stores a sequence number.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.ExternalPowerSupply3366;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Accepts any LoopUnit, because only Id is read.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.DalrinorPowerSupply1204;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.ExternalPowerSupplyWithIsolator4466;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes an MIO3361 unit as one of two record types, chosen by the type of its first
        /// input.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            // For an EN54-13 zone line input, only the first input's Trigger alarm point is
            // written. AlarmAtShortCircuit, the second input and the outputs are ignored in this
            // branch.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13) // Water Flow Wizard
            {
                ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort) LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.IOUnit3361;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // AlarmPointIsInput is false only when the first input is an alarm-point type and
                // also a plain zone line input. In that case its Trigger's SSDIndex is stored. In
                // every other case, the input's own SSDIndex is stored and the flag is true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort) LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort) LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort) LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // This branch needs at least two inputs, two outputs and one AlarmAtShortCircuit
                // entry. Only entry 0 of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort) LU.Inputs[1].SSDIndex; // Supervised input
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort) LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort) LU.Outputs[1].SSDIndex;
            }
        }

        /// <summary>
        /// Follows the same steps as PutMIO3361, with a 4461 record that adds a sequence number and
        /// a third input.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            // An EN54-13 first input produces the same IOUnit3361EN5413 record type as the 3361
            // unit, so the 4461-specific fields are not written for it.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13) // Water Flow Wizard
            {
                ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort) LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.IOUnit4461;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort) LU.SequenceNumber;

                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort) LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort) LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort) LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort) LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort) LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort) LU.Outputs[1].SSDIndex;
                // Inputs[2] is read only in the non-EN54-13 branch, which therefore needs three
                // inputs and two outputs.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort) LU.Inputs[2].SSDIndex;
            }
        }

        /// <summary>
        /// Writes an exit or emergency light record, with the type code taken from LightType. Every
        /// case fills the shared ExitLight union member.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            // The switch has no default, so a LightType outside these five cases leaves the record
            // at LU.Id unchanged, including Type and Address.
            switch (LU.LightType)
            {
                // Plain exit lights and plain emergency lights produce the same 9916 record.
                case Types.ExitLightType.ExitLight:
                case Types.ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.ExitLight9916;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort) LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort) LU.Outputs[0].SSDIndex;
                    break;
                // MXE writes the input only. Output is neither written nor read, so this light
                // type needs no entries in Outputs.
                case Types.ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.ExitLightMXE9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort) LU.Inputs[0].SSDIndex;
                    break;
                case Types.ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.ExitLightMXER9923;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort) LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort) LU.Outputs[0].SSDIndex;
                    break;
                case Types.ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.EmergencyLightMXL9921;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort) LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort) LU.Outputs[0].SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Writes a two-input unit: both inputs by SSDIndex plus the sequence number. Inputs must
        /// hold at least two entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.TwoInputsUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort) LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort) LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort) LU.SequenceNumber;
        }

        /// <summary>
        /// Writes a 3361 unit used for fan control. It copies the fan flags and timing and stores
        /// the run and stop relay outputs from Outputs[0] and Outputs[1].
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort) eLoopUnitSSDType.IOUnitForFanControl3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

	        // When no fan control is linked, FanNumber is not assigned and keeps whatever value
	        // the record already had. The phase fault input below is reset to 0 instead.
	        if (LU.FanControl != null)
		        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;

            // The phase fault input is stored by its Id narrowed to byte, not by an SSDIndex. An
            // absent input is written as 0.
            if (LU.FanPhaseFault != null)
	            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte) LU.FanPhaseFault.Id;
			else
	            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;

	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;

	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
	        // NormallyStopped takes the Activation value directly.
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
	        // FaultDetectionTime is narrowed to a byte. In an unchecked context, values above 255
	        // wrap around.
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte) LU.FaultDetectionTime;
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort) LU.Outputs[0].SSDIndex;
	        ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort) LU.Outputs[1].SSDIndex;
        }
   }
}
