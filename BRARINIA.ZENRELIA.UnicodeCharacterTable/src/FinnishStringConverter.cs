/*
 * Uses the base StringConverter encoding and decoding with the Finnish character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class FinnishStringConverter : StringConverter
	{
		public FinnishStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Finnish;
			}
		}
	}
}
