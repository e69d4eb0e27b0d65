using BRARINIA.ZENRELIA.G3;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Loop protocol constants: the addresses no loop unit may take, and the type codes of the
    /// "i" detectors next to the codes of the detectors they replace.
    /// </summary>
    public static class ConstBNF902035
    {
        public const byte LU_RESERVED_ADDRESS_0 = 0;
        public const byte LU_RESERVED_ADDRESS_254 = 254;
        public const byte LU_RESERVED_ADDRESS_255 = 255;

        public const byte LU_CHD_2354 = (byte)SSDConstants.eLoopUnitSSDType.AnalogMultiDetector4400i;
        public const byte LU_CHD_2354i = (byte)SSDConstants.eLoopUnitSSDType.AMD5400i;
        public const byte LU_APD_2355 = (byte)SSDConstants.eLoopUnitSSDType.OPT4401i;
        public const byte LU_APD_2355i = (byte)SSDConstants.eLoopUnitSSDType.OPT5401i;
    }
}
