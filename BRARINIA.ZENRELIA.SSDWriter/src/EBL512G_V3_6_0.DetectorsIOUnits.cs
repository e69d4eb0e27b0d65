/*
 * Fills entries of a firmware loop-unit table for one panel format from configured detector,
 * power-supply and I/O unit objects. Each method writes the slot `ssdlu[LU.Id]`, so the unit's Id
 * is both the table index and the stored Address; it sets a numeric Type code and then the fields
 * of that type's variant inside `LoopUnitUnion`. Alarm points, inputs and outputs are stored by
 * their `SSDIndex`, and time channels by their Id. Several detector methods turn configured
 * algorithm Ids into small per-model numbers, which learning mode then overrides. Fields a method
 * does not write keep whatever the slot held before.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.SSD;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_6_0.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_6_0 : ISSDWriter
    {

		// loopunits

        private static void PutAMD5400i(AMD5400i LU, ref LoopUnit[] ssdlu)
        {
            // `RegularAlg` and `AltAlg` start at 0, so an algorithm Id outside 40–47 leaves its
            // value at 0, the same as Id 40.
            int RegularAlg = 0;
            int AltAlg = 0;

            // Ids 40–44 map to 0–4, and Ids 45–47 map again to 0–2. For example, Id 41 and Id 46
            // both give 1, and Id 44 gives 4.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 40:
                    RegularAlg = 0;
                    break;
                case 41:
                    RegularAlg = 1;
                    break;
                case 42:
                    RegularAlg = 2;
                    break;
                case 43:
                    RegularAlg = 3;
                    break;
                case 44:
                    RegularAlg = 4;
                    break;
                case 45:
                    RegularAlg = 0;
                    break;
                case 46:
                    RegularAlg = 1;
                    break;
                case 47:
                    RegularAlg = 2;
                    break;
                default:
                    break;
            }
            // The alternative algorithm uses the same table as the regular one, so an alternative
            // Id of 47 gives 2.
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 40:
                    AltAlg = 0;
                    break;
                case 41:
                    AltAlg = 1;
                    break;
                case 42:
                    AltAlg = 2;
                    break;
                case 43:
                    AltAlg = 3;
                    break;
                case 44:
                    AltAlg = 4;
                    break;
                case 45:
                    AltAlg = 0;
                    break;
                case 46:
                    AltAlg = 1;
                    break;
                case 47:
                    AltAlg = 2;
                    break;
                default:
                    break;
            }
            // Learning mode takes precedence over both configured algorithms: the regular value
            // becomes 5 and the alternative becomes 0, whatever the two switches chose.
            if (LU.AlgorithmData.LearningMode)
            {
                RegularAlg = 5;
                AltAlg = 0;
            }
            // `LU.Id` must be a valid index into `ssdlu`. A second unit with the same Id
            // overwrites this slot, and the last method called wins.
            ssdlu[LU.Id].Type = 72;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (UInt32)RegularAlg;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (UInt32)AltAlg;
            // The alternative algorithm's time channel, the smoke-disable time channel and the
            // sequence number are each narrowed to 16 bits. `DetectorMode` is stored as a 32-bit
            // value.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (UInt16)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (UInt32)LU.DetectorMode;
        }

        /// <summary>
        /// Writes only the alarm point and the `SmokeOnlyRequireCO` flag. No algorithm mapping
        /// takes place for this model.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 46;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
			ssdlu [LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
		}

		public void PutOPT4401(OPT4401 LU, ref LoopUnit[] ssdlu)
		{

            // Only algorithm Ids 26, 27 and 28 are recognised, giving 0, 1 and 2. Any other Id
            // leaves 0, because the switches have no default branch.
            int Alg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    Alg = 0;
                    break;
                case 27:
                    Alg = 1;
                    break;
                case 28:
                    Alg = 2;
                    break;
            }
            int AltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    AltAlg = 0;
                    break;
                case 27:
                    AltAlg = 1;
                    break;
                case 28:
                    AltAlg = 2;
                    break;
            }
            // As in the other detector methods, learning mode replaces the mapped values with 5
            // and 0 before anything is written.
            if (LU.AlgorithmData.LearningMode)
            {
                Alg = 5;
                AltAlg = 0;
            }
            ssdlu [LU.Id].Type = 39;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
			// Unlike the 5400i and 5401i variants, this variant gets no sequence number.
			ssdlu [LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu [LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (UInt32)Alg;
            ssdlu [LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (UInt32)AltAlg;
            ssdlu [LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}

        public void PutOPT4401i(OPT4401i LU, ref LoopUnit[] ssdlu)
        {
            // Same mapping shape as `PutOPT4401`, but over Ids 37–39: for example, 38 gives 1, and
            // an unrecognised Id gives 0.
            int Alg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    Alg = 0;
                    break;
                case 38:
                    Alg = 1;
                    break;
                case 39:
                    Alg = 2;
                    break;
            }
            int AltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    AltAlg = 0;
                    break;
                case 38:
                    AltAlg = 1;
                    break;
                case 39:
                    AltAlg = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                Alg = 5;
                AltAlg = 0;
            }
            // The sequence number is written before the algorithm fields. The order has no effect,
            // because each assignment targets a separate field.
            ssdlu[LU.Id].Type = 23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (UInt32)Alg;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (UInt32)AltAlg;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutOPT5401i(OPT5401i LU, ref LoopUnit[] ssdlu)
        {
            // Ids 48, 49 and 50 map to 0, 1 and 2. Other Ids leave 0.
            int Alg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 48:
                    Alg = 0;
                    break;
                case 49:
                    Alg = 1;
                    break;
                case 50:
                    Alg = 2;
                    break;
            }
            int AltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 48:
                    AltAlg = 0;
                    break;
                case 49:
                    AltAlg = 1;
                    break;
                case 50:
                    AltAlg = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                Alg = 5;
                AltAlg = 0;
            }
            // Apart from the Type code, the source Id range and the union member, this fills the
            // same set of fields as `PutOPT4401i`.
            ssdlu[LU.Id].Type = 73;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.Algorithm = (UInt32)Alg;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithm = (UInt32)AltAlg;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Stores the alarm point and copies `UseExternalLine` into the `ExternalLine` flag.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 41;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
			ssdlu [LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
		}

		/// <summary>
		/// Unlike the mapped detectors, both the smoke and heat algorithms are stored by their
		/// `SSDIndex` and are not remapped. There is no learning-mode override here.
		/// </summary>
		public void PutAMD4300(AMD4300 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 8;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
			// `Functionality` is written into the variant's own `Type` field. The conditions below
			// also use it to decide which heat fields get written.
			ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
			ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (UInt16)LU.SmokeAlarmPoint.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (UInt16)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (UInt16)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (UInt16)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

			// The heat alarm point is written only when `Functionality` is 0.
			if (LU.Functionality == 0)
				ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (UInt16)LU.HeatAlarmPoint.SSDIndex;

			// The heat algorithms are written for `Functionality` 0 or 1. With 1, the heat
			// algorithms are set but the heat alarm point is left as it was. With any other value,
			// only the smoke fields are written.
			if (LU.Functionality == 0 || LU.Functionality == 1) {
				ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (UInt16)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
				ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (UInt16)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
				ssdlu [LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (UInt16)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

			}

		}

		/// <summary>
		/// Stores the alarm point, the regular and alternative algorithm `SSDIndex` values, and the
		/// alternative time channel Id in 16-bit fields.
		/// </summary>
		public void PutAHD3308(AHD3308 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 1;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
			ssdlu [LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
			ssdlu [LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
		}

		protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
		{
            // The facility type picks one of two Type codes, but both write the same
            // `_AAFControlUnit9914` variant fields.
            if (LU.AAFCType == eAAFCType.AAFC)
                ssdlu[LU.Id].Type = 26;
            else
                ssdlu[LU.Id].Type = 54;
			ssdlu[LU.Id].Address = (ushort)LU.Id;
			// The zone value is narrowed to a byte here, while the per-entry zones below are
			// narrowed to `ushort`.
			ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (Byte)LU.AAFCZone;

			// `ZoneAddresses` must hold at least five entries, because indexes 0 to 4 are read
			// without a check. Each entry's Zone becomes a 16-bit field and its Address a byte.
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (Byte)LU.ZoneAddresses[0].Address;

			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (Byte)LU.ZoneAddresses[1].Address;

			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (Byte)LU.ZoneAddresses[2].Address;

			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (Byte)LU.ZoneAddresses[3].Address;

			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (Byte)LU.ZoneAddresses[4].Address;

			// The repeat counter is narrowed to 16 bits. `AbortDelayOnHeat` is copied unchanged.
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
			ssdlu [LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;

        }

        /// <summary>
        /// Mirrors `PutIOUnitAAFC` field for field, using the `_WirelessLAAU4645` variant and a
        /// single fixed Type code. It likewise needs five zone/address entries.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 65;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (Byte)LU.AAFCZone;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (Byte)LU.ZoneAddresses[0].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (Byte)LU.ZoneAddresses[1].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (Byte)LU.ZoneAddresses[2].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (Byte)LU.ZoneAddresses[3].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (Byte)LU.ZoneAddresses[4].Address;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AbortDelayOnHeat = LU.AbortDelayOnHeat;

        }

		/// <summary>
		/// Writes only Type and Address; no union fields are set for this unit.
		/// </summary>
		public void PutEPS3366(EPS3366 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 5;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
		}

		/// <summary>
		/// Takes the general data-model `LoopUnit`, written with its full namespace because the
		/// `using` alias makes plain `LoopUnit` mean the table entry type. Only Type and Address
		/// are written.
		/// </summary>
		public void PutDalrinorPowerSupply1204(BRARINIA.ZENRELIA.Data.Units.LoopUnit LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 15;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
		}

		/// <summary>
		/// Beyond Type and Address, only the sequence number is stored, narrowed to 16 bits.
		/// </summary>
		public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnit[] ssdlu)
		{
			ssdlu [LU.Id].Type = 56;
			ssdlu [LU.Id].Address = (ushort)LU.Id;
			ssdlu [LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (UInt16)LU.SequenceNumber;
		}

		public void PutMIO3361(MIO3361 LU, ref LoopUnit[] ssdlu)
		{
			// When the first input's type Id is 29, the unit is written as a different Type. Only
			// the trigger of the first input is stored, as `AlarmPoint1`, and the second input and
			// both outputs are not read.
			if (LU.Inputs [0].Type.Id == 29) { //EN5413
				ssdlu [LU.Id].Type = 55;
				ssdlu [LU.Id].Address = (ushort)LU.Id;
				ssdlu [LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (UInt16)LU.Inputs [0].Trigger.SSDIndex;
			} else {
				ssdlu [LU.Id].Type = 3;
				ssdlu [LU.Id].Address = (ushort)LU.Id;
				// Only the first entry of `AlarmAtShortCircuit` is used.
				ssdlu [LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];


				// The alarm point comes from the first input in every case. The input's own
				// `SSDIndex` is used unless the input is an alarm-point type whose type Id is 16;
				// then its Trigger's `SSDIndex` is stored and `AlarmPointIsInput` is set to false.
				if (LU.Inputs [0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 16)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
				else {
					// A first input that is not an alarm-point type is still stored as the alarm
					// point, and it is marked as an input.
					ssdlu [LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
					ssdlu [LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
				}
				// In this branch `Inputs` needs at least two entries and `Outputs` needs at least
				// two, because indexes 1 and 0–1 are read directly.
				ssdlu [LU.Id].LoopUnitUnion.IOUnit3361.Input = (UInt16)LU.Inputs[1].SSDIndex;
				ssdlu [LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (UInt16)LU.Outputs[0].SSDIndex;
				ssdlu [LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (UInt16)LU.Outputs[1].SSDIndex;
			}
		}

	}
}
