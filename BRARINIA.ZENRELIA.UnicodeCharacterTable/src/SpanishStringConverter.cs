/*
 * Uses the base StringConverter encoding and decoding with the Spanish character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class SpanishStringConverter : StringConverter
	{
		public SpanishStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Spanish;
			}
		}
	}
}
