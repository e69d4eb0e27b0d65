using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V_2_11;
using BRARINIA.ZENRELIA.Types;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V_2_11.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;
using EBLTerminal = BRARINIA.ZENRELIA.Data.Units.EBLObject;
using EBLTerminalWithInput = BRARINIA.ZENRELIA.Data.Units.Input;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// Used to write out an ssd file
    /// </summary>
    public partial class V_2_11 : BRARINIA.ZENRELIA.ISSDWriter
    {
        #region ISSDWriter Members

        /// <summary>
        /// Puts a Multisensor 4300 into the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
        {
            // The array index and the Address written below both come from LU.Id, so ssdlu must
            // hold a slot for every possible Id; each unit only fills its own slot, and units
            // sharing an Id overwrite each other.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.MultiSensor4300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Functionality selects which heat fields get filled: 0 writes the heat alarm point
            // and heat algorithms, 1 writes only the heat algorithms, and any other value leaves
            // all heat fields at whatever the slot already held.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            // The double cast keeps only the low 16 bits of SSDIndex before widening to uint, so
            // an index of 70000 is stored as 4464 rather than failing; every index written this
            // way must stay below 65536.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)(ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            // The alternative algorithm time channel is stored by its Id, not by an SSDIndex like
            // the algorithms around it.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            if (LU.Functionality == 0)
            {
                // Only written when Functionality is 0, so HeatAlarmPoint must exist on the unit
                // in that case; other modes never read it.
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)(ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Outputs an Apollo Duct Sensor LU to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.HeatSensor3308;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Same low 16 bit truncation as the multisensor fields; the time channel below is
            // again stored by Id.
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Outputs an ALFC (AAFC) IO Unit to the SSD
        /// One of the LU's outputs has to be set as a 'slave' in the database in order for it to be included
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            //IO Unit 9914
            if (LU.AAFCType == BRARINIA.ZENRELIA.Types.eAAFCType.AAFC)
            {
                // AAFC units get the 9914 type code and every other AAFC type gets the
                // 5414 module code, but both share the 9914 union layout filled below.
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AAFControlUnit9914;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.LocalAlarmAcknowledgementUnit4445;
            }
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Fill in union
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // Exactly five zone and address pairs are written, so ZoneAddresses must hold at least
            // five entries or indexing throws; unused pairs still need entries. Zones are cut to
            // 16 bits and addresses to 8 bits, so an address of 300 is stored as 44.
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
        /// Outputs a Wireless ALFC (AAFC) Unit to the SSD
        /// One of the LU's outputs has to be set as a 'slave' in the database in order for it to be included
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            //IO Unit 4645
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.WirelessLAAU4645;

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //Fill in union
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;
            // Same five pair layout as the wired AAFC: ZoneAddresses needs at least five entries,
            // zones keep 16 bits and addresses keep 8.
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
        /// Outputs a EPS3366 external power supply to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
        {
            // Only type and address are written for this unit, so its union bytes stay as they
            // were in the slot.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExternalPowerSupply3366;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //we do not have SSD data for this, so there is no union
        }

        /// <summary>
        /// Outputs a 1204 Dalrinor Power Supply to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.DalrinorPowerSupply1204;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            //we do not have SSD data for this, so there is no union
        }

        /// <summary>
        /// Outputs a Orbis 3428 External Power Supply for VESDA to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExternalPowerSupplyWithIsolator4466;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // SequenceNumber is truncated to 16 bits when stored.
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Outputs a Mio 3361 to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
        {
            // An intelligent aspiration input on the first input switches the whole unit to the
            // 3361 EN 5413 type, which stores just the trigger's alarm point; none of the IO
            // fields in the else branch are written then.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit3361EN5413;

                ssdlu[LU.Id].Address = (ushort)LU.Id;

                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit3361;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the first short circuit alarm flag is stored; any further entries in
                // AlarmAtShortCircuit are ignored.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                //If this is a data type that allows the IO Unit to be in Alarm Mode, then add that data type to the SSD
                //	else add the data type of the trigger if it is an alarm point type

                if ((LU.Inputs[0] as EBLTerminalWithInput).IsAlarmPointType)
                {
                    // A delay input on an alarm point type stores the trigger's index with
                    // AlarmPointIsInput false, so the panel can tell the referenced point apart
                    // from the terminal itself; every other case stores the input terminal's own
                    // index with the flag true.
                    if ((LU.Inputs[0] as EBLTerminalWithInput).Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // Inputs needs at least two entries and Outputs at least two, and each must be an
                // EBLTerminal, because a failed 'as' cast gives null and reading SSDIndex would
                // then throw.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)(LU.Inputs[1] as EBLTerminal).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)(LU.Outputs[1] as EBLTerminal).SSDIndex;
            }
        }

        /// <summary>
        /// Outputs a Mio 4461 to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            // Same aspiration check as the 3361, and it also writes the 3361 EN 5413 type and
            // union, so a 4461 in this mode is stored with no sequence number.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit3361EN5413;

                ssdlu[LU.Id].Address = (ushort)LU.Id;

                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnit4461;

                ssdlu[LU.Id].Address = (ushort)LU.Id;

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                // Sequence number is written only in the normal IO branch, not in the aspiration
                // branch above.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                //If this is a data type that allows the IO Unit to be in Alarm Mode, then add that data type to the SSD
                //	else add the data type of the trigger if it is an alarm point type

                if ((LU.Inputs[0] as EBLTerminalWithInput).IsAlarmPointType)
                {
                    // Same rule as the 3361: a delay input stores the trigger's index with
                    // AlarmPointIsInput false, anything else stores the input's own index with the
                    // flag true.
                    if ((LU.Inputs[0] as EBLTerminalWithInput).Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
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
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)(LU.Inputs[1] as EBLTerminal).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)(LU.Outputs[1] as EBLTerminal).SSDIndex;
                // The 4461 adds a third, supervised input, so Inputs must have at least three
                // entries here.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)(LU.Inputs[2] as EBLTerminal).SSDIndex;

            }
        }

        /// <summary>
        /// Outputs a Exit Light to SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            // ExitLight and EmergencyLight share one type code. A LightType not listed in
            // any case writes nothing, leaving the slot with no type or address.
            switch (LU.LightType)
            {
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExitLight9916;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
                    break;
                case ExitLightType.ExitLightMXE:
                    // This type stores an input only; its Output field is left untouched, so
                    // Outputs may be empty.
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExitLightMXE9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                    break;
                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ExitLightMXER9923;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
                    break;
                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.EmergencyLightMXL9921;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Outputs an IOUnit4462 to SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.TwoInputsUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)(LU.Inputs[0] as EBLTerminal).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)(LU.Inputs[1] as EBLTerminal).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Outputs a Mio 3361 for fan control to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnitForFanControl3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Without a fan control the fan number is not written and keeps the slot's earlier
            // value, while the phase fault input below is always written and falls back to 0.
            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            }
            if (LU.FanPhaseFault != null)
            {
                // The phase fault Id is cut to 8 bits, so an Id of 256 is stored as 0, the same
                // value as having no phase fault input.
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
            // NormallyStopped takes its value from Activation.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // Fault detection time is kept to 8 bits, so values above 255 wrap, and 300 is stored
            // as 44.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs needs two EBLTerminal entries, the first for the fan output and the second
            // for the stop relay.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)(LU.Outputs[1] as EBLTerminal).SSDIndex;
        }

        /// <summary>
        /// Outputs a 4461 for fan control to the SSD
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="ssdlu"></param>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.IOUnitForFanControl4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Unlike the 3361 fan variant, the 4461 also stores a sequence number, truncated to 16
            // bits.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;

            if (LU.FanControl != null)
            {
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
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
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)(LU.Outputs[0] as EBLTerminal).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)(LU.Outputs[1] as EBLTerminal).SSDIndex;
            // Input1 and Input2 are read as separate properties here rather than through Inputs,
            // and both must be EBLTerminal instances or the null from 'as' throws when SSDIndex is
            // read.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)(LU.Input1 as EBLTerminal).SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)(LU.Input2 as EBLTerminal).SSDIndex;
        }

        #endregion
    }
}
