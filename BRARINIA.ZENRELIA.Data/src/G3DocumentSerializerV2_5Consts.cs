/*
 * Holds four public string constants giving short tag texts for algorithm data and its regular,
 * alternative and time-channel variants.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public class G3DocumentSerializerV2_5Consts
    {
        public const string ALGORITHMDATA = "ALGDAT";
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }
}
