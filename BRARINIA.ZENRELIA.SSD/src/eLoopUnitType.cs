using SSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSD
{
    /// <summary>
    /// The loop unit type codes of the image (LoopUnit.Type), by the names the 3.x writers give them;
    /// each is the code 097 G3.SSDConstants.eLoopUnitSSDType holds for that unit.
    /// </summary>
    public enum eLoopUnitType
    {
        LUKE_AHD3308 = SSDType.HeatSensor3308,
        LUKE_IOUNIT = SSDType.IOUnit3361,
        LUKE_EPS3366 = SSDType.ExternalPowerSupply3366,
        LUKE_AMD4300 = SSDType.MultiSensor4300,
        LUKE_BrookPowerSupply1204 = SSDType.DalrinorPowerSupply1204,
        LUKE_OPT4401I = SSDType.OPT4401i,
        LUKE_AAFCU9914 = SSDType.AAFControlUnit9914,
        LUKE_OPT4401 = SSDType.AnalogPhotoelectricSmokeDetector4401,
        LUKE_ADB2330 = SSDType.AddressableDetectorBase2330,
        LUKE_4402 = SSDType.MultiDetectorWithCO4402,
        LUKE_LAAU = SSDType.LocalAlarmAcknowledgementUnit4445,
        LUKE_EN5413 = SSDType.IOUnit3361EN5413,
        LUKE_PowerSupplyWithIsolator4466 = SSDType.ExternalPowerSupplyWithIsolator4466,
        LUKE_WirelessLAAU = SSDType.WirelessLAAU4645,
        LUKE_AMD5400I = SSDType.AMD5400i,
        LUKE_OPT5401I = SSDType.OPT5401i
    }

    /// <summary>Unit type codes by the names the G3 3.6.0 writer gives its detector records.</summary>
    public enum EBLLogicalDevice
    {
        MCP_3333 = SSDType.ManualCallPoint3333,
        ZI1_2821 = SSDType.ZoneInterface2335,
        OPT_4301 = SSDType.OpticalSensor4301,
        AMD_4400 = SSDType.AnalogMultiDetector4400,
        AMD_4400_I = SSDType.AnalogMultiDetector4400i,
        AMD_4400_I_HEAT = SSDType.AnalogHeatDetector4400i
    }

    /// <summary>Unit type codes of the Dalrinor I/O units and the generic 8-in/8-out unit, by the names the G3 3.4.0 writer gives them.</summary>
    public enum IOUnitType
    {
        DALRINOR_8IO = SSDType.DalrinorOneSupervisedInputOneOutput1200,
        DALRINOR_7IO1OUT = SSDType.DalrinorFourSupervisedInputFourSupervisedOutput1201,
        DALRINOR_6IO2OUT = SSDType.DalrinorFourSupervisedInputFourOutput1202,
        DALRINOR_5IO3OUT = SSDType.DalrinorEightInputEightOutput1203,
        GENERIC_EIGHT_IN_EIGHT_OUT = SSDType.GenericEightInputEightOutputLoopUnit
    }

    /// <summary>Unit type codes by the names the G3 3.4.0 writer's detector records give them.</summary>
    public static class FireCeptSSD
    {
        public const ushort LUTYP_HEAT_DETECTOR_3308 = (ushort)SSDType.HeatSensor3308;
        public const ushort LUTYP_IO_UNIT_3361 = (ushort)SSDType.IOUnit3361;
        public const ushort LUTYP_NONE_ADDRESSABLE_POWER_SUPPLY = (ushort)SSDType.ExternalPowerSupply3366;
        public const ushort LUTYP_MULTISENSOR_DET_4300 = (ushort)SSDType.MultiSensor4300;
        public const ushort LUTYP_Poweradd_Dalrinor_1204 = (ushort)SSDType.DalrinorPowerSupply1204;
        public const ushort LUTYP_OPT_4401i = (ushort)SSDType.OPT4401i;
        public const ushort LUTYP_AAF_CONTROL_UNIT = (ushort)SSDType.AAFControlUnit9914;
        public const ushort LUTYP_OPT_4401 = (ushort)SSDType.AnalogPhotoelectricSmokeDetector4401;
        public const ushort LUTYP_En54_Base_2330 = (ushort)SSDType.AddressableDetectorBase2330;
        public const ushort LUTYP_CO_DET = (ushort)SSDType.MultiDetectorWithCO4402;
        public const ushort LUTYP_Rem_LAAF_CONTROL_UNIT = (ushort)SSDType.LocalAlarmAcknowledgementUnit4445;
        public const ushort LUTYP_IO_UNIT_EN5413 = (ushort)SSDType.IOUnit3361EN5413;
        public const ushort LUTYP_ExternalPowerSupplyWithIsolator = (ushort)SSDType.ExternalPowerSupplyWithIsolator4466;
        public const ushort LUTYP_OP_UNIT_4461 = (ushort)SSDType.IOUnit4461;
        public const ushort LUTYP_Rem_Wireless_LAAF_CONTROL_UNIT = (ushort)SSDType.WirelessLAAU4645;
        public const ushort LUTYP_AMD_5400i = (ushort)SSDType.AMD5400i;
    }
}
