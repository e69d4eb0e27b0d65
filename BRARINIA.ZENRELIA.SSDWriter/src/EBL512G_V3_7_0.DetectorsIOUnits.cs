/*
 * Copies configured loop units (detectors, I/O units, power supplies and alarm acknowledge units)
 * from the data model into entries of the SSD V3.7.0 LoopUnit array that the writer builds. Each
 * Put method takes one unit and the target array, picks the entry at index LU.Id, sets Type and
 * Address, and then fills the union member that matches that Type. For AMD5400i, OPT4401, OPT4401i
 * and OPT5401i, algorithm ids pass through a switch into small indices, and learning mode
 * overrides both. For AMD4300 and AHD3308, the algorithm's SSDIndex is copied as is. Alarm points,
 * inputs and outputs are written as their current SSDIndex and time channels as their Id, so these
 * values must already be set when a method runs.
 */
using System;

using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;

using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0 : ISSDWriter
    {
        #region "LU"
        /// <summary>
        /// Maps the regular and alternative algorithm ids to indices 0 to 4 and writes them with
        /// the alarm point, time channels, sequence number and detector mode. LU.Id is both the
        /// array index and the written address, so it must lie inside ssdlu or the indexing throws.
        /// </summary>
        private static void PutAMD5400i(AMD5400i LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            // Both indices start at 0, so an algorithm id that no case lists is written as index
            // 0, the same as the 7a variant.
            int alarmAlgorithm = 0;
            int psaAlgorithm = 0;
            switch(LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.AMD5400i_I1_7a:
                    alarmAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7b:
                    alarmAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7c:
                    alarmAlgorithm = 2;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7d:
                    alarmAlgorithm = 3;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7e:
                    alarmAlgorithm = 4;
                    break;
                // The _PSA variants map to the same index as their plain counterparts: 7b_PSA
                // gives 1, just like 7b. Only 7d and 7e reach 3 and 4, and they have no _PSA case.
                case (int)eAlgorithmId.AMD5400i_I1_7a_PSA:
                    alarmAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7b_PSA:
                    alarmAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7c_PSA:
                    alarmAlgorithm = 2;
                    break;

            }

            // Same table as above, applied to the alternative algorithm, which is stored in the
            // AltAlgorithm field.
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.AMD5400i_I1_7a:
                    psaAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7b:
                    psaAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7c:
                    psaAlgorithm = 2;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7d:
                    psaAlgorithm = 3;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7e:
                    psaAlgorithm = 4;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7a_PSA:
                    psaAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7b_PSA:
                    psaAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.AMD5400i_I1_7c_PSA:
                    psaAlgorithm = 2;
                    break;
            }

            // Learning mode overrides whatever the switches chose. For example, a regular 7c_PSA
            // (2) with alternative 7b (1) is written as Algorithm 5, AltAlgorithm 0.
            if (LU.AlgorithmData.LearningMode == true)
            {
                alarmAlgorithm = 5;
                psaAlgorithm = 0;
            }

            // Type selects which union member the reader interprets; only the _AMD5400i member is
            // filled below.
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_AMD5400I;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            
            // The alarm point is referenced by its SSDIndex, not by its Id; the time channels
            // below use Id.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.Algorithm = (ushort)alarmAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithm = (ushort)psaAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.SequenceNumber = (ushort)LU.SequenceNumber;
            // DetectorMode is the only field here cast to uint; the others are narrowed to ushort.
            ssdlu[LU.Id].LoopUnitUnion._AMD5400i.DetectorMode = (uint)LU.DetectorMode;
        }
        /// <summary>
        /// Writes a 4402 entry. It sets only the alarm point and the SmokeOnlyRequireCO flag and
        /// has no algorithm mapping.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_4402;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }
        /// <summary>
        /// Same pattern as PutAMD5400i with a three-entry table (5a, 5b, 5c map to 0, 1, 2) and no
        /// sequence number. An unlisted id stays 0.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            int alarmAlgorithm = 0;
            int psaAlgorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401_I1_5a:
                    alarmAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401_I1_5b:
                    alarmAlgorithm = 1;
                    break;

                case (int)eAlgorithmId.OPT4401_I1_5c:
                    alarmAlgorithm = 2;
                    break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401_I1_5a:
                    psaAlgorithm = 0;
                    break;

                case (int)eAlgorithmId.OPT4401_I1_5b:
                    psaAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401_I1_5c:
                    psaAlgorithm = 2;
                    break;
            }

            // Learning mode forces Algorithm 5 and AltAlgorithm 0, whatever the switches produced.
            if (LU.AlgorithmData.LearningMode == true)
            {
                alarmAlgorithm = 5;
                psaAlgorithm = 0;
            }

            // The LUKE_OPT4401 type pairs with the AnalogPhotoelectricSmokeDetector4401 union
            // member written below.
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_OPT4401;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)alarmAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)psaAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Same pattern for the 4401i, with 3a, 3b, 3c mapping to 0, 1, 2. It also writes
        /// SequenceNumber, unlike the plain OPT4401.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            int alarmAlgorithm = 0;
            int psaAlgorithm = 0;
            switch(LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401i_I1_3a:
                    alarmAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3b:
                    alarmAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3c:
                    alarmAlgorithm = 2;
                    break;


            }

            switch(LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT4401i_I1_3a:
                    psaAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3b:
                    psaAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT4401i_I1_3c:
                    psaAlgorithm = 2;
                    break;
            }

            // Learning mode override, identical to the other mapped detectors.
            if(LU.AlgorithmData.LearningMode == true)
            {
                alarmAlgorithm = 5;
                psaAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_OPT4401I;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)alarmAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)psaAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

        }
        /// <summary>
        /// Same pattern for the 5401i, with 6a, 6b, 6c mapping to 0, 1, 2. Unlisted ids and
        /// learning mode behave as in PutOPT4401i.
        /// </summary>
        public void PutOPT5401i(OPT5401i LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            int alarmAlgorithm=0;
            int psaAlgorithm=0;
            switch(LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT5401i_I1_6a:
                    alarmAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT5401i_I1_6b:
                    alarmAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT5401i_I1_6c:
                    alarmAlgorithm = 2;
                    break;
            }
        

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case (int)eAlgorithmId.OPT5401i_I1_6a:
                    psaAlgorithm = 0;
                    break;
                case (int)eAlgorithmId.OPT5401i_I1_6b:
                    psaAlgorithm = 1;
                    break;
                case (int)eAlgorithmId.OPT5401i_I1_6c:
                    psaAlgorithm = 2;
                    break;
            }

            // Learning mode gives Algorithm 5 and AltAlgorithm 0.
            if (LU.AlgorithmData.LearningMode == true)
            {
                alarmAlgorithm = 5;
                psaAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_OPT5401I;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.Algorithm = (ushort)alarmAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithm = (ushort)psaAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion._OPT5401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Writes a 2330 detector base entry with its alarm point and the UseExternalLine flag,
        /// stored as ExternalLine.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_ADB2330;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }
        /// <summary>
        /// Writes a 4300 multisensor entry. The smoke fields are always filled, and which heat
        /// fields are filled depends on Functionality, which is also written as the member's Type.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_AMD4300;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Functionality is stored as uint and also drives the two branches below, so the
            // stored value and the filled fields agree.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.Type = (uint)LU.Functionality;

            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            // Unlike the mapped detectors, algorithms here are written as their SSDIndex directly,
            // with no switch and no learning mode override.
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            // Only Functionality 0 writes a heat alarm point. With 1, the heat algorithms are
            // written but HeatAlarmPoint is left as it was in the array.
            if (LU.Functionality == 0)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            // Functionality 0 or 1 writes the heat algorithms and time channel. Any other value
            // writes no heat fields at all.
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }
        /// <summary>
        /// Writes a 3308 heat sensor entry with its alarm point, the SSDIndex of the regular and
        /// alternative algorithms, and the alternative time channel Id (AltTC).
        /// </summary>
        public void PutAHD3308(AHD3308 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_AHD3308;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Writes an alarm acknowledge facility control entry. The Type depends on AAFCType, but
        /// both variants store their data in the _AAFControlUnit9914 union member.
        /// </summary>
        protected void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            // Classic is written as AAFCU9914. Every other AAFCType value is written as LAAU.
            if (LU.AAFCType == eAAFCType.Classic)
            { 
                ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_AAFCU9914;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_LAAU;
            }
            
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // AAFCZone and each Address are narrowed to byte, while each Zone is narrowed to
            // ushort.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            // ZoneAddresses is read at indices 0 to 4, so it needs at least five entries or the
            // method throws. Any entries past the fifth are ignored.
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
            // RepeatCounter and AbortDelayOnHeat follow the five zone and address pairs in the
            // same member.
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.RepeatCounter = (ushort)LU.RepeatCounter;
            ssdlu[LU.Id].LoopUnitUnion._AAFControlUnit9914.AbortDelayOnHeat = LU.AbortDelayOnHeat;
        }
        /// <summary>
        /// The wireless counterpart of PutIOUnitAAFC. It always uses the WirelessLAAU type and the
        /// _WirelessLAAU4645 member, and it fills the same fields with the same narrowing.
        /// </summary>
        protected void PutWirelessLAAU(WirelessAlarmAcknowledgeFacilityControl LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_WirelessLAAU;

            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessLAAU4645.AAFZone = (byte)LU.AAFCZone;

            // It needs at least five ZoneAddresses entries, exactly as the wired variant does.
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
        /// Writes only Type and Address, with no union data.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_EPS3366;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }
        /// <summary>
        /// Accepts the base loop unit type, because only Id is needed; no union data is written.
        /// </summary>
        public void PutDalrinorPowerSupply1204(Data.Units.LoopUnit LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_BrookPowerSupply1204;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
        }
        /// <summary>
        /// Writes the 4466 power supply type, its address and its sequence number in the
        /// _ExternalPowerSupplyWithIsolator4466SSD member.
        /// </summary>
        public void PutEPS4466(PowerSupplyWithIsolator4466 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_PowerSupplyWithIsolator4466;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._ExternalPowerSupplyWithIsolator4466SSD.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Writes a 3361 I/O unit either as an EN5413 entry or as a general I/O unit entry,
        /// depending on the type id of its first input.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            // In this branch only Inputs[0] is read, and the entry gets just the SSDIndex of its
            // trigger. The second input, the outputs and the short-circuit flag are not written.
            if (LU.Inputs[0].Type.Id == 29)  // Если это 5413EN
            {
                ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_EN5413;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                ssdlu[LU.Id].LoopUnitUnion._IOUnit3361EN5413SSD.AlarmPoint1 = (ushort)LU.Inputs[0].Trigger.SSDIndex;
            }
            else
            {
                ssdlu[LU.Id].Type = (ushort)ZENRELIA.SSD.eLoopUnitType.LUKE_IOUNIT;
                ssdlu[LU.Id].Address = (ushort)LU.Id;

                // Only the first AlarmAtShortCircuit element is used.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];

                // AlarmPointIsInput tells which kind of SSDIndex AlarmPoint holds: true means the
                // input's own index, false means the index of its trigger.
                if (LU.Inputs[0].IsAlarmPointType)
                {
                    // An alarm point input that is not a zone line input refers to itself. A zone
                    // line input instead refers to its Trigger's SSDIndex, marked by
                    // AlarmPointIsInput set to false.
                    if (LU.Inputs[0].Type.Id !=  Data.Units.Input.TypeZoneLineInput)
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
                    // A non-alarm-point first input is also written as the input's own index.
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }

                // Inputs must hold at least two entries and Outputs at least two. Only the first
                // two of each are written.
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
                ssdlu[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            }
        }
        #endregion
    }

}
