/*
 * Defines four string constants, short uppercase tags kept as compile-time values for
 * serialization code.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public class G3DocSerV1_1Consts
    {
        public const string ALGORITHMDATA = "ALGDAT";
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }
}
