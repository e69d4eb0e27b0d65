/*
 * Copies each configured loop unit (detectors, I/O units, alarm-acknowledge controls and power
 * supplies) into its entry of a caller-owned LoopUnit array. Each Put method uses the unit's Id as
 * the array index, writes a numeric Type code and an Address equal to that Id, then fills the
 * fields of one member of LoopUnitUnion. Several detector methods turn algorithm Ids into small
 * indexes through switch tables, and learning mode then overrides both indexes. The caller must
 * size the array so every unit Id is a valid index. The methods only assign fields and never reset
 * an entry first, so any field a method skips keeps its earlier value.
 */
using System;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using BRARINIA.ZENRELIA.Types;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Algorithm Ids 40 to 44 map to indexes 0 to 4, and Ids 45 to 47 wrap back to 0 to 2. For
        /// example, a regular Id of 46 and an alternative Id of 43 give algorithm 1 and
        /// altAlgorithm 3.
        /// </summary>
        private static void PutAMD5400i(AMD5400i LU, ref LoopUnit[] ssdlu)
        {
            // Both indexes start at 0, so any Id missing from the switches is written as index 0
            // rather than rejected.
            int algorithm = 0;
            int altAlgorithm = 0;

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
                case 45:
                    algorithm = 0;
                    break;
                case 46:
                    algorithm = 1;
                    break;
                case 47:
                    algorithm = 2;
                    break;
                default:
                    break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 40:
                    altAlgorithm = 0;
                    break;
                case 41:
                    altAlgorithm = 1;
                    break;
                case 42:
                    altAlgorithm = 2;
                    break;
                case 43:
                    altAlgorithm = 3;
                    break;
                case 44:
                    altAlgorithm = 4;
                    break;
                case 45:
                    altAlgorithm = 0;
                    break;
                case 46:
                    altAlgorithm = 1;
                    break;
                case 47:
                    altAlgorithm = 2;
                    break;
                default:
                    break;
            }

            // This runs after both switches, so learning mode always wins: algorithm becomes 5 and
            // altAlgorithm becomes 0, whatever Ids were configured.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                altAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (byte)72; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The cast through ushort keeps only the low 16 bits of SSDIndex before widening to
            // uint. For example, 70000 would be stored as 4464.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (uint)(ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (uint)(ushort)(algorithm);
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (uint)(ushort)(altAlgorithm);
            // Time channel Ids are written as they are, with no mapping, unlike the algorithm Ids
            // above.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (uint)(ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (uint)(ushort)(LU.SmokeDetectorDisableTimeChannel.Id);
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
            // DetectorMode is cast straight to uint with no 16-bit truncation step.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
        }

        /// <summary>
        /// A CO multi-detector gets type code 46. Only its alarm point and the SmokeOnlyRequireCO
        /// flag are written, and no algorithm data is written.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)46; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// This method follows the same scheme as PutAMD5400i, but its table covers only Ids 26, 27
        /// and 28, which map to 0, 1 and 2. Any other Id stays 0.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref LoopUnit[] ssdlu)
        {
            int algorithm = 0;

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
                    break;
            }

            int altAlgorithm = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    altAlgorithm = 0;
                    break;
                case 27:
                    altAlgorithm = 1;
                    break;
                case 28:
                    altAlgorithm = 2;
                    break;
                default:
                    break;
            }

            // Learning mode again overrides the mapped indexes with 5 and 0.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                altAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (byte)39; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (uint)(ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (uint)(ushort)(algorithm);
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (uint)(ushort)(altAlgorithm);
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (uint)(ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }

        /// <summary>
        /// This method uses the same mapping pattern with Ids 37 to 39, which map to 0 to 2. The
        /// result goes into the _OPT4401i union member under type code 23.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnit[] ssdlu)
        {
            int algorithm = 0;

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
                    break;
            }

            int altAlgorithm = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    altAlgorithm = 0;
                    break;
                case 38:
                    altAlgorithm = 1;
                    break;
                case 39:
                    altAlgorithm = 2;
                    break;
                default:
                    break;
            }

            // Because this check follows both switches, learning mode discards whatever the
            // switches selected.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                altAlgorithm = 0;
            }
            ssdlu[LU.Id].Type = (byte)23; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // This variant also stores the unit's sequence number, cast to 16 bits.
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (uint)(ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (uint)(ushort)(algorithm);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (uint)(ushort)(altAlgorithm);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (uint)(ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }

        /// <summary>
        /// This method uses the same mapping pattern with Ids 48 to 50, which map to 0 to 2, under
        /// type code 73.
        /// </summary>
        public void PutOPT5401i(OPT5401i LU, ref LoopUnit[] ssdlu)
        {
            int algorithm = 0;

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
                    break;
            }

            int altAlgorithm = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 48:
                    altAlgorithm = 0;
                    break;
                case 49:
                    altAlgorithm = 1;
                    break;
                case 50:
                    altAlgorithm = 2;
                    break;
                default:
                    break;
            }

            // Learning mode forces algorithm 5 and alternative algorithm 0, as in the other
            // detector methods.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5;
                altAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (byte)73; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AlarmPoint = (uint)(ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.Algorithm = (uint)(ushort)(algorithm);
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithm = (uint)(ushort)(altAlgorithm);
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithmTC = (uint)(ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }

        /// <summary>
        /// A detector base gets type code 41. Its alarm point is written along with whether the
        /// external line is used.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)41; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Unlike the switch-based detectors, this method writes the algorithms' own SSDIndex
        /// values with no learning-mode override. Functionality decides which heat fields are
        /// filled. With 0, the heat alarm point and the heat algorithms are written. With 1, only
        /// the heat algorithms are written. With any other value, only smoke fields are written,
        /// and the heat fields keep whatever the entry already held.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)8; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Functionality goes into the union's own Type field, which is separate from the
            // entry-level type code 8 above.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality; //Functionality
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (uint)(ushort)(LU.SmokeAlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (uint)(ushort)(LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (uint)(ushort)(LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (uint)(ushort)(LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id);

            // Only functionality 0 has a separate heat alarm point.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (uint)(ushort)(LU.HeatAlarmPoint.SSDIndex);
            }

            // Heat algorithm data is written for functionalities 0 and 1.
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (uint)(ushort)(LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (uint)(ushort)(LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (uint)(ushort)(LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id);
            }
        }

        /// <summary>
        /// A heat sensor gets type code 1. Its algorithm fields take SSDIndex values directly, and
        /// its time channel takes the channel Id.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)1; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (uint)(ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (uint)(ushort)(LU.AlgorithmData.RegularAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (uint)(ushort)(LU.AlgorithmData.AlternativeAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (uint)(ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }

        /// <summary>
        /// A relay-type control gets type code 26, and every other AAFCType gets 54. Both share the
        /// _AAFControlUnit9914 layout. ZoneAddresses must hold at least five entries, because
        /// indexes 0 to 4 are read unconditionally.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            if (LU.AAFCType == eAAFCType.Relay)
            {
                ssdlu[LU.Id].Type = (byte)26; //Type
            }
            else
            {
                ssdlu[LU.Id].Type = (byte)54; //Type
            }

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The AAF zone and each address are narrowed to a byte and each zone to 16 bits, so an
            // address of 300 would be stored as 44.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // The five zone/address pairs fill the numbered slots in order, so entry 0 goes to
            // Zone1/Address1 and entry 4 to Zone5/Address5.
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
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;
        }

        /// <summary>
        /// The wireless variant writes the same zone, address, repeat counter and heat-abort fields
        /// into _WirelessLAAU4645 under the single type code 65. It has no relay alternative.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)65; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // This method has the same narrowing as the wired control, and it also needs at least
            // five ZoneAddresses entries.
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
        /// This power supply needs only its type code 5 and address, so no union fields are
        /// written.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)5; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// The parameter is the data-model LoopUnit, written with its full name because the
        /// LoopUnit alias in this file refers to the SSD array type.
        /// </summary>
        public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)15; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Only the sequence number is stored in the union for this isolator power supply.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (byte)56; //Type
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The Type Id of the first input picks the layout. Id 29 gives type code 55, and only the
        /// first input's trigger index is stored. Any other Id gives type code 3 with a full set of
        /// alarm point, second input and both outputs. In that case Inputs and Outputs each need at
        /// least two entries, and AlarmAtShortCircuit needs at least one.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29)
            {
                ssdlu[LU.Id].Type = (byte)55; //Type
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // In this branch no other inputs or outputs are written to the entry.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
            }
            else
            {
                ssdlu[LU.Id].Type = (byte)3; //Type
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the short-circuit setting of the first input is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = (bool)LU.AlarmAtShortCircuit[0];

                // The stored alarm point depends on the first input. An alarm-point-type input
                // with Type Id 16 stores its trigger's index and clears AlarmPointIsInput. Every
                // other case stores the input's own index and sets the flag to true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 16)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)(LU.Inputs[0].SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)(LU.Inputs[0].Trigger.SSDIndex);
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)(LU.Inputs[0].SSDIndex);
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                // The second input and both outputs are written in every case except the Type Id
                // 29 branch.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)(LU.Inputs[1].SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)(LU.Outputs[0].SSDIndex);
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)(LU.Outputs[1].SSDIndex);

            }
           
        }
    }
}
