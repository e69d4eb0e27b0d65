/*
 * Each method fills one entry of the caller's LoopUnitEBLOne array, at the index given by the loop
 * unit's Id, with data taken from a configured loop-unit object. Every method first sets a fixed
 * or chosen type code and copies the Id into Address, then writes the fields of one LoopUnitUnion
 * member that belongs to that device. Cross-references are stored as the SSDIndex of the
 * referenced object, while time channels are stored by their Id. The detector methods with
 * algorithm settings turn a device-specific algorithm Id into a small zero-based number, and
 * learning mode overrides that number. Callers must size the array so that every unit's Id is a
 * valid index; otherwise the write throws.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Types;
using System;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        /// <summary>
        /// Converts an AMD5400i detector into its array entry. It is the only private method here,
        /// so it is reached through other members of this partial class. Both the regular and the
        /// alternative algorithm pass through the same Id table before learning mode is applied.
        /// </summary>
        private static void PutAMD5400i(AMD5400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int value_Algorithm = 0;
            int value_AltAlgorithm = 0;
            // Ids 40 to 44 map to 0 to 4, and Ids 45 to 47 map to 0 to 2 again. For example, Id 46
            // gives 1, the same value as Id 41. Any Id outside 40 to 47 leaves the initial 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 40: value_Algorithm = 0; break;
                case 41: value_Algorithm = 1; break;
                case 42: value_Algorithm = 2; break;
                case 43: value_Algorithm = 3; break;
                case 44: value_Algorithm = 4; break;
                case 45: value_Algorithm = 0; break;
                case 46: value_Algorithm = 1; break;
                case 47: value_Algorithm = 2; break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 40: value_AltAlgorithm = 0; break;
                case 41: value_AltAlgorithm = 1; break;
                case 42: value_AltAlgorithm = 2; break;
                case 43: value_AltAlgorithm = 3; break;
                case 44: value_AltAlgorithm = 4; break;
                case 45: value_AltAlgorithm = 0; break;
                case 46: value_AltAlgorithm = 1; break;
                case 47: value_AltAlgorithm = 2; break;
            }

            // Learning mode takes priority over both switch results and forces Algorithm to 5 and
            // AltAlgorithm to 0, whatever the configured Ids. For example, Id 43 with learning
            // mode on is still written as 5, not 3.
            if (LU.AlgorithmData.LearningMode)
            {
                value_Algorithm = 5;
                value_AltAlgorithm = 0;
            }

            // Type, Address and the union fields are all written at the same index, so two units
            // with the same Id overwrite each other, and the later call wins.
            ssdlu[LU.Id].Type = (ushort)0x48;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (ushort)value_Algorithm;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (ushort)value_AltAlgorithm;
            // The time channels are written by their own Id, not by SSDIndex, unlike the alarm
            // point on the line above.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
            // DetectorMode is the only field here cast to uint rather than ushort, which matches
            // the wider field in this union member.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
        }

        /// <summary>
        /// Writes a CO multi-detector entry with only its alarm point and the SmokeOnlyRequireCO
        /// flag. It has no algorithm mapping and no learning-mode handling.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)0x2E;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        public void PutOPT4401(OPT4401 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int value_Algorithm = 0;
            int value_AltAlgorithm = 0;
            // This device uses the Id range 26 to 28, mapped to 0 to 2. For example, Id 28 gives
            // 2, and any other Id gives 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26: value_Algorithm = 0; break;
                case 27: value_Algorithm = 1; break;
                case 28: value_Algorithm = 2; break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26: value_AltAlgorithm = 0; break;
                case 27: value_AltAlgorithm = 1; break;
                case 28: value_AltAlgorithm = 2; break;
            }

            // Learning mode overrides the mapping as in the other detectors, giving 5 and 0.
            if (LU.AlgorithmData.LearningMode)
            {
                value_Algorithm = 5;
                value_AltAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (ushort)0x27;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)value_Algorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)value_AltAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Same scheme as PutOPT4401, but with Ids 37 to 39 mapped to 0 to 2, a different type
        /// code, and the SequenceNumber also written.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int value_Algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37: value_Algorithm = 0; break;
                case 38: value_Algorithm = 1; break;
                case 39: value_Algorithm = 2; break;
            }
            int value_AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37: value_AltAlgorithm = 0; break;
                case 38: value_AltAlgorithm = 1; break;
                case 39: value_AltAlgorithm = 2; break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                value_Algorithm = 5;
                value_AltAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (ushort)0x17;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)value_Algorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)value_AltAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Same scheme again, with Ids 48 to 50 mapped to 0 to 2. For example, Id 49 gives 1 and Id
        /// 51 gives 0. The SequenceNumber is also written.
        /// </summary>
        public void PutOPT5401i(OPT5401i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int value_Algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 48: value_Algorithm = 0; break;
                case 49: value_Algorithm = 1; break;
                case 50: value_Algorithm = 2; break;
            }
            int value_AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 48: value_AltAlgorithm = 0; break;
                case 49: value_AltAlgorithm = 1; break;
                case 50: value_AltAlgorithm = 2; break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                value_Algorithm = 5;
                value_AltAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (ushort)0x49;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.Algorithm = (ushort)value_Algorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithm = (ushort)value_AltAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Writes the alarm point and the UseExternalLine flag for a detector base. The flag is
        /// copied as it is, with no conversion.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)0x29;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Writes a multisensor entry whose heat fields depend on Functionality, which is also
        /// stored in the union's Type field. The smoke fields are always written.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 8; // ID för AddressableMultisensor(Combined, Smoke, Heat)4300i
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            // Unlike the other detector methods, the algorithms here are stored by their SSDIndex
            // directly. They pass through no remapping table and no learning-mode override.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only Functionality 0 writes a heat alarm point. With value 1, the heat algorithms
            // are still written but HeatAlarmPoint keeps whatever the entry already held.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }

            // With any Functionality other than 0 or 1, none of the heat fields are written and
            // only the smoke settings reach the entry.
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Heat sensor entry whose algorithms are stored by SSDIndex, as in PutAMD4300, and whose
        /// alternative time channel is stored by Id in the AltTC field.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x01; // ID för HeatSensor3308
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // eAAFCType.Ordinary selects type 0x1A. Every other AAFCType value selects 0x36, but
            // both cases fill the same _AAFControlUnit9914 union member.
            if (LU.AAFCType == eAAFCType.Ordinary)
            {
                ssdlu[LU.Id].Type = (ushort)0x1A;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)0x36;
            }

            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // ZoneAddresses must hold at least five entries, or the indexing below throws. Each
            // zone is cast to ushort and each address to byte, so an address above 255 keeps only
            // its low 8 bits. For example, 300 is written as 44.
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
            // RepeatCounter and AbortDelayOnHeat complete the block. No validation happens here,
            // so any range checks must be done before this call.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;
        }

        /// <summary>
        /// Fills the same zone and address layout as PutIOUnitAAFC, but always uses type 0x41 and
        /// the _WirelessLAAU4645 union member. It has the same need for five ZoneAddresses entries.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)0x41;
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
        /// Only Type and Address are set, and no union member is touched, so the union keeps
        /// whatever the entry already held.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)0x05;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Takes the base LoopUnit type, so it reads only Id. Like PutEPS3366, it writes just the
        /// type code and address.
        /// </summary>
        public void PutDalrinorPowerSupply1204(LoopUnit LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x0F;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Besides the type and address, only the SequenceNumber goes into this power-supply union
        /// member.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Chooses between two entry layouts based on the type Id of the first input. Both branches
        /// read Inputs[0], and the second branch also needs at least two inputs, two outputs and
        /// one AlarmAtShortCircuit value.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // When the first input's type Id is 0x1D, the entry uses type 0x37 and stores only the
            // first input's Trigger SSDIndex as AlarmPoint1. The second input and the outputs are
            // ignored in that case.
            if (LU.Inputs[0].Type.Id == 0x1D) // Special Input
            {
                ssdlu[LU.Id].Type = (ushort)0x37;
                ssdlu[LU.Id].Address = (ushort)LU.Id;
                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)0x03; // ID för det 3361
                ssdlu[LU.Id].Address = (ushort)LU.Id; // Addressen alltså dess plats i ssdlu'n

                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
                // AlarmPoint comes from the input itself unless the input is an alarm-point type
                // whose type Id is 0x10. In that case it comes from the input's Trigger instead,
                // and AlarmPointIsInput is set to false.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    if (LU.Inputs[0].Type.Id != 0x10) // Special input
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
                    // A first input that is not an alarm-point type is stored by its own SSDIndex
                    // and flagged as an input, the same as the first case of the inner branch.
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // The second input and both outputs are stored by SSDIndex without any checks.
                // Missing entries in these lists throw at these lines.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;

                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }
    }
}
