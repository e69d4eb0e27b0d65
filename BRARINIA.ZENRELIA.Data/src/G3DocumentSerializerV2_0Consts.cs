/*
 * Holds four public string constants, so code can share one spelling of each short text.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public class G3DocumentSerializerV2_0Consts
    {
        public const string ALGORITHMDATA = "ALGDAT";
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        /// <summary>
        /// This value begins with ALTALG, so a prefix check for ALTALG matches it too.
        /// </summary>
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }
}
