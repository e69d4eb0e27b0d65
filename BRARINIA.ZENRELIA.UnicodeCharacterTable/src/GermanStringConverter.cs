/*
 * Uses the base StringConverter encoding and decoding with the German character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class GermanStringConverter : StringConverter
	{
		public GermanStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.German;
			}
		}
	}
}
