/*
 * Copies loop units from the data model into a preallocated V3_2_0 LoopUnit array, one Put method
 * per unit kind. Each method works only on the element at index LU.Id. It writes a type code, sets
 * Address to the Id narrowed to ushort, and then fills the union member that matches that code.
 * Alarm points, inputs, outputs and most algorithms are written as SSDIndex values, while
 * alternative-algorithm time channels are written as their Id. The methods share no state and need
 * no set call order, but the array must be long enough for every Id passed in, or the indexing
 * throws.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD; using BRARINIA.ZENRELIA.SSD.V3_2_0;
using BRARINIA.ZENRELIA.Data.Units;

using Input = BRARINIA.ZENRELIA.Data.Units.Input;
using Output = BRARINIA.ZENRELIA.Data.Units.Output;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_2_0.LoopUnit;


namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_2_0 : ISSDWriter
    {        
        #region Single Detector Units
        /// <summary>
        /// Writes type 0x2e and copies the unit's alarm point index and its SmokeOnlyRequireCO flag
        /// into the CODetector union member.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x2e;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Writes type 0x27. Unlike the other detectors here, the regular and alternative
        /// algorithms are not written as SSDIndex: their Ids are remapped to small codes first.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref LoopUnit[] ssdlu)
        {
            #region Algorithm
            int alg = 0;
            // Maps algorithm Ids 0x1A, 0x1B and 0x1C to 0, 1 and 2. Any other Id falls to default
            // and keeps the initial 0, so it cannot be told apart from 0x1A in the output.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 0x1A:
                    alg = 0;
                    break;
                case 0x1B:
                    alg = 1;
                    break;
                case 0x1C:
                    alg = 2;
                    break;
                default:
                    break;
            }

            int altAlg = 0;
            // The alternative algorithm uses the same Id-to-code table as the regular one, with
            // the same fallback to 0.
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 0x1A:
                    altAlg = 0;
                    break;
                case 0x1B:
                    altAlg = 1;
                    break;
                case 0x1C:
                    altAlg = 2;
                    break;
                default:
                    break;
            }

            // Learning mode overrides both mapped values. For example, a regular Id of 0x1C maps
            // to 2 above but is written as 5, and the alternative is forced to 0 whatever its Id
            // was.
            if (LU.AlgorithmData.LearningMode)
            {
                alg = 0x05;
                altAlg = 0x00; 
            }
            #endregion

            ssdlu[LU.Id].Type = 0x27;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)alg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)altAlg;
            // The time channel is written from its Id, not from an SSDIndex, and learning mode
            // does not change it.
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Same steps as PutOPT4401, but with type 0x17, the algorithm Ids 0x25, 0x26 and 0x27
        /// mapped to 0, 1 and 2, and a sequence number stored in the _OPT4401i member.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnit[] ssdlu)
        {
            #region Algorithm
            int alg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 0x25:
                    alg = 0;
                    break;
                case 0x26:
                    alg = 1;
                    break;
                case 0x27:
                    alg = 2;
                    break;
                default:
                    break;
            }

            int altAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 0x25:
                    altAlg = 0;
                    break;
                case 0x26:
                    altAlg = 1;
                    break;
                case 0x27:
                    altAlg = 2;
                    break;
                default:
                    break;
            }

            // As in PutOPT4401, learning mode replaces the mapped codes with 5 and 0.
            if (LU.AlgorithmData.LearningMode)
            {
                alg = 0x05;
                altAlg = 0x00;
            }
            #endregion

            ssdlu[LU.Id].Type = 0x17;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)alg;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)altAlg;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
       
        /// <summary>
        /// Writes type 0x29 with the alarm point index and the UseExternalLine flag as
        /// ExternalLine.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Writes type 0x08. Smoke fields are always filled. Which heat fields are filled depends
        /// on Functionality, which is also copied verbatim into the union's Type field.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x08;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            // Algorithms here are written directly as SSDIndex, with no Id remapping and no
            // learning-mode override.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // Only Functionality 0 writes a heat alarm point.
            if (LU.Functionality == 0x00)
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            // Functionality 0 or 1 writes the heat algorithm fields. For any other value these
            // fields, like the heat alarm point, keep whatever the array element already held.
            if (LU.Functionality == 0x00 || LU.Functionality == 0x01)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Writes type 0x01 and the heat sensor's alarm point, its regular and alternative
        /// algorithm SSDIndex values, and the alternative time channel Id.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x01;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        #endregion //Single Detector Functions

        #region Field Control Units

        /// <summary>
        /// Writes the AAF zone and five zone/address pairs from ZoneAddresses[0] through [4]. The
        /// list must hold at least five entries or indexing throws. AAFCZone and each Address are
        /// narrowed to byte and each Zone to ushort, so in an unchecked context larger values keep
        /// only their low bits.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            // AAFC units get type 0x1A and every other AAFC type gets 0x36. The layout
            // written below is the same for both.
            if (LU.AAFCType == eAAFCType.AAFC)
                ssdlu[LU.Id].Type = 0x1A;
             else
                ssdlu[LU.Id].Type = 0x36;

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

        /// <summary>
        /// Same five-pair layout as PutIOUnitAAFC, written to the _WirelessLAAU4645 member with the
        /// fixed type 0x41 and no type choice. ZoneAddresses again needs at least five entries.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x41;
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
        /// Only the type (0x05) and the address are written. The union is left as it was.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x05;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }
        #endregion //Field Control Functions

        #region Unsupervised Units
        /// <summary>
        /// Takes the base data-model LoopUnit, so any unit can be passed in. Only type 0x0f and the
        /// address are written.
        /// </summary>
        public void PutDalrinorPowerSupply1204(Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x0f;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Writes type 0x38, the address and the sequence number.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        #endregion //Unsupervised Functions

        #region I/O Units
        /// <summary>
        /// Writes an I/O unit in one of two layouts, chosen by the type Id of the first input.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
        {
            // When the first input's type Id is 0x1d, the unit is written as type 0x37 with only
            // that input's trigger index. The early return skips every other input, the outputs
            // and the short-circuit flag.
            if (LU.Inputs[0].Type.Id == 0x1d)
            {
                ssdlu[LU.Id].Type = 0x37;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                return;
            }
            // Otherwise the unit is type 0x03. This path reads AlarmAtShortCircuit[0], Inputs[0]
            // and Inputs[1], and Outputs[0] and Outputs[1], so each must exist.
            ssdlu[LU.Id].Type = 0x03;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            // Only an alarm-point-type input whose type Id is 0x10 stores its trigger index with
            // AlarmPointIsInput false. Every other first input, alarm-point type or not, stores
            // its own SSDIndex with the flag true.
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 0x10)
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

        /// <summary>
        /// Follows PutMIO3361 step for step, but the general layout uses type 0x3d and the
        /// IOUnit4461 member, and it adds a sequence number.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnit[] ssdlu)
        {
            // The 0x1d case writes the same type 0x37 and the same _IOUnit3361EN5413SSD member as
            // PutMIO3361, not a 4461-specific layout.
            if (LU.Inputs[0].Type.Id == 0x1d)
            {
                ssdlu[LU.Id].Type = 0x37;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                return;
            }
            ssdlu[LU.Id].Type = 0x3d;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
            // Same alarm-point rule as PutMIO3361: only an alarm-point input with type Id 0x10 is
            // written as its trigger with AlarmPointIsInput false.
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 0x10)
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
            // The general path also reads Inputs[2], so the unit needs at least three inputs.
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
        }

        /// <summary>
        /// Picks the type code from LightType. Every variant writes into the same ExitLight union
        /// member.
        /// </summary>
        public void PutExitLight(ExitLight LU, ref LoopUnit[] ssdlu)
        {
            // A LightType not listed matches no case, so the element's Type and Address stay
            // unwritten.
            switch(LU.LightType)
            {
                // Plain exit lights and emergency lights share type 0x2d and write both an input
                // and an output.
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = 0x2d;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
                // The MXE variant, type 0x43, writes only an input. Its Output field keeps
                // whatever the element already held.
                case ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = 0x43;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    break;
                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = 0x44;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = 0x42;
                    ssdlu[LU.Id].Address = (ushort)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
                    break;
            }
        }
        /// <summary>
        /// Writes type 0x14 with two inputs and a sequence number, and no outputs. Inputs must hold
        /// at least two entries.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x14;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        #endregion //IO Units
    }
}
