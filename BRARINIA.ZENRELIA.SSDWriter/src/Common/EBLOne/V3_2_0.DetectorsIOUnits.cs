/*
 * Fills one entry of an SSD3.LoopUnit array for each kind of loop unit, writing a numeric Type
 * code, an Address equal to the unit's Id, and the fields of the LoopUnitUnion view for that type.
 * Every Put method uses LU.Id as the array index, so the array must already hold an element at
 * that Id. Only the fields a method names are written; others keep what the element already held.
 * Model values are narrowed to ushort or byte before storing, which in the default unchecked
 * context keeps only the low bits. The methods share no state and can run in any order, since each
 * touches only its own element.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSDWriter;
using BRARINIA.ZENRELIA.Types;
using SSD3 = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_2_0 : ISSDWriter
    {
        // Methods //
        public void PutOPT4401i(OPT4401i LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Maps the regular algorithm Id to a scheme number: 37 gives 0, 38 gives 1, 39 gives
            // 2; any other Id keeps 0, so it is written the same as 37.
            int scheme1 = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    scheme1 = 0;
                    break;

                case 38:
                    scheme1 = 1;
                    break;

                case 39:
                    scheme1 = 2;
                    break;
            }

            // Same mapping for the alternative algorithm, again defaulting to 0 for any Id other
            // than 37, 38 or 39.
            int scheme2 = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    scheme2 = 0;
                    break;

                case 38:
                    scheme2 = 1;
                    break;

                case 39:
                    scheme2 = 2;
                    break;
            }
            // Learning mode overrides both switches after they ran: for example an Id of 39 still
            // writes Algorithm 5 and AltAlgorithm 0.
            if(LU.AlgorithmData.LearningMode == true)
            {
                scheme1 = 5;
                scheme2 = 0;
            }

            ssdlu[LU.Id].Type = (ushort)23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The cast to ushort first keeps only the low 16 bits before widening to uint, so a
            // sequence number of 70000 is stored as 4464.
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (uint)(ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            // Unlike the other detectors here, this type stores the mapped scheme number, not the
            // algorithm's SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (uint)(ushort)scheme1;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (uint)(ushort)scheme2;
            // The time channel is stored by its Id rather than by an SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutADB2330(ADB2330 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Only the alarm point index and the external line flag are stored for this base type.
            ssdlu[LU.Id].Type = (ushort)41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        public void PutAMD4300(AMD4300 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)8;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Functionality is stored as the sensor type and also decides which heat fields are
            // written below; the smoke fields are written for every value.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)(ushort)LU.SmokeAlarmPoint.SSDIndex;
            // Algorithms here are stored by SSDIndex, not mapped from an Id as in PutOPT4401i.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Value 0x00 writes the heat alarm point and all heat algorithm fields, 0x01 writes
            // only the heat algorithm fields, and any other value leaves every heat field as it
            // was in the element.
            if (LU.Functionality == 0x00)
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)(ushort)LU.HeatAlarmPoint.SSDIndex;
            if (LU.Functionality == 0x00 || LU.Functionality == 0x01)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        public void PutAHD3308(AHD3308 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)1;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Alarm point and both algorithms are stored by SSDIndex; the alternative time channel
            // by Id.
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // AAFC units get type 26; every other AAFC type shares type 54, with the same
            // zone and address layout.
            if (LU.AAFCType == eAAFCType.AAFC)
            {
                ssdlu[LU.Id].Type = (ushort)26;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)54;
            }
            ssdlu[LU.Id].Address = (ushort)LU.Id;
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


        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Uses the same five zone and address pairs as the AAFC writer with the same byte and
            // ushort narrowing, but under type 65 and the wireless union view; ZoneAddresses must
            // again have five entries.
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

        public void PutEPS3366(EPS3366 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // No union fields are written for this unit, only type and address.
            ssdlu[LU.Id].Type = (ushort)5;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }


        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Takes the base LoopUnit type, so only the type code and address can be written.
            ssdlu[LU.Id].Type = (ushort)15;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)56;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The sequence number is narrowed to ushort and stored as is.
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutMIO3361(MIO3361 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // A first input whose type Id is 29 switches the unit to type 55, which stores only
            // the alarm point of that input's Trigger; no outputs or second input are read in this
            // case.
            if(LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = (ushort)55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                // The full layout needs at least two inputs and two outputs, because Inputs[1],
                // Outputs[0] and Outputs[1] are read below.
                ssdlu[LU.Id].Type = (ushort)3;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0]; //input supervision equals alarm when short circuit, can't set both
                // Only an alarm-point input whose type Id is 16 takes the alarm point from its
                // Trigger and clears AlarmPointIsInput; every other case stores the input's own
                // SSDIndex with the flag set.
                if (LU.Inputs[0].IsAlarmPointType ) //is alarm point
                {
                    if (LU.Inputs[0].Type.Id != 16) //not ioUnitTrigger
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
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
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }

        public void PutMIO4461(MIO4461 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Type Id 29 on the first input gives the same type 55 record as the 3361 writer,
            // filled through the same _IOUnit3361EN5413SSD view.
            if (LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = (ushort)55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {

                // Type 61 adds a sequence number and a supervised input, so Inputs needs at least
                // three entries and Outputs two.
                ssdlu[LU.Id].Type = (ushort)61; 
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0]; //input supervision equals alarm when short circuit, can't set both
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
                // Alarm point selection follows the same rule as the 3361 writer: a type Id of 16
                // reads the Trigger's index and clears AlarmPointIsInput.
                if (LU.Inputs[0].IsAlarmPointType) //is alarm point
                {
                    if (LU.Inputs[0].Type.Id != 16) //not ioUnitTrigger
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex; //normal alarmpoint input supervision
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;//REAL AP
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
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }
        public void PutExitLight(ExitLight LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Every variant writes through the same ExitLight union view; a LightType not listed
            // here writes nothing, leaving the element's Type and Address unchanged.
            switch (LU.LightType)
            {
                // Plain exit and emergency lights share type 45 and need one input and one output.
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (ushort)45;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;

                case ExitLightType.ExitLightMXE:
                    // This variant stores only the input, so it needs no entry in Outputs.
                    ssdlu[LU.Id].Type = (ushort)67;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    break;

                case ExitLightType.ExitLightMXER:
                    // Types 68 and 66 store an input and an output like type 45, differing only in
                    // the code.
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

        public void PutIOUnit4462(IOUnit4462 LU, ref SSD3.LoopUnit[] ssdlu)
        {
            // Stores two inputs, so Inputs must hold at least two entries.
            ssdlu[LU.Id].Type = (ushort)20;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, ref SSD3.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)25;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // With no FanControl the fan number is not written and keeps whatever the element
            // held, unlike the phase fault input below, which is set to 0 when missing.
            if (LU.FanControl != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            if (LU.FanPhaseFault != null)
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = (byte)LU.FanPhaseFault.Id;
            else
                ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanPhaseFaultInput = 0;

            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.SupplyAirFan = LU.SupplyAirFan;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // The NormallyStopped flag is taken from Activation.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            // FaultDetectionTime is cut to a byte, so values above 255 keep only their low eight
            // bits.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            // Both outputs are read by position, so Outputs needs at least two entries; the second
            // is stored as the stop relay.
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }
    }
}
