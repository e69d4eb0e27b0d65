/*
 * Holds the string tags ALGDAT, REGALG, ALTALG and ALTALGTC as public constants.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public class G3DocumentSerializerV2_3Consts
    {
        public const string ALGORITHMDATA = "ALGDAT";
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }
}
