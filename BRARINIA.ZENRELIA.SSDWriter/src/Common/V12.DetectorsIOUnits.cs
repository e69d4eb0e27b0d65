/*
 * Fills one entry of a caller-supplied LoopUnit array for each device. The entry is chosen by the
 * device's Id. The usual method stores a type code, the Id again as the address, and
 * device-specific indices in the matching LoopUnitUnion member. The methods do not call each
 * other; the caller picks the one that fits the device class, and the same array can be passed
 * through many calls. The array must be long enough for every Id it receives. Several methods read
 * fixed positions of Inputs, Outputs or ZoneAddresses, so those collections need at least that
 * many entries. Numeric values are narrowed to ushort or byte; in an unchecked context the high
 * bits are dropped.
 */
using BRARINIA.ZENRELIA.Data.Units;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V12;
using BRARINIA.ZENRELIA.Types;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V12.LoopUnit;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V12 : ISSDWriter
    {
        /// <summary>
        /// Smoke fields are written for every Functionality value, and heat fields depend on it.
        /// With Functionality 0, the heat alarm point and all three heat algorithm fields are
        /// written. With 1, only the three heat algorithm fields are written. Any other value
        /// writes no heat field at all. A heat field that is not written keeps whatever the slot
        /// already held.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.MultiSensor4300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Functionality is copied without a cast and then drives the heat branches below.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            // The alternative time channel is stored by its Id, while the algorithms and the alarm
            // point are stored by SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // Only Functionality 0 carries its own heat alarm point. Functionality 1 reaches the
            // next block but skips this line, so HeatAlarmPoint stays as it was.
            if (LU.Functionality == 0)
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// A single heat alarm point plus regular and alternative algorithms. As in the
        /// multisensor, the alternative time channel is written by Id, not by SSDIndex.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.HeatSensor3308;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Every AAFCType other than AAFC yields the 4445 type code. Both types are written through
        /// the same _AAFControlUnit9914 member below. ZoneAddresses must hold at least five
        /// entries, since indices 0 to 4 are read.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            if (LU.AAFCType == eAAFCType.AAFC)
                ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.AAFControlUnit9914;
            else
                ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.LocalAlarmAcknowledgementUnit4445;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Zone numbers are stored as ushort but the AAFC zone and the per-zone addresses as
            // byte. In an unchecked context an address of 258 would be stored as 2.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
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
        /// Same five zone/address pairs and AAF zone as the wired unit, but written into the
        /// _WirelessLAAU4645 member, with one fixed type code and no choice by AAFCType.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.WirelessLAAU4645;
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
        /// Only type and address are written. The union part of the slot keeps whatever it held
        /// before.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.ExternalPowerSupply3366;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Takes the base Data.Units LoopUnit rather than a derived class, so any unit passed here
        /// is written with the DalrinorPowerSupply1204 type code.
        /// </summary>
        public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.DalrinorPowerSupply1204;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Besides type and address, only the sequence number is stored, in the
        /// _ExternalPowerSupplyWithIsolator4466SSD member.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.ExternalPowerSupplyWithIsolator4466;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
        {
            // When the first input's type Id is 29, the unit is written in the EN5413 layout with
            // only that input's trigger index. The method then returns early, so the short-circuit
            // flag, the second input and both outputs are not written.
            if (LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                return;
            }
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.IOUnit3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            // Each else binds to the nearest unmatched if. An alarm-point-type input that is not a
            // zone-line input stores its own SSDIndex with AlarmPointIsInput true. A zone-line
            // alarm input stores its Trigger's SSDIndex with the flag false. A non-alarm-point
            // input takes the outer else and again stores its own SSDIndex with the flag true. So
            // only the zone-line case points at a trigger.
            if (LU.Inputs[0].IsAlarmPointType)
                if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                {   // Alarm Group or Consortium 
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                else
                {   // Alarm Point
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                }
            else
            {   // Monitor Input
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
            }
            // Reads Inputs[1], Outputs[0] and Outputs[1], so this path needs at least two inputs
            // and two outputs.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
        }

        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            // The type-29 case writes the same IOUnit3361EN5413 type code and member as the 3361
            // unit, and returns before the sequence number is stored.
            if (LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                return;
            }
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.IOUnit4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            // Unlike the 3361, this unit stores its sequence number. It also needs a third input,
            // read as the supervised input at the end.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.Inputs[0].IsAlarmPointType)
                if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                {   // Alarm Group or Consortium 
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }
                else
                {   // Alarm Point
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                }
            else
            {   // Monitor Input
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
            }
            // Needs Inputs[0..2] and Outputs[0..1] on this path.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
        }

        /// <summary>
        /// A light type not listed here leaves the slot untouched, with no type and no address.
        /// ExitLightMXE writes only an input, so Outputs may be empty for it, while the other types
        /// index Outputs[0].
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            switch (LU.LightType)
            {
                // ExitLight and EmergencyLight fall through to one branch and share the 9916 type
                // code, so the stored entry is the same for both.
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.ExitLight9916;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
                case ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.ExitLightMXE9922;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    break;
                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.ExitLightMXER9923;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.EmergencyLightMXL9921;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;

            }
        }

        /// <summary>
        /// Stores the first two inputs and the sequence number, so Inputs needs at least two
        /// entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.TwoInputsUnit4462;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.IOUnitForFanControl3361;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // With no FanControl, FanNumber is left as the slot held it. The phase-fault input
            // below is instead forced to 0 when absent.
            if (LU.FanControl != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            // A missing phase-fault input is stored as 0, the same value a phase-fault input with
            // Id 0 would give. The Id is narrowed to byte, so in an unchecked context an Id of 300
            // is stored as 44.
            if (LU.FanPhaseFault != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;
            // These flags and Activation are copied without conversion into the union fields.
            // Activation goes into the NormallyStopped field.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is narrowed to byte; in an unchecked context 260 would be stored
            // as 4.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Outputs[0] is the fan output and Outputs[1] the stop relay, so Outputs needs at
            // least two entries.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Follows the 3361 fan-control layout but adds the sequence number. The two extra inputs
        /// are read from the separate Input1 and Input2 properties rather than from the Inputs
        /// list.
        /// </summary>
        public void PutIOUnit4461ForFanControl(MIO4461ForFanControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)eLoopUnitSSDType.IOUnitForFanControl4461;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SequenceNumber = (ushort)LU.SequenceNumber;
            if (LU.FanControl != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            if (LU.FanPhaseFault != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FanPhaseFaultInput = 0;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.EnhancedFanControl = LU.EnhancedFanControl;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.NormallyStopped = LU.Activation;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.FaultDelayTime = (byte)LU.FaultDetectionTime;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
            // Input1 and Input2 are dereferenced without the null checks used for FanControl and
            // FanPhaseFault above.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.OpticalInput = (ushort)LU.Input1.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl4461.SupervisedInput = (ushort)LU.Input2.SSDIndex;
        }
    }
}
