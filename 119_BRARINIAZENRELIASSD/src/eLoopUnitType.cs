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
}
