/*
 * Fills entries of a LoopUnitEBLOne array from detector, power-supply, I/O and alarm-acknowledge
 * unit objects, with one Put method per device kind. Every method writes into the slot indexed by
 * the unit's Id, setting a numeric Type code, an Address equal to that same Id, and fields of one
 * member of LoopUnitUnion. Several smoke detectors turn catalogue algorithm ids into small
 * per-device indexes, and learning mode overrides that choice; other detectors copy SSDIndex
 * values as they are. The methods only write into existing elements and never replace the array,
 * so the caller must size it to hold every unit Id.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.Types;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Writes type 72. Regular and alternative algorithm ids 40 to 44 become 0 to 4, ids 45 to
        /// 47 become 0 to 2 again, and any other id becomes 0. For example, regular id 46 with
        /// learning mode off stores Algorithm 1. Also stores the sequence number, the smoke-disable
        /// time channel and the detector mode.
        /// </summary>
        private static void PutAMD5400i(AMD5400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Both start at 0, the same value the default cases give for unknown ids.
            int algorithm = 0, alternativeAlgorithm = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 40:
                    algorithm = 0;
                    break;
                case 41:
                    algorithm = 1;
                    break;
                case 42:
                    algorithm = 2;
                    break;
                case 43:
                    algorithm = 3;
                    break;
                case 44:
                    algorithm = 4;
                    break;
                // Ids 45, 46 and 47 give the same stored values as 40, 41 and 42, so the stored
                // index alone does not show which id was chosen.
                case 45:
                    algorithm = 0;
                    break;
                case 46:
                    algorithm = 1;
                    break;
                case 47:
                    algorithm = 2;
                    break;
                // An id outside 40 to 47, such as one from another detector family, becomes 0
                // without any error.
                default:
                    algorithm = 0;
                    break;
            }
            // The alternative algorithm uses the same table as the regular one, so an alternative
            // id of 43 stores AltAlgorithm 3.
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 40:
                    alternativeAlgorithm = 0;
                    break;
                case 41:
                    alternativeAlgorithm = 1;
                    break;
                case 42:
                    alternativeAlgorithm = 2;
                    break;
                case 43:
                    alternativeAlgorithm = 3;
                    break;
                case 44:
                    alternativeAlgorithm = 4;
                    break;
                case 45:
                    alternativeAlgorithm = 0;
                    break;
                case 46:
                    alternativeAlgorithm = 1;
                    break;
                case 47:
                    alternativeAlgorithm = 2;
                    break;
                default:
                    alternativeAlgorithm = 0;
                    break;
            }

            // This runs after both switches, so it replaces whatever they chose. Learning mode
            // stores 5, a value the table never produces, and resets the alternative to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }

            // The Type code tells a reader of the entry which union member holds its data. LU.Id
            // is both the array index and the Address, so it must be a valid index. In the default
            // unchecked context, the ushort cast drops the high bits of Ids above 65535.
            ssdlu[LU.Id].Type = 72;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Stores the alarm point's SSDIndex, its position in the written data, rather than its
            // Id.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (ushort)alternativeAlgorithm;
            // Time channels are stored by Id, unlike alarm points, which are stored by SSDIndex.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
            // DetectorMode goes into a uint field, unlike the other ushort fields here.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
        }

        /// <summary>
        /// Writes type 46 with only the alarm point and the flag for whether a smoke alarm needs CO
        /// as well. This unit has no algorithm mapping or learning mode.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Writes type 39. Ids 26, 27 and 28 become 0, 1 and 2, and any other id becomes 0, so an
        /// id of 28 stores 2. Learning mode replaces the result with 5 and an alternative of 0. No
        /// sequence number is written for this model.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int algorithm = 0, alternativeAlgorithm = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    algorithm = 0;
                    break;
                case 27:
                    algorithm = 1;
                    break;
                case 28:
                    algorithm = 2;
                    break;
                default:
                    algorithm = 0;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    alternativeAlgorithm = 0;
                    break;
                case 27:
                    alternativeAlgorithm = 1;
                    break;
                case 28:
                    alternativeAlgorithm = 2;
                    break;
                default:
                    alternativeAlgorithm = 0;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = 39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)alternativeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes type 23 using the same scheme with ids 37 to 39, so 38 stores 1. Unlike the
        /// OPT4401 writer, it also stores the sequence number.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int algorithm = 0, alternativeAlgorithm = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    algorithm = 0;
                    break;
                case 38:
                    algorithm = 1;
                    break;
                case 39:
                    algorithm = 2;
                    break;
                default:
                    algorithm = 0;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    alternativeAlgorithm = 0;
                    break;
                case 38:
                    alternativeAlgorithm = 1;
                    break;
                case 39:
                    alternativeAlgorithm = 2;
                    break;
                default:
                    alternativeAlgorithm = 0;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = 23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)alternativeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes type 73 using the same scheme with ids 48 to 50, so 50 stores 2 and 47 falls to
        /// the default 0. Learning mode again forces 5 and 0.
        /// </summary>
        public void PutOPT5401i(OPT5401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int algorithm = 0, alternativeAlgorithm = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 48:
                    algorithm = 0;
                    break;
                case 49:
                    algorithm = 1;
                    break;
                case 50:
                    algorithm = 2;
                    break;
                default:
                    algorithm = 0;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 48:
                    alternativeAlgorithm = 0;
                    break;
                case 49:
                    alternativeAlgorithm = 1;
                    break;
                case 50:
                    alternativeAlgorithm = 2;
                    break;
                default:
                    alternativeAlgorithm = 0;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                alternativeAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = 73;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithm = (ushort)alternativeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes type 41 with the alarm point and whether the base uses an external line.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }


        /// <summary>
        /// Writes type 8. Algorithms here are stored as their SSDIndex values, not through a
        /// remapping table, and learning mode is not checked. Smoke fields are written for every
        /// Functionality, and heat fields depend on it. Fields that are skipped keep whatever value
        /// the entry already had.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 8;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The unit's Functionality goes into the union's own Type field, which is separate
            // from the entry Type set above.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only Functionality 0 gets a heat alarm point.
            if (LU.Functionality == 0)
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            // Functionality 0 or 1 gets heat algorithms. Any other value writes smoke data only,
            // so for 1 the heat algorithm is stored without a heat alarm point.
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }


        /// <summary>
        /// Writes type 1 for the heat sensor, copying algorithm SSDIndex values with no remapping
        /// and no learning-mode override.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 1;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Chooses type 26 when the unit is of IOUnit type and 54 otherwise; both fill the same
        /// _AAFControlUnit9914 layout. ZoneAddresses needs at least five entries, indexed 0 to 4.
        /// Zones are cast to ushort, while the AAF zone and addresses are cast to byte, so an
        /// address above 255 loses its high bits.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.AAFCType == eAAFCType.IOUnit)

                ssdlu[LU.Id].Type = 26;
            else
                ssdlu[LU.Id].Type = 54;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The byte casts on the AAF zone and addresses keep only the low eight bits.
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
            // RepeatCounter and AbortDelayOnHeat are copied after the five zone and address pairs.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;
        }

        /// <summary>
        /// Writes type 65 with the same zone, address, repeat counter and abort-delay fields as the
        /// AAFC writer, stored in the _WirelessLAAU4645 layout. ZoneAddresses likewise needs at
        /// least five entries.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 65;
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
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AbortDelayOnHeat = LU.AbortDelayOnHeat;
        }

        /// <summary>
        /// Writes type 5 with only Type and Address; no union fields are set.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 5;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Writes type 15. It accepts any LoopUnit and reads nothing but its Id.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 15;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Writes type 56 and stores only the sequence number in the union.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 56;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The first input's type id chooses between two layouts. Type id 29 gives type 55, which
        /// stores only that input's trigger as AlarmPoint1. Any other type id gives type 3, which
        /// stores the short-circuit flag, an alarm point, the second input and both outputs.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = 55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // In this branch the second input and the outputs are not read.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = 3;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // AlarmPointIsInput tells a reader which kind of index AlarmPoint holds. An
                // alarm-point input of type 16 stores its trigger's SSDIndex with the flag false.
                // Any other alarm-point input, and any non-alarm-point input, stores the input's
                // own SSDIndex with the flag true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 16)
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

                // This branch needs at least two inputs and two outputs.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }
    }
}
