/*
 * Wraps a cable kind so it can be listed from the fixed Types array and shown as resource text,
 * with every non-Copper value shown as fibre.
 */
namespace BRARINIA.ZENRELIA.Types
{
	public class CableType
	{
		public eCableType Type { get; set; }

		public static CableType[] Types =
		{
			new CableType { Type = eCableType.Copper }, 
			new CableType { Type = eCableType.Fibre },
		};

		public override string ToString()
		{
			switch (Type)
			{
				case eCableType.Copper:
					return Resources.Copper;
				default:
					return Resources.Fibre;
			}
		}
	}
}
