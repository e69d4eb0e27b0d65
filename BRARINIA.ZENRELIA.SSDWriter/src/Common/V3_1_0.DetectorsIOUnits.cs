/*
 * Fills entries of a V3_1_0 SSD loop-unit array, one method for each detector or I/O unit model.
 * Each method indexes the caller's array by the unit's Id and writes a type code from
 * eLoopUnitSSDType. It repeats the Id as the Address and copies model data into one sub-record of
 * LoopUnitUnion, mostly as SSDIndex values of alarm points, algorithms, inputs and outputs. The
 * methods read no class state and never allocate, so the array must already be large enough for
 * every Id. Two units with the same Id write into the same entry, and the later call overwrites
 * the fields it sets.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_1_0 : ISSDWriter
    {
        #region Detectors
        #region MultiDetectorWithCO4402
        /// <summary>
        /// Writes the CO multi-detector's alarm point and its SmokeOnlyRequireCO flag; no algorithm
        /// data is stored for this type.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // LU.Id serves both as the array index and as the Address, so an Id outside the array
            // bounds throws IndexOutOfRangeException before anything is written.
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.MultiDetectorWithCO4402;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }
        #endregion MultiDetectorWithCO4402

        #region OPT4401
        /// <summary>
        /// Turns the regular and alternative algorithm Ids into small codes, lets learning mode
        /// override both codes, then writes them with the alarm point and the alternative time
        /// channel.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // Regular algorithm Id 26, 27 or 28 becomes 0, 1 or 2. Any other Id matches no case
            // and keeps the initial 0, so it is written the same as Id 26.
            int Algo = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    Algo = 0;
                    break;
                case 27:
                    Algo = 1;
                    break;
                case 28:
                    Algo = 2;
                    break;
            }

            // The alternative algorithm goes through the same mapping on its own, so regular Id 27
            // with alternative Id 28 gives codes 1 and 2.
            int AltAlgo = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    AltAlgo = 0;
                    break;
                case 27:
                    AltAlgo = 1;
                    break;
                case 28:
                    AltAlgo = 2;
                    break;
            }

            // Learning mode replaces both mapped codes, whatever the Ids were. For example,
            // regular Id 28 with learning mode on is written as Algorithm 5 rather than 2, and
            // AltAlgorithm is forced to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                Algo = 5;
                AltAlgo = 0;
            }

            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.AnalogPhotoelectricSmokeDetector4401;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (UInt16)Algo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (UInt16)AltAlgo;
            // The time channel is copied as its raw Id, not as an SSDIndex, and learning mode does
            // not change it.
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

        }
        #endregion OPT4401

        #region OPT4401i
        /// <summary>
        /// Follows the same scheme as PutOPT4401 but recognises algorithm Ids 37, 38 and 39, and it
        /// also stores the unit's SequenceNumber.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // Ids 37, 38 and 39 map to 0, 1 and 2. Any other Id stays 0, so Ids 26 to 28, which
            // PutOPT4401 accepts, would all be written as 0 here.
            int Algo = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    Algo = 0;
                    break;
                case 38:
                    Algo = 1;
                    break;
                case 39:
                    Algo = 2;
                    break;
            }

            int AltAlgo = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    AltAlgo = 0;
                    break;
                case 38:
                    AltAlgo = 1;
                    break;
                case 39:
                    AltAlgo = 2;
                    break;
            }

            // As for the 4401, learning mode forces Algorithm to 5 and AltAlgorithm to 0 after the
            // mapping.
            if (LU.AlgorithmData.LearningMode)
            {
                Algo = 5;
                AltAlgo = 0;
            }
            
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.OPT4401i;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (UInt16)Algo;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (UInt16)AltAlgo;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        #endregion OPT4401i

        #region ADB2330
        /// <summary>
        /// Writes the detector base's alarm point and whether it uses an external line.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.AddressableDetectorBase2330;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }
        #endregion ADB2330

        #region AMD4300
        /// <summary>
        /// Always writes the smoke settings. LU.Functionality decides which heat settings are also
        /// written.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.MultiSensor4300;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            // Functionality is stored unconverted as the sub-record's Type, and the branches below
            // read the same value.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint =
                (UInt16)LU.SmokeAlarmPoint.SSDIndex;
            // Unlike the 4401 methods, algorithms are stored directly as their SSDIndex with no
            // remapping and no learning-mode override.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm =
                (UInt16)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm =
                (UInt16)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC =
                (UInt16)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only functionality 0 gets a heat alarm point. For any other value the HeatAlarmPoint
            // field keeps whatever the entry already held.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint =
                    (UInt16)LU.HeatAlarmPoint.SSDIndex;
            }

            // Functionality 0 or 1 writes the heat algorithm fields. With 2, for example, only the
            // smoke fields and Type are written, and the heat algorithm fields are left as they
            // were.
            if (LU.Functionality == 0 ||
                LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm =
                    (UInt16)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;

                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm =
                    (UInt16)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC =
                    (UInt16)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }
        #endregion AMD4300

        #region AHD3308
        /// <summary>
        /// Writes the heat sensor's alarm point, regular and alternative algorithm SSDIndex values,
        /// and the alternative time channel Id.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.HeatSensor3308;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint =
                (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm =
                (UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        #endregion AHD3308

        #endregion Detectors

        #region I/O Units

        #region AA/FC
        /// <summary>
        /// Chooses the type code from AAFCType. Both codes are written through the
        /// _AAFControlUnit9914 sub-record, so the 4445 unit shares that layout.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // Only eAAFCType.AAFC selects the 9914 code; every other AAFCType value gives the 4445
            // code.
            if (LU.AAFCType == eAAFCType.AAFC)
            {
                ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.AAFControlUnit9914;
            }
            else
            {
                ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.LocalAlarmAcknowledgementUnit4445;
            }

            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            // The zone and each Address are cast to byte, so under the default unchecked context a
            // value such as 300 is stored as 44. Zones go to UInt16.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // ZoneAddresses must hold at least five entries, because indexes 0 to 4 are read
            // unconditionally; a shorter list throws before the later slots are written.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (UInt16)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[0].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (UInt16)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[1].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (UInt16)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[2].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (UInt16)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[3].Address;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (UInt16)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }
        #endregion AA/FC

        #region WirelessAA/WirelessFC
        /// <summary>
        /// Always writes the wireless 4645 type code and does not check AAFCType. It fills the same
        /// five zone/address pairs into the _WirelessLAAU4645 sub-record.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.WirelessLAAU4645;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            // The same byte and UInt16 casts apply here, and ZoneAddresses again needs at least
            // five entries.
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone1 = (UInt16)LU.ZoneAddresses[0].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address1 = (byte)LU.ZoneAddresses[0].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone2 = (UInt16)LU.ZoneAddresses[1].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address2 = (byte)LU.ZoneAddresses[1].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone3 = (UInt16)LU.ZoneAddresses[2].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address3 = (byte)LU.ZoneAddresses[2].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone4 = (UInt16)LU.ZoneAddresses[3].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address4 = (byte)LU.ZoneAddresses[3].Address;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Zone5 = (UInt16)LU.ZoneAddresses[4].Zone;
            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }
        #endregion WirelessAA/WirelessFC

        #region EPS3366
        /// <summary>
        /// This power supply has no settings of its own, so only the type code and Address are
        /// written.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.ExternalPowerSupply3366;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
        }
        #endregion EPS3366

        #region Dalrinor Power Supply
        /// <summary>
        /// Accepts the base LoopUnit type because only Id is read; the type code is fixed whatever
        /// subclass is passed.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.DalrinorPowerSupply1204;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
        }
        #endregion Dalrinor Power Supply

        #region EPS4466
        /// <summary>
        /// Writes the type code and Address, plus the SequenceNumber into the isolator supply's
        /// sub-record.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.ExternalPowerSupplyWithIsolator4466;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (UInt16)LU.SequenceNumber;
        }
        #endregion EPS4466

        #region MIO3361
        /// <summary>
        /// The first input's type decides between the EN54-13 record and the full I/O record.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // An EN54-13 zone-line first input writes only AlarmPoint1, taken from that input's
            // Trigger. The second input, the outputs and the short-circuit flag are not written in
            // this branch.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (UInt16)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (UInt16)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.IOUnit3361;
                ssdlu[LU.Id].Address = (UInt16)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is stored; the unit record has one
                // flag.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // AlarmPoint refers to the input itself unless the input is an alarm-point-type
                // zone line input, in which case it refers to the input's Trigger.
                // AlarmPointIsInput records which of the two was stored.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                    }
                    else
                    {
                        // For example, an alarm-point-type input whose type Id equals
                        // TypeZoneLineInput stores Trigger.SSDIndex with the flag false. Any other
                        // alarm-point type stores its own SSDIndex with the flag true.
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    // An input that is not of alarm-point type is also stored by its own SSDIndex,
                    // with the flag true.
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // The full record needs at least two inputs and two outputs. The second input and
                // both outputs are always written by position.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (UInt16)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (UInt16)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (UInt16)LU.Outputs[1].SSDIndex;
            }
        }
        #endregion MIO3361

        #region MIO4461
        /// <summary>
        /// Mirrors PutMIO3361 but writes the IOUnit4461 record, which adds SequenceNumber and a
        /// supervised third input.
        /// </summary>
        public void PutMIO4461(MIO4461 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // An EN54-13 zone-line first input writes the same IOUnit3361EN5413 type code and
            // sub-record that PutMIO3361 uses, so this branch stores no SequenceNumber.
            if (LU.Inputs[0].Type.Id == Input.TypeZoneLineInputEN54_13)
            {
                ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.IOUnit3361EN5413;
                ssdlu[LU.Id].Address = (UInt16)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (UInt16)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.IOUnit4461;
                ssdlu[LU.Id].Address = (UInt16)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SequenceNumber = (UInt16)LU.SequenceNumber;

                // The choice between the input's own SSDIndex and its Trigger, with the matching
                // AlarmPointIsInput flag, follows the same rule as in PutMIO3361.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != Input.TypeZoneLineInput)
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                    }
                    else
                    {
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (UInt16)LU.Inputs[0].Trigger.SSDIndex;
                        ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = false;
                    }
                }
                else
                {
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.AlarmPointIsInput = true;
                }

                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Input = (UInt16)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output1 = (UInt16)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.Output2 = (UInt16)LU.Outputs[1].SSDIndex;
                // The full 4461 record reads Inputs[2], so this branch requires at least three
                // inputs and two outputs.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit4461.SupervisedInput = (UInt16)LU.Inputs[2].SSDIndex;
            }
        }
        #endregion MIO4461

        #region ExitLight
        public void PutExitLight(ExitLight LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            // Each recognised LightType has its own type code, and all of them share the ExitLight
            // sub-record. A LightType not listed here writes nothing, so the entry keeps its
            // previous contents.
            switch (LU.LightType)
            {
                // Plain exit lights and emergency lights get the same 9916 code and write one
                // input and one output.
                case ExitLightType.ExitLight:
                case ExitLightType.EmergencyLight:
                    ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.ExitLight9916;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (UInt16)LU.Outputs[0].SSDIndex;
                    break;
                // ExitLightMXE writes no output and needs only one input.
                case ExitLightType.ExitLightMXE:
                    ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.ExitLightMXE9922;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (UInt16)LU.Inputs[0].SSDIndex;
                    break;
                // The MXER and MXL variants differ only in type code and, like 9916, need both
                // Inputs[0] and Outputs[0].
                case ExitLightType.ExitLightMXER:
                    ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.ExitLightMXER9923;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (UInt16)LU.Outputs[0].SSDIndex;
                    break;
                case ExitLightType.EmergencyLightMXL:
                    ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.EmergencyLightMXL9921;
                    ssdlu[LU.Id].Address = (UInt16)LU.Id;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Input = (UInt16)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.ExitLight.Output = (UInt16)LU.Outputs[0].SSDIndex;
                    break;
            }
        }

        #endregion ExitLight

        #region IOUnit4462
        /// <summary>
        /// Writes both inputs by position, so the unit needs at least two inputs, plus its
        /// SequenceNumber.
        /// </summary>
        public void PutIOUnit4462(IOUnit4462 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)eLoopUnitSSDType.TwoInputsUnit4462;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input1 = (UInt16)LU.Inputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.Input2 = (UInt16)LU.Inputs[1].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IOUnit4462.SequenceNumber = (UInt16)LU.SequenceNumber;
        }
        #endregion IOUnit4462

        #endregion I/O Units
    }
}
