/*
 * Fills one entry of a caller-owned SSD loop-unit array for each device model on the loop. Every
 * method writes to the element at the unit's Id, sets Type from a FireCeptSSD constant, copies the
 * Id into Address, and then fills the LoopUnitUnion member that matches that Type. References to
 * alarm points, inputs, outputs and algorithm objects are stored as their SSDIndex numbers, while
 * time channels are stored by Id. No method clears the entry first, so any union field a method
 * does not write keeps whatever the array already held.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Converts the regular and alternative algorithm ids into small indices: 7a to 7e become 0
        /// to 4, and 7a to 7c PSA become 0 to 2. It then writes them, together with the alarm
        /// point, the time channels, the sequence number and the detector mode, into the _AMD5400i
        /// member.
        /// </summary>
        private static void PutAMD5400i(AMD5400i LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            // Zero is also the result for any id that neither switch lists, so an unlisted
            // algorithm is stored the same way as 7a.
            int algorithm = 0;
            int altAlgorithm = 0;
			#region regular and alt. algorithm
			switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.AMD5400i_I1_7a:
                    algorithm = 0;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7b:
                    algorithm = 1;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7c:
                    algorithm = 2;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7d:
                    algorithm = 3;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7e:
                    algorithm = 4;
                    break;
				//AOD algorithms
				case (int)eAlgorithmId.AMD5400i_I1_7a_PSA:
					algorithm = 0;
					break;
				case (int)eAlgorithmId.AMD5400i_I1_7b_PSA:
					algorithm = 1;
					break;
				case (int)eAlgorithmId.AMD5400i_I1_7c_PSA:
					algorithm = 2;
					break;
			}
            // Same mapping as the regular switch, applied on its own to the alternative algorithm,
            // so the two values can differ.
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.AMD5400i_I1_7a:
                    altAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7b:
                    altAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7c:
                    altAlgorithm = 2;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7d:
                    altAlgorithm = 3;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7e:
                    altAlgorithm = 4;
                    break;
				//AOD algorithms
				case (int)eAlgorithmId.AMD5400i_I1_7a_PSA:
					altAlgorithm = 0;
					break;
				case (int)eAlgorithmId.AMD5400i_I1_7b_PSA:
					altAlgorithm = 1;
					break;
				case (int)eAlgorithmId.AMD5400i_I1_7c_PSA:
					altAlgorithm = 2;
					break;
			}
			#endregion
			// This runs after both switches so that learning mode overrides them: a regular 7c
			// first gives 2 and then becomes 5, and the alternative value is reset to 0 whatever
			// it was.
			if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5; //Learning mode
                altAlgorithm = 0; //Not used in learning mode
            }

            // The array is indexed directly by LU.Id, so Id must be lower than the array length.
            // The same Id, cast to ushort, becomes the Address.
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_AMD_5400i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Dereferences LU.AlarmPoint, so a unit without an alarm point throws here and not in
            // the SSD.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (ushort)altAlgorithm;
            // Time channels are written by Id, not by SSDIndex as alarm points are. Both time
            // channel objects must be present.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
			// Unlike every other field here, the mode is cast to uint and not ushort.
			ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
		}

        /// <summary>
        /// Writes only the alarm point and the SmokeOnlyRequireCO flag into the CODetector member.
        /// The flag is copied without a cast.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_CO_DET;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Follows the same pattern as PutAMD5400i with three algorithms: 5a, 5b and 5c map to 0, 1
        /// and 2, an unlisted id stays 0, and learning mode forces 5 and 0.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            int algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401_I1_5a:
                    algorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401_I1_5b:
                    algorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401_I1_5c:
                    algorithm = 2;
                    break;
            }
            // Evaluated separately from the regular algorithm, so, for example, regular 5c and
            // alternative 5a give 2 and 0.
            int altAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401_I1_5a:
                    altAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401_I1_5b:
                    altAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401_I1_5c:
                    altAlgorithm = 2;
                    break;
            }
            // Placed after both switches so that learning mode replaces their results.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5; //Learning mode
                altAlgorithm = 0; //Not used in learning mode
            }

            // There is no sequence number here, unlike the 4401i and 5400i writers.
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_OPT_4401;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)altAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// 3a, 3b and 3c map to 0, 1 and 2 for both the regular and the alternative algorithm.
        /// Learning mode then forces 5 and 0. The result goes into the _OPT4401i member together
        /// with the sequence number.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            int algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401i_I1_3a:
                    algorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3b:
                    algorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3c:
                    algorithm = 2;
                    break;
            }
            int altAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401i_I1_3a:
                    altAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3b:
                    altAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3c:
                    altAlgorithm = 2;
                    break;
            }
            // Same override as the other learning-mode detectors: Algorithm 5, AltAlgorithm 0.
            if (LU.AlgorithmData.LearningMode)
            {
                algorithm = 5; //Learning mode
                altAlgorithm = 0; //Not used in learning mode
            }

            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_OPT_4401i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)algorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)altAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Stores the alarm point and whether the base uses an external line. No algorithm data
        /// applies to this type.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_En54_Base_2330;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }
        /// <summary>
        /// Unlike the detectors above, the algorithm fields take each algorithm object's SSDIndex
        /// directly, with no switch and no learning-mode override. Functionality is copied into the
        /// union's own Type field and decides which heat fields are written.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_MULTISENSOR_DET_4300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // A separate heat alarm point exists only in two-address mode.
            if (LU.Functionality == AMD4300.TwoAdresses)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            // Heat algorithms are written for both two-address and OR modes. In any other
            // functionality the heat fields, including HeatAlarmPoint, are left as the array held
            // them, and the heat objects are never dereferenced.
            if (LU.Functionality == AMD4300.TwoAdresses || LU.Functionality == AMD4300.OneAddressWithOrFunctionality)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }
        /// <summary>
        /// Writes the alarm point, the regular and alternative algorithm SSDIndex values, and the
        /// alternative time channel Id into HeatSensor3308.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_HEAT_DETECTOR_3308;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Both AAFC variants share the _AAFControlUnit9914 layout and differ only in the Type
        /// constant. AAFC4466 selects LUTYP_AAF_CONTROL_UNIT, and every other AAFCType selects the
        /// remote LAAF type.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            if (LU.AAFCType == eAAFCType.AAFC4466)
            {
                ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_AAF_CONTROL_UNIT;
            }
            else
            {
                ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_Rem_LAAF_CONTROL_UNIT;
            }

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // AAFCZone is narrowed to a byte with an unchecked cast, so only its low 8 bits are
            // kept.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // ZoneAddresses must hold at least five entries, otherwise indexing throws. Zones are
            // stored as ushort, and addresses as byte, which keeps the low 8 bits: 300 would be
            // stored as 44.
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
            // RepeatCounter and AbortDelayOnHeat finish the record. The trailing blank line has no
            // effect.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;

        }

        /// <summary>
        /// Fills the same set of fields as PutIOUnitAAFC, with the same five-entry and
        /// byte-narrowing rules, but writes them into the _WirelessLAAU4645 member. The type is
        /// always the wireless remote LAAF constant.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref SSD.V3_4_0.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_Rem_Wireless_LAAF_CONTROL_UNIT;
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
        /// This power supply only needs Type and Address, and no union member is touched.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_NONE_ADDRESSABLE_POWER_SUPPLY;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }
        /// <summary>
        /// Accepts the base LoopUnit type because only Id is read.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_Poweradd_Dalrinor_1204;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }
        /// <summary>
        /// Besides Type and Address, only the sequence number is written.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_ExternalPowerSupplyWithIsolator;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// The type of the first input decides the whole layout. An EN54-13 zone line input
        /// produces the EN5413 record, which keeps only the trigger's alarm point. Any other input
        /// type produces the full 3361 record with alarm point, input and two outputs.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_IO_UNIT_EN5413;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // In this branch, Input 1, the outputs and AlarmAtShortCircuit are never read.
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)(LU.Inputs[0].Trigger).SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_IO_UNIT_3361;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Needs AlarmAtShortCircuit to have at least one element. Only the first element
                // is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // Selects what AlarmPoint refers to. A plain zone line input points at its
                // trigger, with AlarmPointIsInput false. Any other alarm-point input, and any
                // non-alarm-point input, stores the input's own SSDIndex with the flag true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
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
                // The full record needs at least two inputs and two outputs.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }
        /// <summary>
        /// The EN54-13 case matches PutMIO3361 exactly: it uses the 3361 EN5413 type and layout,
        /// not a 4461-specific one. Otherwise the unit is written as LUTYP_OP_UNIT_4461 with the
        /// same alarm-point rules, plus a sequence number and a supervised input.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_IO_UNIT_EN5413;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)(LU.Inputs[0].Trigger).SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = FireCeptSSD.LUTYP_OP_UNIT_4461;

                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (ushort)LU.SequenceNumber;

                // Same choice as for the 3361: only a zone line input stores its trigger with
                // AlarmPointIsInput false. Every other case stores the input itself with the flag
                // true.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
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

                // This branch needs three inputs and two outputs. Inputs[2] supplies the
                // supervised input, which has no counterpart in the 3361 record.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (ushort)LU.Outputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (ushort)LU.Inputs[2].SSDIndex;
            }
        }
    }
}
