/*
 * Defines four short string constants named for algorithm data and for regular, alternative and
 * time-channel alternative algorithms.
 */
namespace BRARINIA.ZENRELIA.Data
{
  public class G3DocumentSerializerV2_0_1Consts
  {
    public const string ALGORITHMDATA = "ALGDAT";
    public const string REGULARALGORITHM = "REGALG";
    public const string ALTERNATIVEALGORITHM = "ALTALG";
    public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
  }
}
