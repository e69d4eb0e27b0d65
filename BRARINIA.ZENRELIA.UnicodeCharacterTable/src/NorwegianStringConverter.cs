/*
 * Uses the base StringConverter encoding and decoding with the Norwegian character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class NorwegianStringConverter : StringConverter
	{
		public NorwegianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Norwegian;
			}
		}
	}
}
