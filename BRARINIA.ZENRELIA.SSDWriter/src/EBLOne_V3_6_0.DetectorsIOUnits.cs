/*
 * Fills entries of an array of loop-unit records, with one method per detector, I/O or
 * power-supply unit kind. Each method indexes the array by the unit's Id, writes a fixed numeric
 * Type code and an Address equal to the Id cast to ushort, then fills the matching member of
 * LoopUnitUnion from the unit's properties. Alarm points, inputs, outputs and some algorithms are
 * written by their SSDIndex, and time channels by their Id. Several methods first turn algorithm
 * Ids into small mode numbers, and learning mode overrides them. The methods share no state beyond
 * the passed array, which must be long enough for every unit Id or the indexing throws.
 */
using System;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using LoopUnitEBLOne = BRARINIA.ZENRELIA.SSD.V3_6_0.LoopUnitEBLOne;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0 : ISSDWriter
    {
        /// <summary>
        /// Turns regular and alternative algorithm Ids into mode numbers. Ids 40–44 give 0–4, and
        /// 45–47 wrap back to 0–2, so regular Id 46 with alternative Id 43 writes Algorithm 1 and
        /// AltAlgorithm 3. Type 72 is written together with the _AMD5400i union fields.
        /// </summary>
        private static void PutAMD5400i(Data.Units.AMD5400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // These zeros are what any Id outside 40–47 produces, because neither switch has a
            // default branch.
            int aMD5400iРежим = 0;
            int altMode = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 40:
                    aMD5400iРежим = 0;
                    break;
                case 41:
                    aMD5400iРежим = 1;
                    break;
                case 42:
                    aMD5400iРежим = 2;
                    break;
                case 43:
                    aMD5400iРежим = 3;
                    break;
                case 44:
                    aMD5400iРежим = 4;
                    break;
                case 45:
                    aMD5400iРежим = 0;
                    break;
                case 46:
                    aMD5400iРежим = 1;
                    break;
                case 47:
                    aMD5400iРежим = 2;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 40:
                    altMode = 0;
                    break;
                case 41:
                    altMode = 1;
                    break;
                case 42:
                    altMode = 2;
                    break;
                case 43:
                    altMode = 3;
                    break;
                case 44:
                    altMode = 4;
                    break;
                case 45:
                    altMode = 0;
                    break;
                case 46:
                    altMode = 1;
                    break;
                case 47:
                    altMode = 2;
                    break;
            }
            // Runs after both switches, so learning mode wins over any mapped Id: Algorithm
            // becomes 5 and AltAlgorithm 0.
            if (LU.AlgorithmData.LearningMode)
            {
                aMD5400iРежим = 5;
                altMode = 0;
            }
            ssdlu[LU.Id].Type = 72;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // In C#'s default unchecked context each ushort cast keeps only the low 16 bits, so
            // values above 65535 wrap instead of failing.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (ushort)aMD5400iРежим;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (ushort)altMode;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
            // DetectorMode is the only field here widened to uint rather than narrowed to ushort.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
        }

        /// <summary>
        /// Writes Type 46 with just the alarm point and the SmokeOnlyRequireCO flag; no algorithm
        /// mapping is done.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Maps algorithm Ids 26–28 to modes 0–2, with the same learning-mode override and default
        /// of 0. For example, regular Id 28 and alternative Id 26 give Algorithm 2 and AltAlgorithm
        /// 0. Type is 39, and unlike the "i" variants no SequenceNumber is written.
        /// </summary>
        public void PutOPT4401(Data.Units.OPT4401 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int optРежим = 0;
            int altMode = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    optРежим = 0;
                    break;
                case 27:
                    optРежим = 1;
                    break;
                case 28:
                    optРежим = 2;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    altMode = 0;
                    break;
                case 27:
                    altMode = 1;
                    break;
                case 28:
                    altMode = 2;
                    break;
            }
            // Placed after the two switches so that learning mode replaces whatever they produced.
            if (LU.AlgorithmData.LearningMode)
            {
                optРежим = 5;
                altMode = 0;
            }
            ssdlu[LU.Id].Type = 39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)optРежим;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)altMode;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Same scheme as PutOPT4401 but over Ids 37–39, so Id 38 gives mode 1. Any other Id leaves
        /// 0. Type is 23, and SequenceNumber is also stored.
        /// </summary>
        public void PutOPT4401i(Data.Units.OPT4401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int optРежим = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    optРежим = 0;
                    break;
                case 38:
                    optРежим = 1;
                    break;
                case 39:
                    optРежим = 2;
                    break;
            }
            int altMode = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    altMode = 0;
                    break;
                case 38:
                    altMode = 1;
                    break;
                case 39:
                    altMode = 2;
                    break;
            }
            // Learning mode forces Algorithm 5 and AltAlgorithm 0 whatever the Ids were.
            if (LU.AlgorithmData.LearningMode)
            {
                optРежим = 5;
                altMode = 0;
            }
            ssdlu[LU.Id].Type = 23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)optРежим;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)altMode;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Same scheme over Ids 48–50, so Id 50 gives mode 2. Type is 73, and it writes the same
        /// field set as PutOPT4401i into the _OPT5401i member.
        /// </summary>
        public void PutOPT5401i(Data.Units.OPT5401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int optРежим = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 48:
                    optРежим = 0;
                    break;
                case 49:
                    optРежим = 1;
                    break;
                case 50:
                    optРежим = 2;
                    break;
            }
            int altMode = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 48:
                    altMode = 0;
                    break;
                case 49:
                    altMode = 1;
                    break;
                case 50:
                    altMode = 2;
                    break;
            }
            // The override comes last for the same reason as in the other optical mappings.
            if (LU.AlgorithmData.LearningMode)
            {
                optРежим = 5;
                altMode = 0;
            }
            ssdlu[LU.Id].Type = 73;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.Algorithm = (ushort)optРежим;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithm = (ushort)altMode;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Type 41; besides the alarm point, it only copies whether the base uses an external line.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Unlike the optical and AMD5400i methods, algorithms are stored as their SSDIndex with no
        /// remapping. The smoke fields are always written, while the heat fields depend on
        /// Functionality, which is also stored in the union's own Type field.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 8;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // Only Functionality 0 gets a heat alarm point. With Functionality 1 the heat
            // algorithms below are still written but HeatAlarmPoint is not, and any other value
            // writes no heat fields at all, leaving whatever the record already held.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Type 1; it writes the alarm point, the regular and alternative algorithms by SSDIndex,
        /// and the alternative time channel Id into AltTC.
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
        /// Picks Type 26 for eAAFCType.Regular and 54 for every other type. Both cases share the
        /// _AAFControlUnit9914 layout.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.AAFCType == eAAFCType.Regular)
            {
                ssdlu[LU.Id].Type = 26;
            }
            else
            {
                ssdlu[LU.Id].Type = 54;
            }
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // Reads ZoneAddresses[0] through [4] unconditionally, so the unit needs at least five
            // zone/address entries or the indexing throws. Zones are narrowed to ushort and
            // addresses to byte, so an address of 300 would be stored as 44.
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
            // RepeatCounter and AbortDelayOnHeat complete the record after the five zone/address
            // pairs.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;
        }

        /// <summary>
        /// Writes the same fields as PutIOUnitAAFC, including five required zone/address pairs, but
        /// always uses Type 65 and the _WirelessLAAU4645 member.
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
        /// Only Type 5 and Address are written; the union part of the record is left untouched.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 5;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Accepts the base LoopUnit type, since it needs only the Id; writes Type 15 and Address.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 15;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Type 56 with the SequenceNumber stored in the _ExternalPowerSupplyWithIsolator4466SSD
        /// member.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 56;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The record layout depends on the first input's type Id. With Id 29 the unit is written
        /// as Type 55, and only the first input's trigger is stored as AlarmPoint1. Any other Id
        /// gives Type 3 with an alarm point, one more input and two outputs, so that branch needs
        /// at least two Inputs and two Outputs.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            if (LU.Inputs[0].Type.Id == 29u)
            {
                ssdlu[LU.Id].Type = 55;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = 3;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                // Only the first entry of AlarmAtShortCircuit is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                // Selects which index becomes AlarmPoint. An alarm-point-type input with type Id
                // 16 stores its trigger's SSDIndex and clears AlarmPointIsInput. Any other input,
                // of alarm-point type or not, stores its own SSDIndex and sets the flag.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 16u)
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
                // The second input and both outputs are written on every non-29 path, after the
                // alarm-point choice.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }
    }
}
