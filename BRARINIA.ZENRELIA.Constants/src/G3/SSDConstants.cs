/*
 * Defines compile-time constants and two enums in three classes that hold no state and no methods.
 * SSDConstants collects stored version numbers, sizes, country convention and input-type codes,
 * and the numeric codes of expansion boards and loop units. FixedConstants collects limits,
 * defaults, and version and title strings. MonitoringSystemStringPositions gives the fixed
 * character columns of a monitoring string. Several values repeat one another as separate
 * literals, so a version bump means changing each copy. In both enums each alias name is defined
 * by referring to a descriptive member, so the two names carry one value and compare equal.
 */
namespace BRARINIA.ZENRELIA.G3
{
    /// <summary>
    /// This class contains all constants used by the SSD object.
    /// </summary>
    public class SSDConstants
    {
        /// <summary>
        /// This constant will be the SoftwareVersion used internally when compiling new databases.
        /// Remember to also update the comments in SSDDataBlock.Version before releasing
        /// </summary>
        public const ushort VersionV1 = 100;
        /// <summary>
        /// V1 to V12 use three-digit numbers from 100 to 290, but V13 is 2100 and V_2_11 is 2110. A
        /// numeric comparison therefore ranks both above every 3.x number from 300 to 370; code
        /// that orders versions by value sees 2100 &gt; 370.
        /// </summary>
        public const ushort VersionV2 = 110;
        public const ushort VersionV3 = 200;
        public const ushort VersionV4 = 210;
        public const ushort VersionV5 = 215;
        public const ushort VersionV6 = 220;
        public const ushort VersionV7 = 230;
        public const ushort VersionV8 = 241;
        public const ushort VersionV9 = 250;
        public const ushort VersionV10 = 260;
        public const ushort VersionV11 = 280;
        public const ushort VersionV12 = 290;
        public const ushort VersionV13 = 2100;
        public const ushort VersionV_2_11 = 2110;

        public const ushort VersionV3_0_0 = 300;
        public const ushort VersionV3_1_0 = 310;
        public const ushort VersionV3_2_0 = 320;
        public const ushort VersionV3_3_0 = 330;
        public const ushort VersionV3_4_0 = 340;
        public const ushort VersionV3_5_0 = 350;
        public const ushort VersionV3_6_0 = 360;
        public const ushort VersionV3_7_0 = 370;

        /// <summary>
        /// VersionLatest, Version128Latest and VersionEBLOneLatest each repeat 370 as a literal
        /// instead of referring to VersionV3_7_0. All of them, together with
        /// FixedConstants.ControlUnitMajorVersion and ControlUnitMinorVersion, have to be raised
        /// together when a version is added.
        /// </summary>
        public const ushort VersionLatest = 370;        
        /// <summary>
        /// Version128V3 is 201, one above VersionV3 (200). Version128V4 (210) and Version128V6
        /// (220) equal VersionV4 and VersionV6 exactly, just as VersionWebV3 (200) equals
        /// VersionV3.
        /// </summary>
        public const ushort Version128V3 = 201;
        public const ushort Version128V4 = 210;
        public const ushort Version128V6 = 220;
        public const ushort Version128Latest = 370;        
        public const ushort VersionWebV3 = 200;

        /// <summary>
        /// The EBLOne numbers 310 to 370 equal the VersionV3_1_0 to VersionV3_7_0 numbers, so a
        /// stored number alone does not show which series it was taken from.
        /// </summary>
        public const ushort VersionEBLOne_V3_1_0 = 310;
        public const ushort VersionEBLOne_V3_2_0 = 320;
        public const ushort VersionEBLOne_V3_3_0 = 330;
        public const ushort VersionEBLOne_V3_4_0 = 340;
        public const ushort VersionEBLOne_V3_5_0 = 350;
        public const ushort VersionEBLOne_V3_6_0 = 360;
        public const ushort VersionEBLOne_V3_7_0 = 370;

        public const ushort VersionEBLOneLatest = 370;

        public const int NumberOfBlocks = 16384;
        public const int SizeOfBackupArea = (65536); // That is 64k bytes...
        /// <summary>
        /// The offset equals eExpansionBoardSSDType.NoUnit (240), so the board codes 241 to 247 lie
        /// 1 to 7 above it; for example, InputOutputExpansionBoard4583 is 247 − 240 = 7.
        /// </summary>
        public const ushort ExpansionBoardOffset = 240;
        
        /// <summary>
        /// Attribute system country.
        /// </summary>
        public const int ConventionSwedish = 0;
        /// <summary>
        /// Convention codes run from 0 to 28 without gaps or repeats, each naming one convention,
        /// so a stored code outside 0 to 28 matches none of them.
        /// </summary>
        public const int ConventionGerman = 1;
        public const int ConventionBritish = 2;
        public const int ConventionBritishMarineApplication = 3;
        public const int ConventionDanish = 4;
        public const int ConventionFinnish = 5;
        public const int ConventionNorwegian = 6;
        public const int ConventionCzech = 7;
        public const int ConventionPolish = 8;
        public const int ConventionChinese = 9;
        public const int ConventionSlovakian = 10;
        public const int ConventionBelgian = 11;
        public const int ConventionIrish = 12;
        public const int ConventionDutch = 13;
        public const int ConventionSpanish = 14;                
        public const int ConventionPortuguese = 15;
        public const int ConventionItalian = 16;
        public const int ConventionHungarian = 17;
        public const int ConventionUkrainian = 18;
        public const int ConventionAustralian = 19;
        public const int ConventionBulgarian = 20;
        public const int ConventionEmirian = 21;
        public const int ConventionEgyptian = 22;
        public const int ConventionNewZealand = 23;
        public const int ConventionRussian = 24;
        public const int ConventionTurkey = 25;
        public const int ConventionAustria = 26;
        public const int ConventionSwitzerland = 27;
        public const int ConventionTELNETRA = 28;

        /// <summary>
        /// Type of input. Note that it is mandatory that the ENUM names are consistent with xml-file name, in order to be able to run
        /// a simulation!
        /// </summary>
        public const int SSDInputTypeNoInput = 0;
        /// <summary>
        /// Input types run from 0 to 38 without gaps or repeats; a new type added after
        /// SSDInputTypeManualActivationOfTimeChannel would take 39.
        /// </summary>
        public const int SSDInputTypeNotProgrammedInput = 1;
        public const int SSDInputTypeKeyCabinetInput = 2;
        public const int SSDInputTypeAlertAnnunciationAcknowledgeInput = 3;
        public const int SSDInputTypeAlertAnnunciationResetInput = 4;
        public const int SSDInputTypeExternalPowerFaultInput = 5;
        public const int SSDInputTypeExternalFusesFaultInput = 6;
        public const int SSDInputTypeExternalTimeChannelInput = 7;
        public const int SSDInputTypeGeneralFireInput = 8;
        public const int SSDInputTypeActivatedAlarmTransmitterInput = 9;               
        public const int SSDInputTypeExternalProgrammableTextFaultInput = 10;
        public const int SSDInputTypeInterlockingInput = 11;
        public const int SSDInputTypeExternalPowerSupplyDelayedMainsFaultInput = 12;
        public const int SSDInputTypeExternalPowerSupplyDelayedBatteryFaultInput = 13;
        public const int SSDInputTypeFireDoorClosingTestInput = 14;
        public const int SSDInputTypePreWarningInput = 15;
        public const int SSDInputTypeActivatedFaultTransmitterInput = 16;
        public const int SSDInputTypeActivateOutputInput = 17;
        public const int SSDInputTypeAlarmDevicesOffOrDisableZonesInput = 18;
        public const int SSDInputTypeExtinguishingAlarmInput = 19;
        public const int SSDInputTypeFaultWarningRoutingEquipmentFaultInput = 20;
        public const int SSDInputTypeExtinguishingSystemFaultInput = 21;
        public const int SSDInputTypeExtinguishingSystemActivatedInput = 22;
        public const int SSDInputTypeActivatedKeyCabinetInput = 23;
        public const int SSDInputTypeEvacuate = 24;
        public const int SSDInputTypeActivatedVentilationInput = 25;
        public const int SSDInputTypeExtinguishingStart = 26;
        public const int SSDInputTypeExtinguishingStop = 27;
        public const int SSDInputTypeTechnicalWarning = 28;
        public const int SSDInputTypeGermanKeyCabinetSupervision = 29;
        public const int SSDInputTypeGermanKeyCabinetFeedback = 30;
        public const int SSDInputTypeActivateAlarmTransmitter = 31;
        public const int SSDInputTypeFanPhaseFault = 32;
        public const int SSDInputTypeGermanKeyCabinetFSE = 33; 
        public const int SSDInputTypeDisableZoneInput = 34; 
        public const int SSDInputTypeDisableAllAlarmDevicesInput = 35; 
        public const int SSDInputTypeDisableAllControlInput = 36; 
        public const int SSDInputTypeAlarmRoutingEquipmentFault = 37; 
        public const int SSDInputTypeManualActivationOfTimeChannel = 38;

        /// <summary>
        /// Numeric codes for control unit expansion boards, all in the range 240 to 247. As an
        /// int-backed enum, it accepts a cast from any other int, and the result matches no name.
        /// </summary>
        public enum eExpansionBoardSSDType
        {
            NoUnit = 240,

            // Control unit expansion boards
            ZoneLineInputExpansionBoard4580 = 241,
            RelayOutputExpansionBoard4581 = 242,
            InterlockingDeviceControlUnit9908 = 243,
            GenericCIPExpansionBoard4582 = 244,
            FanControlCIPExpansionBoard4582 = 245,
            ZoneControlCIPExpansionBoard4582 = 246,

            // Control unit input and output matrix
            InputOutputExpansionBoard4583 = 247,

            // Names the check-loop code (094) uses for these boards
            None = NoUnit,
            /// <summary>
            /// Each alias is assigned from its descriptive member, so the number is written only
            /// once. Because two names share each value, Enum.ToString and Enum.GetName may return
            /// either of them, and a switch cannot list both names of one value as separate cases.
            /// </summary>
            DET4580 = ZoneLineInputExpansionBoard4580,
            RE4581 = RelayOutputExpansionBoard4581,
            IO8Watchdog = InterlockingDeviceControlUnit9908,
            IOMB1 = GenericCIPExpansionBoard4582,
            IOMB2 = FanControlCIPExpansionBoard4582,
            IOMC = ZoneControlCIPExpansionBoard4582,
            GFBP = InputOutputExpansionBoard4583
        }
                
        //Should not be modified when product line is extended.

        public enum eLoopUnitSSDType
        {
            /// <summary>
            /// Codes run from 0 to 75 without gaps. Codes 24 and 32 keep their place under not-used
            /// names, so no later code moves.
            /// </summary>
            NoUnit = 0,

            HeatSensor3308 = 1,
            ManualCallPoint3333 = 2,
            IOUnit3361 = 3,
            Addressable2VoltageOutputUnit3364 = 4,
            ExternalPowerSupply3366 = 5,
            AddressableSiren3377 = 6,
            AddressableSounderBase3378 = 7,
            MultiSensor4300 = 8,
            OpticalSensor4301 = 9,
            ShortCircuitIsolator4370 = 10,

            //Dalrinor Supervised Modules
            DalrinorOneSupervisedInputOneOutput1200 = 11,
            DalrinorFourSupervisedInputFourSupervisedOutput1201 = 12,
            DalrinorFourSupervisedInputFourOutput1202 = 13,
            DalrinorEightInputEightOutput1203 = 14,
            DalrinorPowerSupply1204 = 15,
            DalrinorEightInputEightLED1207 = 16,
            DalrinorFourInputEightLED1208 = 17,
            DalrinorEightLED1209 = 18,
            DalrinorSixLED1210 = 19,

            TwoInputsUnit4462 = 20,
            IOUnitForFanControl4461 = 21,
            WirelessManualCallPoint4614 = 22,
            OPT4401i = 23,
            NOT_USED1 = 24,
            IOUnitForFanControl3361 = 25,
            AAFControlUnit9914 = 26,
            WirelessBaseStation4610 = 27,
            WirelessOpticalDetector4601 = 28,
            AddressableBeacon4380 = 29,
            ManualCallPointWithIsolator4433 = 30,
            AddressableDoorHolder4340 = 31,
            NOTUSED_AddressableBeaconWithIsolator4381 = 32,
            IonizingSensor2300 = 33,
            OpticalSensor2304 = 34,
            ManualCallPoint2333 = 35,
            ZoneInterface2335 = 36,
            AddressableHeatDetector2340 = 37,
            AnalogMultiDetector4400 = 38,
            AnalogPhotoelectricSmokeDetector4401 = 39,
            AddressableSirenWithIsolator4477 = 40,
            AddressableDetectorBase2330 = 41,
            AddressableSounderBase3379 = 42,
            AspectLazeer = 43,
            AspectNitroGrizzle = 44,
            ExitLight9916 = 45,
            MultiDetectorWithCO4402 = 46,
            LightIndicator4383 = 47,
            AddressableOutputUnitWithPowerSupply4471 = 48,
            ShortCircuitIsolator4415 = 49,
            AddressableVADWithIsolator4480 = 50,
            AddressableVADWithSirenAndIsolator4482 = 51,
            AddressableSirenWithIsolator4487 = 52,
            Repeater4585 = 53,
            LocalAlarmAcknowledgementUnit4445 = 54,
            IOUnit3361EN5413 = 55,
            ExternalPowerSupplyWithIsolator4466 = 56,
            GenericEightInputEightOutputLoopUnit = 57,
            Addressable2VoltageOutputUnit4464 = 58,
            AnalogMultiDetector4400i = 59,
            AnalogHeatDetector4400i = 60,
            IOUnit4461 = 61,
            AddressableIndicator4418 = 62,
            AddressableSounderBase4479 = 63,
            AnalogDuctDetector4401I = 64,
            WirelessLAAU4645 = 65,
            EmergencyLightMXL9921 = 66,
            ExitLightMXE9922 = 67,
            ExitLightMXER9923 = 68,
            VisualAlarmDevice4381 = 69,
            IOUnit4460 = 70,
            VAD4483 = 71,
            AMD5400i = 72,
            OPT5401i = 73,
            WirelessBaseStation4630 = 74,
            WirelessMultDetector4621 = 75,

            //Unknown
            UnknownLoopUnit = 254,

            // Names the check-loop code (094) uses, by the product number each stands for
            LU_AHD3308 = HeatSensor3308,
            /// <summary>
            /// Not every descriptive code has an alias: 21, 24, 32, 43, 55, 57, 60, 64, 74, 75 and
            /// 254 have none.
            /// </summary>
            LU_MCP3333 = ManualCallPoint3333,
            LU_MIO3361 = IOUnit3361,
            LU_SU23364 = Addressable2VoltageOutputUnit3364,
            LU_EPS3366 = ExternalPowerSupply3366,
            LU_ASI3377 = AddressableSiren3377,
            LU_ASB3378 = AddressableSounderBase3378,
            LU_AMD4300 = MultiSensor4300,
            LU_OPT4301 = OpticalSensor4301,
            LU_SCI4370 = ShortCircuitIsolator4370,
            LU_OUT_IN_UNIT = DalrinorOneSupervisedInputOneOutput1200,
            LU_RELAY = DalrinorFourSupervisedInputFourSupervisedOutput1201,
            LU_IN = DalrinorFourSupervisedInputFourOutput1202,
            LU_ALARM = DalrinorEightInputEightOutput1203,
            LU_POWER_SUPPLY = DalrinorPowerSupply1204,
            LU_KEYSWITCH_UNIT = DalrinorEightInputEightLED1207,
            LU_LED_UNIT = DalrinorFourInputEightLED1208,
            LU_RELAY_UNIT = DalrinorEightLED1209,
            LU_INPUT_UNIT = DalrinorSixLED1210,
            LU_IOU4462 = TwoInputsUnit4462,
            LU_WIRELESS_MCP = WirelessManualCallPoint4614,
            LU_4401i = OPT4401i,
            LU_MIO_FC3361 = IOUnitForFanControl3361,
            LU_WIRELESS_UNIT = AAFControlUnit9914,
            LU_WIRELESS_BASE_STATION = WirelessBaseStation4610,
            LU_WIRELESS_SMOKE_DETECTOR = WirelessOpticalDetector4601,
            LU_B_4380 = AddressableBeacon4380,
            LU_MCP4433 = ManualCallPointWithIsolator4433,
            LU_4340 = AddressableDoorHolder4340,
            LU_ION2300 = IonizingSensor2300,
            LU_OPT2304 = OpticalSensor2304,
            LU_MCP2333 = ManualCallPoint2333,
            /// <summary>
            /// The number in an alias name need not match the descriptive one: LU_ZI2821 takes
            /// ZoneInterface2335 (36), so the member on the right decides the value.
            /// </summary>
            LU_ZI2821 = ZoneInterface2335,
            LU_AHD2340_2341 = AddressableHeatDetector2340,
            LU_AMD4400 = AnalogMultiDetector4400,
            LU_OPT4401 = AnalogPhotoelectricSmokeDetector4401,
            LU_ASI4477 = AddressableSirenWithIsolator4477,
            LU_ADB2330 = AddressableDetectorBase2330,
            LU_ASB3379 = AddressableSounderBase3379,
            /// <summary>
            /// LU_ADRESSABLE_HEAT_DETECTOR takes AspectNitroGrizzle (44), not
            /// AddressableHeatDetector2340 (37), which has its own alias LU_AHD2340_2341.
            /// </summary>
            LU_ADRESSABLE_HEAT_DETECTOR = AspectNitroGrizzle,
            EXIT_LIGHT = ExitLight9916,
            LU_MULTIDETECTOR = MultiDetectorWithCO4402,
            LU_EnhancedLightIndicator = LightIndicator4383,
            LU_SU1WithSCI = AddressableOutputUnitWithPowerSupply4471,
            LU_SCI4415 = ShortCircuitIsolator4415,
            LU_VisualAlarmDevice = AddressableVADWithIsolator4480,
            LU_VisualAlarmDeviceWithSiren = AddressableVADWithSirenAndIsolator4482,
            LU_SirenWithIsolator = AddressableSirenWithIsolator4487,
            LU_Repeater = Repeater4585,
            LU_LAAU = LocalAlarmAcknowledgementUnit4445,
            LU_PowerSupplyWithIsolator = ExternalPowerSupplyWithIsolator4466,
            LU_SU24464 = Addressable2VoltageOutputUnit4464,
            LU_4400i = AnalogMultiDetector4400i,
            LU_MIO4461 = IOUnit4461,
            LU_4418 = AddressableIndicator4418,
            LU_ASB4479 = AddressableSounderBase4479,
            LU_WIRELESS_LAAU = WirelessLAAU4645,
            EXIT_LIGHT_INTEGRATED = EmergencyLightMXL9921,
            EXIT_LIGHT_WALL = ExitLightMXE9922,
            EXIT_LIGHT_EMERGENCY = ExitLightMXER9923,
            LU_4381 = VisualAlarmDevice4381,
            LU_MIO4460 = IOUnit4460,
            LU_4483 = VAD4483,
            LU_5400i = AMD5400i,
            LU_OPT5401i = OPT5401i,

            // No code above stands for these two: values of their own, outside the codes a panel sends
            LU_SCI = 230,
            LU_3X_HEAT_DETECTOR = 231
        }
    }

    /// <summary>
    /// Fixed limits, default times, identifier ranges, and version and title strings. Every member
    /// is a const, and some are computed at compile time from others in the class.
    /// </summary>
    public class FixedConstants
    {
        public const int MaxLengthUserNameCU = 20;
        public const int MaxLengthInitialsCU = 2;
        /// <summary>
        /// Control unit and web accounts share the user name (20) and initials (2) limits but
        /// differ in password length: 6 here against 20 for MaxLengthPasswordWeb.
        /// </summary>
        public const int MaxLengthPasswordCU = 6;
        
        public const int MaxLengthUserNameWeb = 20;
        public const int MaxLengthInitialsWeb = 2;
        public const int MaxLengthPasswordWeb = 20;
        
        public const int BlockSize = 16;
        public const byte Global = 255;
        public const byte OriginAll = 127;
        /// <summary>
        /// 1023 is 2^10 − 1, the largest value that fits in 10 bits.
        /// </summary>
        public const uint NoInterlockingIndex = 1023;
        
        public const int KeyCabinetZone = 1000;
        public const int FSEAlarm = 1001;
        
        /// <summary>
        /// This acknowledge default (60) differs from DefaultAlertAnnunciationAcknowledgeTime (30),
        /// while both investigation defaults, this class's 3 and
        /// DefaultAlertAnnunciationInvestigationTime, are 3.
        /// </summary>
        public const uint DefaultAlarmAcknowledgeFacilityAcknowledgeTime = 60;
        public const uint DefaultAlarmAcknowledgeFacilityInvestigationTime = 3;

        public const int MaxNumberOfWebserversInSystem = 20;
        public const int MinIdWebserver = 0;
        /// <summary>
        /// Identifiers are zero-based and inclusive: 20 − 1 = 19, so ids 0 to 19 cover 20
        /// webservers, and the maximum follows the count automatically.
        /// </summary>
        public const int MaxIdWebserver = (MaxNumberOfWebserversInSystem - 1);

        public const int MaxNumberOfZoneGroupsInSystem = 64;
        public const int MinIdZoneGroup = 0;
        /// <summary>
        /// Likewise 64 − 1 = 63, which gives zone group ids 0 to 63.
        /// </summary>
        public const int MaxIdZoneGroup = (MaxNumberOfZoneGroupsInSystem - 1);

        public const uint WebserverOriginOffset = 50;

        public const uint MinAlertAnnunciationAcknowledgementTime = 1;
        /// <summary>
        /// Acknowledge times run from 1 to 120 inclusive; the default of 30 and the alarm
        /// acknowledge facility default of 60 both lie inside this range.
        /// </summary>
        public const uint MaxAlertAnnunciationAcknowledgementTime = 120;

        public const uint MinAlertAnnunciationInvestigationTime = 1;
        /// <summary>
        /// Investigation times run from 1 to 9 inclusive, and both defaults of 3 lie inside.
        /// </summary>
        public const uint MaxAlertAnnunciationInvestigationTime = 9;
        
        public const int MaxControlUnitStringLength = 40;
        public const int MaxNumberOf4601Per4610 = 16;
        /// <summary>
        /// Together with MaxNumberOf4601Per4610, this bounds one loop at 4 × 16 = 64 4601 units
        /// behind its 4610 base stations.
        /// </summary>
        public const int MaxNumberOf4610PerLoop = 4;

        public const int MaxNumberOfSubPanels = 8;
        
        public const uint DefaultAlertAnnunciationAcknowledgeTime = 30;
        public const uint DefaultAlarmDelayTime = 30;
        
        public const uint DefaultAlertAnnunciationInvestigationTime = 3;

        public const uint MinZonesInAA = 1;
        public const uint MaxZonesInAA = 4;
        /// <summary>
        /// The default of 1 sits at the lower bound of the 1 to 4 range.
        /// </summary>
        public const uint DefaultZonesInAA = 1;


        /// <summary>
        /// Number of outputs on EBLSCI 4364 (2)
        /// </summary>
        public const uint NumberOfOutputsOn4364 = 2;

        public const uint MaxNumberOfSCI4370PerLoop = 128;

        public const string CompanyLocalAppDataFolder = "Example Fire Systems";

        public const string DocumentVersionStringV_1_0 = "G3 1.0";
        public const string DocumentVersionStringV_1_0_1 = "G3 1.0.1";
        public const string DocumentVersionStringV_1_1 = "G3 1.1";
        public const string DocumentVersionStringV_1_0_2 = "G3 1.0.2";
        public const string DocumentVersionStringV_2_0 = "G3 2.0";
        public const string DocumentVersionStringV_2_0_1 = "G3 2.0.1";
        public const string DocumentVersionStringV_2_1_0 = "G3 2.1.0";
        public const string DocumentVersionStringV_2_1_5 = "G3 2.1.5";
        public const string DocumentVersionStringV_2_2 = "G3 2.2";
        public const string DocumentVersionStringV_2_3 = "G3 2.3";
        
        public const string DocumentMajorVersionStringV_2_4 = "G3 2.4";
        public const string DocumentMinorVersionStringV_2_4 = ""; // If no letter, minor version is 0, A is 1, B is 2, and so on
        /// <summary>
        /// Const string concatenation is folded at compile time, so each combined version string is
        /// itself a const and can be used wherever a constant is required, such as a case label.
        /// </summary>
        public const string DocumentVersionStringV_2_4 = DocumentMajorVersionStringV_2_4 + DocumentMinorVersionStringV_2_4;

        public const string DocumentMajorVersionStringV_2_5 = "G3 2.5";
        public const string DocumentMinorVersionStringV_2_5 = ""; // "", "A", "B", . . . 
        public const string DocumentVersionStringV_2_5 = DocumentMajorVersionStringV_2_5 + DocumentMinorVersionStringV_2_5;
        
        public const string DocumentMajorVersionStringV_2_6_0 = "G3 2.6.0";
        public const string DocumentMinorVersionStringV_2_6_0 = ""; // "", "A", "B", . . . 
        public const string DocumentVersionStringV_2_6 = DocumentMajorVersionStringV_2_6_0 + DocumentMinorVersionStringV_2_6_0;

        public const string DocumentMajorVersionStringV_2_8_0 = "G3 2.8.0";
        public const string DocumentMinorVersionStringV_2_8_0 = ""; // "", "A", "B", . . . 
        public const string DocumentVersionStringV_2_8 = DocumentMajorVersionStringV_2_8_0 + DocumentMinorVersionStringV_2_8_0;
        
        public const string DocumentMajorVersionStringV_2_9_0 = "G3 2.9.0";
        public const string DocumentMinorVersionStringV_2_9_0 = ""; // "", "A", "B", . . . 
        public const string DocumentVersionStringV_2_9 = DocumentMajorVersionStringV_2_9_0 + DocumentMinorVersionStringV_2_9_0;

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_2_10_0 = "G3 2.10.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_2_10_2 = "G3 2.10.2"; // No related changes in unit operation, the implementation of the censoring for 2.10.2 should be the same as for 2.10.0

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_2_11_0 = "G3 2.11.0";
        
        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_0_0 = "G3 3.0.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_1_0 = "G3 3.1.0";
        
        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_2_0 = "G3 3.2.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_3_0 = "G3 3.3.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_4_0 = "G3 3.4.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_5_0 = "G3 3.5.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_6_0 = "G3 3.6.0";

        // FOR INTERNAL USE ONLY,  INTRODUCED WHEN IMPLEMENTING SCOOPING OF REGULATORY MARKRT DOCUMENT VERSIONS
        public const string DocumentVersionStringV_3_7_0 = "G3 3.7.0";

        /// <summary>
        /// The current string repeats the 3.7.0 text as a literal rather than referring to
        /// DocumentVersionStringV_3_7_0, so both must change together;
        /// Win128DocumentVersionStringCurrent refers to its constant instead.
        /// </summary>
        public const string DocumentVersionStringCurrent = "G3 3.7.0";

        public const int DocumentVersionNumberV_1_0 = 1;
        public const int DocumentVersionNumberV_1_0_1 = 2;
        public const int DocumentVersionNumberV_1_0_2 = 3;
        /// <summary>
        /// V_1_1, V_2_0 and V_2_0_1 all have the number 10, so these numbers cannot tell those
        /// three versions apart, while 1.0, 1.0.1 and 1.0.2 get 1, 2 and 3.
        /// </summary>
        public const int DocumentVersionNumberV_1_1 = 10;
        public const int DocumentVersionNumberV_2_0 = 10;
        public const int DocumentVersionNumberV_2_0_1 = 10;

        public const string Win128ApplicationVersionStringV_1_1 = "Win128 1.1";
        public const string Win128DocumentVersionStringV_1_0 = "Win128 1.0";
        public const string Win128DocumentVersionStringV_1_0_1 = "Win128 1.0.1";
        public const string Win128DocumentVersionStringV_1_0_3 = "Win128 1.0.3";
        public const string Win128DocumentVersionStringV_1_0_4 = "Win128 1.0.4";
        public const string Win128DocumentVersionStringV_1_1 = "Win128 1.1";
        /// <summary>
        /// Refers to Win128DocumentVersionStringV_1_1, so the current string follows that constant
        /// without a second literal.
        /// </summary>
        public const string Win128DocumentVersionStringCurrent = Win128DocumentVersionStringV_1_1;

        /// <summary>
        /// Win128 document numbers run from 1 to 5 in the order 1.0, 1.0.1, 1.0.3, 1.0.4, 1.1, one
        /// number per version string.
        /// </summary>
        public const int Win128DocumentVersionNumberV_1_0 = 1;
        public const int Win128DocumentVersionNumberV_1_0_1 = 2;
        public const int Win128DocumentVersionNumberV_1_0_3 = 3;
        public const int Win128DocumentVersionNumberV_1_0_4 = 4;
        public const int Win128DocumentVersionNumberV_1_1 = 5;

        public const int NumberOfTreeViewIcons = 38;  // Used by PC tools

        public const string AppVersion = "3.7.0";
        /// <summary>
        /// C# consts may refer to consts declared later in the class, so using CurrentAlfaBeta
        /// before its declaration is valid; the title is "EBLWin 3.7.0" followed by that suffix.
        /// </summary>
        public const string AppTitleEBLWin = "EBLWin " + AppVersion + CurrentAlfaBeta;
        public const string CurrentAlfaBeta = "";
        
        /// <summary>
        /// Both graphics titles append EBLGraphicsCurrentAlfaBeta, so one change to that constant
        /// marks both.
        /// </summary>
        public const string AppTitleEBLGraphics = "EBLGraphics " + AppVersion + EBLGraphicsCurrentAlfaBeta;
        public const string AppTitleEBLGraphicsDesigner = "EBLGraphics Designer " + AppVersion + EBLGraphicsCurrentAlfaBeta;
        public const string EBLGraphicsCurrentAlfaBeta = "";
        /// <summary>
        /// These bytes repeat the 3 and 7 of AppVersion "3.7.0" and of SSDConstants.VersionLatest
        /// (370) as separate literals.
        /// </summary>
        public const byte ControlUnitMajorVersion = 3;
        public const byte ControlUnitMinorVersion = 7;
    }

    /// <summary>
    /// String positions for the monitoring system.
    /// </summary>
    public class MonitoringSystemStringPositions
    {
        /// <summary>
        /// Each Pos is a zero-based character index and each Length a width. Most fields are
        /// separated by one character: the date starts at 4 with length 11 and ends at 14, and the
        /// time starts at 16, leaving index 15 between them. Moving or widening a field means
        /// shifting every later Pos.
        /// </summary>
        public const int PosOrigin = 0;
        public const int LengthOrigin = 3;

        /// <summary>
        /// The sync flag directly follows the three-character origin at index 3, with no separator
        /// and no length constant; the date starts at 4.
        /// </summary>
        public const int PosSyncFlag = 3;

        public const int PosDateStamp = 4;
        public const int LengthDateStamp = 11;

        public const int PosTimeStamp = 16;
        public const int LengthTimeStamp = 9;

        /// <summary>
        /// Worked case: the zone occupies indexes 26 to 29 (26 + 4 − 1), and the address starts at
        /// 31.
        /// </summary>
        public const int PosZone = 26;
        public const int LengthZone = 4;

        public const int PosAddress = 31;
        public const int LengthAddress = 3;

        public const int PosControlUnit = 35;
        public const int LengthControlUnit = 4;

        public const int PosLoop = 40;
        public const int LengthLoop = 2;

        public const int PosNMASTAddress = 43;
        public const int LengthNMASTAddress = 5;

        public const int PosSCI1 = 49;
        public const int LengthSCI1 = 6;

        public const int PosSCI2 = 56;
        public const int LengthSCI2 = 6;

        public const int PosIA = 63;
        public const int LengthIA = 5;

        public const int PosIP = 69;
        public const int LengthIP = 4;

        public const int PosExpansionBoard = 74;
        public const int LengthExpansionBoard = 4;

        public const int PosDisplayUnit = 79;
        public const int LengthDisplayUnit = 4;

        public const int PosOutput = 84;
        public const int LengthOutput = 5;

        public const int PosInput = 90;
        public const int LengthInput = 4;

        public const int PosDeviceType = 95;
        public const int LengthDeviceType = 4;

        public const int PosAlarmSource = 100;
        public const int LengthAlarmSource = 4;

        public const int PosAlgorithm = 105;
        public const int LengthAlgorithm = 5;

        public const int PosTime = 111;
        public const int LengthTime = 8;

        public const int PosReason = 120;
        public const int LengthReason = 3;

        public const int PosCode = 124;
        public const int LengthCode = 4;

        /// <summary>
        /// The code field ends at index 127 (124 + 4 − 1), so two characters, 128 and 129, come
        /// before the event text, which has no length constant.
        /// </summary>
        public const int PosEvent = 130;
    }
}
