namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// Loop unit type codes, as the document and the installation document count loop units by
    /// them. Where a name is one of the model's loop unit types (Data.Units.LoopUnit) it has that
    /// type's code; the other names get codes of their own from 1000 on, so that no two names share
    /// a code.
    /// </summary>
    public static class LoopUnitTypes
    {
        public const uint AddressableBeacon4380 = 70;
        public const uint EnhancedLightIndicator4383 = 82;
        public const uint AspectLazeer = 83;
        public const uint AspectNitroGrizzle = 84;
        public const uint MultiDetectorWithCO4402 = 85;
        public const uint ExitLight = 86;
        public const uint OutputUnit4471 = 87;
        public const uint Repeater4585 = 88;
        public const uint GenericEightInEightOut = 92;
        public const uint SirenWithIsolator4487 = 93;
        public const uint PowerSupplyWithIsolator4466 = 95;
        public const uint LI4418 = 98;
        public const uint IOUnit4462 = 100;
        public const uint DalrinorPowerSupply1204 = 109;
        public const uint WirelessManualCallPoint = 111;
        public const uint OPT4401i = 112;
        public const uint VisualAlarmDevice4381 = 114;
        public const uint VAD4483 = 116;
        public const uint AAFC = 1000;
        public const uint AB380 = 70;
        public const uint ABSW = 30;
        public const uint ADB2330 = 1003;
        public const uint AHD2340_2341 = 1004;
        public const uint AHD3308 = 1005;
        public const uint AL383 = 82;
        public const uint AMD4300 = 1007;
        public const uint AMD4400 = 1008;
        public const uint AMD4400i = 1009;
        public const uint ASB3378 = 1010;
        public const uint ASB3379 = 1011;
        public const uint ASB3379Sounderbase = 1012;
        public const uint ASB4479 = 1013;
        public const uint ASI3377 = 1014;
        public const uint ASI3377WalkTestSirenWithIsolator = 1015;
        public const uint ASI4477 = 1016;
        public const uint ASI4477SirenWithIsolator = 1017;
        public const uint AddressableBaseStationForWirelessUnit = 1018;
        public const uint AddressableBaseStationForWirelessUnits4610 = 1019;
        public const uint AddressableOutputUnit = 1020;
        public const uint AddressableVisualAlarmDeviceWithSirenAndIsolator4482 = 1021;
        public const uint DALRINOR_DUAL_ACTION_KEYLED_UNIT = 104;
        public const uint DALRINOR_KEYLED_UNIT = 102;
        public const uint DALRINOR_MANUAL_RELEASE_UNIT = 103;
        public const uint DALRINOR_MANUAL_STATION_UNIT = 101;
        public const uint DALRINOR_MODIFIED_MEDIA_SERVER_NODE_UNIT = 106;
        public const uint DALRINOR_ONE_INPUT_ONE_RELAY_MODULE_UNIT = 108;
        public const uint DALRINOR_ONE_INPUT_ONE_RELAY_OUTPUT_MODULE_UNIT = 107;
        public const uint DALRINOR_ZONE_STATION_UNIT = 105;
        public const uint DalrinorInput1 = 1030;
        public const uint DalrinorInput2 = 1031;
        public const uint DalrinorInput3 = 1032;
        public const uint DalrinorInput4 = 1033;
        public const uint DalrinorKey = 1034;
        public const uint DalrinorKey8Input = 1035;
        public const uint DalrinorKeyLED1 = 1036;
        public const uint DalrinorKeyLED2 = 1037;
        public const uint DalrinorKeyLED3 = 1038;
        public const uint DalrinorKeyLED4 = 1039;
        public const uint DalrinorKeyLED4Output4Input = 1040;
        public const uint DalrinorKeyLED8Output4Input = 1041;
        public const uint EN54AddressableVisualAlarmDeviceWithIsolatorUnit = 1042;
        public const uint EPS3366 = 1043;
        public const uint GS_ASBAddressableSoundUnit_asstobeimplemented = 1044;
        public const uint Generic = 1045;
        public const uint IO4460 = 1046;
        public const uint ION2300 = 1047;
        public const uint LoopRepeater4585 = 1048;
        public const uint MAAF = 28;
        public const uint MCP2333 = 1050;
        public const uint MCP3333 = 1051;
        public const uint MCP4433 = 1052;
        public const uint MIO3361 = 1053;
        public const uint MIO3361FOR_FAN_CONTROL = 1054;
        public const uint MIO3361_FOR_FAN_CONTROL = 1055;
        public const uint MIO3361_WITH_ZONE_LINE_INPUT = 1056;
        public const uint MIO4461 = 1057;
        public const uint MIO4461FOR_FAN_CONTROL = 1058;
        public const uint MIO4461_SIOwithIsolatorforfancontrol = 1059;
        public const uint MIO_PE = 27;
        public const uint OPT2304 = 1061;
        public const uint OPT4301 = 1062;
        public const uint OPT4401 = 1063;
        public const uint OneRelayOutputUnit4460 = 1064;
        public const uint SCI4370 = 1065;
        public const uint SCI4415 = 1066;
        public const uint SU23364 = 1067;
        public const uint SU2_3364 = 1068;
        public const uint SU2_3364TwoVoltageOutputUnitWithIsolator_FDCUnit = 1069;
        public const uint SU2_4464 = 1070;
        public const uint SU2_4464TwoVoltageOutputUnitWithIsolator_FDCUnit = 1071;
        public const uint SUBAddressableSoundbaseUnitWithIsolator_noEOL = 1072;
        public const uint Standard_Detector_9901 = 1073;
        public const uint Standard_Detector_9902 = 1074;
        public const uint Standard_Detector_9903 = 1075;
        public const uint Standard_Detector_9904 = 1076;
        public const uint Standard_Detector_9905 = 1077;
        public const uint Standard_Detector_9906 = 1078;
        public const uint Standard_Detector_9907 = 1079;
        public const uint Standard_Detector_9908 = 1080;
        public const uint Standard_Detector_9909 = 1081;
        public const uint Standard_Detector_9910 = 1082;
        public const uint Standard_Detector_9911 = 1083;
        public const uint Standard_Detector_9912 = 1084;
        public const uint Standard_Detector_9913 = 1085;
        public const uint VisualAlarmDevice4480 = 1086;
        public const uint VisualAlarmDeviceWithSiren4482 = 1087;
        public const uint WTA = 31;
        public const uint WirelessAlarmAcknowledgeFacilityControl = 1089;
        public const uint WirelessMCP4614 = 1090;
        public const uint WirelessPhotoelectricSmokeDetector4601 = 1091;
        public const uint ZI12821 = 1092;
        public const uint ZI2821 = 1093;
    }
}
