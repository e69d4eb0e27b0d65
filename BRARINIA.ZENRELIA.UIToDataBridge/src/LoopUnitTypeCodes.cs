namespace BRARINIA.ZENRELIA.UIToDataBridge
{
    /// <summary>Type codes (Data.Units.LoopUnit) of the 99xx loop units.</summary>
    public enum eLoopUnitType7000 : uint
    {
        TwoOutputs = 13,
        TwoInputs = 14,
        ZoneInterface = 15,
        TwoOutputsTwoInputs = 16,
        ZoneInterfaceFor4Zones = 17,
        AlarmDeviceUnit = 18,
        IsolatorForPowerSupply = 19
    }

    /// <summary>Type codes (Data.Units.LoopUnit) of the loop units with a sounder sub-processor.</summary>
    public static class CD4100SubProcessorType
    {
        /// <summary>EnhancedLightIndicator4383.</summary>
        public const uint SounderController = 82;

        /// <summary>WirelessMultiDetector4621.</summary>
        public const uint WirelessMultiSounderController = 119;
    }
}
