/*
 * Copies detector, power-supply and I/O unit settings into a LoopUnitEBLOne array for the EBLOne
 * V3.4.0 writer. Each Put method uses the unit's Id as the array index. It writes a numeric Type
 * code and the Id as Address, then fills only the LoopUnitUnion member that goes with that code.
 * Algorithm choices are either remapped from model-specific Ids to small indexes or copied from an
 * SSDIndex, and learning mode overrides the remapped ones. All writes run in checked contexts, so
 * a value too wide for its target field throws OverflowException instead of being truncated.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;
using System;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Remaps both algorithm Ids from the 40–47 range to device indexes, applies the
        /// learning-mode override, then writes type code 72 and the _AMD5400i fields at index
        /// LU.Id. The array must already hold an element at that index; the method never resizes
        /// it.
        /// </summary>
        private static void PutAMD5400i(AMD5400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Zero is the fallback, so any Id outside the cases below is written as algorithm 0.
            int algorithm = 0;
            int alternativeAlgorithm = 0;
            // Ids 40–44 map to 0–4, and 45–47 map back to 0–2, so two Ids can give the same stored
            // value (for example 41 and 46 both give 1).
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 40u:
                    algorithm = 0;
                    break;
                case 41u:
                    algorithm = 1;
                    break;
                case 42u:
                    algorithm = 2;
                    break;
                case 43u:
                    algorithm = 3;
                    break;
                case 44u:
                    algorithm = 4;
                    break;
                case 45u:
                    algorithm = 0;
                    break;
                case 46u:
                    algorithm = 1;
                    break;
                case 47u:
                    algorithm = 2;
                    break;
            }
            // Uses the same table as the regular algorithm, so for example alternative Id 47 is
            // stored as 2.
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 40u:
                    alternativeAlgorithm = 0;
                    break;
                case 41u:
                    alternativeAlgorithm = 1;
                    break;
                case 42u:
                    alternativeAlgorithm = 2;
                    break;
                case 43u:
                    alternativeAlgorithm = 3;
                    break;
                case 44u:
                    alternativeAlgorithm = 4;
                    break;
                case 45u:
                    alternativeAlgorithm = 0;
                    break;
                case 46u:
                    alternativeAlgorithm = 1;
                    break;
                case 47u:
                    alternativeAlgorithm = 2;
                    break;
            }
            // Runs after both switches, so learning mode always wins: algorithm becomes 5, which
            // no switch case produces, and the alternative is reset to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }
            // Inside checked, each (ushort) cast throws OverflowException for a negative value or
            // one above 65535, provided the source type is wider than ushort.
            checked
            {
                ssdlu[(int)LU.Id].Type = 72;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                // The value is narrowed to ushort and then widened to uint, so the stored value
                // always lies in 0–65535 even though the field is a uint.
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (uint)(ushort)algorithm;
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (uint)(ushort)alternativeAlgorithm;
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
                // DetectorMode is the only field here not passed through ushort, so its range is
                // limited only by the uint conversion.
                ssdlu[(int)LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
            }
        }

        /// <summary>
        /// Writes type code 46 and fills the CODetector member with the alarm point and the
        /// smoke-only-requires-CO flag. There is no algorithm remapping for this unit.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 46;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
            }
        }

        /// <summary>
        /// Same scheme as PutAMD5400i, but with a three-entry table: Ids 26, 27 and 28 become 0, 1
        /// and 2 (for example 27 gives 1), any other Id gives 0, and learning mode forces 5 and 0.
        /// Writes type code 39.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26u:
                    algorithm = 0;
                    break;
                case 27u:
                    algorithm = 1;
                    break;
                case 28u:
                    algorithm = 2;
                    break;
            }
            int alternativeAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26u:
                    alternativeAlgorithm = 0;
                    break;
                case 27u:
                    alternativeAlgorithm = 1;
                    break;
                case 28u:
                    alternativeAlgorithm = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }
            checked
            {
                // Unlike the AMD5400i and OPT4401i writers, no sequence number is stored for this
                // type.
                ssdlu[(int)LU.Id].Type = 39;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (uint)(ushort)algorithm;
                ssdlu[(int)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (uint)(ushort)alternativeAlgorithm;
                ssdlu[(int)LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Remaps Ids 37, 38 and 39 to 0, 1 and 2, with 0 for any other Id and 5/0 in learning
        /// mode. Writes type code 23, including the unit's sequence number.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37u:
                    algorithm = 0;
                    break;
                case 38u:
                    algorithm = 1;
                    break;
                case 39u:
                    algorithm = 2;
                    break;
            }
            int alternativeAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37u:
                    alternativeAlgorithm = 0;
                    break;
                case 38u:
                    alternativeAlgorithm = 1;
                    break;
                case 39u:
                    alternativeAlgorithm = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }
            checked
            {
                ssdlu[(int)LU.Id].Type = 23;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (uint)(ushort)LU.SequenceNumber;
                ssdlu[(int)LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (uint)(ushort)algorithm;
                ssdlu[(int)LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (uint)(ushort)alternativeAlgorithm;
                ssdlu[(int)LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Writes type code 41 with the base's alarm point and whether it uses an external line.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 41;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
            }
        }

        /// <summary>
        /// Writes type code 8. Algorithms are taken directly from SSDIndex instead of through a
        /// remap table, and no learning-mode override applies. Which heat fields are written
        /// depends on Functionality.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 8;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                // The functionality value is stored as the union's own Type field, separate from
                // the outer Type code 8.
                ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
                ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)(ushort)LU.SmokeAlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (uint)(ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
                // Only functionality 0 gets a heat alarm point. For any other value HeatAlarmPoint
                // is not written and keeps whatever the element already held.
                if (LU.Functionality == 0)
                {
                    ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)(ushort)LU.HeatAlarmPoint.SSDIndex;
                }
                // Functionality 0 and 1 both get heat algorithms, so 1 has heat algorithms without
                // a heat alarm point. Any other value writes no heat fields at all.
                if (LU.Functionality == 0 || LU.Functionality == 1)
                {
                    ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (uint)(ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
                }
            }
        }

        /// <summary>
        /// Writes type code 1 with alarm point, regular and alternative algorithms (taken from
        /// SSDIndex) and the alternative time channel.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 1;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[(int)LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Conventional units get type code 26 and all others get 54, but both share the
        /// _AAFControlUnit9914 layout. ZoneAddresses is read at indexes 0 to 4, so it needs at
        /// least five entries.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                if (LU.AAFCType == Types.eAAFCType.Conventional)
                {
                    ssdlu[(int)LU.Id].Type = 26;
                }
                else
                {
                    ssdlu[(int)LU.Id].Type = 54;
                }
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                // Under checked, a zone above 65535 or an address above 255 throws
                // OverflowException when the source type is wider than the field.
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[0].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[1].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[2].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[3].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[4].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
                ssdlu[(int)LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;
            }
        }

        /// <summary>
        /// Same five zone/address pairs, repeat counter and abort-on-heat flag as PutIOUnitAAFC,
        /// but with fixed type code 65 and the _WirelessLAAU4645 member.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 65;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte)LU.ZoneAddresses[0].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte)LU.ZoneAddresses[1].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte)LU.ZoneAddresses[2].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte)LU.ZoneAddresses[3].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte)LU.ZoneAddresses[4].Address;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.RepeatCounter = (ushort)LU.RepeatCounter;
                ssdlu[(int)LU.Id].LoopUnitUnion._WirelessLAAU4645.AbortDelayOnHeat = LU.AbortDelayOnHeat;
            }
        }

        /// <summary>
        /// Only the type code and address are set. The union member is left as it was.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 5;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            }
        }

        /// <summary>
        /// Takes a plain LoopUnit because only the type code 15 and the address are written.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 15;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
            }
        }

        /// <summary>
        /// Writes type code 56 and the sequence number. No alarm point or other settings are
        /// stored.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            checked
            {
                ssdlu[(int)LU.Id].Type = 56;
                ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                ssdlu[(int)LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
            }
        }

        /// <summary>
        /// The type of the first input decides the layout. Id 29 selects type code 55 with only the
        /// trigger's alarm point. Anything else selects type code 3, with an alarm point, a second
        /// input and two outputs.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // In this branch only AlarmPoint1 is written; the short-circuit flag, the other inputs
            // and the outputs are not read.
            if (LU.Inputs[0].Type.Id == 29u)
            {
                checked
                {
                    ssdlu[(int)LU.Id].Type = 55;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    // The first input's Trigger index is stored here, not the input's own
                    // SSDIndex.
                    ssdlu[(int)LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                }
            }
            else
            {
                checked
                {
                    ssdlu[(int)LU.Id].Type = 3;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    // Only the first entry of AlarmAtShortCircuit is used.
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                    // There are three outcomes. An alarm-point input of any type other than 16
                    // stores its own index, with AlarmPointIsInput true. Type 16 stores its
                    // trigger's index, with the flag false. A non-alarm-point input stores its own
                    // index, with the flag true.
                    if (LU.Inputs[0].IsAlarmPointType)
                    {
                        checked
                        {
                            // For type 16 the alarm point comes from the trigger, and
                            // AlarmPointIsInput is cleared to record that.
                            if (LU.Inputs[0].Type.Id != 16u)
                            {
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                            }
                            else
                            {
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                            }
                        }
                    }
                    else
                    {
                        // This path gives the same result as the non-16 alarm-point path, since
                        // both store the input's own SSDIndex with the flag true.
                        ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    // Reads Inputs[1], Outputs[0] and Outputs[1], so this branch needs at least
                    // two inputs and two outputs.
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                }
            }
        }

        /// <summary>
        /// Mirrors PutMIO3361. For first-input type 29 it writes the same type code 55 and
        /// _IOUnit3361EN5413SSD layout. Otherwise it uses type code 61 and the IOUnit4461 member,
        /// which adds a sequence number and a supervised third input.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29u)
            {
                checked
                {
                    ssdlu[(int)LU.Id].Type = 55;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    ssdlu[(int)LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                }
            }
            else
            {
                checked
                {
                    ssdlu[(int)LU.Id].Type = 61;
                    ssdlu[(int)LU.Id].Address = (ushort)LU.Id;
                    // Only the first entry of AlarmAtShortCircuit is used, as for the 3361.
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;
                    if (LU.Inputs[0].IsAlarmPointType)
                    {
                        checked
                        {
                            // Type 16 takes its alarm point from the trigger and clears
                            // AlarmPointIsInput; every other alarm-point type stores the input's
                            // own index.
                            if (LU.Inputs[0].Type.Id != 16u)
                            {
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                            }
                            else
                            {
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                                ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                            }
                        }
                    }
                    else
                    {
                        ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                        ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                    // Reads Inputs[2], so this branch needs at least three inputs, one more than
                    // the 3361 variant.
                    ssdlu[(int)LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
                }
            }
        }
    }
}
