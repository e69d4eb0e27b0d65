/*
 * Fills records of a loop-unit array from detector, input/output, power-supply and light objects
 * of the data model. Each method uses the unit's Id both as the array index and as the record's
 * Address, writes a numeric Type code, then fills the union member that matches that code. Most
 * values come from a referenced object's SSDIndex; time channels use their Id, and OPT4401 and
 * OPT4401i algorithms are remapped from Ids. The methods only write to the array and never call
 * each other, so call order doesn't matter, except that two units with the same Id share one
 * record and the later call overwrites every field it writes.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_3_0;
using BRARINIA.ZENRELIA.Types;
using System;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_3_0.LoopUnit;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Writes Type 46, the alarm point's SSDIndex and the SmokeOnlyRequireCO flag as given;
        /// LU.Id must be a valid index into ssdlu.
        /// </summary>
        public void PutCODetector( MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 46;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Regular and alternative algorithm Ids 26, 27 and 28 map to 0, 1 and 2, and any other Id
        /// leaves 0. For example, Regular Id 27 and Alternative Id 28 give Algorithm 1 and
        /// AltAlgorithm 2.
        /// </summary>
        public void PutOPT4401( OPT4401 LU, ref LoopUnit[] ssdlu )
        {
            int algorithm = 0;
            switch ( LU.AlgorithmData.RegularAlgorithm.Id )
            {
                case 26 : algorithm = 0; break;
                case 27 : algorithm = 1; break;
                case 28 : algorithm = 2; break;
            }

            int altAlgorithm = 0;
            switch ( LU.AlgorithmData.AlternativeAlgorithm.Id )
            {
                case 26 : altAlgorithm = 0; break;
                case 27 : altAlgorithm = 1; break;
                case 28 : altAlgorithm = 2; break;
            }

            // Learning mode runs after both mappings and overrides them, so Id 27 and Id 28 end up
            // as Algorithm 5 and AltAlgorithm 0. The alternative time channel below is still
            // written unchanged.
            if ( LU.AlgorithmData.LearningMode )
            {
                algorithm = 5;
                altAlgorithm = 0;
            }

            ssdlu[ LU.Id ].Type = 39;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)algorithm;
            ssdlu[ LU.Id ].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)altAlgorithm;
            // The time channel is stored by its Id, not by an SSDIndex like the alarm point; the
            // cast keeps only the low 16 bits in an unchecked context.
            ssdlu[ LU.Id ].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Follows the same scheme as PutOPT4401, but with Ids 37, 38 and 39 mapping to 0, 1 and 2,
        /// Type 23, and a sequence number added to the record.
        /// </summary>
        public void PutOPT4401i( OPT4401i LU, ref LoopUnit[] ssdlu )
        {
            int algorithm = 0;
            switch ( LU.AlgorithmData.RegularAlgorithm.Id )
            {
                case 37 : algorithm = 0; break;
                case 38 : algorithm = 1; break;
                case 39 : algorithm = 2; break;
            }

            int altAlgorithm = 0;
            switch ( LU.AlgorithmData.AlternativeAlgorithm.Id )
            {
                case 37 : altAlgorithm = 0; break;
                case 38 : altAlgorithm = 1; break;
                case 39 : altAlgorithm = 2; break;
            }

            if ( LU.AlgorithmData.LearningMode )
            {
                algorithm = 5;
                altAlgorithm = 0;
            }

            ssdlu[ LU.Id ].Type = 23;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            // SequenceNumber is narrowed to ushort, so values above 65535 wrap in an unchecked
            // context.
            ssdlu[ LU.Id ].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[ LU.Id ].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion._OPT4401i.Algorithm = (ushort)algorithm;
            ssdlu[ LU.Id ].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)altAlgorithm;
            ssdlu[ LU.Id ].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes Type 41, the alarm point and the UseExternalLine flag into the ExternalLine
        /// field.
        /// </summary>
        public void PutADB2330( ADB2330 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 41;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Smoke fields are always written, while heat fields depend on Functionality, which is
        /// also copied into the union's own Type field.
        /// </summary>
        public void PutAMD4300( AMD4300 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 8;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            // Unlike PutOPT4401, algorithms here go in as their SSDIndex with no Id remapping and
            // no learning-mode override.
            ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only Functionality 0 writes a heat alarm point. Its heat algorithms also come from
            // the next block, so HeatAlarmPoint must be set whenever Functionality is 0.
            if ( LU.Functionality == 0 )
                ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;

            // Functionality 0 or 1 writes the heat algorithms and time channel. Any other value
            // leaves every heat field as it was before the call.
            if ( LU.Functionality == 0 || LU.Functionality == 1 )
            {
                ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[ LU.Id ].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Writes Type 1 with the alarm point, both algorithm SSDIndexes and the alternative time
        /// channel Id, stored in AltTC.
        /// </summary>
        public void PutAHD3308( AHD3308 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 1;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// The AAFC enum value selects Type 26, and every other AAFCType value gets 54. Both types
        /// fill the same _AAFControlUnit9914 layout.
        /// </summary>
        protected void PutIOUnitAAFC( AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu )
        {
            if ( LU.AAFCType == eAAFCType.AAFC )
                ssdlu[ LU.Id ].Type = 26;
            else
                ssdlu[ LU.Id ].Type = 54;

            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            // AAFCZone is cast to byte, so only its low 8 bits survive in an unchecked context.
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // ZoneAddresses needs at least five entries; fewer makes a later index throw
            // IndexOutOfRangeException, leaving the record partly written. Each zone is stored as
            // ushort and each address as byte.
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[ 0 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[ 0 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[ 1 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[ 1 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[ 2 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[ 2 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[ 3 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[ 3 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[ 4 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[ 4 ].Address;
        }

        /// <summary>
        /// Mirrors PutIOUnitAAFC field for field, but with a fixed Type 65 and the
        /// _WirelessLAAU4645 layout. ZoneAddresses again needs five entries.
        /// </summary>
        protected void PutWirelessLAAU( WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 65;

            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)LU.ZoneAddresses[ 0 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte)LU.ZoneAddresses[ 0 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)LU.ZoneAddresses[ 1 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte)LU.ZoneAddresses[ 1 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)LU.ZoneAddresses[ 2 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte)LU.ZoneAddresses[ 2 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)LU.ZoneAddresses[ 3 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte)LU.ZoneAddresses[ 3 ].Address;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)LU.ZoneAddresses[ 4 ].Zone;
            ssdlu[ LU.Id ].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte)LU.ZoneAddresses[ 4 ].Address;
        }

        /// <summary>
        /// Only Type 5 and Address are written, and the union keeps whatever the record already
        /// held.
        /// </summary>
        public void PutEPS3366( EPS3366 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 5;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Accepts any data-model loop unit because only its Id is read, and writes Type 15 with no
        /// union data.
        /// </summary>
        public void PutDalrinorPowerSupply1204( BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 15;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Writes Type 56 and the unit's sequence number.
        /// </summary>
        public void PutEPS4466( PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 56;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The type of the first input picks one of two record layouts, so a single MIO3361
        /// produces either Type 55 or Type 3.
        /// </summary>
        public void PutMIO3361( MIO3361 LU, ref LoopUnit[] ssdlu )
        {
            // When input 0 has type Id 29, only the trigger's SSDIndex goes into AlarmPoint1. The
            // second input, the outputs and the short-circuit flag are ignored in this case.
            if ( LU.Inputs[0].Type.Id == 29 )
            {
                ssdlu[ LU.Id ].Type = 55;
                ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                ssdlu[ LU.Id ].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[ LU.Id ].Type = 3;
                ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is used, so that list needs at least
                // one element.
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                // The alarm point comes from input 0 itself, with AlarmPointIsInput true, except
                // when the input is an alarm-point type with type Id 16. In that case it comes
                // from the input's trigger, with the flag false.
                if ( LU.Inputs[ 0 ].IsAlarmPointType )
                {
                    if ( LU.Inputs[ 0 ].Type.Id != 16 )
                    {
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[ 0 ].SSDIndex;
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[ 0 ].Trigger.SSDIndex;
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[ 0 ].SSDIndex;
                    ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                // This branch needs at least two inputs and two outputs; indexing fewer throws
                // after Type and the alarm point are already written.
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[ 1 ].SSDIndex;
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[ 0 ].SSDIndex;
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[ 1 ].SSDIndex;
            }
        }

        /// <summary>
        /// Uses the same Id-29 test as PutMIO3361 and writes the same Type 55 _IOUnit3361EN5413SSD
        /// record in that case.
        /// </summary>
        public void PutMIO4461( MIO4461 LU, ref LoopUnit[] ssdlu )
        {
            if ( LU.Inputs[ 0 ].Type.Id == 29 )
            {
                ssdlu[ LU.Id ].Type = 55;
                ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                ssdlu[ LU.Id ].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[ 0 ].Trigger.SSDIndex;
            }
            else
            {
                // The non-29 path matches PutMIO3361 but uses Type 61, adds a sequence number and
                // also needs a third input.
                ssdlu[ LU.Id ].Type = 61;
                ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                // Alarm-point selection follows the same three cases as in PutMIO3361, including
                // the trigger-based one for type Id 16.
                if ( LU.Inputs[0].IsAlarmPointType )
                {
                    if ( LU.Inputs[ 0 ].Type.Id != 16 )
                    {
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[ 0 ].SSDIndex;
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[ 0 ].Trigger.SSDIndex;
                        ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[ 0 ].SSDIndex;
                    ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[ 1 ].SSDIndex;
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[ 0 ].SSDIndex;
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[ 1 ].SSDIndex;
                // Inputs[2] becomes the supervised input, so Inputs must hold at least three
                // entries here.
                ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[ 2 ].SSDIndex;
            }
        }

        /// <summary>
        /// Light types not listed leave the record untouched, including Type and Address. ExitLightMXE
        /// writes no output, so LU.Outputs can be empty for it.
        /// </summary>
        public void PutExitLight( ExitLight LU, ref LoopUnit[] ssdlu )
        {
            switch ( LU.LightType )
            {
                // ExitLight and EmergencyLight fall through to the same Type 45 record, and each
                // needs one input and one output.
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight: 
                    ssdlu[ LU.Id ].Type = 45;
                    ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[ 0 ].SSDIndex;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[ 0 ].SSDIndex;
                    break;
                // Type 67 writes only Input, so the Output field keeps whatever value the record
                // already held.
                case ExitLightType.ExitLightMXE: 
                    ssdlu[ LU.Id ].Type = 67;
                    ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[ 0 ].SSDIndex;
                    break;
                // ExitLightMXER and EmergencyLightMXL write identical fields and differ only in
                // Type, 68 versus 66.
                case ExitLightType.ExitLightMXER: 
                    ssdlu[ LU.Id ].Type = 68;
                    ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[ 0 ].SSDIndex;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[ 0 ].SSDIndex;
                    break;
                case ExitLightType.EmergencyLightMXL: 
                    ssdlu[ LU.Id ].Type = 66;
                    ssdlu[ LU.Id ].Address = (ushort)LU.Id;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[ 0 ].SSDIndex;
                    ssdlu[ LU.Id ].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[ 0 ].SSDIndex;
                    break;
            }
        }

        /// <summary>
        /// Writes Type 20, two input SSDIndexes and the sequence number, so Inputs needs at least
        /// two entries.
        /// </summary>
        public void PutIOUnit4462( IOUnit4462 LU, ref LoopUnit[] ssdlu )
        {
            ssdlu[ LU.Id ].Type = 20;
            ssdlu[ LU.Id ].Address = (ushort)LU.Id;
            ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4462.Input1 = (ushort)LU.Inputs[ 0 ].SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4462.Input2 = (ushort)LU.Inputs[ 1 ].SSDIndex;
            ssdlu[ LU.Id ].LoopUnitUnion.IOUnit4462.SequenceNumber = (ushort)LU.SequenceNumber;
        }
    }
}
