/*
 * Declares four short string tags that label algorithm data and the regular, alternative and
 * time-channel alternative algorithms.
 */
namespace BRARINIA.ZENRELIA.Data
{
	public class G3DocumentSerializerV2_1_0Consts
	{
		#region Constant
		public const string ALGORITHMDATA = "ALGDAT";
		public const string REGULARALGORITHM = "REGALG";
		public const string ALTERNATIVEALGORITHM = "ALTALG";
		public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
		#endregion
	}
}
